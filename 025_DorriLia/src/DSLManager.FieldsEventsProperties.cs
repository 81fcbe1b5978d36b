using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using MeltaLor;
using NGScannerCommunication;

namespace DorriLia
{
    /// <summary>
    /// State, properties, events and listener wiring of the DSL manager, which the other parts of
    /// the class use.
    /// </summary>
    public partial class DSLManager : INotifyPropertyChanged
    {
        #region Fields

        private static DSLManager instance;

        private RSMControl rsmControl;

        /// <summary>
        /// Registry value under LOGING_REGISTRY_KEY that holds the DSL log level (0 off .. 4 all).
        /// </summary>
        private const string LOGING_REGISTRY_VALUE = "LogLevel";

        private bool logging;

        private bool eventRegistered;

        private Thread scannerTimerThread;

        private bool hotSwap;

        private DSLScannerJob swapJob;

        private ReportConfigData activityData = new ReportConfigData();

        private ReportConfigData inventoryData = new ReportConfigData();

        private ReportConfigData inventoryDataOnline = new ReportConfigData();

        private ReportConfigData inventoryDataOffline = new ReportConfigData();

        private int onlineScannerCount;

        private int offlineScannerCount;

        private bool enableClearOfflineList;

        private bool isAllSimilar;

        /// <summary>
        /// Values of RSMScanner.BluetoothState as the DSL tree reads them: 1 is a base that carries
        /// cascaded child scanners, 2 a Bluetooth scanner linked through such a base, 3 the
        /// Bluetooth host entry itself, which is no scanner.
        /// </summary>
        private enum BTStates : uint
        {
            BTechOn = 1,
            BTechOff = 2,
            BTechRoot = 3,
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised when the last pending abort finished after AbortActionsDSLTab.</summary>
        public event EventHandler RaiseExitDSLTab;

        /// <summary>Raised when the last pending abort finished after AbortAllActions.</summary>
        public event EventHandler RaiseExitApp;

        /// <summary>Raised when a local scanner discovery finished.</summary>
        public event EventHandler DSLAsyncCommandCompleted;

        public event EventHandler SlowProcessStarted;

        public event EventHandler SlowProcessFinishied;

        /// <summary>Raised with the ID of each scanner moved from the online to the offline list.</summary>
        public event ScannerRemoved ScannerRemovedOccured;

        #endregion

        #region Properties

        public ObservableCollection<CascadedModel> OnlineScannerTree
        {
            get { return this.onlineScannerTree; }
        }

        public ObservableCollection<OfflineCascadedModel> OfflineScannerTree
        {
            get { return this.offlineScannerTree; }
        }

        public Dictionary<int, ScannerEx> ScannerDictionary
        {
            get { return this.scannerDictionary; }
        }

        public int OnlineScannerCount
        {
            get { return this.onlineScannerCount; }
            set
            {
                this.onlineScannerCount = value;
                this.NotifyPropertyChanges("OnlineScannerCount");
            }
        }

        public int OfflineScannerCount
        {
            get { return this.offlineScannerCount; }
            set
            {
                this.offlineScannerCount = value;
                this.NotifyPropertyChanges("OfflineScannerCount");
            }
        }

        public bool EnableClearOfflineList
        {
            get { return this.enableClearOfflineList; }
            set
            {
                this.enableClearOfflineList = value;
                this.NotifyPropertyChanges("EnableClearOfflineList");
            }
        }

        /// <summary>True when every online scanner is covered by one plugin (see CheckforSimilarScanners).</summary>
        public bool IsAllSimilar
        {
            get { return this.isAllSimilar; }
            set
            {
                this.isAllSimilar = value;
                this.NotifyPropertyChanges("IsAllSimilar");
            }
        }

        /// <summary>Number of failed scanner actions in this session, shown in the activity report.</summary>
        public int ErrorCount { get; set; }

        /// <summary>Number of cancellations still to complete before an exit is reported.</summary>
        public int AbortCount { get; set; }

        public bool ExitDSLTab { get; set; }

        public bool ExitApp { get; set; }

        public bool HotSwap
        {
            get { return this.hotSwap; }
            set { this.hotSwap = value; }
        }

        /// <summary>The last job that passed its checks, kept for a hot swap.</summary>
        public DSLScannerJob SwapJob
        {
            get { return this.swapJob; }
            set { this.swapJob = value; }
        }

        public Dispatcher DispatcherUIThread { get; set; }

        public ReportConfigData ActivityData
        {
            get { return this.activityData; }
        }

        public bool IsMassUpgradeInProgress { get; set; }

        public string MassUpgradeSessionID
        {
            get { return this.massUpgradeSessionID; }
            set { this.massUpgradeSessionID = value; }
        }

        public List<MassUpgradeActivityData> MassUpdateSessionInfo
        {
            get { return this.massUpdateSessionInfo; }
        }

        #endregion

        #region Session helpers

        /// <summary>
        /// A scanner is a duplicate in the session when another online entry with a different ID
        /// has the same model and serial number (matched like the offline list does).
        /// </summary>
        private bool IsDuplicateScannerinSession(ScannerEx scanner)
        {
            if (scanner == null || scanner.Model == null || scanner.SerialNumber == null)
            {
                return false;
            }
            return this.scannerDictionary.Values.ToList().Any(s => s.ID != scanner.ID
                && s.Model != null && s.SerialNumber != null
                && string.Equals(s.Model.Trim(), scanner.Model.Trim(), StringComparison.OrdinalIgnoreCase)
                && string.Equals(s.SerialNumber.Trim(), scanner.SerialNumber.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Subscribes to the scanner communication events and starts the background timer loop.
        /// </summary>
        private void startListeners()
        {
            if (this.eventRegistered || this.rsmControl == null)
            {
                return;
            }
            this.rsmControl.GetLocalScannersProgressChanged += this.RSMControl_GetLocalScannersProgressChanged;
            this.rsmControl.GetLocalScannersCompleted += this.RSMControl_GetLocalScannersCompleted;
            this.rsmControl.UpdateFirmwareProgressChanged += this.RSMControl_UpdateFirmwareProgressChanged;
            this.rsmControl.UpdateFirmwareCompleted += this.RSMControl_UpdateFirmwareCompleted;
            this.rsmControl.ConfigureScannersProgressChanged += this.RSMControl_ConfigureScannersProgressChanged;
            this.rsmControl.ConfigureScannersCompleted += this.RSMControl_ConfigureScannersCompleted;
            this.eventRegistered = true;
            this.scannerTimerThread = new Thread(this.mainScannerTimer) { IsBackground = true, Name = "DSLScannerTimer" };
            this.scannerTimerThread.Start();
        }

        /// <summary>
        /// Unsubscribes the scanner communication events; the timer loop ends on its next pass.
        /// </summary>
        private void stopListeners()
        {
            if (!this.eventRegistered)
            {
                return;
            }
            this.eventRegistered = false;
            this.rsmControl.GetLocalScannersProgressChanged -= this.RSMControl_GetLocalScannersProgressChanged;
            this.rsmControl.GetLocalScannersCompleted -= this.RSMControl_GetLocalScannersCompleted;
            this.rsmControl.UpdateFirmwareProgressChanged -= this.RSMControl_UpdateFirmwareProgressChanged;
            this.rsmControl.UpdateFirmwareCompleted -= this.RSMControl_UpdateFirmwareCompleted;
            this.rsmControl.ConfigureScannersProgressChanged -= this.RSMControl_ConfigureScannersProgressChanged;
            this.rsmControl.ConfigureScannersCompleted -= this.RSMControl_ConfigureScannersCompleted;
        }

        #endregion
    }
}
