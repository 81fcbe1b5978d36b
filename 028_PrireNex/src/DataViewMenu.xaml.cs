/*
 * Implements the scanner data view menu as a WPF user control that turns menu clicks into two
 * kinds of output: global actions, sent as an NGActionRoutedEvent carrying a GlobalActions value,
 * and calls to the public events that the host subscribes to. The host drives what the menu shows
 * through State, IsScannerOnline, SwitchingScanMode, SetProtocolList and SetCommunicationProtocol.
 * These share three fields: the view state, the online flag and the switching flag. Each State
 * assignment first hides every submenu item and then shows the items for that state. Anything
 * shown outside that switch, such as the capture or Get Weight item, must therefore be set again
 * after State changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MeltaLor;
using NGVendor;

namespace PrireNex
{
    /// <summary>
    /// Interaction logic for DataViewMenu.xaml
    /// </summary>
    public partial class DataViewMenu : System.Windows.Controls.UserControl
    {

        public delegate void RefreshDelegate();
        public delegate void ClearLogDelegate();
        public delegate void PrintValidationReportDelegate();
        public delegate void ChangeCommunicationModeDelegate(GlobalEnumerations.ScannerCommunicationMode mode);
        public delegate void CaptureImageDelegate();
        public delegate void CaptureScanDelegate();
        public delegate void GetWeightDelegate();
        public delegate void GoToImageSettingsDelegate();
        public delegate void ExitSessionDelegate();
        public delegate void FlashBeepScannerDelegate();
        public delegate void BackToScannerListDelegate();
        public delegate void PrintComModeReportDelegate(bool issnapi);
        public delegate void SetLogBusyAnimationStateDelegate(bool isBuay);
        /// <summary>
        /// Starts as Out, so before the host sets State only the Actions menu is guaranteed
        /// visible; ToggleTopMenuItems, which shows Refresh for Out, runs only on a State
        /// assignment.
        /// </summary>
        private GlobalEnumerations.DataViewState dataViewtate = GlobalEnumerations.DataViewState.Out;
        /// <summary>
        /// Controls whether UpdateMenuState enables the scanner-dependent items and whether
        /// SetCaptureImageMenuState may enable Capture Image.
        /// </summary>
        private bool isScannerOnline = false;
        /// <summary>
        /// Backing value of SwitchingScanMode; while true, UpdateSwitching disables Back in every
        /// state except Out.
        /// </summary>
        private bool _isSwitching = false;

        /// <summary>
        /// Reads its value from VendorInfo on every get; the constructor sets DataContext to this
        /// control so the XAML can bind to it.
        /// </summary>
        public bool IsSMSEnabled
        {
            get
            {
                return
                    VendorInfo.GetBoolean(VendorInfo.BooleanKey.DataView_ConfigManager);
            }
        }
        /// <summary>
        /// Like IsSMSEnabled, this is read from VendorInfo on each get and used through the
        /// DataContext binding.
        /// </summary>
        public bool IsVisibleHowToVideos
        {
            get
            {
                return
                   VendorInfo.GetBoolean(VendorInfo.BooleanKey.DataView_HowToVideos);
            }
        }

        public DataViewMenu()
        {
            InitializeComponent();
            // Without this, bindings in the XAML to IsSMSEnabled and IsVisibleHowToVideos would
            // have no source.
            DataContext = this;
        }

        #region Events
        /// <summary>
        /// Each event below is raised directly from one click handler, unlike the global actions,
        /// which go out through RaiseNGActionRoutedEvent.
        /// </summary>
        public event RefreshDelegate Refresh;
        public event ClearLogDelegate ClearLog;
        public event PrintValidationReportDelegate PrintValidationReport;
        public event ChangeCommunicationModeDelegate ChangeCommunicationMode;
        public event CaptureImageDelegate CaptureImage;
        public event CaptureScanDelegate CaptureScan;
        public event GetWeightDelegate GetWeight;
        public event GoToImageSettingsDelegate GoToImageSettings;
        public event ExitSessionDelegate ExitSession;
        public event FlashBeepScannerDelegate FlashBeepScanner;
        public event BackToScannerListDelegate BacktoScannerList;
        public event PrintComModeReportDelegate PrintComModeReport;
        public event SetLogBusyAnimationStateDelegate SetDataLogAnimation;
        #endregion
        #region Local Events/Methods
        private void mniNewConfiguration_Click(object sender, RoutedEventArgs e)
        {
            // This and the following click handlers only map a menu item to one GlobalActions
            // value; the host reacts through the routed event.
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.NewConfiguration);
        }

        private void mnOpenConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenConfiguration);
        }
       

        private void mnUpdate123Scan_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.Update123Scan);
        }

        private void mnLoadConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.LoadConfiguration);
        }

        private void mnPrintBarcodes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.PrintConfigurationBarCode);
        }

        private void mnViewLocalUSBScanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ViewLocalUSBAttached);
        }

        private void mnViewLocalRS232Scanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ViewLocalAttachedDevices);
        }

        private void mnModifyDataRulesLibrary_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.ModifyDecodingRulesLibrary);
        }

        private void mnUpdateFirmware_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.PerformFirmwareUpdate);
        }

        private void mnHelpForThisScreen_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.DataViewHelp);
        }

        private void mnQuitApplication_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.Exit);
        }
        
        /// <summary>
        /// Sets the state for the dataview menu based on the selected protocol
        /// </summary>
        /// <param name="protocol">The protocol being selected</param>
        public void SetCommunicationProtocol(GlobalEnumerations.ScannerCommunicationMode protocol)
        {
            // Clears all four check marks first, so exactly one mode stays checked when the
            // protocol matches a branch below, and none when it matches no branch.
            ResetMode();
            if (protocol == GlobalEnumerations.ScannerCommunicationMode.HID)
            {
                mniDataUSBHID.IsChecked = true;
                State = GlobalEnumerations.DataViewState.DataView;
                // ToggleScanButton must come after the State assignment, because setting State
                // runs HideAllMenus, which collapses the capture item; reversing the order would
                // hide it again.
                ToggleScanButton(false);
            }
            else if (protocol == GlobalEnumerations.ScannerCommunicationMode.OPOS)
            {
                mniDataUSBOPOS.IsChecked = true;
                State = GlobalEnumerations.DataViewState.DataView;
                ToggleScanButton(false);
            }
            else if (protocol == GlobalEnumerations.ScannerCommunicationMode.DataSnapi)
            {
                mniDataUSBSNAPI.IsChecked = true;
                State = GlobalEnumerations.DataViewState.DataView;
                // Only DataSnapi shows and enables the scan capture item, and it does so even when
                // the scanner is offline.
                ToggleScanButton(true);
            }
            else if (protocol == GlobalEnumerations.ScannerCommunicationMode.ImageSnapi)
            {
                mniImageUSBSNAPI.IsChecked = true;
                // Keeps the ImageSettings state when switching to ImageSnapi. State is then not
                // assigned, so the menus are not rebuilt; any other state moves to ImageView.
                if (State != GlobalEnumerations.DataViewState.ImageSettings)
                    State = GlobalEnumerations.DataViewState.ImageView;
                ToggleScanButton(false);
            }
        }

        /// <summary>
        /// Visibility and enabled state always change together here: true gives Visible and
        /// enabled, false gives Collapsed and disabled.
        /// </summary>
        private void ToggleScanButton(bool status)
        {
            if (status)
            {
                mniCapture.IsEnabled = true;
                mniCapture.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                mniCapture.IsEnabled = false;
                mniCapture.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Updates the status of flash beep menu
        /// </summary>
        /// <param name="isEnabled"></param>
        public void SetFlashBeepMenuState(bool isEnabled)
        {
            mniFlashBeep.IsEnabled = isEnabled;
        }


        /// <summary>
        /// Sets the Capture image status
        /// </summary>
        /// <param name="isEnabled"></param>
        public void SetCaptureImageMenuState(bool isEnabled)
        {
            // Enabling is allowed only while the scanner is online, and is otherwise ignored;
            // disabling always applies. For example, with isScannerOnline false, a call with true
            // leaves the item as it was.
            if (isEnabled)
            {
                if (isScannerOnline)
                    mniCaptureImage.IsEnabled = isEnabled;
            }
            else
                mniCaptureImage.IsEnabled = isEnabled;
        }
        /// <summary>
        /// Sets the communication list
        /// </summary>
        /// <param name="protocols">List of available protocol</param>
        /// <param name="selectedProtocol">The protocol that should be checked/selected</param>
        public void SetProtocolList(List<GlobalEnumerations.ScannerCommunicationMode> protocols, GlobalEnumerations.ScannerCommunicationMode selectedProtocol)
        {
            // Disable all of the protocols. The available ones will be set to enabled below.
            mniDataUSBSNAPI.IsEnabled = false;
            // Starting from all disabled means an empty list leaves every mode disabled, and
            // duplicate entries simply enable the same item twice.
            mniImageUSBSNAPI.IsEnabled = false;
            mniDataUSBHID.IsEnabled = false;
            mniDataUSBOPOS.IsEnabled = false;
            // Values other than the four modes listed match no branch and are ignored.
            for (int i = 0; i < protocols.Count; i++)
            {
                if (protocols[i] == GlobalEnumerations.ScannerCommunicationMode.DataSnapi)
                    mniDataUSBSNAPI.IsEnabled = true;
                else if (protocols[i] == GlobalEnumerations.ScannerCommunicationMode.ImageSnapi)
                    mniImageUSBSNAPI.IsEnabled = true;
                else if (protocols[i] == GlobalEnumerations.ScannerCommunicationMode.OPOS)
                    mniDataUSBOPOS.IsEnabled = true;
                else if (protocols[i] == GlobalEnumerations.ScannerCommunicationMode.HID)
                    mniDataUSBHID.IsEnabled = true;
            }

            // The selected protocol is checked even if it was not in the list, in which case it is
            // checked but disabled.
            SetCommunicationProtocol(selectedProtocol);
        }
        /// <summary>
        /// Called when a scale is attached to the device.
        /// Will make the Get Weight menu visible and enabled.
        /// Should only be called when a scale actually is attached
        /// </summary>
        public void SetGetWeightVisbility()
        {
            // HideAllMenus collapses this item on every State change, so this must be called again
            // after State is set for the item to stay visible.
            mniGetWeight.Visibility = System.Windows.Visibility.Visible;
            mniGetWeight.IsEnabled = true;
        }
        /// <summary>
        /// Resets the mode to all false.  Used when switching between the modes
        /// </summary>
        private void ResetMode()
        {
            mniDataUSBHID.IsChecked = false;
            mniDataUSBOPOS.IsChecked = false;
            mniDataUSBSNAPI.IsChecked = false;
            mniImageUSBSNAPI.IsChecked = false;
        }
        /// <summary>
        /// /this property sets with "DataViewState" enum
        /// </summary>
        public GlobalEnumerations.DataViewState State
        {
            // Every assignment rebuilds menu visibility, even when the value is unchanged.
            set
            {
                dataViewtate = value;
                ToggleTopMenuItems();
            }
            get { return dataViewtate; }
        }
        /// <summary>
        /// Resets all of the submenu items to not visible
        /// Safer this way so that vided doesn't break the sequencing again
        /// </summary>

        private void HideAllMenus()
        {
            mniRefresh.Visibility = System.Windows.Visibility.Collapsed;
            mniClearLog.Visibility = System.Windows.Visibility.Collapsed;
            mniPrintValidationReport.Visibility = System.Windows.Visibility.Collapsed;
            mniDebugMode.Visibility = System.Windows.Visibility.Collapsed;
            mniCaptureImage.Visibility = System.Windows.Visibility.Collapsed;
            mniCapture.Visibility = System.Windows.Visibility.Collapsed;
            mniGetWeight.Visibility = System.Windows.Visibility.Collapsed;
            mniSettigns.Visibility = System.Windows.Visibility.Collapsed;
            mniExit.Visibility = System.Windows.Visibility.Collapsed;
            mniBack.Visibility = System.Windows.Visibility.Collapsed;
            mniFlashBeep.Visibility = System.Windows.Visibility.Collapsed;
            // Actions is the only item made visible here; the Settings branch in
            // ToggleTopMenuItems collapses it again.
            mniActions.Visibility = System.Windows.Visibility.Visible; //actions menu make visible when hide all menus
        }

        /// <summary>
        /// Called when ever the menu option changes
        /// That will determine root to show some options
        /// or hide them
        /// </summary>
        private void ToggleTopMenuItems()
        {
            // Each state starts from a fully hidden menu, so the branches below only list what to
            // show. A state with no branch, such as ImageSettings, leaves only Actions visible.
            HideAllMenus();
            if (dataViewtate == GlobalEnumerations.DataViewState.Out)
            {
                mniRefresh.Visibility = System.Windows.Visibility.Visible;
            }
            else if (dataViewtate == GlobalEnumerations.DataViewState.DataView)
            {
                mniExit.Visibility = System.Windows.Visibility.Visible;
                mniClearLog.Visibility = System.Windows.Visibility.Visible;
                mniPrintValidationReport.Visibility = System.Windows.Visibility.Visible;
                // DataView and ImageView show the same items, except that ImageView adds Capture
                // Image and the image settings item.
                mniDebugMode.Visibility = System.Windows.Visibility.Visible;
                
            }
            else if (dataViewtate == GlobalEnumerations.DataViewState.ImageView)
            {
                mniExit.Visibility = System.Windows.Visibility.Visible;
                mniClearLog.Visibility = System.Windows.Visibility.Visible;
                mniPrintValidationReport.Visibility = System.Windows.Visibility.Visible;
                mniDebugMode.Visibility = System.Windows.Visibility.Visible;
                mniCaptureImage.Visibility = System.Windows.Visibility.Visible;
                mniSettigns.Visibility = System.Windows.Visibility.Visible;
                
            }
            else if (dataViewtate == GlobalEnumerations.DataViewState.Settings)
            {
                // Back is enabled whenever Settings is entered, whatever SwitchingScanMode holds;
                // only a later SwitchingScanMode assignment disables it again.
                mniBack.IsEnabled = true;
                mniBack.Visibility = System.Windows.Visibility.Visible;
                mniFlashBeep.Visibility = System.Windows.Visibility.Visible;
                mniActions.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Called when ever communication mode changes
        /// That will determine toshow capture image or d
        /// not to show
        /// </summary>
        private void UpdateMenuState()
        {
            // The same five items are enabled when online and disabled when offline. The data log
            // busy animation is turned off when online and on when offline.
            if (isScannerOnline)
            {
                mniDebugMode.IsEnabled = true;
                mniSettigns.IsEnabled = true;
                mniCaptureImage.IsEnabled = true;
                mniCapture.IsEnabled = true;
                mniGetWeight.IsEnabled = true;
                // SetDataLogAnimation is raised on every online change made outside ImageSettings,
                // so the host needs a handler attached before IsScannerOnline is first set.
                SetDataLogAnimation(false);
            }
            else
            {
                mniDebugMode.IsEnabled = false;
                mniSettigns.IsEnabled = false;
                mniCaptureImage.IsEnabled = false;
                mniCapture.IsEnabled = false;
                mniGetWeight.IsEnabled = false;
                SetDataLogAnimation(true);
            }
        }
        /// <summary>
        /// Called when the firmwre update, or configuration update starts.
        /// This is used to keep the user from going back while those operations
        /// are perfomed
        /// </summary>
        private void UpdateSwitching()
        {
            // In Out, Back is left as it is; in any other state, its enabled flag is the inverse
            // of SwitchingScanMode.
            if (dataViewtate != GlobalEnumerations.DataViewState.Out)
            {
                mniBack.IsEnabled = !SwitchingScanMode;
            }
        }
        /// <summary>
        /// Checks to see if the scanner is online.  If it is not, then the menue scapture image
        /// goes off.  This is used when changing screens to the image overview
        /// </summary>
        public bool IsScannerOnline
        {
            set
            {
                isScannerOnline = value;
                // In ImageSettings only the flag is stored, and no item or animation is updated.
                // The new value takes effect at the next assignment made outside that state.
                if (State != GlobalEnumerations.DataViewState.ImageSettings)
                    UpdateMenuState();
            }
            get
            {
                return isScannerOnline;
            }
        }
        /// <summary>
        /// This changing when firwmware update or during configuration written
        /// that menu is set to not enabled until the proceding window closed.
        /// </summary>
        public bool SwitchingScanMode
        {
            set
            {
                _isSwitching = value;
                UpdateSwitching();
            }
            get
            {
                return _isSwitching;
            }
        }
        /// <summary>
        /// Simple helper function that fires off the action to the main menu
        /// </summary>
        /// <param name="globalAction">Global Action selected on the menu</param>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions globalAction)
        {
            // The args carry the chosen action in ConfigMenuAction and are raised on this control
            // with RaiseEvent, so handlers registered for NGActionRoutedEvent on this element or
            // along its route receive it.
            NGGlobalActionsRoutedEventArgs args = new NGGlobalActionsRoutedEventArgs();
            args.ConfigMenuAction = globalAction;
            args.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(args);
        }
        #region Events
        private void mniRefresh_Click(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        private void mniClearLog_Click(object sender, RoutedEventArgs e)
        {
            ClearLog();
        }

        private void mniPrintValidationReport_Click(object sender, RoutedEventArgs e)
        {
            PrintValidationReport();
        }

        /// <summary>
        /// The four mode handlers only report the requested mode. Check marks change only when the
        /// host calls SetCommunicationProtocol or SetProtocolList.
        /// </summary>
        private void mniDataUSBHID_Click(object sender, RoutedEventArgs e)
        {
            ChangeCommunicationMode(GlobalEnumerations.ScannerCommunicationMode.HID);
        }

        private void mniDataUSBOPOS_Click(object sender, RoutedEventArgs e)
        {
            ChangeCommunicationMode(GlobalEnumerations.ScannerCommunicationMode.OPOS);
        }

        private void mniDataUSBSNAPI_Click(object sender, RoutedEventArgs e)
        {
            ChangeCommunicationMode(GlobalEnumerations.ScannerCommunicationMode.DataSnapi);
        }

        private void mniImageUSBSNAPI_Click(object sender, RoutedEventArgs e)
        {
            ChangeCommunicationMode(GlobalEnumerations.ScannerCommunicationMode.ImageSnapi);
        }

        private void mniCaptureImage_Click(object sender, RoutedEventArgs e)
        { 
            // Disables the item before raising CaptureImage, so further clicks do nothing until
            // SetCaptureImageMenuState(true) runs with the scanner online, or UpdateMenuState
            // re-enables it.
            if(mniCaptureImage.IsEnabled)
            {
                mniCaptureImage.IsEnabled = false;
              CaptureImage();
            }
        }

        private void mniSettigns_Click(object sender, RoutedEventArgs e)
        {
            GoToImageSettings();
        }

        private void mniExit_Click(object sender, RoutedEventArgs e)
        {
            ExitSession();
        }

        /// <summary>
        /// Helper function to disable toggling unless asked.
        /// This applies for the debug menu items
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">The event data</param>
        private void ModeSwitch_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // If the clicked item is already checked, marking the preview handled stops its click,
            // so it cannot be unchecked and the mode change is not raised again.
            MenuItem menuItem = sender as MenuItem;
            if (menuItem != null)
                if (menuItem.IsChecked)
                    e.Handled = true;
            // The debug submenu is closed after every left-button release on a mode item, whether
            // or not the click was blocked.
            mniDebugMode.IsSubmenuOpen = false;
        }

        private void mniFlashBeep_Click(object sender, RoutedEventArgs e)
        {
            FlashBeepScanner();
        }

        private void mniBack_Click(object sender, RoutedEventArgs e)
        {
            BacktoScannerList();
        }

        private void mniPrintComModeReport_Click(object sender, RoutedEventArgs e)
        {
            // Passes whether DataSnapi is enabled, which reflects whether it appeared in the last
            // SetProtocolList call.
            PrintComModeReport(mniDataUSBSNAPI.IsEnabled);
        }

        private void mnuNewSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.NewSMSConfiguration);
        }
        private void mnuOpenSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenSMSConfiguration);
        }
        private void mniHowToVideos_Click(object sender, RoutedEventArgs e)
        {
            showWebPage("http://www.scanner-vendor.example/ScannerHowToVideos");
        }
        void showWebPage(string URL)
        {
            try
            {
                // Starting a process with a web address hands it to the system's default handler,
                // which normally opens it in the browser.
                System.Diagnostics.Process.Start(URL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                //The method provides no browser capability
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                // Any other exception from starting the process is reported with its message
                // instead of being thrown further.
                MessageBox.Show(other.Message);
            }
        }

        private void mniCapture_Click(object sender, RoutedEventArgs e)
        {

            // The enabled check means a click that arrives while the item is disabled does not
            // raise CaptureScan.
            if (mniCapture.IsEnabled)
                CaptureScan();
        }

        private void mnUSBConnScanner_Click(object sender, RoutedEventArgs e)
        {

        }
        private void mnuOpenStatistics_Click(object sender, RoutedEventArgs e)
        {
            //opnens up the Statistics tab site
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenStatistics);
        }
        
        private void mnOpenStatsFile_Click(object sender, RoutedEventArgs e)
        {
            //opens a local statistics file
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OpenLocalStatsFile);
        }

        private void mniGetWeight_Click(object sender, RoutedEventArgs e)
        {
            GetWeight();
        }
        #endregion

        #endregion
    }
}
