/*
 * Gets the local Bluetooth adapter address when the control is created, builds a pairing barcode
 * from it and shows it in the image element. If no address comes back, the image source is left
 * null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using NGBluetoothHelper;
using EvraLin;

namespace ZalvoFen
{
    public partial class BTScannerNotDiscoverable : UserControl
    {
        BarcodeGenerator barcodeGenerator = new BarcodeGenerator();
        private string pairingBCPrefix = "PDFH16A";

        public BTScannerNotDiscoverable()
        {
            InitializeComponent();
            GeneratePairingBarcode();
        }

        private void GeneratePairingBarcode()
        {
            BitmapSource barcodeImage = null;
            BluetoothHelper btHelper = new BluetoothHelper();
            string btAddress = btHelper.GetBluetoothAddress();

            if (!string.IsNullOrEmpty(btAddress))
            {
                barcodeGenerator.MilSize = 4;
                barcodeGenerator.IsBTPairingBarcode = true;

                // adding the bar code prefix
                barcodeImage = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" + pairingBCPrefix + btAddress);
                // Turns the pairing flag off again once the image is made, so the generator held
                // in the field returns to its default mode.
                barcodeGenerator.IsBTPairingBarcode = false;
            }

            ImBarCode.Source = barcodeImage;
        }
    }
}
