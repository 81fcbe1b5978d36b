/*
 * Installs staged application updates and downloaded scanner plug-ins on worker threads, reports
 * progress and outcome as events raised on the manager returned by IxmeRel.GetManager(), and
 * handles web-service events for the update check. InstallUpdatesAsync resets the shared
 * installation state and starts one of two worker methods. Each worker polls the cancel flag, sets
 * the error flag on failure and ends by raising exactly one of Completed, Error or Cancelled.
 * Plug-ins that fail are collected in corruptedPluginList, which later shapes the update history
 * text. The web-service handlers fill shared fields such as appUpdateManifestDownloadURL and
 * allPlugins, then call Monitor.PulseAll on those objects to wake waiting threads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using NGPRGDefMachine;
using NGReportGen;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using NGStatistics;
using NGSFDManager;
using NGSynapseCodec;
using NGVendor;
using NGWebServiceManager;
using RentaNex;
using NLog;
using DorriLia.Properties;

namespace DorriLia
{
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        /// <summary>
        /// Returns true as soon as a worker thread has been started for a plug-in or
        /// application-update type, and false for any other type without starting a thread. The
        /// state reset runs before the switch, so it also happens for the false case. The caller
        /// gets no result from the install itself; that arrives later through the install events.
        /// </summary>
        private bool InstallUpdatesAsync(Object updatesList, WebUpdateFileTypes InstallType)
        {
            state.ResetInstallationState();

            switch (InstallType)
            {
                case WebUpdateFileTypes.PlugIn:
                case WebUpdateFileTypes.PlugInUpdate:
                case WebUpdateFileTypes.AllPlugIns:
                    // The new thread copies the caller's culture and UI culture, so
                    // culture-dependent formatting and resource lookups on the worker match those
                    // of the calling thread.
                    Thread pluginInstallThread = new Thread(new ParameterizedThreadStart(installPluginsAsync));
                    pluginInstallThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    pluginInstallThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    pluginInstallThread.Start(updatesList);
                    break;
                case WebUpdateFileTypes.ApplicationUpdate:
                case WebUpdateFileTypes.ApplicationUpdateOnly:
                    Thread appUpdateInstallThread = new Thread(new ParameterizedThreadStart(installAppUpdatesAsync));
                    appUpdateInstallThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    appUpdateInstallThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    appUpdateInstallThread.Start(updatesList);
                    break;
                default:
                    return false;
            }

            return true;
        }

        private void installAppUpdatesAsync(object appUpdatesList)
        {
            // The argument must be a List<ApplicationUpdate>; any other type throws
            // InvalidCastException on the worker thread, not in the caller.
            List<ApplicationUpdate> updates = (List<ApplicationUpdate>)appUpdatesList;
            bool appUpdateManifestSaved = false;

            // Installing is raised before any checks, with appUpdateManifestSaved still false.
            IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Installing,
                                 WebUpdateFileTypes.ApplicationUpdate,
                                 appUpdateManifestSaved, corruptedPluginList));

            // An empty list goes straight from Installing to Completed, and no manifest is saved.
            if (updates.Count == 0)
            {
                IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Completed,
                 WebUpdateFileTypes.ApplicationUpdate,
                 appUpdateManifestSaved, corruptedPluginList));

                return;
            }

            foreach (ApplicationUpdate appUpdate in updates)
            {
                // This step only verifies each update's staged copy, which sits beside its target
                // with the ".123Update" suffix; it copies nothing. It passes when the file's
                // lowercase hex MD5 equals the expected checksum after lowercasing and trimming.
                // Progress for three items reports 0, 33 and 66 percent, because the index is
                // taken before the item counts as done (1*100/3 = 33).
                FileInfo file = new FileInfo(appUpdate.AbsoluteTargetPath + ".123Update");
                if (file.Exists && GetFileMD5HashHEX(file) == appUpdate.CheckSum.ToLower().Trim())
                {
                    IxmeRel.GetManager().InstallUpdatesProgressEventRaiser(new InstallUpdatesProgressEventArgs(updates.IndexOf(appUpdate) * 100 / updates.Count,
                                                                updates.IndexOf(appUpdate), appUpdate.AbsoluteTargetPath,
                                                                IOReturnCodes.Completed));
                }
                else
                {
                    // The first missing or mismatched file ends the whole run. Its progress event
                    // carries AppResourceAccess, the Error event follows, and then cleanup removes
                    // the staged files.
                    state.InstallationError = true;
                    IxmeRel.GetManager().InstallUpdatesProgressEventRaiser(new InstallUpdatesProgressEventArgs(updates.IndexOf(appUpdate) * 100 / updates.Count,
                                                                updates.IndexOf(appUpdate), appUpdate.AbsoluteTargetPath,
                                                                IOReturnCodes.AppResourceAccess));
                    IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Error,
                                                                WebUpdateFileTypes.ApplicationUpdate,
                                                                appUpdateManifestSaved, corruptedPluginList));
                    RestoreAppUpdateChangesAndCleanUp(updates);

                    return;
                }

                //cancel update
                if (state.InstallationCancelled)
                {
                    // Cancellation is checked only after an item verifies, so a cancel request
                    // takes effect after the current file. Here cleanup runs before the Cancelled
                    // event, while on the error path the Error event is raised first.
                    RestoreAppUpdateChangesAndCleanUp(updates);

                    IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Cancelled,
                                                                WebUpdateFileTypes.ApplicationUpdate,
                                                                appUpdateManifestSaved, corruptedPluginList));
                    return;
                }
            }

            //last step save the manifest that has the latest file updates
            try
            {
                // The manifest is written only after every item has verified. This is the one path
                // where appUpdateManifestSaved reaches the final event as true.
                appUpdateManifest.FileUpdates = updates;
                appUpdateManifest.SaveManifest(APP_UPDATE_MANIFEST_FILE);
                appUpdateManifestSaved = true;

                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.installAppUpdatesAsync) + DorriLiaRes.UpdateManifestFileWithLatestUpdatesInfo);
            }
            catch (Exception e)
            {
                // A failed save is handled like a failed verification: error flag, Error event,
                // cleanup, then a log entry with the exception message.
                state.InstallationError = true;
                IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Error,
                                              WebUpdateFileTypes.ApplicationUpdate,
                                              appUpdateManifestSaved, corruptedPluginList));
                RestoreAppUpdateChangesAndCleanUp(updates);

                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.installAppUpdatesAsync) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message);
                return;
            }

            IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Completed,
                                                       WebUpdateFileTypes.ApplicationUpdate,
                                                       appUpdateManifestSaved, corruptedPluginList));
        }

        /// <summary>
        /// Works from the manifest on disk, not the in-memory list: it reloads
        /// APP_UPDATE_MANIFEST_FILE and deletes each staged ".123Update" file that manifest names.
        /// The finally block then clears the in-memory list and deletes the manifest file, even
        /// when loading failed. Each stage has its own try, so an exception in either is logged and
        /// not rethrown.
        /// </summary>
        private void RestoreAppUpdateChangesAndCleanUp(List<ApplicationUpdate> updates)
        {
            //restore changes for cancel and error case
            try
            {
                // If loading throws, nothing is deleted in this block; the catch logs the error
                // and the finally block still runs.
                appUpdateManifest.LoadManifest(APP_UPDATE_MANIFEST_FILE);

                foreach (ApplicationUpdate appUpdate in appUpdateManifest.FileUpdates)
                {
                    FileInfo file = new FileInfo(appUpdate.AbsoluteTargetPath + ".123Update");
                    if (file.Exists)
                    {
                        file.Delete();
                    }
                }

                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.RestoreAppUpdateChangesAndCleanUp) + DorriLiaRes.cleanedUp123UpdateFilesAndTheManifestFile);
            }
            catch (Exception e)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.RestoreAppUpdateChangesAndCleanUp) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message);
            }
            finally
            {
                //clean up
                try
                {
                    appUpdateManifest.FileUpdates.Clear();
                    File.Delete(APP_UPDATE_MANIFEST_FILE);

                    logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.RestoreAppUpdateChangesAndCleanUp) + DorriLiaRes.DeletedAppUpdateManifestFile);
                }
                catch (Exception e)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.RestoreAppUpdateChangesAndCleanUp) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message);
                }
            }
        }

        /// <summary>
        /// The argument must be a List&lt;ScannerPlugInVersion&gt;. Unlike the application worker,
        /// a failed plug-in does not stop the loop: every item is tried, and a single Error event
        /// at the end reports any failure.
        /// </summary>
        private void installPluginsAsync(Object plugInsList)
        {
            List<ScannerPlugInVersion> plugins = (List<ScannerPlugInVersion>)plugInsList;

            // Plug-ins whose download URL is in invalidUrls are added to corruptedPluginList
            // before the loop, so the Installing event already carries them.
            updateCorruptedPluginListWithInvalidUrls(plugins);

            int index = 0;
            IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Installing,
                                                        WebUpdateFileTypes.PlugIn, false, corruptedPluginList));

            foreach (ScannerPlugInVersion plugIn in plugins)
            {
                String downloadURL = plugIn.DownloadURL;

                // Cancellation is checked before each plug-in, so the ones after a cancel are not
                // imported. Their temp files are still deleted before Cancelled is raised.
                if (state.InstallationCancelled)
                {
                    cleanUpTempPlugIns(plugins);
                    IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Cancelled,
                                                                WebUpdateFileTypes.PlugIn, false, corruptedPluginList));
                    return;
                }

                // index counts items from 1, so for four plug-ins the second reports 2*100/4 = 50
                // percent. Progress events are raised only on the failure branches; a successful
                // import raises none.
                index++;

                // A malformed URL is reported with the text "Invalid Path", because no file name
                // can be taken from it.
                if (Uri.IsWellFormedUriString(downloadURL, UriKind.RelativeOrAbsolute) == false)
                {
                    state.InstallationError = true;
                    IxmeRel.GetManager().InstallUpdatesProgressEventRaiser(new InstallUpdatesProgressEventArgs(index * 100 / plugins.Count,
                                                                index, "Invalid Path", IOReturnCodes.AppResourceExport));                    
                }
                else if (invalidUrls.IndexOf(downloadURL) != -1)
                {
                    //do not import an invalid plug in
                    state.InstallationError = true;
                }
                else
                {
                    // The downloaded file is looked up in Paths.Temp under the unescaped last path
                    // segment of the URL. For example, a URL ending in "/My%20Scanner.zip" gives
                    // "My Scanner.zip".
                    String []segments = new Uri(downloadURL).Segments;
                    if (System.IO.File.Exists(Paths.Temp + "\\" +
                        Uri.UnescapeDataString(segments[segments.Length - 1])))
                    {
                        String md5CheckSum = "";
                        IOReturnCodes returnCode;
                        
                        returnCode = ImportPlugin(Paths.Temp + "\\" +
                                    Uri.UnescapeDataString(segments[segments.Length - 1]), out md5CheckSum);
                        // Any result other than Completed marks the plug-in as corrupted, so it
                        // appears under the failed-to-load heading in the update history.
                        if (returnCode != IOReturnCodes.Completed)
                        {
                            state.InstallationError = true;
                            corruptedPluginList.Add(plugIn);
                        }
                    }
                    else
                    {
                        // A plug-in whose file was never downloaded is reported through a progress
                        // event but is not added to corruptedPluginList.
                        state.InstallationError = true;
                        IxmeRel.GetManager().InstallUpdatesProgressEventRaiser(new InstallUpdatesProgressEventArgs(index * 100 / plugins.Count,
                                                                index, segments[segments.Length - 1], IOReturnCodes.AppResourceExport));
                    }
                }
            }

            //clean up
            cleanUpTempPlugIns(plugins);

            if (state.InstallationError)
            {
                IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Error,
                                               WebUpdateFileTypes.PlugIn, false, corruptedPluginList));
                return;
            }

            IxmeRel.GetManager().InstallUpdateEventRaiser(new InstallUpdateEventArgs(InstallStates.Completed,
                                                      WebUpdateFileTypes.PlugIn, false, corruptedPluginList));

        }

        /// <summary>
        /// Deletes each plug-in's temp file, using the same name rule as installPluginsAsync. Each
        /// item has its own try, so a malformed URL, which makes the Uri constructor throw, only
        /// skips that item. File.Delete does not throw when the file is already absent.
        /// </summary>
        private void cleanUpTempPlugIns(List<ScannerPlugInVersion> plugInsList)
        {
            foreach (ScannerPlugInVersion plugIn in plugInsList)
            {
                try
                {
                    String[] segments = new Uri(plugIn.DownloadURL).Segments;
                    File.Delete(Paths.Temp + "\\" +
                    Uri.UnescapeDataString(segments[segments.Length - 1]));
                    logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.cleanUpTempPlugIns) + DorriLiaRes.FileDeleted);
                }
                catch (Exception e)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.cleanUpTempPlugIns) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the staged ".123Update" files listed in the in-memory manifest and the manifest
        /// file, ignoring any delete errors, then raises the shared cancel flag. The workers poll
        /// that flag: the plug-in worker before each item, the application worker after each
        /// verified item.
        /// </summary>
        private void CancelInstallation()
        {
            if (appUpdateManifest != null)
            {
                foreach (ApplicationUpdate appUpdate in appUpdateManifest.FileUpdates)
                {
                    if (File.Exists(appUpdate.AbsoluteTargetPath + ".123Update"))
                    {
                        try
                        {
                            File.Delete(appUpdate.AbsoluteTargetPath + ".123Update");
                            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.CancelInstallation) + DorriLiaRes.FileDeleted);
                        }
                        catch
                        {

                        }
                    }
                }

                if (File.Exists(APP_UPDATE_MANIFEST_FILE))
                {
                    try
                    {
                        File.Delete(APP_UPDATE_MANIFEST_FILE);
                        logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.CancelInstallation) + DorriLiaRes.FileDeleted + APP_UPDATE_MANIFEST_FILE);
                    }
                    catch
                    {

                    }
                }
            }

            // The flag is set even when appUpdateManifest is null, so a running plug-in install
            // still stops.
            state.InstallationCancelled = true;
        }

        /// <summary>
        /// Copies the update history to fileName, overwriting any existing file. History is written
        /// first only when no history file exists yet. Returns false when the history file still
        /// does not exist afterwards, for example when UpdateCheckForUpdateHistory returned early
        /// because there was nothing to report. Also returns false on any exception, including read
        /// errors raised inside UpdateCheckForUpdateHistory.
        /// </summary>
        private bool GenerateCheckForUpdatesActivityReport(WebUpdates webUpdates, String fileName)
        {
            // Runs before the history is built, so newly installed plug-ins that failed are
            // dropped from NewPlugins and listed as corrupted instead.
            modifyWebUpdatesWithCorruptedPlugins(ref webUpdates);
            try
            {
                if (!File.Exists(GetUpdateHistoryFilePath()))
                {
                    UpdateCheckForUpdateHistory(webUpdates);
                }

                if (File.Exists(GetUpdateHistoryFilePath()))
                {
                    File.Copy(GetUpdateHistoryFilePath(), fileName, true);
                    logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GenerateCheckForUpdatesActivityReport) + DorriLiaRes.FileExists);
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GenerateCheckForUpdatesActivityReport) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds one text block for this check and writes it in front of the existing file
        /// contents, so the newest entry is always at the top. The method also changes the objects
        /// passed in: it sets ApplicationUpdateVersion, replaces PluginUpdates and NewPlugins with
        /// filtered lists, and sets IsAvailable on every plug-in it lists.
        /// </summary>
        public void UpdateCheckForUpdateHistory(WebUpdates webUpdates)
        {
            String separatorStr = "--------------------------------------------------------------------------------------------------------------";

            //do not modify history for no updates
            if (webUpdates.ApplicationUpdates.Count == 0 && webUpdates.NewPlugins.Count == 0 && webUpdates.PluginUpdates.Count == 0)
            {
                return;
            }

            StringBuilder updateHistory = new StringBuilder();

            updateHistory.AppendLine();
            // The heading holds the application version and build, then the current time formatted
            // with the application's current culture.
            updateHistory.AppendLine(DorriLiaRes.K_123Scan2vShort + GetApplicationVersionNumber() + "."
                                                               + GetApplicationBuildNumber() + " - "
                                                               + DateTime.Now.ToString(GlobalUtilities.GetCurrentCulture()));
            if (VendorInfo.GetBoolean(VendorInfo.BooleanKey.DisplayCountryInStatusFile))
            {
                updateHistory.AppendLine("\t" + DorriLiaRes.CurrentCountry + GetHostLocation());
                updateHistory.AppendLine();
            }
            else
            {
                updateHistory.AppendLine();
            }

            if (webUpdates.ApplicationUpdates.Count > 0)
            {
                // The version recorded is whatever appUpdateManifest holds when this runs, not a
                // value from webUpdates.
                webUpdates.ApplicationUpdateVersion = appUpdateManifest.Version;
                updateHistory.AppendLine("\t" + DorriLiaRes.ApplicationUpdate12_Message
                                                                 + webUpdates.ApplicationUpdateVersion
                                                                 + " " + DorriLiaRes.Downloaded);
                updateHistory.AppendLine();
            }

            //we want to exclude corrupted plugins in these lists
            //since we've already reported them.
            webUpdates.PluginUpdates = GetUncorruptedPlugins(webUpdates.PluginUpdates, webUpdates.CorruptedPlugins);

            if ( webUpdates.PluginUpdates.Count > 0  )
            {
                updateHistory.AppendLine("\t" + DorriLiaRes.UpdatedPlugIns + " " + webUpdates.PluginUpdates.Count);

                foreach (ScannerPlugInVersion plugIn in webUpdates.PluginUpdates)
                {
                    plugIn.IsAvailable = true;
                    updateHistory.AppendLine("\t\t" + plugIn.FullName + " " +
                    DorriLiaRes.Firmware + " " + plugIn.Firmware + DorriLiaRes.Build + " " +
                    plugIn.Build + "]");
                }

                updateHistory.AppendLine();
            }

            // New plug-ins are filtered the same way as updates, matched by name, firmware and
            // build rather than by reference.
            webUpdates.NewPlugins = GetUncorruptedPlugins(webUpdates.NewPlugins, webUpdates.CorruptedPlugins);

            if ( webUpdates.NewPlugins.Count > 0 )
            {
                updateHistory.AppendLine("\t" + DorriLiaRes.NewPlugIns + " " + webUpdates.NewPlugins.Count);

                foreach (ScannerPlugInVersion plugIn in webUpdates.NewPlugins)
                {
                    plugIn.IsAvailable = true;
                    updateHistory.AppendLine("\t\t" + plugIn.FullName + " " +
                    DorriLiaRes.Firmware + " " + plugIn.Firmware + DorriLiaRes.Build + " " +
                    plugIn.Build + "]");
                }

                updateHistory.AppendLine();
            }

            if (webUpdates.CorruptedPlugins.Count > 0)
            {
                updateHistory.AppendLine("\t" + DorriLiaRes.FailedToLoad + " " + webUpdates.CorruptedPlugins.Count);

                foreach (ScannerPlugInVersion plugIn in webUpdates.CorruptedPlugins)
                {
                    plugIn.IsAvailable = true;
                    updateHistory.AppendLine("\t\t" + plugIn.FullName + " " +
                     DorriLiaRes.Firmware + " " + plugIn.Firmware + DorriLiaRes.Build + " " +
                     plugIn.Build + "]");
                }

                updateHistory.AppendLine();
            }

            updateHistory.AppendLine(separatorStr);

            // The existing file is read outside the try block, so a read failure reaches the
            // caller; GenerateCheckForUpdatesActivityReport catches it and returns false.
            if (File.Exists(GetUpdateHistoryFilePath()))
            {
                updateHistory.Append(File.ReadAllText(GetUpdateHistoryFilePath()));
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.UpdateCheckForUpdateHistory) + DorriLiaRes.FileExists);
            }

            try
            {
                File.WriteAllText(GetUpdateHistoryFilePath(), updateHistory.ToString());
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.UpdateCheckForUpdateHistory));
            }
            catch (Exception e)
            {

                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.UpdateCheckForUpdateHistory) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message);
            }

        }

        //Exclude all the corrupted plugins in the given list.
        private List<ScannerPlugInVersion> GetUncorruptedPlugins( List<ScannerPlugInVersion> newOrUpdatedPlugins,
                                                                  List<ScannerPlugInVersion> corruptedPlugins )
        {
            // With no corrupted plug-ins, the same list instance is returned; otherwise a new list
            // is built, keeping the original order. Two plug-ins match when FullName, Firmware and
            // Build joined together are equal. For example, "ScannerA", "1.0" and "5" both become
            // "ScannerA1.05".
            if (corruptedPlugins.Count == 0)
            {
                return newOrUpdatedPlugins;
            }

            List<ScannerPlugInVersion> uncorruptedScannerList = new List<ScannerPlugInVersion>();

            foreach (ScannerPlugInVersion scanner in newOrUpdatedPlugins)
            {
                bool isCorrupted = false;

                foreach (ScannerPlugInVersion corruptedPlugin in corruptedPlugins)
                {
                    String corruptedPluginDetails = corruptedPlugin.FullName + corruptedPlugin.Firmware + corruptedPlugin.Build;

                    if ((scanner.FullName + scanner.Firmware + scanner.Build) == corruptedPluginDetails)
                    {
                        isCorrupted = true;
                        break;
                    }
                }

                if (!isCorrupted)
                {
                    uncorruptedScannerList.Add(scanner);
                }
            }

            return uncorruptedScannerList;
        }

        private void webServiceManager_WebServiceQueryStartedEvent(object sender, WebServiceQueryStartedEventArgs a)
        {
            // Only NotAvailable is treated as a failure; every other status leaves the error flag
            // as it is.
            if (a.Status == WebServiceQueryStatus.NotAvailable)
            {
                state.WebQueryError = true;
            }
        }

        /// <summary>
        /// Both the lock and PulseAll use appUpdateManifest, the object that waiting threads wait
        /// on. Monitor.PulseAll needs the lock to be held, and the URL and error flag are set
        /// first, so a woken waiter sees them. On failure the URL becomes empty rather than keeping
        /// an old value.
        /// </summary>
        private void webServiceManager_AppUpdateManifestURLAvailableEvent(object sender, URLAvailableEventArgs a)
        {
            lock (appUpdateManifest)
            {
                if (a.URLAvailableStatus == WebServiceQueryStatus.Success && a.AvailableURL != null)
                {
                    this.appUpdateManifestDownloadURL = a.AvailableURL;
                }
                else
                {
                    this.appUpdateManifestDownloadURL = String.Empty;
                    state.WebQueryError = true;
                }

                Monitor.PulseAll(appUpdateManifest);
            }
        }

        /// <summary>
        /// Any status other than NotAvailable counts as success. The full plug-in list becomes
        /// NewPlugins and the other two lists are emptied, so allPlugins then describes only the
        /// all-plug-ins query.
        /// </summary>
        private void webServiceManager_AllPluginsListAvailableEvent(object sender, PluginsListAvailableEventArgs a)
        {
            lock (allPlugins)
            {
                if (a.uRLAvailableStatus != WebServiceQueryStatus.NotAvailable)
                {
                    this.allPlugins.NewPlugins = a.PluginVersionList;
                    this.allPlugins.PluginUpdates.Clear();
                    this.allPlugins.ApplicationUpdates.Clear();
                    this.allPlugins.CurrentType = WebUpdateFileTypes.AllPlugIns;
                    this.allPlugins.IsValid = true;
                }
                else
                {
                    state.WebQueryError = true;
                    this.allPlugins.IsValid = false;
                }

                Monitor.PulseAll(allPlugins);
            }
        }

        private void webServiceManager_PluginListByFamilyAvailableEvent(object sender, PluginsListAvailableEventArgs a)
        {

        }

        private void webServiceManager_PluginListByModelAvailableEvent(object sender, PluginsListAvailableEventArgs a)
        {

        }

        private void webServiceManager_PluginListByModelandFirmwareVersionAvailableEvent(object sender, PluginsListAvailableEventArgs a)
        {

        }

        private void webServiceManager_DownLoadListEvent(object sender, DownLoadListEventArgs a)
        {
            // invalidUrls is replaced on every event, whatever the stage. installPluginsAsync and
            // updateCorruptedPluginListWithInvalidUrls read it later.
            invalidUrls = a.InvalidUrls;

            switch (a.downloadListStatus)
            {
                case DownloadStage.Start:
                    IxmeRel.GetManager().WebDownloadEventRaiser(new WebDownloadStatusEventArgs(
                                                                    WebDownloadStates.Started));
                    break;

                // The End, Cancel and Error stages reset the file download state after raising
                // their event; Start does not.
                case DownloadStage.End:
                    IxmeRel.GetManager().WebDownloadEventRaiser(new WebDownloadStatusEventArgs(
                                                                    WebDownloadStates.Completed));
                    resetFileDownLoadState();
                    break;

                case DownloadStage.Cancel:
                    IxmeRel.GetManager().WebDownloadEventRaiser(new WebDownloadStatusEventArgs(
                                                                    WebDownloadStates.Cancelled));
                    resetFileDownLoadState();
                    break;

                case DownloadStage.Error:
                    IxmeRel.GetManager().WebDownloadEventRaiser(new WebDownloadStatusEventArgs(
                                                                    WebDownloadStates.Error));
                    resetFileDownLoadState();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Waiters on appUpdateManifest are woken on Error, End and Cancel, and the error or cancel
        /// flag is set before the pulse. Other stages wake no one.
        /// </summary>
        private void webServiceManager_AppUpdateManifestDownLoadEvent(object sender, DownLoadListEventArgs a)
        {
            lock (appUpdateManifest)
            {
                switch (a.downloadListStatus)
                {
                    case DownloadStage.Error:
                        state.WebDownloadError = true;
                        Monitor.PulseAll(appUpdateManifest);
                        break;

                    case DownloadStage.End:
                        Monitor.PulseAll(appUpdateManifest);
                        break;

                    case DownloadStage.Cancel:
                        state.WebDownloadCancelled = true;
                        Monitor.PulseAll(appUpdateManifest);
                        break;

                    default:
                        break;
                }
            }
        }

        private void webServiceManager_DownloadListProgressEvent(object sender, DownloadListProgressEventArgs a)
        {
            // Forwards the progress values unchanged to the manager's download progress event.
            IxmeRel.GetManager().WebDownloadProgessEventRaiser(new WebDownloadProgressEventArgs(a.downloadListProgressprogressCount,
                                                                    a.downloadListProgressWebItemNumber, a.EstimatedTimeLeft,
                                                                    a.DownloadCompleted,a.PackageSize));
        }

        private void webServiceManager_ErrorEvent(object sender, NGWebServiceManager.ErrorEventArgs a)
        {
            // Every web-service error is reported as a download error event. No state flag is set
            // here.
            IxmeRel.GetManager().WebDownloadEventRaiser(new WebDownloadStatusEventArgs(WebDownloadStates.Error));
        }

        /// <summary>
        /// Returns the MD5 as lowercase hex, two characters per byte, so always 32 characters; for
        /// example, the byte 0x0A becomes "0a". This matches the lowercased checksum used in
        /// installAppUpdatesAsync. The file is opened for reading and closed by the using block.
        /// </summary>
        private String GetFileMD5HashHEX(FileInfo file)
        {
            string strHashData = string.Empty;

            using (FileStream fs = file.OpenRead())
            {
                byte[] arrbytHashValue = MD5.Create().ComputeHash(fs);
                for (int i = 0; i < arrbytHashValue.Length; i++)
                {
                    strHashData += arrbytHashValue[i].ToString("x2");
                }
            }
            return strHashData;
        }

        /// <summary>
        /// Adds up the Size of every plug-in; an empty list gives 0.
        /// </summary>
        private long GetTotalPlugInsSize( List<ScannerPlugInVersion> plugInList )
        {
            long totalLength = 0;

            foreach (ScannerPlugInVersion plugin in plugInList)
            {
                totalLength += plugin.Size;
            }

            return totalLength;
        }

        /// <summary>
        /// Adds up SizeInBytes of every update; an empty list gives 0.
        /// </summary>
        private long GetTotalAppUpdatesSize(List<ApplicationUpdate> appUpdatesList)
        {
            long totalLength = 0;

            foreach (ApplicationUpdate appUpdate in appUpdatesList)
            {
                totalLength += appUpdate.SizeInBytes;
            }

            return totalLength;
        }

        private void modifyWebUpdatesWithCorruptedPlugins(ref WebUpdates webUpdates)
        {
            // The list is checked for null before use. Only NewPlugins is filtered here;
            // PluginUpdates is filtered later in UpdateCheckForUpdateHistory by name, firmware and
            // build.
            if (corruptedPluginList != null)
            {
                webUpdates.NewPlugins.RemoveAll(isCorruptedPlugin);
                // webUpdates receives the same list object, not a copy, so later changes to
                // corruptedPluginList appear in webUpdates.CorruptedPlugins too.
                webUpdates.CorruptedPlugins = corruptedPluginList;
            }
        }

        /// <summary>
        /// A plug-in is added once for every invalid URL equal to its own, so a URL listed twice
        /// adds that plug-in twice.
        /// </summary>
        private void updateCorruptedPluginListWithInvalidUrls(List<ScannerPlugInVersion> allPluginList)
        {
            foreach (String invalidUrl in invalidUrls)
            {
                foreach (ScannerPlugInVersion plugInVersion in allPluginList)
                {
                    if (plugInVersion.DownloadURL == invalidUrl)
                    {
                        corruptedPluginList.Add(plugInVersion);
                    }
                }
            }
        }

        private bool isCorruptedPlugin(ScannerPlugInVersion s)
        {

            // Compares each entry with == against s.
            foreach (ScannerPlugInVersion corruptedPlugin in corruptedPluginList)
            {
                if (s == corruptedPlugin)
                {
                    return true;
                }
            }

            return false;
        }

        public void GetNetworkPreferences(out bool IsIPRange, out string IPAddress1, out string IPAddress2)
        {
            // Always reports an IP range whose two ends are both the IPv4 loopback address.
            IsIPRange = true;
            IPAddress1 = IPAddress.Loopback.ToString();
            IPAddress2 = IPAddress.Loopback.ToString();
        }

        public string GetUpdateHistoryFilePath()
        {
            // The history file sits in the log folder and is shared by the report and history
            // methods.
            return Paths.LogPath + "\\UpdateHistory.txt";
        }

        public string GetScannerLoggingPath()
        {
            return Paths.LogPath + "\\Log of attached scanners.csv";
        }

        public SynapseCodec GetSynapseCodec()
        {
            // A new codec is built on every call from the metadata XML under the resource folder.
            return new SynapseCodec(Paths.ResourceFilePath + "\\Synapse\\SynapseBufferMeta.xml");
        }

        public Dictionary<string, List<string>> AddDefaultCables(string buffer, Scanner ScannerObject)
        {
            // Decodes the buffer with format version "1.0". The decoded keys, in enumeration
            // order, fill DefaultCables slots 0, 1, 2 and so on, with trailing NUL characters
            // trimmed. Only slots that already exist are overwritten. For example, keys "A\0" and
            // "B" with only slot 0 present set slot 0 to "A", and "B" is skipped.
            Dictionary<string, List<string>> defaultCables = GetSynapseCodec().DecodedBufferString(buffer, "1.0");
            int count = 0;

            foreach (string s in defaultCables.Keys)
            {
                if (ScannerObject.DefaultCables.ContainsKey(count))
                    ScannerObject.DefaultCables[count] = s.Trim('\0');
                count++;
            }

            return defaultCables;
        }

        /// <summary>
        /// Normalises the buffer into space-separated "0x"-plus-two-hex-digit tokens and pads it to
        /// 80 tokens with "0x00". A null buffer, one bad token, or an exception replaces the whole
        /// buffer with a single "0x00" before padding. For example, "0x01 0x02" gains 78 " 0x00"
        /// tokens. Buffers already holding 80 or more tokens are returned without padding.
        /// </summary>
        public string FillBuffer(string buffer)
        {
            string[] cableArray;
            int buffLength;
            try
            {
                if (buffer == null)
                    buffer = "0x00";
                else
                    buffer = buffer.Trim().ToLower();

                cableArray = buffer.Split(' ');

                Regex regex = new Regex(@"^0(x|X)[a-fA-F0-9]{2}$", RegexOptions.None);
                // Splitting on single spaces means a double space yields an empty token, which
                // fails the pattern and resets the buffer.
                bool isInvalidHex = cableArray.Select(hex => regex.IsMatch(hex)).Any(match => match == false);

                if (isInvalidHex)
                {
                    buffer = "0x00";
                    cableArray = new String[] { "0x00" };
                }

                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.FillBuffer));
            }
            catch (Exception ex)
            {
                buffer = "0x00";
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.FillBuffer) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                cableArray = new String[] { "0x00" };
            }

            if (cableArray.Length < 80)
            {
                buffLength = 80 - cableArray.Length;
                for (int count = 0; count < buffLength; count++)
                {
                    buffer = buffer + " " + "0x00";
                }
            }

            return buffer;
        }

        public Dictionary<Int32, FileItem> GetRecentFileList()
        {
            // Delegates to _AppResource.
            return _AppResource.GetRecentFileList();
        }

        public void DeleteFromRecentFileList(FileItem fileItem)
        {
            // Delegates to _AppResource.
            _AppResource.DeleteFromRecentFileList(fileItem);
        }
    }
}
