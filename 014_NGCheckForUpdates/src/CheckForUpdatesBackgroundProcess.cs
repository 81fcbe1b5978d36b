/*
 * Runs the update panel through one check, download and install cycle and publishes its text,
 * progress and button visibility as change-notifying properties that WPF can bind to. The
 * constructor sorts the fetched lists into an AvailableUpdateType. StartDownload or ContinueUpdate
 * then starts asynchronous manager calls. Each completion event picks the next download or install
 * from Update_Type together with CurrentState, so one run can chain up to four steps. Every layout
 * change goes through SetUpdateStates, which rewrites the whole panel for one UpdateStates value.
 * Two flags latch failures until BeginCheckForUpdates, RestartCheckForUpdateInternal or
 * RetryUpdate clear them: ErrorOccured for the run and AppDownloadErrorOccured for the utility
 * download.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using NG = DorriLia;
using NGSolGlob = MeltaLor;
using NGWeb = MeltaLor;
using NLog;
using NGV = NGVendor;
using System.Threading;
using System.Windows.Threading;
using System.Windows;


namespace NGCheckForUpdates
{
    using Properties;

    /// <summary>
    /// This is the view model behind the update panel. Update_Type records what is available and
    /// CurrentState records the phase. Download and install results arrive as IxmeRel events
    /// handled by the On… methods.
    /// </summary>
    public class CheckForUpdatesBackgroundProcess : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by all instances; each message is prefixed by GetFunctionName with the class name
        /// and a resource-held method label.
        /// </summary>
        public static readonly Logger logger = LogManager.GetCurrentClassLogger();

        MeltaLor.CheckForUpdatesInfo _UpdateInfo;
        /// <summary>
        /// Counts consecutive Error_WebService_Unavailable layouts. SetUpdateStates restarts the
        /// check while the count is 1 to 3 and on the fourth resets it to 0 and stops. The error,
        /// no-update and completion layouts also reset it, while the progress, checking, retry,
        /// pending and preferences layouts leave it alone.
        /// </summary>
        private int reattemptCounts = 0;

        /// <summary>
        /// Unlike the other public properties, setting this raises no PropertyChanged, so a binding
        /// to it does not refresh when it is replaced.
        /// </summary>
        public MeltaLor.CheckForUpdatesInfo UpdateInfo
        {
            set
            {
                _UpdateInfo = value;
            }
            get
            {
                return _UpdateInfo;
            }
        }//UpdateInfo
                     
        /// <summary>
        /// Starts with a resource message until the constructor's Checking_in_Progress layout
        /// replaces it. Like every notifying setter here it raises PropertyChanged even when the
        /// new value equals the old one, so each SetUpdateStates call sends one notification per
        /// property it writes.
        /// </summary>
        private string _UpdateStatusMessage = NGCheckForUpdatesRes.YourUtilityAndPlugI_Message1;
        public string UpdateStatusMessage
        {
            set
            {
                _UpdateStatusMessage = value;
                NotifyPropertyChanges("UpdateStatusMessage");
            }
            get
            {
                return _UpdateStatusMessage;
            }
        }//UpdateStatusMessage

        
        /// <summary>
        /// Written by SetUpdateStates from its ProgValue argument or a forced 0. The download and
        /// install progress handlers also write it directly, which moves the bar without changing
        /// the rest of the layout.
        /// </summary>
        int _ProgressPercentageComplete;
        public int ProgressPercentageComplete
        {
            set
            {
                _ProgressPercentageComplete = value;
                NotifyPropertyChanges("ProgressPercentageComplete");
            }
            get
            {
                return _ProgressPercentageComplete;
            }
        }//ProgressPercentageComplete
                      
        /// <summary>
        /// Text beside the progress bar. OnWebDownloadProgressEvent builds it from two
        /// GetDownloadSize results joined by the Of resource, followed by " &gt;&gt; " and the
        /// remaining time. Install layouts clear it to an empty string.
        /// </summary>
        private string _ProgressPercentageCompleteProgMsg = "";
        public string ProgressPercentageCompleteProgMsg
        {
            set
            {
                _ProgressPercentageCompleteProgMsg = value;
                NotifyPropertyChanges("ProgressPercentageCompleteProgMsg");
            }
            get
            {
                return _ProgressPercentageCompleteProgMsg;
            }
        }//ProgressPercentageCompleteProgMsg
                      
        string _VersionUpdatedTo = String.Empty;
        public string VersionUpdatedTo
        {
            set
            {
                _VersionUpdatedTo = value;
                NotifyPropertyChanges("VersionUpdatedTo");
            }
            get
            {
                return _VersionUpdatedTo;
            }
        }//VersionUpdatedTo
 
        /// <summary>
        /// All Visibility properties start Collapsed, so only the status message shows until the
        /// constructor's first SetUpdateStates call; after that each SetUpdateStates case rewrites
        /// them as a set.
        /// </summary>
        private System.Windows.Visibility _ProgressBarVisibility = Visibility.Collapsed;
        public Visibility ProgressBarVisibility
        {
            set
            {
                _ProgressBarVisibility = value;
                NotifyPropertyChanges("ProgressBarVisibility");
            }
            get
            {
                return _ProgressBarVisibility;
            }
        }//ProgressBarVisibility
                      
        /// <summary>
        /// Shown together with the bar in the four download layouts, where the text carries sizes
        /// and remaining time; install layouts show the bar but hide this text.
        /// </summary>
        private System.Windows.Visibility _ProgressStatusVisibility = Visibility.Collapsed;
        public Visibility ProgressStatusVisibility
        {
            set
            {
                _ProgressStatusVisibility = value;
                NotifyPropertyChanges("ProgressStatusVisibility");
            }
            get
            {
                return _ProgressStatusVisibility;
            }
        }//ProgressStatusVisibility
                      
        /// <summary>
        /// Visible in the resting layouts: errors, no updates, completions, pending and
        /// preferences. Collapsed while checking, retrying, downloading or installing.
        /// </summary>
        private System.Windows.Visibility _UpdateReportButton = Visibility.Collapsed;
        public Visibility UpdateReportButton
        {
            set
            {
                _UpdateReportButton = value;
                NotifyPropertyChanges("UpdateReportButton");
            }
            get
            {
                return _UpdateReportButton;
            }
        }//UpdateReportButton

        private System.Windows.Visibility _ContinueBtn = Visibility.Collapsed;
        public Visibility ContinueBtn
        {
            set
            {
                _ContinueBtn = value;
                NotifyPropertyChanges("ContinueBtn");
            }
            get
            {
                return _ContinueBtn;
            }
        }//ContinueBtn

        private System.Windows.Visibility _RestartButton = Visibility.Collapsed;
        public Visibility RestartButton
        {
            set
            {
                _RestartButton = value;
                NotifyPropertyChanges("RestartButton");
            }
            get
            {
                return _RestartButton;
            }
        }//RestartButton

        /// <summary>
        /// Visible in just three layouts: disk space, install error and network error. The
        /// service-unavailable layout keeps it hidden and instead restarts the check by itself
        /// through reattemptCounts.
        /// </summary>
        private System.Windows.Visibility _RetryBtn = Visibility.Collapsed;
        public Visibility RetryBtn
        {
            set
            {
                _RetryBtn = value;
                NotifyPropertyChanges("RetryBtn");
            }
            get
            {
                return _RetryBtn;
            }
        }//RetryBtn

        /// <summary>
        /// Set Visible by the Error_Network layout and by no other case.
        /// </summary>
        private System.Windows.Visibility _NetworkReqButton = Visibility.Collapsed;
        public Visibility NetworkReqButton
        {
            set
            {
                _NetworkReqButton = value;
                NotifyPropertyChanges("NetworkReqButton");
            }
            get
            {
                return _NetworkReqButton;
            }
        }//NetworkReqButton

        /// <summary>
        /// Image_Visibility and BusyIcon_Visibility are set as opposites in every case of
        /// SetUpdateStates: the busy icon while work runs, the status image when resting.
        /// </summary>
        private System.Windows.Visibility _Image_Visibility = Visibility.Collapsed;
        public Visibility Image_Visibility
        {
            set
            {
                _Image_Visibility = value;
                NotifyPropertyChanges("Image_Visibility");
            }
            get
            {
                return _Image_Visibility;
            }
        }//Image_Visibility
                      
        private System.Windows.Visibility _BusyIcon_Visibility = Visibility.Collapsed;
        public Visibility BusyIcon_Visibility
        {
            set
            {
                _BusyIcon_Visibility = value;
                NotifyPropertyChanges("BusyIcon_Visibility");
            }
            get
            {
                return _BusyIcon_Visibility;
            }
        }//BusyIcon_Visibility
                      
        /// <summary>
        /// Shown for the disk, install and network errors. The service-unavailable layout shows the
        /// info icon instead.
        /// </summary>
        private System.Windows.Visibility _ImError_Visbility = Visibility.Collapsed;
        public Visibility ImError_Visbility 
        {
            set
            {
                _ImError_Visbility = value;
                NotifyPropertyChanges("ImError_Visbility");
            }
            get
            {
                return _ImError_Visbility;
            }
        }//ImError_Visbility

        private System.Windows.Visibility _ImWarning_Visbility = Visibility.Collapsed;
        public Visibility ImWarning_Visbility
        {
            set
            {
                _ImWarning_Visbility = value;
                NotifyPropertyChanges("ImWarning_Visbility");
            }
            get
            {
                return _ImWarning_Visbility;
            }
        }//ImWarning_Visbility

        /// <summary>
        /// Info icon for every resting layout that is not one of the three errors, including the
        /// service-unavailable layout.
        /// </summary>
        private System.Windows.Visibility _ImInfo_Visbility = Visibility.Collapsed;
        public Visibility ImInfo_Visbility
        {
            set
            {
                _ImInfo_Visbility = value;
                NotifyPropertyChanges("ImInfo_Visbility");
            }
            get
            {
                return _ImInfo_Visbility;
            }
        }//ImInfo_Visbility

        /// <summary>
        /// Visible in the resting info layouts except the two utility-completion layouts, which
        /// raise ShowRestartDialog instead.
        /// </summary>
        private System.Windows.Visibility _C4UButton = Visibility.Collapsed;
        public Visibility C4UButton
        {
            set
            {
                _C4UButton = value;
                NotifyPropertyChanges("C4UButton");
            }
            get
            {
                return _C4UButton;
            }
        }//C4UButton

        /// <summary>
        /// Hidden after a partial plug-in install, after a combined utility and plug-in install,
        /// and in the preferences layout. The other info layouts show it.
        /// </summary>
        private System.Windows.Visibility _SupportedModelsButton = Visibility.Collapsed;
        public Visibility SupportedModelsButton
        {
            set
            {
                _SupportedModelsButton = value;
                NotifyPropertyChanges("SupportedModelsButton");
            }
            get
            {
                return _SupportedModelsButton;
            }
        }//SupportedModelsButton

        /// <summary>
        /// Where a layout shows it at all, visibility follows the vendor RelNotes flag. The
        /// partial, combined-completion, error and all progress layouts collapse it regardless of
        /// the flag.
        /// </summary>
        private System.Windows.Visibility _RelNotesButton = Visibility.Collapsed;
        public Visibility RelNotesButton
        {
            set
            {
                _RelNotesButton = value;
                NotifyPropertyChanges("RelNotesButton");
            }
            get
            {
                return _RelNotesButton;
            }
        }//RelNotesButton

        /// <summary>
        /// Null except after a utility install completes, when it holds a resource message followed
        /// by the application's full name and a period; every other layout sets it back to null.
        /// </summary>
        private string _ImageHeader_Tooltip = null;
        public string ImageHeader_Tooltip
        {
            set
            {
                _ImageHeader_Tooltip = value;
                NotifyPropertyChanges("ImageHeader_Tooltip");
            }
            get
            {
                return _ImageHeader_Tooltip;
            }
        }//ImageHeader_Tooltip
              

        /// <summary>
        /// Visible only in the Start_Preferences layout that SetAutoC4UDisabled applies.
        /// </summary>
        private System.Windows.Visibility _PreferencesBtn_Visbility = Visibility.Collapsed;
        public Visibility PreferencesBtn_Visbility
        {
            set
            {
                _PreferencesBtn_Visbility = value;
                NotifyPropertyChanges("PreferencesBtn_Visbility");
            }
            get
            {
                return _PreferencesBtn_Visbility;
            }
        }//PreferencesBtn_Visbility

        /// <summary>
        /// Chosen in the constructor from the list counts in webUpdates. OnInstallUpdateEvent can
        /// later switch it to Plugins_Only_Partially when corrupted plug-ins leave some new ones
        /// behind. StartDownload, ContinueUpdate and both completion handlers branch on it.
        /// </summary>
        public enum AvailableUpdateType
        {
            Plugins_Only,
            Plugins_Only_Partially,
            Utility_Only,
            Utility_And_Plugins,
            No_Updates,
            No_Utility_Updates,
            No_Plugin_Updates,
        }

        /// <summary>
        /// Records which asynchronous step was started last, so the shared completion handlers can
        /// tell which step an event ends. Utility_And_Plugins relies on it to chain app download,
        /// plug-in download, app install and plug-in install.
        /// </summary>
        private enum ChekcForUpdatesFlowState
        {
            Idle,
            DownloadingAppUpdates,
            DownloadingPlugInUpdates,
            InstallingAppUpdates,
            InstallingPlugInUpdates,
            Complete
        };

        /// <summary>
        /// Each value names one panel layout applied by SetUpdateStates; the prefix tells which
        /// flow uses it.
        /// </summary>
        private enum UpdateStates
        {
            Plugins_Only_Download,
            Plugins_Only_Install,
            Plugins_Only_Complete,
            Plugins_Only_Complete_partially,
            Util_Only_Download_Available,
            Util_Only_Download,
            Util_Only_Install,
            Util_Only_Complete,
            Util_Plugin_Download_Available,
            Util_Plugin_Download_Util,
            Util_Plugin_Download_Plugin,
            Util_Plugin_Install_Util,
            Util_Plugin_Install_Plugin,
            Util_Plugin_Complete,
            No_Updates,
            No_Plugin_Updates,
            No_Utility_Updates,
            Checking_in_Progress,
            Retry_Download,
            Pending_Updates_Available,
            Start_Preferences,
            Error_WebService_Unavailable,
            Error_Install_Updates,
            Error_Network,
            Error_Disk_Space
        }


        //*******Variables used to store application state
        public List<NGSolGlob.ScannerPlugInVersion> CorruptedPlugInsList { get; set; }
        string PLUGIN_NOT_FOUND_MSG = " " + NGCheckForUpdatesRes.PluginNotFound;
        /// <summary>
        /// Binary units: 1024 bytes per KB and 1048576 (1024 × 1024) per MB, used by
        /// GetDownloadSize.
        /// </summary>
        const int KB_LIMIT = 1024;
        const int MB_LIMIT = 1048576;
        /// <summary>
        /// Read after each 3-second wait in OnWebDownloadEvent. If it is true then, the download is
        /// finished but no install starts and the download layout stays on screen. StartDownload
        /// resets it to false.
        /// </summary>
        public bool PauseInstall = false;
        /// <summary>
        /// Latch for the first failure. Error events are raised only while it is false, and a
        /// successful download or install event that arrives while it is true changes nothing. It
        /// is cleared by the constructor, BeginCheckForUpdates, RestartCheckForUpdateInternal and
        /// RetryUpdate.
        /// </summary>
        private bool ErrorOccured = false;
        /// <summary>
        /// Set when the utility download fails. While it is set, the success paths of Utility_Only
        /// and Utility_And_Plugins do not start the app install; a retry or restart clears it.
        /// </summary>
        private bool AppDownloadErrorOccured = false;
        private AvailableUpdateType Update_Type;
        public bool CheckForUpdatesInProgress=false;
        public bool CheckForUpdatesCanceled = false;
        private ChekcForUpdatesFlowState CurrentState;
        /// <summary>
        /// The constructor replaces this instance with UpdateInfo.AutoDownloadWebUpdates, which may
        /// be null. The handlers read and filter its lists in place, and the same object goes to
        /// ViewUpdateReport and the manager's history.
        /// </summary>
        private NGSolGlob.WebUpdates webUpdates = new NGSolGlob.WebUpdates();
        private long pendingPlugInDownloadSize = 0;
        /// <summary>
        /// The list handed to InstallPlugInsAsync. It starts as
        /// UpdateInfo.AutoDownloadPendingPluginUpdates and is replaced by NewPlugins plus
        /// PluginUpdates after a plug-in-only download, or after the app install in the combined
        /// flow.
        /// </summary>
        private List<NGSolGlob.ScannerPlugInVersion> PendingPluginUpdates;
        public bool restartRequired = false;
        /// <summary>
        /// Exists between RetryUpdate and the timer's first tick, which stops it and sets the field
        /// back to null.
        /// </summary>
        DispatcherTimer RetryUpdateTimer;

        /// <summary>
        /// Created once in the constructor. Every += and -= on IxmeRel uses these fields, so
        /// subscriptions added by StartDownload and the install methods can be removed later by the
        /// handlers, DetachListners and the retry tick.
        /// </summary>
        EventHandler<NG.WebDownloadStatusEventArgs> chkUpdateWebDownloadEventHandler;
        EventHandler<NG.WebDownloadProgressEventArgs> chkUpdateWebDownloadProgressEventHandler;
        EventHandler<NG.InstallUpdateEventArgs> chkUpdateInstallEventHandler;
        EventHandler<NG.InstallUpdatesProgressEventArgs> chkUpdateInstallProgressEventHandler;
        //********Constructor
        public CheckForUpdatesBackgroundProcess(MeltaLor.CheckForUpdatesInfo updateInfo)
        {
            // With a null updateInfo nothing below runs: the handler fields stay null, the error
            // events are not wired, and Update_Type keeps its default Plugins_Only, the first enum
            // member. webUpdates keeps the instance it was initialised with.
            if (null != updateInfo)
            {
                // Clears the manager-wide running flag. StartDownload and ContinueUpdate set it
                // again, and the completion and failure paths clear it.
                NG.ApplicationManager.GetManager().IsC4URunning = false;
                ErrorOccured = false;
                UpdateInfo = updateInfo;
                CurrentState = ChekcForUpdatesFlowState.Idle;
                chkUpdateWebDownloadEventHandler = new EventHandler<NG.WebDownloadStatusEventArgs>(OnWebDownloadEvent);
                chkUpdateWebDownloadProgressEventHandler = new EventHandler<NG.WebDownloadProgressEventArgs>(OnWebDownloadProgressEvent);
                chkUpdateInstallEventHandler = new EventHandler<NG.InstallUpdateEventArgs>(OnInstallUpdateEvent);
                chkUpdateInstallProgressEventHandler = new EventHandler<NG.InstallUpdatesProgressEventArgs>(OnInstallUpdatesProgressEvent);
                // The object handles both of its own error events, so raising them from the On…
                // handlers leads into the layout logic. The events are public, so other code can
                // subscribe as well.
                CheckForUpdatesWebServiceError += new EventHandler(OnCheckForUpdatesWebServiceError);
                CheckForUpdatesInstallError += new EventHandler(OnCheckForUpdatesInstallError);
                Update_Type = AvailableUpdateType.No_Updates;
                // Shows the busy checking layout at once; this case does not touch
                // reattemptCounts.
                SetUpdateStates(UpdateStates.Checking_in_Progress, 0, "");
                System.Threading.Thread.Sleep(10);
                // Both lists come from the supplied result rather than a new fetch. webUpdates may
                // become null here, which the check below guards against.
                PendingPluginUpdates = UpdateInfo.AutoDownloadPendingPluginUpdates;
                webUpdates = UpdateInfo.AutoDownloadWebUpdates;
                // CorruptedPlugInsList is still null at this point, so this call changes nothing
                // yet; the same filter matters later in the install-error and install-completion
                // paths.
                modifyWebUpdatesWithCorruptedPlugins(ref webUpdates);
                if (null != webUpdates)
                {
                    // New plug-ins and plug-in updates are counted together, and the five tests
                    // cover every combination of counts. For example, 2 new plug-ins, 0 plug-in
                    // updates and 1 app update give Utility_And_Plugins. 1 new plug-in, no app
                    // updates and 1 corrupted entry give Plugins_Only_Partially, and the same
                    // without a corrupted entry gives Plugins_Only. Nothing at all gives
                    // No_Updates.
                    if ((webUpdates.NewPlugins.Count > 0 || webUpdates.PluginUpdates.Count > 0) && (webUpdates.ApplicationUpdates.Count > 0))
                        Update_Type = AvailableUpdateType.Utility_And_Plugins;
                    else if ((webUpdates.NewPlugins.Count > 0 || webUpdates.PluginUpdates.Count > 0) && (webUpdates.ApplicationUpdates.Count == 0 && webUpdates.CorruptedPlugins.Count > 0))
                        Update_Type = AvailableUpdateType.Plugins_Only_Partially;
                    else if ((webUpdates.NewPlugins.Count > 0 || webUpdates.PluginUpdates.Count > 0) && (webUpdates.ApplicationUpdates.Count == 0))
                        Update_Type = AvailableUpdateType.Plugins_Only;
                    else if ((webUpdates.NewPlugins.Count == 0 && webUpdates.PluginUpdates.Count == 0 && webUpdates.ApplicationUpdates.Count > 0))
                        Update_Type = AvailableUpdateType.Utility_Only;
                    else if ((webUpdates.NewPlugins.Count == 0 && webUpdates.PluginUpdates.Count == 0 && webUpdates.ApplicationUpdates.Count == 0))
                        Update_Type = AvailableUpdateType.No_Updates;
                }
            }
        }//CheckForUpdatesBackgroundProcess

        /// <summary>
        /// Raised by OnWebDownloadEvent after a failure outside the app download. The layout it
        /// sets may restart the check straight away; see the reattemptCounts handling in
        /// SetUpdateStates.
        /// </summary>
        private void OnCheckForUpdatesWebServiceError(Object sender, EventArgs e)
        {
            SetUpdateStates(UpdateStates.Error_WebService_Unavailable, 0, "");
        }//OnCheckForUpdatesWebServiceError
        /// <summary>
        /// Re-filters NewPlugins against the latest corrupted list first, so the test below sees
        /// only what survived. If new plug-ins remain alongside corrupted ones, the run is shown as
        /// a partial success. Otherwise it is shown as an install error with a retry button.
        /// </summary>
        private void OnCheckForUpdatesInstallError(Object sender, EventArgs e)
        {
            modifyWebUpdatesWithCorruptedPlugins(ref webUpdates);
            if (webUpdates.NewPlugins.Count > 0 && webUpdates.CorruptedPlugins.Count > 0)
                SetUpdateStates(UpdateStates.Plugins_Only_Complete_partially, 0, "");
            else
                SetUpdateStates(UpdateStates.Error_Install_Updates, 0, "");
        }//OnCheckForUpdatesInstallError

        /// <summary>
        /// Downloads new plug-ins and plug-in updates as one list. With both lists empty it neither
        /// changes CurrentState nor starts a download. The download handlers must already be
        /// attached, as StartDownload does before calling it.
        /// </summary>
        public void DownloadPlugInUpdates()
        {
            NG.ApplicationManager mgr = NG.ApplicationManager.GetManager();
            webUpdates.CurrentType = NGWeb.GlobalEnumerations.WebUpdateFileTypes.Plugins;

            List<NGSolGlob.ScannerPlugInVersion> plugins = new List<NGSolGlob.ScannerPlugInVersion>();
            plugins.AddRange(webUpdates.NewPlugins);
            plugins.AddRange(webUpdates.PluginUpdates);
            if (plugins.Count > 0)
            {
                CurrentState = ChekcForUpdatesFlowState.DownloadingPlugInUpdates;
                mgr.DownloadPlugInsAsync(plugins);
            }
        }//DownloadPlugInUpdates

        /// <summary>
        /// Adds the download handlers each time it runs. RetryUpdateTimer_Tick removes them first,
        /// so a retry leaves one subscription of each.
        /// </summary>
        public void StartDownload()
        {
            try
            {
                NG.ApplicationManager mgr = NG.ApplicationManager.GetManager();
                NG.IxmeRel.GetManager().WebDownloadEvent += chkUpdateWebDownloadEventHandler;
                NG.IxmeRel.GetManager().WebDownloadProgressEvent += chkUpdateWebDownloadProgressEventHandler;
                PauseInstall = false;
                // The two utility types go through ContinueUpdate. Every other type, including
                // Plugins_Only_Partially and No_Updates, takes the plug-in path, which starts
                // nothing when both plug-in lists are empty.
                if (Update_Type == AvailableUpdateType.Utility_And_Plugins)
                    ContinueUpdate();
                else if (Update_Type == AvailableUpdateType.Utility_Only)
                    ContinueUpdate();
                else
                {
                    mgr.IsC4URunning = true;
                    // pendingPlugInDownloadSize keeps its initial 0 here, and GetDownloadSize(0)
                    // gives "0 Bytes" as the first progress text until the first progress event
                    // replaces it.
                    SetUpdateStates(UpdateStates.Plugins_Only_Download, 0, GetDownloadSize(pendingPlugInDownloadSize));
                    DownloadPlugInUpdates();
                }
                logger.Info(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.StartDownload) + NGCheckForUpdatesRes.StartedDownload);
            }
            catch (Exception ex)
            {
                // Any exception, including one from the manager calls, is logged and swallowed,
                // and whatever layout was set before it stays on screen.
                logger.Error (GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.StartDownload) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon  +ex.Message);
            }
        }//StartDownload

        //---- this method will set the state based on the update available.
        private void SetUpdateStates(UpdateStates State, int ProgValue, string ProgMsg)
        {
            // Each case writes the whole panel for one state, so nothing from the previous layout
            // leaks through. A value with no case, such as Util_Only_Download_Available, returns
            // without changing anything. The error, no-update and completion layouts ignore both
            // arguments and force 0 and an empty message, so a caller's 100 is never shown there.
            switch (State)
            {
                // The disk-space, install-error and network-error layouts differ only in their
                // message and in whether NetworkReqButton shows. All three offer Retry and reset
                // reattemptCounts.
                case UpdateStates.Error_Disk_Space:
                    UpdateStatusMessage = NGCheckForUpdatesRes.ThereIsNotEnoughDisk_Message + " ";
                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Visible;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Visible;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    reattemptCounts = 0;
                    break;
                case UpdateStates.Error_Install_Updates:
                    UpdateStatusMessage = NGCheckForUpdatesRes.ErrorInstallingUpdat_Message + " ";
                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Visible;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Visible;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    reattemptCounts = 0;
                    break;
                case UpdateStates.Error_Network:
                    UpdateStatusMessage = NGCheckForUpdatesRes.NoInternetConnection_Message + " ";
                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Visible;
                    NetworkReqButton = Visibility.Visible;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Visible;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    reattemptCounts = 0;
                    break;
                case UpdateStates.Error_WebService_Unavailable:
                    // The message is read from the application manager, the same call the
                    // no-update layouts use, rather than from a resource.
                    UpdateStatusMessage =   NG.ApplicationManager.GetManager().GetCheckForUpdateStatusMessage();
                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Visible;
                    SupportedModelsButton = Visibility.Visible;
                    RelNotesButton = NGV.VendorInfo.GetBoolean(NGV.VendorInfo.BooleanKey.RelNotes) ? Visibility.Visible : Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    // Trace: the first three consecutive failures raise the count to 1, 2 and 3,
                    // and each restarts the check, whose Checking_in_Progress layout at once
                    // replaces the one just set. The fourth raises it to 4, which resets it to 0
                    // and leaves this layout on screen. Any success or other error layout in
                    // between resets the count.
                    reattemptCounts++;
                    if (reattemptCounts <= 3)
                        RestartCheckForUpdateInternal();
                    else
                    {
                        reattemptCounts = 0;
                        // Re-reads the manager message after the attempts run out, so the final
                        // layout shows the manager's current status text.
                        UpdateStatusMessage = NG.ApplicationManager.GetManager().GetCheckForUpdateStatusMessage();
                    }


                    break;
                case UpdateStates.No_Updates:
                    // The manager's status message is stored back under LastUpdateSubTag, unless
                    // it begins with the InstallationOfTool resource text; in that case it is
                    // shown but not stored.
                    UpdateStatusMessage = NG.ApplicationManager.GetManager().GetCheckForUpdateStatusMessage();
                    if (!UpdateStatusMessage.StartsWith(NGCheckForUpdatesRes.InstallationOfTool))
                        NG.ApplicationManager.GetManager().UpdateCheckForUpdateMessage(NGCheckForUpdatesRes.LastUpdateSubTag, UpdateStatusMessage);

                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Visible;
                    SupportedModelsButton = Visibility.Visible;
                    RelNotesButton = NGV.VendorInfo.GetBoolean(NGV.VendorInfo.BooleanKey.RelNotes) ? Visibility.Visible : Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    reattemptCounts = 0;
                    break;
                // Same layout and storage rule as No_Updates.
                case UpdateStates.No_Plugin_Updates:
                    UpdateStatusMessage = NG.ApplicationManager.GetManager().GetCheckForUpdateStatusMessage();
                    if (!UpdateStatusMessage.StartsWith(NGCheckForUpdatesRes.InstallationOfTool))
                        NG.ApplicationManager.GetManager().UpdateCheckForUpdateMessage(NGCheckForUpdatesRes.LastUpdateSubTag, UpdateStatusMessage);

                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Visible;
                    SupportedModelsButton = Visibility.Visible;
                    RelNotesButton = NGV.VendorInfo.GetBoolean(NGV.VendorInfo.BooleanKey.RelNotes) ? Visibility.Visible : Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    reattemptCounts = 0;
                    break;
                // Same layout and storage rule as No_Updates.
                case UpdateStates.No_Utility_Updates:
                    UpdateStatusMessage = NG.ApplicationManager.GetManager().GetCheckForUpdateStatusMessage();
                    if (!UpdateStatusMessage.StartsWith(NGCheckForUpdatesRes.InstallationOfTool))
                        NG.ApplicationManager.GetManager().UpdateCheckForUpdateMessage(NGCheckForUpdatesRes.LastUpdateSubTag, UpdateStatusMessage);

                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Visible;
                    SupportedModelsButton = Visibility.Visible;
                    RelNotesButton = NGV.VendorInfo.GetBoolean(NGV.VendorInfo.BooleanKey.RelNotes) ? Visibility.Visible : Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    reattemptCounts = 0;
                    break;

                case UpdateStates.Plugins_Only_Complete:
                    // The message is the LastUpdate resource followed by the current date and time
                    // in the current culture's short formats and a period. It is stored with the
                    // manager under LastUpdateSubTag.
                    UpdateStatusMessage = NGCheckForUpdatesRes.LastUpdate + " " + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString() + ".";

                    NG.ApplicationManager.GetManager().UpdateCheckForUpdateMessage(NGCheckForUpdatesRes.LastUpdateSubTag, UpdateStatusMessage);
                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Visible;
                    SupportedModelsButton = Visibility.Visible;
                    RelNotesButton = NGV.VendorInfo.GetBoolean(NGV.VendorInfo.BooleanKey.RelNotes) ? Visibility.Visible : Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    reattemptCounts = 0;
                    break;
                // Same timestamped message and storage as a full plug-in completion, but the
                // supported-models and release-notes buttons stay hidden.
                case UpdateStates.Plugins_Only_Complete_partially:
                    UpdateStatusMessage = NGCheckForUpdatesRes.LastUpdate + " " + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString() + ".";

                    NG.ApplicationManager.GetManager().UpdateCheckForUpdateMessage(NGCheckForUpdatesRes.LastUpdateSubTag, UpdateStatusMessage);
                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Visible;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    reattemptCounts = 0;
                    break;
                // Download layout: the bar shows ProgValue and the status text shows ProgMsg.
                // Later progress events change only those two values, not this layout.
                case UpdateStates.Plugins_Only_Download:
                    UpdateStatusMessage = NGCheckForUpdatesRes.DownloadingPlugIns;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = ProgMsg;
                    ProgressBarVisibility = Visibility.Visible;
                    ProgressStatusVisibility = Visibility.Visible;
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
                // Install layout: the bar shows ProgValue, and the status text is cleared and
                // hidden because OnInstallUpdatesProgressEvent writes only the percentage.
                case UpdateStates.Plugins_Only_Install:
                    UpdateStatusMessage = NGCheckForUpdatesRes.InstallingPlugIns;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = "";                   
                    ProgressBarVisibility = Visibility.Visible;
                    ProgressStatusVisibility = Visibility.Collapsed;                    
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
                // Besides the timestamped message, this sets a tooltip naming the application and
                // raises ShowRestartDialog. That event is invoked directly, so a handler must be
                // attached by the time a utility install completes.
                case UpdateStates.Util_Only_Complete:
                    UpdateStatusMessage = NGCheckForUpdatesRes.LastUpdate + " " + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString() + ".";
  
                    NG.ApplicationManager.GetManager().UpdateCheckForUpdateMessage(NGCheckForUpdatesRes.LastUpdateSubTag, UpdateStatusMessage);
                    reattemptCounts = 0;
                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Visible;
                    RelNotesButton = NGV.VendorInfo.GetBoolean(NGV.VendorInfo.BooleanKey.RelNotes) ? Visibility.Visible : Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = NGCheckForUpdatesRes.TheUtilityUpdateRequ_Message + NGV.VendorInfo.GetString(NGV.VendorInfo.StringKey.ApplicationFullName) + ".";
                    ShowRestartDialog.Invoke(null, new EventArgs());
                    reattemptCounts = 0;
                    break;
                case UpdateStates.Util_Only_Download:
                    UpdateStatusMessage = NGCheckForUpdatesRes.DownloadingUtilityUp_Message;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = ProgMsg;
                    ProgressBarVisibility = Visibility.Visible;
                    ProgressStatusVisibility = Visibility.Visible;
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
                case UpdateStates.Util_Only_Install:
                    UpdateStatusMessage = NGCheckForUpdatesRes.InstallingUtilityUpd_Message;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Visible;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
                // Same as Util_Only_Complete, except that the supported-models and release-notes
                // buttons are hidden as well.
                case UpdateStates.Util_Plugin_Complete:
                    UpdateStatusMessage = NGCheckForUpdatesRes.LastUpdate + " " + DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString() + ".";
      
                    NG.ApplicationManager.GetManager().UpdateCheckForUpdateMessage(NGCheckForUpdatesRes.LastUpdateSubTag, UpdateStatusMessage);
                    reattemptCounts=0;
                    ProgressPercentageComplete = 0;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    reattemptCounts = 0;
                    ImageHeader_Tooltip = NGCheckForUpdatesRes.TheUtilityUpdateRequ_Message + NGV.VendorInfo.GetString(NGV.VendorInfo.StringKey.ApplicationFullName) + ".";
                    ShowRestartDialog.Invoke(null, new EventArgs());
                    break;
                // Set by OnWebDownloadEvent after the app download succeeds in the combined flow,
                // just before the plug-in download starts; the bar restarts from the ProgValue
                // passed, 0 there.
                case UpdateStates.Util_Plugin_Download_Plugin:
                    UpdateStatusMessage = NGCheckForUpdatesRes.UtilityDownloadCompl_Message;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = ProgMsg;
                    ProgressBarVisibility = Visibility.Visible;
                    ProgressStatusVisibility = Visibility.Visible;
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
                case UpdateStates.Util_Plugin_Download_Util:
                    UpdateStatusMessage = NGCheckForUpdatesRes.DownloadingUtilityUp_Message;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = ProgMsg;
                    ProgressBarVisibility = Visibility.Visible;
                    ProgressStatusVisibility = Visibility.Visible;
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
                // Set by OnInstallUpdateEvent once the app install succeeds in the combined flow,
                // with 0 as the new starting percentage.
                case UpdateStates.Util_Plugin_Install_Plugin:
                    UpdateStatusMessage = NGCheckForUpdatesRes.UtilityUpdateInstall_Message3;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Visible;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
                // The combined flow uses it twice: at 0 when the app install starts and at 100 for
                // half a second before the plug-in install layout.
                case UpdateStates.Util_Plugin_Install_Util:
                    UpdateStatusMessage = NGCheckForUpdatesRes.InstallingUtilityUpd_Message;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Visible;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
                // Resting layout from SetPendingUpdateAvailable. Unlike the no-update layouts it
                // stores no message and leaves reattemptCounts alone.
                case UpdateStates.Pending_Updates_Available:
                    UpdateStatusMessage = NGCheckForUpdatesRes.CheckForUpdatesProce_Message;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Visible;
                    SupportedModelsButton = Visibility.Visible;
                    RelNotesButton = NGV.VendorInfo.GetBoolean(NGV.VendorInfo.BooleanKey.RelNotes) ? Visibility.Visible : Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
                // Resting layout from SetAutoC4UDisabled, the one case that shows the preferences
                // button; it hides the supported-models button.
                case UpdateStates.Start_Preferences:
                    UpdateStatusMessage = NGCheckForUpdatesRes.AutomatedCheckForUpd_Message + " ";
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = "";
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Visible;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Visible;
                    BusyIcon_Visibility = Visibility.Collapsed;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Visible;
                    C4UButton = Visibility.Visible;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = NGV.VendorInfo.GetBoolean(NGV.VendorInfo.BooleanKey.RelNotes) ? Visibility.Visible : Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Visible;
                    ImageHeader_Tooltip = null;
                    break;
                // Busy-only layout used by the constructor and by every restart path. It leaves
                // reattemptCounts unchanged, which lets the service-unavailable counter survive
                // the restarts that counter itself triggers.
                case UpdateStates.Checking_in_Progress:
                    UpdateStatusMessage = NGCheckForUpdatesRes.CheckingForUpdates_Message;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = ProgMsg;
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;

                // Busy-only layout shown during RetryUpdate's 1.5-second wait, until StartDownload
                // replaces it.
                case UpdateStates.Retry_Download:
                    UpdateStatusMessage = NGCheckForUpdatesRes.RetryingToDownloadUp_Message;
                    ProgressPercentageComplete = ProgValue;
                    ProgressPercentageCompleteProgMsg = ProgMsg;
                    ProgressBarVisibility = Visibility.Collapsed;
                    ProgressStatusVisibility = Visibility.Collapsed;
                    UpdateReportButton = Visibility.Collapsed;
                    ContinueBtn = Visibility.Collapsed;
                    RestartButton = Visibility.Collapsed;
                    RetryBtn = Visibility.Collapsed;
                    NetworkReqButton = Visibility.Collapsed;
                    Image_Visibility = Visibility.Collapsed;
                    BusyIcon_Visibility = Visibility.Visible;
                    ImError_Visbility = Visibility.Collapsed;
                    ImWarning_Visbility = Visibility.Collapsed;
                    ImInfo_Visbility = Visibility.Collapsed;
                    C4UButton = Visibility.Collapsed;
                    SupportedModelsButton = Visibility.Collapsed;
                    RelNotesButton = Visibility.Collapsed;
                    PreferencesBtn_Visbility = Visibility.Collapsed;
                    ImageHeader_Tooltip = null;
                    break;
            }//Switch end
        }//SetUpdateStates

        /// <summary>
        /// Sets CurrentState before subscribing and starting, so any completion event finds the
        /// app-install state. The install handlers are added on each call.
        /// </summary>
        public void InstallAppUpdates()
        {
            CurrentState = ChekcForUpdatesFlowState.InstallingAppUpdates;
            NG.ApplicationManager mgr = NG.ApplicationManager.GetManager();
            NG.IxmeRel.GetManager().InstallUpdateEvent += chkUpdateInstallEventHandler;
            NG.IxmeRel.GetManager().InstallUpdatesProgressEvent += chkUpdateInstallProgressEventHandler;
            mgr.InstallAppUpdatesAsync(webUpdates.ApplicationUpdates);
        }//InstallAppUpdates

        /// <summary>
        /// Installs PendingPluginUpdates rather than the current webUpdates lists, so callers
        /// refresh that field first; both completion handlers do so before calling this.
        /// </summary>
        public void InstallPlugInUpdates()
        {
            CurrentState = ChekcForUpdatesFlowState.InstallingPlugInUpdates;
            NG.ApplicationManager mgr = NG.ApplicationManager.GetManager();
            NG.IxmeRel.GetManager().InstallUpdateEvent += chkUpdateInstallEventHandler;
            NG.IxmeRel.GetManager().InstallUpdatesProgressEvent += chkUpdateInstallProgressEventHandler;
            mgr.InstallPlugInsAsync(PendingPluginUpdates);
        }//InstallPlugInUpdates
      
        /// <summary>
        /// Runs for each finished download. Only the Successful and Failed states change anything.
        /// Any other state, or a success that arrives after ErrorOccured was set, reaches only the
        /// final log line.
        /// </summary>
        private void OnWebDownloadEvent(Object sender, NG.WebDownloadStatusEventArgs e)
        {
            try
            {
                NG.ApplicationManager mgr = NG.ApplicationManager.GetManager();
                if (e.State == NGSolGlob.GlobalEnumerations.WebDownloadStates.Successful && !ErrorOccured)
                {
                    // Each update type continues differently. Utility_And_Plugins chains app
                    // download, plug-in download and then app install. Utility_Only,
                    // Plugins_Only and Plugins_Only_Partially go straight to install. Any other
                    // type reaches the final else and gets the No_Updates layout with no
                    // install.
                    if (Update_Type == AvailableUpdateType.Utility_And_Plugins)
                    {
                        // After the app download, the plug-in download follows. Returning here
                        // keeps the download handlers attached for the second download's event.
                        // With no plug-ins left, the code falls through and detaches them.
                        if (CurrentState == ChekcForUpdatesFlowState.DownloadingAppUpdates)
                        {
                            System.Collections.Generic.List<NGSolGlob.ScannerPlugInVersion> plugins = new System.Collections.Generic.List<NGSolGlob.ScannerPlugInVersion>();
                            plugins.AddRange(webUpdates.NewPlugins);
                            plugins.AddRange(webUpdates.PluginUpdates);
                            if (plugins.Count > 0)
                            {
                                //Continue downloading plug-ins
                                SetUpdateStates(UpdateStates.Util_Plugin_Download_Plugin, 0, "");
                                CurrentState = ChekcForUpdatesFlowState.DownloadingPlugInUpdates;
                                mgr.DownloadPlugInsAsync(plugins);
                                return;
                            }
                        }
                        else if (CurrentState == ChekcForUpdatesFlowState.DownloadingPlugInUpdates)
                        {
                            // When the plug-in download finishes, the app install comes next. The
                            // plug-ins are installed later, from OnInstallUpdateEvent, after the
                            // app install completes.
                            if (webUpdates.ApplicationUpdates.Count > 0)
                            {
                                //Continue the install
                                if (!AppDownloadErrorOccured)
                                {
                                    // Blocks the calling thread for 3 seconds. PauseInstall is
                                    // read only after the wait, so setting it during that window
                                    // still stops the install.
                                    System.Threading.Thread.Sleep(3000);
                                    if (!PauseInstall)
                                    {
                                        SetUpdateStates(UpdateStates.Util_Plugin_Install_Util, 0, "");
                                        InstallAppUpdates();
                                    }
                                }
                                else
                                    SetUpdateStates(UpdateStates.Error_Install_Updates, 0, "");
                            }
                        }
                    }
                    else if (Update_Type == AvailableUpdateType.Utility_Only)
                    {
                        // If AppDownloadErrorOccured is set, nothing is installed and the layout
                        // is left as it is.
                        if (webUpdates.ApplicationUpdates.Count > 0 && !AppDownloadErrorOccured)
                        {
                            System.Threading.Thread.Sleep(3000);
                            if (!PauseInstall)
                            {
                                SetUpdateStates(UpdateStates.Util_Only_Install, 0, "");
                                InstallAppUpdates();
                            }
                        }
                    }
                    else if (Update_Type == AvailableUpdateType.Plugins_Only || Update_Type == AvailableUpdateType.Plugins_Only_Partially)
                    {
                        // Rebuilds PendingPluginUpdates from the current lists, so the install
                        // uses the lists as they stand now instead of the list taken from
                        // UpdateInfo.
                        System.Collections.Generic.List<NGSolGlob.ScannerPlugInVersion> plugins = new System.Collections.Generic.List<NGSolGlob.ScannerPlugInVersion>();
                        plugins.AddRange(webUpdates.NewPlugins);
                        plugins.AddRange(webUpdates.PluginUpdates);
                        PendingPluginUpdates = plugins;
                        if (plugins.Count > 0)
                        {
                            //Continue the install
                            System.Threading.Thread.Sleep(3000);
                            if (!PauseInstall)
                            {
                                SetUpdateStates(UpdateStates.Plugins_Only_Install, 0, "");
                                InstallPlugInUpdates();
                            }
                        }
                    }
                    else if (Update_Type == AvailableUpdateType.No_Plugin_Updates)
                    {
                        SetUpdateStates(UpdateStates.No_Plugin_Updates, 0, "");
                    }
                    else if (Update_Type == AvailableUpdateType.No_Utility_Updates)
                    {
                        SetUpdateStates(UpdateStates.No_Utility_Updates, 0, "");
                    }
                    else
                        SetUpdateStates(UpdateStates.No_Updates, 0, "");

                    // Reached by every successful path except the early return above. The download
                    // handlers come off here because any following step reports through the
                    // install events.
                    NG.IxmeRel.GetManager().WebDownloadEvent -= chkUpdateWebDownloadEventHandler;
                    NG.IxmeRel.GetManager().WebDownloadProgressEvent -= chkUpdateWebDownloadProgressEventHandler;
                }
                else if (e.State == NGSolGlob.GlobalEnumerations.WebDownloadStates.Failed)
                {
                    mgr.IsC4URunning = false;
                    // A failed app download shows the install-error layout after a 3-second pause
                    // and sets AppDownloadErrorOccured. It neither sets ErrorOccured nor raises an
                    // event, so this branch does not trigger the automatic restart.
                    if (CurrentState == ChekcForUpdatesFlowState.DownloadingAppUpdates)
                    {
                        System.Threading.Thread.Sleep(3000);
                        SetUpdateStates(UpdateStates.Error_Install_Updates, 0, "");
                        AppDownloadErrorOccured = true;
                        NG.IxmeRel.GetManager().WebDownloadEvent -= chkUpdateWebDownloadEventHandler;
                        NG.IxmeRel.GetManager().WebDownloadProgressEvent -= chkUpdateWebDownloadProgressEventHandler;
                    }
                    else if (!ErrorOccured)
                    {
                        // Any other failure is reported once. The latch is set before the event is
                        // raised. The event's own handler may restart the check through
                        // SetUpdateStates, which clears ErrorOccured again within this same call.
                        NG.IxmeRel.GetManager().WebDownloadEvent -= chkUpdateWebDownloadEventHandler;
                        NG.IxmeRel.GetManager().WebDownloadProgressEvent -= chkUpdateWebDownloadProgressEventHandler;
                        ErrorOccured = true;
                        mgr.IsC4URunning = false;
                        CheckForUpdatesWebServiceError.Invoke(null, new EventArgs());
                    }
                    logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnWebDownloadEvent) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + NGSolGlob.GlobalEnumerations.WebDownloadStates.Failed.ToString());
                }
                logger.Info(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnWebDownloadEvent) + NGCheckForUpdatesRes.WebUpdateDownloadCompleteEventHandler);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnWebDownloadEvent) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);
            }
        }//OnWebDownloadEvent

        //get download size
        public static string GetDownloadSize(decimal dlSize)
        {
            string dlSizeToPrint = "";
            decimal kbLimit, dlSizeInMB;
            kbLimit = dlSizeInMB = 0;
            int dlSizeInKB = 0;

            if (dlSize >= MB_LIMIT)
            {
                dlSizeInMB = dlSize / MB_LIMIT;
                dlSizeToPrint = dlSizeInMB.ToString("N1") + "MB";
            }
            else if (dlSize >= KB_LIMIT)
            {
                dlSizeInKB = (int)(dlSize / KB_LIMIT);
                dlSizeToPrint = dlSizeInKB.ToString() + "KB";
            }
            else
            {
                if (dlSize >= 2)
                    dlSizeToPrint = dlSize.ToString() + " Bytes";
                else
                {
                    if (Convert.ToInt32(dlSize) == 1)
                        dlSizeToPrint = dlSize.ToString() + " Byte";
                    else
                        dlSizeToPrint = "0 Bytes";
                }
            }
            return dlSizeToPrint;
        }//GetDownloadSize

        /// <summary>
        /// Trace: SecondsRemaining 125 gives 2 minutes and 5 seconds, formatted as "02" and "05"
        /// into the MinRemaining resource. The cast applies to SecondsRemaining before dividing, so
        /// fractional seconds are dropped first. Only the percentage and text change; the layout
        /// stays.
        /// </summary>
        private void OnWebDownloadProgressEvent(Object sender, NG.WebDownloadProgressEventArgs e)
        {
            try
            {
                int dlMinutes = (int)e.SecondsRemaining / 60;
                int dlSeconds = (int)e.SecondsRemaining % 60;
                String tRemainingTime = String.Format(NGCheckForUpdatesRes.MinRemaining, dlMinutes.ToString("D2"), dlSeconds.ToString("D2"));
                String progressMessage = GetDownloadSize(e.DownloadedSize) + " " + NGCheckForUpdatesRes.Of + " " + GetDownloadSize(e.TotalSize) + " >> " + tRemainingTime;
                ProgressPercentageComplete = e.PercentComplete;
                ProgressPercentageCompleteProgMsg = progressMessage;
                logger.Info(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnWebDownloadProgressEvent) + NGCheckForUpdatesRes.WebDownloadProgressPercentageCompleted);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnWebDownloadProgressEvent) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);
            }
        }//OnWebDownloadProgressEvent

        /// <summary>
        /// Success and extract-started statuses move the bar. Any other status counts as a failure:
        /// the install handlers are removed and CheckForUpdatesInstallError is raised once per run,
        /// which OnCheckForUpdatesInstallError turns into the partial or error layout.
        /// </summary>
        private void OnInstallUpdatesProgressEvent(Object sender, NG.InstallUpdatesProgressEventArgs e)
        {
            try
            {
                if (e.Status == NGSolGlob.GlobalEnumerations.IOReturnCodes.kIOReturnSuccess || e.Status == NGSolGlob.GlobalEnumerations.IOReturnCodes.kIOReturnExtractStarted)
                    ProgressPercentageComplete = e.PercentComplete;
                else
                {
                    NG.IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                    NG.IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                    if (!ErrorOccured)
                    {
                        ErrorOccured = true;
                        CheckForUpdatesInstallError.Invoke(null, new EventArgs());
                    }
                }
                logger.Info(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnInstallUpdatesProgressEvent) + NGCheckForUpdatesRes.InstallUpdatesProgressPercentageCompleted);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnInstallUpdatesProgressEvent) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);
            }
        }//OnInstallUpdatesProgressEvent
      
        /// <summary>
        /// Installs new plug-ins and updates straight from webUpdates after a 3-second pause. It
        /// leaves CurrentState, PendingPluginUpdates and the event subscriptions as they are,
        /// except that with both lists empty it marks the flow Complete.
        /// </summary>
        private void InstallAllPlugIns()
        {
            NG.ApplicationManager mgr = NG.ApplicationManager.GetManager();
            List<NGSolGlob.ScannerPlugInVersion> plugins = new List<NGSolGlob.ScannerPlugInVersion>();
            plugins.AddRange(webUpdates.NewPlugins);
            plugins.AddRange(webUpdates.PluginUpdates);
            if (plugins.Count > 0)
            {
                System.Threading.Thread.Sleep(3000);
                mgr.InstallPlugInsAsync(plugins);
            }
            else
            {
               CurrentState = ChekcForUpdatesFlowState.Complete;
            }
        }//InstallAllPlugIns

        /// <summary>
        /// Handles each install completion. It records the corrupted list from the event and
        /// filters NewPlugins against it. If new plug-ins remain next to corrupted ones, it
        /// switches Update_Type to Plugins_Only_Partially before routing, so even a combined run
        /// then finishes through the partial branch.
        /// </summary>
        private void OnInstallUpdateEvent(Object sender, NG.InstallUpdateEventArgs e)
        {
            try
            {
                //Some plugins were found to be corrupted while final install of plugins. Need to do clean-up.
                CorruptedPlugInsList = e.corruptedPluginList;
                // Filtering runs only when the event reports at least one corrupted plug-in; an
                // empty list leaves NewPlugins and CorruptedPlugins as they were.
                if (CorruptedPlugInsList.Count > 0)
                    modifyWebUpdatesWithCorruptedPlugins(ref webUpdates);

                if (webUpdates.NewPlugins.Count > 0 && webUpdates.CorruptedPlugins.Count > 0)
                    Update_Type = AvailableUpdateType.Plugins_Only_Partially;
                NG.ApplicationManager mgr = NG.ApplicationManager.GetManager();
                if (e.State == NGSolGlob.GlobalEnumerations.InstallStates.Completed && !ErrorOccured)
                {
                    if (Update_Type == AvailableUpdateType.Utility_And_Plugins)
                    {
                        // The app install has finished, so the plug-in install follows. The bar
                        // shows 100 for half a second before the plug-in layout starts at 0. The
                        // method returns in both cases, keeping the install handlers attached.
                        if (CurrentState == ChekcForUpdatesFlowState.InstallingAppUpdates)
                        {
                            System.Collections.Generic.List<NGSolGlob.ScannerPlugInVersion> plugins = new System.Collections.Generic.List<NGSolGlob.ScannerPlugInVersion>();
                            plugins.AddRange(webUpdates.NewPlugins);
                            plugins.AddRange(webUpdates.PluginUpdates);
                            PendingPluginUpdates = plugins;
                            if (plugins.Count > 0)
                            {
                                //Continue the install of plug-ins
                                SetUpdateStates(UpdateStates.Util_Plugin_Install_Util, 100, "");
                                System.Threading.Thread.Sleep(500);
                                SetUpdateStates(UpdateStates.Util_Plugin_Install_Plugin, 0, "");
                                InstallPlugInUpdates();
                            }
                            return;
                        }
                        else if (CurrentState == ChekcForUpdatesFlowState.InstallingPlugInUpdates)
                        {
                            // The plug-in install ends the combined flow. This branch clears the
                            // running flag and shows the completion layout, which raises
                            // ShowRestartDialog. It then detaches the install handlers and records
                            // webUpdates in the manager's history.
                            mgr.IsC4URunning = false;
                            SetUpdateStates(UpdateStates.Util_Plugin_Complete, 100, "");
                            CurrentState = ChekcForUpdatesFlowState.Complete;
                            NG.IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                            NG.IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                            mgr.UpdateCheckForUpdateHistory(webUpdates);
                        }
                    }
                    else if (Update_Type == AvailableUpdateType.Utility_Only)
                    {
                        // Shows 100% for half a second before the completion layout, which itself
                        // forces the bar back to 0 and hides it.
                        SetUpdateStates(UpdateStates.Util_Only_Install, 100, "");
                        System.Threading.Thread.Sleep(500);
                        mgr.IsC4URunning = false;
                        SetUpdateStates(UpdateStates.Util_Only_Complete, 100, "");
                        CurrentState = ChekcForUpdatesFlowState.Complete;
                        NG.IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                        NG.IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                        mgr.UpdateCheckForUpdateHistory(webUpdates);
                    }
                    else if (Update_Type == AvailableUpdateType.Plugins_Only)
                    {
                        // Same sequence as the utility branch, ending in the plug-in completion
                        // layout, which raises no restart dialog.
                        SetUpdateStates(UpdateStates.Plugins_Only_Install, 100, "");
                        System.Threading.Thread.Sleep(500);
                        mgr.IsC4URunning = false;
                        SetUpdateStates(UpdateStates.Plugins_Only_Complete, 100, "");
                        CurrentState = ChekcForUpdatesFlowState.Complete;
                        NG.IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                        NG.IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                        mgr.UpdateCheckForUpdateHistory(webUpdates);
    }
                    else if (Update_Type == AvailableUpdateType.Plugins_Only_Partially)
                    {
                        // Same sequence again, but ends in the partial layout, which keeps the
                        // supported-models and release-notes buttons hidden.
                        SetUpdateStates(UpdateStates.Plugins_Only_Install, 100, "");
                        System.Threading.Thread.Sleep(500);
                        mgr.IsC4URunning = false;
                        SetUpdateStates(UpdateStates.Plugins_Only_Complete_partially, 100, "");
                        CurrentState = ChekcForUpdatesFlowState.Complete;
                        NG.IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                        NG.IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                        mgr.UpdateCheckForUpdateHistory(webUpdates);
                    }
                    System.Threading.Thread.Sleep(10);
                }
                else if (e.State == NGSolGlob.GlobalEnumerations.InstallStates.Failed)
                {
                    mgr.IsC4URunning = false;
                    // A failure is routed by how far the run got. A partial plug-in run still
                    // finishes as partial. A failed app install shows the error layout and still
                    // writes history. Anything else raises CheckForUpdatesInstallError, and only
                    // while ErrorOccured is still false.
                    if (Update_Type == AvailableUpdateType.Plugins_Only_Partially)
                    {
                        SetUpdateStates(UpdateStates.Plugins_Only_Install, 100, "");
                        System.Threading.Thread.Sleep(500);
                        mgr.IsC4URunning = false;
                        SetUpdateStates(UpdateStates.Plugins_Only_Complete_partially, 100, "");
                        CurrentState = ChekcForUpdatesFlowState.Complete;
                        NG.IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                        NG.IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                        mgr.UpdateCheckForUpdateHistory(webUpdates);
                    }
                    else if (CurrentState == ChekcForUpdatesFlowState.InstallingAppUpdates)
                    {
                        SetUpdateStates(UpdateStates.Error_Install_Updates, 0, "");
                        NG.IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                        NG.IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                        mgr.UpdateCheckForUpdateHistory(webUpdates);
                    }
                    else if (!ErrorOccured)
                    {
                        NG.IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
                        NG.IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
                        ErrorOccured = true;
                        mgr.IsC4URunning = false;
                        CheckForUpdatesInstallError.Invoke(null, new EventArgs());
                      mgr.UpdateCheckForUpdateHistory(webUpdates);
                    }
                    logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnInstallUpdateEvent) + NGSolGlob.GlobalEnumerations.InstallStates.Failed.ToString());
                }
                logger.Info(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnInstallUpdateEvent) + NGCheckForUpdatesRes.InstallUpdateCompleteEventHandler);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnInstallUpdateEvent) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);
            }
        }//OnInstallUpdateEvent

        /// <summary>
        /// The ref parameter shadows the field of the same name, and every call passes that field,
        /// so the shared object is changed. NewPlugins is filtered in place while PluginUpdates is
        /// untouched, and CorruptedPlugins becomes the same list object as CorruptedPlugInsList. A
        /// repeated call removes nothing new. With a null CorruptedPlugInsList nothing changes.
        /// </summary>
        private void modifyWebUpdatesWithCorruptedPlugins(ref NGSolGlob.WebUpdates webUpdates)
        {
            if (CorruptedPlugInsList != null)
            {
                //filtering out corrupted plugins from being displayed in the final UI list. 
                webUpdates.NewPlugins.RemoveAll(isCorruptedPlugin);
                webUpdates.CorruptedPlugins = CorruptedPlugInsList;
            }
        }//modifyWebUpdatesWithCorruptedPlugins

        /// <summary>
        /// Linear search with ==, so whether two entries match depends on how ScannerPlugInVersion
        /// defines ==. The RemoveAll above therefore makes up to the new-plug-in count times the
        /// corrupted count comparisons.
        /// </summary>
        private bool isCorruptedPlugin(NGSolGlob.ScannerPlugInVersion s)
        {
            foreach (NGSolGlob.ScannerPlugInVersion c in CorruptedPlugInsList)
            {
                if (s == c)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes all four IxmeRel subscriptions, so no further download or install event reaches
        /// this object. The two error events stay wired to this object's handlers.
        /// </summary>
        private void DetachListners()
        {                  
            NG.IxmeRel.GetManager().WebDownloadEvent -= chkUpdateWebDownloadEventHandler;
            NG.IxmeRel.GetManager().WebDownloadProgressEvent -= chkUpdateWebDownloadProgressEventHandler;
            NG.IxmeRel.GetManager().InstallUpdateEvent -= chkUpdateInstallEventHandler;
            NG.IxmeRel.GetManager().InstallUpdatesProgressEvent -= chkUpdateInstallProgressEventHandler;
        }//DetachListners

        /// <summary>
        /// Acts on the first call; later calls find CheckForUpdatesCanceled already true and
        /// return. It stops event delivery but makes no call to the manager, so downloads or
        /// installs already started are not told to stop here.
        /// </summary>
        public void CancelCheckForUpdates()
        {
            if (!CheckForUpdatesCanceled)
            {
                CheckForUpdatesCanceled = true;
             
                DetachListners();
            }
        }//CancelCheckForUpdates
      

        
        /// <summary>
        /// Starts the app download for the two utility types and does nothing for the others.
        /// CurrentState is set before the call so that OnWebDownloadEvent can tell the app download
        /// from the later plug-in download. The download handlers must already be attached, as
        /// StartDownload does before calling this.
        /// </summary>
        public void ContinueUpdate()
        {
            NG.ApplicationManager mgr = NG.ApplicationManager.GetManager();
            if (Update_Type == AvailableUpdateType.Utility_And_Plugins)
            {
                mgr.IsC4URunning = true;
                SetUpdateStates(UpdateStates.Util_Plugin_Download_Util, 0, "");
                CurrentState = ChekcForUpdatesFlowState.DownloadingAppUpdates;
                mgr.DownloadAppUpdatesAsync(webUpdates.ApplicationUpdates);
            }
            else if (Update_Type == AvailableUpdateType.Utility_Only)
            {
                mgr.IsC4URunning = true;
                SetUpdateStates(UpdateStates.Util_Only_Download, 0, "");
                CurrentState = ChekcForUpdatesFlowState.DownloadingAppUpdates;
                mgr.DownloadAppUpdatesAsync(webUpdates.ApplicationUpdates);
            }
        }//ContinueUpdate

        /// <summary>
        /// Clears both failure latches, shows the checking layout and asks RestartUpdateCheck
        /// listeners to run the check again. reattemptCounts is kept, so the service-unavailable
        /// limit counts across restarts. RestartUpdateCheck is invoked directly, so it needs a
        /// subscriber.
        /// </summary>
        public void RestartCheckForUpdateInternal()
        {
            ErrorOccured = false;
            AppDownloadErrorOccured = false;
            SetUpdateStates(UpdateStates.Checking_in_Progress, 0, "");
            RestartUpdateCheck.Invoke(null, new EventArgs());
        }//RestartCheckForUpdateInternal

        /// <summary>
        /// With updates known, it waits 1.5 seconds on a DispatcherTimer and then downloads the
        /// same webUpdates again. With a null webUpdates or No_Updates it restarts the whole check,
        /// as BeginCheckForUpdates does. The timer ticks on the dispatcher of the thread that calls
        /// RetryUpdate.
        /// </summary>
        public void RetryUpdate()
        {
            if (null != webUpdates && Update_Type != AvailableUpdateType.No_Updates)
            {
                ErrorOccured = false;
                AppDownloadErrorOccured = false;
                SetUpdateStates(UpdateStates.Retry_Download, 0, "");
                RetryUpdateTimer = new DispatcherTimer();
                RetryUpdateTimer.Interval = TimeSpan.FromMilliseconds(1500);
                RetryUpdateTimer.Tick += new EventHandler(RetryUpdateTimer_Tick);
                RetryUpdateTimer.Start();
            }
            else
            {
                ErrorOccured = false;
                AppDownloadErrorOccured = false;
                SetUpdateStates(UpdateStates.Checking_in_Progress, 0, "");
                RestartUpdateCheck.Invoke(null, new EventArgs());
            }
        }//RetryUpdate

        /// <summary>
        /// Stopping on the first tick makes the retry run once. The download handlers are removed
        /// before StartDownload adds them back, so a failure that left them attached does not end
        /// up with two of each.
        /// </summary>
        private void RetryUpdateTimer_Tick(object sender, EventArgs e)
        {
            //Stop the timer
            RetryUpdateTimer.Stop();
            RetryUpdateTimer = null;

            //reset event handlers
            NG.IxmeRel.GetManager().WebDownloadEvent -= chkUpdateWebDownloadEventHandler;
            NG.IxmeRel.GetManager().WebDownloadProgressEvent -= chkUpdateWebDownloadProgressEventHandler;
            StartDownload();
        }//RetryUpdateTimer_Tick


        /// <summary>
        /// Same steps as RestartCheckForUpdateInternal: clears both latches, shows the checking
        /// layout and raises RestartUpdateCheck, leaving reattemptCounts as it is.
        /// </summary>
        public void BeginCheckForUpdates()
        {
            ErrorOccured = false;
            AppDownloadErrorOccured = false;
            SetUpdateStates(UpdateStates.Checking_in_Progress, 0, "");
            RestartUpdateCheck.Invoke(null, new EventArgs());
        }//BeginCheckForUpdates

        /// <summary>
        /// RestartUpdateCheck asks the owner to rerun the check, and the two utility-completion
        /// layouts raise ShowRestartDialog. The constructor wires the two error events to this
        /// object's own handlers. All four are raised with a null sender.
        /// </summary>
        public event EventHandler RestartUpdateCheck;
        public event EventHandler ShowRestartDialog;
        public event EventHandler CheckForUpdatesWebServiceError;
        public event EventHandler CheckForUpdatesInstallError;

        /// <summary>
        /// Passes webUpdates by ref, so the manager may replace the object this class keeps using
        /// afterwards; the manager's result is returned unchanged.
        /// </summary>
        public bool ViewUpdateReport()
        {
            return NG.ApplicationManager.GetManager().ShowCheckForUpdatesActivityReport(ref webUpdates);

        }//ViewUpdateReport
        
        /// <summary>
        /// Maps an automatic-check failure to a layout. WebServiceUnavailable, InvalidResponse and
        /// UpdateOccuredButNotInstalled use the service-unavailable layout, with its automatic
        /// restart of up to three attempts. UnableToConnect and UpdatedFileDownloadFailed use the
        /// network layout, and DiskSpaceInsufficient uses the disk layout. Any other value gives
        /// the no-update layout. The running flag is cleared first in every case.
        /// </summary>
        public void SetAutoUpdateCheckError(NGWeb.GlobalEnumerations.AutoUpdateState errorstate)
        {
            NG.ApplicationManager mgr = NG.ApplicationManager.GetManager();
            mgr.IsC4URunning = false;

            switch (errorstate)
            {
                case NGWeb.GlobalEnumerations.AutoUpdateState.WebServiceUnavailable:
                    SetUpdateStates(UpdateStates.Error_WebService_Unavailable, 0, "");
                    break;
                case NGWeb.GlobalEnumerations.AutoUpdateState.UnableToConnect:
                    SetUpdateStates(UpdateStates.Error_Network, 0, "");
                    break;
                case NGWeb.GlobalEnumerations.AutoUpdateState.InvalidResponse:
                    SetUpdateStates(UpdateStates.Error_WebService_Unavailable, 0, "");
                    break;
                case NGWeb.GlobalEnumerations.AutoUpdateState.DiskSpaceInsufficient:
                    SetUpdateStates(UpdateStates.Error_Disk_Space, 0, "");
                    break;
                case NGWeb.GlobalEnumerations.AutoUpdateState.UpdatedFileDownloadFailed:
                    SetUpdateStates(UpdateStates.Error_Network, 0, "");
                    break;
                case NGWeb.GlobalEnumerations.AutoUpdateState.UpdateOccuredButNotInstalled:
                    SetUpdateStates(UpdateStates.Error_WebService_Unavailable, 0, "");
                    break;
                default:
                    SetUpdateStates(UpdateStates.No_Updates, 0, "");
                    break;
            }
        }//SetAutoUpdateCheckError


        /// <summary>
        /// Shows the pending-updates resting layout without starting any download.
        /// </summary>
        public void SetPendingUpdateAvailable()
        {
            SetUpdateStates(UpdateStates.Pending_Updates_Available, 0, "");
        }//SetPendingUpdateAvailable

        /// <summary>
        /// Shows the layout with the preferences button, used when automatic checks are off.
        /// </summary>
        public void SetAutoC4UDisabled()
        {
            SetUpdateStates(UpdateStates.Start_Preferences, 0, "");
        }//SetAutoC4UDisabled

        /// <summary>
        /// Trace: ("CheckForUpdatesBackgroundProcess", "StartDownload") gives
        /// "[CheckForUpdatesBackgroundProcess.StartDownload] " with a trailing space, so the
        /// caller's message text follows straight on.
        /// </summary>
        public string GetFunctionName(string className, string FuncName)
        {
            return   "[" + className+ "."+FuncName+"] ";
        }
        //Raise events for WPF
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with this object as sender; with no subscriber nothing happens.
        /// WPF matches bindings by this string, so each setter must pass its own property name
        /// exactly.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }//NotifyPropertyChanges
    }
}
