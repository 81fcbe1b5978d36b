/*
 * Runs an update check and an optional automatic download on background timer threads, and reports
 * each outcome through events. StartAutoCheckForUpdates schedules AutoCheckUpdates, which
 * subscribes to the IxmeRel manager's completion event, asks ApplicationManager for the kind of
 * check named by UpdateInfo.UpdateType, then blocks until OnAutoUpdateCompleteEvent records the
 * outcome in curState and signals a wait handle. In auto-install mode, or when a caller calls
 * StartAutoUpdateDownload, AutoUpdateDownload downloads application updates first and plugins
 * second, driven by the web download events, and blocks on a second handle until a handler or
 * CancelCheckForUpdates signals it. Results are published back onto UpdateInfo, and the progress
 * properties raise PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using System.ComponentModel;


using NLog;
using MeltaLor;
using DorriLia;
using NGCheckForUpdates.Properties;

namespace NGCheckForUpdates
{
    /// <summary>
    /// The instance is stateful and serves one run at a time: the flags, curState, webUpdates and
    /// both wait handles are shared by the timer callbacks and by the manager's event handlers,
    /// which run on whatever threads raise those events.
    /// </summary>
    public class AutoCheckForUpdates
    {
        #region Constants
        /// <summary>
        /// 600000 ms is ten minutes, the longest AutoCheckUpdates waits for a check result before
        /// it reports USER_CANCELLED.
        /// </summary>
        private const int UPDATES_CHECK_TIMEOUT = 600000; // In milli-seconds
        public static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Variables
        /// <summary>
        /// Set by each Start method and by AutoCheckUpdates; none of the shown code clears it
        /// again.
        /// </summary>
        public bool CheckForUpdatesInProgress = false;
        public bool CheckForUpdatesCanceled = false;
        /// <summary>
        /// Set to true when the check result holds at least one application update, and reset at
        /// the start of each check that has UpdateInfo.
        /// </summary>
        public bool restartRequired = false;
        public delegate void AutoUpdateCheckCompleteEventHandler(object sender, AutoUpdateCheckEventArgs e);
        private String PLUGIN_NOT_FOUND_MSG = " " + NGCheckForUpdatesRes.PluginNotFound;
        public event AutoUpdateCheckCompleteEventHandler AutoUpdateCheckCompleteEvent;
        public delegate void AutoUpdateDownloadCompleteEventHandler(object sender, AutoUpdateCompleteEventArgs e);
        public event AutoUpdateDownloadCompleteEventHandler AutoUpdateCompleteEvent;
        public delegate void AutoUpdateProgressEventHandler(object sender, AutoUpdateProgressEventArgs e);
        public event AutoUpdateProgressEventHandler AutoUpdateProgressEvent;
        /// <summary>
        /// Sum of the Size of every plugin update and new plugin in webUpdates, recomputed on each
        /// successful check that found something.
        /// </summary>
        private long pendingPlugInDownloadSize = 0;
        /// <summary>
        /// Once set, later check or download results are ignored until a Start method or
        /// AutoCheckUpdates clears it.
        /// </summary>
        private bool ErrorOccured = false;
        /// <summary>
        /// Marks a failed application download. The plugin phase still runs, and an empty plugin
        /// list then ends as UpdatedFileDownloadFailed instead of APP_DOWNLOAD_COMPLETE.
        /// </summary>
        private bool AppDownloadErrorOccured = false;
        /// <summary>
        /// Combined list of new plugins followed by plugin updates, built when the plugin download
        /// completes and published on UpdateInfo for installation later; null until the first
        /// plugin phase completes.
        /// </summary>
        private List<ScannerPlugInVersion> PendingPluginUpdates;
        /// <summary>
        /// Holding the timer in a field keeps it reachable, since an unreferenced
        /// System.Threading.Timer may be collected before it fires; tm2 does the same for the
        /// download timer.
        /// </summary>
        private System.Threading.Timer tm = null;
        private System.Threading.Timer tm2 = null;
        /// <summary>
        /// The same delegate instances are added and removed in AutoCheckUpdates,
        /// AutoUpdateDownload, the handlers and DetachListners.
        /// </summary>
        private EventHandler<CheckForUpdatesCompleteEventArgs> autoUpdateCompleteEventHandler;
        private EventHandler<WebDownloadStatusEventArgs> autoUpdateWebDownloadEventHandler;
        private EventHandler<WebDownloadProgressEventArgs> autoUpdateWebDownloadProgressEventHandler;
        /// <summary>
        /// Accumulates the check results and later carries the download phase in CurrentType: Theme
        /// while application updates download, Plugin while plugins download. The progress and
        /// completion handlers branch on that value.
        /// </summary>
        private WebUpdates webUpdates = new WebUpdates();
        private enum ChekcForUpdatesFlowState { Idle, DownloadingAppUpdates, DownloadingPlugInUpdates, InstallingAppUpdates, InstallingPlugInUpdates, Complete };
        /// <summary>
        /// Only DownloadingAppUpdates and DownloadingPlugInUpdates are ever assigned, and the value
        /// is not reset between runs; the connection-error handler uses it to tell an application
        /// download from a plugin download.
        /// </summary>
        private ChekcForUpdatesFlowState CurrentState;
        /// <summary>
        /// Both handles are recreated by every AutoCheckUpdates run; chkUpdateCompleteEvent ends
        /// the check wait and autoDownloadCompleteEvent ends the download wait.
        /// </summary>
        ManualResetEvent chkUpdateCompleteEvent;
        ManualResetEvent autoDownloadCompleteEvent;
        /// <summary>
        /// Outcome of the latest step, copied into every event argument; AutoUpdateDownload
        /// downloads only when it is NEW_UPDATES_AVAILABLE.
        /// </summary>
        private GlobalEnumerations.AutoUpdateState curState = GlobalEnumerations.AutoUpdateState.IDLE_STATE;
        #endregion

        #region Listeners
        /// <summary>
        /// Returns at once; the work happens in AutoCheckUpdates on a thread-pool thread.
        /// </summary>
        public void StartAutoCheckForUpdates()
        {
            try
            {
                CheckForUpdatesInProgress = true;
                CheckForUpdatesCanceled = false;
                ErrorOccured = false;
                AppDownloadErrorOccured = false;
                // A fresh WebUpdates drops results from an earlier run, since
                // OnAutoUpdateCompleteEvent appends to these lists rather than replacing them.
                webUpdates = new WebUpdates();

                // Due time 500 / 50 = 10 ms and period Timeout.Infinite, so the callback runs
                // once.
                this.tm = new System.Threading.Timer(new System.Threading.TimerCallback(AutoCheckUpdates), null, 500 / 50, System.Threading.Timeout.Infinite);
                logger.Info(GetFunctionName(this.GetType().Name,
                    NGCheckForUpdatesRes.StartAutoCheckForUpdates) + NGCheckForUpdatesRes.AutoCheckForUpdatesSuccessfullyStarted);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name,
                    NGCheckForUpdatesRes.StartAutoCheckForUpdates) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);

            }
        }

        /// <summary>
        /// Only the first call after a start detaches the listeners and cancels the manager's
        /// update process. The Start methods clear the flag. Only the download wait handle is
        /// signalled here; StartAutoUpdateDownload resets it.
        /// </summary>
        public void CancelCheckForUpdates()
        {
            if (!CheckForUpdatesCanceled)
            {
                CheckForUpdatesCanceled = true;
                DetachListners();
                if (autoDownloadCompleteEvent != null)
                    autoDownloadCompleteEvent.Set();
            }
        }

        /// <summary>
        /// Auto Check Updates
        /// </summary>
        /// <param name="sender"></param>
        private void AutoCheckUpdates(object sender)
        {
            // Runs on the timer thread and blocks it for up to UPDATES_CHECK_TIMEOUT, then, in
            // auto mode, hands over to the download timer.
            try
            {
                CheckForUpdatesInProgress = true;
                CheckForUpdatesCanceled = false;
                ErrorOccured = false;
                AppDownloadErrorOccured = false;
                appUpdateFound = false;
                curState = GlobalEnumerations.AutoUpdateState.IDLE_STATE;

                // Handlers are stored before subscribing so that the same instances can be removed
                // later by this method, the handlers and DetachListners.
                autoUpdateCompleteEventHandler = OnAutoUpdateCompleteEvent;
                autoUpdateWebDownloadEventHandler = OnAutoUpdateWebDownloadEvent;
                autoUpdateWebDownloadProgressEventHandler = OnAutoWebDownloadProgressEvent;
                // Subscribing before any async check is issued means a result raised straight away
                // still reaches OnAutoUpdateCompleteEvent.
                IxmeRel.GetManager().CheckForUpdateCompleteEvent += autoUpdateCompleteEventHandler;
                ApplicationManager appMgr = ApplicationManager.GetManager();
                chkUpdateCompleteEvent = new ManualResetEvent(false);
                autoDownloadCompleteEvent = new ManualResetEvent(false);

                // With UpdateInfo null no check is issued and nothing sets chkUpdateCompleteEvent,
                // so the wait below runs the full ten minutes and ends as USER_CANCELLED.
                if (UpdateInfo != null)
                {
                    this.restartRequired = false;

                    // If the update service cannot start, the failure is reported at once through
                    // AutoUpdateCheckCompleteEvent and the wait is skipped.
                    if (appMgr.InitAppUpdateService())
                    {
                        switch (UpdateInfo.UpdateType)
                        {
                            case GlobalEnumerations.CheckForUpdatesType.AllUpdates:
                                {
                                    appMgr.CheckForAllUpdatesAsync();
                                    break;
                                }
                            case GlobalEnumerations.CheckForUpdatesType.PlugInUpdates:
                                {
                                    appMgr.CheckForNewAndUpdatedPlugInsAsync();
                                    break;
                                }
                            case GlobalEnumerations.CheckForUpdatesType.ByScannerModel:
                                {
                                    // With an empty Models list no request is sent, so, as with a
                                    // null UpdateInfo, the run ends only when the wait times out.
                                    if (UpdateInfo.PluginVersion.Models.Count > 0)
                                    {
                                        String model = UpdateInfo.Model;
                                        // An empty Model falls back to the plugin version's first
                                        // model: Model "" with Models {"A", "B"} checks "A".
                                        if (UpdateInfo.Model == "")
                                        {
                                            model = UpdateInfo.PluginVersion.Models[0];
                                        }

                                        

                                        appMgr.CheckPlugInsUpdatesForScnModelAsync(model);
                                    }
                                    break;
                                }
                            case GlobalEnumerations.CheckForUpdatesType.ByScannerFirmware:
                                {
                                    if (UpdateInfo.PluginVersion.Models.Count > 0)
                                    {
                                        // This case always uses the first model and the plugin
                                        // version's firmware; UpdateInfo.Model is not consulted.
                                        String model = UpdateInfo.PluginVersion.Models[0];
                                        String firmware = UpdateInfo.PluginVersion.Firmware;

                                        

                                        appMgr.CheckPlugInsUpdatesForScnFirmwareAsync(model, firmware);
                                    }
                                    break;
                                }
                            case GlobalEnumerations.CheckForUpdatesType.ScnByFirmware:
                                {
                                    // The literal "*" is passed as the model together with
                                    // UpdateInfo.Firmware, not PluginVersion.Firmware.
                                    String model = "*";
                                    String firmware = UpdateInfo.Firmware;

                                    appMgr.CheckPlugInsUpdatesForScnFirmwareAsync(model, firmware);
                                    break;
                                }
                                case GlobalEnumerations.CheckForUpdatesType.ApplicationUpdates:
                                    {
                                        appMgr.CheckForApplicationUpdatesAsync();
                                        break;
                                    }
                        }
                    }
                    else
                    {
                        ErrorOccured = true;
                        IxmeRel.GetManager().CheckForUpdateCompleteEvent -= autoUpdateCompleteEventHandler;
                        curState = GlobalEnumerations.AutoUpdateState.UPDATE_SERVICE_INIT_FAILED;

                        AutoUpdateCheckEventArgs args = new AutoUpdateCheckEventArgs();
                        args.UpdateState = curState;
                        if (AutoUpdateCheckCompleteEvent != null)
                            AutoUpdateCheckCompleteEvent(null, args);

                        return;
                    }
                }

                // True once OnAutoUpdateCompleteEvent has signalled, and it signals on error
                // outcomes too. The download then starts only in auto-install mode, and
                // AutoUpdateDownload itself decides from curState whether anything is downloaded.
                if (chkUpdateCompleteEvent.WaitOne(UPDATES_CHECK_TIMEOUT))
                {
                    IxmeRel.GetManager().CheckForUpdateCompleteEvent -= autoUpdateCompleteEventHandler;
                    if ((UpdateInfo != null) && (UpdateInfo.AutoInstallMode == CheckForUpdatesInfo.CheckForUpdatesMode.AllowAutoDownloadAndInstall))
                        StartAutoUpdateDownload();
                }
                else
                {
                    // A timeout, not just a user action, is reported as USER_CANCELLED.
                    curState = GlobalEnumerations.AutoUpdateState.USER_CANCELLED;
                    IxmeRel.GetManager().CheckForUpdateCompleteEvent -= autoUpdateCompleteEventHandler;
                    AutoUpdateCheckEventArgs args = new AutoUpdateCheckEventArgs();
                    args.UpdateState = curState;
                    if (AutoUpdateCheckCompleteEvent != null)
                        AutoUpdateCheckCompleteEvent(null, args);
                    return;
                }
                // Logged only on the path where the wait succeeded; the early returns skip it.
                logger.Info(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.AutoCheckUpdates) + NGCheckForUpdatesRes.AutoCheckedUpdates);

            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name,
                    NGCheckForUpdatesRes.AutoCheckUpdates) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);
            }
        }


        /// <summary>
        /// Raised by the IxmeRel manager; turns the check result into curState, raises
        /// AutoUpdateCheckCompleteEvent and releases AutoCheckUpdates. A Success arriving while
        /// ErrorOccured is set falls through to the last else branch, changes nothing, and still
        /// raises the event with the old curState.
        /// </summary>
        private void OnAutoUpdateCompleteEvent(object sender, CheckForUpdatesCompleteEventArgs e)
        {
            if (e.Status == GlobalEnumerations.CheckForUpdatesReturnCodes.Success && !ErrorOccured)
            {
                // For ByScannerModel and ByScannerFirmware an empty result raises
                // AutoUpdateCheckCompleteEvent, sets chkUpdateCompleteEvent and returns here.
                if ((UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.ByScannerModel)
                    || (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.ByScannerFirmware))
                {
                    // If there is no plugin to update and no new plugin for the scanner
                    if ((e.PluginUpdates.Count == 0) && (e.NewPlugins.Count == 0))
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnAutoUpdateCompleteEvent) + GlobalEnumerations.AutoUpdateState.ERR_PLUGIN_NOT_AVAILABLE.ToString());
                        curState = GlobalEnumerations.AutoUpdateState.ERR_PLUGIN_NOT_AVAILABLE;
                        AutoUpdateCheckEventArgs noPluginArgs = new AutoUpdateCheckEventArgs();
                        noPluginArgs.UpdateState = curState;
                        if (AutoUpdateCheckCompleteEvent != null)
                            AutoUpdateCheckCompleteEvent(null, noPluginArgs);
                        chkUpdateCompleteEvent.Set();
                        return;
                    }
                }

                // Nothing at all found; webUpdates, the counts and the pending size are left as
                // they were.
                if ((e.PluginUpdates.Count == 0) && (e.NewPlugins.Count == 0) && (e.ApplicationUpdates.Count == 0))
                {
                    logger.Info(GetFunctionName(this.GetType().Name, NGCheckForUpdatesRes.OnAutoUpdateCompleteEvent) + GlobalEnumerations.AutoUpdateState.NO_UPDATES_AVAILABLE.ToString());
                    curState = GlobalEnumerations.AutoUpdateState.NO_UPDATES_AVAILABLE;
                }
                else
                {
                    // Appended rather than replaced, so webUpdates grows if this handler runs
                    // again without a new StartAutoCheckForUpdates.
                    webUpdates.ApplicationUpdates.AddRange(e.ApplicationUpdates);
                    webUpdates.PluginUpdates.AddRange(e.PluginUpdates);
                    webUpdates.NewPlugins.AddRange(e.NewPlugins);

                    if (webUpdates.ApplicationUpdates.Count > 0)
                    {
                        this.restartRequired = true;
                        // Writes the field, not AppUpdateFound, so no PropertyChanged is raised
                        // for it here.
                        this.appUpdateFound = true;
                    }
                    else
                    {
                        // With no application update the utility status shows its no-update
                        // message at once, before any download.
                        UtilityPercentageCompleteStatus = NGCheckForUpdatesRes.NoUtilityUpdatesFoun_Message;
                    }

                    // Find out the total size of the new and update plugins

                    this.pendingPlugInDownloadSize = 0;

                    // Example: one plugin update of 2000000 bytes and one new plugin of 500000
                    // bytes give pendingPlugInDownloadSize = 2500000.
                    foreach (ScannerPlugInVersion plugin in webUpdates.PluginUpdates)
                    {
                        this.pendingPlugInDownloadSize += plugin.Size;
                    }
                    foreach (ScannerPlugInVersion plugin in webUpdates.NewPlugins)
                    {
                        this.pendingPlugInDownloadSize += plugin.Size;
                    }

                    // AllUpdates and ApplicationUpdates reach the disk-space check even when only
                    // application updates exist. The other types count plugins only, so an
                    // application update on its own reports NO_UPDATES_AVAILABLE.
                    if ((UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.AllUpdates)
                        || (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.ApplicationUpdates))
                    {
                        // Counts come from this result, while the disk check below uses the
                        // accumulated webUpdates.
                        this.UpdatedPluginCount = e.PluginUpdates.Count;
                        this.NewPluginCount = e.NewPlugins.Count;

                        if (!ApplicationManager.GetManager().IsDiskSpaceAvailableForUpdates(webUpdates))
                            curState = GlobalEnumerations.AutoUpdateState.INSUFFICIENT_DISK_SPACE;
                        else
                            curState = GlobalEnumerations.AutoUpdateState.NEW_UPDATES_AVAILABLE;

                    }
                    else
                    {
                        if ((e.NewPlugins.Count == 0) && (e.PluginUpdates.Count == 0))
                        {
                            curState = GlobalEnumerations.AutoUpdateState.NO_UPDATES_AVAILABLE;
                        }
                        else
                        {
                            this.UpdatedPluginCount = e.PluginUpdates.Count;
                            this.NewPluginCount = e.NewPlugins.Count;

                            if (!ApplicationManager.GetManager().IsDiskSpaceAvailableForUpdates(webUpdates))
                                curState = GlobalEnumerations.AutoUpdateState.INSUFFICIENT_DISK_SPACE;
                            else
                                curState = GlobalEnumerations.AutoUpdateState.NEW_UPDATES_AVAILABLE;
                        }
                    }
                }
            }
            else if (e.Status == GlobalEnumerations.CheckForUpdatesReturnCodes.ConnectionFailure)
            {
                // Each error branch unsubscribes the check handler, so later check results are not
                // delivered to this instance.
                ErrorOccured = true;
                curState = GlobalEnumerations.AutoUpdateState.NO_INTERNET_CONNECTION;
                IxmeRel.GetManager().CheckForUpdateCompleteEvent -= autoUpdateCompleteEventHandler;
            }
            else if (e.Status == GlobalEnumerations.CheckForUpdatesReturnCodes.DiskFull)
            {
                ErrorOccured = true;
                IxmeRel.GetManager().CheckForUpdateCompleteEvent -= autoUpdateCompleteEventHandler;
                curState = GlobalEnumerations.AutoUpdateState.INSUFFICIENT_DISK_SPACE;
            }
            else if (e.Status == GlobalEnumerations.CheckForUpdatesReturnCodes.FileFormatError)
            {
                // FileFormatError and other statuses record their state only for the first error;
                // a later one keeps the earlier curState.
                if (!ErrorOccured)
                {
                    ErrorOccured = true;
                    IxmeRel.GetManager().CheckForUpdateCompleteEvent -= autoUpdateCompleteEventHandler;
                    curState = GlobalEnumerations.AutoUpdateState.FILE_FORMAT_ERROR;
                }
            }
            else
            {
                if (!ErrorOccured)
                {
                    IxmeRel.GetManager().CheckForUpdateCompleteEvent -= autoUpdateCompleteEventHandler;
                    ErrorOccured = true;
                    curState = GlobalEnumerations.AutoUpdateState.UPDATE_SERVICE_NOT_AVAIL;
                }
            }

            // On error paths the counts, the pending size and UtilityUpdateFound keep whatever an
            // earlier result left in them.
            AutoUpdateCheckEventArgs args = new AutoUpdateCheckEventArgs();
            args.NewPluginCount = this.NewPluginCount;
            args.UpdatedPluginCount = this.UpdatedPluginCount;
            args.UtilityUpdateFound = this.appUpdateFound;

            args.PendingPlugInDownloadSize = this.pendingPlugInDownloadSize;

            args.UpdateState = curState;

            // Published even on errors; PendingPluginUpdates here is whatever an earlier plugin
            // download left, or null.
            this.UpdateInfo.AutoDownloadWebUpdates = this.webUpdates;
            this.UpdateInfo.AutoDownloadPendingPluginUpdates = this.PendingPluginUpdates;

            // The event is raised before the handle is set, so AutoCheckUpdates and any auto
            // download wait until every listener has returned.
            if (AutoUpdateCheckCompleteEvent != null)
                AutoUpdateCheckCompleteEvent(null, args);
            chkUpdateCompleteEvent.Set();

        }

        #region Download Logic ********************

        /// <summary>
        /// Needs a completed check: AutoUpdateDownload reads curState, webUpdates and
        /// autoDownloadCompleteEvent, which are created or filled by AutoCheckUpdates and
        /// OnAutoUpdateCompleteEvent.
        /// </summary>
        public void StartAutoUpdateDownload()
        {

            try
            {
                CheckForUpdatesInProgress = true;
                CheckForUpdatesCanceled = false;
                ErrorOccured = false;
                AppDownloadErrorOccured = false;
                // A handle left signalled by an earlier cancel or download would otherwise let the
                // next wait return at once.
                if (autoDownloadCompleteEvent != null)
                    autoDownloadCompleteEvent.Reset();

                // Same one-shot 10 ms timer as the check, so the download runs on its own
                // thread-pool thread.
                this.tm2 = new System.Threading.Timer(new System.Threading.TimerCallback(AutoUpdateDownload), null, 500 / 50, System.Threading.Timeout.Infinite);
                logger.Info(GetFunctionName(this.GetType().Name,
                    NGCheckForUpdatesRes.StartAutoUpdateDownload) + NGCheckForUpdatesRes.AutoUpdateDownloadSuccessfullyStarted);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name,
                    NGCheckForUpdatesRes.StartAutoUpdateDownload) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);
            }
        }


        /// <summary>
        /// Auto Download Updates
        /// </summary>
        /// <param name="sender"></param>
        private void AutoUpdateDownload(object sender)
        {

            try
            {
                // Any state other than NEW_UPDATES_AVAILABLE, for example NO_UPDATES_AVAILABLE or
                // INSUFFICIENT_DISK_SPACE, skips downloading and is reported straight through
                // AutoUpdateCompleteEvent.
                ApplicationManager mgr = ApplicationManager.GetManager();

                if (curState == GlobalEnumerations.AutoUpdateState.NEW_UPDATES_AVAILABLE)
                {
                    // Download handlers are subscribed before any download starts, so an early
                    // completion or error is not missed.
                    IxmeRel.GetManager().WebDownloadEvent += autoUpdateWebDownloadEventHandler;
                    IxmeRel.GetManager().WebDownloadProgressEvent += autoUpdateWebDownloadProgressEventHandler;

                    if ((UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.AllUpdates)
                        || (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.ApplicationUpdates))
                    {
                        PlugInPercentageComplete = 0;
                        UtilityPercentageComplete = 0;
                        // Shows the summed plugin size, formatted by
                        // CheckForUpdatesData.GetDownloadSize, before the plugin phase begins.
                        PlugInPercentageCompleteProgMsg = CheckForUpdatesData.GetDownloadSize(pendingPlugInDownloadSize);
                        UtilityPercentageCompleteProgMsg = "";
                        // Theme marks the application phase; OnAutoUpdateWebDownloadEvent moves to
                        // the plugin phase when this download completes.
                        webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Theme;

                        // Without application updates the plugin phase starts directly, and
                        // AutoDownloadPlugInUpdates sets CurrentType to Plugin.
                        if (webUpdates.ApplicationUpdates.Count > 0)
                        {
                            CurrentState = ChekcForUpdatesFlowState.DownloadingAppUpdates;

                            mgr.DownloadAppUpdatesAsync(webUpdates.ApplicationUpdates);
                        }
                        else
                            AutoDownloadPlugInUpdates();
                    }
                    else
                    {
                        PlugInPercentageComplete = 0;
                        UtilityPercentageComplete = 0;
                        PlugInPercentageCompleteProgMsg = CheckForUpdatesData.GetDownloadSize(pendingPlugInDownloadSize);
                        UtilityPercentageCompleteProgMsg = "";
                        // Plugin-only check types never download application updates, even if the
                        // result held some.
                        webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;
                        AutoDownloadPlugInUpdates();
                    }

                    // Waits with no timeout until OnAutoUpdateWebDownloadEvent,
                    // AutoDownloadPlugInUpdates or CancelCheckForUpdates sets the handle. Download
                    // states it does not handle leave this timer thread blocked.
                    if (!autoDownloadCompleteEvent.WaitOne() || CheckForUpdatesCanceled)
                    {
                        // WaitOne without a timeout returns true, so this branch is chosen by
                        // CheckForUpdatesCanceled, which CancelCheckForUpdates sets before
                        // signalling.
                        curState = GlobalEnumerations.AutoUpdateState.USER_CANCELLED;

                        AutoUpdateCompleteEventArgs args = new AutoUpdateCompleteEventArgs();
                        args.UpdateState = curState;
                        if (AutoUpdateCompleteEvent != null)
                            AutoUpdateCompleteEvent(null, args);
                        // Handlers are removed only after listeners have been told of the
                        // cancellation.
                        IxmeRel.GetManager().WebDownloadEvent -= autoUpdateWebDownloadEventHandler;
                        IxmeRel.GetManager().WebDownloadProgressEvent -= autoUpdateWebDownloadProgressEventHandler;
                        return;
                    }
                    else
                    {
                        // Unsubscribe, then publish the downloaded set and the pending plugin list
                        // on UpdateInfo before listeners are told how the download ended.
                        IxmeRel.GetManager().WebDownloadEvent -= autoUpdateWebDownloadEventHandler;
                        IxmeRel.GetManager().WebDownloadProgressEvent -= autoUpdateWebDownloadProgressEventHandler;
                        this.UpdateInfo.AutoDownloadWebUpdates = webUpdates;
                        this.UpdateInfo.AutoDownloadPendingPluginUpdates = PendingPluginUpdates;
                        AutoUpdateCompleteEventArgs args = new AutoUpdateCompleteEventArgs();
                        // curState here is what the signalling handler wrote:
                        // APP_DOWNLOAD_COMPLETE, UpdatedFileDownloadFailed or
                        // UPDATE_SERVICE_NOT_AVAIL.
                        args.UpdateState = curState;
                        if (AutoUpdateCompleteEvent != null)
                            AutoUpdateCompleteEvent(null, args);
                    }
                }
                else
                {
                    // The check's own outcome is reported again as the download outcome, so in
                    // auto mode listeners get both events.
                    AutoUpdateCompleteEventArgs args = new AutoUpdateCompleteEventArgs();
                    args.UpdateState = curState;
                    if (AutoUpdateCompleteEvent != null)
                        AutoUpdateCompleteEvent(null, args);
                }

                // Also logged after the no-download branch.
                logger.Info(GetFunctionName(this.GetType().Name,
                    NGCheckForUpdatesRes.AutoUpdateDownload) + NGCheckForUpdatesRes.AutoUpdateDownloadSuccessfull);

            }
            catch (Exception ex)
            {
                // Exceptions end the run here; AutoUpdateCompleteEvent is not raised and the
                // download handlers may stay subscribed.
                logger.Error(GetFunctionName(this.GetType().Name,
                    NGCheckForUpdatesRes.AutoUpdateDownload) + NGCheckForUpdatesRes.Exception + NGCheckForUpdatesRes.Colon + ex.Message);
            }
        }

        #endregion


        #region Progressbar Logic *****************

        /// <summary>
        /// Progress properties below raise this with their own names so bound views refresh;
        /// nothing else is done on a set.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised on the calling thread, which for downloads is whatever thread the manager raises
        /// its events on.
        /// </summary>
        public void NotifyPropertyChanges(String PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        private int _PlugInPercentageComplete = 0;
        public int PlugInPercentageComplete
        {
            get { return _PlugInPercentageComplete; }
            set
            {
                _PlugInPercentageComplete = value;
                this.NotifyPropertyChanges("PlugInPercentageComplete");
            }
        }

        private int _UtilityPercentageComplete = 0;
        public int UtilityPercentageComplete
        {
            get { return _UtilityPercentageComplete; }
            set
            {
                _UtilityPercentageComplete = value;
                this.NotifyPropertyChanges("UtilityPercentageComplete");
            }
        }

        /// <summary>
        /// Starts as the pending-plugin message and is reset to it whenever an application download
        /// reports progress.
        /// </summary>
        private String _PlugInPercentageCompleteStatus = NGCheckForUpdatesRes.PendingPlugInDownlo_Message;
        public String PlugInPercentageCompleteStatus
        {
            get { return _PlugInPercentageCompleteStatus; }
            set
            {
                _PlugInPercentageCompleteStatus = value;
                this.NotifyPropertyChanges("PlugInPercentageCompleteStatus");
            }
        }


        /// <summary>
        /// Starts as the downloading-utility message until a check or download result replaces it.
        /// </summary>
        private String _UtilityPercentageCompleteStatus = NGCheckForUpdatesRes.DownloadingUtilityUp_Message;
        public String UtilityPercentageCompleteStatus
        {
            get { return _UtilityPercentageCompleteStatus; }
            set
            {
                _UtilityPercentageCompleteStatus = value;
                this.NotifyPropertyChanges("UtilityPercentageCompleteStatus");
            }
        }

        private String _PlugInPercentageCompleteProgMsg = "";
        public String PlugInPercentageCompleteProgMsg
        {
            get { return _PlugInPercentageCompleteProgMsg; }
            set
            {
                _PlugInPercentageCompleteProgMsg = value;
                this.NotifyPropertyChanges("PlugInPercentageCompleteProgMsg");
            }
        }


        private String _UtilityPercentageCompleteProgMsg = "";
        public String UtilityPercentageCompleteProgMsg
        {
            get { return _UtilityPercentageCompleteProgMsg; }
            set
            {
                _UtilityPercentageCompleteProgMsg = value;
                this.NotifyPropertyChanges("UtilityPercentageCompleteProgMsg");
            }
        }

        /// <summary>
        /// Set only on successful check results that found something; the check event copies it
        /// into NewPluginCount.
        /// </summary>
        private int _NewPluginCount = 0;
        public int NewPluginCount
        {
            get { return _NewPluginCount; }
            set
            {
                _NewPluginCount = value;
                this.NotifyPropertyChanges("NewPluginCount");
            }
        }

        private int _UpdatedPluginCount = 0;
        public int UpdatedPluginCount
        {
            get { return _UpdatedPluginCount; }
            set
            {
                _UpdatedPluginCount = value;
                this.NotifyPropertyChanges("UpdatedPluginCount");
            }
        }

        /// <summary>
        /// Read by every step: its UpdateType picks the check and the download path, its
        /// AutoInstallMode decides whether the download starts, and results are written back to its
        /// AutoDownload properties.
        /// </summary>
        public CheckForUpdatesInfo UpdateInfo { get; set; }

        private bool appUpdateFound = false;

        /// <summary>
        /// Raises PropertyChanged with the name "appUpdateFound", which differs from the property's
        /// name.
        /// </summary>
        public bool AppUpdateFound
        {
            get { return appUpdateFound; }
            set
            {
                appUpdateFound = value;
                this.NotifyPropertyChanges("appUpdateFound");
            }
        }
        #endregion
        
        /// <summary>
        /// Raised by the IxmeRel manager for each download status. A completion advances from the
        /// application phase to the plugin phase or ends the download; a connection error either
        /// skips to plugins or ends the run. Any other state, or a completion after an error,
        /// changes nothing and leaves AutoUpdateDownload waiting.
        /// </summary>
        private void OnAutoUpdateWebDownloadEvent(object sender, WebDownloadStatusEventArgs e)
        {
            ApplicationManager mgr = ApplicationManager.GetManager();
            if (e.State == GlobalEnumerations.WebDownloadStates.Complete && !ErrorOccured)
            {
                // A download is complete

                if (webUpdates.CurrentType == GlobalEnumerations.WebUpdateFileTypes.Theme)
                {
                    // If the Utility download is successfully completed

                    UtilityPercentageComplete = 100;
                    UtilityPercentageCompleteStatus = NGCheckForUpdatesRes.UtilityUpdateDownloa_Message3;
                    UtilityPercentageCompleteProgMsg = "";
                    webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;

                    // Download the plugin updates and new plugins

                    List<ScannerPlugInVersion> newPlugins = new List<ScannerPlugInVersion>();
                    newPlugins.AddRange(webUpdates.NewPlugins);
                    newPlugins.AddRange(webUpdates.PluginUpdates);

                    if (newPlugins.Count > 0)
                    {
                        CurrentState = ChekcForUpdatesFlowState.DownloadingPlugInUpdates;
                        mgr.DownloadPlugInsAsync(newPlugins);
                    }
                    else
                    {
                        // Blocks the thread that raised the event for three seconds before the
                        // download wait is released.
                        Thread.Sleep(3000);

                        curState = GlobalEnumerations.AutoUpdateState.APP_DOWNLOAD_COMPLETE;
                        autoDownloadCompleteEvent.Set();
                    }
                }
                else
                {
                    // If the PlugIns download is successfully completed

                    PlugInPercentageComplete = 100;
                    PlugInPercentageCompleteStatus = NGCheckForUpdatesRes.DownloadingPlugInsC_Message;
                    PlugInPercentageCompleteProgMsg = "";

                    // Each branch below records the downloaded plugins in PendingPluginUpdates and
                    // ends with APP_DOWNLOAD_COMPLETE; they differ only in the three-second pause
                    // and the CurrentType write.
                    Thread.Sleep(100);

                    if (UpdateInfo.UpdateType == GlobalEnumerations.CheckForUpdatesType.AllUpdates)
                    {
                        // The pause is taken only when an application update was downloaded
                        // without error.
                        if ((webUpdates.ApplicationUpdates.Count > 0) && !AppDownloadErrorOccured)
                        {
                            // If any utility download is still pending, then break here. Let the plugin installation happen once
                            // the utility update installation is complete
                            Thread.Sleep(3000);

                            curState = GlobalEnumerations.AutoUpdateState.APP_DOWNLOAD_COMPLETE;

                            // Prepare the total plugin list

                            List<ScannerPlugInVersion> total = new List<ScannerPlugInVersion>();
                            total.AddRange(webUpdates.NewPlugins);
                            total.AddRange(webUpdates.PluginUpdates);
                            this.PendingPluginUpdates = total;

                            autoDownloadCompleteEvent.Set();
                        }
                        else
                        {
                            webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;

                            // Prepare the total plugin update lsit
                            List<ScannerPlugInVersion> total = new List<ScannerPlugInVersion>();
                            total.AddRange(webUpdates.NewPlugins);
                            total.AddRange(webUpdates.PluginUpdates);
                            this.PendingPluginUpdates = total;

                            curState = GlobalEnumerations.AutoUpdateState.APP_DOWNLOAD_COMPLETE;
                                
                            autoDownloadCompleteEvent.Set();
                        }
                    }
                    else
                    {
                        // Auto Plugin Update mode
                        webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;

                        // Prepare the total plugin list
                        List<ScannerPlugInVersion> total = new List<ScannerPlugInVersion>();
                        total.AddRange(webUpdates.NewPlugins);
                        total.AddRange(webUpdates.PluginUpdates);
                        this.PendingPluginUpdates = total;

                        curState = GlobalEnumerations.AutoUpdateState.APP_DOWNLOAD_COMPLETE;

                        autoDownloadCompleteEvent.Set();
                    }
                }
            }
            else 
            {
                // Connection errors during the application phase are not fatal: the plugin phase
                // still runs and AppDownloadErrorOccured records the failure.
                if (e.State == GlobalEnumerations.WebDownloadStates.ConnectionError)
                {
                    if (CurrentState == ChekcForUpdatesFlowState.DownloadingAppUpdates)
                    {
                        // Continue with the plugin updates (for the All Updates scenarion

                        UtilityPercentageCompleteStatus = NGCheckForUpdatesRes.UtilityUpdateDownloa_Message1;
                        Thread.Sleep(3000);
                        UtilityPercentageCompleteProgMsg = "";
                        // AutoDownloadPlugInUpdates reads this flag, so it must be set before the
                        // call.
                        AppDownloadErrorOccured = true;

                        // With plugins pending, CurrentState becomes DownloadingPlugInUpdates, so
                        // a later connection error takes the other branch and ends the run.
                        AutoDownloadPlugInUpdates();
                    }
                    else
                    {
                        // Only the first plugin-phase connection error unsubscribes, records
                        // UPDATE_SERVICE_NOT_AVAIL and releases the wait.
                        if (!ErrorOccured)
                        {
                            IxmeRel.GetManager().WebDownloadEvent -= autoUpdateWebDownloadEventHandler;
                            IxmeRel.GetManager().WebDownloadProgressEvent -= autoUpdateWebDownloadProgressEventHandler;
                            ErrorOccured = true;
                            curState = GlobalEnumerations.AutoUpdateState.UPDATE_SERVICE_NOT_AVAIL;
                            autoDownloadCompleteEvent.Set();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a manager progress report into display text and forwards a snapshot of all six
        /// progress values; reports arriving while CurrentType is neither Plugin nor Theme raise
        /// nothing.
        /// </summary>
        private void OnAutoWebDownloadProgressEvent(object sender, WebDownloadProgressEventArgs e)
        {
            // SecondsRemaining is cast to int before dividing: 125 seconds give min 2 and secs 5,
            // shown as "02" and "05" through the MinRemaining format.
            int min = (int)e.SecondsRemaining / 60;
            int secs = (int)e.SecondsRemaining % 60;

            String timeRemaining = string.Format(NGCheckForUpdatesRes.MinRemaining,
                min.ToString("D2"), secs.ToString("D2"));

            // Built as "<downloaded> <Of> <total> >> <time remaining>", with both sizes formatted
            // by CheckForUpdatesData.GetDownloadSize.
            String downloadProgress =
                CheckForUpdatesData.GetDownloadSize(e.DownloadedSize) + " " + NGCheckForUpdatesRes.Of + " " +
                CheckForUpdatesData.GetDownloadSize(e.TotalSize) + " >> " + timeRemaining;

            if (webUpdates.CurrentType == GlobalEnumerations.WebUpdateFileTypes.Plugin)
            {
                // During the plugin phase the utility values are sent unchanged, so the utility
                // bar keeps its final state.
                PlugInPercentageComplete = e.PercentComplete;
                PlugInPercentageCompleteStatus = NGCheckForUpdatesRes.DownloadingPlugIns;
                PlugInPercentageCompleteProgMsg = downloadProgress;

                AutoUpdateProgressEventArgs args = new AutoUpdateProgressEventArgs();
                args.PlugInPercentageComplete = PlugInPercentageComplete;
                args.PlugInPercentageCompleteStatus = PlugInPercentageCompleteStatus;
                args.PlugInPercentageCompleteProgMsg = PlugInPercentageCompleteProgMsg;
                args.UtilityPercentageComplete = UtilityPercentageComplete;
                args.UtilityPercentageCompleteStatus = UtilityPercentageCompleteStatus;
                args.UtilityPercentageCompleteProgMsg = UtilityPercentageCompleteProgMsg;

                if (AutoUpdateProgressEvent != null)
                    AutoUpdateProgressEvent(null, args);
            }
            else if (webUpdates.CurrentType == GlobalEnumerations.WebUpdateFileTypes.Theme)
            {
                UtilityPercentageComplete = e.PercentComplete;
                UtilityPercentageCompleteStatus = NGCheckForUpdatesRes.DownloadingUtilityUp_Message;
                UtilityPercentageCompleteProgMsg = downloadProgress;
                // During the application phase the plugin status is held at its pending message.
                PlugInPercentageCompleteStatus = NGCheckForUpdatesRes.PendingPlugInDownlo_Message;


                AutoUpdateProgressEventArgs args = new AutoUpdateProgressEventArgs();
                args.PlugInPercentageComplete = PlugInPercentageComplete;
                args.PlugInPercentageCompleteStatus = PlugInPercentageCompleteStatus;
                args.PlugInPercentageCompleteProgMsg = PlugInPercentageCompleteProgMsg;
                args.UtilityPercentageComplete = UtilityPercentageComplete;
                args.UtilityPercentageCompleteStatus = UtilityPercentageCompleteStatus;
                args.UtilityPercentageCompleteProgMsg = UtilityPercentageCompleteProgMsg;

                if (AutoUpdateProgressEvent != null)
                    AutoUpdateProgressEvent(null, args);
            }

        }

        /// <summary>
        /// Starts the combined plugin download. An empty list completes the download phase at once
        /// as APP_DOWNLOAD_COMPLETE, or as UpdatedFileDownloadFailed after the application
        /// download failed.
        /// </summary>
        private void AutoDownloadPlugInUpdates()
        {
            // Called from AutoUpdateDownload and from the connection-error path, so it may run on
            // the timer thread or on the manager's event thread.
            ApplicationManager mgr = ApplicationManager.GetManager();
            // CurrentType must be Plugin before the download starts, so that its progress and
            // completion events go to the plugin branches.
            webUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.Plugin;

            // Download the plugin updates and new plugins
            List<ScannerPlugInVersion> newPlugins = new List<ScannerPlugInVersion>();
            newPlugins.AddRange(webUpdates.NewPlugins);
            newPlugins.AddRange(webUpdates.PluginUpdates);

            if (newPlugins.Count > 0)
            {
                CurrentState = ChekcForUpdatesFlowState.DownloadingPlugInUpdates;
                mgr.DownloadPlugInsAsync(newPlugins);
            }
            else
            {
                if (AppDownloadErrorOccured)
                    curState = GlobalEnumerations.AutoUpdateState.UpdatedFileDownloadFailed;
                else
                    curState = GlobalEnumerations.AutoUpdateState.APP_DOWNLOAD_COMPLETE;
                autoDownloadCompleteEvent.Set();
            }
        }

        #endregion

        #region  Support Methods ******************

        /// <summary>
        /// Removes all three handlers, then asks ApplicationManager to cancel whatever update
        /// process is running.
        /// </summary>
        private void DetachListners()
        {
            IxmeRel.GetManager().CheckForUpdateCompleteEvent -= autoUpdateCompleteEventHandler;
            IxmeRel.GetManager().WebDownloadEvent -= autoUpdateWebDownloadEventHandler;
            IxmeRel.GetManager().WebDownloadProgressEvent -= autoUpdateWebDownloadProgressEventHandler;
            ApplicationManager.GetManager().CancelUpdateProcess();
        }

        /// <summary>
        /// Example: className "AutoCheckForUpdates" and FuncName "AutoCheckUpdates" give
        /// "[AutoCheckForUpdates.AutoCheckUpdates] ". Callers pass GetType().Name, so the runtime
        /// type's name appears.
        /// </summary>
        public String GetFunctionName(String className, String FuncName)
        {
            return "[" + className + "." + FuncName + "] ";
        }

        #endregion
    }
}
