/*
 * Keeps WPF-bindable lists of online and offline scanners, plus counters, progress text and
 * visibility flags, and raises PropertyChanged from each setter so bound views refresh. AddScanner
 * and RemoveScanner may be called from any thread. Off the UI thread they re-queue themselves on
 * the dispatcher given at construction. On the UI thread they match entries by serial number and
 * model: AddScanner refreshes an existing entry or wraps a new one, and takes it off the offline
 * list. RemoveScanner moves an entry to the offline list unless it is rebooting, resetting or
 * unavailable. The Mode and CurrentIndex setters derive ProgressHeader and ProgressStats, so
 * ConfigurationName and BatchCount must be set first.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Collections.Generic;

namespace MeltaLor
{
    public class FindMultipleScannerData : INotifyPropertyChanged
    {
        /// <summary>
        /// Captured once in the constructor; AddScanner and RemoveScanner compare the calling
        /// thread against it to decide whether to run now or re-queue.
        /// </summary>
        private Dispatcher dispatcherUIThread;
        /// <summary>
        /// Read only when AddScanner creates a new entry; scanners already in the list keep
        /// whatever IsHotSwapped value they had.
        /// </summary>
        private bool _HotSwap = false;
        private int _LocalScannerCount = 0;
        private int _NetworkScannerCount = 0;
        private int _BatchCount = 0;
        private int _CurrentIndex = 0;
        private int _FilteredCount = 0;
        private double _BatchProgress = 0;
        private ObservableCollection<RSMScale> _OnlineScaleList = new ObservableCollection<RSMScale>();
        private ObservableCollection<ScannerEx> _OnlineScannerList = new ObservableCollection<ScannerEx>();
        private ObservableCollection<ScannerEx> _OfflineScannerList = new ObservableCollection<ScannerEx>();
        private ObservableCollection<CascadedModel> _OnlineCascadedScannerList = new ObservableCollection<CascadedModel>();
        /// <summary>
        /// A plain List rather than an ObservableCollection, so adding or removing items notifies
        /// no binding; only replacing the whole list through its setter does.
        /// </summary>
        private List<OfflineCascadedModel> _OfflineCascadedScannerList = new List<OfflineCascadedModel>();
        private ObservableCollection<CascadedModel> _TempFullList = new ObservableCollection<CascadedModel>();
        private string _FindStatusMessage = string.Empty;
        private string _FileName = string.Empty;
        private string _ConfigurationName = string.Empty;
        private string _ProgressHeader = string.Empty;
        private string _ProgressStats = string.Empty;
        private string _FilteredCountMessage = string.Empty;
        private bool _ActionEnabled = true;
        /// <summary>
        /// -1 means no selected row; RemoveScanner puts it back to -1 when no other selected entry
        /// remains.
        /// </summary>
        private int _OnlineSelectedIndex = -1;
        private int _OfflineSelectedIndex = -1;
        /// <summary>
        /// Left uninitialised, so it starts at Visibility's default value, Visible, unlike the
        /// other Show flags, which start Collapsed.
        /// </summary>
        private Visibility _ShowFirmwareButton;
        private Visibility _ShowConfigurationButton = Visibility.Collapsed;
        private Visibility _ShowOfflineList = Visibility.Collapsed;
        private Visibility _ShowProgressButtons = Visibility.Collapsed;
        private Visibility _ShowError = Visibility.Collapsed;
        private GlobalEnumerations.ScannerContext _Context;
        private GlobalEnumerations.FindScannerMode _Mode;

        /// <summary>
        /// These delegate types match the signatures of AddScanner and RemoveScanner, so each
        /// method can be queued on the dispatcher with its own argument and run again on the UI
        /// thread.
        /// </summary>
        private delegate void AddScannerCallback(RSMScanner scanner);
        private delegate void RemoveScannerCallback(RSMScanner scanner);
        private delegate void ResetListSelectionCallback();

        public delegate void ScanerFirmwareUpdateAsyncTimeoutDelegate(ScannerEx scanner);
        /// <summary>
        /// Raised by ScannerEx_ScanerRebootTimeout, which AddScanner subscribes on each ScannerEx
        /// it creates, so listeners hear about any scanner through this one object.
        /// </summary>
        public event ScanerRebootTimeoutDelegate ScanerRebootTimeout;
        public delegate void ScanerDelayTimeoutDelegate(string SerailNumber, string Model, int Hash);
        /// <summary>
        /// Raised by tempScanner_DelayTimeout with the serial number, model and hash passed through
        /// unchanged.
        /// </summary>
        public event ScanerDelayTimeoutDelegate ScanerDelayTimeout;
        public delegate void ScanerConfigureAsyncTimeoutDelegate(ScannerEx scanner);
        public delegate void ScanerRebootTimeoutDelegate(string SerailNumber, string Model);
        /// <summary>
        /// Raised by ScannerEx_ScanerUnavailableTimeout with the serial number and model passed
        /// through unchanged.
        /// </summary>
        public event ScanerUnavailableTimeoutDelegate ScannerUnavailableTimeout;
        public delegate void ScanerUnavailableTimeoutDelegate(string SerailNumber, string Model);

        /// <summary>
        /// The dispatcher should belong to the thread that owns the bound views, since every list
        /// change made by AddScanner and RemoveScanner is routed to it.
        /// </summary>
        public FindMultipleScannerData(Dispatcher dispatcher)
        {
            dispatcherUIThread = dispatcher;
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached; the string must equal the property
        /// name exactly, or bindings on that property will not refresh.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
        #endregion
       
        /// <summary>
        /// The setter swaps in a new collection and notifies; adding to or removing from the
        /// current collection notifies through ObservableCollection itself.
        /// </summary>
        public ObservableCollection<CascadedModel> OnlineCascadedScannerList
        {
            get
            {
                return _OnlineCascadedScannerList;
            }
            set
            {
                _OnlineCascadedScannerList = value;
                NotifyPropertyChanges("OnlineCascadedScannerList");
            }
        }

        /// <summary>
        /// Read-only, so bindings always see the same collection instance and callers change its
        /// contents in place.
        /// </summary>
        public ObservableCollection<CascadedModel> TempFullList
        {
            get
            {
                return _TempFullList;
            }
        }

        public List<OfflineCascadedModel> OfflineCascadedScannerList
        {
            get
            {
                return _OfflineCascadedScannerList;
            }
            set
            {
                _OfflineCascadedScannerList = value;
                NotifyPropertyChanges("OfflineCascadedScannerList");
            }
        }

        public ObservableCollection<ScannerEx> OnlineScannerList
        {
            get
            {
                return _OnlineScannerList;
            }
            set
            {
                _OnlineScannerList = value;
                NotifyPropertyChanges("OnlineScannerList");
            }
        }

        public int FilteredCount
        {
            get
            {
                return _FilteredCount;
            }
            set
            {
                _FilteredCount = value;
                NotifyPropertyChanges("FilteredCount");
            }
        }

        public ObservableCollection<RSMScale> OnlineScaleList
        {
            get
            {
                return _OnlineScaleList;
            }
            set
            {
                _OnlineScaleList = value;
                NotifyPropertyChanges("OnlineScaleList");
            }
        }

        public ObservableCollection<ScannerEx> OfflineScannerList
        {
            get
            {
                return _OfflineScannerList;
            }
            set
            {
                _OfflineScannerList = value;
                NotifyPropertyChanges("OfflineScannerList");
            }
        }

        //Wrapper to support the NotifyPropertyChanges 
        public string FindStatusMessage
        {
            get { return _FindStatusMessage; }
            set
            {
                _FindStatusMessage = value;
                NotifyPropertyChanges("FindStatusMessage");
            }
        }

        public int LocalScannerCount
        {
            get
            {
                return _LocalScannerCount;
            }
            set
            {
                _LocalScannerCount = value;
                NotifyPropertyChanges("LocalScannerCount");
            }
        }

        public int NetworkScannerCount
        {
            get
            {
                return _NetworkScannerCount;
            }
            set
            {
                _NetworkScannerCount = value;
                NotifyPropertyChanges("NetworkScannerCount");
            }
        }

        /// <summary>
        /// AddScanner checks this at the moment a new scanner is wrapped, marking that entry as
        /// hot-swapped.
        /// </summary>
        public bool HotSwap
        {
            get
            {
                return _HotSwap;
            }
            set
            {
                _HotSwap = value;
                NotifyPropertyChanges("HotSwap");
            }
        }

        public int OnlineSelectedIndex
        {
            get
            {
                return _OnlineSelectedIndex;
            }
            set
            {
                _OnlineSelectedIndex = value;
                NotifyPropertyChanges("OnlineSelectedIndex");
            }
        }

        public int OfflineSelectedIndex
        {
            get
            {
                return _OfflineSelectedIndex;
            }
            set
            {
                _OfflineSelectedIndex = value;
                NotifyPropertyChanges("OfflineSelectedIndex");
            }
        }

        public Visibility ShowFirmwareButton
        {
            get
            {
                return _ShowFirmwareButton;
            }
            set
            {
                _ShowFirmwareButton = value;
                NotifyPropertyChanges("ShowFirmwareButton");
            }
        }

        public Visibility ShowConfigurationButton
        {
            get
            {
                return _ShowConfigurationButton;
            }
            set
            {
                _ShowConfigurationButton = value;
                NotifyPropertyChanges("ShowConfigurationButton");
            }
        }

        public bool ActionEnabled
        {
            get
            {
                return _ActionEnabled;
            }
            set
            {
                _ActionEnabled = value;
                NotifyPropertyChanges("ActionEnabled");
            }
        }

        /// <summary>
        /// AddScanner collapses the offline list once it becomes empty; RemoveScanner makes it
        /// visible on every path that finds a matching entry.
        /// </summary>
        public Visibility ShowOfflineList
        {
            get
            {
                return _ShowOfflineList;
            }
            set
            {
                _ShowOfflineList = value;
                NotifyPropertyChanges("ShowOfflineList");
            }
        }

        public GlobalEnumerations.ScannerContext Context
        {
            get
            {
                return _Context;
            }
            set
            {
                _Context = value;
                NotifyPropertyChanges("Context");
            }
        }

        /// <summary>
        /// Besides storing the mode, the setter rebuilds ProgressHeader from the current
        /// ConfigurationName. For example, with ConfigurationName "X" and Mode CONFIG the header
        /// becomes the Uploading text, a space, then "X". Any other mode leaves ProgressHeader as
        /// it was.
        /// </summary>
        public GlobalEnumerations.FindScannerMode Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                _Mode = value;
                NotifyPropertyChanges("Mode");
                if (_Mode == GlobalEnumerations.FindScannerMode.CONFIG)
                {
                    ProgressHeader = Properties.MeltaLorRes.Uploading + " " + ConfigurationName; 
                }
                else if (_Mode == GlobalEnumerations.FindScannerMode.FIRMWARE)
                {
                    ProgressHeader = Properties.MeltaLorRes.Updating + " " + ConfigurationName; 
                }
            }
        }

        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                _FileName = value;
                NotifyPropertyChanges("FileName");
            }
        }

        public string ConfigurationName
        {
            get
            {
                return _ConfigurationName;
            }
            set
            {
                _ConfigurationName = value;
                NotifyPropertyChanges("ConfigurationName");
            }
        }

        public string FilteredCountMessage
        {
            get
            {
                return _FilteredCountMessage;
            }
            set
            {
                _FilteredCountMessage = value;
                NotifyPropertyChanges("FilteredCountMessage");
            }
        }

        public int BatchCount
        {
            get
            {
                return _BatchCount;
            }
            set
            {
                _BatchCount = value;
                NotifyPropertyChanges("BatchCount");
            }
        }

        /// <summary>
        /// Rebuilds ProgressStats from BatchCount, so BatchCount must already hold the batch size.
        /// With BatchCount 5 and CurrentIndex 2 the text is "2", Of, "5", ScannerS joined by
        /// spaces. With BatchCount 1 a fixed one-of-one text is used whatever the index is.
        /// </summary>
        public int CurrentIndex
        {
            get
            {
                return _CurrentIndex;
            }
            set
            {
                _CurrentIndex = value;
                NotifyPropertyChanges("CurrentIndex");
                if (BatchCount == 1)
                {
                    ProgressStats = Properties.MeltaLorRes.K_1Of1ScannerS; 
                }
                else
                {
                    ProgressStats = _CurrentIndex.ToString() + " " + Properties.MeltaLorRes.Of + " " + BatchCount.ToString() + " " + Properties.MeltaLorRes.ScannerS; 
                }
            }
        }

        public double BatchProgress
        {
            get
            {
                return _BatchProgress;
            }
            set
            {
                _BatchProgress = value;
                NotifyPropertyChanges("BatchProgress");
            }
        }

        public string ProgressHeader
        {
            get
            {
                return _ProgressHeader;
            }
            set
            {
                _ProgressHeader = value;
                NotifyPropertyChanges("ProgressHeader");
            }
        }

        public string ProgressStats
        {
            get
            {
                return _ProgressStats;
            }
            set
            {
                _ProgressStats = value;
                NotifyPropertyChanges("ProgressStats");
            }
        }

        public Visibility ShowProgressButtons
        {
            get
            {
                return _ShowProgressButtons;
            }
            set
            {
                _ShowProgressButtons = value;
                NotifyPropertyChanges("ShowProgressButtons");
            }
        }

        public Visibility ShowError
        {
            get
            {
                return _ShowError;
            }
            set
            {
                _ShowError = value;
                NotifyPropertyChanges("ShowError");
            }
        }

        #region Add Scanner to OnlineScanner List
        /// <summary>
        /// Either refreshes the online entry whose trimmed serial number and model match the
        /// incoming scanner, or wraps the scanner in a new ScannerEx and appends it. A new entry
        /// also takes a same-scanner entry out of the offline list. Off the UI thread, the call
        /// only queues itself and returns before any list changes.
        /// </summary>
        public void AddScanner(RSMScanner Scanner)
        {
            // BeginInvoke is asynchronous even at Send priority, so a caller on a worker thread
            // cannot rely on the list being updated when this call returns.
            if (dispatcherUIThread.CheckAccess() == false)
            {
                // instead of executing the calling the callback synchornously we do it via the dispatcher thread 
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new AddScannerCallback(AddScanner), Scanner);
            }
            else
            {
                // Linear search; the first entry with the same trimmed serial number and model
                // wins, and the method returns from inside the loop, so a known scanner is never
                // added twice.
                for (int ndx = 0; ndx < OnlineScannerList.Count; ndx++)
                {
                    if (Scanner.SerialNumber.Trim() == OnlineScannerList[ndx].SerialNumber.Trim() && Scanner.Model.Trim() == OnlineScannerList[ndx].Model.Trim())
                    {
                        if (!OnlineScannerList[ndx].IsRebooting && !OnlineScannerList[ndx].IsTemporarilyUnavailable)
                        {
                            if (Scanner.BluetoothState == 1)
                            {
                                if (!OnlineScannerList[ndx].ActionMessage.ToUpper().Contains(Properties.MeltaLorRes.Complete)
                                && !OnlineScannerList[ndx].ActionMessage.Contains(Properties.MeltaLorRes.Unavailable))
                                {
                                }
                            }
                            else
                            {
                                if (!OnlineScannerList[ndx].ActionMessage.Contains(Properties.MeltaLorRes.Unavailable))
                                {
                                }
                            }
                        }
                        else if (OnlineScannerList[ndx].IsTemporarilyUnavailable)
                        {
                            // If a temporarily unavailable scanner returns under the same parent,
                            // only the flag is cleared. Under a different parent, the error,
                            // complete and progress indicators are also collapsed so the row shows
                            // no stale state.
                            if (OnlineScannerList[ndx].Scanner.ParentScannerID == Scanner.ParentScannerID)
                            {
                                OnlineScannerList[ndx].IsTemporarilyUnavailable = false;
                            }
                            else
                            {
                                OnlineScannerList[ndx].IsTemporarilyUnavailable = false;
                                OnlineScannerList[ndx].ShowActionError = Visibility.Collapsed;
                                OnlineScannerList[ndx].ShowActionCompleteIndicator = Visibility.Collapsed;
                                OnlineScannerList[ndx].ShowActionProgress = Visibility.Collapsed;
                            }
                        }

                        // Every match path ends here: the entry takes the fresh firmware, parent
                        // name and RSMScanner reference, and its reboot flag is cleared. The
                        // return then skips creating a new entry and leaves the offline list
                        // untouched.
                        OnlineScannerList[ndx].Firmware = Scanner.Firmware;
                        OnlineScannerList[ndx].IsRebooting = false;
                        OnlineScannerList[ndx].Scanner = Scanner;
                        OnlineScannerList[ndx].ParentName = Scanner.ParentName;

                        return;
                    }
                }

                // Reached only when no online entry matched; the wrapper copies identity, plug-in
                // revision and family, configuration name and firmware from the scanner.
                ScannerEx tempScanner = new ScannerEx(Scanner.Id, Scanner.Model, Scanner.PlugIn.Revision, Scanner.PlugIn.Family, Scanner.SerialNumber, 
                    Scanner.ConfigName, Scanner.Firmware, Scanner.IsRSM2);
                // Without this subscription, reboot timeouts from the new entry would not reach
                // ScanerRebootTimeout on this object.
                tempScanner.ScanerRebootTimeout += new ScannerEx.ScanerRebootTimeoutDelegate(ScannerEx_ScanerRebootTimeout);
                tempScanner.TimeStamp = DateTime.Now;
                // The row id is 100 plus the list size before the Add, and both objects get it
                // because the count does not change in between. For example, with three online
                // entries the new scanner gets 103.
                Scanner.RowID = 100 + OnlineScannerList.Count;
                tempScanner.ActionCompletePercentage = 0;
                tempScanner.Scanner = Scanner;
                tempScanner.DateManufactured = Scanner.DateOfManufacture;
                tempScanner.ConfigFileName = Scanner.ConfigName;
                // LOCAL context shows a fixed host label; any other context shows the scanner's
                // host IP address as text.
                if (Context == GlobalEnumerations.ScannerContext.LOCAL)
                {
                    tempScanner.Host = "Local - Host";
                }
                else
                {
                    tempScanner.Host = Scanner.HostIPAddress.ToString();
                }
                tempScanner.IsRebooting = false;
                tempScanner.RowID = 100 + OnlineScannerList.Count;
                if (_HotSwap)
                {
                    tempScanner.IsHotSwapped = true;
                }

                // The ObservableCollection raises its change here, so the new row appears before
                // the offline list is checked.
                OnlineScannerList.Add(tempScanner);

                // Here serial number and model are compared exactly, without the Trim used in the
                // online search, and only the first matching offline entry is removed.
                for (int ndx = 0; ndx < OfflineScannerList.Count; ndx++)
                {
                    if (Scanner.SerialNumber == OfflineScannerList[ndx].SerialNumber &&
         Scanner.Model == OfflineScannerList[ndx].Model)
                    {
                        OfflineScannerList.RemoveAt(ndx);
                        // Hides the offline panel once the last offline scanner has come back
                        // online.
                        if (OfflineScannerList.Count == 0)
                        {
                            ShowOfflineList = Visibility.Collapsed;
                        }
                        return;
                    }
                }
            }
            
                
            }

        /// <summary>
        /// Searches the cascaded tree for the node whose ScannerEx Id equals the child's
        /// ParentScannerID and appends a new child node under it. The node copies the parent's row
        /// background, and its row is disabled when the child's ActionMessage contains the
        /// Unavailable text. At each level the loop stops at the first matching node; only
        /// non-matching nodes that have children are searched recursively. Any exception from a
        /// node, such as an Item that does not cast to ScannerEx, is swallowed and the loop moves
        /// on to the next sibling.
        /// </summary>
        private void AddSubItem(ObservableCollection<CascadedModel> Parent, ScannerEx Child)
        {
            for (int i = 0; i < Parent.Count; i++)
            {
                try
                {
                    ScannerEx scannerExtender = (ScannerEx)(Parent[i].Item);
                    if (scannerExtender.Scanner.Id == Child.Scanner.ParentScannerID)
                    {
                        CascadedModel parentModel = Parent[i];
                        CascadedModel childModel = new CascadedModel();
                        childModel.Item = Child;
                        childModel.RowBackground = parentModel.RowBackground;
                        // BrushConverter parses the hex ARGB string into a new SolidColorBrush on
                        // every call.
                        childModel.RowForeground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF090000");

                        if (Child.ActionMessage.Contains(Properties.MeltaLorRes.Unavailable))
                        {
                            childModel.IsRowEnabled = false;
                        }
                        else
                        {
                            childModel.IsRowEnabled = true;
                        }
                        parentModel.Children.Add(childModel);
                        break;
                    }
                    else
                    {
                        if (Parent[i].Children.Count > 0)
                        {
                            AddSubItem(Parent[i].Children, Child);
                        }
                    }
                }
                catch
                {
                }
            }
        }


        #endregion

        #region Refresh scanner

        /// <summary>
        /// Updates the first online entry with the same exact serial number and model in place:
        /// configuration name and firmware go into the existing RSMScanner, and into its scale when
        /// one is attached. The whole RSMScanner reference is swapped only when the PlugIn values
        /// compare unequal. Unlike AddScanner and RemoveScanner, it does no dispatcher check and
        /// runs on the calling thread.
        /// </summary>
        public void RefreshScanner(RSMScanner scanner)
        {
            for (int i = 0; i < this.OnlineScannerList.Count; i++)
            {
                if (scanner.SerialNumber == this.OnlineScannerList[i].SerialNumber &&
                    scanner.Model == this.OnlineScannerList[i].Model)
                {
                    this.OnlineScannerList[i].Scanner.ConfigName = scanner.ConfigName;
                    this.OnlineScannerList[i].Scanner.Firmware = scanner.Firmware;
                    if (this.OnlineScannerList[i].Scanner.Scale != null)
                    {
                        this.OnlineScannerList[i].Scanner.Scale.ConfigurationName = scanner.ConfigName;
                    }

                    // The early return below means a scanner listed twice has only its first entry
                    // refreshed.
                    if (OnlineScannerList[i].Scanner.PlugIn != scanner.PlugIn)
                    {
                        OnlineScannerList[i].Scanner = scanner;
                    }
                    return;
                }
            }
        }

        #endregion

        #region Remove all Scanners

        /// <summary>
        /// Copies the scanner references into an array before removing any, because RemoveScanner
        /// changes OnlineScannerList and would break a foreach running over it. Entries that
        /// RemoveScanner guards, such as rebooting or unavailable ones, stay online. Called off the
        /// UI thread, each removal is only queued.
        /// </summary>
        public void RemoveAll()
        {
            if (this._OnlineScannerList.Count > 0)
            {
                RSMScanner[] list = new RSMScanner[this._OnlineScannerList.Count];
                int index = 0;
                foreach (ScannerEx scanner in this._OnlineScannerList)
                {
                    list[index] = scanner.Scanner;
                    index++;
                }

                for (int i = 0; i < index; i++)
                {
                    this.RemoveScanner(list[i]);
                }
            }
        }

        #endregion

        #region Remove Scanner from OnlineScanner List and add to Offline Scanner List
        /// <summary>
        /// Moves the matching online entry, matched by exact serial number and model, to the
        /// offline list and adjusts the online selection. Several guards keep the entry online
        /// instead but still show the offline panel. Off the UI thread, the call only queues itself
        /// on the dispatcher.
        /// </summary>
        public void RemoveScanner(RSMScanner Scanner)
        {
            if (dispatcherUIThread.CheckAccess() == false)
            {
                // instead of executing the calling the callback synchornously we do it via the dispatcher thread 
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new RemoveScannerCallback(RemoveScanner), Scanner);
            }
            else
            {

                // Counts selected online entries other than the one being removed: those before it
                // in the else branch, and those after it in the inner loop.
                int selectedCount = 0;

                for (int ndx = 0; ndx < OnlineScannerList.Count; ndx++)
                {
                    if (Scanner.SerialNumber == OnlineScannerList[ndx].SerialNumber &&
                        Scanner.Model == OnlineScannerList[ndx].Model)
                    {
                        // The timestamp is refreshed on every matching path, including the guarded
                        // returns that keep the entry online.
                        this.OnlineScannerList[ndx].TimeStamp = DateTime.Now;
                        
                        // Each guard below returns with the entry still in OnlineScannerList and
                        // the offline panel visible, so the row stays in place while its action is
                        // under way.
                        if (OnlineScannerList[ndx].IsRebooting)
                        {
                            ShowOfflineList = Visibility.Visible;
                            //This scanner has rebooted during its action. We must not remove it.
                            return;
                        }
                        if (OnlineScannerList[ndx].ActionMessage.Contains("Resetting"))
                        {
                            ShowOfflineList = Visibility.Visible;
                            //This scanner has rebooted during its action. We must not remove it.
                            return;
                        }
                        if (OnlineScannerList[ndx].ActionMessage.Contains(Properties.MeltaLorRes.TemporarilyUnavailab_Message))
                        {
                            ShowOfflineList = Visibility.Visible;
                            //This is a skipped scanner
                            return;
                        }
                        if (OnlineScannerList[ndx].IsTemporarilyUnavailable)
                        {
                            ShowOfflineList = Visibility.Visible;
                            //This is a skipped scanner
                            return;
                        }
                        if (OnlineScannerList[ndx].IsChildSettoDefault)
                        {
                            ShowOfflineList = Visibility.Visible;
                            //The scanner was added back by the RefreshScannerList thread
                            return;
                     }

                        // Scans past the match and stops as soon as two selected entries are
                        // counted, since only zero or more than zero matters. For example, if the
                        // entry before the match is selected and the two after it are selected,
                        // the count reaches 2 at the first of those and the loop ends.
                        for (int j = ndx + 1; j < OnlineScannerList.Count && selectedCount <= 1; j++)
                        {
                            if (OnlineScannerList[j].IsSelected)
                            {
                                selectedCount = selectedCount + 1;
                            }
                        }
                        // Cleared before the move so the entry does not carry its selection into
                        // the offline list.
                        OnlineScannerList[ndx].IsSelected = false;
                        // The same ScannerEx instance is moved, so its state and event
                        // subscriptions go with it; it is added to the offline list before being
                        // removed from the online one.
                        OfflineScannerList.Add(OnlineScannerList[ndx]);
                        OnlineScannerList.RemoveAt(ndx);


                        ShowOfflineList = Visibility.Visible;



                        // selectedCount leaves out the removed entry, so the index is kept when at
                        // least one other entry is still selected.
                        if (selectedCount < 1)
                        {
                            //If only one ro less items are selected reset the index back to -1
                            OnlineSelectedIndex = -1;
                        }
                        return;
                    }
                    else
                    {
                        // Entries before the match are counted here as the search passes them.
                        if (OnlineScannerList[ndx].IsSelected)
                        {
                            selectedCount = selectedCount + 1;
                        }
                    }
                }
            }
            
            }
        #endregion


        #region Subscribed events

        /// <summary>
        /// Forwards a ScannerEx reboot timeout through this object's ScanerRebootTimeout event with
        /// the same serial number and model.
        /// </summary>
        void ScannerEx_ScanerRebootTimeout(string SerailNumber, string Model)
        {
            this.ScanerRebootTimeout(SerailNumber, Model);

        }
        /// <summary>
        /// Forwards a delay timeout through ScanerDelayTimeout, passing the serial number, model
        /// and hash through unchanged.
        /// </summary>
        void tempScanner_DelayTimeout(string SerailNumber, string Model, int Hash)
        {
            this.ScanerDelayTimeout(SerailNumber, Model, Hash);
        }
        /// <summary>
        /// Forwards an unavailable timeout through ScannerUnavailableTimeout with the same serial
        /// number and model.
        /// </summary>
        void ScannerEx_ScanerUnavailableTimeout(string SerailNumber, string Model)
        {
            this.ScannerUnavailableTimeout(SerailNumber, Model);
        }
        
        #endregion
    }
}
