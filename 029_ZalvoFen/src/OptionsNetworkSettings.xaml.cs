/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;
using DorriLia;
using MeltaLor;

namespace ZalvoFen
{
    public partial class OptionsNetworkSettings : UserControl
    {
        public OptionsNetworkSettings()
        {
            InitializeComponent();
        }

    }
}
