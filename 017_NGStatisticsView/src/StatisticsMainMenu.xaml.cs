/*
 * Code-behind for the statistics view's menu bar. Menu clicks are handled in two ways:
 * statistics-specific commands (refresh, export, save, email, print) raise plain .NET events for
 * the hosting view to handle, while application-wide commands (configurations, scanners, firmware,
 * help, quit) are wrapped in an NGActionRoutedEvent carrying a GlobalActions value and raised
 * through the WPF element tree. The control sets itself as its own DataContext so XAML bindings
 * such as IsSMSEnabled resolve against its properties.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NGVendor;
using MeltaLor;
using NGScannerCommunication;
using DorriLia;
using ZalvoFen;
namespace NGStatisticsView
{
    /// <summary>
    /// Interaction logic for StatisticsMainMenu.xaml
    /// </summary>
    public partial class StatisticsMainMenu : System.Windows.Controls.UserControl
    {
        #region Constructor

        /// <summary>
        ///  Constructor 
        /// </summary>
        public StatisticsMainMenu()
        {
            InitializeComponent();
            // Makes bindings in the XAML resolve against this control's properties.
            DataContext = this;
        }
        #endregion

        #region Declaration

        public bool IsSMSEnabled
        {
            // Reads the vendor setting on every get; there is no change notification, so a binding
            // only picks up the value when it is evaluated.
            get { return VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsSMSDialogEnabled); }
        }


        public Grid grdToLoad = new Grid();

        #endregion  Declaration

        #region Events

        /// <summary>
        /// Delegate for Export to CSV File
        /// </summary>
        public delegate void ExportToCSVDelegate();

        /// <summary>
        /// Raised by the Export menu item; the subscriber performs the CSV export.
        /// </summary>
        public event ExportToCSVDelegate ExportToCSV;


        private void mniPrintReport_Click(object sender, RoutedEventArgs e)
        {
            
            #region Print Report

            // Copying the event to a local before the null check keeps the invoked delegate the
            // same one that was checked, even if handlers change in between.
            PrintStatReportDelegate printstatReportHandler = PrintStatReport;
            if (printstatReportHandler != null)
            {
                // false requests the regular report rather than the metrics report.
                printstatReportHandler(false);
            }

            #endregion
        }

        

        /// <summary>
        /// Sets up the Delegate for Refreshing Stat View
        /// </summary>
        public delegate void RefreshDelegate();


        /// <summary>
        /// Used to refresh the Stat view
        /// </summary>
        public event RefreshDelegate Refresh;

        /// <summary>
        /// Raised by the Save to PC menu item.
        /// </summary>
        public event SavetoPCDelegate SavetoPC;
        /// <summary>
        /// Delegate for Saving to PC
        /// </summary>
        public delegate void SavetoPCDelegate();

        /// <summary>
        /// Raised by the Email menu item.
        /// </summary>
        public event SendEmailDelegate SendEmail;
        /// <summary>
        /// Delegate for Sending Email
        /// </summary>
        public delegate void SendEmailDelegate();

        /// <summary>
        /// Delegate for Printing Statistics Report
        /// </summary>
        /// <param name="hasMetrics">Is the Printing for regular or metrics report</param>
        public delegate void PrintStatReportDelegate(bool hasMetrics);

        /// <summary>
        /// Print Statistics Report
        /// </summary>
        public event PrintStatReportDelegate PrintStatReport;
        #endregion

        #region Menu Event Handlers

        private void mniRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Clicking does nothing when no handler is attached.
            if (Refresh != null)
                Refresh();
        }

        private void mniExport_Click(object sender, RoutedEventArgs e)
        {
            // Same null guard as Refresh.
            if (ExportToCSV != null)
                ExportToCSV();
           
        }
        private void mniSavetoPC_Click(object sender, RoutedEventArgs e)
        {
            if (SavetoPC != null)
                SavetoPC();

        }

        #endregion

        #region Configuration Menu Actions

        private void mnOpenStatsFile_Click(object sender, RoutedEventArgs e)
        {
            // Application-level actions are not handled here; they are forwarded as routed events.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenStatisticsFromLoadDialog);
        }


        #endregion


        #region Scanners Menu actions
        /// <summary>
        /// Lauching from the Scanner menu
        /// </summary>
        private void mniNewConfiguration_Click(object sender, RoutedEventArgs e)
        {
            // Starts a new scanner configuration via the routed action.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.NewConfiguration);
        }

        private void mnOpenConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenConfigurationFromLoadDialog);
        }

        private void mnLoadConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.LoadConfigurationFromExistingFile);
        }

        private void mnPrintBarcodes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.PrintConfigurationSettingsBarcodes);
        }
        /// <summary>
        /// Lists scanners connected locally over USB.
        /// </summary>
        private void mnViewLocalUSBScanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DisplayLocalUSBConnectedScanners);
        }


        /// <summary>
        /// Lists scanners connected locally over RS-232.
        /// </summary>
        private void mnViewLocalRS232Scanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DisplayLocalRS232ConnectedScanners);
        }

        #endregion

        #region Firmware Menu Actions

        /// <summary>
        /// Firmware package actions follow the same routed-event pattern as the scanner menu.
        /// </summary>
        private void mnuNewSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.NewSMSPackage);
        }


        private void mnuOpenSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenSMSPackageFromLoadDialog);          
        }

        private void mnUpdateFirmware_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.FirmwareUpdateFromLoadDialog);
        }

        #endregion

        #region Help Menu Actions

        /// <summary>
        /// Help requests are also routed rather than handled here.
        /// </summary>
        private void mnHelpForThisScreen_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ShowHelp);
        }

        #endregion

        #region Other Menu Actions

        private void mnuOpenStatistics_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenStatistics);
        }

        #endregion

        #region Quit

        private void mnQuitApplication_Click(object sender, RoutedEventArgs e)
        {
            // Quitting is requested through the routed action; the control itself does not close
            // anything.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.Quit);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Packs the chosen GlobalActions value into NGGlobalActionsRoutedEventArgs and raises it
        /// from this control, so any element along the event's route that handles
        /// NGActionRoutedEvent can act on it.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs newEventArgs = new NGGlobalActionsRoutedEventArgs();
            // This property carries every action, including non-configuration ones such as Quit
            // and ShowHelp.
            newEventArgs.ConfigMenuAction = GlobalAction;
            // The shared routed event identifier must be set before RaiseEvent, because it
            // determines which handlers receive the event.
            newEventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(newEventArgs);
        }
        #endregion
        #region Send Email From Statistics View


        private void mniEmailFile_Click(object sender, RoutedEventArgs e)
        {
            // The host view that subscribes to SendEmail performs the email step.
            SendEmail();
        }

        #endregion
    }
}
