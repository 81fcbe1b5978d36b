/*
 * Shows the connected RSM scanners that can take the configuration of one reference scanner, and
 * loads a configuration file onto one of them or onto the whole list, one scanner at a time. The
 * caller hands in the reference scanner, the candidate list and the context, then calls
 * CreateBinder, SetScannerAction and SetListView; CreateBinder builds the bound view model that
 * nearly every other method uses. A load selects rows, starts ConfigureScannersAsync on the first
 * selected row, and the completion handler starts the next selected row through the dispatcher
 * until CurrentIndex reaches BatchCount. Arrival, loss, progress and completion events from
 * RSMControl update the shared row list, with a static AutoResetEvent coordinating them, and every
 * discovery, loss, load, error and reboot is recorded into a session report that
 * PrintActivityReport displays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NGScannerCommunication;
using MeltaLor;
using DorriLia;
using ZalvoFen.Properties;
namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for FindScannerMulti.xaml
    /// </summary>
    public partial class FindScannerMulti : UserControl
    {
        /// <summary>
        /// Mode passed to SetScannerAction; that method picks the button visibility from its
        /// parameter, so this field only keeps a record of the mode.
        /// </summary>
        private GlobalEnumerations.FindScannerMode ScannerAction;
        /// <summary>
        /// Workflow context from SetScannerContext; CreateBinder copies it into the view model, so
        /// SetScannerContext has to be called before CreateBinder.
        /// </summary>
        private GlobalEnumerations.ScannerContext Context;
        /// <summary>
        /// View model bound to gdContentFindScannerMulti. It holds the OnlineScannerList rows, the
        /// batch counters CurrentIndex, BatchCount and BatchProgress, and the visibility flags. It
        /// is null until CreateBinder runs, and almost every method here dereferences it.
        /// </summary>
        private FindMultipleScannerData FindScannerDataBINDER;
        /// <summary>
        /// Session report data built by InitSession: the ScannerTotal, UpdateSuccessTotal and
        /// UpdateFailTotal counters plus the ReportScanItem list filled by RecordActivity.
        /// </summary>
        private ReportConfigData _ActivityData;
        public delegate void ActionStartedDelegte();
        /// <summary>
        /// Raised by SwitchUIToLoadingMode each time a scanner load starts, so a batch of several
        /// scanners raises it several times.
        /// </summary>
        public event ActionStartedDelegte ActionStarted;
        public delegate void ActionCompletedDelegte(bool Status);
        /// <summary>
        /// Raised with true when the last load of a batch completes, and with false on an error, a
        /// declined confirmation in mid-batch, or an exception while starting a load.
        /// </summary>
        public event ActionCompletedDelegte ActionCompleted;
        public delegate void RefreshDelegate();
        /// <summary>
        /// Raised by the refresh menu item; this control does nothing else on refresh and leaves
        /// rebuilding to the subscriber.
        /// </summary>
        public event RefreshDelegate Refresh;
        /// <summary>
        /// Candidate scanners from SetScannerList. CreateBinder filters them into rows, and
        /// GetRootScanner and NGFindScanner_FlashBeep search them. Scanners that arrive later
        /// through ScannerFound go into the rows only, not into this list.
        /// </summary>
        private List<RSMScanner> ScannerList = new List<RSMScanner>();
        /// <summary>
        /// Reference scanner from SetScanner. Its ConfigName, Plugin, IsRSM2 and
        /// SupportedProgrammingBarcodeTypes drive compatibility, filtering, the older-firmware
        /// warning, the reboot dialog and the info message.
        /// </summary>
        Scanner _ScannerObject;
        /// <summary>
        /// Static, so every instance of the control shares it, and it starts signaled. ScannerFound
        /// and ScannerLost take the signal with WaitOne and give it back with Set. The other
        /// handlers Reset it before touching the row list and Set it afterwards, so a discovery
        /// event arriving in between blocks until they finish.
        /// </summary>
        private static AutoResetEvent autoEvent = new AutoResetEvent(true);
        /// <summary>
        /// Backing store for FileName, the configuration file path that is loaded onto the
        /// scanners.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// Set to true by SwitchUIToLoadingMode and set back to false only by CreateBinder. While
        /// it is true, ScannerLost keeps the lost scanner's row, so rows and their UserState stay
        /// in place for the progress and completion handlers.
        /// </summary>
        private bool _IsLoading = false;

        /// <summary>
        /// InitSession runs first so that _ActivityData exists before any event handler can record
        /// into it. StartListner attaches the progress, completion and loss handlers but not the
        /// arrival handler.
        /// </summary>
        public FindScannerMulti()
        {
            InitializeComponent();
            InitSession();
            GenerateEventHandlers();
        }
        /// <summary>
        /// Registering event handlers
        /// </summary>
        private void GenerateEventHandlers()
        {
            // Arrival events are attached separately through StartHotSwapListner, which
            // SwitchUIToListMode calls.
            StartListner();
        }

        /// <summary>
        /// Rebuilds the row list from ScannerList. It needs SetScanner, SetScannerList and
        /// SetScannerContext first, because it reads _ScannerObject.ConfigName, Context and
        /// ScannerList. Each call creates a new view model, which drops the previous rows and batch
        /// state, and clears _IsLoading.
        /// </summary>
        public void CreateBinder()
        {
            _IsLoading = false;
            FindScannerDataBINDER = new FindMultipleScannerData(lvFindScannerMulti.Dispatcher);
            // When the view model reports that a rebooting scanner timed out, the handler removes
            // that scanner's row.
            FindScannerDataBINDER.ScanerRebootTimeout += new FindMultipleScannerData.ScanerRebootTimeoutDelegate(FindScannerDataBINDER_ScanerRebootTimeout);
            FindScannerDataBINDER.Context = Context;
            FindScannerDataBINDER.ConfigurationName = _ScannerObject.ConfigName;
            for (int i = 0; i < ScannerList.Count; i++)
            {
                // Every compatibility result except _DENY is accepted, so partial compatibility
                // still produces a row.
                if (ApplicationManager.GetManager().RSMScannerCompatibility(ScannerList[i], _ScannerObject) != GlobalEnumerations.ConfigurationCompatibilities._DENY)
                {
                    FindScannerDataBINDER.AddScanner(ScannerList[i]);
                    // The report entry is made from Clone(), so the timestamp and activity that
                    // RecordActivity writes go onto the object Clone returns and not onto the
                    // ScannerList entry itself.
                    RecordActivity(ZalvoFenRes.Discovered161, ScannerList[i].Clone());
                    _ActivityData.ScannerTotal += 1;
                }
            }

            // Runs before the view is bound, so the list already has Bluetooth scanners last when
            // the batch loops walk it by index.
            ReorderScannerList();

            // Binding the view model here lets the visibility flags and progress values it raises
            // reach the XAML.
            gdContentFindScannerMulti.DataContext = FindScannerDataBINDER;
            // The button state is only recomputed when the collection changes; rows added above,
            // before this subscription, do not trigger it.
            FindScannerDataBINDER.OnlineScannerList.CollectionChanged += OnlineScannerList_CollectionChanged;
        }

        void OnlineScannerList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Example: when the last row is removed by a loss or a reboot timeout, Count becomes 0
            // and the load button is disabled.
            btnLoadToScanners.IsEnabled = FindScannerDataBINDER.OnlineScannerList.Count > 0;
        }

        /// <summary>
        /// Reorder the list by moving all bluetooth scanners to the end of the list so that BT scanners could be easily avoided when the 
        /// user is trying to update multiple scanners.
        /// </summary>
        private void ReorderScannerList()
        {
            // Moves every row whose scanner is in the OnBT Bluetooth state to the end and keeps
            // their relative order: [A(BT), B, C(BT), D] becomes [B, D, A, C]. The matches are
            // copied to a separate list first because the collection cannot be changed while the
            // Where query enumerates it.
            List<ScannerEx> btScanners = new List<ScannerEx>();
            btScanners.AddRange(FindScannerDataBINDER.OnlineScannerList.Where(o=>o.Scanner.BluetoothState == GlobalEnumerations.RSMScannerBTState.OnBT).ToList());
            foreach (ScannerEx sc in btScanners)
            {
                FindScannerDataBINDER.OnlineScannerList.Remove(sc);
            }
            foreach (ScannerEx sc in btScanners)
            {
                FindScannerDataBINDER.OnlineScannerList.Add(sc);
            }
        }

        /// <summary>
        /// Sets the ListView containing all the found RSM scanners
        /// </summary>
        public  void SetListView()
        {
            // The view sorts rows by SerialNumber for display only. The index-based loops in this
            // file use the OnlineScannerList order, so a row's position on screen can differ from
            // its index.
            CollectionViewSource rsmScanners = new CollectionViewSource();
            rsmScanners.SortDescriptions.Add(new SortDescription("SerialNumber", ListSortDirection.Ascending));
            rsmScanners.Source = FindScannerDataBINDER.OnlineScannerList;

            //Set the binder
            Binding itemsSourceBinding = new Binding();
            itemsSourceBinding.Source = rsmScanners;
            itemsSourceBinding.Mode = BindingMode.OneWay;

            // Runs before the ItemsSource binding is set, so the maroon row colour is already in
            // place when the rows first render.
            CheckForOlderFirmware();

            // Associate the binder for ListView items2
            lvFindScannerMulti.SetBinding(ItemsControl.ItemsSourceProperty, itemsSourceBinding);

            //Set the memory for refining
            itemsSourceBinding = null;
            rsmScanners = null;
        }

        /// <summary>
        /// Marks every row whose PlugIn compares lower than the reference Plugin in maroon and
        /// shows the warning grid if at least one such row exists. It never hides the grid itself;
        /// SwitchUIToLoadingMode and SwitchUIToListMode do that.
        /// </summary>
        private void CheckForOlderFirmware()
        {
            foreach(ScannerEx ex in FindScannerDataBINDER.OnlineScannerList)
            {
                if(ex.Scanner.PlugIn < _ScannerObject.Plugin)
                {
                    gdWarningMessage.Visibility = Visibility.Visible;
                    ex.RowForeColor = Brushes.Maroon;
                }
            }
        }

        /// <summary>
        /// Inits the Report config data for Count. and starttimestamp
        /// </summary>
        private void InitSession()
        {
            // Starts a fresh report with zero counters and both session dates set to now;
            // PrintActivityReport later moves the end date forward.
            _ActivityData = new ReportConfigData();
            _ActivityData.ScannerTotal = 0;
            _ActivityData.UpdateFailTotal = 0;
            _ActivityData.UpdateSuccessTotal = 0;
            _ActivityData.SessionStartDate = DateTime.Now;
            _ActivityData.SessionEndDate = DateTime.Now;
        }

        /// <summary>
        /// For a reference scanner that is not RSM2, shows the OldCradle dialog: Yes reboots and
        /// then opens the USBOPOS install dialog, No only reboots, and any other answer does
        /// neither. For an RSM2 reference scanner it reboots straight away.
        /// </summary>
        private void ucFindScannerSingleLoadProgress_Reboot()
        {
            if (_ScannerObject.IsRSM2 == false)
            {
                MessageDialog dlg = new MessageDialog();
                dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.OldCradle, null);
                dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dlg.ShowDialog();
                //Print the USBOPOS barcode. Also reboot if required.
                if (dlg.ActionType == GlobalEnumerations.MessageActionType.Yes)
                {
                    RebootAll();
                    PrintUSBOPOSBarcode();
                }
                else if (dlg.ActionType == GlobalEnumerations.MessageActionType.No)
                {
                    //Reboot if required.
                    RebootAll();
                }
            }
            else
            {
                //Reboot if required.
                RebootAll();
            } 
        }

        /// <summary>
        /// Reboots rows that had a load started (a load sets IsFresh to false) and that are not
        /// selected in the data view. Setting IsFresh back to true means a second call skips them.
        /// The reboot requests are sent only after the scan of the list has finished.
        /// </summary>
        private void RebootAll()
        {
            List<RSMScanner> rebootList = new List<RSMScanner>();
            for (int i = 0; i < FindScannerDataBINDER.OnlineScannerList.Count; i++)
            {
                if (FindScannerDataBINDER.OnlineScannerList[i].IsFresh == false && (ApplicationManager.GetManager().IsSelectedInDataView(FindScannerDataBINDER.OnlineScannerList[i]) == false))
                {
                    rebootList.Add(FindScannerDataBINDER.OnlineScannerList[i].Scanner);
                    FindScannerDataBINDER.OnlineScannerList[i].IsFresh = true;
                    RecordActivity(ZalvoFenRes.Rebooted, FindScannerDataBINDER.OnlineScannerList[i].Scanner.Clone());
                }
            }


            foreach (RSMScanner scanner in rebootList)
            {
                ApplicationManager.GetManager().RSMControl.RebootDevice(scanner);
            }
            
        }

        /// <summary>
        /// The scanner built from the serial number and model serves only as a lookup key for
        /// RemoveScanner. The Reset and Set around the removal make ScannerFound and ScannerLost
        /// wait while the row is removed.
        /// </summary>
        void FindScannerDataBINDER_ScanerRebootTimeout(string SerailNumber, string Model)
        {
            RSMScanner m_rsmscanner = new RSMScanner(SerailNumber, Model, null);
            autoEvent.Reset();
            FindScannerDataBINDER.RemoveScanner(m_rsmscanner);
            autoEvent.Set();
            m_rsmscanner = null;
        }
                
        /// <summary>
        /// Records the activities and adds them to a Report config data to show on the report dialog.
        /// </summary>
        /// <param name="activity"></param>
        private void RecordActivity(string activity, RSMScanner scanner)
        {
            scanner.TimeStamp = DateTime.Now.ToString("dd/MMM/yyyy HH:mm");
            scanner.DateTimeStamp = DateTime.Now;
            scanner.Activity = activity;

            if (activity.Equals(ZalvoFenRes.Discovered161))
            {
                bool found = false;
                // Walking backwards finds the most recent entry for the scanner, and the break
                // stops at that entry, so older entries never decide the outcome.
                for (int i = _ActivityData.ReportScanItem.Count - 1; i >= 0; i--)
                {
                    if ((_ActivityData.ReportScanItem[i] as RSMScanner).SerialNumber.Trim() == scanner.SerialNumber.Trim() && (_ActivityData.ReportScanItem[i] as RSMScanner).Model.Trim() == scanner.Model.Trim())
                    {
                        if ((_ActivityData.ReportScanItem[i] as RSMScanner).Activity == ZalvoFenRes.Disconnected207)
                        {
                            _ActivityData.ReportScanItem.Add(scanner);
                        }
                        found = true;
                        break;
                    }
                }
                if (found == false)
                {
                    _ActivityData.ReportScanItem.Add(scanner);
                }
            }
            else
            {
                _ActivityData.ReportScanItem.Add(scanner);
            }

        }

        /// <summary>
        /// Registers event handlers to listen RSM Scanner Events
        /// </summary>
        public void StartListner()
        {
            #region Arrival

            // Each call adds another subscription, so calls need to be paired with StopListners to
            // avoid handling the same event twice.
            ApplicationManager.GetManager().RSMControl.ConfigureScannersProgressChanged += new ConfigureScannersProgressChangedEventHandler(rsmCtrl_ConfigureScannersProgressChanged);

            ApplicationManager.GetManager().RSMControl.ConfigureScannersCompleted += new RSMAsyncCompletedEventHandler(rsmCtrl_ConfigureScannersCompleted);

            ApplicationManager.GetManager().RSMControl.ScannersLost += new RSMScannerDiscoveryEventHandler(ScannerLost);

            #endregion
        }

        /// <summary>
        /// Unregisters event handlers listening to RSM Scanner Events
        /// </summary>
        public  void StopListners()
        {

            #region Arrival
            // A newly created delegate for the same instance method compares equal to the
            // subscribed one, so these removals detach the existing handlers. The arrival handler
            // is removed here as well, even though StartListner does not add it.
            ApplicationManager.GetManager().RSMControl.ConfigureScannersProgressChanged -= new ConfigureScannersProgressChangedEventHandler(rsmCtrl_ConfigureScannersProgressChanged);
            ApplicationManager.GetManager().RSMControl.ConfigureScannersCompleted -= new RSMAsyncCompletedEventHandler(rsmCtrl_ConfigureScannersCompleted);
            ApplicationManager.GetManager().RSMControl.ScannersFound -= new RSMScannerDiscoveryEventHandler(ScannerFound);
            ApplicationManager.GetManager().RSMControl.ScannersLost -= new RSMScannerDiscoveryEventHandler(ScannerLost);
            #endregion
        }

        /// <summary>
        /// Stops arrival events from adding rows; SwitchUIToLoadingMode and
        /// ucFindScannerMultiButtonBar_Cancel call it.
        /// </summary>
        public void StopHotSwapListner()
        {
            ApplicationManager.GetManager().RSMControl.ScannersFound -= new RSMScannerDiscoveryEventHandler(ScannerFound);
        }

        /// <summary>
        /// Every call adds one more arrival subscription, so repeated calls without
        /// StopHotSwapListner in between would add each new scanner several times.
        /// </summary>
        public void StartHotSwapListner()
        {
            ApplicationManager.GetManager().RSMControl.ScannersFound += new RSMScannerDiscoveryEventHandler(ScannerFound);
        }
      
        /// <summary>
        /// Event handler raised by the RSMControl for discovering a RSM scanner.
        /// </summary>
        public void ScannerFound(object sender, RSMScannerDiscoveryArgs e)
        {
            // Blocks until the shared event is signaled, which both waits out any list update in
            // progress and takes the signal. The Set at the end hands the signal back.
            RSMScanner[] scanners = e.Scanners;
            autoEvent.WaitOne();
            foreach (RSMScanner scanner in scanners)
            {
                // Unlike CreateBinder, this check does not call the compatibility test. It accepts
                // any scanner that is not in OPOS mode and whose latest plug-in name equals the
                // reference plug-in name.
                if (scanner.ScannerType != GlobalEnumerations.ScannerCommunicationMode.OPOS && scanner.LatestPlugIn.PluginName == _ScannerObject.Plugin.PluginName)
                {
                    FindScannerDataBINDER.AddScanner(scanner);
                    RecordActivity(ZalvoFenRes.Discovered161, scanner.Clone());
                    _ActivityData.ScannerTotal += 1;
                }
            }
            autoEvent.Set();
        }

        /// <summary>
        /// Event handler raised by the RSMControl for a scanner that was lost.
        /// </summary>
        public void ScannerLost(object sender, RSMScannerDiscoveryArgs e)
        {
            // Uses the same wait and Set pattern as ScannerFound. Only the plug-in name is checked
            // here, so a lost OPOS scanner with a matching plug-in name is still recorded and
            // still decrements ScannerTotal.
            RSMScanner[] scanners = e.Scanners;
            autoEvent.WaitOne();
            foreach (RSMScanner scanner in scanners)
            {
                if (scanner.LatestPlugIn.PluginName == _ScannerObject.Plugin.PluginName)
                {
                    // During a load the row is kept, so the row indexes and UserState values used
                    // by the progress and completion handlers stay valid. The disconnect is still
                    // recorded.
                    if (_IsLoading == false)
                    {
                        FindScannerDataBINDER.RemoveScanner(scanner);
                    } 
                    RecordActivity(ZalvoFenRes.Disconnected207, scanner.Clone());
                    _ActivityData.ScannerTotal -= 1;
                }
            }
            autoEvent.Set();
        }

        /// <summary>
        /// Delegate type used by rsmCtrl_ConfigureScannersCompleted to run the next load through
        /// the dispatcher.
        /// </summary>
        delegate void OnLoadConfiguration();

        /// <summary>
        /// Load the configuration onto the next selected RSM scanner
        /// </summary>
        private void ucFindScannerMultiButtonBar_LoadConfiguration()
        {            
            try
            {
                autoEvent.Reset();
                for (int i = 0; i < FindScannerDataBINDER.OnlineScannerList.Count; i++)
                {
                    if (FindScannerDataBINDER.OnlineScannerList[i].IsSelected == true)
                    {
                        bool result;
                        // For a custom configuration (result true), each scanner gets its own
                        // confirmation dialog; otherwise the load starts without asking.
                        GlobalEnumerations.IOReturnCodes fileStatus = ApplicationManager.GetManager().IsCustomConfiguration(FileName, out result);
                        if (fileStatus == GlobalEnumerations.IOReturnCodes.Ok)
                        {
                            if (result == true)
                            {
                                MessageDialog dlg = new MessageDialog();
                                dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfigLoadConfirmation, FindScannerDataBINDER.OnlineScannerList[i]);
                                dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                dlg.ShowDialog();
                                if (dlg.ActionType == GlobalEnumerations.MessageActionType.Yes)
                                {
                                    // Called for every scanner that starts, so ActionStarted fires
                                    // and the arrival handler is detached once per scanner in the
                                    // batch.
                                    SwitchUIToLoadingMode();
                                    FindScannerDataBINDER.OnlineScannerList[i].IsFresh = false;
                                    FindScannerDataBINDER.OnlineScannerList[i].IsSelected = false;
                                    FindScannerDataBINDER.OnlineScannerList[i].ActionCompletePercentage = 0;
                                    FindScannerDataBINDER.OnlineScannerList[i].ShowActionProgress = Visibility.Visible;
                                    FindScannerDataBINDER.OnlineScannerList[i].ShowActionInfoPanel = Visibility.Visible;
                                    FindScannerDataBINDER.OnlineScannerList[i].ShowActionError = Visibility.Collapsed;
                                    // A new Guid ties the progress, completion and cancel calls
                                    // for this run to this row; the handlers find the row by
                                    // comparing UserState.
                                    FindScannerDataBINDER.OnlineScannerList[i].UserState = Guid.NewGuid();
                                    // CurrentIndex is the one-based position of the row just
                                    // started, not a count of loads. With three selected rows it
                                    // becomes 1, 2 and then 3, and the completion handler ends the
                                    // batch once it reaches BatchCount.
                                    FindScannerDataBINDER.CurrentIndex = i + 1;
                                    ApplicationManager.GetManager().RSMControl.ConfigureScannersAsync(FindScannerDataBINDER.OnlineScannerList[i].UserState, FindScannerDataBINDER.OnlineScannerList[i].Scanner, FileName);
                                    RecordActivity(ZalvoFenRes.LoadingConfiguration416, FindScannerDataBINDER.OnlineScannerList[i].Scanner.Clone());
                                }
                                else if (FindScannerDataBINDER.CurrentIndex > 0)
                                {
                                    FindScannerDataBINDER.ShowProgressButtons = Visibility.Visible;
                                    if (ActionCompleted != null)
                                    {
                                        ActionCompleted(false);
                                    }
                                }
                            }
                            else
                            {
                                SwitchUIToLoadingMode();
                                FindScannerDataBINDER.OnlineScannerList[i].IsFresh = false;
                                FindScannerDataBINDER.OnlineScannerList[i].IsSelected = false;
                                FindScannerDataBINDER.OnlineScannerList[i].ActionCompletePercentage = 0;
                                FindScannerDataBINDER.OnlineScannerList[i].ShowActionProgress = Visibility.Visible;
                                FindScannerDataBINDER.OnlineScannerList[i].ShowActionInfoPanel = Visibility.Visible;
                                FindScannerDataBINDER.OnlineScannerList[i].ShowActionError = Visibility.Collapsed;
                                FindScannerDataBINDER.OnlineScannerList[i].UserState = Guid.NewGuid();
                                FindScannerDataBINDER.CurrentIndex = i + 1;
                                ApplicationManager.GetManager().RSMControl.ConfigureScannersAsync(FindScannerDataBINDER.OnlineScannerList[i].UserState, FindScannerDataBINDER.OnlineScannerList[i].Scanner, FileName);
                                RecordActivity(ZalvoFenRes.LoadingConfiguration416, FindScannerDataBINDER.OnlineScannerList[i].Scanner.Clone());
                            }
                        }
                        else
                        {
                            // Both exits leave the loop after the first selected row, so at most
                            // one load starts per call.
                            break;
                        }                        
                        break;
                    }
                }
                autoEvent.Set();
            }
            catch (Exception)
            {
                // The signal is given back on failure too, so the discovery handlers do not wait
                // forever.
                autoEvent.Set();
                if (ActionCompleted != null)
                {
                    ActionCompleted(false);
                }
            }
        }

        /// <summary>
        /// Event handler for when a load configuration is completed.
        /// </summary>
        private void rsmCtrl_ConfigureScannersCompleted(object sender, RSMAsyncCompletedEventArgs e)
        {
            // Cancelled runs are ignored apart from the Reset and Set. An error ends the batch,
            // while success either finishes the batch or starts the next selected row.
            autoEvent.Reset();
            if (e.Cancelled == false)
            {
                if (e.Error != null)
                {
                    for (int i = 0; i < lvFindScannerMulti.Items.Count; i++)
                    {
                        if (FindScannerDataBINDER.OnlineScannerList[i].UserState == e.UserState)
                        {
                            ApplicationManager.GetManager().SetRSMScannerStateAsync(FindScannerDataBINDER.OnlineScannerList[i].Scanner, GlobalEnumerations.RSMScannerStates.DisplayingError, 500);
                            RecordActivity(ZalvoFenRes.UploadError184, FindScannerDataBINDER.OnlineScannerList[i].Scanner.Clone());
                            _ActivityData.UpdateFailTotal += 1;
                            FindScannerDataBINDER.OnlineScannerList[i].ShowActionError = Visibility.Visible;
                            FindScannerDataBINDER.ShowProgressButtons = Visibility.Visible;
                            FindScannerDataBINDER.ShowError = Visibility.Visible;
                            //We cancel the remaining from the batch because one scanner has failed to update correctly.
                            //Most likely some sort of Memory issue
                            for (int j = i + 1; j < FindScannerDataBINDER.OnlineScannerList.Count; j++)
                            {
                                if (FindScannerDataBINDER.OnlineScannerList[j].IsSelected == false)
                                {
                                    continue;
                                }
                                RecordActivity(ZalvoFenRes.UploadError184, FindScannerDataBINDER.OnlineScannerList[j].Scanner.Clone());
                                _ActivityData.UpdateFailTotal += 1;
                                FindScannerDataBINDER.OnlineScannerList[j].ShowActionError = Visibility.Visible;
                                ApplicationManager.GetManager().RSMControl.CancelAsync(FindScannerDataBINDER.OnlineScannerList[j].UserState);
                            }
                            
                            if (ActionCompleted != null)
                            {
                                ActionCompleted(false);   
                            }                            
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < FindScannerDataBINDER.OnlineScannerList.Count; i++)
                    {
                        if (FindScannerDataBINDER.OnlineScannerList[i].UserState == e.UserState)
                        {
                            // The 500 passed here is forwarded unchanged; only the ResetToDefaults
                            // state is chosen by this code.
                            ApplicationManager.GetManager().SetRSMScannerStateAsync(FindScannerDataBINDER.OnlineScannerList[i].Scanner, GlobalEnumerations.RSMScannerStates.ResetToDefaults, 500);
                            RSMScanner tempScanner = FindScannerDataBINDER.OnlineScannerList[i].Scanner.Clone();
                            // The refresh works on a clone passed by ref. Only on success are
                            // ConfigName and IsRSM2 copied back onto the row's scanner.
                            RSMStatus rsmResult = ApplicationManager.GetManager().RefreshConfigName(ref tempScanner);
                            if (rsmResult == RSMStatus.Success)
                            {
                                FindScannerDataBINDER.OnlineScannerList[i].Scanner.ConfigName = tempScanner.ConfigName;
                                FindScannerDataBINDER.OnlineScannerList[i].Scanner.IsRSM2 = tempScanner.IsRSM2;
                            }
                            else
                            {
                                // If the refresh fails, a non-blank name gets " *" appended once:
                                // "Retail" becomes "Retail *", and a later failure leaves "Retail
                                // *" as it is. A blank name stays unchanged.
                                if (FindScannerDataBINDER.OnlineScannerList[i].Scanner.ConfigName.Trim().Length > 0 && FindScannerDataBINDER.OnlineScannerList[i].Scanner.ConfigName.EndsWith(" *") == false)
                                {
                                    FindScannerDataBINDER.OnlineScannerList[i].Scanner.ConfigName = FindScannerDataBINDER.OnlineScannerList[i].Scanner.ConfigName + " *";
                                }
                            }
                            RecordActivity(ZalvoFenRes.UploadComplete266, FindScannerDataBINDER.OnlineScannerList[i].Scanner.Clone());
                            _ActivityData.UpdateSuccessTotal += 1;
                        }
                    }
                    // Example: in a single-scanner load, BatchCount is 1 and CurrentIndex is at
                    // least 1 after the start, so the batch ends at once. With three rows,
                    // CurrentIndex 1 or 2 leads to the next load.
                    if (FindScannerDataBINDER.CurrentIndex >= FindScannerDataBINDER.BatchCount)
                    {
                        FindScannerDataBINDER.ProgressHeader = ZalvoFenRes.UploadComplete266 + ".";
                        FindScannerDataBINDER.ShowProgressButtons = Visibility.Visible;
                        if (ActionCompleted != null)
                        {
                            ActionCompleted(true);
                        }
                        
                    }
                    else
                    {
                        // Invoke at SystemIdle runs the next start on the UI thread once it is
                        // idle, and blocks this handler until that call has returned.
                        Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new OnLoadConfiguration(ucFindScannerMultiButtonBar_LoadConfiguration));
                    }
                }

            }
            autoEvent.Set();
            
        }

        /// <summary>
        /// Event handler for when load configuration progress changes
        /// </summary>
        private void rsmCtrl_ConfigureScannersProgressChanged(object sender, ConfigureScannersProgressChangedEventArgs e)
        {
            // Updates the matching row's percentage and the overall batch percentage. A failed
            // status is handled like a completion error: later selected rows are cancelled and
            // counted as failed, but here the progress buttons are hidden and ActionCompleted is
            // not raised.
            autoEvent.Reset();
            for (int i = 0; i < lvFindScannerMulti.Items.Count; i++)
            {
                if (FindScannerDataBINDER.OnlineScannerList[i].UserState == e.UserState)
                {
                    if (e.Status != RSMStatus.Success)
                    {
                        ApplicationManager.GetManager().SetRSMScannerStateAsync(FindScannerDataBINDER.OnlineScannerList[i].Scanner, GlobalEnumerations.RSMScannerStates.DisplayingError, 500);
                        RecordActivity(ZalvoFenRes.UploadError184, FindScannerDataBINDER.OnlineScannerList[i].Scanner.Clone());
                        _ActivityData.UpdateFailTotal += 1;
                        FindScannerDataBINDER.OnlineScannerList[i].ShowActionError = Visibility.Visible;
                        FindScannerDataBINDER.ShowProgressButtons = Visibility.Collapsed;
                        FindScannerDataBINDER.ShowError = Visibility.Visible;
                        //We cancel the remaining from the batch because one scanner has failed to update correctly.
                        //Most likely some sort of Memory issue
                        for (int j = i + 1; j < FindScannerDataBINDER.OnlineScannerList.Count; j++)
                        {
                            if (FindScannerDataBINDER.OnlineScannerList[j].IsSelected == false)
                            {
                                continue;
                            }
                            RecordActivity(ZalvoFenRes.UploadError184, FindScannerDataBINDER.OnlineScannerList[j].Scanner.Clone());
                            _ActivityData.UpdateFailTotal += 1;
                            FindScannerDataBINDER.OnlineScannerList[j].ShowActionError = Visibility.Visible;
                            ApplicationManager.GetManager().RSMControl.CancelAsync(FindScannerDataBINDER.OnlineScannerList[j].UserState);
                        }

                    }
                    else
                    {
                        FindScannerDataBINDER.OnlineScannerList[i].ActionCompletePercentage = e.ProgressPercentage;
                    }

                    // A single-scanner batch copies the scanner's own percentage straight into the
                    // batch progress.
                    if(FindScannerDataBINDER.BatchCount == 1)
                    {
                        FindScannerDataBINDER.BatchProgress = e.ProgressPercentage;
                    }
                    else
                    {
                        // Every row in the list adds to the sum. Rows before the current one that
                        // show 0 count as 100, and the rest add their own percentage. Example:
                        // three rows with rows 0 and 1 at 100 and row 2 at 40 gives (100 + 100 +
                        // 40) / 3 = 80; the same result comes out if row 1 had never reported and
                        // still shows 0.
                        int completeSum = 0;
                        for(int k=0;k<FindScannerDataBINDER.OnlineScannerList.Count;k++)
                        {
                            if (k < i && FindScannerDataBINDER.OnlineScannerList[k].ActionCompletePercentage == 0)
                            {
                                completeSum = completeSum + 100;
                            }
                            else
                            {
                                completeSum = completeSum + FindScannerDataBINDER.OnlineScannerList[k].ActionCompletePercentage;   
                            }
                        }                        
                        FindScannerDataBINDER.BatchProgress = (double)completeSum / FindScannerDataBINDER.BatchCount;
                    }
                }
            }
            autoEvent.Set();
        }

        /// <summary>
        /// Sets the mode for scanner selection i.e. Load Firmware or Config
        /// </summary>
        public void SetScannerAction(GlobalEnumerations.FindScannerMode Mode)
        {
            // Requires CreateBinder to have run. FindFirmware shows the firmware button, and every
            // other mode shows the configuration button.
            ScannerAction = Mode;
            #region Mode based on load firmware or configure
            if (Mode == GlobalEnumerations.FindScannerMode.FindFirmware)
            {
                FindScannerDataBINDER.ShowFirmwareButton = Visibility.Visible;
                FindScannerDataBINDER.ShowConfigurationButton = Visibility.Collapsed;
            }
            else
            {
                FindScannerDataBINDER.ShowFirmwareButton = Visibility.Collapsed;
                FindScannerDataBINDER.ShowConfigurationButton = Visibility.Visible;
            }
            #endregion
        }

        /// <summary>
        /// Sets the list of scanners. The caller can call ApplicationManager and get the scanner list. We need to get a list of
        /// rsm scanners, so we don't call the application manager from within to eliminate cross dependency on ApplicationManager
        /// </summary>
        /// <param name="Scanners"></param>
        public void SetScannerList(List<RSMScanner> Scanners)
        {
            // Keeps the caller's list reference, not a copy, so later changes the caller makes to
            // that list are seen by GetRootScanner and NGFindScanner_FlashBeep. Must be called
            // before CreateBinder.
            ScannerList = Scanners;
        }

        /// <summary>
        /// Sets the context in which the user is opening this control. The same control is shared between different work flows.
        /// </summary>
        /// <param name="context">The context of work flow</param>
        public void SetScannerContext(GlobalEnumerations.ScannerContext context)
        {
            Context = context;
        }
        /// <summary>
        /// Sets the scanner for which we need to check the compatibility of RSM scanners. Only compatible RSM scanners should be shown to the user.
        /// </summary>
        /// <param name="scanner"></param>
        public void SetScanner(Scanner scanner)
        {
            // Must be called before CreateBinder, which reads ConfigName. Most handlers read it
            // later without a null check; only SwitchUIToListMode checks it for null.
            _ScannerObject = scanner;
        }

        #region Event Handlers

        private void mniRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (Refresh != null)
            {
                Refresh();
            }
        }

        /// <summary>
        /// Switches UI from show mode to loading mode
        /// </summary>
        private void SwitchUIToLoadingMode()
        {
            // Hides the list, help text, info and warning messages and the refresh menu, and shows
            // the progress control. _IsLoading stays true after the batch, until CreateBinder
            // resets it.
            _IsLoading = true;
            if (ActionStarted != null)
            {
                ActionStarted();
            }
            StopHotSwapListner();            
            svScannerList.Visibility = Visibility.Hidden;
            tbkHelpText.Visibility = Visibility.Hidden;
            gdInfoMessage.Visibility = Visibility.Hidden;
            gdWarningMessage.Visibility = Visibility.Hidden;
            mnRefreshMenu.Visibility = Visibility.Hidden;
            ucFindScannerSingleLoadProgress.Visibility = Visibility.Visible;
            btnLoadToScanners.IsEnabled = false;
        }

        /// <summary>
        /// ChangeToLifeListMode
        /// </summary>
        public void SwitchUIToListMode()
        {
            // Re-attaches the arrival handler and restores the list view. The info message appears
            // only when the reference scanner has at least one supported programming barcode type.
            // The older-firmware warning is hidden even if older rows remain, and _IsLoading is
            // not cleared here.
            StartHotSwapListner();
            svScannerList.Visibility = Visibility.Visible;
            tbkHelpText.Visibility = Visibility.Visible;
            mnRefreshMenu.Visibility = Visibility.Visible;
            if (_ScannerObject != null && _ScannerObject.SupportedProgrammingBarcodeTypes != null && _ScannerObject.SupportedProgrammingBarcodeTypes.Count > 0)
            {
                gdInfoMessage.Visibility = Visibility.Visible;
            }
            else
            {
                gdInfoMessage.Visibility = Visibility.Hidden;
            }
            
            gdWarningMessage.Visibility = Visibility.Hidden;
            ucFindScannerSingleLoadProgress.Visibility = Visibility.Hidden;
            btnLoadToScanners.IsEnabled = true;
        }

        #region View Report Buttons

        /// <summary>
        /// Prints the report containing all the activities performed by the user in the current session.
        /// </summary>
        public void PrintActivityReport()
        {
            // The end date is moved to now on every print, so each report covers the time from
            // InitSession up to that print.
            ConfigPopupDialog reportPrint = new ConfigPopupDialog();
            _ActivityData.SessionEndDate = DateTime.Now;
            reportPrint.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            reportPrint.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.RSActivity, _ActivityData);
            reportPrint.ShowDialog();
        }

        #endregion

        #endregion

        /// <summary>
        /// btnLoadToScanners_Click replaces a path that does not exist with a freshly saved
        /// configuration; Scanner_Click uses the path without checking it.
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>
        /// Scanner_Click
        /// Scanner button selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Scanner_Click(object sender, RoutedEventArgs e)
        {
            // Loads the configuration onto the single scanner behind the clicked button, whose Tag
            // holds the row. A child row is checked through its root scanner and a root row is
            // checked directly; if that scanner is selected in the data or stats view, a dialog is
            // shown and nothing is loaded.
            Button btn = sender as Button;
            if (btn != null)
            {
                ScannerEx scanner = btn.Tag as ScannerEx;
                if (scanner != null)
                {
                    if (scanner.ParentScannerID > 0)
                    {
                        if (ApplicationManager.GetManager().IsSelectedInDataView(GetRootScanner(btn.Tag as ScannerEx)) || ApplicationManager.GetManager().IsSelectedInStatsView(GetRootScanner(btn.Tag as ScannerEx)))
                        {
                            MessageDialog dlg = new MessageDialog();
                            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SelectedScanner_Desc, (ScannerEx)(btn.Tag as ScannerEx));
                            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            dlg.ShowDialog();
                            return;
                        }
                    }
                    else if (scanner.ParentScannerID <= 0)
                    {
                        if (ApplicationManager.GetManager().IsSelectedInDataView(btn.Tag as ScannerEx) || ApplicationManager.GetManager().IsSelectedInStatsView(btn.Tag as ScannerEx))
                        {
                            MessageDialog dlg = new MessageDialog();
                            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SelectedScanner_Desc, (ScannerEx)(btn.Tag as ScannerEx));
                            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            dlg.ShowDialog();
                            return;
                        }
                    }
                    // Every row matching the serial number and model is selected, and all other
                    // rows are cleared. If two rows share both values, only the first is started,
                    // and with BatchCount 1 the batch ends after it.
                    FindScannerDataBINDER.CurrentIndex = 0;
                    for (int i = 0; i < FindScannerDataBINDER.OnlineScannerList.Count; i++)
                    {
                        if (FindScannerDataBINDER.OnlineScannerList[i].SerialNumber == scanner.SerialNumber && FindScannerDataBINDER.OnlineScannerList[i].Model == scanner.Model)
                        {
                            FindScannerDataBINDER.OnlineScannerList[i].IsFresh = false;
                            FindScannerDataBINDER.OnlineScannerList[i].IsSelected = true;
                        }
                        else
                        {
                            FindScannerDataBINDER.OnlineScannerList[i].IsSelected = false;
                        }
                    }
                    FindScannerDataBINDER.BatchProgress = 0;
                    FindScannerDataBINDER.BatchCount = 1;
                    FindScannerDataBINDER.FileName = FileName;
                    FindScannerDataBINDER.Mode = GlobalEnumerations.FindScannerMode.FindConfiguration;
                    ucFindScannerMultiButtonBar_LoadConfiguration();
                }
            }
        }

        /// <summary>
        /// Follows the ParentScannerID chain through ScannerList by Id, wrapping each parent in a
        /// new ScannerEx that has empty text fields. Example: a row with parent 7, where Id 7 has
        /// parent 3 and Id 3 has parent 0, returns a wrapper around the scanner with Id 3. It
        /// returns null when a parent Id is not in ScannerList or any step throws.
        /// </summary>
        private ScannerEx GetRootScanner(ScannerEx SelectedScanner)
        {
            try
            {
                if (SelectedScanner.ParentScannerID <= 0)
                {
                    return SelectedScanner;
                }
                else
                {
                    foreach (RSMScanner scanner in ScannerList)
                    {
                        if (scanner.Id == SelectedScanner.ParentScannerID)
                        {
                            if (scanner.ParentScannerID <= 0)
                            {
                                ScannerEx parent = new ScannerEx(scanner.Id, scanner.Model, "", "", scanner.SerialNumber, "", scanner.Firmware, false);
                                parent.Scanner = scanner;
                                return parent;
                            }
                            else
                            {
                                ScannerEx child = new ScannerEx(scanner.Id, scanner.Model, "", "", scanner.SerialNumber, "", scanner.Firmware, false);
                                child.Scanner = scanner;
                                return GetRootScanner(child);
                            }
                        }
                    }
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads onto every row. If the configuration file does not exist, the reference scanner's
        /// configuration is saved first and the returned path is used. An empty list does nothing.
        /// </summary>
        private void btnLoadToScanners_Click(object sender, RoutedEventArgs e)
        {
            if (File.Exists(FileName) == false)
            {
                FileName = ApplicationManager.GetManager().SaveScannerConfiguration(_ScannerObject);         
            }

            if (FindScannerDataBINDER.OnlineScannerList.Count > 0)
            {
                // With exactly one row, the same root-scanner check runs before the loop; in the
                // child case the dialog names the row itself rather than its root.
                if (FindScannerDataBINDER.OnlineScannerList.Count == 1)
                {
                    if (FindScannerDataBINDER.OnlineScannerList[0].ParentScannerID <= 0)
                    {
                        if (ApplicationManager.GetManager().IsSelectedInDataView(FindScannerDataBINDER.OnlineScannerList[0]) || ApplicationManager.GetManager().IsSelectedInStatsView(FindScannerDataBINDER.OnlineScannerList[0]))
                        {
                            MessageDialog dlg = new MessageDialog();
                            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SelectedScanner_Desc, (ScannerEx)(FindScannerDataBINDER.OnlineScannerList[0]));
                            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            dlg.ShowDialog();
                            return;
                        }
                    }
                    else
                    {
                        if (ApplicationManager.GetManager().IsSelectedInDataView(GetRootScanner(FindScannerDataBINDER.OnlineScannerList[0])) || ApplicationManager.GetManager().IsSelectedInStatsView(GetRootScanner(FindScannerDataBINDER.OnlineScannerList[0])))
                        {
                            MessageDialog dlg = new MessageDialog();
                            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SelectedScanner_Desc, (ScannerEx)(FindScannerDataBINDER.OnlineScannerList[0]));
                            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            dlg.ShowDialog();
                            return;
                        }
                    }
                }
                FindScannerDataBINDER.CurrentIndex = 0;
                // Rows are checked and selected in list order. A blocked row shows the dialog and
                // returns, leaving the rows before it selected but not started.
                for (int i = 0; i < FindScannerDataBINDER.OnlineScannerList.Count; i++)
                {
                    if (FindScannerDataBINDER.OnlineScannerList[i].ParentScannerID <= 0)
                    {
                        if (ApplicationManager.GetManager().IsSelectedInDataView(FindScannerDataBINDER.OnlineScannerList[i]) || ApplicationManager.GetManager().IsSelectedInStatsView(FindScannerDataBINDER.OnlineScannerList[i]))
                        {
                            MessageDialog dlg = new MessageDialog();
                            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SelectedScanner_Desc, (ScannerEx)(FindScannerDataBINDER.OnlineScannerList[i]));
                            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            dlg.ShowDialog();
                            return;
                        }
                        FindScannerDataBINDER.OnlineScannerList[i].IsSelected = true;
                    }
                    else
                    {
                        if (ApplicationManager.GetManager().IsSelectedInDataView(GetRootScanner(FindScannerDataBINDER.OnlineScannerList[i])) || ApplicationManager.GetManager().IsSelectedInStatsView(GetRootScanner(FindScannerDataBINDER.OnlineScannerList[i])))
                        {
                            MessageDialog dlg = new MessageDialog();
                            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SelectedScanner_Desc, (ScannerEx)(FindScannerDataBINDER.OnlineScannerList[i]));
                            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            dlg.ShowDialog();
                            return;
                        }
                        FindScannerDataBINDER.OnlineScannerList[i].IsSelected = true;
                    }
                }
                // Every row is selected at this point, so BatchCount equals the row count and the
                // completion handler keeps starting rows until CurrentIndex reaches it.
                FindScannerDataBINDER.BatchCount = FindScannerDataBINDER.OnlineScannerList.Count;
                FindScannerDataBINDER.BatchProgress = 0;
                FindScannerDataBINDER.FileName = FileName;
                FindScannerDataBINDER.Mode = GlobalEnumerations.FindScannerMode.FindConfiguration;
                ucFindScannerMultiButtonBar_LoadConfiguration();
            }
        }

        /// <summary>
        /// Cancels the operation and DIALOG exits with a Cancel result.
        /// </summary>
        public  void ucFindScannerMultiButtonBar_Cancel()
        {
            // Detaches arrivals, requests cancellation for every row that has a UserState, then
            // raises the routed Cancel event for the hosting window.
            StopHotSwapListner();
            for (int i = 0; i < FindScannerDataBINDER.OnlineScannerList.Count; i++)
            {
                if (FindScannerDataBINDER.OnlineScannerList[i].UserState != null)
                {
                    ApplicationManager.GetManager().RSMControl.CancelAsync(FindScannerDataBINDER.OnlineScannerList[i].UserState);
                }
            }

            RaiseNGFindScannerRoutedEvent(GlobalEnumerations.FindScannerAction.Cancel);
        }

        /// <summary>
        /// RowIndex indexes OnlineScannerList, not the sorted view. The Reset and Set make the
        /// discovery handlers wait while the row is flagged and its run is cancelled.
        /// </summary>
        private void ucFindScannerMultiListView_CancelUpdateFirmware(int RowIndex)
        {
            autoEvent.Reset();
            FindScannerDataBINDER.OnlineScannerList[RowIndex].IsRebooting = true;
            ApplicationManager.GetManager().RSMControl.CancelAsync(FindScannerDataBINDER.OnlineScannerList[RowIndex].UserState);
            autoEvent.Set();
        }

        private void NGFindaScanner_PrintBarcode(object sender, MouseButtonEventArgs e)
        {
            PrintUSBOPOSBarcode();
        }

        private void PrintUSBOPOSBarcode()
        {
            // Opens the InstallUSBOPOS report dialog with an empty string as its data, owned by
            // the main window.
            ConfigPopupDialog configPopupDialog = new ConfigPopupDialog() { Owner = ApplicationManager.GetManager().MainWindowObject as Window};
            configPopupDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.InstallUSBOPOS, "");
            configPopupDialog.ShowDialog();
        }

        private void NGFindaScanner_CheckForUpdatesInfo(object sender, MouseButtonEventArgs e)
        {
            // Only shows the resource message and does nothing else.
            MessageBox.Show(ZalvoFenRes.FutureImplementation_Message485);
        }        

        /// <summary>
        /// Raise a routed event to indicate user has either accepted or cancelled the install firmware workflow.
        /// The calling window will need to subscribe to the event in order to handle the event appropriately.
        /// </summary>
        /// <param name="ScannerAction">The action indicating the user selection.</param>
        private void RaiseNGFindScannerRoutedEvent(GlobalEnumerations.FindScannerAction ScannerAction)
        {            
            // Raised from this control with the chosen action, so that an ancestor subscribed to
            // NGFindScannerRoutedEvent can react to it.
            NGFindScannerRoutedEventArgs args = new NGFindScannerRoutedEventArgs();
            args.FindScannerAction = ScannerAction;
            args.RoutedEvent = NGFindScannerRoutedEvents.NGFindScannerRoutedEvent;
            base.RaiseEvent(args);
        }      

        /// <summary>
        /// Flash and Beep
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NGFindScanner_FlashBeep(object sender, MouseButtonEventArgs e)
        {
            // Flashes the first ScannerList entry that matches the clicked row's serial number and
            // model. A row added later by ScannerFound is not in ScannerList, so clicking it does
            // nothing.
            Image img = sender as Image;
            if (img != null)
            {
                ScannerEx scanner = img.Tag as ScannerEx;
                if (scanner != null)
                {
                    for (int i = 0; i < ScannerList.Count; i++)
                    {
                        if (scanner.SerialNumber.Equals(ScannerList[i].SerialNumber) && scanner.Model.Equals(ScannerList[i].Model))
                        {
                            ApplicationManager.GetManager().SetRSMScannerStateAsync(ScannerList[i],GlobalEnumerations.RSMScannerStates.Flashing);
                            break;
                        }
                    }
                }
            }
        }
    }
}
