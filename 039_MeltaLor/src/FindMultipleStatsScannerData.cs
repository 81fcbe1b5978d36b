/*
 * Acts as a WPF-bindable view model for finding scanners and tracking a batch action over them;
 * every property setter raises PropertyChanged through NotifyPropertyChanges so bound controls
 * refresh. AddScanner, RemoveScanner and RemoveAll keep OnlineStatsScannerList in step with
 * scanners appearing and disappearing, matching entries by serial number plus model, and
 * AddScanner and RemoveScanner re-post themselves onto the UI dispatcher when called from another
 * thread. Each added ScannerEx has its reboot timeout passed on through ScanerRebootTimeout.
 * Progress text depends on call order: ConfigurationName must be set before Mode, and BatchCount
 * before CurrentIndex, because the later setter builds its string from the earlier value.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows;
using MeltaLor.Properties;



namespace MeltaLor
{
    public class FindMultipleStatsScannerData : INotifyPropertyChanged
    {
        /// <summary>
        /// Dispatcher of the thread that owns the bound collection; AddScanner and RemoveScanner
        /// compare against it to decide whether to run now or queue themselves.
        /// </summary>
        Dispatcher dispatcherUIThread;
        /// <summary>
        /// Raised again for any ScannerEx created by AddScanner whose own reboot timeout fires,
        /// carrying that scanner's serial number and model.
        /// </summary>
        public event ScanerRebootTimeoutDelegate ScanerRebootTimeout;
        public event PropertyChangedEventHandler PropertyChanged;

        public FindMultipleStatsScannerData(Dispatcher dispatcher)
        {
            this.dispatcherUIThread = dispatcher;
        }

        /// <summary>
        /// Raises for every set, even when the new value equals the old one; the null check avoids
        /// an exception while nothing is subscribed.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        ObservableCollection<ScannerEx> _OnlineStatsScannerList = new ObservableCollection<ScannerEx>();
        public ObservableCollection<ScannerEx> OnlineStatsScannerList
        {
            get { return _OnlineStatsScannerList; }
            set
            {
                _OnlineStatsScannerList = value;
                NotifyPropertyChanges("OnlineStatsScannerList");
            }
        }

        ObservableCollection<ScannerEx> _OfflineScannerList = new ObservableCollection<ScannerEx>();

        string _FindStatusMessage = string.Empty;
        public string FindStatusMessage
        {
            get { return _FindStatusMessage; }
            set
            {
                _FindStatusMessage = value;
                NotifyPropertyChanges("FindStatusMessage");
            }
        }


        int _LocalScannerCount = 0;
        public int LocalScannerCount
        {
            get { return _LocalScannerCount; }
            set
            {
                _LocalScannerCount = value;

                NotifyPropertyChanges("LocalScannerCount");
            }
        }


        int _NetworkScannerCount = 0;
        public int NetworkScannerCount
        {
            get { return _NetworkScannerCount; }
            set
            {
                _NetworkScannerCount = value;

                NotifyPropertyChanges("NetworkScannerCount");
            }
        }

        bool _HotSwap = false;
        public bool HotSwap
        {
            get { return _HotSwap; }
            set
            {
                _HotSwap = value;

                NotifyPropertyChanges("HotSwap");
            }
        }

        /// <summary>
        /// -1 follows the WPF selector rule of "nothing selected"; RemoveScanner puts it back to -1
        /// once no selected entry remains.
        /// </summary>
        int _OnlineSelectedIndex = -1;
        public int OnlineSelectedIndex
        {
            get { return _OnlineSelectedIndex; }
            set
            {
                _OnlineSelectedIndex = value;

                NotifyPropertyChanges("OnlineSelectedIndex");
            }
        }

        int _OfflineSelectedIndex = -1;
        public int OfflineSelectedIndex
        {
            get { return _OfflineSelectedIndex; }
            set
            {
                _OfflineSelectedIndex = value;

                NotifyPropertyChanges("OfflineSelectedIndex");
            }
        }

        /// <summary>
        /// No initializer, so this starts at default(Visibility), which is Visible, unlike the
        /// other Show flags that start Collapsed.
        /// </summary>
        Visibility _ShowFirmwareButton;
        public Visibility ShowFirmwareButton
        {
            get { return _ShowFirmwareButton; }
            set
            {
                _ShowFirmwareButton = value;

                NotifyPropertyChanges("ShowFirmwareButton");
            }
        }

        Visibility _ShowConfigurationButton = Visibility.Collapsed;
        public Visibility ShowConfigurationButton
        {
            get { return _ShowConfigurationButton; }
            set
            {
                _ShowConfigurationButton = value;
                NotifyPropertyChanges("ShowConfigurationButton");
            }
        }

        bool _ActionEnabled = true;
        public bool ActionEnabled
        {
            get { return _ActionEnabled; }
            set
            {
                _ActionEnabled = value;
                NotifyPropertyChanges("ActionEnabled");
            }
        }

        Visibility _ShowOfflineList = Visibility.Collapsed;
        public Visibility ShowOfflineList
        {
            get { return _ShowOfflineList; }
            set
            {
                _ShowOfflineList = value;
                NotifyPropertyChanges("ShowOfflineList");
            }
        }


        GlobalEnumerations.ScannerContext _Context;
        public GlobalEnumerations.ScannerContext Context
        {
            get { return _Context; }
            set
            {
                _Context = value;
                NotifyPropertyChanges("Context");
            }
        }

        GlobalEnumerations.FindScannerMode _Mode;
        public GlobalEnumerations.FindScannerMode Mode
        {
            get { return _Mode; }
            set
            {
                _Mode = value;
                NotifyPropertyChanges("Mode");
                // The header is built from ConfigurationName as it is at this moment; setting the
                // name afterwards does not refresh it, and modes other than CONFIG and FIRMWARE
                // leave the previous header in place.
                if (_Mode == GlobalEnumerations.FindScannerMode.CONFIG)
                {
                    ProgressHeader = Properties.MeltaLorRes.Uploading + " " + this.ConfigurationName;
                }
                else if (_Mode == GlobalEnumerations.FindScannerMode.FIRMWARE)
                {
                    ProgressHeader = Properties.MeltaLorRes.Updating + " " + this.ConfigurationName;
                }
            }
        }

        string _FileName = string.Empty;
        public string FileName
        {
            get { return _FileName; }
            set
            {
                _FileName = value;
                NotifyPropertyChanges("FileName");
            }
        }

        string _ConfigurationName = string.Empty;
        public string ConfigurationName
        {
            get { return _ConfigurationName; }
            set
            {
                _ConfigurationName = value;
                NotifyPropertyChanges("ConfigurationName");

            }
        }


        string _FilteredCountMessage = string.Empty;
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

        int _BatchCount = 0;
        public int BatchCount
        {
            get { return _BatchCount; }
            set
            {
                _BatchCount = value;
                NotifyPropertyChanges("BatchCount");
            }
        }

        int _CurrentIndex = 0;
        public int CurrentIndex
        {
            get { return _CurrentIndex; }
            set
            {
                _CurrentIndex = value;

                NotifyPropertyChanges("CurrentIndex");

                // For example, CurrentIndex 2 with BatchCount 5 gives "2 ", then the Of resource
                // placed directly before "5", then a space and the ScannerS resource; a batch of
                // one uses a fixed resource string instead.
                if (this.BatchCount == 1)
                {
                    ProgressStats = MeltaLorRes.K_1Of1ScannerS; 
                }
                else
                    ProgressStats = _CurrentIndex.ToString() + " " + MeltaLorRes.Of + this.BatchCount.ToString() + " " + MeltaLorRes.ScannerS;
            }
        }

        double _BatchProgress = 0;
        public double BatchProgress
        {
            get { return _BatchProgress; }
            set
            {
                _BatchProgress = value;
                NotifyPropertyChanges("BatchProgress");
            }
        }

        string _ProgressHeader = string.Empty;
        public string ProgressHeader
        {
            get { return _ProgressHeader; }
            set
            {
                _ProgressHeader = value;
                NotifyPropertyChanges("ProgressHeader");
            }
        }

        string _ProgressStats = string.Empty;
        public string ProgressStats
        {
            get { return _ProgressStats; }
            set
            {
                _ProgressStats = value;
                NotifyPropertyChanges("ProgressStats");
            }
        }

        Visibility _ShowProgressButtons = Visibility.Collapsed;
        public Visibility ShowProgressButtons
        {
            get { return _ShowProgressButtons; }
            set
            {
                _ShowProgressButtons = value;
                NotifyPropertyChanges("ShowProgressButtons");
            }
        }

        Visibility _ShowError = Visibility.Collapsed;
        public Visibility ShowError
        {
            get { return _ShowError; }
            set
            {
                _ShowError = value;
                NotifyPropertyChanges("ShowError");
            }
        }

        public void AddScanner(RSMScanner Scanner)
        {
            // Off the UI thread the same call is queued on the dispatcher and this method returns
            // at once, before the list has changed.
            if (dispatcherUIThread.CheckAccess())
            {
                ScannerEx NewScannerEx = new ScannerEx(Scanner.Id, Scanner.Model, Scanner.PlugIn.Revision, Scanner.PlugIn.Family, Scanner.SerialNumber, Scanner.ConfigName, Scanner.Firmware, Scanner.IsRSM2);
                NewScannerEx.ScanerRebootTimeout += new ScannerEx.ScanerRebootTimeoutDelegate(ScannerEx_ScanerRebootTimeout);
                NewScannerEx.TimeStamp = DateTime.Now;
                // Serial number and model are compared after trimming, so a scanner that reappears
                // after a reboot refreshes its existing row instead of adding a duplicate.
                for (int i = 0; i < OnlineStatsScannerList.Count; i++)
                {
                    if (Scanner.SerialNumber.Trim() == OnlineStatsScannerList[i].SerialNumber.Trim()
                        && Scanner.Model.Trim() == OnlineStatsScannerList[i].Model.Trim())
                    {
                        // Clearing IsRebooting here pairs with RemoveScanner, which keeps a
                        // rebooting entry in the list rather than removing it.
                        OnlineStatsScannerList[i].Firmware = Scanner.Firmware;

                        OnlineStatsScannerList[i].IsRebooting = false;
                        OnlineStatsScannerList[i].Scanner = Scanner;
                        return;
                    }
                }
                // Row IDs start at 100 and follow the list length at insert time; with two entries
                // present the new one gets 102 on both the scanner and its wrapper.
                Scanner.RowID = 100 + OnlineStatsScannerList.Count;
                NewScannerEx.ActionCompletePercentage = 0;
                NewScannerEx.Scanner = Scanner;
                NewScannerEx.DateManufactured = Scanner.DateOfManufacture;
                NewScannerEx.ConfigFileName = Scanner.ConfigName;
                // Local scanners show a localized host label, while network scanners show their IP
                // address text.
                if (this.Context == GlobalEnumerations.ScannerContext.Local)
                {
                    NewScannerEx.Host = MeltaLorRes.LocalHost;
                }
                else
                    NewScannerEx.Host = Scanner.HostIPAddress.ToString();
                NewScannerEx.IsRebooting = false;
                NewScannerEx.RowID = 100 + OnlineStatsScannerList.Count;
                // Entries added while HotSwap is on are flagged, so scanners attached mid-session
                // can be told apart from the first set found.
                if (this._HotSwap)
                {
                    NewScannerEx.IsHotSwapped = true;
                }
                OnlineStatsScannerList.Add(NewScannerEx);
            }
            else
            {
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new AddScannerCallback(AddScanner), Scanner);
            }
        }

        public delegate void ScanerConfigureAsyncTimeoutDelegate(ScannerEx scanner);
        public delegate void ScanerFirmwareUpdateAsyncTimeoutDelegate(ScannerEx scanner);
        public delegate void ScanerRebootTimeoutDelegate(string SerailNumber, string Model);

        /// <summary>
        /// Updates configuration name and firmware of the matching entry in place. Unlike
        /// AddScanner and RemoveScanner it does not go through the dispatcher, and it compares
        /// serial number and model without trimming.
        /// </summary>
        public void RefreshScanner(RSMScanner scanner)
        {
            for (int i = 0; i < OnlineStatsScannerList.Count; i++)
            {
                if (scanner.SerialNumber == OnlineStatsScannerList[i].SerialNumber
                    && scanner.Model == OnlineStatsScannerList[i].Model)
                {
                    OnlineStatsScannerList[i].ConfigurationName = scanner.ConfigName;
                    // Scale can be null, so the configuration name is copied to it only when one
                    // is present.
                    if(OnlineStatsScannerList[i].Scanner.Scale!=null)
                        OnlineStatsScannerList[i].Scanner.Scale.ConfigurationName = scanner.ConfigName;
                    OnlineStatsScannerList[i].Firmware = scanner.Firmware;
                    // The wrapped scanner is swapped only when its PlugIn differs by !=, so an
                    // entry whose PlugIn matches keeps its existing Scanner object.
                    if (OnlineStatsScannerList[i].Scanner.PlugIn != scanner.PlugIn)
                        OnlineStatsScannerList[i].Scanner = scanner;
                    return;
                }
            }
        }

        /// <summary>
        /// Copies the scanners into an array first because RemoveScanner takes entries out of the
        /// collection, and enumerating an ObservableCollection while it changes throws. Entries
        /// marked as rebooting are not removed, and when called off the UI thread each removal is
        /// only queued.
        /// </summary>
        public void RemoveAll()
        {
            if (_OnlineStatsScannerList.Count > 0)
            {
                RSMScanner[] scanners = new RSMScanner[_OnlineStatsScannerList.Count];
                int i = 0;
                foreach (ScannerEx scanner in _OnlineStatsScannerList)
                {
                    scanners[i] = scanner.Scanner;
                    i++;
                }
                for (int k = 0; k < i; k++)
                {
                    RemoveScanner(scanners[k]);
                }
            }
        }

        private delegate void AddScannerCallback(RSMScanner scanner);
        private delegate void RemoveScannerCallback(RSMScanner scanner);
        private delegate void ResetListSelectionCallback();

        /// <summary>
        /// Removes the first entry matching serial number and model and shows the offline list. A
        /// rebooting entry only gets a new timestamp, since it is expected to come back through
        /// AddScanner.
        /// </summary>
        public void RemoveScanner(RSMScanner Scanner)
        {
            if (dispatcherUIThread.CheckAccess())
            {
                // Counts selected entries other than the one being removed: those before it are
                // counted as the loop passes them, and those after it by the inner scan.
                int cnt = 0;

                for (int i = 0; i < OnlineStatsScannerList.Count; i++)
                {
                    if (Scanner.SerialNumber == OnlineStatsScannerList[i].SerialNumber
                        && Scanner.Model == OnlineStatsScannerList[i].Model)
                    {
                        OnlineStatsScannerList[i].TimeStamp = DateTime.Now;
                        if (OnlineStatsScannerList[i].IsRebooting == true)
                        {
                            ShowOfflineList = Visibility.Visible;
                            return;
                        }

                        // The scan stops once the count passes 1, since the only later question is
                        // whether it is below 1.
                        for (int k = (i + 1); (k < OnlineStatsScannerList.Count) && (cnt <= 1); k++)
                        {
                            if (OnlineStatsScannerList[k].IsSelected)
                            {
                                cnt++;
                            }
                        }

                        // Deselecting before RemoveAt lets bound selection state see the change
                        // while the item is still in the list.
                        OnlineStatsScannerList[i].IsSelected = false;
                        OnlineStatsScannerList.RemoveAt(i);
                        ShowOfflineList = Visibility.Visible;
                        // For example, with entries A (selected), B (removed) and C, the count is
                        // 1 and the selection index is kept; if B was the only selected entry the
                        // count stays 0 and the index goes back to -1.
                        if (cnt < 1)
                            this.OnlineSelectedIndex = -1;
                        return;
                    }
                    else
                    {
                        if (OnlineStatsScannerList[i].IsSelected)
                        {
                            cnt++;
                        }
                    }
                }
            }
            else
            {
                dispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new RemoveScannerCallback(RemoveScanner), Scanner);
            }
        }

        /// <summary>
        /// Handler hooked to each ScannerEx made in AddScanner; it passes the timeout on to this
        /// class's own subscribers, if any.
        /// </summary>
        private void ScannerEx_ScanerRebootTimeout(string SerailNumber, string Model)
        {
            if (ScanerRebootTimeout != null)
            {
                ScanerRebootTimeout(SerailNumber, Model);
            }
        }

    }
}
