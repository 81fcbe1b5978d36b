using System.Windows.Controls;
using System.Windows;

using MeltaLor;
using DorriLia;
using ZalvoFen;
using NGHelp;

namespace NGConfigTabContent
{
    /// <summary>
    /// This class is the starting point for scanner selection screens in the configurator flow.
    /// </summary>
    public partial class SelectPluginStart : UserControl
    {
        #region Constructor
        public SelectPluginStart()
        {
            // Required to initialize variables
            InitializeComponent();

            // An empty handler keeps SelectScannerNOTConnected from being null when its button is
            // clicked.
            this.SelectScannerNOTConnected += delegate() { };
        }

        #endregion
        #region Public Events

        /// <summary>
        /// Shows configuration Cannot be done, if scanner detected by USB scanning.
        /// </summary>
        public void ShowNoPugInError()
        {
            // The error text and the barcode-printing panel are shown and hidden together.
            // HideNoPugInError reverses both.
            tbkNoPluginError.Visibility = Visibility.Visible;
            spUSBCommunicationInfo.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Removes configuration Cannot be done, if scanner detected by USB scanning.
        /// </summary>
        public void HideNoPugInError()
        {
            tbkNoPluginError.Visibility = Visibility.Collapsed;
            spUSBCommunicationInfo.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region Delegates

        /// <summary>
        /// This delegate handles event if the user doesn't know the scanner selection in the configurator flow
        /// </summary>
        public event SelectScannerNOTConnectedDelegate SelectScannerNOTConnected;
        /// <summary>
        /// Raised by the USB-connected button.
        /// </summary>
        public event SelectScannerUSBConnectedDelegate SelectScannerUSBConnected;
        /// <summary>
        /// Raised by the button named for RS232.
        /// </summary>
        public event SelectScannerSPCIDelegate SelectScannerSPCI;
        #endregion

        #region Events

        private void btnScannerNotConnected_Click(object sender, RoutedEventArgs e)
        {
            SelectScannerNOTConnected();
        }

        private void btnScannerUSBConnected_Click(object sender, RoutedEventArgs e)
        {
            SelectScannerUSBConnected();
        }

        private void btnScannerSPCI_Click(object sender, RoutedEventArgs e)
        {
            SelectScannerSPCI();
        }
        #endregion

        #region Delegators

        /// <summary>
        /// This delegator handles the action, if user doesn't know the scanner details. 
        /// </summary>
        public delegate void SelectScannerNOTConnectedDelegate();
        public delegate void SelectScannerUSBConnectedDelegate();
        public delegate void SelectScannerSPCIDelegate();
        #endregion

        private void btnPrintUSBBarcode_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog newDialog = new ConfigPopupDialog();
            // Uses the main window as owner, the same as the barcode dialog on the plugin
            // selection screen.
            newDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            newDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.USBBarcode, null);
            newDialog.ShowDialog();
        }

        private void btnLearnMore_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowAutoDetectRSMOverview();
        }
    }
}
