/*
 * Runs the data-view mode screen for one selected scanner. It shows which communication modes the
 * scanner supports and lets the user pick one. It raises events so the host view can open a
 * content page, return to the scanner list, set the menu state or toggle a busy animation.
 * SetScanner must run before SetScannerDOM, because SetScannerDOM reads selectedScanner and runs
 * the connect path that fills the mode list and label. Picking a mode other than the scanner's
 * current type asks RSMControl to switch host mode, marks the control busy and starts a countdown;
 * SNAPI and SNAPI-image count as the same type here. Discovery callbacks are passed through the
 * Dispatcher into ScannerConnected or ScannerDisconnected, and the busy flag together with the
 * picked mode decides whether a reconnection opens the content page or the countdown expires
 * first.
 */
using System;
using System.Collections.Generic;
using MeltaLor;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using NGScannerCommunication;
using PrireNex.Properties;
using DorriLia;

namespace PrireNex
{
    public partial class DataViewMode : UserControl
    {
        /// <summary>
        /// Scanner connected delegate
        /// </summary>
        private delegate void OnScannerConnected(RSMScanner scanner);

        /// <summary>
        /// Scanner disconnected delegate
        /// </summary>
        private delegate void OnScannerDisconnected();

        /// <summary>
        /// Signature of SetWIPAnimation; the flag is true while a host-mode switch is pending and
        /// false once the switch completes or times out.
        /// </summary>
        public delegate void SetContentPageBusyAnimationStateDelegate(bool isBuay);

        /// <summary>
        /// Signature of SetModeMenuState; it receives the same connected flag that enables or
        /// disables the mode list in UpdateScannerConnectionState.
        /// </summary>
        public delegate void SetModeMenuStateDelegate(bool isScannerConnected);

        /// <summary>
        /// Signature of ShowScannerList, raised only from BackToScannerList with the Normal state
        /// and the selected RSMScanner as data.
        /// </summary>
        public delegate void ShowScannerListDelegate(GlobalEnumerations.DataViewState state, object data);

        /// <summary>
        /// Signature of ShowDataViewContentPage; OpenDataContentPage passes the mode the user
        /// picked, which may be the SNAPI variant other than the scanner's current type.
        /// </summary>
        public delegate void ShowDataViewContentPageDelegate(Scanner ScannerDOM, ScannerEx SelectedScannerEx, GlobalEnumerations.ScannerCommunicationMode Mode);

        public event SetModeMenuStateDelegate SetModeMenuState;

        public event ShowScannerListDelegate ShowScannerList;

        public event ShowDataViewContentPageDelegate ShowDataViewContentPage;

        public event SetContentPageBusyAnimationStateDelegate SetWIPAnimation;

        /// <summary>Ctor
        /// 
        /// </summary>
        public DataViewMode()
        {
            // Creates the named child controls (lstModes, scnHeader, lblModeName) that every later
            // method uses.
            InitializeComponent();
            // The timer is created once here and reused by every StartTimer and StopTimer call.
            init_count_down_timer();
            // Sets the flag directly; ScannerWIPMode would also raise SetWIPAnimation, and no
            // handler can be attached while the constructor is still running.
            scanner_wip = false;
        }

        // Time out in seconds
        private const int max_time_out_seconds = 90;

        /// <summary>Returns a value indicating whether the current scanner is with RSM 1.6
        /// 
        /// </summary>
        private bool IsRSMOfflineMode()
        {
            // True only for a non-RSM2 scanner whose current type is USBHID; both scannerDOM and
            // selectedScanner must already be set, and ScannerConnected skips its whole refresh
            // when this is true.
            return !(scannerDOM.IsRSM2) && (selectedScanner.Scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.USBHID);
        }

        /// <summary>Main selected scanner
        /// 
        /// </summary>
        private ScannerEx selectedScanner;

        /// <summary>Main selected scanner DOM
        /// 
        /// </summary>
        private Scanner scannerDOM;

        /// <summary>Main scanner default communication mode
        /// 
        /// </summary>
        private GlobalEnumerations.ScannerCommunicationMode defaultCommunicationMode;

        /// <summary>Main selected scanner default communication mode indicator
        /// 
        /// </summary>
        private GlobalEnumerations.ScannerCommunicationMode selectedCommunicationMode;

        /// <summary>A flag to indicate post processing mode change
        /// 
        /// </summary>
        private bool is_scanner_online;

        /// <summary>Method to update forms settings if work in progress
        /// 
        /// </summary>
        /// <param name="isWIP"></param>
        private void ScannerWIPMode(bool isWIP)
        {
            // The busy flag tells UpdateScannerConfig that a switch is pending, and disabling the
            // list blocks a second mode pick until the switch ends.
            scanner_wip = isWIP;
            lstModes.IsEnabled = !isWIP;
            // The event is raised directly, so the host must subscribe before SetScanner, which is
            // the first call that reaches here.
            SetWIPAnimation(isWIP);
        }

        /// <summary>Do actions on time out message trigger
        /// 
        /// </summary>
        private void timeOutMessage_Trigger()
        {
            // Busy is cleared first, so the UpdateScannerConfig call at the end only records the
            // current type and opens no page.
            ScannerWIPMode(false);
            // Reports the last known online state with both the timed-out and host-switch flags
            // set, and enables or disables the list to match that state.
            UpdateScannerConnectionState(is_scanner_online, true, true);
            // Rebuilds the visible entries from the DOM's list, restoring the list to the
            // scanner's current capabilities.
            UpdateScannerSupportModesList(scannerDOM.SupportedCommunicationModes);
            UpdateScannerConfig();
        }

        /// <summary>Counter
        /// 
        /// </summary>
        private System.Windows.Threading.DispatcherTimer countDownTimer;
        /// <summary>Count down counter
        /// 
        /// </summary>
        private int counter;

        /// <summary>Method to initialize counter
        /// 
        /// </summary>
        private void init_count_down_timer()
        {
            // The interval is one second and the 90-second limit lives in counter, so the
            // countdown takes 90 ticks to reach zero.
            countDownTimer = new System.Windows.Threading.DispatcherTimer();
            countDownTimer.Tick += new EventHandler(countDownTimer_Tick);
            countDownTimer.Interval = new TimeSpan(0, 0, 1);
        }

        /// <summary>Start timer
        /// 
        /// </summary>
        private void StartTimer()
        {
            // Every new switch request gets the full 90 seconds, even if an earlier countdown had
            // partly elapsed.
            counter = max_time_out_seconds;
            countDownTimer.Start();
        }

        /// <summary>Stop timer
        /// 
        /// </summary>
        private void StopTimer()
        {
            // OpenDataContentPage calls this whether or not a countdown is running; stopping an
            // idle timer and resetting counter to 90 leaves the same state.
            try
            {
                countDownTimer.Stop();
                counter = max_time_out_seconds;
            }
            catch (Exception)
            { }
        }

        /// <summary>Tick method
        /// 
        /// </summary>
        private void countDownTimer_Tick(object sender, EventArgs e)
        {
            // Starting from 90, the 90th tick brings counter to 0, about 90 seconds after
            // StartTimer.
            counter--;

            if (counter <= 0)
            {
                // The timer is stopped before the trigger so it cannot keep ticking and fire the
                // timeout handling a second time.
                countDownTimer.Stop();
                timeOutMessage_Trigger();
            }
        }

        /// <summary>Switch host mode indicator
        /// 
        /// </summary>
        private bool IsHostSwitchRequested;

        /// <summary>Call back method to get if scanner connected
        /// 
        /// </summary>
        /// <param name="scanner"></param>
        private void ScannerConnected(RSMScanner scanner)
        {
            // For a non-RSM2 scanner in USBHID mode the connect event is ignored: no UI refresh,
            // and no pending switch is completed.
            if (!(IsRSMOfflineMode()))
            {
                // set value to false still reconnection
                IsHostSwitchRequested = false;
                // The timeout handler later reports this online state if a switch never completes.
                is_scanner_online = true;
                // Clears the timed-out and host-switch flags in the header and re-enables the mode
                // list and menu.
                UpdateScannerConnectionState(true, false, false);
                // Re-reads the scanner's type, because after a host switch the scanner reconnects
                // with a different type than before.
                UpdateUI();
                // Completes a pending switch if the reconnected type matches the picked mode;
                // otherwise it only records the type.
                UpdateScannerConfig();
            }

        }

        /// <summary>Call back method to get if scanner disconnected
        /// 
        /// </summary>
        private void ScannerDisconnected()
        {
            // The timeout handler reads this flag if no reconnection arrives in time.
            is_scanner_online = false;

            // While a requested switch is in progress, the disconnect is expected and is reported
            // to the header as a host switch rather than a plain loss.
            if (IsHostSwitchRequested == true)
            {
                UpdateScannerConnectionState(false, false, true);
            }
            else
            {
                UpdateScannerConnectionState(false, false, false);
            }
        }

        /// <summary>Post processing method to update scanner config
        /// 
        /// </summary>
        private void UpdateScannerConfig()
        {
            // Records the type the scanner reports right now; UpdateCommunicationProtocolUI also
            // writes this field.
            defaultCommunicationMode = selectedScanner.Scanner.ScannerType;
            // Only a pending switch is acted on; calls from the connect path or the timeout with
            // busy cleared do nothing more.
            if (scanner_wip == true)
            {
                // Success when the reconnected type equals the picked mode, or when the two differ
                // only as SNAPI and SNAPI-image; for example, picking USBSNAPIImage and
                // reconnecting as USBSNAPI still opens the page.
                if (selectedScanner.Scanner.ScannerType == selectedCommunicationMode ||
                                    (selectedScanner.Scanner.ScannerType == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPIImage && selectedCommunicationMode == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPI) ||
                                    (selectedScanner.Scanner.ScannerType == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPI && selectedCommunicationMode == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPIImage))
                {
                    OpenDataContentPage();
                }
                else
                {
                    // The scanner came back in some other mode, so the list and menu are disabled
                    // and the header shows a host switch. Busy and the countdown stay on until a
                    // matching reconnect or the timeout.
                    UpdateScannerConnectionState(false, false, true);
                }
            }
        }

        /// <summary>Update scanner supported communication modes
        /// 
        /// </summary>
        private void UpdateScannerSupportModesList(List<GlobalEnumerations.ScannerCommunicationMode> protocols)
        {
            // All four entries are hidden first, so only modes in protocols become visible; an
            // empty list leaves everything hidden apart from the OPOS rule below.
            lstModes.modUSBHID.Visibility = Visibility.Collapsed;
            lstModes.modUSBOPOS.Visibility = Visibility.Collapsed;
            lstModes.modUSBSNAPI.Visibility = Visibility.Collapsed;
            lstModes.grdImage.Visibility = Visibility.Collapsed;

            // Each mode can only turn its own entry on, so repeated entries in protocols change
            // nothing.
            for (int i = 0; i < protocols.Count; i++)
            {
                if (protocols[i] == GlobalEnumerations.ScannerCommunicationMode.USBHID)
                {
                    lstModes.modUSBHID.Visibility = Visibility.Visible;
                }
                if (protocols[i] == GlobalEnumerations.ScannerCommunicationMode.USBOPOS)
                {
                    lstModes.modUSBOPOS.Visibility = Visibility.Visible;
                }
                if (protocols[i] == GlobalEnumerations.ScannerCommunicationMode.USBSNAPIImage)
                {
                    lstModes.grdImage.Visibility = Visibility.Visible;
                }
                if (protocols[i] == GlobalEnumerations.ScannerCommunicationMode.USBSNAPI)
                {
                    lstModes.modUSBSNAPI.Visibility = Visibility.Visible;
                }
            }

            // Show always for RSM 1.6 scanners
            if (scannerDOM.IsRSM2 == false)
            {
                // Shows OPOS for every non-RSM2 scanner, even when the DOM does not list it as
                // supported.
                lstModes.modUSBOPOS.Visibility = Visibility.Visible;
            }
        }

        /// <summary>Update UI controls
        /// 
        /// </summary>
        private void UpdateUI()
        {
            // Needs scannerDOM to be set; it is reached only after SetScannerDOM has assigned it.
            UpdateScannerSupportModesList(scannerDOM.SupportedCommunicationModes);
            // The label shows the scanner's current type, not the mode the user last picked.
            UpdateCommunicationProtocolUI(selectedScanner.Scanner.ScannerType);
        }

        /// <summary>Work in progress mode indicator
        /// 
        /// </summary>
        private bool scanner_wip = false;

        /// <summary>Select list item event
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstModes_OnItemClick(object sender, ListEventArgs e)
        {
            // Stored for UpdateScannerConfig and OpenDataContentPage, which both compare or
            // forward it after the switch.
            selectedCommunicationMode = e.CommunicationMode;

            if (!(selectedCommunicationMode == selectedScanner.Scanner.ScannerType))
            {
                // A change between SNAPI and SNAPI-image does not go through the busy and
                // reconnect path and falls through below.
                if (
(selectedScanner.Scanner.ScannerType == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPIImage && selectedCommunicationMode == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPI) ||
(selectedScanner.Scanner.ScannerType == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPI && selectedCommunicationMode == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPIImage))
                {
                    // Do nothing
                }
                else
                {
                    // Marks busy and disables the list before the switch request, so no second
                    // pick can be made while it is pending.
                    ScannerWIPMode(true);

                    // Forces a layout pass, so the disabled list and busy state are laid out
                    // before SwitchHostMode is called.
                    this.UpdateLayout();

                    // Must be set before the switch, so the disconnect that follows is reported to
                    // the header as a host switch.
                    IsHostSwitchRequested = true;

                    // If no matching reconnection arrives within 90 seconds,
                    // timeOutMessage_Trigger restores the UI.
                    StartTimer();

                    // The result comes back through the ScannersLost and ScannersFound callbacks;
                    // returning here means the page opens only from UpdateScannerConfig.
                    DorriLia.ApplicationManager.GetManager().RSMControl.SwitchHostMode(selectedScanner.Scanner, e.CommunicationMode);
                   
                    return;
                }
            }

            // Reached when the type is unchanged or only the SNAPI variant differs. SNAPI picks
            // still send SwitchHostMode, but the page opens at once without waiting for a
            // reconnection.
            if (selectedCommunicationMode == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPI || selectedCommunicationMode == MeltaLor.GlobalEnumerations.ScannerCommunicationMode.USBSNAPIImage)
            {
                DorriLia.ApplicationManager.GetManager().RSMControl.SwitchHostMode(selectedScanner.Scanner, e.CommunicationMode);  
            }
            // Do call to back
            OpenDataContentPage();
        }

        /// <summary>Method to create DataViewContentPage and share member
        /// 
        /// </summary>
        private void OpenDataContentPage()
        {
            // Ends any running countdown, so a completed switch cannot also hit the timeout
            // afterwards.
            StopTimer();
            ScannerWIPMode(false);
            // Forwards the picked mode rather than the scanner's reported type.
            ShowDataViewContentPage(scannerDOM, selectedScanner, selectedCommunicationMode);
        }

        /// <summary>Update communication protocol UI
        /// 
        /// </summary>
        /// <param name="protocol"></param>
        private void UpdateCommunicationProtocolUI(GlobalEnumerations.ScannerCommunicationMode protocol)
        {
            // Types other than these four leave the label unchanged but still update
            // defaultCommunicationMode.
            defaultCommunicationMode = protocol;
            if (defaultCommunicationMode == GlobalEnumerations.ScannerCommunicationMode.USBHID)
            {
                lblModeName.Text = PrireNexRes.UsbHidKeyboard;
            }
            else if (defaultCommunicationMode == GlobalEnumerations.ScannerCommunicationMode.USBOPOS)
            {
                lblModeName.Text = PrireNexRes.UsbOpos;
            }
            else if (defaultCommunicationMode == GlobalEnumerations.ScannerCommunicationMode.USBSNAPI)
            {
                lblModeName.Text = PrireNexRes.UsbSnapi;
            }
            else if (defaultCommunicationMode == GlobalEnumerations.ScannerCommunicationMode.USBSNAPIImage)
            {
                lblModeName.Text = PrireNexRes.UsbSnapiImage;
            }
        }

        /// <summary>Display found scanners
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ScannerFound(object sender, RSMScannerDiscoveryArgs e)
        {
            // Matches the selected scanner by model and serial number. A null selection ignores
            // every scanner, and non-matching scanners in the batch are skipped.
            foreach (RSMScanner s in e.Scanners)
            {
                if ((selectedScanner != null) && (selectedScanner.Model == s.Model) && (selectedScanner.SerialNumber == s.SerialNumber))
                {
                    // Invoke runs ScannerConnected on this control's dispatcher thread and waits
                    // for it, so UI controls are touched only on that thread.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Delegate)new OnScannerConnected(ScannerConnected), s);
                }
            }
        }

        /// <summary>Display disconnected scanners
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ScannerLost(object sender, RSMScannerDiscoveryArgs e)
        {
            foreach (RSMScanner s in e.Scanners)
            {
                if ((selectedScanner != null) && (selectedScanner.Model == s.Model) && (selectedScanner.SerialNumber == s.SerialNumber))
                {
                    // Same model and serial matching as ScannerFound; the disconnect handling also
                    // runs on the dispatcher thread.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Delegate)new OnScannerDisconnected(ScannerDisconnected));
                }
            }
        }

        /// <summary>Set up event handlers
        /// 
        /// </summary>
        public void StartListner()
        {
            // These subscriptions stay active until StopListner, which BackToScannerList calls.
            DorriLia.ApplicationManager.GetManager().RSMControl.ScannersFound += new RSMScannerDiscoveryEventHandler(ScannerFound);
            DorriLia.ApplicationManager.GetManager().RSMControl.ScannersLost += new RSMScannerDiscoveryEventHandler(ScannerLost);
        }

        /// <summary>Remove event handlers
        /// 
        /// </summary>
        public void StopListner()
        {
            // A new delegate for the same instance and method compares equal to the one added
            // earlier, so -= removes that subscription.
            DorriLia.ApplicationManager.GetManager().RSMControl.ScannersFound -= new RSMScannerDiscoveryEventHandler(ScannerFound);
            DorriLia.ApplicationManager.GetManager().RSMControl.ScannersLost -= new RSMScannerDiscoveryEventHandler(ScannerLost);
        }

        /// <summary>Method to set initial selected data view scanner
        /// 
        /// </summary>
        public void SetScanner(ScannerEx scanner)
        {
            // The control's bindings resolve against this scanner object.
            selectedScanner = scanner;
            this.DataContext = selectedScanner;

            // Starts listening for discovery events before any DOM is set; matching events
            // arriving before SetScannerDOM would reach ScannerConnected, which reads scannerDOM.
            StartListner();
            // Treats the scanner as online from the start, so an early timeout reports it as
            // connected.
            is_scanner_online = true;

            // Raises SetWIPAnimation(false), so the host's handler must already be attached.
            ScannerWIPMode(false);
        }

        /// <summary>Method to set DOM data view scanner
        /// 
        /// </summary>
        public void SetScannerDOM(Scanner dom)
        {
            // Every DOM-based check reads this field: IsRSMOfflineMode, the OPOS rule and the mode
            // list.
            scannerDOM = dom;
            // Runs the connect path as if the scanner had just been found, filling the mode list
            // and label; this needs SetScanner to have run first.
            ScannerConnected(selectedScanner.Scanner);
            // The beep button state follows the DOM's RSM2 flag.
            SetBeepButtonState(dom.IsRSM2);
        }

        public delegate void SetBeepButtonStateDelegate(bool state);

        public event SetBeepButtonStateDelegate SetBeepButtonState;

        /// <summary>Update scanner connection state
        /// 
        /// </summary>
        public void UpdateScannerConnectionState(bool isConnected, bool TimedOut, bool IsHostSwitch)
        {
            scnHeader.UpdateScannerConnectionState(isConnected, TimedOut, IsHostSwitch);
            // The mode list is usable exactly when the scanner is reported connected.
            lstModes.IsEnabled = isConnected;
            SetModeMenuState(isConnected);
        }

        /// <summary>Method to beep scanner
        /// 
        /// </summary>
        public void BeepScanner()
        {
            // The beep request goes through ApplicationManager asynchronously; this method does
            // not wait for it to finish.
            ApplicationManager.GetManager().SetRSMScannerStateAsync(selectedScanner.Scanner, GlobalEnumerations.RSMScannerStates.BEEP);
        }

        public delegate void RemoveSelectedScannerDelegate(RSMScanner scanner);

        public event RemoveSelectedScannerDelegate RemoveSelectedScanner;

        /// <summary>Widnow was closed methods
        /// 
        /// </summary>
        public void BackToScannerList()
        {
            // Stops discovery callbacks first, so none arrives while the selection is being
            // cleared.
            StopListner();

            // Clears the data-view selection held by RSMControl before the protocol reset and
            // release.
            DorriLia.ApplicationManager.GetManager().RSMControl.DataViewSelectedScanner = null;

            // RemoveSelectedScanner is raised only when ResetScannerProtocol returns true.
            if (ApplicationManager.GetManager().RSMControl.ResetScannerProtocol(selectedScanner.Scanner))
            {
                RemoveSelectedScanner(selectedScanner.Scanner);
            }

            ApplicationManager.GetManager().ReleaseDataViewScanner();

            // Hands the same scanner back to the list view with the Normal state.
            ShowScannerList(GlobalEnumerations.DataViewState.Normal, selectedScanner.Scanner);
        }

    }
}
