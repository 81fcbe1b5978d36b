using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    /// <summary>
    /// This dialog is used to display "Update firmware" progess when user click "Find scanner".
    /// </summary>
    public partial class FindScannerSingleUpdateFirmwareProgress : UserControl
    {
        /// <summary>
        /// This panel has no behaviour of its own; all of its parts are named in XAML for the host
        /// to fill and show.
        /// </summary>
        public FindScannerSingleUpdateFirmwareProgress()
        {
            this.InitializeComponent();
        }        
    }
}
