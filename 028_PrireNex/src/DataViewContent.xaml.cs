using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DorriLia;
using ZalvoFen;
using NGHelp;
using NGScannerCommunication;
using MeltaLor;
using System.IO;
using PrireNex.Properties;

namespace PrireNex
{
    public partial class DataViewContent : System.Windows.Controls.UserControl
    {
        private bool IsHostSwitchRequested = false;
        private bool is_scanner_online = false;
        private System.Windows.Threading.DispatcherTimer countDownTimer;
        private const int max_time_out_seconds = 90;
        private int counter;
        public string SessionStartTime = string.Empty;
        private object dataObj = new object();
        private ObservableCollection<ScanData> scanDataCollection = new ObservableCollection<ScanData>();
        private TimeSpan duration;
        private DateTime ScanLogFirstVisible;
        private bool isLoaded;
        private ScannerEx selectedScanner;
        private bool isScannerLost;
        private Scanner scannerDOM;
        private GlobalEnumerations.DataViewState dataViewState = GlobalEnumerations.DataViewState.TextMode;
        private int dataEventCounter;
        private GlobalEnumerations.ScannerCommunicationMode communicationMode;
        private ObservableCollection<ScannerEx> _TempOnlineScannerList = new ObservableCollection<ScannerEx>();
        private System.Windows.Threading.DispatcherTimer timerRestartDataListnerDispatch = null;

        /// <summary>
        /// Every set, even to the current value, refreshes the visible view through ToggleView.
        /// </summary>
        public GlobalEnumerations.DataViewState State
        {
            get
            {
                return dataViewState;
            }
            set
            {
                dataViewState = value;
                ToggleView();
            }
        }

        public ObservableCollection<ScannerEx> TempOnlineScannerList
        {
            get { return _TempOnlineScannerList; }
            set { _TempOnlineScannerList = value; }
        }
        public DataViewContent()
        {
            InitializeComponent();
            init_count_down_timer();
            GenerateEventHandlers();
            dataEventCounter = 0;
        }
        #region Events

        public event GoToDataViewContentScannerListDelegate GoToDataViewContentScannerList;

        /// <summary>
        /// This will help to chagne the state of the Data View 
        /// between image and text mode.
        /// </summary>
        public event ToggleDataViewDelegate ToggleDataView;
        /// <summary>
        /// On scanner WIP mode, show the clock animation. And 
        /// Data View will pass the button clicks and trigger clicks.
        /// </summary>
        public event SetScanLogPageBusyAnimationStateDelegate SetBusyAnimation;
        /// <summary>
        /// This will inform whether scanner is connected or not.
        /// </summary>
        public event SetMenuStateDelegate SetMenuState;
        /// <summary>
        /// Each time whenver a collection is changes, and fireup this event.
        /// So as to update the Data view Header with the count on fly.
        /// </summary>
        public event DataViewCollectionChangedDelegate DataViewCollectionChanged;
        /// <summary>
        /// Re-enable the soft trigger button in main menu
        /// </summary>
        public event EnableSoftTriggerDelegate EnableSoftTrigger;
        /// <summary>
        /// Update main menu UI when the communication mode is changed
        /// </summary>
        public event UpdateCommunicationModeDelegate UpdateCommunicationMode;
        /// <summary>
        /// Update the weight button of the main menu for the connected scanner
        /// </summary>
        public event ToggleWeightButtonDelegate ToggleWeightButton;
        /// <summary>
        /// On data string received, this will fire up,
        /// And the parent window will add the data into the report list.
        /// </summary>
        public event OnReportScanDataEvent OnUpdateScanData;

        /// <summary>
        /// When toggle ADF view with Settings page 
        /// the menu has to be sync.
        /// </summary>
        public event UpdateReturnMenuStatusDelegate UpdateReturnMenuStatus;
        /// <summary>
        /// Not in % Scanning..
        /// </summary>
        public event SetDVBusyAnimationStateDelegate SetDataViewAnimation;
        /// <summary>
        /// When the scanner is switched over then the MultiFig pair has to be cleared.
        /// </summary>
        public event RemoveSelectedScannerDelegate RemoveSelectedScanner;

        #endregion

        #region Event Handlers
        /// <summary>
        /// Wire up your events from UC's here.
        /// </summary>
        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(DataViewContent_Loaded);
            ucDataViewImageLog.EnableSoftTrigger += new DataViewImageLog.EnableSoftTriggerDelegate(ucDataViewImageLog_EnableSoftTrigger);

            ucDataViewImageSettings.ExitSettings += new DataViewImageSettings.ExitSettingsDelegate(ucDataViewImageSettings_ExitSettings);
            ucDataViewImageSettings.ApplySettings += new DataViewImageSettings.ApplySettingsDelegate(ucDataViewImageSettings_ApplySettings);
            ucDataViewImageSettings.ImageSettingsSaved += new DataViewImageSettings.ImageSettingsSavedDelegate(ucDataViewImageSettings_ImageSettingsSaved);
            ucDataViewImageSettings.PrintSettings += new DataViewImageSettings.PrintSettingsDelegate(ucDataViewImageSettings_PrintSettings);
            ucDataViewImageSettings.AddImageToLog += new DataViewImageSettings.AddImageToLogDelegate(ucDataViewImageSettings_AddImageToLog);
        }
        /// <summary>
        /// Hides all view controls in the page
        /// </summary>
        private void HideAllViews()
        {
            ucDataViewTextLog.Visibility = Visibility.Collapsed;
            ucDataViewImageLog.Visibility = Visibility.Collapsed;
            ucDataViewImageSettings.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Checks whether selected scanner running on 
        /// customer specific firmware or not.
        /// </summary>
        private void CheckPlugInSatus()
        {
            if (selectedScanner.Scanner.PlugIn.Type == GlobalEnumerations.NGPluginTypes.Customer
            && selectedScanner.Scanner.LatestPlugIn.Type != GlobalEnumerations.NGPluginTypes.Customer)
            {
                MessageDialog msg = new MessageDialog();
                msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CustomFirmwareActive, null);
                msg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                msg.ShowDialog();
            }
        }

        /// <summary>
        /// Show the animation and disables all button clicks and trigger clicks.
        /// Good to show that some scanning is going on.
        /// Inform the scanner is in WIP state (Actual WIP State)
        /// </summary>
        /// <param name="isWIP"></param>
        private void ScannerWIPMode(bool isWIP)
        {
            if (SetBusyAnimation != null)
                SetBusyAnimation.Invoke(isWIP);
        }

        /// <summary>
        /// This will hide all screen controls and activate only the screen 
        /// which is required.
        /// </summary>
        private void ToggleView()
        {
            // All views are hidden first, so only the view for the current state is visible. For
            // states other than text, image or settings, nothing is shown.
            HideAllViews();
            if (dataViewState == GlobalEnumerations.DataViewState.TextMode)
            {
                ucDataViewTextLog.Visibility = Visibility.Visible;
                wpSpecialCharacterDisplayOption.Visibility = Visibility.Visible;
                if (DataViewCollectionChanged != null)
                    DataViewCollectionChanged(scanDataCollection.Count);
                HideImageScanCount();
            }
            else if (dataViewState == GlobalEnumerations.DataViewState.ImageMode)
            {
                ucDataViewImageLog.Visibility = Visibility.Visible;
                wpSpecialCharacterDisplayOption.Visibility = Visibility.Hidden;
                if (DataViewCollectionChanged != null)
                    DataViewCollectionChanged(ucDataViewImageLog.GetImageScanAttemptCount());
                ShowImageScanCount();
            }
            else if (dataViewState == GlobalEnumerations.DataViewState.Settings)
            {
                ucDataViewImageSettings.Visibility = Visibility.Visible;
                wpSpecialCharacterDisplayOption.Visibility = Visibility.Hidden;
                // Entering Settings warns when the scanner runs a customer plug-in and the latest
                // plug-in is not a customer one.
                CheckPlugInSatus();
            }
        }

        /// <summary>
        /// Inform Scan class(collection , count)changed,
        /// so as to update the UI.
        /// </summary>
        private void NotifyChanges()
        {
            tbkBarCodeCountValue.Text = scanDataCollection.Count.ToString();
            tbkImageCountValue.Text = ucDataViewImageLog.GetImageScanCount().ToString();
            // The header counts are always refreshed. The external count uses scan attempts in
            // image mode and raises nothing in Settings.
            if (State == GlobalEnumerations.DataViewState.TextMode)
            {
                if (DataViewCollectionChanged != null)
                    DataViewCollectionChanged(scanDataCollection.Count);
            }
            else
                if (State == GlobalEnumerations.DataViewState.ImageMode && DataViewCollectionChanged != null)
            {
                DataViewCollectionChanged(ucDataViewImageLog.GetImageScanAttemptCount());
            }
        }

        /// <summary>
        /// Shows the data set is ful
        /// stop the data event till ok disappear. 
        /// </summary>
        private void ShowDataLogFullError()
        {
            // The data event is detached before the modal dialog, so no scans are handled while it
            // is shown. InitRestartDataListnerTimer reattaches it about one second after the
            // dialog closes.
            StopDataEventListner();
            MessageDialog msg = new MessageDialog();
            msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MaxDataCountReached, null);
            msg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            msg.ShowDialog();
            InitRestartDataListnerTimer();
        }

        /// <summary>
        /// Shows the image data  set is ful.
        /// stop the data event till ok disappear. 
        /// </summary>
        private void ShowImageLogFullError()
        {
            StopDataEventListner();
            MessageDialog msg = new MessageDialog();
            msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MaximumImageCountReached, null);
            msg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            msg.ShowDialog();
            InitRestartDataListnerTimer();
        }

        /// <summary>
        /// The data after the limit is reached should be resumed.
        /// Because some populate data will be lost.
        /// So fire a timer and after some seconds re-start the data listner.
        /// </summary>
        private void InitRestartDataListnerTimer()
        {
            // The timer is created once and reused; Start on a running DispatcherTimer restarts
            // its interval.
            if (timerRestartDataListnerDispatch == null)
            {
                timerRestartDataListnerDispatch = new System.Windows.Threading.DispatcherTimer();
                timerRestartDataListnerDispatch.Interval = TimeSpan.FromMilliseconds(1000);
                timerRestartDataListnerDispatch.Tick += new EventHandler(timerGetParametes_Tick);
            }
            timerRestartDataListnerDispatch.Start();
        }

        /// <summary>
        /// Restart the data listner.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerGetParametes_Tick(object sender, EventArgs e)
        {
            // One-shot: the timer stops on its first tick, so the listener is restarted only once
            // per full-log event.
            timerRestartDataListnerDispatch.Stop();
            StartDataEventListner();
        }

        /// <summary>
        /// Adds the received data to the text log or the image log.
        /// </summary>
        /// <param name="e"></param>
        private void AddScanData(NGScannerCommunication.RSMScannerBarcodeDataArgs e)
        {
            // Data from a scanner reported lost is dropped until ScannerConnected clears the flag.
            if (!isScannerLost)
            {
                if (e.IsImage)
                {
                    // In Settings state the image goes to the settings preview, so a full image
                    // log does not block it there.
                    if (ucDataViewImageLog.IsLogFull() && dataViewState != GlobalEnumerations.DataViewState.Settings)
                    {
                        ShowImageLogFullError();
                        return;
                    }
                    // The image is re-encoded as BMP into a memory stream. The same stream later
                    // backs both the BitmapImage and the report entry, so it is rewound before
                    // each use and must stay open.
                    MemoryStream ms = new MemoryStream();
                    BmpBitmapEncoder bmpDecoder = new BmpBitmapEncoder();
                    bmpDecoder.Frames.Add(BitmapFrame.Create(e.ImageData));
                    bmpDecoder.Save(ms);
                    ms.Seek(0, SeekOrigin.Begin);
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.StreamSource = ms;
                    bitmap.EndInit();

                    // This random Guid only survives on the Settings path, where it is never used;
                    // on the log path it is replaced by the Guid the image log returns.
                    Guid guid = Guid.NewGuid();

                    if (dataViewState == GlobalEnumerations.DataViewState.Settings)
                    {
                        ucDataViewImageSettings.InsetNewImage(e.TimeStamp, bitmap, e.DataTypeString, e.RawImageData, e.ImageType);
                    }
                    else
                    {
                        guid = ucDataViewImageLog.InsetNewImage(e.TimeStamp, bitmap, e.DataTypeString,
                            e.RawImageData, e.ImageType);

                        ScanData data = new ScanData(e.TimeStamp, Properties.PrireNexRes.Image_Single, GetCurrentComMode(), e.DataLabelArray.Length, e.DataLabelArray);
                        // Rewound again because EndInit may have read the stream to its end, and
                        // the report list reads the stream from the start.
                        ms.Seek(0, SeekOrigin.Begin);
                        data.ImageStream = ms;
                        data.ImageGuid = guid;
                        if (OnUpdateScanData != null)
                            OnUpdateScanData(data);
                    }
                }
                else
                {
                    // When the text log is full, the listener is detached and a timer reattaches
                    // it after the dialog closes, so scans that arrive in the meantime are lost.
                    if (ucDataViewTextLog.IsLogFull())
                    {
                        ShowDataLogFullError();
                        return;
                    }
                    var dataObject = new ScanData(e.TimeStamp, e.DataTypeString, GetCurrentComMode(), e.DataLabelArray.Length, e.DataLabelArray);
                    scanDataCollection.Add(dataObject);

                    ScanData thisData = dataObject;
                    // A new entry takes its display mode from the checkbox at arrival time; a null
                    // IsChecked counts as unchecked.
                    thisData.DataDisplayMode =
                        ((chkSpecialCharacters.IsChecked.HasValue) && (chkSpecialCharacters.IsChecked.Value)) ? GlobalEnumerations.SpecialCharacterViewMode.DisplaySpecialCharacters : GlobalEnumerations.SpecialCharacterViewMode.None;
                    // Selects the last row and scrolls to it so the newest scan stays in view.
                    ucDataViewTextLog.SelectedIndex = ucDataViewTextLog.RowCount - 1;
                    ucDataViewTextLog.ScrollIntoView();

                    if (OnUpdateScanData != null)
                    {
                        ScanData data = dataObject;
                        OnUpdateScanData(data);
                    }
                }
            }
        }
        public string GetCurrentComMode()
        {
            if (communicationMode == GlobalEnumerations.ScannerCommunicationMode.HID)
                return Properties.PrireNexRes.Hid;
            else if (communicationMode == GlobalEnumerations.ScannerCommunicationMode.OPOS)
                return Properties.PrireNexRes.Opos;
            else if (communicationMode == GlobalEnumerations.ScannerCommunicationMode.SNAPI || communicationMode == GlobalEnumerations.ScannerCommunicationMode.SNAPIWITHIMAGDEMODE)
                return Properties.PrireNexRes.Snapi;
            // Any mode other than HID, OPOS, SNAPI or SNAPI with imaging yields an empty label.
            return "";
        }
        private void timeOutMessage_Trigger()
        {
            this.ScannerWIPMode(false);
            UpdateScannerConnectionState(is_scanner_online, true, true);
        }
        /// <summary>
        /// Shows the label with the count
        /// </summary>
        private void ShowBarCodeCount()
        {
            tbkBarCodeCountHeader.Visibility = Visibility.Visible;
            tbkBarCodeCountValue.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Hides the label with count
        /// </summary>
        private void HideBarCodeCount()
        {
            tbkBarCodeCountHeader.Visibility = Visibility.Collapsed;
            tbkBarCodeCountValue.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Shows the image count header
        /// </summary>
        private void ShowImageScanCount()
        {
            tbkImageCountHeader.Visibility = Visibility.Visible;
            tbkImageCountValue.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// hides the image count header
        /// </summary>
        private void HideImageScanCount()
        {
            tbkImageCountHeader.Visibility = Visibility.Collapsed;
            tbkImageCountValue.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Switch to data view
        /// </summary>
        private void SwitchToTextMode()
        {
            ucDataViewImageLog.Visibility = Visibility.Collapsed;
            ucDataViewImageSettings.Visibility = Visibility.Collapsed;
            ucDataViewTextLog.Visibility = Visibility.Visible;
            ShowBarCodeCount();
            HideImageScanCount();

            this.ScanLogFirstVisible = System.DateTime.Now;
        }
        /// <summary>
        /// Switch to image view
        /// </summary>
        private void SwitchToImageMode()
        {
            ucDataViewImageLog.Visibility = Visibility.Visible;
            ucDataViewTextLog.Visibility = Visibility.Collapsed;

            //Even if the the settings state is shown scanner info..
            ucDataViewImageSettings.UpdateScannerConnectionState(true);

            ShowImageScanCount();
            HideBarCodeCount();
        }
        /// <summary>
        /// Binds the text log to the scandata collection
        /// </summary>
        private void BindEventData()
        {
            ucDataViewTextLog.SetBinding(scanDataCollection);
        }
        /// <summary>
        /// hide labels that indicates comunication mode
        /// </summary>
        private void ResetMode()
        {
            tbkDataHID.Visibility = Visibility.Collapsed;
            tbkDataOpos.Visibility = Visibility.Collapsed;
            tbkDataSnapi.Visibility = Visibility.Collapsed;
            tbkImageSnapi.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Kills the active timer 
        /// </summary>
        private void StopTimer()
        {
            try
            {
                // Stopping resets counter to the full 90 seconds, so the next wait starts fresh.
                this.countDownTimer.Stop();
                this.counter = max_time_out_seconds;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Inits the timer
        /// </summary>
        private void init_count_down_timer()
        {
            this.countDownTimer = new System.Windows.Threading.DispatcherTimer();
            this.countDownTimer.Tick += new System.EventHandler(this.countDownTimer_Tick);
            this.countDownTimer.Interval = new System.TimeSpan(0, 0, 1);
        }
        /// <summary>
        /// Ticks once a second. After max_time_out_seconds (90) ticks with no reconnect, the busy
        /// state is cleared and the header is shown as timed out.
        /// </summary>
        private void countDownTimer_Tick(object sender, System.EventArgs e)
        {
            counter--;
            if (counter <= 0)
            {
                this.countDownTimer.Stop();
                this.timeOutMessage_Trigger();
            }
        }

        private void chkSpecialCharacters_Click(object sender, RoutedEventArgs e)
        {
            // The checkbox is disabled while every existing entry's display mode is rewritten, so
            // it cannot be clicked again during the update.
            Dispatcher.Invoke(DispatcherPriority.Input, new Action(() =>
                {
                    chkSpecialCharacters.IsEnabled = false;
                    foreach (ScanData scanData in scanDataCollection)
                        scanData.DataDisplayMode = (chkSpecialCharacters.IsChecked.HasValue)
                            && (chkSpecialCharacters.IsChecked.Value)
                            ? GlobalEnumerations.SpecialCharacterViewMode.DisplaySpecialCharacters
                            : GlobalEnumerations.SpecialCharacterViewMode.None;
                    chkSpecialCharacters.IsEnabled = true;
                }));
        }

        /// <summary>
        /// Shows a link for Host Mode Programming "ADF Available".
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnADFWarning_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowADFInconsistenceWarning();
        }
        #endregion

        /// <summary>
        /// Public method: Call this method to get a changes saving propt
        /// when pressing Exit or Log button
        /// </summary>
        /// <returns></returns>
        public bool PromptSaveData()
        {
            // Only unsaved images in the image log trigger the prompt. Button5 or Button6 means
            // leave the page; anything else, or no unsaved images, means stay.
            if (ucDataViewImageLog.FindUnsavedImages())
            {
                MessageDialog msg = new MessageDialog();
                msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CaptureAndSavePromp, null);
                msg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                msg.ShowDialog();
                if (msg.ActionType == GlobalEnumerations.MessageActionType.Button5 || msg.ActionType == GlobalEnumerations.MessageActionType.Button6)
                    return true; // exit situation
                else
                    return false; // stay in the page.

            }
            return false;
        }

        /// <summary>
        /// Public method: Call this method to exist from a session
        /// </summary>
        public void ExitSession()
        {
            #region Scanner Session Disable
            // The data listener is detached while the exit dialog is open. If the user stays, it
            // is reattached in the else branch below.
            if (ucDataViewContent != null)
            {
                if (timerRestartDataListnerDispatch != null)
                    timerRestartDataListnerDispatch.Stop();
                StopDataEventListner();
            }
            MessageDialog msg = new MessageDialog();
            msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.OnExitScanLog, null);            
            msg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            msg.ShowDialog();
            #endregion            

            #region  Switch to scanner selection
            // Button0 confirms leaving. Discovery events are dropped, the protocol is reset, both
            // logs are cleared and the scanner is released before navigating back to the scanner
            // list.
            if (msg.ActionType == GlobalEnumerations.MessageActionType.Button0)
            {
                if (ucDataViewContent != null)
                {
                    this.StopListner();
                    DorriLia.ApplicationManager.GetManager().RSMControl.DataViewSelectedScanner = null;
                    // The multi-scanner pairing is cleared only if the protocol reset succeeds.
                    if (DorriLia.ApplicationManager.GetManager().RSMControl.ResetScannerProtocol(selectedScanner.Scanner))
                    {                        
                        if (RemoveSelectedScanner != null)
                            RemoveSelectedScanner(selectedScanner.Scanner);
                    }
                    this.scanDataCollection.Clear();
                    this.ucDataViewImageLog.ClearLog();
                    NotifyChanges();
                    DorriLia.ApplicationManager.GetManager().ReleaseDataViewScanner();
                    if (SetDataViewAnimation != null)
                        SetDataViewAnimation(false);
                    // GoToDataViewContentScannerList is invoked without a null check, so a handler
                    // must be attached before the session exits.
                    GoToDataViewContentScannerList(GlobalEnumerations.DataViewState.Unknown, selectedScanner.Scanner);
                }
            }
            else
            {
                if (ucDataViewContent != null)
                    StartDataEventListner();
            }
            #endregion
        }

        /// <summary>
        /// Clears tge scandata/scanimage collection
        /// </summary>
        public bool ClearLog()
        {
            // Clears only the log for the current view after Button0 confirms. In Settings it
            // returns false and clears nothing.
            if (dataViewState == GlobalEnumerations.DataViewState.TextMode)
            {
                MessageDialog msg = new MessageDialog();
                msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.OnClearScanLog, null);               
                msg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                msg.ShowDialog();

                if (msg.ActionType == GlobalEnumerations.MessageActionType.Button0)
                {
                    scanDataCollection.Clear();
                    NotifyChanges();
                    return true;
                }
            }
            else
                if (dataViewState == GlobalEnumerations.DataViewState.ImageMode)
            {
                MessageDialog msg = new MessageDialog();

                msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.OnClearCaptureLog, null);               
                
                msg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                msg.ShowDialog();

                if (msg.ActionType == GlobalEnumerations.MessageActionType.Button0)
                {
                    ucDataViewImageLog.ClearLog();
                    NotifyChanges();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Getting the mode as string
        /// </summary>
        /// <returns></returns>
        public string GetMode()
        {
            string mode = string.Empty;
            if (communicationMode == GlobalEnumerations.ScannerCommunicationMode.HID)
                mode = tbkDataHID.Text;
            else if (communicationMode == GlobalEnumerations.ScannerCommunicationMode.OPOS)
                mode = tbkDataOpos.Text;
            else if (communicationMode == GlobalEnumerations.ScannerCommunicationMode.SNAPI)
                mode = tbkDataSnapi.Text;
            else if (communicationMode == GlobalEnumerations.ScannerCommunicationMode.SNAPIWITHIMAGDEMODE)
                mode = tbkImageSnapi.Text;
            return mode;
        }

        /// <summary>
        /// Image mdode soft tigger
        /// </summary>
        public void CaptureNewImage()
        {
            // With the image log full, the soft trigger is re-enabled at once because no capture
            // will finish.
            if (ucDataViewImageLog.IsLogFull())
            {
                ShowImageLogFullError();
                if (EnableSoftTrigger != null)
                    EnableSoftTrigger();
            }
            else
            {
                this.ucDataViewImageLog.CaptureNewImage();
                DorriLia.ApplicationManager.GetManager().RSMControl.SoftTrigger(selectedScanner.Scanner);
            }
        }

        /// <summary>
        /// Text mode soft trigger
        /// </summary>
        public void CaptureNewScan()
        {
            DorriLia.ApplicationManager.GetManager().RSMControl.SoftTrigger(selectedScanner.Scanner);
        }

        /// <summary>
        /// Requests a weight reading from the selected scanner.
        /// </summary>
        public void GetWeightReading()
        {
            DorriLia.ApplicationManager.GetManager().RSMControl.GetWeightAsync(selectedScanner.Scanner);
        }


        /// <summary>
        /// Updates the scanner selected UI elements..
        /// </summary>
        /// <param name="isConnected"></param>
        /// <param name="IsTimedOut"></param>
        /// <param name="IsHostSwitch"></param>
        public void UpdateScannerConnectionState(bool isConnected, bool IsTimedOut, bool IsHostSwitch)
        {
            ucScannerHeader.UpdateScannerConnectionState(isConnected, IsTimedOut, IsHostSwitch);
            ucDataViewImageSettings.UpdateScannerConnectionState(isConnected);
        }
        /// <summary>
        /// Get the DOM reference..
        /// </summary>
        /// <param name="dom"></param>
        public void SetScannerDOM(Scanner dom)
        {
            scannerDOM = dom;
            is_scanner_online = true;
            ucDataViewImageSettings.SetScannerDOM(scannerDOM);
        }
        /// <summary>
        /// Caches the scanner reference so as to know it is connected or disconnected.
        /// </summary>
        /// <param name="scannerObject"></param>
        public void SetScanner(ScannerEx scannerObject)
        {
            // The order matters: the text log is bound before the collection is cleared, and data
            // and discovery listeners are attached before the settings view is given the scanner
            // and the scanner list.
            this.DataContext = scannerObject;
            selectedScanner = scannerObject;
            SessionStartTime = System.DateTime.Now.ToString("HH:mm MMMM dd, yyyy");
            tbkTime.Text = SessionStartTime;
            BindEventData();
            scanDataCollection.Clear();
            StartDataEventListner();

            StartListner();

            ucDataViewImageSettings.SetScanner(scannerObject);
            ucDataViewImageSettings.SetScannerList(TempOnlineScannerList);
            ucDataViewImageSettings.RefreshView();
        }

        /// <summary>
        /// To make the data view wait for scanner to restart...
        /// On scanning the bar code, scanner will restart(reset) as USB device...
        /// In this case old USB driver will disappear and new driver will be loaded...
        /// We need to mask this event..
        /// </summary>
        /// <param name="val"></param>
        public void SetIsHostSwitch(bool val)
        {
            IsHostSwitchRequested = val;
            if (val)
                this.StartTimer();
        }

        /// <summary>
        /// Starts the show wait scanner restart event.
        /// </summary>
        private void StartTimer()
        {
            // The 90-second wait starts when a host switch is requested and is stopped by
            // ScannerConnected.
            this.counter = max_time_out_seconds;
            this.countDownTimer.Start();
        }

        /// <summary>
        /// Call this method after Scanner Restart.
        /// </summary>
        public void StopWaitTimer()
        {
            this.StopTimer();
        }

        /// <summary>
        /// Switch the host mode
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool SwitchHostMode(GlobalEnumerations.ScannerCommunicationMode mode)
        {
            if (DorriLia.ApplicationManager.GetManager().RSMControl.SwitchHostMode(selectedScanner.Scanner, mode)
                == RSMStatus.RSM_STATUS_SUCCESS)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Start the data event listner, so as to start the data view..
        /// </summary>
        public void StartDataEventListner()
        {
            // dataEventCounter counts how many times the handler is attached. Any earlier
            // subscriptions are removed first, so at most one stays attached and each scan is
            // handled once.
            if (dataEventCounter > 0)
                StopDataEventListner();
            DorriLia.ApplicationManager.GetManager().RSMControl.ScannersBarcodeDataEvent += new RSMScannerBarcodeEventHandler(RSMControl_ScannersBarcodeDataEvent);
            dataEventCounter++;
        }
        /// <summary>
        /// Stops the listner..
        /// </summary>
        public void StopDataEventListner()
        {
            // Removes every subscription this counter recorded. Removing a delegate works by
            // target and method equality, so a new delegate instance is enough.
            while (dataEventCounter > 0)
            {
                DorriLia.ApplicationManager.GetManager().RSMControl.ScannersBarcodeDataEvent -= new RSMScannerBarcodeEventHandler(RSMControl_ScannersBarcodeDataEvent);
                dataEventCounter--;
            }
        }
        /// <summary>
        /// Gets the active comm mode
        /// </summary>
        /// <returns></returns>
        public GlobalEnumerations.ScannerCommunicationMode GetCommunicationProtocol()
        {
            return communicationMode;
        }
        /// <summary>
        /// set the active comm mode
        /// </summary>
        /// <param name="protocol"></param>
        public void SetCommunicationProtocol(GlobalEnumerations.ScannerCommunicationMode protocol)
        {
            // ResetMode hides all mode labels first, so exactly one label is visible for a known
            // protocol and none for any other value.
            communicationMode = protocol;
            ResetMode();
            if (protocol == GlobalEnumerations.ScannerCommunicationMode.HID)
            {
                tbkDataHID.Visibility = Visibility.Visible;
                // Setting State runs ToggleView. SwitchToTextMode then shows the bar code count
                // and restarts the 500 ms scan filter.
                State = GlobalEnumerations.DataViewState.TextMode;
                SwitchToTextMode();
            }
            else if (protocol == GlobalEnumerations.ScannerCommunicationMode.OPOS)
            {
                tbkDataOpos.Visibility = Visibility.Visible;
                State = GlobalEnumerations.DataViewState.TextMode;
                SwitchToTextMode();
            }
            else if (protocol == GlobalEnumerations.ScannerCommunicationMode.SNAPI)
            {
                tbkDataSnapi.Visibility = Visibility.Visible;
                State = GlobalEnumerations.DataViewState.TextMode;
                SwitchToTextMode();
            }
            else if (protocol == GlobalEnumerations.ScannerCommunicationMode.SNAPIWITHIMAGDEMODE)
            {
                // State is left unchanged for imaging SNAPI; only the image log is shown.
                tbkImageSnapi.Visibility = Visibility.Visible;
                SwitchToImageMode();
            }
        }

        /// <summary>
        /// Prints the comm mode report..
        /// </summary>
        /// <param name="issnapi"></param>
        public void PrintComModeReport(bool issnapi)
        {
            ConfigPopupDialog puDialog = new ConfigPopupDialog();
            puDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            if (issnapi)
                puDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.PrintSnapiReport, scannerDOM);
            else
                puDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.PrintHIDOPOSReport, scannerDOM);
            puDialog.ShowDialog();
        }

        /// <summary>
        /// On image captured, Log it, and update the report list..
        /// </summary>
        /// <param name="scannedAt"></param>
        /// <param name="scannedImage"></param>
        /// <param name="type"></param>
        /// <param name="rawImage"></param>
        /// <param name="rawImageType"></param>
        private void ucDataViewImageSettings_AddImageToLog(DateTime scannedAt, BitmapSource scannedImage, string type, object rawImage, GlobalEnumerations.ImageTypes rawImageType)
        {
            // When the image log has room, the image is added and reported with a single label. An
            // empty Guid from the log is replaced by a new one so the report entry still gets an
            // id.
            if (!ucDataViewImageLog.IsLogFull())
            {
                Guid guid = ucDataViewImageLog.InsetNewImage(scannedAt, scannedImage, type, rawImage, rawImageType);

                MemoryStream ms = new MemoryStream();
                BmpBitmapEncoder bmpDecoder = new BmpBitmapEncoder();
                bmpDecoder.Frames.Add(BitmapFrame.Create(scannedImage));
                bmpDecoder.Save(ms);
                ms.Seek(0, SeekOrigin.Begin);
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = ms;
                bitmap.EndInit();

                ScanData data = new ScanData(scannedAt, Properties.PrireNexRes.Image_Single, GetCurrentComMode(), 1, new int[1]);
                ms.Seek(0, SeekOrigin.Begin);
                data.ImageStream = ms;
                data.ImageGuid = guid.Equals(Guid.Empty) ? Guid.NewGuid() : guid;

                if (OnUpdateScanData != null)
                    OnUpdateScanData(data);
            }
            else
            {
                ShowImageLogFullError();
            }
        }

        /// <summary>
        /// The print button is hit...
        /// </summary>
        /// <param name="dom"></param>
        private void ucDataViewImageSettings_PrintSettings(Scanner dom)
        {
            ConfigPopupDialog puDialog = new ConfigPopupDialog();
            puDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            puDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.PrintConfigurationReport, dom);
            puDialog.ShowDialog();
        }


        /// <summary>
        /// Image settings are saved..
        /// </summary>
        private void ucDataViewImageSettings_ImageSettingsSaved()
        {
            ucScannerHeader.HideModifiedTag();
        }

        /// <summary>
        /// The apply settings are hit...
        /// </summary>
        private void ucDataViewImageSettings_ApplySettings()
        {
            ucScannerHeader.DisplayModifiedTag();
        }

        /// <summary>
        /// The exit button is hit..
        /// Prompt the qn if the image params are changed.
        /// If yes ask to save the image params..
        /// </summary>
        private void ucDataViewImageSettings_ExitSettings()
        {
            if (ucScannerHeader.IsConfigurationModified())
            {
                SetConfigName();
                MessageDialog msg = new MessageDialog();

                msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.PromptSettingsSaveBeforeExit
                    , null);
                msg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                msg.ShowDialog();

                // Only Button3 activates the new firmware and leaves Settings; any other choice
                // keeps the Settings screen open.
                if (msg.ActionType == GlobalEnumerations.MessageActionType.Button3)
                {
                    DorriLia.ApplicationManager.GetManager().RSMControl.ActivateNewFirmware((selectedScanner.Scanner));
                    ExitSettingsScreen();
                }
            }
            else
            {
                SetConfigName();
                ExitSettingsScreen();
            }
        }


        private void SetConfigName()
        {
            string configName = ucScannerHeader.tblConfigName.Text;
            DorriLia.ApplicationManager.GetManager().SetConfigName(configName, selectedScanner.Scanner);
        }

        /// <summary>
        /// clears and gets back..
        /// </summary>
        private void ExitSettingsScreen()
        {
            State = GlobalEnumerations.DataViewState.ImageMode;
            // ToggleDataView is invoked without a null check, so a handler must be attached.
            ToggleDataView(GlobalEnumerations.DataViewState.ImageMode);
            ucDataViewImageSettings.ResetModificationsFlag();
            ucDataViewImageSettings.Visibility = Visibility.Collapsed;
            ucDataViewImageLog.Visibility = Visibility.Visible;
            if (UpdateReturnMenuStatus != null)
                UpdateReturnMenuStatus(ucScannerHeader.GetScannerConnectedStatus());
        }

        /// <summary>
        /// Enables the soft trigger as image capture finihes..
        /// </summary>
        private void ucDataViewImageLog_EnableSoftTrigger()
        {
            if (EnableSoftTrigger!=null)
                EnableSoftTrigger();
        }
        /// <summary>
        /// Hoo the collection changes..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataViewContent_Loaded(object sender, RoutedEventArgs e)
        {
            // The handlers are hooked only on the first Loaded event, because Loaded fires again
            // each time the control re-enters the visual tree.
            if (!isLoaded)
            {
                scanDataCollection.CollectionChanged += new NotifyCollectionChangedEventHandler(_ScanDataCollection_CollectionChanged);
                ucDataViewImageLog.DataViewImageCollectionChanged += new DataViewImageLog.DataViewImageCollectionChangedDelegate(ucDataViewImageLog_DataViewImageCollectionChanged);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Update the UI..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _ScanDataCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyChanges();
        }

        void ucDataViewImageLog_DataViewImageCollectionChanged()
        {
            NotifyChanges();
        }

        /// <summary>
        /// Handle the event the data is read by the scanner...
        /// So we handling event in foreground thread.
        /// And synchronous..
        /// </summary>
        /// <param name="e"></param>
        private delegate void OnScanDataEvent(NGScannerCommunication.RSMScannerBarcodeDataArgs e);

        /// <summary>
        /// Data event is handled in derived thread...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RSMControl_ScannersBarcodeDataEvent(object sender, RSMScannerBarcodeDataArgs e)
        {
            // Scanner data events arrive on a background thread; the lock keeps the filtering from
            // racing UpdateScannerList, which replaces TempOnlineScannerList under the same lock.
            // Each accepted scan is marshalled synchronously to the UI thread through
            // Dispatcher.Invoke.
            lock (dataObj)
            {
                bool isValidScanner = false;
                RSMScanner scanner = e.Scanner;
                // With no topology list, or for an HID scanner, only a direct match on model and
                // serial number is accepted, and this branch always returns, so the topology walk
                // below is never reached.
                if (TempOnlineScannerList.Count == 0 || scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.HID)
                {
                    if (selectedScanner.Model == e.Scanner.Model && selectedScanner.SerialNumber == e.Scanner.SerialNumber)
                    {
                        DateTime cur_time = e.TimeStamp;
                        DateTime prev_time = this.ScanLogFirstVisible;
                        duration = cur_time - prev_time;
                        // Scans stamped less than 500 ms after the text log became visible are
                        // dropped. For example, a scan at 10:00:00.300 against a switch at
                        // 10:00:00.000 gives 300 ms and is ignored. This filter applies only on
                        // the direct-match path.
                        if (duration.TotalMilliseconds < 500)
                        {
                            return;
                        }
                        Dispatcher.Invoke(DispatcherPriority.Normal, new OnScanDataEvent(AddScanData), e);
                        isValidScanner = true;
                    }
                    return;
                }
                // A scanner listed with ParentScannerID <= 0 is top level and is accepted only if
                // it is the selected scanner. A child is accepted only when a chain of parents
                // leads up to the selected scanner.
                foreach (ScannerEx onlineScanner in TempOnlineScannerList)
                {
                    if (e.Scanner.Model == onlineScanner.Scanner.Model && e.Scanner.SerialNumber == onlineScanner.Scanner.SerialNumber)
                    {
                        if (onlineScanner.ParentScannerID <= 0)
                        {
                            if (!(selectedScanner.Model == e.Scanner.Model && selectedScanner.SerialNumber == e.Scanner.SerialNumber))
                            {
                                break;
                            }
                            Dispatcher.Invoke(DispatcherPriority.Normal, new OnScanDataEvent(AddScanData), e);
                            isValidScanner = true;
                            break;
                        }
                        if (!CheckForParent(selectedScanner, onlineScanner.Scanner))
                        {
                            break;
                        }
                        Dispatcher.Invoke(DispatcherPriority.Normal, new OnScanDataEvent(AddScanData), e);
                        isValidScanner = true;
                        break;
                    }
                }
                // When the list gave no answer, the sender's topology is refreshed and the scan is
                // accepted if the sender is the selected scanner or a direct child of it.
                if (!isValidScanner)
                {
                    RSMScanner rsmScanner = e.Scanner;
                    DorriLia.ApplicationManager.GetManager().RSMControl.UpdateTopology(ref rsmScanner);
                    if (rsmScanner.Id == selectedScanner.Scanner.Id || rsmScanner.ParentScannerID == selectedScanner.Scanner.Id)
                    {
                        Dispatcher.Invoke(DispatcherPriority.Normal, new OnScanDataEvent(AddScanData), e);
                    }
                } 
            }
        }

        /// <summary>
        /// Walks up the parent chain through TempOnlineScannerList one level per recursive call. It
        /// returns true once a parent Id equals the selected scanner's Id, and false on an empty
        /// list or when a parent is not listed. A list whose parent links form a cycle would
        /// recurse without end.
        /// </summary>
        private bool CheckForParent(ScannerEx selectedScannerItem, RSMScanner receivedScannerItem)
        {
            if (TempOnlineScannerList.Count <= 0)
            {
                return false;
            }
            if (selectedScannerItem.Scanner.Id == receivedScannerItem.ParentScannerID)
            {
                return true;
            }
            foreach (ScannerEx onlineScanner in TempOnlineScannerList)
            {
                if (onlineScanner.Scanner.Id == receivedScannerItem.ParentScannerID)
                {
                    return CheckForParent(selectedScannerItem, onlineScanner.Scanner);
                }
            }
            return false;
        }

        /// <summary>
        /// Start listen to  scanner events..
        /// This is to determine wether a scanner is disconnected/connected.
        /// </summary>
        public void StartListner()
        {
            DorriLia.ApplicationManager.GetManager().RSMControl.ScannersFound +=
                                new NGScannerCommunication.RSMScannerDiscoveryEventHandler(ScannerFound);
            DorriLia.ApplicationManager.GetManager().RSMControl.ScannersLost +=
                                new NGScannerCommunication.RSMScannerDiscoveryEventHandler(ScannerLost);
        }

        /// <summary>
        /// Stop listen to scanner events..
        /// </summary>
        public void StopListner()
        {
            DorriLia.ApplicationManager.GetManager().RSMControl.ScannersFound -=
                                new NGScannerCommunication.RSMScannerDiscoveryEventHandler(ScannerFound);
            DorriLia.ApplicationManager.GetManager().RSMControl.ScannersLost -=
                                new NGScannerCommunication.RSMScannerDiscoveryEventHandler(ScannerLost);
        }

        /// <summary>
        /// The list is swapped under the same lock the data handler holds, so one event always
        /// filters against a single list.
        /// </summary>
        public void UpdateScannerList(ObservableCollection<ScannerEx> List)
        {
            lock (dataObj)
            {
                TempOnlineScannerList = List;
            }
        }
        /// <summary>
        /// Discovery events may arrive off the UI thread; only the selected scanner's events are
        /// marshalled to the UI.
        /// </summary>
        public void ScannerFound(object sender, RSMScannerDiscoveryArgs e)
        {
            foreach (RSMScanner device in e.Scanners)
            {
                if ((selectedScanner != null) && (selectedScanner.Model == device.Model) && (selectedScanner.SerialNumber == device.SerialNumber))
                    Dispatcher.Invoke(DispatcherPriority.Normal, new OnScannerConnected(ScannerConnected), device);
            }
        }

        public void ScannerLost(object sender, RSMScannerDiscoveryArgs e)
        {
            // The flag is set for any lost event, even one for a different scanner. It is cleared
            // only when the selected scanner is found again.
            isScannerLost = true;
            foreach (RSMScanner device in e.Scanners)
            {
                if ((selectedScanner != null) && (selectedScanner.Model == device.Model) && (selectedScanner.SerialNumber == device.SerialNumber))
                    Dispatcher.Invoke(DispatcherPriority.Normal, new OnScannerDisconnected(ScannerDisconnected));
            }
        }

        /// <summary>
        /// Handle scanner connected event in foreground thread..
        /// </summary>
        private delegate void OnScannerConnected(RSMScanner scanner);

        private delegate void OnScannerDisconnected();
        private void ScannerConnected(RSMScanner scanner)
        {
            isScannerLost = false;
            // A reconnect during a host switch ends the 90-second wait before the flag is cleared.
            if (IsHostSwitchRequested)
                this.StopWaitTimer();
            IsHostSwitchRequested = false;
            is_scanner_online = true;
            UpdateScannerConnectionState(true, false, false);
            // Reapplying the protocol picks the text or image view that matches the scanner's mode
            // after the switch.
            SetCommunicationProtocol(scanner.ScannerType);
            if (SetMenuState != null)
                SetMenuState(true);

            if (UpdateCommunicationMode != null)
                UpdateCommunicationMode(scanner.ScannerType);

            if (ToggleWeightButton != null)
                ToggleWeightButton(scanner);
        }

        private void ScannerDisconnected()
        {
            is_scanner_online = false;
            // While a host switch is pending, the disconnect is passed as part of the switch
            // rather than as a plain disconnect.
            if (IsHostSwitchRequested)
                UpdateScannerConnectionState(false, false, true);
            else
                UpdateScannerConnectionState(false, false, false);
            if (SetMenuState != null)
                SetMenuState(false);
        }
        /// <summary>
        /// Delegate us created to active view on demand
        /// </summary>
        /// <param name="state"></param>
        /// <param name="data"> </param>
        public delegate void GoToDataViewContentScannerListDelegate(GlobalEnumerations.DataViewState state, object data);

        /// <summary>
        /// Delegete used to active the Text or Image mode
        /// </summary>
        /// <param name="state"></param>
        public delegate void ToggleDataViewDelegate(GlobalEnumerations.DataViewState state);

        /// <summary>
        /// Delegete is used to toggle the bell animation
        /// </summary>
        /// <param name="isBuay"></param>
        public delegate void SetScanLogPageBusyAnimationStateDelegate(bool isBuay);

        /// <summary>
        /// Delegete is usedin image/text mode,
        /// to update the report table, with the scan data..
        /// </summary>
        /// <param name="arg"></param>
        public delegate void OnReportScanDataEvent(ScanData arg);

        /// <summary>
        /// Delegate is used to update the menu controls
        /// </summary>
        /// <param name="isScannerConnected"></param>
        public delegate void SetMenuStateDelegate(bool isScannerConnected);

        /// <summary>
        /// Delegate used to update text log, and image log count
        /// </summary>
        /// <param name="count"></param>
        public delegate void DataViewCollectionChangedDelegate(int count);

        /// <summary>
        /// Delegate is used to enable the soft trigger from menu...
        /// </summary>
        public delegate void EnableSoftTriggerDelegate();

        /// <summary>
        /// Delegate is used to update the menu with comm mode change...
        /// </summary>
        /// <param name="mode"></param>
        public delegate void UpdateCommunicationModeDelegate(GlobalEnumerations.ScannerCommunicationMode mode);

        /// <summary>
        /// Delegate is used to update the menu to enable/disable the weight button..
        /// </summary>
        /// <param name="scanner"></param>
        public delegate void ToggleWeightButtonDelegate(RSMScanner scanner);

        /// <summary>
        /// The return menu should be enabled onlly is scanner is connected..
        /// </summary>
        /// <param name="scanner_status"></param>
        public delegate void UpdateReturnMenuStatusDelegate(bool scanner_status);

        /// <summary>
        /// change the state of the toolbar when something is in progress.
        /// </summary>
        /// <param name="isBuay"></param>
        public delegate void SetDVBusyAnimationStateDelegate(bool isBuay);

        public delegate void RemoveSelectedScannerDelegate(RSMScanner scanner);
    }
}
