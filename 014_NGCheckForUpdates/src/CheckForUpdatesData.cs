/*
 * Runs one pass of an update wizard. It asks ApplicationManager to check for, download and install
 * application and plug-in updates, listens for each result on IxmeRel's events, and turns the
 * results into percentages, status text and Visibility flags that a bound view reads through
 * PropertyChanged. In the interactive flow, CheckUpdates schedules the check,
 * OnCheckForUpdateCompleteEvent fills webUpdates, StartDownload fetches the application package
 * before the plug-ins, and the download and install handlers chain each finished step into the
 * next. The two auto modes picked in the constructor skip the check and reuse lists stored in
 * UpdateInfo. ErrorOccured latches the first failure, and SetScreenState switches the visible
 * page.
 */
using System;
using MeltaLor;
using DorriLia;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using NLog;
using System.Windows;
using NGCheckForUpdates.Properties;

namespace NGCheckForUpdates
{
    /// <summary>
    /// View model for the update wizard. It drives the check, download and install through IxmeRel
    /// callbacks, and shows progress through bound properties and Visibility flags.
    /// </summary>
    public class CheckForUpdatesData : INotifyPropertyChanged
    {
        /// <summary>
        /// Settings for this run. They hold the mode read by the constructor, the check type that
        /// picks branches throughout, the model and firmware filters, and the slots that carry web
        /// updates and pending plug-ins from a check to a later auto-download or auto-install
        /// instance.
        /// </summary>
        private CheckForUpdatesInfo _UpdateInfo;
        /// <summary>
        /// Percent values for the four progress bars: two for download and two for install.
        /// StartDownload resets the download pair to 0, the download handler resets the install
        /// pair to 0, and the completion handlers set 100.
        /// </summary>
        private int _PlugInPercentageComplete = 0;
        private int _UtilityPercentageComplete = 0;
        private int _InstallPlugInPercentageComplete = 0;
        private int _InstallUtilityPercentageComplete = 0;
        /// <summary>
        /// Initial status lines come from resources, and the progress handlers overwrite them as
        /// each phase starts.
        /// </summary>
        private string _PlugInPercentageCompleteStatus = NGCheckForUpdatesRes.PendingPlugInDownlo_Message;
        private string _UtilityPercentageCompleteStatus = NGCheckForUpdatesRes.DownloadingUtilityUp_Message;
        private string _InstallPlugInPercentageCompleteStatus = NGCheckForUpdatesRes.PendingPlugInInstal_Message;
        private string _InstallUtilityPercentageCompleteStatus = NGCheckForUpdatesRes.InstallingUtilityUpd_Message;

        /// <summary>
        /// Size-and-time text under each bar. OnWebDownloadProgressEvent builds the two download
        /// lines with GetDownloadSize, and they are set back to empty when a transfer completes.
        /// </summary>
        private string _PlugInPercentageCompleteProgMsg = "";
        private string _UtilityPercentageCompleteProgMsg = "";
        private string _InstallPlugInPercentageCompleteProgMsg = "";
        private string _InstallUtilityPercentageCompleteProgMsg = "";
        private string _VersionUpdatedTo = string.Empty;

        /// <summary>
        /// Counts shown on the found-updates page. InitAutoDownload and
        /// OnCheckForUpdateCompleteEvent derive UpdatedPluginCount differently; see the comments
        /// there.
        /// </summary>
        private int _NewPluginCount = 0;
        private int _UpdatedPluginCount = 0;

        /// <summary>
        /// One flag per panel, button or message of the wizard. SetScreenState sets groups of them
        /// for each page, and the check and download code sets the row flags. All start Collapsed
        /// except ContinueMsg, which has no initializer and so starts at the WPF enum default,
        /// Visible.
        /// </summary>
        private Visibility _UtilityUpdateFound = Visibility.Collapsed;
        private Visibility _PlugInUpdateFound = Visibility.Collapsed;
        private Visibility _NewPlugInUpdateFound = Visibility.Collapsed;
        private Visibility _PlugInProgressDisp = Visibility.Collapsed;
        private Visibility _UtilityProgressDisp = Visibility.Collapsed;
        private Visibility _IntroScreen = Visibility.Collapsed;
        private Visibility _StartScreen = Visibility.Collapsed;
        private Visibility _DownloadScreen = Visibility.Collapsed;
        private Visibility _InstallScreen = Visibility.Collapsed;
        private Visibility _NetworkSearch = Visibility.Collapsed;
        private Visibility _NetworkFound = Visibility.Collapsed;
        private Visibility _NetworkNotFound = Visibility.Collapsed;
        private Visibility _NoUpdates = Visibility.Collapsed;
        private Visibility _CloseButton = Visibility.Collapsed;
        private Visibility _CancelButton = Visibility.Collapsed;
        private Visibility _ContinueButton = Visibility.Collapsed;
        /// <summary>
        /// The enabled state is separate from visibility. Several pages show Continue but disable
        /// it, and only the updates-found page in SetScreenState turns it on.
        /// </summary>
        private bool _ContinueButtonEnable = true;
        private Visibility _ActivityReportButton = Visibility.Collapsed;
        private Visibility _FinishButton = Visibility.Collapsed;
        private Visibility _RebootWarningPanel = Visibility.Collapsed;
        private Visibility _NotEnoughDiskSpaceMsg = Visibility.Collapsed;
        private Visibility _ContinueMsg;
        private Visibility _PlugInNotFound = Visibility.Collapsed;
        private Visibility _InstallInProgress = Visibility.Collapsed;
        private Visibility _InstallComplete = Visibility.Collapsed;
        /// <summary>
        /// Only CheckUpdates sets this back to true. The network, disk-space, no-update,
        /// plug-in-not-found and finished pages turn it off.
        /// </summary>
        private bool _IsEnabledCancelButton = true;
        /// <summary>
        /// Text for the plug-ins-not-found page, built by SetScreenState from the check type and
        /// UpdateInfo.
        /// </summary>
        private string _PlugInNotFoundDesc;
        /// <summary>
        /// Total size of new and updated plug-ins. InitAutoDownload or the success path of
        /// OnCheckForUpdateCompleteEvent sums it, and StartDownload shows it before the first
        /// progress event arrives.
        /// </summary>
        private long pendingPlugInDownloadSize = 0;
        /// <summary>
        /// Starts with a space so it can follow a model name, as in the PluginAppForScn case of
        /// SetScreenState.
        /// </summary>
        private readonly string PLUGIN_NOT_FOUND_MSG = " " + NGCheckForUpdatesRes.PluginNotFoundOrPlugin;
        /// <summary>
        /// Working set of application updates, plug-in updates and new plug-ins. CheckUpdates
        /// replaces it with an empty one, the check handler appends results to it, and its
        /// CurrentType tells the progress handlers which bar to move.
        /// </summary>
        private WebUpdates webUpdates = new WebUpdates();
        /// <summary>
        /// Read after each 3-second wait that comes before an install. When it is true, no install
        /// starts and a Resume flag is set instead. CancelCheckForUpdates sets it, and
        /// StartDownload and CheckUpdates clear it.
        /// </summary>
        public bool PauseInstall = false;
        /// <summary>
        /// Deferred-install flags consumed by ProcessPendingInstalls. If both are set, only the app
        /// install is resumed.
        /// </summary>
        private bool ResumeAppInstall = false;
        private bool ResumePlugInInstall = false;
        /// <summary>
        /// Latch for the first failure. Once true, later Complete events are ignored, and no
        /// further error event is raised until CheckUpdates clears it.
        /// </summary>
        private bool ErrorOccured = false;
        /// <summary>
        /// Set when the application download fails. The plug-in completion path then skips the app
        /// install and installs plug-ins only.
        /// </summary>
        private bool AppDownloadErrorOccured = false;
        /// <summary>
        /// Set by CheckUpdates and cleared in this class only when SetScreenState reaches the
        /// operation-complete page.
        /// </summary>
        public bool CheckForUpdatesInProgress = false;
        /// <summary>
        /// Makes CancelCheckForUpdates act once per run. CheckUpdates resets it.
        /// </summary>
        public bool CheckForUpdatesCanceled = false;
        /// <summary>
        /// List handed to InstallPlugInUpdates. In the auto modes it comes from UpdateInfo;
        /// otherwise it is rebuilt from webUpdates when a plug-in download completes.
        /// </summary>
        private List<ScannerPlugInVersion> PendingPluginUpdates = null;

        /// <summary>
        /// True when the found set includes application updates. StartCheckForUpdates clears it
        /// before each check.
        /// </summary>
        public bool restartRequired = false;
        /// <summary>
        /// One-shot System.Threading.Timer that runs StartCheckForUpdates or AutoInstallUpdates on
        /// a pool thread. Keeping it in a field keeps the timer reachable until it fires.
        /// </summary>
        private Timer tm;

        /// <summary>
        /// Byte thresholds for GetDownloadSize: 1024 bytes, and 1024 * 1024 bytes.
        /// </summary>
        private const int KB_LIMIT = 1024;
        private const int MB_LIMIT = 1048576;

        /// <summary>
        /// The constructor creates these according to the mode. The check-complete handler exists
        /// only in interactive mode, and the two download handlers are not created in auto-install
        /// mode.
        /// </summary>
        private EventHandler<CheckForUpdatesCompleteEventArgs> chkUpdateCompleteEventHandler;
        private EventHandler<WebDownloadStatusEventArgs> chkUpdateWebDownloadEventHandler;
        private EventHandler<WebDownloadProgressEventArgs> chkUpdateWebDownloadProgressEventHandler;
        private EventHandler<InstallUpdateEventArgs> chkUpdateInstallEventHandler;
        private EventHandler<InstallUpdatesProgressEventArgs> chkUpdateInstallProgressEventHandler;

        /// <summary>
        /// Tracks which phase is running. The download and install error handlers read it to
        /// separate an application failure, which falls through to the plug-ins, from a plug-in
        /// failure, which ends the run.
        /// </summary>
        private ChekcForUpdatesFlowState CurrentState;

        /// <summary>
        /// Idle is set on construction. The other values are set as each asynchronous operation
        /// starts, and Complete is set when the last plug-in install ends or there is nothing left
        /// to install.
        /// </summary>
        private enum ChekcForUpdatesFlowState
        {
            Idle = 0,
            DownloadingAppUpdates,
            DownloadingPlugInUpdates,
            InstallingAppUpdates,
            InstallingPlugInUpdates,
            Complete
        };


        #region Properties

        /// <summary>
        /// A plain property with no change notification, unlike the ones below. The constructor
        /// assigns it first, and almost every other method reads it.
        /// </summary>
        public CheckForUpdatesInfo UpdateInfo
        {
            get
            {
                return _UpdateInfo;
            }
            set
            {
                _UpdateInfo = value;
            }
        }
        /// <summary>
        /// Each setter below stores the value and raises PropertyChanged with a hand-written name
        /// string. That string must match the property name for bindings to refresh. Setting the
        /// same value again still raises the event.
        /// </summary>
        public int PlugInPercentageComplete
        {
            get
            {
                return _PlugInPercentageComplete;
            }
            set
            {
                _PlugInPercentageComplete = value;
                NotifyPropertyChanges("PlugInPercentageComplete");

            }
        }

        public int UtilityPercentageComplete
        {
            get
            {
                return _UtilityPercentageComplete;
            }
            set
            {
                _UtilityPercentageComplete = value;
                NotifyPropertyChanges("UtilityPercentageComplete");

            }
        }

        public int InstallPlugInPercentageComplete
        {
            get
            {
                return _InstallPlugInPercentageComplete;
            }
            set
            {
                _InstallPlugInPercentageComplete = value;
                NotifyPropertyChanges("InstallPlugInPercentageComplete");
            }
        }

        public int InstallUtilityPercentageComplete
        {
            get
            {
                return _InstallUtilityPercentageComplete;
            }
            set
            {
                _InstallUtilityPercentageComplete = value;
                NotifyPropertyChanges("InstallUtilityPercentageComplete");
            }
        }

        public string PlugInPercentageCompleteStatus
        {
            get
            {
                return _PlugInPercentageCompleteStatus;
            }
            set
            {
                _PlugInPercentageCompleteStatus = value;
                NotifyPropertyChanges("PlugInPercentageCompleteStatus");
            }
        }

        public string UtilityPercentageCompleteStatus
        {
            get
            {
                return _UtilityPercentageCompleteStatus;
            }
            set
            {
                _UtilityPercentageCompleteStatus = value;
                NotifyPropertyChanges("UtilityPercentageCompleteStatus");
            }
        }

        public string InstallPlugInPercentageCompleteStatus
        {
            get
            {
                return _InstallPlugInPercentageCompleteStatus;
            }
            set
            {
                _InstallPlugInPercentageCompleteStatus = value;
                NotifyPropertyChanges("InstallPlugInPercentageCompleteStatus");
            }
        }

        public string InstallUtilityPercentageCompleteStatus
        {
            get
            {
                return _InstallUtilityPercentageCompleteStatus;
            }
            set
            {
                _InstallUtilityPercentageCompleteStatus = value;
                NotifyPropertyChanges("InstallUtilityPercentageCompleteStatus");
            }
        }

        public string PlugInPercentageCompleteProgMsg
        {
            get
            {
                return _PlugInPercentageCompleteProgMsg;
            }
            set
            {
                _PlugInPercentageCompleteProgMsg = value;
                NotifyPropertyChanges("PlugInPercentageCompleteProgMsg");

            }
        }

        public string UtilityPercentageCompleteProgMsg
        {
            get
            {
                return _UtilityPercentageCompleteProgMsg;
            }
            set
            {
                _UtilityPercentageCompleteProgMsg = value;
                NotifyPropertyChanges("UtilityPercentageCompleteProgMsg");
            }
        }

        public string InstallPlugInPercentageCompleteProgMsg
        {
            get
            {
                return _InstallPlugInPercentageCompleteProgMsg;
            }
            set
            {
                _InstallPlugInPercentageCompleteProgMsg = value;
                NotifyPropertyChanges("InstallPlugInPercentageCompleteProgMsg");
            }
        }

        public string InstallUtilityPercentageCompleteProgMsg
        {
            get
            {
                return _InstallUtilityPercentageCompleteProgMsg;
            }
            set
            {
                _InstallUtilityPercentageCompleteProgMsg = value;
                NotifyPropertyChanges("InstallUtilityPercentageCompleteProgMsg");
            }
        }

        public string VersionUpdatedTo
        {
            get
            {
                return _VersionUpdatedTo;
            }
            set
            {
                _VersionUpdatedTo = value;
                NotifyPropertyChanges("VersionUpdatedTo");
            }
        }

        public int NewPluginCount
        {
            get
            {
                return _NewPluginCount;
            }
            set
            {
                _NewPluginCount = value;
                NotifyPropertyChanges("NewPluginCount");

            }
        }

        public int UpdatedPluginCount
        {
            get
            {
                return _UpdatedPluginCount;
            }
            set
            {
                _UpdatedPluginCount = value;
                NotifyPropertyChanges("UpdatedPluginCount");
            }
        }

        /// <summary>
        /// In WPF, Hidden keeps a row's layout space and Collapsed removes it. The check and
        /// download code uses Hidden for rows inside a visible page, while SetScreenState mostly
        /// uses Collapsed.
        /// </summary>
        public Visibility UtilityUpdateFound
        {
            get { return _UtilityUpdateFound; }
            set
            {
                _UtilityUpdateFound = value;
                NotifyPropertyChanges("UtilityUpdateFound");
            }
        }

        public Visibility PlugInUpdateFound
        {
            get { return _PlugInUpdateFound; }
            set
            {
                _PlugInUpdateFound = value;
                NotifyPropertyChanges("PlugInUpdateFound");
            }
        }

        public Visibility NewPlugInUpdateFound
        {
            get { return _NewPlugInUpdateFound; }
            set
            {
                _NewPlugInUpdateFound = value;
                NotifyPropertyChanges("NewPlugInUpdateFound");
            }
        }

        public Visibility PlugInProgressDisp
        {
            get { return _PlugInProgressDisp; }
            set
            {
                _PlugInProgressDisp = value;
                NotifyPropertyChanges("PlugInProgressDisp");
            }
        }

        public Visibility UtilityProgressDisp
        {
            get { return _UtilityProgressDisp; }
            set
            {
                _UtilityProgressDisp = value;
                NotifyPropertyChanges("UtilityProgressDisp");
            }
        }

        public Visibility IntroScreen
        {
            get { return _IntroScreen; }
            set
            {
                _IntroScreen = value;
                NotifyPropertyChanges("IntroScreen");
            }
        }

        public Visibility StartScreen
        {
            get { return _StartScreen; }
            set
            {
                _StartScreen = value;
                NotifyPropertyChanges("StartScreen");
            }
        }

        public Visibility DownloadScreen
        {
            get { return _DownloadScreen; }
            set
            {
                _DownloadScreen = value;
                NotifyPropertyChanges("DownloadScreen");
            }
        }

        public Visibility InstallScreen
        {
            get { return _InstallScreen; }
            set
            {
                _InstallScreen = value;
                NotifyPropertyChanges("InstallScreen");
            }
        }

        public Visibility NetworkSearch
        {
            get { return _NetworkSearch; }
            set
            {
                _NetworkSearch = value;
                NotifyPropertyChanges("NetworkSearch");
            }
        }

        public Visibility NetworkFound
        {
            get { return _NetworkFound; }
            set
            {
                _NetworkFound = value;
                NotifyPropertyChanges("NetworkFound");
            }
        }

        public Visibility NetworkNotFound
        {
            get { return _NetworkNotFound; }
            set
            {
                _NetworkNotFound = value;
                NotifyPropertyChanges("NetworkNotFound");
            }
        }

        public Visibility NoUpdates
        {
            get { return _NoUpdates; }
            set
            {
                _NoUpdates = value;
                NotifyPropertyChanges("NoUpdates");
            }
        }

        public Visibility CloseButton
        {
            get { return _CloseButton; }
            set
            {
                _CloseButton = value;
                NotifyPropertyChanges("CloseButton");
            }
        }

        public Visibility CancelButton
        {
            get { return _CancelButton; }
            set
            {
                _CancelButton = value;
                NotifyPropertyChanges("CancelButton");

            }
        }

        public Visibility ContinueButton
        {
            get { return _ContinueButton; }
            set
            {
                _ContinueButton = value;
                NotifyPropertyChanges("ContinueButton");
            }
        }

        public bool ContinueButtonEnable
        {
            get { return _ContinueButtonEnable; }
            set
            {
                _ContinueButtonEnable = value;
                NotifyPropertyChanges("ContinueButtonEnable");
            }
        }

        public Visibility ActivityReportButton
        {
            get { return _ActivityReportButton; }
            set
            {
                _ActivityReportButton = value;
                NotifyPropertyChanges("ActivityReportButton");
            }
        }

        public Visibility FinishButton
        {
            get { return _FinishButton; }
            set
            {
                _FinishButton = value;
                NotifyPropertyChanges("FinishButton");
            }
        }

        public Visibility RebootWarningPanel
        {
            get { return _RebootWarningPanel; }
            set
            {
                _RebootWarningPanel = value;
                NotifyPropertyChanges("RebootWarningPanel");
            }
        }

        public Visibility NotEnoughDiskSpaceMsg
        {
            get { return _NotEnoughDiskSpaceMsg; }
            set
            {
                _NotEnoughDiskSpaceMsg = value;
                NotifyPropertyChanges("NotEnoughDiskSpaceMsg");
            }
        }

        public Visibility ContinueMsg
        {
            get { return _ContinueMsg; }
            set
            {
                _ContinueMsg = value;
                NotifyPropertyChanges("ContinueMsg");
            }
        }

        public Visibility PlugInNotFound
        {
            get { return _PlugInNotFound; }
            set
            {
                _PlugInNotFound = value;
                NotifyPropertyChanges("PlugInNotFound");
            }
        }

        public Visibility InstallInProgress
        {
            get { return _InstallInProgress; }
            set
            {
                _InstallInProgress = value;
                NotifyPropertyChanges("InstallInProgress");
            }
        }

        public Visibility InstallComplete
        {
            get { return _InstallComplete; }
            set
            {
                _InstallComplete = value;
                NotifyPropertyChanges("InstallComplete");
            }
        }

        public string PlugInNotFoundDesc
        {
            get
            {
                return _PlugInNotFoundDesc;
            }
            set
            {
                _PlugInNotFoundDesc = value;
                NotifyPropertyChanges("PlugInNotFoundDesc");
            }
        }

        public bool IsEnabledCancelButton
        {
            get { return _IsEnabledCancelButton; }
            set
            {
                _IsEnabledCancelButton = value;
                NotifyPropertyChanges("IsEnabledCancelButton");
            }
        }

        #endregion




        #region Constructors

        /// <summary>
        /// Picks one of three modes from UpdateInfo.AutoInstallMode. A null UpdateInfo falls
        /// through to interactive mode.
        /// </summary>
        public CheckForUpdatesData(CheckForUpdatesInfo updateInfo)
        {
            UpdateInfo = updateInfo;

            if (_UpdateInfo != null && _UpdateInfo.AutoInstallMode == CheckForUpdatesInfo.CheckForUpdatesMode.AutoInstall)
            {
                // Auto-install mode runs no check and no download. The lists saved by an earlier
                // run are installed by the timer callback.
                CurrentState = ChekcForUpdatesFlowState.Idle;
                SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInstall);

                chkUpdateInstallEventHandler = new EventHandler<InstallUpdateEventArgs>(OnInstallUpdateEvent);
                chkUpdateInstallProgressEventHandler = new EventHandler<InstallUpdatesProgressEventArgs>(OnInstallUpdatesProgressEvent);

                Thread.Sleep(10);

                PendingPluginUpdates = UpdateInfo.AutoDownloadPendingPluginUpdates;
                webUpdates = UpdateInfo.AutoDownloadWebUpdates;

                // If InitAutoDownload selects a page here, such as the disk-space page,
                // AutoInstallUpdates replaces it with the install page when the timer fires.
                InitAutoDownload();//just to populate UI	fields

                // AutoInstallUpdates runs once, 500 ms later, on a pool thread, so the constructor
                // returns before any install starts.
                tm = new Timer(AutoInstallUpdates, null, 500, Timeout.Infinite);
            }
            else if (_UpdateInfo != null && _UpdateInfo.AutoInstallMode == CheckForUpdatesInfo.CheckForUpdatesMode.AutoDownload)
            {
                // Auto-download mode starts downloading from inside the constructor with the saved
                // lists, and the download handlers then carry on to the install.
                CurrentState = ChekcForUpdatesFlowState.Idle;

                chkUpdateWebDownloadEventHandler = new EventHandler<WebDownloadStatusEventArgs>(OnWebDownloadEvent);
                chkUpdateWebDownloadProgressEventHandler = new EventHandler<WebDownloadProgressEventArgs>(OnWebDownloadProgressEvent);
                chkUpdateInstallEventHandler = new EventHandler<InstallUpdateEventArgs>(OnInstallUpdateEvent);
                chkUpdateInstallProgressEventHandler = new EventHandler<InstallUpdatesProgressEventArgs>(OnInstallUpdatesProgressEvent);
                Thread.Sleep(10);

                PendingPluginUpdates = UpdateInfo.AutoDownloadPendingPluginUpdates;
                webUpdates = UpdateInfo.AutoDownloadWebUpdates;

                InitAutoDownload();//just to populate UI fields
                // StartDownload attaches the download handlers before it starts the first
                // transfer.
                StartDownload();
            }
            else
            {
                // Interactive mode shows the start page and waits for CheckUpdates. It creates
                // every handler because this mode walks through check, download and install.
                CurrentState = ChekcForUpdatesFlowState.Idle;
                SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenStart);
                chkUpdateCompleteEventHandler = new EventHandler<CheckForUpdatesCompleteEventArgs>(OnCheckForUpdateCompleteEvent);
                chkUpdateWebDownloadEventHandler = new EventHandler<WebDownloadStatusEventArgs>(OnWebDownloadEvent);
                chkUpdateWebDownloadProgressEventHandler = new EventHandler<WebDownloadProgressEventArgs>(OnWebDownloadProgressEvent);
                chkUpdateInstallEventHandler = new EventHandler<InstallUpdateEventArgs>(OnInstallUpdateEvent);
                chkUpdateInstallProgressEventHandler = new EventHandler<InstallUpdatesProgressEventArgs>(OnInstallUpdatesProgressEvent);
            }
        }

        #endregion


        #region Check For Updates Methods

        /// <summary>
        /// Resets the per-run flags and schedules StartCheckForUpdates on a timer 10 ms later, so
        /// the caller returns at once.
        /// </summary>
        public void CheckUpdates()
        {
            try
            {

                CheckForUpdatesInProgress = true;
                CheckForUpdatesCanceled = false;
                PlugInNotFound = Visibility.Collapsed;

                ResumeAppInstall = false;
                ResumePlugInInstall = false;
                IsEnabledCancelButton = true;
                ErrorOccured = false;
                AppDownloadErrorOccured = false;
                RebootWarningPanel = Visibility.Collapsed;

                PauseInstall = false;
                // A fresh WebUpdates is needed because the check handler appends results with
                // AddRange. Reusing the old one would list every update twice after a second
                // check.
                webUpdates = new WebUpdates();

                //for checking nw is started
                SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenNetSearch);

                Thread.Sleep(10);

                tm = new Timer(StartCheckForUpdates, null, 10, Timeout.Infinite);
                // This info line is written as soon as the timer is scheduled, before the check
                // has run.
                logger.Info(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.CheckUpdates) + NGCheckForUpdatesRes.SuccessfullyCheckedUpdates);
            }
            
            catch (Exception ex)
            {
                // Exceptions are only logged. No page change and no error event follow.
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.CheckUpdates) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);
            }
        }

        /// <summary>
        /// Timer callback that starts the asynchronous check matching UpdateInfo.UpdateType. The
        /// result arrives later through OnCheckForUpdateCompleteEvent. It does nothing when
        /// UpdateInfo is null.
        /// </summary>
        private void StartCheckForUpdates(object sender)
        {
                if (UpdateInfo != null)
                {
                    restartRequired = false;
                    ApplicationManager appMgr = ApplicationManager.GetManager();
                    // If the update service cannot start, the run ends on the network-not-found
                    // page, and ErrorOccured makes any later completion a no-op.
                    if (appMgr.InitAppUpdateService())
                    {
                        // Attached before the async call, so a result that comes back quickly
                        // still reaches the handler.
                        IxmeRel.GetManager().CheckForUpdateCompleteEvent += chkUpdateCompleteEventHandler;

                        switch (UpdateInfo.UpdateType)
                        {
                            case GlobalEnumerations.CheckForUpdatesType.FirmwareAndPlugin:
                                {
                                    appMgr.CheckForAllUpdatesAsync();
                                }
                                break;

                            case GlobalEnumerations.CheckForUpdatesType.NewPluginsApps:
                                {
                                    // The plug-in-only types hide the utility rows with Hidden, so
                                    // the layout keeps their space.
                                    UtilityUpdateFound = Visibility.Hidden;
                                    UtilityProgressDisp = Visibility.Hidden;
                                    appMgr.CheckForNewAndUpdatedPlugInsAsync();
                                }
                                break;

                            case GlobalEnumerations.CheckForUpdatesType.PluginAppForScn:
                                {
                                    UtilityUpdateFound = Visibility.Hidden;
                                    UtilityProgressDisp = Visibility.Hidden;
                                    // With no models in PluginVersion, no check is started here,
                                    // and nothing in this method leaves the search page.
                                    if (UpdateInfo.PluginVersion.Models.Count > 0)
                                    {
                                        string model = UpdateInfo.Model;
                                        // An empty Model falls back to the first listed model.
                                        // With Model "" and Models ["A1", "B2"], the check runs
                                        // for "A1".
                                        if (UpdateInfo.Model == "")
                                        {
                                            model = UpdateInfo.PluginVersion.Models[0];
                                        }
                                        appMgr.CheckPlugInsUpdatesForScnModelAsync(model);
                                    }
                                }
                                break;

                            case GlobalEnumerations.CheckForUpdatesType.PluginAppForScnNFirmware:
                                {
                                    UtilityUpdateFound = Visibility.Hidden;
                                    UtilityProgressDisp = Visibility.Hidden;
                                    if (UpdateInfo.PluginVersion.Models.Count > 0)
                                    {
                                        // Model and Firmware are passed as given, even when Model
                                        // is empty. The Models count only decides whether to check
                                        // at all.
                                        string model = UpdateInfo.Model;
                                        string firmware = UpdateInfo.Firmware;
                                        appMgr.CheckPlugInsUpdatesForScnFirmwareAsync(model, firmware);
                                    }
                                }
                                break;

                            case GlobalEnumerations.CheckForUpdatesType.PluginAppForfirmware:
                                {
                                    UtilityUpdateFound = Visibility.Hidden;
                                    UtilityProgressDisp = Visibility.Hidden;
                                    // Passes the literal "*" as the model, together with
                                    // UpdateInfo.Firmware, without looking at
                                    // PluginVersion.Models.
                                    string model = "*";
                                    string firmware = UpdateInfo.Firmware;
                                    appMgr.CheckPlugInsUpdatesForScnFirmwareAsync(model, firmware);
                                }
                                break;

                            // Any other type starts no check.
                            default:
                                break;

                        }
                    }
                    else
                    {
                        ErrorOccured = true;
                        SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenNetworkNotFound);
                    }
                }
        }

        /// <summary>
        /// Rebuilds the size total, counts and row flags from a webUpdates that is already filled,
        /// for the auto modes where no check ran. It mirrors the success path of
        /// OnCheckForUpdateCompleteEvent but never selects the updates-found page.
        /// </summary>
        private void InitAutoDownload()
        {
            if (webUpdates.ApplicationUpdates.Count > 0)
            {
                RebootWarningPanel = Visibility.Visible;
                restartRequired = true;
            }

            // Example: one update of 300000 bytes and one new plug-in of 900000 bytes give
            // 1200000. GetDownloadSize shows that as 1.1MB (1200000 / 1048576 = 1.14).
            pendingPlugInDownloadSize = 0;
            foreach (var plugin in webUpdates.PluginUpdates)
            {
                pendingPlugInDownloadSize += (long)plugin.Size;
            }

            foreach (var plugin in webUpdates.NewPlugins)
            {
                pendingPlugInDownloadSize += (long)plugin.Size;
            }

            if (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.FirmwareAndPlugin)
            {
                if (webUpdates.ApplicationUpdates.Count > 0)
                {
                    UtilityUpdateFound = Visibility.Visible;
                    UtilityProgressDisp = Visibility.Visible;
                }
                else
                {
                    UtilityUpdateFound = Visibility.Hidden;
                    UtilityProgressDisp = Visibility.Hidden;
                }

                if (webUpdates.NewPlugins.Count == 0 && webUpdates.PluginUpdates.Count == 0)
                {
                    PlugInProgressDisp = Visibility.Hidden;

                }
                else
                {
                    PlugInProgressDisp = Visibility.Visible;
                }

                if (webUpdates.PluginUpdates.Count == 0)
                {
                    PlugInUpdateFound = Visibility.Hidden;
                }
                else
                {
                    PlugInUpdateFound = Visibility.Visible;
                }

                if (webUpdates.NewPlugins.Count == 0)
                {
                    NewPlugInUpdateFound = Visibility.Hidden;
                }
                else
                {
                    NewPlugInUpdateFound = Visibility.Visible;
                }



                // Here UpdatedPluginCount counts updates only. The check handler counts updates
                // plus new plug-ins.
                UpdatedPluginCount = webUpdates.PluginUpdates.Count;
                NewPluginCount = webUpdates.NewPlugins.Count;

                // A failed disk-space check switches to the insufficient-space page. A passed
                // check leaves the page as it is.
                if (!ApplicationManager.GetManager().IsDiskSpaceAvailableForUpdates(webUpdates))
                {
                    SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInsufficientDiskSpace);
                }
            }
            else
            {
                UtilityUpdateFound = Visibility.Hidden;
                UtilityProgressDisp = Visibility.Hidden;

                // For plug-in-only types with nothing to fetch, the no-updates page is shown, and
                // the counts and row flags keep their previous values.
                if (webUpdates.NewPlugins.Count == 0 && webUpdates.PluginUpdates.Count == 0)
                {
                    SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenNoUpdates);
                }
                else
                {
                    if (webUpdates.PluginUpdates.Count == 0)
                    {
                        PlugInUpdateFound = Visibility.Hidden;
                    }
                    else
                    {
                        PlugInUpdateFound = Visibility.Visible;
                    }
                    if (webUpdates.NewPlugins.Count == 0)
                    {
                        NewPlugInUpdateFound = Visibility.Hidden;
                    }
                    else
                    {
                        NewPlugInUpdateFound = Visibility.Visible;
                    }

                    PlugInProgressDisp = Visibility.Visible;
                    UpdatedPluginCount = webUpdates.PluginUpdates.Count;
                    NewPluginCount = webUpdates.NewPlugins.Count;

                    if (!ApplicationManager.GetManager().IsDiskSpaceAvailableForUpdates(webUpdates))
                    {
                        SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInsufficientDiskSpace);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the check result. On success it merges the lists into webUpdates, sets counts
        /// and rows, and picks the no-updates, not-enough-space or updates-found page. Other
        /// statuses set ErrorOccured and detach the handler. Exception and unknown statuses raise
        /// an error event only for the first error. A success that arrives after ErrorOccured is
        /// set fails the first test, matches no named status, and reaches the last branch, where
        /// the latch stops any action.
        /// </summary>
        private void OnCheckForUpdateCompleteEvent(object sender, CheckForUpdatesCompleteEventArgs e)
        {
            if (e.Status == GlobalEnumerations.CheckForUpdatesReturnCodes.CfuSuccess && !ErrorOccured)
            {
                // For the scanner-specific types, an empty result goes to the plug-ins-not-found
                // page instead of the generic no-updates page, and the method returns at once.
                if (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.PluginAppForScn ||
                    UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.PluginAppForScnNFirmware)
                {
                    if (e.PluginUpdates.Count == 0 && e.NewPlugins.Count == 0)
                    {
                        SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenPlugInsNotFound);
                        return;
                    }
                }

                if (e.PluginUpdates.Count == 0 && e.NewPlugins.Count == 0 && e.ApplicationUpdates.Count == 0)
                {
                    SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenNoUpdates);
                }
                else
                {
                    // Appends rather than replaces. CheckUpdates starts each run with an empty
                    // WebUpdates.
                    webUpdates.ApplicationUpdates.AddRange(e.ApplicationUpdates);
                    webUpdates.PluginUpdates.AddRange(e.PluginUpdates);
                    webUpdates.NewPlugins.AddRange(e.NewPlugins);

                    // Saved into UpdateInfo so that a later instance built in an auto mode can
                    // download or install this same set.
                    UpdateInfo.AutoDownloadWebUpdates = webUpdates;

                    if (webUpdates.ApplicationUpdates.Count > 0)
                    {
                        RebootWarningPanel = Visibility.Visible;
                        restartRequired = true; ;
                    }

                    // Summed again over the merged lists, in the same way as in InitAutoDownload.
                    pendingPlugInDownloadSize = 0;

                    foreach (var plugin in webUpdates.PluginUpdates)
                    {
                        pendingPlugInDownloadSize += (long)plugin.Size;
                    }

                    foreach (var plugin in webUpdates.NewPlugins)
                    {
                        pendingPlugInDownloadSize += (long)plugin.Size;
                    }
                    if (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.FirmwareAndPlugin)
                    {
                        if (e.ApplicationUpdates.Count > 0)
                        {
                            UtilityUpdateFound = Visibility.Visible;
                            UtilityProgressDisp = Visibility.Visible;
                        }
                        else
                        {
                            UtilityUpdateFound = Visibility.Hidden;
                            UtilityProgressDisp = Visibility.Hidden;
                        }

                        if (e.NewPlugins.Count == 0 && e.PluginUpdates.Count == 0)
                        {
                            PlugInProgressDisp = Visibility.Hidden;

                        }
                        else
                        {
                            PlugInProgressDisp = Visibility.Visible;
                        }

                        // Unlike InitAutoDownload, PlugInUpdateFound is shown here when either
                        // list is non-empty, not only when updates exist.
                        if (e.NewPlugins.Count == 0 && e.PluginUpdates.Count == 0)
                        {
                            PlugInUpdateFound = Visibility.Hidden;
                        }
                        else
                        {
                            PlugInUpdateFound = Visibility.Visible;
                        }

                        if (e.NewPlugins.Count == 0)
                        {
                            NewPlugInUpdateFound = Visibility.Hidden;
                        }
                        else
                        {
                            NewPlugInUpdateFound = Visibility.Visible;
                        }

                        // Counts both kinds: 3 updates and 2 new plug-ins give UpdatedPluginCount
                        // 5 and NewPluginCount 2.
                        UpdatedPluginCount = e.PluginUpdates.Count + e.NewPlugins.Count;
                        NewPluginCount = e.NewPlugins.Count;

                        if (!ApplicationManager.GetManager().IsDiskSpaceAvailableForUpdates(webUpdates))
                        {
                            SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInsufficientDiskSpace);
                        }
                        else
                        {
                            SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenUpdatesFound);
                        }
                    }
                    else
                    {
                        UtilityUpdateFound = Visibility.Hidden;
                        UtilityProgressDisp = Visibility.Hidden;
                        if (e.NewPlugins.Count == 0 && e.PluginUpdates.Count == 0)
                        {
                            SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenNoUpdates);
                        }
                        else
                        {
                            if (e.PluginUpdates.Count == 0 && e.NewPlugins.Count == 0)
                            {
                                PlugInUpdateFound = Visibility.Hidden;
                            }
                            else
                            {
                                PlugInUpdateFound = Visibility.Visible;
                            }
                            if (e.NewPlugins.Count == 0)
                            {
                                NewPlugInUpdateFound = Visibility.Hidden;
                            }
                            else
                            {
                                NewPlugInUpdateFound = Visibility.Visible;
                            }

                            PlugInProgressDisp = Visibility.Visible;
                            UpdatedPluginCount = e.PluginUpdates.Count + e.NewPlugins.Count;
                            NewPluginCount = e.NewPlugins.Count;

                            if (!ApplicationManager.GetManager().IsDiskSpaceAvailableForUpdates(webUpdates))
                            {
                                SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInsufficientDiskSpace);
                            }
                            else
                            {
                                SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenUpdatesFound);
                            }
                        }
                    }
                }

                // Detaches once the success is handled. The early return for an empty scanner
                // result above does not reach this line.
                IxmeRel.GetManager().CheckForUpdateCompleteEvent -= chkUpdateCompleteEventHandler;

            }
            else if (e.Status == GlobalEnumerations.CheckForUpdatesReturnCodes.CfuOperationCanceled)
            {
                // Cancellation only latches the error, detaches the handler and logs. It changes
                // no page and raises no error event.
                ErrorOccured = true;
                IxmeRel.GetManager().CheckForUpdateCompleteEvent -= chkUpdateCompleteEventHandler;
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnCheckForUpdateCompleteEvent) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + GlobalEnumerations.CheckForUpdatesReturnCodes.CfuOperationCanceled.ToString());
            }
            else if (e.Status == GlobalEnumerations.CheckForUpdatesReturnCodes.CfuDiskSpaceInsufficient)
            {
                ErrorOccured = true;
                IxmeRel.GetManager().CheckForUpdateCompleteEvent -= chkUpdateCompleteEventHandler;
                SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInsufficientDiskSpace);
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnCheckForUpdateCompleteEvent) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + GlobalEnumerations.CheckForUpdatesReturnCodes.CfuDiskSpaceInsufficient.ToString());
            }

            else if (e.Status == GlobalEnumerations.CheckForUpdatesReturnCodes.CfuException)
            {
                // Only the first failure raises CheckForUpdatesError, but the log line is written
                // every time.
                if (!ErrorOccured)
                {
                    ErrorOccured = true;
                    IxmeRel.GetManager().CheckForUpdateCompleteEvent -= chkUpdateCompleteEventHandler;
                    if (CheckForUpdatesError != null)
                    {
                        CheckForUpdatesError(null, new EventArgs());
                    }
                }
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnCheckForUpdateCompleteEvent) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + GlobalEnumerations.CheckForUpdatesReturnCodes.CfuException.ToString());
            }
            else
            {
                // Any other status counts as a web service failure. It raises
                // CheckForUpdatesWebServiceError once and writes no log line.
                if (!ErrorOccured)
                {
                    IxmeRel.GetManager().CheckForUpdateCompleteEvent -= chkUpdateCompleteEventHandler;
                    ErrorOccured = true;
                    if (CheckForUpdatesWebServiceError != null)
                    {
                        CheckForUpdatesWebServiceError(null, new EventArgs());
                    }
                }
            }
        }
        #endregion

        #region Download Updates Methods
        /// <summary>
        /// Starts the plug-in download, new plug-ins first and then updates. It sets CurrentType
        /// first so progress moves the plug-in bar. With nothing to fetch, it goes straight to the
        /// finished page. StartDownload calls it when there is no app update, and the download
        /// error path calls it after an app download fails.
        /// </summary>
        public void DownloadPlugInUpdates()
        {
            ApplicationManager appMgr = ApplicationManager.GetManager();
            webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;
            List<ScannerPlugInVersion> plugInsToDownload = new List<ScannerPlugInVersion>();
            plugInsToDownload.AddRange(webUpdates.NewPlugins);
            plugInsToDownload.AddRange(webUpdates.PluginUpdates);
            if (plugInsToDownload.Count > 0)
            {
                CurrentState = ChekcForUpdatesFlowState.DownloadingPlugInUpdates;
                appMgr.DownloadPlugInsAsync(plugInsToDownload);
            }
            else
            {
                SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenOperationComplete);
            }
        }

        /// <summary>
        /// Begins the download phase. The download handlers are attached before any transfer
        /// starts, stay attached through the app and plug-in downloads, and are removed by
        /// OnWebDownloadEvent or DetachListners. For FirmwareAndPlugin the application package is
        /// downloaded first, and OnWebDownloadEvent starts the plug-ins when it completes. Other
        /// types go straight to the plug-ins.
        /// </summary>
        public void StartDownload()
        {
            try
            {
                ApplicationManager appMgr = ApplicationManager.GetManager();
                IxmeRel.GetManager().WebDownloadEvent += chkUpdateWebDownloadEventHandler;
                IxmeRel.GetManager().WebDownloadProgressEvent += chkUpdateWebDownloadProgressEventHandler;
                PauseInstall = false;

                if (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.FirmwareAndPlugin)
                {
                    SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenDownload);

                    PlugInPercentageComplete = 0;
                    UtilityPercentageComplete = 0;

                    UtilityProgressDisp = Visibility.Visible;

                    // The plug-in line shows the total size until the first progress event
                    // replaces it. For example, 2048 bytes show as 2KB.
                    PlugInPercentageCompleteProgMsg = GetDownloadSize(pendingPlugInDownloadSize);
                    UtilityPercentageCompleteProgMsg = "";

                    // CurrentType must be set before the async call so that the first progress
                    // event lands on the utility bar.
                    webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.NgApp;
                    if (webUpdates.ApplicationUpdates.Count > 0)
                    {
                        CurrentState = ChekcForUpdatesFlowState.DownloadingAppUpdates;
                        appMgr.DownloadAppUpdatesAsync(webUpdates.ApplicationUpdates);
                    }
                    else
                    {
                        // With no application update, the utility rows are hidden and the plug-in
                        // download starts at once.
                        UtilityUpdateFound = Visibility.Hidden;
                        UtilityProgressDisp = Visibility.Hidden;
                        DownloadPlugInUpdates();
                    }
                }
                else
                {
                    SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenDownload);

                    PlugInPercentageComplete = 0;
                    UtilityPercentageComplete = 0;

                    PlugInPercentageCompleteProgMsg = GetDownloadSize(pendingPlugInDownloadSize);
                    UtilityPercentageCompleteProgMsg = "";

                    UtilityProgressDisp = Visibility.Hidden;
                    webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;
                    DownloadPlugInUpdates();
                }
                logger.Info(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.StartDownload) + NGCheckForUpdatesRes.StartedDownload);
            }
            catch (Exception ex)
            {
                // Failures are only logged. No error event is raised.
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.StartDownload) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);
            }
        }

        /// <summary>
        /// Starts an install that was held back because PauseInstall was true after a download. If
        /// both flags are set, only the app install runs. Both flags are cleared either way, and
        /// the plug-ins then follow from the app install's completion handler.
        /// </summary>
        public void ProcessPendingInstalls()
        {
            if (ResumeAppInstall)
            {
                InstallAppUpdates();
            }
            else if (ResumePlugInInstall)
            {
                InstallPlugInUpdates();
            }
            ResumeAppInstall = false;
            ResumePlugInInstall = false;
        }

        public void InstallAppUpdates()
        {
            // Installs webUpdates.ApplicationUpdates. It sets InstallingAppUpdates first so that a
            // ProcessError falls through to the plug-in install, then attaches the install
            // handlers before starting the async call. The plug-ins follow through
            // OnInstallUpdateEvent and InstallAllPlugIns.
            CurrentState = ChekcForUpdatesFlowState.InstallingAppUpdates;
            ApplicationManager appMgr = ApplicationManager.GetManager();
            IxmeRel.GetManager().InstallUpdateEvent += chkUpdateInstallEventHandler;
            IxmeRel.GetManager().InstallUpdatesProgressEvent += chkUpdateInstallProgressEventHandler;
            appMgr.InstallAppUpdatesAsync(webUpdates.ApplicationUpdates);
            SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInstall);
        }

        public void InstallPlugInUpdates()
        {
            // Installs PendingPluginUpdates, which the constructor or OnWebDownloadEvent must have
            // set beforehand. InstallAllPlugIns builds its own list from webUpdates instead.
            CurrentState = ChekcForUpdatesFlowState.InstallingPlugInUpdates;
            ApplicationManager appMgr = ApplicationManager.GetManager();
            IxmeRel.GetManager().InstallUpdateEvent += chkUpdateInstallEventHandler;
            IxmeRel.GetManager().InstallUpdatesProgressEvent += chkUpdateInstallProgressEventHandler;
            appMgr.InstallPlugInsAsync(PendingPluginUpdates);
            SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInstall);
        }
        #endregion

        #region Events
        /// <summary>
        /// Reacts to the end of a transfer; webUpdates.CurrentType tells whether the application or
        /// the plug-ins just finished. After the app, it starts the plug-in download or, when there
        /// are no plug-ins, the app install. After the plug-ins, it starts the app install if one
        /// is waiting and downloaded without error, otherwise the plug-in install. Each install
        /// first waits 3 seconds on the event thread and is deferred if PauseInstall became true in
        /// the meantime.
        /// </summary>
        private void OnWebDownloadEvent(object sender, WebDownloadStatusEventArgs e)
        {
            ApplicationManager appMgr = ApplicationManager.GetManager();
            if (e.State == GlobalEnumerations.WebDownloadStates.Complete && !ErrorOccured)
            {
                if (webUpdates.CurrentType == GlobalEnumerations.WebUpdateFileTypes.NgApp)
                {
                    UtilityPercentageComplete = 100;
                    UtilityPercentageCompleteStatus = "Utility update download complete";
                    UtilityPercentageCompleteProgMsg = "";
                    // Switched before the plug-in download starts, so its progress events move the
                    // plug-in bar.
                    webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;
                    List<ScannerPlugInVersion> plugInsToDownload = new List<ScannerPlugInVersion>();
                    plugInsToDownload.AddRange(webUpdates.NewPlugins);
                    plugInsToDownload.AddRange(webUpdates.PluginUpdates);
                    if (plugInsToDownload.Count > 0)
                    {
                        CurrentState = ChekcForUpdatesFlowState.DownloadingPlugInUpdates;
                        appMgr.DownloadPlugInsAsync(plugInsToDownload);
                        // Returning keeps the download handlers attached, because the plug-in
                        // download raises Complete on them again.
                        return;
                    }
                    else
                    {

                        // Blocks the event thread for 3 seconds before the install. A cancel
                        // during that time leaves PauseInstall true, so the install waits for
                        // ProcessPendingInstalls.
                        Thread.Sleep(3000);
                        if (!PauseInstall)
                        {
                            InstallAppUpdates();
                        }
                        else
                        {
                            ResumeAppInstall = true;
                        }
                    }
                }
                else
                {
                    PlugInPercentageComplete = 100;
                    PlugInPercentageCompleteStatus = NGCheckForUpdatesRes.DownloadingPlugInsC_Message;
                    PlugInPercentageCompleteProgMsg = "";

                    // The install bars start from 0 before whichever install comes next.
                    InstallPlugInPercentageComplete = 0;
                    InstallUtilityPercentageComplete = 0;
                    Thread.Sleep(100);
                    if (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.FirmwareAndPlugin)
                    {
                        // The app is installed first. The plug-ins follow from
                        // OnInstallUpdateEvent, which calls InstallAllPlugIns when the app install
                        // ends, whether it succeeded or failed.
                        if (webUpdates.ApplicationUpdates.Count > 0 && !AppDownloadErrorOccured)
                        {
                            Thread.Sleep(3000);
                            if (!PauseInstall)
                            {
                                InstallAppUpdates();
                            }
                            else
                            {
                                ResumeAppInstall = true;
                            }
                        }
                        else
                        {
                            // Reached when there is no app update or its download failed. Only
                            // plug-ins are installed.
                            UtilityProgressDisp = Visibility.Hidden;
                            webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;
                            List<ScannerPlugInVersion> plugInsToDownload = new List<ScannerPlugInVersion>();
                            plugInsToDownload.AddRange(webUpdates.NewPlugins);
                            plugInsToDownload.AddRange(webUpdates.PluginUpdates);

                            // Stored so that a deferred install through ProcessPendingInstalls
                            // uses the same list.
                            PendingPluginUpdates = plugInsToDownload;
                            if (plugInsToDownload.Count > 0)
                            {
                                Thread.Sleep(3000);
                                if (!PauseInstall)
                                {
                                    InstallPlugInUpdates();
                                }
                                else
                                {
                                    ResumePlugInInstall = true;
                                }
                            }
                            else
                            {
                                SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenOperationComplete);
                            }
                        }
                    }
                    else
                    {
                        UtilityProgressDisp = Visibility.Hidden;
                        webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;
                        List<ScannerPlugInVersion> plugInsToDownload = new List<ScannerPlugInVersion>();
                        plugInsToDownload.AddRange(webUpdates.NewPlugins);
                        plugInsToDownload.AddRange(webUpdates.PluginUpdates);

                        PendingPluginUpdates = plugInsToDownload;
                        if (plugInsToDownload.Count > 0)
                        {
                            Thread.Sleep(3000);
                            if (!PauseInstall)
                            {
                                InstallPlugInUpdates();
                            }
                            else
                            {
                                ResumePlugInInstall = true;
                            }
                        }
                        else
                        {
                            SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenOperationComplete);
                        }
                    }
                }
                // These removals run for every Complete that passes the guard above, except the
                // branch that has just started a plug-in download, which returns first.
                IxmeRel.GetManager().WebDownloadEvent -= chkUpdateWebDownloadEventHandler;
                IxmeRel.GetManager().WebDownloadProgressEvent -= chkUpdateWebDownloadProgressEventHandler;
            }
            else if (e.State == GlobalEnumerations.WebDownloadStates.ProcessError)
            {
                // An app download failure does not end the run. The status line reports it,
                // AppDownloadErrorOccured keeps the app install from starting later, and the
                // plug-ins are downloaded anyway.
                if (CurrentState == ChekcForUpdatesFlowState.DownloadingAppUpdates)
                {
                    UtilityPercentageCompleteStatus = NGCheckForUpdatesRes.UtilityUpdateDownloa_Message1;

                    Thread.Sleep(3000);
                    UtilityPercentageCompleteProgMsg = "";
                    AppDownloadErrorOccured = true;
                    DownloadPlugInUpdates();
                }
                else if (!ErrorOccured)
                {
                    // A plug-in download failure detaches the download handlers and raises
                    // CheckForUpdatesWebServiceError once.
                    IxmeRel.GetManager().WebDownloadEvent -= chkUpdateWebDownloadEventHandler;
                    IxmeRel.GetManager().WebDownloadProgressEvent -= chkUpdateWebDownloadProgressEventHandler;
                    ErrorOccured = true;
                    if (CheckForUpdatesWebServiceError != null)
                    {
                        CheckForUpdatesWebServiceError(null, new EventArgs());
                    }
                }
                // Logged in both cases, including after the first error.
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnWebDownloadEvent) + GlobalEnumerations.WebDownloadStates.ProcessError);
            }
        }

        /// <summary>
        /// Formats a byte count in binary units. 1536000 gives 1.5MB (1536000 / 1048576 = 1.46,
        /// shown to one decimal with N1, which follows the current culture). 1500 gives 1KB because
        /// the KB value is truncated to int. 500 gives 500 Bytes, 1 gives 1 Byte, and 0 or any
        /// negative count gives 0 Bytes.
        /// </summary>
        public static string GetDownloadSize(decimal dlSize)
        {
            string s = "";
            decimal MbSize = 0;
            int KbSize = 0;
            if (dlSize >= MB_LIMIT)
            {
                MbSize = (dlSize / MB_LIMIT);
                s = MbSize.ToString("N1") + "MB";
            }
            else if (dlSize >= KB_LIMIT)
            {
                KbSize = (int)(dlSize / KB_LIMIT);
                s = KbSize.ToString() + "KB";
            }
            else if (dlSize >= 2)
            {
                s = dlSize.ToString() + " Bytes";
            }
            else if (Convert.ToInt32(dlSize) == 1)
            {
                s = dlSize.ToString() + " Byte";
            }
            else
            {
                s = "0 Bytes";
            }
            return s;
        }

        /// <summary>
        /// Turns a progress report into a bar percent and text, routed by webUpdates.CurrentType.
        /// For example, 125 seconds remaining gives 02 minutes and 05 seconds in the MinRemaining
        /// resource pattern. The text reads: downloaded size, the Of resource, total size, then
        /// &gt;&gt; and the time.
        /// </summary>
        private void OnWebDownloadProgressEvent(object sender, WebDownloadProgressEventArgs e)
        {
            // The cast binds before / and %, so minutes and seconds both come from the truncated
            // whole-second count.
            int minutesRemaining = (int)e.SecondsRemaining / 60;
            int secondsRemaining = (int)e.SecondsRemaining % 60;

            string timeRemaining = string.Format(NGCheckForUpdatesRes.MinRemaining, minutesRemaining.ToString("D2"), secondsRemaining.ToString("D2"));

            string downloadedTotalSize = GetDownloadSize(e.DownloadedSize) + " " + NGCheckForUpdatesRes.Of + " " + GetDownloadSize(e.TotalSize) + " >> " + timeRemaining;
            if (webUpdates.CurrentType == GlobalEnumerations.WebUpdateFileTypes.Plugin)
            {
                PlugInPercentageComplete = e.PercentComplete;
                PlugInPercentageCompleteStatus = NGCheckForUpdatesRes.DownloadingPlugIns;
                PlugInPercentageCompleteProgMsg = downloadedTotalSize;
            }
            else if (webUpdates.CurrentType == GlobalEnumerations.WebUpdateFileTypes.NgApp)
            {
                UtilityPercentageComplete = e.PercentComplete;
                UtilityPercentageCompleteStatus = NGCheckForUpdatesRes.DownloadingUtilityUp_Message;
                UtilityPercentageCompleteProgMsg = downloadedTotalSize;
                // While the app downloads, the plug-in line is reset to its pending text.
                PlugInPercentageCompleteStatus = NGCheckForUpdatesRes.PendingPlugInDownlo_Message;

            }
        }

        /// <summary>
        /// Moves the install bars while the status is RetInProgress, routed by
        /// webUpdates.CurrentType as the download steps or InstallAllPlugIns last set it. Any other
        /// status detaches both install handlers and raises CheckForUpdatesInstallError if no error
        /// was latched yet.
        /// </summary>
        private void OnInstallUpdatesProgressEvent(object sender, InstallUpdatesProgressEventArgs e)
        {
            if (e.Status == GlobalEnumerations.IOReturnCodes.RetInProgress)
            {
                if (webUpdates.CurrentType == GlobalEnumerations.WebUpdateFileTypes.Plugin)
                {
                    InstallPlugInPercentageComplete = e.PercentComplete;
                    InstallPlugInPercentageCompleteStatus = NGCheckForUpdatesRes.InstallingPlugIns;
                }
                else if (webUpdates.CurrentType == GlobalEnumerations.WebUpdateFileTypes.NgApp)
                {
                    InstallUtilityPercentageComplete = e.PercentComplete;
                    InstallUtilityPercentageCompleteStatus = NGCheckForUpdatesRes.InstallingUtilityUpd_Message;
                    InstallPlugInPercentageCompleteStatus = NGCheckForUpdatesRes.PendingPlugInInstal_Message;
                }
            }
            else
            {
                IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                if (!ErrorOccured)
                {
                    ErrorOccured = true;
                    if (CheckForUpdatesInstallError != null)
                    {
                        CheckForUpdatesInstallError(null, new EventArgs());
                    }
                }

            }
        }

        /// <summary>
        /// Continues after the app install, whether it succeeded or failed. It installs every new
        /// and updated plug-in from webUpdates after a 3-second pause on the event thread, or
        /// finishes the run when there are none. It attaches no handlers and relies on the ones
        /// InstallAppUpdates attached.
        /// </summary>
        private void InstallAllPlugIns()
        {
            ApplicationManager appMgr = ApplicationManager.GetManager();
            // CurrentType switches to Plugin, so install progress now moves the plug-in bar.
            webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;
            List<ScannerPlugInVersion> plugInsToInstall = new List<ScannerPlugInVersion>();
            plugInsToInstall.AddRange(webUpdates.NewPlugins);
            plugInsToInstall.AddRange(webUpdates.PluginUpdates);
            if (plugInsToInstall.Count > 0)
            {
                CurrentState = ChekcForUpdatesFlowState.InstallingPlugInUpdates;
                Thread.Sleep(3000);
                appMgr.InstallPlugInsAsync(plugInsToInstall);
            }
            else
            {
                SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenOperationComplete);
                CurrentState = ChekcForUpdatesFlowState.Complete;
            }
        }

        /// <summary>
        /// Handles the end of an install. A finished plug-in install closes the run: it shows the
        /// finished page, detaches the handlers, sets state Complete and records history. A
        /// finished or failed app install hands over to InstallAllPlugIns. A plug-in install
        /// failure raises CheckForUpdatesInstallError once.
        /// </summary>
        private void OnInstallUpdateEvent(object sender, InstallUpdateEventArgs e)
        {
            ApplicationManager appMgr = ApplicationManager.GetManager();
            if (e.State == GlobalEnumerations.InstallStates.Complete && !ErrorOccured)
            {
                if (e.InstallType == GlobalEnumerations.WebUpdateFileTypes.Plugin)
                {
                    InstallPlugInPercentageComplete = 100;
                    InstallPlugInPercentageCompleteStatus = NGCheckForUpdatesRes.PlugInInstallComple_Message;
                    SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenOperationComplete);
                    Thread.Sleep(10);
                    IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                    IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                    CurrentState = ChekcForUpdatesFlowState.Complete;
                    // History is written from webUpdates, the whole found set, not from the list
                    // that was installed.
                    appMgr.UpdateCheckForUpdateHistory(webUpdates);
                }
                // A separate if rather than else-if, but a single event has one InstallType, so at
                // most one of the two blocks runs.
                if (e.InstallType == GlobalEnumerations.WebUpdateFileTypes.NgApp)
                {
                    InstallUtilityPercentageComplete = 100;
                    InstallUtilityPercentageCompleteStatus = NGCheckForUpdatesRes.UtilityUpdateInstall_Message2;
                    InstallAllPlugIns();
                }
            }
            else if (e.State == GlobalEnumerations.InstallStates.ProcessError)
            {
                // CurrentState separates an app install failure, which still goes on to the
                // plug-ins, from a plug-in failure, which ends the run.
                if (CurrentState == ChekcForUpdatesFlowState.InstallingAppUpdates)
                {
                    InstallUtilityPercentageCompleteStatus = NGCheckForUpdatesRes.UtilityUpdateInstall_Message;
                    InstallAllPlugIns();

                }
                else if (!ErrorOccured)
                {
                    IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                    IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                    ErrorOccured = true;
                    if (CheckForUpdatesInstallError != null)
                    {
                        CheckForUpdatesInstallError(null, new EventArgs());
                    }
                }
                // The error is logged whichever branch ran.
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnInstallUpdateEvent) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + GlobalEnumerations.InstallStates.ProcessError.ToString());
            }
        }
        #endregion

        #region exit events
        /// <summary>
        /// Removes all five handlers from IxmeRel's events, then asks ApplicationManager to cancel
        /// any update work in progress.
        /// </summary>
        private void DetachListners()
        {
            IxmeRel.GetManager().CheckForUpdateCompleteEvent -= chkUpdateCompleteEventHandler;
            IxmeRel.GetManager().WebDownloadEvent -= chkUpdateWebDownloadEventHandler;
            IxmeRel.GetManager().WebDownloadProgressEvent -= chkUpdateWebDownloadProgressEventHandler;
            IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
            IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
            DorriLia.ApplicationManager.GetManager().CancelUpdateProcess();
        }
        /// <summary>
        /// Cancels once per run, and a second call does nothing until CheckUpdates clears
        /// CheckForUpdatesCanceled. PauseInstall is set so that a download handler still in its
        /// 3-second wait defers its install instead of starting it.
        /// </summary>
        public void CancelCheckForUpdates()
        {
            if (!CheckForUpdatesCanceled)
            {
                CheckForUpdatesCanceled = true;
                DetachListners();
                PauseInstall = true;
            }
        }

        #endregion


        #region View Activity report
        /// <summary>
        /// webUpdates is passed by ref, so the report call can replace the object this class keeps
        /// working with.
        /// </summary>
        public void ShowActivityReport()
        {
            ApplicationManager.GetManager().ShowCheckForUpdatesActivityReport(ref webUpdates);
        }
        #endregion

        #region property change notify
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Error events are raised with a null sender and empty EventArgs. Every raise is guarded
        /// by ErrorOccured and sets it, so at most one error event fires between calls to
        /// CheckUpdates.
        /// </summary>
        public event EventHandler CheckForUpdatesError;
        public event EventHandler CheckForUpdatesWebServiceError;
        public event EventHandler CheckForUpdatesInstallError;

        /// <summary>
        /// Raises PropertyChanged for one property. The null check skips the call when nothing has
        /// subscribed.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        /// <summary>
        /// A second change event with the same signature, raised only through NotifyScreenChanged.
        /// </summary>
        public event PropertyChangedEventHandler ScreenChanged;

        public void NotifyScreenChanged(string PropertyName)
        {
            if (ScreenChanged != null)
            {
                ScreenChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }

        #endregion

        #region Screen states

        /// <summary>
        /// The last page passed to SetScreenState, returned by GetScreenState.
        /// </summary>
        private GlobalEnumerations.CheckForUpdatesScreenState _CurrentScreenState;

        public GlobalEnumerations.CheckForUpdatesScreenState GetScreenState()
        {
            return _CurrentScreenState;
        }
        /// <summary>
        /// Switches the wizard page by setting the flags for that page. Each case sets only the
        /// flags it names, and the rest keep their previous values; for example, the download page
        /// touches neither NetworkFound nor NoUpdates. The requested state is stored at the end,
        /// even for values the switch does not handle.
        /// </summary>
        public void SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState CurrentScreenState)
        {
            switch (CurrentScreenState)
            {
                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenStart:
                // Start and NetSearch share one layout: the search indicator shows, and Continue
                // is visible but disabled until updates are found.
                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenNetSearch:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Visible;
                        DownloadScreen = Visibility.Collapsed;
                        InstallScreen = Visibility.Collapsed;
                        UtilityUpdateFound = Visibility.Collapsed;
                        NetworkSearch = Visibility.Visible;
                        ContinueButton = Visibility.Visible;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Collapsed;
                        FinishButton = Visibility.Collapsed;
                        ActivityReportButton = Visibility.Collapsed;
                        ContinueButtonEnable = false;
                        NetworkFound = Visibility.Collapsed;
                        RebootWarningPanel = Visibility.Collapsed;
                        NoUpdates = Visibility.Collapsed;
                        NetworkNotFound = Visibility.Collapsed;
                        break;
                    }

                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenUpdatesFound:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Visible;
                        DownloadScreen = Visibility.Collapsed;
                        InstallScreen = Visibility.Collapsed;
                        NetworkSearch = Visibility.Collapsed;
                        ContinueButton = Visibility.Visible;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Collapsed;
                        FinishButton = Visibility.Collapsed;
                        ActivityReportButton = Visibility.Collapsed;
                        ContinueButtonEnable = true;
                        NetworkFound = Visibility.Visible;
                        NoUpdates = Visibility.Collapsed;
                        NetworkNotFound = Visibility.Collapsed;
                        NotEnoughDiskSpaceMsg = Visibility.Collapsed;
                        // Shows the continue prompt and hides any earlier disk-space message,
                        // which the download pages do not reset.
                        ContinueMsg = Visibility.Visible;
                    }
                    break;

                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenNetworkNotFound:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Visible;
                        DownloadScreen = Visibility.Collapsed;
                        InstallScreen = Visibility.Collapsed;
                        ContinueButton = Visibility.Collapsed;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Visible;
                        FinishButton = Visibility.Collapsed;
                        ActivityReportButton = Visibility.Collapsed;
                        NetworkSearch = Visibility.Collapsed;
                        RebootWarningPanel = Visibility.Collapsed;
                        NetworkFound = Visibility.Collapsed;
                        NoUpdates = Visibility.Collapsed;
                        NetworkNotFound = Visibility.Visible;
                        // The error pages leave Close as the usable button. Cancel stays visible
                        // but disabled until CheckUpdates enables it again.
                        IsEnabledCancelButton = false;
                        logger.Error(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenNetworkNotFound);
                    }
                    break;
                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInsufficientDiskSpace:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Visible;
                        DownloadScreen = Visibility.Collapsed;
                        InstallScreen = Visibility.Collapsed;
                        ContinueButton = Visibility.Collapsed;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Visible;
                        FinishButton = Visibility.Collapsed;
                        ActivityReportButton = Visibility.Collapsed;
                        NetworkSearch = Visibility.Collapsed;
                        NetworkFound = Visibility.Visible;
                        NoUpdates = Visibility.Collapsed;
                        RebootWarningPanel = Visibility.Collapsed;
                        NetworkNotFound = Visibility.Collapsed;
                        NotEnoughDiskSpaceMsg = Visibility.Visible;
                        ContinueMsg = Visibility.Collapsed;
                        IsEnabledCancelButton = false;
                        // The page change itself is logged as an error, with the enum value as the
                        // message.
                        logger.Error(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInsufficientDiskSpace);
                    }
                    break;
                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenNoUpdates:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Visible;
                        DownloadScreen = Visibility.Collapsed;
                        InstallScreen = Visibility.Collapsed;
                        NetworkSearch = Visibility.Collapsed;
                        NetworkFound = Visibility.Collapsed;
                        NoUpdates = Visibility.Visible;
                        NetworkNotFound = Visibility.Collapsed;
                        ContinueButton = Visibility.Collapsed;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Visible;
                        FinishButton = Visibility.Collapsed;
                        ActivityReportButton = Visibility.Collapsed;
                        RebootWarningPanel = Visibility.Collapsed;
                        ContinueButtonEnable = false;
                        IsEnabledCancelButton = false;
                    }
                    break;
                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenPlugInsNotFound:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Visible;
                        DownloadScreen = Visibility.Collapsed;
                        InstallScreen = Visibility.Collapsed;
                        NetworkSearch = Visibility.Collapsed;
                        NetworkFound = Visibility.Collapsed;
                        NoUpdates = Visibility.Collapsed;
                        PlugInNotFound = Visibility.Visible;
                        NetworkNotFound = Visibility.Collapsed;
                        ContinueButton = Visibility.Collapsed;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Visible;
                        FinishButton = Visibility.Collapsed;
                        ActivityReportButton = Visibility.Collapsed;
                        RebootWarningPanel = Visibility.Collapsed;
                        ContinueButtonEnable = false;
                        IsEnabledCancelButton = false;
                        // Example: with Model empty and Models ["A1"], the text is A1 followed by
                        // the resource message, which starts with a space.
                        if (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.PluginAppForScn)
                        {
                            string model = "";
                            if (UpdateInfo.Model == "")
                            {
                                model = UpdateInfo.PluginVersion.Models[0];
                            }
                            else
                            {
                                model = UpdateInfo.Model;
                            }
                            PlugInNotFoundDesc = model + PLUGIN_NOT_FOUND_MSG;
                        }
                        else if (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.PluginAppForScnNFirmware)
                        {
                            // Takes family, name and firmware from PluginVersion, not from
                            // UpdateInfo.Firmware, joined as Family-Name followed by the fixed
                            // sentence.
                            PlugInNotFoundDesc = UpdateInfo.PluginVersion.Family + "-" + UpdateInfo.PluginVersion.Name + " plug-in revision for firmware " + UpdateInfo.PluginVersion.Firmware + " not found";
                        }
                        else
                        {
                            PlugInNotFoundDesc = PLUGIN_NOT_FOUND_MSG;
                        }
                    }
                    break;
                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenDownload:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Collapsed;
                        DownloadScreen = Visibility.Visible;
                        InstallScreen = Visibility.Collapsed;
                        ContinueButton = Visibility.Visible;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Collapsed;
                        FinishButton = Visibility.Collapsed;
                        ActivityReportButton = Visibility.Collapsed;
                        RebootWarningPanel = Visibility.Collapsed;
                        ContinueButtonEnable = false;
                    }
                    break;
                // Pause sets exactly the same flags as the download page.
                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenPause:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Collapsed;
                        DownloadScreen = Visibility.Visible;
                        InstallScreen = Visibility.Collapsed;
                        ContinueButton = Visibility.Visible;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Collapsed;
                        FinishButton = Visibility.Collapsed;
                        ActivityReportButton = Visibility.Collapsed;
                        RebootWarningPanel = Visibility.Collapsed;
                        ContinueButtonEnable = false;
                    }
                    break;
                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInstall:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Collapsed;
                        DownloadScreen = Visibility.Collapsed;
                        InstallScreen = Visibility.Visible;
                        ContinueButton = Visibility.Visible;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Collapsed;
                        FinishButton = Visibility.Collapsed;
                        ActivityReportButton = Visibility.Collapsed;
                        RebootWarningPanel = Visibility.Collapsed;
                        ContinueButtonEnable = false;
                        // InstallInProgress is shown here and swapped for InstallComplete on the
                        // finished page.
                        InstallInProgress = Visibility.Visible;
                    }
                    break;
                case GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenOperationComplete:
                    {
                        IntroScreen = Visibility.Collapsed;
                        StartScreen = Visibility.Collapsed;
                        DownloadScreen = Visibility.Collapsed;
                        InstallScreen = Visibility.Visible;
                        ContinueButton = Visibility.Collapsed;
                        CancelButton = Visibility.Visible;
                        CloseButton = Visibility.Collapsed;
                        IsEnabledCancelButton = false;
                        FinishButton = Visibility.Visible;
                        ActivityReportButton = Visibility.Visible;
                        RebootWarningPanel = Visibility.Collapsed;
                        // The only place in this class that clears CheckForUpdatesInProgress.
                        CheckForUpdatesInProgress = false;
                        InstallInProgress = Visibility.Collapsed;
                        InstallComplete = Visibility.Visible;
                    }
                    break;
                default:
                    break;
            }
            _CurrentScreenState = CurrentScreenState;
        }
        #endregion

        /// <summary>
        /// Timer callback for auto-install mode, run once 500 ms after construction. It sets the
        /// rows from the saved counts, shows the install page, then starts by type.
        /// FirmwareAndPlugin installs the app first, and the plug-ins follow from
        /// OnInstallUpdateEvent. Plug-in-only types install PendingPluginUpdates directly. Unknown
        /// types start nothing.
        /// </summary>
        private void AutoInstallUpdates(object sender)
        {
            int appUpdateCnt = webUpdates.ApplicationUpdates.Count;
            int pluginUpdateCnt = webUpdates.PluginUpdates.Count;
            int newPluginUpdateCnt = webUpdates.NewPlugins.Count;

            if (appUpdateCnt > 0)
            {
                UtilityUpdateFound = Visibility.Visible;
                UtilityProgressDisp = Visibility.Visible;
            }
            else
            {
                UtilityUpdateFound = Visibility.Hidden;
                UtilityProgressDisp = Visibility.Hidden;
            }

            if (newPluginUpdateCnt == 0 && pluginUpdateCnt == 0)
            {
                PlugInProgressDisp = Visibility.Hidden;

            }
            else
            {
                PlugInProgressDisp = Visibility.Visible;
            }

            if (pluginUpdateCnt == 0)
            {
                PlugInUpdateFound = Visibility.Hidden;
            }
            else
            {
                PlugInUpdateFound = Visibility.Visible;
            }

            if (newPluginUpdateCnt == 0)
            {
                NewPlugInUpdateFound = Visibility.Hidden;
            }
            else
            {
                NewPlugInUpdateFound = Visibility.Visible;
            }

            SetScreenState(GlobalEnumerations.CheckForUpdatesScreenState.CfuScreenInstall);

            switch (UpdateInfo.UpdateType)
            {
                case GlobalEnumerations.CheckForUpdatesType.FirmwareAndPlugin:
                    {
                        InstallAppUpdates();
                    }
                    break;

                case GlobalEnumerations.CheckForUpdatesType.NewPluginsApps:
                    {
                        UtilityUpdateFound = Visibility.Hidden;
                        UtilityProgressDisp = Visibility.Hidden;
                        InstallPlugInUpdates();
                    }
                    break;

                case GlobalEnumerations.CheckForUpdatesType.PluginAppForScn:
                    {
                        UtilityUpdateFound = Visibility.Hidden;
                        UtilityProgressDisp = Visibility.Hidden;
                        InstallPlugInUpdates();
                    }
                    break;

                case GlobalEnumerations.CheckForUpdatesType.PluginAppForScnNFirmware:
                    {
                        UtilityUpdateFound = Visibility.Hidden;
                        UtilityProgressDisp = Visibility.Hidden;
                        InstallPlugInUpdates();
                    }
                    break;

                case GlobalEnumerations.CheckForUpdatesType.PluginAppForfirmware:
                    {
                        UtilityUpdateFound = Visibility.Hidden;
                        UtilityProgressDisp = Visibility.Hidden;
                        InstallPlugInUpdates();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the log prefix: class name CheckForUpdatesData and function name StartDownload
        /// give "[CheckForUpdatesData.StartDownload] ", with a trailing space.
        /// </summary>
        public string GetFunctionName(string className, string FuncName)
        {
            return "[" + className + "." + FuncName + "] ";
        }

        /// <summary>
        /// One static NLog logger named after this class, shared by every instance.
        /// </summary>
        public static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
