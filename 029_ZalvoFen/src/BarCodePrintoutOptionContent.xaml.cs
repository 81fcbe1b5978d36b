/*
 * Hosts the print option sub-panels for barcode reports and shows or hides them per report type
 * through AdjustLayout. On Loaded it raises LoadDialogTitleValue with its title string. The page
 * layout panel is made visible by every case that changes visibility, and the pairing panel is
 * shown only for asset pair barcodes.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for BarCodePrintoutOptionContent.xaml
    /// </summary>
    public partial class BarCodePrintoutOptionContent : UserControl
    {
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);

        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        private string DialogTitle = ZalvoFenRes.PrintOptions209;

        public BarCodePrintoutOptionContent()
        {
            InitializeComponent();

            GenerateEventHandlers();

            // This is just a work around.  LoadDialogTitleValue will always be valid, but ReSharper complains,
            // since the event is never added to.
            LoadDialogTitleValue += (TitleValue) => { };
        }

        private void GenerateEventHandlers()
        {
            Loaded += ActionSelectActionsTree_Loaded;
        }

        public void AdjustLayout(GlobalEnumerations.ReportTypes BarcodeReportType)
        {
            // Each handled case sets all five panels explicitly, so its result does not depend on
            // earlier calls. The SubScan cases and any unlisted type are the exception: they leave
            // visibility as it was.
            switch (BarcodeReportType)
            {
                // Full barcode reports show type, format, layout and page layout, and hide
                // pairing.
                case GlobalEnumerations.ReportTypes.Barcode:
                    ucOptionType.Visibility = Visibility.Visible;
                    ucOptionFormat.Visibility = Visibility.Visible;
                    ucOptionLayout.Visibility = Visibility.Visible;
                    ucOptionPageLayout.Visibility = Visibility.Visible;
                    ucPairingLayout.Visibility = Visibility.Collapsed;
                    break;

                // This case, the label and test cases below it, and Other all share one layout,
                // with only page layout visible.
                case GlobalEnumerations.ReportTypes.BarcodeItemLabel:
                    ucOptionType.Visibility = Visibility.Collapsed;
                    ucOptionFormat.Visibility = Visibility.Collapsed;
                    ucOptionLayout.Visibility = Visibility.Collapsed;
                    ucOptionPageLayout.Visibility = Visibility.Visible;
                    ucPairingLayout.Visibility = Visibility.Collapsed;
                    break;

                case GlobalEnumerations.ReportTypes.BarcodeCustomLabel:
                    ucOptionType.Visibility = Visibility.Collapsed;
                    ucOptionFormat.Visibility = Visibility.Collapsed;
                    ucOptionLayout.Visibility = Visibility.Collapsed;
                    ucOptionPageLayout.Visibility = Visibility.Visible;
                    ucPairingLayout.Visibility = Visibility.Collapsed;
                    break;

                case GlobalEnumerations.ReportTypes.BarcodeLabel:
                    ucOptionType.Visibility = Visibility.Collapsed;
                    ucOptionFormat.Visibility = Visibility.Collapsed;
                    ucOptionLayout.Visibility = Visibility.Collapsed;
                    ucOptionPageLayout.Visibility = Visibility.Visible;
                    ucPairingLayout.Visibility = Visibility.Collapsed;
                    break;

                case GlobalEnumerations.ReportTypes.TestLabel:
                    ucOptionType.Visibility = Visibility.Collapsed;
                    ucOptionFormat.Visibility = Visibility.Collapsed;
                    ucOptionLayout.Visibility = Visibility.Collapsed;
                    ucOptionPageLayout.Visibility = Visibility.Visible;
                    ucPairingLayout.Visibility = Visibility.Collapsed;
                    break;

                // Asset pair barcodes keep format and page layout visible and add the pairing
                // panel.
                case GlobalEnumerations.ReportTypes.AssetPairBarCode:
                    ucOptionType.Visibility = Visibility.Collapsed;
                    ucOptionFormat.Visibility = Visibility.Visible;
                    ucOptionLayout.Visibility = Visibility.Collapsed;
                    ucOptionPageLayout.Visibility = Visibility.Visible;
                    ucPairingLayout.Visibility = Visibility.Visible;
                    break;

                // No change for the scan report types: the panels keep whatever visibility they
                // had before this call.
                case GlobalEnumerations.ReportTypes.SubScan:
                case GlobalEnumerations.ReportTypes.SubScanLabel:
                    break;

                case GlobalEnumerations.ReportTypes.Other:
                    ucOptionType.Visibility = Visibility.Collapsed;
                    ucOptionFormat.Visibility = Visibility.Collapsed;
                    ucOptionLayout.Visibility = Visibility.Collapsed;
                    ucOptionPageLayout.Visibility = Visibility.Visible;
                    ucPairingLayout.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
            // Never hits an empty event, because the constructor subscribes an empty handler and
            // Loaded only fires after construction.
            LoadDialogTitleValue(DialogTitle);
        }
    }
}
