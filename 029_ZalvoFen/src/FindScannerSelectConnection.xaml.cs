/*
 * Lets the user connect to a scanner over USB or RS232 so a configuration can be sent to it.
 * SetScanner must run first: it stores the configuration scanner, shows the connection buttons its
 * protocols allow and starts a USB search at once. The USB path gets local scanners and either
 * shows a FindScannerMulti list inside spMain or passes the scanners to the parent through a
 * routed event. The RS232 path first needs GotoSPCIFlow to add the FindScannerFlowRS232 panel; the
 * button bar then drives FindRS232Scanners, which holds the scanner in _Scanner until
 * ReleaseScanner hands it back. Events from the two child panels switch the button bar between
 * loading and default modes.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorriLia;
using NGCompositeControls;
using NGHelp;
using NGScannerCommunication;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for FindScannerSelectConnection.xaml
    /// </summary>
    public partial class FindScannerSelectConnection : System.Windows.Controls.UserControl
    {
        #region enum
        /// <summary>
        /// The FlowType setter only uses this value to pick the dialog title, which the Loaded
        /// handler publishes, so FlowType must be set before the control loads.
        /// </summary>
        public enum ConnectionFlowType
        {
            [SuppressMessage("Microsoft.Design", "CA1008")]
            CONFIGURATION_LOAD_FLOW,
            [SuppressMessage("Microsoft.Naming", "CA1720")]
            FIRMWARE_UPDATE_FLOW
        }

        #endregion enum


        #region Delegate
        /// <summary>
        /// Raised only from the Loaded handler, with the title chosen by FlowType.
        /// </summary>
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        #endregion Delegate


        #region Private Objects

        /// <summary>
        /// Filled as an out argument by GetScanner in FindRS232Scanners and kept until the next
        /// search or ReleaseScanner; RS232Scanner_ActionCompleted reads it, so it is expected to be
        /// set whenever an RS232 load finishes.
        /// </summary>
        private MeltaLor.SPCIScanner _Scanner;
        /// <summary>
        /// Counts RS232 loads started by this control; it is pre-incremented before each load, so
        /// the first load gets 1.
        /// </summary>
        private int _SPCIScannerIndex;

        /// <summary>
        /// Stays at its initial value unless FlowType is set before the Loaded event.
        /// </summary>
        private string DialogTitle = string.Empty;
        /// <summary>
        /// Copied from the scanner passed to SetScanner and handed to the USB list so it knows
        /// which configuration file it is loading.
        /// </summary>
        private string _FileName = string.Empty;

        #endregion Private Objects

        #region Public Properties
        /// <summary>
        /// Created lazily by ShowConfigurableScanners and reused after that; it is null until the
        /// first list is shown, which is why PrintActivityReport and CancelScannerConnection check
        /// it.
        /// </summary>
        public FindScannerMulti ScannerList;
        /// <summary>
        /// Created only by GotoSPCIFlow; FindRS232Scanners and the activity report handler use it
        /// without a null check, so the RS232 buttons depend on that flow having run.
        /// </summary>
        public FindScannerFlowRS232 RS232Scanner;

        private ConnectionFlowType _FlowType;


        /// <summary>
        /// FindUSBScanners reads this: DISPLAY_LIST shows the found scanners in this control, and
        /// any other mode passes them to the parent through a routed event.
        /// </summary>
        private GlobalEnumerations.FindScannerMode _ScannerMode;
        public GlobalEnumerations.FindScannerMode ScannerMode
        {
            get
            {
                return _ScannerMode;
            }
            set
            {
                _ScannerMode = value;
            }
        }

        /// <summary>
        /// Set only by SetScanner; its supported protocols and barcode types decide which buttons
        /// and messages appear, and it is the configuration saved to RS232 scanners.
        /// </summary>
        private MeltaLor.Scanner _ScannerObject;
        public MeltaLor.Scanner ScannerObject
        {
            get
            {
                return _ScannerObject;
            }
        }

        /// <summary>
        /// Write-only: it only chooses the title text; nothing else in this control reads
        /// _FlowType.
        /// </summary>
        public ConnectionFlowType FlowType
        {
            set
            {
                this._FlowType = value;
                if (_FlowType == ConnectionFlowType.CONFIGURATION_LOAD_FLOW)
                {
                    DialogTitle = Properties.ZalvoFenRes.LoadConfiguration356;
                }
                else
                {
                    DialogTitle = Properties.ZalvoFenRes.UpdateFirmware259;
                }
            }
        }
        #endregion Public Properties


        /// <summary>
        /// Set only by the USB list's start and finish events; RS232 loads do not change it.
        /// </summary>
        private bool _IsLoading;
        public bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
        }

        /// <summary>
        /// The content panel starts collapsed, and the search methods keep it collapsed whatever
        /// they find.
        /// </summary>
        public FindScannerSelectConnection()
        {
            InitializeComponent();

            GenerateEventHandlers();          
            LoadDialogTitleValue += delegate { };  //Dummy event to By-pass warning to check if event is null before accessing
            spContentFindScannerSelectConnection.Visibility = Visibility.Collapsed;
        }
        #region User Control events
        /// <summary>
        /// This method will generate event handler. Genral practice to write all Event handler generation in common method.
        /// </summary>
        private void GenerateEventHandlers()
        {
            // The Loaded handler publishes DialogTitle through LoadDialogTitleValue.
            this.Loaded += FindScannerSelectConnection_Loaded;

            ucFindScannerButtons.Cancel += ucFindScannerButtons_Cancel;
            ucFindScannerButtons.ShowDSL += ucFindScannerButtons_ShowDSL;

            ucFindScannerButtons.RetryUSB += ucFindScannerButtons_RetryUSB;
            ucFindScannerButtons.RetryRS232 += ucFindScannerButtons_RetryRS232;
            ucFindScannerButtons.LoadMore += ucFindScannerButtons_LoadMore;

            ucFindScannerButtons.OpenRS232Scanner += ucFindScannerButtons_OpenRS232Scanner;
            ucFindScannerButtons.RS232ActivityReport += ucFindScannerButtons_RS232ActivityReport;
            ucFindScannerButtons.LoadAnother += ucFindScannerButtons_LoadAnother;

            ucFindScannerButtons.PrintActivityReport += ucFindScannerButtons_PrintActivityReport;

        }


        private void ucFindScannerButtons_PrintActivityReport()
        {
            if (ScannerList != null)
            {
                ScannerList.PrintActivityReport();
            }
        }

        /// <summary>
        /// Gives the held SPCI scanner back to the SPCI control. _Scanner keeps its reference
        /// afterwards, and the next FindRS232Scanners overwrites it.
        /// </summary>
        public void ReleaseScanner()
        {
            if (_Scanner != null)
            {
                DorriLia.ApplicationManager At = DorriLia.ApplicationManager.GetManager();
                At.SPCIControl.ReleaseScanner(_Scanner);
            }
        }

        #endregion User Control events

        /// <summary>
        /// This method will be used by the outside world to set the current scanner.
        /// </summary>
        /// <param name="scanner"></param>
        /// <remarks></remarks>
        public void SetScanner(MeltaLor.Scanner scanner)
        {
            // _ScannerObject must be assigned before ToggleButtons, which reads its protocol list.
            // The method ends with a USB search, so showing the control and calling this starts
            // scanner discovery at once.
            _ScannerObject = scanner;
            _FileName = scanner.ConfigFileName;

            ToggleButtons();
            ucFindScannerHeader.SetScanner(scanner);
            FindUSBScanners();
        }

        /// <summary>
        /// Hides both connection buttons, then shows each one whose protocol appears in the list.
        /// For example, a list holding only eHost_USB shows just btnLocalScanner, and an empty list
        /// leaves both hidden.
        /// </summary>
        private void ToggleButtons()
        {
            btnLocalScanner.Visibility = Visibility.Collapsed;
            btnRs232Scanner.Visibility = Visibility.Collapsed;

            for (int I = 0; I < _ScannerObject.SupportedEProgrammingProtocols.Count; I++)
            {
                if (_ScannerObject.SupportedEProgrammingProtocols[I] == GlobalEnumerations.EConfigurationProtocols.eHost_RS232)
                {
                    btnRs232Scanner.Visibility = Visibility.Visible;
                }

                if (_ScannerObject.SupportedEProgrammingProtocols[I] == GlobalEnumerations.EConfigurationProtocols.eHost_USB)
                {
                    btnLocalScanner.Visibility = Visibility.Visible;
                }
            }
        }

        #region User Control Event Button Handler.
        /// <summary>
        /// Removes the list panel only when spMain has more than one child and its last child's
        /// type name ends with FindScannerMulti. This keeps a single list in spMain before
        /// FindUSBScanners may add the same list instance again.
        /// </summary>
        private void RefreshUSBScannerList()
        {
            if (spMain.Children.Count > 1 && spMain.Children[spMain.Children.Count - 1].GetType().ToString().EndsWith("FindScannerMulti"))
            {
                spMain.Children.RemoveAt(spMain.Children.Count - 1);
            }
            FindUSBScanners();
        }

        /// <summary>
        /// Unlike RefreshUSBScannerList, this removes the last child without checking it; the Load
        /// More button is only shown after a list action finishes, when the list is the last child.
        /// </summary>
        private void ucFindScannerButtons_LoadMore()
        {
            spMain.Children.RemoveAt(spMain.Children.Count - 1);
            FindUSBScanners();
        }

        private void ucFindScannerButtons_RetryUSB()
        {
            RefreshUSBScannerList();
        }

        private void ucFindScannerButtons_RetryRS232()
        {
            FindRS232Scanners();
        }

        /// <summary>
        /// Switches to the DSL screen. The local scanner query runs under a wait cursor, and only
        /// the first scanner in the returned list is checked for a paired Bluetooth state.
        /// </summary>
        private void ucFindScannerButtons_ShowDSL()
        {
            ApplicationManager appManager = ApplicationManager.GetManager();

            Mouse.OverrideCursor = Cursors.Wait;
            List<RSMScanner> LocalScannerList;
            appManager.RSMControl.GetLocalScanners(out LocalScannerList);
            Mouse.OverrideCursor = Cursors.Arrow;

            // check to see if we have, in bluetooth terms, a paired/connected device.  If so we will use the local scanner list to find the port
            if (LocalScannerList != null && LocalScannerList.Count > 0 && LocalScannerList[0].BluetoothState == BluetoothConnectionTypes.paired)
            {
                // The mode change is requested asynchronously, and the one-second sleep gives it
                // time before the unpair and reboot call. The sleep runs on the calling thread, so
                // the UI is blocked for that second.
                appManager.SetRSMScannerStateAsync(LocalScannerList[0], RSMScannerStates.RSM_State_Execute_DeactivateLocalMode, 500);
                System.Threading.Thread.Sleep(1000); //What else am I supposed to do ?. Sleep allows time for the mode to switch to DSL.
                appManager.RSMControl.UnpairRebootBTScanner(LocalScannerList[0].Id);
            }
            // Any held RS232 scanner is released before the parent is told to show the DSL screen;
            // the routed event carries no scanner list.
            ReleaseScanner();
            RaiseNGFindScannerRoutedEvent(GlobalEnumerations.FindScannerAction.FIND_SCANNER_SHOW_DSL_SCREEN, null);
        }

        private void ucFindScannerButtons_Cancel()
        {
            // Releases the RS232 scanner before the parent handles the cancel, so the connection
            // is not left held when this screen closes.
            ReleaseScanner();
            RaiseNGFindScannerRoutedEvent(GlobalEnumerations.FindScannerAction.FIND_SCANNER_CANCEL, null);
        }

        private void ucFindScannerButtons_OpenRS232Scanner()
        {
            FindRS232Scanners();
        }

        private void ucFindScannerButtons_RS232ActivityReport()
        {
            RS232Scanner.ShowActivityReport();
        }

        private void ucFindScannerButtons_LoadAnother()
        {
            // FindRS232Scanners would also release a held scanner; the release here happens first,
            // unconditionally.
            ReleaseScanner();
            FindRS232Scanners();
        }
        #endregion

        #region Find Scanner
        /// <summary>
        /// Connects to a scanner on the COM port chosen in the RS232 panel. It checks that the
        /// scanner is compatible with _ScannerObject, saves the configuration and starts the load
        /// in that panel. On a connection failure or when no scanner is found, it shows an error
        /// and the RS232 retry button instead.
        /// </summary>
        private void FindRS232Scanners()
        {
            DorriLia.ApplicationManager At = DorriLia.ApplicationManager.GetManager();

            string UploadStatus = string.Empty;
            SPCIStatus Status;

            Mouse.OverrideCursor = Cursors.Wait;
            if (_Scanner != null)
            {
                ReleaseScanner();
            }

            // The flag lets the finally block tell a failed GetScanner from a normal one. Only on
            // failure is _Scanner cleared, because the call fills _Scanner as an out argument and may have
            // left a partly set value. The return inside the catch still runs the finally block.
            bool CatchErrorInGetScanner = false;
            try
            {
                Status = At.SPCIControl.GetScanner(RS232Scanner.COMPort, out _Scanner);
            }
            catch
            {
                // On an exception the wait cursor is cleared, an error is shown and the Cancel and
                // discovered-list buttons are enabled again. The method then returns without any
                // status handling.
                Mouse.OverrideCursor = Cursors.Arrow;
                WinMessageBox.Show(Properties.ZalvoFenRes.LowLevelSerialCommun_Message987,WinMessageBoxImage.Error);
                ucFindScannerButtons.btnCancel.IsEnabled = true;
                ucFindScannerButtons.btnDiscoveredScannerList.IsEnabled = true;
                CatchErrorInGetScanner = true;
                return;
            }
            finally
            {
                if (CatchErrorInGetScanner)
                {
                    _Scanner = null;
                }
            }
            Mouse.OverrideCursor = Cursors.Arrow;

            // Both an OK status and a non-null scanner are required; anything else goes to the
            // error branch below.
            if (Status == SPCIStatus.OK && _Scanner != null)
            {
                // Only NotCompatible blocks the load; every other compatibility result goes on to
                // save and load.
                if (At.SPCIScannerCompatibility(_Scanner, _ScannerObject) == ConfigurationCompatibilities.NotCompatible)
                {
                    RS232Scanner.ShowCompatibilityErrorMessage();
                }
                else
                {

                    // The returned string is what the RS232 panel loads. If it is null or empty,
                    // nothing is loaded and this method shows no message.
                    UploadStatus = At.SaveSPCIScannerConfiguration(_ScannerObject);

                    if (UploadStatus != null && UploadStatus != string.Empty)
                    {
                        // The compound assignment stores the incremented count in both the field
                        // and the scanner: with a count of 0, both become 1.
                        _Scanner.SequentialIndex = _SPCIScannerIndex += 1;

                        RS232Scanner.UpdateProgress(0);
                        RS232Scanner.LoadConfiguration(_Scanner, UploadStatus);
                    }
                }
            }
            else
            {
                // Both failure kinds offer a retry; only the message differs between no scanner
                // found and a scanner that is not available.
                if (Status == SPCIStatus.NoScanner)
                {
                    ucFindScannerButtons.ShowRS232RetryButton();
                    RS232Scanner.ShowScannerNotFoundError();
                }
                else
                {
                    ucFindScannerButtons.ShowRS232RetryButton();
                    RS232Scanner.ShowScannerNotAvaialbleError();
                }
            }
        }

        /// <summary>
        /// Fetches local scanners under a wait cursor. A failed status, a null list, an empty list
        /// in list mode or no compatible scanner in list mode all lead to the same warning with a
        /// USB retry button.
        /// </summary>
        private void FindUSBScanners()
        {
            DorriLia.ApplicationManager At = DorriLia.ApplicationManager.GetManager();


            Mouse.OverrideCursor = Cursors.Wait;
            List<RSMScanner> RSMScanners;
            RSMStatus Status = At.RSMControl.GetLocalScanners(out RSMScanners);
            Mouse.OverrideCursor = Cursors.Arrow;

            if (Status == RSMStatus.OK && RSMScanners != null)
            {
                ucFindScannerButtons.HideRetryUSBButton();

                if (_ScannerMode == GlobalEnumerations.FindScannerMode.DISPLAY_LIST)
                {
                    if ((RSMScanners.Count == 0))
                    {
                        spContentFindScannerSelectConnection.Visibility = Visibility.Collapsed;
                        ModifyWarningMessage();
                        gdWarningMessage.Visibility = Visibility.Visible;
                        ucFindScannerButtons.ShowRetryUSBButton();
                    }
                    else
                    {
                        bool IsScannerCompatible = false;

                        // Stops at the first scanner that is not NotCompatible. The whole list,
                        // incompatible scanners included, is then shown: for three scanners where
                        // the second is compatible, all three are listed.
                        for (int I = 0; I < RSMScanners.Count; I++)
                        {
                            if (At.RSMScannerCompatibility(RSMScanners[I], _ScannerObject) != ConfigurationCompatibilities.NotCompatible)
                            {
                                IsScannerCompatible = true;
                                break;
                            }
                        }

                        if (IsScannerCompatible == true)
                        {
                            ShowConfigurableScanners(RSMScanners);
                        }
                        else
                        {
                            spContentFindScannerSelectConnection.Visibility = Visibility.Collapsed;
                            ModifyWarningMessage();
                            gdWarningMessage.Visibility = Visibility.Visible;
                            ucFindScannerButtons.ShowRetryUSBButton();
                        }
                    }
                }
                else
                {
                    // Exactly one scanner asks the parent to load it directly. Zero or several
                    // scanners send the parent to its list screen with the same list, which may be
                    // empty.
                    if (RSMScanners != null && RSMScanners.Count == 1)
                    {
                        RaiseNGFindScannerRoutedEvent(GlobalEnumerations.FindScannerAction.FIND_SCANNER_LOAD_RSM, RSMScanners);
                    }
                    else
                    {
                        RaiseNGFindScannerRoutedEvent(GlobalEnumerations.FindScannerAction.FIND_SCANNER_GOTO_LIST, RSMScanners);
                    }
                }
            }
            else
            {
                spContentFindScannerSelectConnection.Visibility = Visibility.Collapsed;
                ModifyWarningMessage();
                gdWarningMessage.Visibility = Visibility.Visible;
                ucFindScannerButtons.ShowRetryUSBButton();
            }
        }

        #region Changes in X1

        /// <summary>
        /// Shows the USB communication info panel unless the barcode type list exists and is empty.
        /// A null list shows it, and a null _ScannerObject leaves the panel as it was.
        /// </summary>
        private void ModifyWarningMessage()
        {
            if (_ScannerObject != null)
            {
                if ((_ScannerObject.SupportedProgrammingBarcodeTypes != null) && _ScannerObject.SupportedProgrammingBarcodeTypes.Count == 0)
                {
                    spUSBCommunicationInfo.Visibility = Visibility.Collapsed;
                }
                else
                {
                    spUSBCommunicationInfo.Visibility = Visibility.Visible;
                }
            }
        }
        #endregion Changes in X1
        /// <summary>
        /// The list and its three event subscriptions are created only once, so handlers are never
        /// attached twice. Each call reloads it with the current scanner, file name and found
        /// scanners, then appends it to spMain; callers that reuse it remove the old entry first.
        /// </summary>
        private void ShowConfigurableScanners(List<RSMScanner> scanners)
        {
            spContentFindScannerSelectConnection.Visibility = Visibility.Collapsed;
            gdWarningMessage.Visibility = Visibility.Collapsed;
            ucFindScannerButtons.HideRetryUSBButton();
            if(ScannerList==null)
            {
                ScannerList = new FindScannerMulti();
                ScannerList.ActionCompleted += ScannerList_ActionCompleted;
                ScannerList.ActionStarted += ScannerList_ActionStarted;
                ScannerList.Refresh += ScannerList_Refresh;
            }
            ScannerList.SetScanner(_ScannerObject);
            ScannerList.SwitchUIToListMode();
            ScannerList.FileName = _FileName;
            ScannerList.SetScannerList(scanners);
            ScannerList.CreateBinder();
            ScannerList.SetScannerAction(GlobalEnumerations.FindScannerMode.LOAD_SCANNER);
            ScannerList.SetScannerContext(GlobalEnumerations.ScannerContext.NO_TRIGGER_MODE);
            ScannerList.SetListView();
            spMain.Children.Add(ScannerList);

        }

        /// <summary>
        /// The RS232 panel is created, added to spMain and its listener started only on the first
        /// call. Later calls only hide the USB warning and retry button and show the continue
        /// button.
        /// </summary>
        public void GotoSPCIFlow()
        {
            spContentFindScannerSelectConnection.Visibility = Visibility.Collapsed;
            gdWarningMessage.Visibility = Visibility.Collapsed;
            ucFindScannerButtons.HideRetryUSBButton();

            if (RS232Scanner == null)
            {
                RS232Scanner = new FindScannerFlowRS232();
                RS232Scanner.ActionStarted += RS232Scanner_ActionStarted;
                RS232Scanner.ActionCompleted += RS232Scanner_ActionCompleted;

                spMain.Children.Add(RS232Scanner);
                RS232Scanner.StartListner();
            }
            ucFindScannerButtons.ShowRS232ContinueButton();
        }
        #endregion Find Scanner

        #region Scanner List Evenets

        private void ScannerList_ActionStarted()
        {
            ucFindScannerButtons.SwitchUIToLoadingMode();
            _IsLoading = true;
        }

        /// <summary>
        /// A successful list action offers Load More, and a failed one offers the USB retry button;
        /// both first leave loading mode.
        /// </summary>
        private void ScannerList_ActionCompleted(bool Status)
        {
            ucFindScannerButtons.SwitchUIToDefaultMode();
            _IsLoading = false;

            if (Status)
            {
                ucFindScannerButtons.ShowLoadMoreButton();
            }
            else
            {
                ucFindScannerButtons.ShowRetryUSBButton();
            }
        }

        private void ScannerList_Refresh()
        {
            RefreshUSBScannerList();
        }
        #endregion Scanner List Evenets

        private void FindScannerSelectConnection_Loaded(object sender, RoutedEventArgs e)
        {
            LoadDialogTitleValue(DialogTitle);
        }


        private void btnRs232Scanner_Click(object sender, RoutedEventArgs e)
        {
            GotoSPCIFlow();
        }

        /// <summary>
        /// Hides all RS232 follow-up buttons while a load runs, so the user cannot start another
        /// action until ActionCompleted shows them again.
        /// </summary>
        private void RS232Scanner_ActionStarted()
        {
            ucFindScannerButtons.HideRS232ContinueButton();
            ucFindScannerButtons.HideRS232ActivityButton();
            ucFindScannerButtons.HideRS232LoadAnotherButton();
            ucFindScannerButtons.SwitchUIToLoadingMode();
        }

        /// <summary>
        /// Writes the outcome to the RS232 activity record. Success copies the configuration name
        /// onto the held scanner before recording it, and failure offers the RS232 retry button.
        /// </summary>
        private void RS232Scanner_ActionCompleted(bool Status)
        {
            if (Status)
            {
                ucFindScannerButtons.ShowRS232ActivityButton();
                ucFindScannerButtons.ShowRS232LoadAnotherButton();
                ucFindScannerButtons.SwitchUIToDefaultMode();
                _Scanner.ConfigName = _ScannerObject.ConfigName;
                // A clone of the scanner is recorded, cast with as, which yields null if the clone
                // is not an SPCIScanner.
                RS232Scanner.RecordActivity(Properties.ZalvoFenRes.UploadComplete266, _Scanner.Clone() as MeltaLor.SPCIScanner);
            }
            else
            {
                RS232Scanner.RecordActivity(Properties.ZalvoFenRes.UploadError184, _Scanner.Clone() as MeltaLor.SPCIScanner);
                ucFindScannerButtons.ShowRS232RetryButton();
            }

        }

        private void btnLocalScanner_Click(object sender, RoutedEventArgs e)
        {
            FindUSBScanners();
        }
        /// <summary>
        /// Raised on this control with the NGFindScannerRoutedEvent identifier, so parent elements
        /// that handle it get the action. The scanner list is null for the cancel and DSL actions.
        /// </summary>
        private void RaiseNGFindScannerRoutedEvent(GlobalEnumerations.FindScannerAction ScannerAction, System.Collections.Generic.List<MeltaLor.RSMScanner> ScannerList)
        {
            NGFindScannerRoutedEventArgs NGFindScannerRoutedEventArgs = new MeltaLor.NGFindScannerRoutedEventArgs();
            NGFindScannerRoutedEventArgs.FindScannerAction = ScannerAction;
            NGFindScannerRoutedEventArgs.RoutedEvent = NGFindScannerRoutedEvents.NGFindScannerRoutedEvent;
            NGFindScannerRoutedEventArgs.RSMScanners = ScannerList;
            this.RaiseEvent(NGFindScannerRoutedEventArgs);
        }
        /// <summary>
        /// Opens the NG cables firmware update dialog modally, owned by the main window.
        /// </summary>
        private void NGCables_UpdateFirmware(object sender, MouseButtonEventArgs e)
        {
            ConfigPopupDialog popUpDialog = new ConfigPopupDialog();
            popUpDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            popUpDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.FIND_SCANNER_FLOW_NG_CABLES_FIRMWARE_UPDATE, "");

            popUpDialog.ShowDialog();
        }
        /// <summary>
        /// Opens the same NG cables firmware update dialog as NGCables_UpdateFirmware, with the
        /// same owner and display type.
        /// </summary>
        private void btnPrintUSBBarcode_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog popUpDialog = new ConfigPopupDialog();
            popUpDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            popUpDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.FIND_SCANNER_FLOW_NG_CABLES_FIRMWARE_UPDATE, "");

            popUpDialog.ShowDialog();
        }
        private void btnLearnMore_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowAutoDetectRSMOverview();
        }

        private void btnClickHere_click(object sender, RoutedEventArgs e)
        {
            // Asks parent elements, through the message routed event, to load more scanners.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.LOAD_MORE_SCANNERS);
        }
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs myNGEventArgs = new NGMessageRoutedEventArgs();
            myNGEventArgs.Action = action;
            myNGEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(myNGEventArgs);
        }

        /// <summary>
        /// Forwards a cancel to the USB list's button bar handler; nothing happens if no list has
        /// been shown yet.
        /// </summary>
        public void CancelScannerConnection()
        {
            if (ScannerList != null)
                ScannerList.ucFindScannerMultiButtonBar_Cancel();
        }
    }
}
