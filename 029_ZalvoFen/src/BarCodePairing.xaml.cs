/*
 * Code-behind for a pairing-barcode control whose update button hands the click, with no
 * arguments, to whatever handlers are attached to UpdatePairingBarcode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class BarCodePairing : UserControl
    {
        public BarCodePairing()
        {
            InitializeComponent();
        }

        //------------------------------ Update Pairing Barcodeed  -------------------------------------
        public delegate void UpdatePairingBarcodeDelegate();
        /// <summary>
        /// Raised with no arguments on each update click; the subscriber alone decides what
        /// updating the barcodes means.
        /// </summary>
        public event UpdatePairingBarcodeDelegate UpdatePairingBarcode;

        //------------------------------ Update pairing barcode -------------------------------------
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            // Update pairing barcodes
            UpdatePairingBarcode();
        }
    }
}
