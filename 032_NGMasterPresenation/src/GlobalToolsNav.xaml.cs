/*
 * Backs a menu-bar user control. Its click handlers do one of four kinds of work: raise
 * parameterless events for the parent page, open modal dialogs owned by the application's main
 * window, show help, a web page or a copied report in Notepad, or drive scanner communication
 * through the ApplicationManager singleton. The read-only IsVisible properties pull flags from
 * VendorInfo, and the constructor makes the control its own data context so markup bindings can
 * reach them. The auto-switch toggle's Checked and Click handlers share two flags, isFirstHit and
 * isScannersBusy, which decide whether switching it on reboots the scanners.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using NGMasterPresenation.Properties;
using NGVendor;
using ZalvoFen;
using System.Diagnostics;
using MeltaLor;
using DorriLia;
using System.ComponentModel;
using NGHelp;
using LoadDialogType = MeltaLor.GlobalEnumerations.LoadDialogType;
using MessageDialogType = MeltaLor.GlobalEnumerations.MessageDialogType;

namespace NGMasterPresenation
{
    /// <summary>
    /// Interaction logic for GlobalToolsNav.xaml
    /// </summary>
    public partial class GlobalToolsNav : UserControl
    {

        //  "Enums" used in Parent StartPage to fire
        //  Events in this UC
        //  -------------------------------------------
        public delegate void ImportStatisticsFromToolsMenuDelegate();
        /// <summary>
        /// Every delegate here takes no arguments and returns void, so each event tells the parent
        /// only that a menu item was chosen; any data the action needs must come from the parent
        /// itself.
        /// </summary>
        public delegate void ImportPlugInDelegate();
        public delegate void CreateStagingFlashDriveDelegate();
        public delegate void ImportStagingFlashDriveDelegate();
        public delegate void OpenStagingFlashDriveDelegate();
        public delegate void OpenConfigsDelegate();
        public delegate void OpenUserPreferencesDelegate();
        public delegate void PrintPairingBarcodeDelegate();
        public delegate void About123ScanDelegate();
        public delegate void CheckForUpdatesDelegate();
        public delegate void OpenDataFormattingLibraryDelegate();

        //  Events in this UC are handled
        //  by the parent page.
        //  ---------------------------------
        public event ImportPlugInDelegate ImportPlugIn;
        public event OpenConfigsDelegate OpenConfigs;
        public event About123ScanDelegate About123Scan;
        //  left for legacy reasons; "PrintPairingBarcode" and
        //  "CheckForUpdates" are never raised
        //  -------------------------------------
        public event PrintPairingBarcodeDelegate PrintPairingBarcode { add { } remove { } }
        public event CheckForUpdatesDelegate CheckForUpdates { add { } remove { } }
        public event OpenDataFormattingLibraryDelegate OpenDataFormattingLibrary;
        public event OpenUserPreferencesDelegate OpenUserPreferences;
        public event CreateStagingFlashDriveDelegate CreateStagingFlashDrive;
        public event ImportStagingFlashDriveDelegate ImportStagingFlashDrive;
        public event OpenStagingFlashDriveDelegate OpenStagingFlashDrive;
        public event ImportStatisticsFromToolsMenuDelegate ImportStatisticsFromToolsMenu;

        #region Properties

        /// <summary>
        /// Each visibility property reads VendorInfo again on every get and raises no change
        /// notification, so a binding keeps whatever value it read first.
        /// </summary>
        public bool IsVisibleHowToVideos
        {
            get { return VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsVisibleHowToVideos); }
        }

        public bool IsVisibleBluetoothBarcodeReports
        {
            get { return VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsVisibleBluetoothBarcodeReports); }
        }

        public bool IsVisibleToolsMenuStagingFlashDrive
        {
            get { return VendorInfo.GetBoolean(VendorInfo.BooleanKey.ToolsMenuIsVisibleStagingFlashDrive); }
        }

        public bool IsVisibleHelpMenuUpdaterReport
        {
            get { return VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsVisibleHelpMenuUpdaterReport); }
        }


        #endregion

        #region Construction

        public GlobalToolsNav()
        {
            InitializeComponent();
            // With the control as its own data context, any binding in its markup without an
            // explicit source resolves against this instance's properties.
            this.DataContext = this;

            // The header is built as first resource text, a space, the utility name, a space, then
            // the second resource text; with pieces "A", "Tool" and "B" it reads "A Tool B".
            this.mnimniGlobalNavNetworReqs.Header = NGMasterPresenation.Properties.NGMasterPresentationRes.NetworkReqsFor + " " + VendorInfo.UtilityName + " " + NGMasterPresenation.Properties.NGMasterPresentationRes.Updates;
         }

        #endregion

        #region Event Handlers

        private void mniHowtoVideos_Click(object sender, RoutedEventArgs e)
        {
            showWebPage("http://www.scannervendor.example/ScannerHowToVideos");
        }

        /// <summary>
        /// Hands the address to Process.Start and reports failures in a message box, so a click
        /// never throws back into the menu.
        /// </summary>
        private void showWebPage(string URL)
        {
            try
            {
                Process p = Process.Start(URL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                // Only a Win32Exception with this one error code is shown; any other
                // Win32Exception is swallowed with no message, while non-Win32 exceptions fall
                // through to the general handler below.
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }

        #region Place Holder

        /// <summary>
        /// Starts true so the first Checked event on the auto-switch toggle only allows
        /// communication and skips the scanner reboot; TbAutoSwitch_Checked clears it after that
        /// first pass.
        /// </summary>
        private bool isFirstHit = true;

        private void mniNG123ScanHelp_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowMainHelpAbout();
        }

        #endregion


        private void mniStartTabHelp_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowCurrentScreenHelp();
        }


        private void mniHelpAbout_Click(object sender, RoutedEventArgs e)
        {
            // Each event-raising handler checks for null first, so with no subscriber the menu
            // click silently does nothing.
            if (About123Scan != null)
            {
                About123Scan();
            }

        }

        private void mniToolsImportPlugIn_Click(object sender, RoutedEventArgs e)
        {
            if (ImportPlugIn != null)
            {
                ImportPlugIn();
            }

        }

        private void DataFormattingLibrary_Click(object sender, RoutedEventArgs e)
        {
            if (OpenDataFormattingLibrary != null)
            {
                OpenDataFormattingLibrary();
            }

        }

        private void mniGlobalNavToolsResetToFactoryDefaults_Click(object sender, RoutedEventArgs e)
        {
            // Every dialog handler builds a fresh ConfigPopupDialog, picks its content through the
            // LoadDialogType with an empty second argument, and shows it modally, so the handler
            // blocks until the user closes it.
            ConfigPopupDialog theConfigDialog = new ConfigPopupDialog();
            // The "as" cast yields null rather than throwing when MainWindowObject is not a
            // Window, and the dialog is then shown with no owner.
            theConfigDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            theConfigDialog.SetReportDialogDisplayType(LoadDialogType.ResetToFactoryDefaults, "");
            theConfigDialog.ShowDialog();
        }

        private void mniGlobalNavToolsUSBTroubleshooting_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog theConfigDialog = new ConfigPopupDialog();
            theConfigDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            theConfigDialog.SetReportDialogDisplayType(LoadDialogType.USBTroubleshooting, "");
            theConfigDialog.ShowDialog();

        }

        private void mniGlobalNavToolsPairingCradleBarcode_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog theConfigDialog = new ConfigPopupDialog();
            theConfigDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            theConfigDialog.SetReportDialogDisplayType(LoadDialogType.PairingCradleBarcode1, "");
            theConfigDialog.ShowDialog();

        }

        private void mniGlobalNavToolsSerailProfileMasterBarcode_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog theConfigDialog = new ConfigPopupDialog();
            theConfigDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            theConfigDialog.SetReportDialogDisplayType(LoadDialogType.SerialMasterBarcode, "");
            theConfigDialog.ShowDialog();

        }

        private void mniGlobalNavToolsSerailProfileSlaveBarcode_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog theConfigDialog = new ConfigPopupDialog();
            theConfigDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            theConfigDialog.SetReportDialogDisplayType(LoadDialogType.SerialSlaveBarcode, "");
            theConfigDialog.ShowDialog();

        }

        private void mniGlobalNavToolsHIDProfileSlaveBarcode_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog theConfigDialog = new ConfigPopupDialog();
            theConfigDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            theConfigDialog.SetReportDialogDisplayType(LoadDialogType.HIDSlaveBarcode, "");
            theConfigDialog.ShowDialog();

        }

        private void mniGlobalNavHelpOverview_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowMainHelpAbout();
        }


        private void mniPrintBarcodes_Click(object sender, RoutedEventArgs e)
        {
            // This print-barcodes item raises OpenConfigs, so the parent's configuration handler,
            // not a separate print event, decides what happens.
            if (OpenConfigs != null)
            {
                OpenConfigs();
            }
        }


        private void mnimniGlobalNavNetworReqs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The null second argument to SetMessageDialogType is passed the same way for
                // every MessageDialog type used here.
                MessageDialog upd = new MessageDialog();
                upd.SetMessageDialogType(MessageDialogType.CheckForApplicationUpdateReqs, null);
                upd.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                upd.ShowDialog();
                return;
            }
            catch (Exception ex)
            {
                // Any failure building or showing the dialog is written to the console and
                // swallowed, so the user sees nothing when it fails.
                Console.WriteLine(ex.ToString());
                return;
            }
        }

        private void mnimniGlobalNavHelpSupportedScannersPlugIns_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exceptions from the plug-in list are logged to the console only, the same as the
                // network-requirements handler.
                DorriLia.ApplicationManager.GetManager().ShowPluginList();
                return;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return;
            }

        }

        private void mniGlobalNavHelpUSBTroubleshooting_Click(object sender, RoutedEventArgs e)
        {
            // This Help entry opens the same USBTroubleshooting dialog as the Tools menu entry.
            ConfigPopupDialog theConfigDialog = new ConfigPopupDialog();
            theConfigDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            theConfigDialog.SetReportDialogDisplayType(LoadDialogType.USBTroubleshooting, "");
            theConfigDialog.ShowDialog();

        }


        private void mniPreferences_Click(object sender, RoutedEventArgs e)
        {
            if (OpenUserPreferences != null)
            {
                OpenUserPreferences();
            }
        }

        private void mniImportStatisticsFiles_Click(object sender, RoutedEventArgs e)
        {
            if (ImportStatisticsFromToolsMenu != null)
            {
                ImportStatisticsFromToolsMenu();
            }
        }

        private void mniImportStagingFlashDriveFiles_Click(object sender, RoutedEventArgs e)
        {
            if (ImportStagingFlashDrive != null)
            {
                ImportStagingFlashDrive();
            }


        }

        private void mniCreateStagingFlashDriveFiles_Click(object sender, RoutedEventArgs e)
        {
            if (CreateStagingFlashDrive != null)
            {
                CreateStagingFlashDrive();
            }
        }

        private void mniOpenStagingFlashDriveFiles_Click(object sender, RoutedEventArgs e)
        {
            if (OpenStagingFlashDrive != null)
            {
                OpenStagingFlashDrive();
            }
        }


        private void mniGlobalNavHelpUpdaterReport_Click(object sender, RoutedEventArgs e)
        {
            DorriLia.ApplicationManager theAppMgr = DorriLia.ApplicationManager.GetManager();

            // The history path is fetched again for the copy rather than stored, so both calls
            // must return the same path for the check to match the copy.
            if (System.IO.File.Exists(theAppMgr.GetUpdateHistoryFilePath()))
            {
                // The report is copied into the temp location under a fixed name and opened from
                // there, so Notepad never holds the live history file; a failed copy skips opening
                // without any message.
                if (CopyFile(theAppMgr.GetUpdateHistoryFilePath(), Paths.Temp + "\\CheckForUpdateHistoryReport.txt"))
                {
                    // Notepad is launched without being awaited, and the handler returns at once.
                    System.Diagnostics.Process.Start("notepad.exe", Paths.Temp + "\\CheckForUpdateHistoryReport.txt");
                }

            }
            else
            {
                // When no history file exists the user gets the NoUpdateHistory dialog instead of
                // an empty report.
                MessageDialog noHistoryDlg = new MessageDialog();
                noHistoryDlg.SetMessageDialogType(MessageDialogType.NoUpdateHistory, null);
                noHistoryDlg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                noHistoryDlg.ShowDialog();
            }
        }


        // Method used to copy a file from
        // one location to another
        // -------------------------------
        private bool CopyFile(string filePath, string fileName)
        {
            try
            {
                // Overwrite is true, so each report request replaces the previous temp copy; any
                // exception becomes a false return and is not reported.
                System.IO.File.Copy(filePath, fileName, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        #endregion  // Event Handlers
        private void TbAutoSwitch_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Communication is re-allowed on every Checked event, including the first and the one
            // forced by a busy rejection in the Click handler.
            DorriLia.ApplicationManager.GetManager().RSMControl.AllowScannerCommunication(true);

            // The reboot and auto-switch enable run only when the toggle was turned on by the user
            // after the first event. The forced re-check in TbAutoSwitch_Click arrives with
            // isScannersBusy true and so skips them.
            if (isScannersBusy == false && isFirstHit == false)
            {
                DorriLia.ApplicationManager.GetManager().RebootAllScanners();

                DorriLia.ApplicationManager.GetManager().RSMControl.SetCoreScannerAutoSwitching(true);

            }

            // Cleared unconditionally, so from the second Checked event on only isScannersBusy can
            // suppress the reboot.
            isFirstHit = false;
        }

        /// <summary>
        /// Set true just before the Click handler forces the toggle back on, and reset to false
        /// only after a successful switch-off.
        /// </summary>
        bool isScannersBusy = false;
        private void TbAutoSwitch_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        { 

        }

        /// <summary>
        /// A ToggleButton flips IsChecked before raising Click, so this reads the state the user
        /// just chose; false means they are trying to turn auto-switching off.
        /// </summary>
        private void TbAutoSwitch_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (tbAutoSwitch.IsChecked == false)
            {
                // While DSL reports busy, switching off is refused: the user is told why and the
                // toggle is put back on.
                if(DorriLia.ApplicationManager.GetManager().DSL.IsBusy())
                {
                    MessageDialog statusPopup = new MessageDialog();
                    statusPopup.SetMessageDialogType(MessageDialogType.CannotDisableAutoswitchingTechnologyWhenPerscriptsBusy, null);
                    statusPopup.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                    statusPopup.ShowDialog();
                    // This flag must be set before IsChecked is changed, because that assignment
                    // raises Checked at once and the Checked handler reads the flag to skip the
                    // reboot.
                    isScannersBusy = true;
                    tbAutoSwitch.IsChecked = true;

                    return;
                }
                
                // Communication is blocked before the reboot, so the scanners restart with
                // communication disallowed.
                DorriLia.ApplicationManager.GetManager().RSMControl.AllowScannerCommunication(false);
                DorriLia.ApplicationManager.GetManager().RebootAllScanners();
                // The toggle is already unchecked here, so this assignment raises no Checked
                // event; clearing isScannersBusy lets the next switch-on reboot the scanners
                // again.
                tbAutoSwitch.IsChecked = false;
                isScannersBusy = false;
            }
           
        }
    }
}
