/*
 * A user control whose code-behind only loads its markup through InitializeComponent in the
 * constructor, so its layout comes from the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class CascadedScannerItem : UserControl
    {
        public CascadedScannerItem()
        {
            InitializeComponent();
        }

        private void bdOuter_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

    }
}
