/*
 * Code-behind for a printout layout control that only loads its XAML and holds no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    public partial class BarCodePrintoutPairingLayout : UserControl
    {
        public BarCodePrintoutPairingLayout()
        {
            // Required to initialize variables
            InitializeComponent();           
        }
    }
}
