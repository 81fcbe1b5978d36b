using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Threading;
using System.Collections.Specialized;

using ZalvoFen;
using MeltaLor;
using DorriLia;
using NGScannerCommunication;

using NGStatisticsView.Properties;




namespace NGStatisticsView
{
    public partial class StatisticsViewScannerList : UserControl
    {
        //Private props
        Guid tabGUID = Guid.Empty; //Unique IF of the tab for GUID for associated TabItem
        private WaitAnimationDialog waitDialog;
        private BackgroundWorker WaitDialogWorker = new BackgroundWorker();
        private bool IsWaitDialogActive;


        private StatScanner StatSC = new StatScanner();

        private ScannerEx selectedScanner;

        private FindMultipleStatsScannerData scannerDataBINDER;

        private List<RSMScanner> scannerList = new List<RSMScanner>();
        private object syncObject = new object();
        private bool isInitialized;
        private DispatcherTimer timerGetParametersDispatch;

        //Public props
        public Scanner DOMScannerObj;
        public ApplicationManager DOMConfig;

        public bool StatsScannerOpened;

        //Delegates
        public delegate void RefreshRecentFileDelegate();
        public delegate void GoToDataViewContentTextDelegate(GlobalEnumerations.DataViewState state, object data, Scanner dom);
        public delegate void UpdateCommunicationModeDelegate(GlobalEnumerations.ScannerCommunicationMode mode);
        public delegate void ToggleMainProgressIndicatorDelegate(bool busy);
        public delegate void UpdateStatTabHeaderDelegate(string name);

        public Grid StatsMasterViewGrid;

        delegate void OnGetRSMScannerDelegate(ScannerEx arg);
        delegate void OnCreateBinderDelegate();
        delegate void OnUpdate();
        delegate void OnNoScannersFoundDelegate();
        delegate void OnUpdateScannerListDelegate();




        //Constructor
        public StatisticsViewScannerList()
        {
            InitializeComponent();

            GenerateEventHandlers();
            InitData();
        }

        #region Events

        public event GoToDataViewContentTextDelegate GoToDataViewContentText;
        public event UpdateStatTabHeaderDelegate StatTabNameChanged;
        public event RefreshRecentFileDelegate RefreshRecentFiles;

        #endregion

        #region Properties

        //********************************************************
        /// <summary>
        /// Get/Set tab instance GUID
        /// </summary>
        public Guid TabGUID
        {
            get { return tabGUID; }
            set { tabGUID = value; }
        }


        #endregion

        private void GenerateEventHandlers()
        {
            // Subscriptions go on the manager returned by GetManager, so this control stays
            // reachable and keeps receiving events until StopListner is called.
            StartListner();
            this.Loaded += new RoutedEventHandler(DataViewScannerList_Loaded);

            ucStatistics.Refresh += new StatisticsMainMenu.RefreshDelegate(ucStatistics_Refresh);
        }

        private void ucStatistics_Refresh()
        {
            GetLocalScanner_ActivateWaitDialog();
        }


        private void DataViewScannerList_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires again whenever the control is re-added to the visual tree, for example
            // on a tab switch. The flag limits the initial search to the first load.
            if (!isInitialized)
            {
                isInitialized = true;
                // InitData already ran in the constructor. The null check on scannerDataBINDER
                // inside it keeps the binder and binding from being created twice, and only the
                // menu items are hidden again.
                InitData();
                GetLocalScanner();
            }
        }

        /// <summary>
        /// Get local scanners 
        /// </summary>
        public void GetLocalScanner()
        {
            // The wait cursor is reset to Arrow by CreateBinder, NoScannersFound, or the
            // collection-changed handler when the list becomes empty.
            Mouse.OverrideCursor = Cursors.Wait;

            //Start Async call
            ApplicationManager.GetManager().RSMControl.GetLocalScannersAsync(Guid.NewGuid());
        }

        private void NoScannersFound()
        {
            scannerDataBINDER.RemoveAll();
            Mouse.OverrideCursor = Cursors.Arrow;
            if (IsWaitDialogActive)
            {
                waitDialog.Close();
                IsWaitDialogActive = false;
            }
        }

        #region Initialize Configure Data

        //Initialize all required data
        private void InitData()
        {
            ucStatistics.mniEmailFile.Visibility = Visibility.Hidden;
            ucStatistics.mniExport.Visibility = Visibility.Hidden;
            ucStatistics.mniPrintReport.Visibility = Visibility.Hidden;
            ucStatistics.mniSavetoPC.Visibility = Visibility.Hidden;



            //Call only once
            if (null == scannerDataBINDER)
            {
                //Get instance of BINDER with scanner data
                scannerDataBINDER = new FindMultipleStatsScannerData(StatsScannerList.Dispatcher);
                // This keeps the list grid visible as soon as an entry arrives, without waiting
                // for UpdateListVisibility. It never hides the grid; hiding is done by
                // CreateBinder and UpdateListVisibility.
                scannerDataBINDER.OnlineStatsScannerList.CollectionChanged += new NotifyCollectionChangedEventHandler(OnlineStatsScannerList_CollectionChanged);
                scannerDataBINDER.Context = GlobalEnumerations.ScannerContext.Stats;


                //Set scanner data as datacontext
                gdStatsViewScannerList.DataContext = scannerDataBINDER;

                //set item source
                Binding binding = new Binding();
                binding.Source = scannerDataBINDER.OnlineStatsScannerList;
                binding.Mode = BindingMode.OneWay;
                StatsScannerList.SetBinding(ListView.ItemsSourceProperty, binding);
                binding = null;
            }
        }


        void OnlineStatsScannerList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            // This runs for every add, remove and clear, including the clear at the start of
            // CreateBinder, which briefly resets the cursor.
            if (scannerDataBINDER.OnlineStatsScannerList.Count > 0)
            {
                gdList.Visibility = Visibility.Visible;
            }
            else
            {
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }


        #endregion

        #region Scanner Discovery

        /// <summary>
        /// This method updates the list of VISIBLE scanners with all available scanners in memory (scannerDataBINDER)
        /// </summary>
        public void UpdateListVisibility()
        {
            // This is marshalled from the discovery handlers, so it runs on the UI thread after
            // the binder changes.
            if (scannerDataBINDER.OnlineStatsScannerList.Count > 0)
            {
                gdList.Visibility = Visibility.Visible;
            }
            else
            {
                gdList.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// This method is updated by the scanner discovery trigger event. 
        /// This creates a whole new binder
        /// </summary>
        public void CreateBinder()
        {
            if (scannerList != null)
            {
                ApplicationManager appManager = ApplicationManager.GetManager();
                //Clear scanner list on DataView UserControl scannerDataBINDER
                scannerDataBINDER.OnlineStatsScannerList.Clear();

                {
                    for (int ii = 0; ii < scannerList.Count; ii++)
                    {
                        // Scanners with BluetoothState 3, or ones the manager reports as not
                        // supporting statistics, are never added. ScannerFound applies the same
                        // filter and also requires a communication mode other than NONE.
                        if (scannerList[ii].BluetoothState != 3
                            && appManager.ScannerSupportStatistics(scannerList[ii]))
                        {
                            scannerDataBINDER.AddScanner(scannerList[ii]);
                        }
                    }
                    //Cleanup the scanner list.
                    ValidateRefresh(scannerList);

                    if (scannerDataBINDER.OnlineStatsScannerList.Count == 0)
                    {
                        gdList.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        gdList.Visibility = Visibility.Visible;
                    }
                }
            }

            if (scannerDataBINDER.OnlineStatsScannerList.Count > 0)
            {
                // Catch a tiny edge case where a single scanner is found and then lost, the callback to clear the scanners will 
                // be invoked after a second scanner has been discovered, this ensures that the first scanner is selected.
                scannerDataBINDER.OnlineSelectedIndex = 0;
            }
            Mouse.OverrideCursor = Cursors.Arrow;

            // This closes the wait dialog whose ShowDialog call in
            // GetLocalScanner_ActivateWaitDialog blocks the Refresh handler. The dialog is closed
            // here after a rebuild, or in NoScannersFound when the search does not complete OK.
            if (IsWaitDialogActive)
            {
                waitDialog.Close();
                IsWaitDialogActive = false;
            }
        }

        /// <summary>
        /// Checks if a scanner is online
        /// </summary>
        /// <param name="model">model</param>
        /// <param name="serial">serial</param>
        /// <returns></returns>
        bool IsScannerOnline(string model, string serial)
        {
            for (int i = 0; i < scannerDataBINDER.OnlineStatsScannerList.Count; i++)
            {
                // This matches on serial number and model after trimming both sides. A null serial
                // or model on either side throws instead of returning false.
                if (scannerDataBINDER.OnlineStatsScannerList[i].Scanner.SerialNumber.Trim().Equals(serial.Trim()) && 
                    scannerDataBINDER.OnlineStatsScannerList[i].Scanner.Model.Trim().Equals(model.Trim()))
                {
                    return true;    //scanner is found
                }
            }
            return false;
        }

        /// <summary>
        /// This method is used to clean up the left over visible scanners in DSL that is no longer online.
        /// if you see actual scanners in your VIEW that are the wrong model, then there is a actual scanner problem and NOT a 
        /// runtime scanner problem.  THE VIEW IS OK.
        /// </summary>
        /// <param name="scanners">Visible list of scanners</param>
        void ValidateRefresh(List<RSMScanner> scanners)
        {
            if (null != scanners)
            {
                // With an empty incoming list, nothing is removed, so an empty discovery result
                // never clears the view through this path.
                if (scanners.Count > 0 && scannerDataBINDER.OnlineStatsScannerList.Count > 0)
                {
                    // Removals are collected first and applied afterwards. Removing items inside
                    // the loop would shift the indexes of the list being walked and skip entries.
                    // The array is sized to the list count because at most every entry can be
                    // missing, and j counts the filled slots.
                    RSMScanner[] cleanupScanners = new RSMScanner[scannerDataBINDER.OnlineStatsScannerList.Count];
                    int j = 0;
                    for (int i = 0; i < scannerDataBINDER.OnlineStatsScannerList.Count; i++ )
                    {
                        bool foundScanner = false;
                        for (int f = 0; f < scanners.Count; f++)
                        {
                            // A scanner counts as still present only when both its serial number
                            // and model match, ignoring leading and trailing whitespace. For
                            // example, "123 " with "X1" matches "123" with "X1".
                            if (scanners[f].SerialNumber.Trim() == scannerDataBINDER.OnlineStatsScannerList[i].SerialNumber.Trim() &&
                                scanners[f].Model.Trim() == scannerDataBINDER.OnlineStatsScannerList[i].Model.Trim())
                            {
                                foundScanner = true;
                            }
                        }
                        if(!foundScanner)
                        {
                            cleanupScanners[j] = scannerDataBINDER.OnlineStatsScannerList[i].Scanner;
                            j++;
                        }
                    }
                    for (int cleanup = 0; cleanup < j; cleanup++)
                    {
                        scannerDataBINDER.RemoveScanner(cleanupScanners[cleanup]);
                    }
                }
            }
        }

        /// <summary>
        /// Remove Scanner
        /// </summary>
        /// <param name="scanner"></param>
        public void RemoveScannerItem(RSMScanner scanner)
        {
            scannerDataBINDER.RemoveScanner(scanner);
        }

        #endregion

        #region Listner

        /// <summary>
        /// Start listner
        /// </summary>
        public void StartListner()
        {
            //Listen to scanner discovery events
            ApplicationManager.GetManager().RSMControl.GetLocalScannersProgressChanged += RSMControl_GetLocalScannersProgressChanged;
            ApplicationManager.GetManager().RSMControl.GetLocalScannersCompleted += RSMControl_GetLocalScannersCompleted;
            ApplicationManager.GetManager().RSMControl.ScannersFound += ScannerFound;
            ApplicationManager.GetManager().RSMControl.ScannersLost += ScannerLost;
        }

        /// <summary>
        /// Pause listner
        /// </summary>
        public void StopListner()
        {
            ApplicationManager.GetManager().RSMControl.GetLocalScannersProgressChanged -= RSMControl_GetLocalScannersProgressChanged;
            ApplicationManager.GetManager().RSMControl.GetLocalScannersCompleted -= RSMControl_GetLocalScannersCompleted;
            ApplicationManager.GetManager().RSMControl.ScannersFound -= ScannerFound;
            ApplicationManager.GetManager().RSMControl.ScannersLost -= ScannerLost;
        }

        private void RSMControl_GetLocalScannersCompleted(object sender, RSMAsyncCompletedEventArgs e)
        {
            lock (syncObject)
            {
                if (e.Status != RSMStatus.OK)
                {
                    // Discovery callbacks arrive off the UI thread. Invoke blocks this thread,
                    // with syncObject held, until the UI thread goes idle and NoScannersFound has
                    // run. Any status other than OK clears the list.
                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnNoScannersFoundDelegate(NoScannersFound));
                }
            }
        }

        private void RSMControl_GetLocalScannersProgressChanged(object sender, GetScannersProgressChangedEventArgs e)
        {
            lock (syncObject)
            {
                // The list is replaced with the reference from the event, not copied. CreateBinder
                // reads it later on the UI thread, so taking the lock here keeps this assignment
                // and the rebuild it triggers together.
                scannerList = e.Scanners;
                // The rebuild runs at SystemIdle priority, after pending input and rendering. The
                // calling thread waits until the rebuild has finished.
                this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnCreateBinderDelegate(CreateBinder));
            }
        }

        /// <summary>
        /// Scanner Discovery
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ScannerFound(object sender, RSMScannerDiscoveryArgs e)
        {
            ApplicationManager mgr = ApplicationManager.GetManager();

            {
                foreach (RSMScanner scanner in e.Scanners)
                {
                    if (scanner.ScannerType != GlobalEnumerations.ScannerCommunicationMode.NONE
                        && mgr.ScannerSupportStatistics(scanner) && scanner.BluetoothState != 3)
                    {
                        // This runs on the thread that raised ScannersFound and without
                        // syncObject. The binder was built with the list's dispatcher in InitData.
                        scannerDataBINDER.AddScanner(scanner);
                    }
                }

                // Cuase the list to be selected always and default to the first item after scanner are found
                if (scannerDataBINDER.OnlineSelectedIndex == -1)
                {
                    scannerDataBINDER.OnlineSelectedIndex = 0;
                }
                
                this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnUpdateScannerListDelegate(UpdateListVisibility));

                //Need to call sleep since just above i trigger the REFRESH and that needs about 200ms to finish, when BT scanner are found REFRESH is in blocking mode
                System.Threading.Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Scanner Lost
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ScannerLost(object sender, RSMScannerDiscoveryArgs e)
        {
            RSMScanner[] scannersLost = e.Scanners;

            lock (syncObject)
            {
                foreach(RSMScanner scanner in scannersLost)
                {
                    // Removal happens under the same lock as the progress handler, so a loss
                    // cannot interleave with a list replacement.
                    scannerDataBINDER.RemoveScanner(scanner);

                }
                this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnUpdateScannerListDelegate(UpdateListVisibility));
            }
        }

        /// <summary>
        /// Activate scanner item progress
        /// </summary>
        /// <param name="index">Scanner item index</param>
        /// <param name="busy">busy mode</param>
        private void SetScannerItemState(int index, bool busy)
        {
            if (busy)
            {
                scannerDataBINDER.OnlineStatsScannerList[index].ShowActionProgress = System.Windows.Visibility.Visible;
                scannerDataBINDER.OnlineStatsScannerList[index].ShowActionInfoPanel = System.Windows.Visibility.Visible;
                scannerDataBINDER.OnlineStatsScannerList[index].ShowFlashBeepButton = System.Windows.Visibility.Hidden;


                Mouse.OverrideCursor = Cursors.Wait;
            }
            else
            {
                scannerDataBINDER.OnlineStatsScannerList[index].ShowActionProgress = System.Windows.Visibility.Hidden;
                scannerDataBINDER.OnlineStatsScannerList[index].ShowActionInfoPanel = System.Windows.Visibility.Hidden;
                scannerDataBINDER.OnlineStatsScannerList[index].ShowFlashBeepButton = System.Windows.Visibility.Visible;
            }
            scannerDataBINDER.OnlineStatsScannerList[StatsScannerList.SelectedIndex].IsBusy = busy;
        }
        #endregion

        #region Load DOM

        /// <summary>
        /// Loads the DOM for the selected scanner and appends the DataView control to the tab item content.
        /// </summary>
        /// <param name="item">Scanner Item</param>
        private void LoadDOM(object item)
        {

            // Invoke runs synchronously, so the caller returns only after the whole load and any
            // error dialog have finished.
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
            {
                ScannerEx scannerInfo = item as ScannerEx;
                DOMScannerObj = ApplicationManager.GetManager().GetScanner(scannerInfo.Scanner);
                if (DOMScannerObj != null)
                {
                    // Each failing state resets the cursor before showing its modal dialog, so the
                    // dialog is not shown under a wait cursor.
                    if (DOMScannerObj.State == GlobalEnumerations.ScannerObjectStates.InvalidConfiguration)
                    {
                        Mouse.OverrideCursor = Cursors.Arrow;
                        ShowInvalidConfiguratinError(NGStatisticsViewRes.UsbConnectedScanner + scannerInfo.Scanner.SerialNumber);
                    }
                    else if (DOMScannerObj.State == GlobalEnumerations.ScannerObjectStates.NoPluginAvailable)
                    {
                        Mouse.OverrideCursor = Cursors.Arrow;
                        ShowConfigurationPluginNotFoundError(NGStatisticsViewRes.UsbConnectedScanner + scannerInfo.Scanner.SerialNumber);
                    }
                    else if (DOMScannerObj.State == GlobalEnumerations.ScannerObjectStates.CommunicationErrorReadingData ||
                        DOMScannerObj.State == GlobalEnumerations.ScannerObjectStates.CommunicationError)
                    {
                        Mouse.OverrideCursor = Cursors.Arrow;
                        ShowConfigurationReadError();
                    }
                    else
                    {
                        //Load DOM in runtime mode (does NOT read configuration from storage)
                        ApplicationManager.GetManager().GetImageSettingsOnly(DOMScannerObj);
                        ApplicationManager.GetManager().SetStatsViewSelectedScanner(selectedScanner);

                        // Only the success path notifies the host. The handler must be attached or
                        // this call throws.
                        GoToDataViewContentText(GlobalEnumerations.DataViewState.Content, scannerInfo, DOMScannerObj);
                    }
                }
                //Set progress visibility to hidden to indicate 
                if (StatsScannerList.SelectedIndex >= 0)
                {
                    scannerDataBINDER.OnlineStatsScannerList[StatsScannerList.SelectedIndex].ShowActionProgress = System.Windows.Visibility.Hidden;
                    scannerDataBINDER.OnlineStatsScannerList[StatsScannerList.SelectedIndex].ShowActionInfoPanel = System.Windows.Visibility.Hidden;
                    scannerDataBINDER.OnlineStatsScannerList[StatsScannerList.SelectedIndex].ShowFlashBeepButton = System.Windows.Visibility.Visible;
                    scannerDataBINDER.OnlineStatsScannerList[StatsScannerList.SelectedIndex].IsBusy = false;
                }
                Mouse.OverrideCursor = Cursors.Arrow;
            }));
        }

        /// <summary>
        ///     Show an error message that lets the user know that no configuration 
        ///     file was found for the scanner connected to the serial port
        /// </summary>
        private void ShowInvalidConfiguratinError(string fileName)
        {
            string[] splitString;
            string AreaNavigated = string.Empty;

            //pull out the xml file name from the file path passed in.
            splitString = fileName.Split('\\');
            if (splitString.Length > 0)
            {
                AreaNavigated = splitString[splitString.Length - 1];
            }

            MessageDialog msg = new MessageDialog();
            msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DataViewInvalidConfigurationFile, AreaNavigated);
            msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msg.ShowDialog();
        }

        /// <summary>
        ///     Show an error message that lets the user know that no configuration 
        ///     file was found for the scanner connected to the serial port
        /// </summary>
        private void ShowConfigurationPluginNotFoundError(string fileName)
        {
            string[] splitString;
            string AreaNavigated = string.Empty;

            //pull out the xml file name from the file path passed in.
            splitString = fileName.Split('\\');
            if (splitString.Length > 0)
            {
                AreaNavigated = splitString[splitString.Length - 1];
            }

            MessageDialog msg = new MessageDialog();
            msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DataViewPluginTypeUnknown, AreaNavigated);
            msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msg.ShowDialog();
        }

        /// <summary>
        ///     Show an error message that lets the user know that something sat up during the configuration read
        /// </summary>
        private void ShowConfigurationReadError()
        {
            MessageDialog msg = new MessageDialog();
            msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfigReadError);
            msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msg.ShowDialog();
        }

        /// <summary>
        ///     Show an error message that lets the user know that no plugin is available for the currently connected scanner.
        ///     
        ///     Passing a null ID for the ScannerPlugInIDType will show a generic message that any plugin is unavailable
        ///     
        ///     Passing a uniqu ScannerPlugInIDType will show a specific model of scanner that no plugin is available for.
        /// </summary>
        private void ShowNoPlugInAvailable(RSMScanner scanner)
        {
            MessageDialog msg = new MessageDialog();
            msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DataViewNoPlugInAvailable, scanner);
            msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msg.ShowDialog();
        }

        #endregion


        //Events
        #region Selection Changed

        /// <summary>
        /// List view item selection changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StatsScannerList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // -1 means no selection. SelectedItem is then null, but the index is checked
            // explicitly.
            if (StatsScannerList.SelectedIndex == -1)
            {
                selectedScanner = null;
            }
            else
            {
                // A non-ScannerEx item yields null, which the timer tick treats as no selection.
                selectedScanner = StatsScannerList.SelectedItem as ScannerEx;
            }

            Mouse.OverrideCursor = Cursors.Arrow;
        }
        #endregion

        /// <summary>
        /// Open Reprint Barcode for a USB scanner wiithout a plugin
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintUSBBarcode_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog popup = new ConfigPopupDialog();
            popup.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            popup.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.ReprintOfflinePrintOut, "");
            popup.ShowDialog();
            popup = null;
        }

        /// <summary>
        /// This warning dialog is invoked if a bluetooth scanner is found during local scanner...
        /// </summary>
        private void ShowBluetoothScannerRestrictionWarning()
        {
            MessageDialog popup = new MessageDialog();
            popup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.BluetoothScannerFoundWarning);
            popup.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            popup.ShowDialog();
            popup = null;
        }

        /// <summary>
        /// This message is invoked if a scanner is doing a config of statistics
        /// </summary>
        private void ShowScannerBusyMessage()
        {
            MessageDialog popup = new MessageDialog();
            popup.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ScannerBusyMessage);
            popup.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            popup.ShowDialog();
            popup = null;
        }

        //Events
        #region Double Click

        /// <summary>
        /// Create MDI window for selected scanner
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StatsScannerList_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (StatsScannerList.SelectedIndex >= 0)
            {
                Mouse.OverrideCursor = Cursors.Wait;

                ScannerEx scannerInfo = StatsScannerList.SelectedItem as ScannerEx;
                RSMScanner rsmScanner = scannerInfo.Scanner;

                // The busy check applies only while the tab reported by IsDSLTabOpen is open.
                // Returning here leaves the wait cursor set above in place.
                if(ApplicationManager.GetManager().IsDSLTabOpen && ApplicationManager.GetManager().IsScannerBusy(scannerInfo.ID))
                {
                    ShowScannerBusyMessage();
                    return;
                }

                // This starting value is always overwritten by the call below.
                GlobalEnumerations.ScannerObjectStates returnState = 0;
                DOMConfig = ApplicationManager.GetManager();

                //Getting the stats data for the scanners
                returnState = DOMConfig.GetScannerStatistics(rsmScanner, out StatSC);
                DOMConfig.GetSupportedPlugin(rsmScanner);

                if (returnState == GlobalEnumerations.ScannerObjectStates.NoError)
                {
                    //Hide Scanner List
                    gdStatsViewScannerList.Visibility = System.Windows.Visibility.Hidden;

                    StatisticsMasterView StatsMainView = new StatisticsMasterView();
                    StatsMainView.RefreshRecentFiles += SC_RefreshRecentFiles;
                    StatsMainView.StatTabNameUpdated += SC_StatTabNameUpdated;
                    StatsMasterViewGrid = new Grid();
                    StatsMasterViewGrid.Children.Add(StatsMainView);
                    StatsViewMainGrid.Children.Add(StatsMasterViewGrid);
                    StatsScannerOpened = true;
                    // Handlers are attached before LoadDOM so that events raised during loading
                    // are forwarded to this control's host.
                    StatsMainView.LoadDOM(rsmScanner);

                    ApplicationManager.GetManager().SetStatsViewSelectedScanner(scannerInfo);

                    // An empty name is sent once the statistics view opens. The handler must be
                    // attached or this call throws.
                    StatTabNameChanged("");
                    
                }
                else
                {
                    ShowErrorStateMessage(returnState, rsmScanner);

                    //Update mouse status
                    Mouse.OverrideCursor = Cursors.Arrow;
                }
               
            }
        }


        private void SC_RefreshRecentFiles()
        {
            RefreshRecentFiles();
        }

        private void SC_StatTabNameUpdated(string newname)
        {
            StatTabNameChanged(newname);
        }

        #endregion


        private void ShowErrorStateMessage(GlobalEnumerations.ScannerObjectStates State, RSMScanner scanner)
        {
            MessageDialog msg = new MessageDialog();
            // Only these three states show a dialog. Any other failing state returns silently,
            // leaving the cursor reset to the caller.
            switch (State)
            {
                case GlobalEnumerations.ScannerObjectStates.CommunicationError:
                    msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfigReadError);
                    msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    msg.ShowDialog();
                    msg = null;
                    break;

                case GlobalEnumerations.ScannerObjectStates.NoPluginAvailable:
                    msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DataViewNoPlugInAvailable, scanner);
                    msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    msg.ShowDialog();
                    msg = null;

                    break;
                case GlobalEnumerations.ScannerObjectStates.InvalidConfiguration:
                    msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DataViewInvalidConfigurationFile);
                    msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    msg.ShowDialog();
                    msg = null;

                    break;
                default:
                    msg = null;
                    break;
            }
        }

        #region Menu action

        /// <summary>
        /// Raise event that menu selection changed
        /// </summary>
        /// <param name="GlobalAction"></param>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction, object Data)
        {
            NGGlobalActionsRoutedEventArgs routedEventArgs = new NGGlobalActionsRoutedEventArgs();
            routedEventArgs.ConfigMenuAction = GlobalAction;
            routedEventArgs.DataObject = Data;

            routedEventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;

            // Raise the attached routed event.
            this.RaiseEvent(routedEventArgs);
        }

        #endregion

        private GlobalEnumerations.MessageActionType ShowCompatiblePluginAvailable(RSMScanner scanner)
        {
            MessageDialog msg = new MessageDialog(); 
            IncompatiblePluginDialogData incompatibleData =
                    new IncompatiblePluginDialogData(ApplicationManager.GetManager().CompareFirmware(scanner.Firmware, scanner.LatestPlugIn.Firmware),
                                                    scanner.Model, scanner.LatestPlugIn.FullNameEx, scanner.Firmware, scanner.LatestPlugIn.Firmware);
        

            msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.IncompatiblePluginWarning, incompatibleData);
            msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msg.ShowDialog();

            // Any result other than Cancel, including closing the dialog another way, is reported
            // as OK.
            if (msg.ActionType == GlobalEnumerations.MessageActionType.Cancel)
            {
                return GlobalEnumerations.MessageActionType.Cancel;
            }

            return GlobalEnumerations.MessageActionType.OK;
        }

        private void CreateDOM(ScannerPlugInVersion pluginObject, ScannerEx Item)
        {
            Scanner scanner = ApplicationManager.GetManager().GetScanner(pluginObject, null);
            bool IsPluginConfig = false;

            if (scanner != null)
            {
                ApplicationManager.GetManager().RSMControl.DataViewSelectedScanner = Item.Scanner;

                // The whole list is scanned. A single CONFIG entry anywhere selects the
                // delayed-load path.
                for (int i = 0; i < scanner.SupportedCommunicationModes.Count; i++)
                {
                    // This is the case if there is a plugin with config support
                    if (scanner.SupportedCommunicationModes[i] == GlobalEnumerations.ScannerCommunicationMode.CONFIG)
                    {
                        IsPluginConfig = true;
                    }
                }

                if (IsPluginConfig)
                {
                    // The row is marked busy and the wait cursor is set. LoadDOM clears both when
                    // the timer fires.
                    SetScannerItemState(StatsScannerList.SelectedIndex, true);

                    

                    //Added to fix the offline update issue after installation
                    //Since the communication to the scanner may not be established
                    if (null == timerGetParametersDispatch)
                    {
                        timerGetParametersDispatch = new DispatcherTimer();
                        // The timer is created once and reused. The tick stops it first, so each
                        // Start gives one load about 1000 ms later, for example one second after
                        // selection.
                        timerGetParametersDispatch.Interval = TimeSpan.FromMilliseconds(1000);
                        timerGetParametersDispatch.Tick += timerGetParametes_Tick;
                    }
                    timerGetParametersDispatch.Start();
                    return;
                }
                else
                {
                    ApplicationManager.GetManager().SetStatsViewSelectedScanner(selectedScanner);
                    GoToDataViewContentText(GlobalEnumerations.DataViewState.Content, Item, scanner);
                }
            }
        }

        private void timerGetParametes_Tick(object sender, EventArgs e)
        {
            timerGetParametersDispatch.Stop();
            // If the selection was cleared during the delay, nothing is loaded and the row stays
            // marked busy.
            if (null != selectedScanner)
            {
                LoadDOM(selectedScanner);
            }
        }

        /// <summary>
        /// Up key handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StatsScannerList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The double-click handler never reads its event args, so passing null is enough
                // to reuse it for the Return key.
                StatsScannerList_DoubleClick(sender, null);
                return;
            }
            // Keys other than Return are passed on to the base key-up handling.
            base.OnKeyUp(e);
        }


        #region Wait dialog

        public void GetLocalScanner_ActivateWaitDialog()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // A handler is added on every refresh and removed in
            // WaitDialogWorker_RunWorkerCompleted. This keeps one subscription per run. If the
            // removal were skipped, each later refresh would start one extra scanner search per
            // earlier run.
            WaitDialogWorker.DoWork += new DoWorkEventHandler(WaitDialogWorker_DoWork);
            WaitDialogWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WaitDialogWorker_RunWorkerCompleted);
            IsWaitDialogActive = true;
            waitDialog = new WaitAnimationDialog();
            waitDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            // DoWork runs on a thread-pool thread. The search is therefore started before
            // ShowDialog blocks the UI thread, and the progress callbacks can still reach the
            // dispatcher while the modal dialog is up.
            WaitDialogWorker.RunWorkerAsync();
            // This call blocks until CreateBinder or NoScannersFound closes the dialog.
            waitDialog.ShowDialog();
        }


        void WaitDialogWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //Start Async call
            ApplicationManager.GetManager().RSMControl.GetLocalScannersAsync(Guid.NewGuid());
        }

        void WaitDialogWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Both handlers are removed here, on the UI thread, so the next refresh can add them
            // again without doubling up.
            WaitDialogWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(WaitDialogWorker_RunWorkerCompleted);
            WaitDialogWorker.DoWork -= new DoWorkEventHandler(WaitDialogWorker_DoWork);
        }

        #endregion
    }
}
