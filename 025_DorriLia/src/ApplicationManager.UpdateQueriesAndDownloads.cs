/*
 * Checks a web service for application and plugin updates and starts downloading the chosen files,
 * turning the service's event-based replies into blocking calls. Each query subscribes a handler,
 * sends the request and then Monitor.Waits on a shared field, appUpdateManifest or allPlugins,
 * until some thread pulses it; CancelWebQuery is one such thread. After each wait the shared state
 * flags decide whether to go on. CheckForUpdates and CheckPlugInsUpdatesByQueryForAsyncCalls pick
 * between the application path (manifest URL, download, load, drop unchanged files) and the
 * plugin-list paths (list, then filtering against discontinued, compatible and local plugins),
 * raise a single completion event through IxmeRel.GetManager() and reset the query state.
 * DownloadUpdatesAsync turns chosen updates into URL-to-local-path pairs for the web service, and
 * resetFileDownLoadState detaches its handlers afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using NGDLParsingCodec;
using RentaNex;
using MeltaLor;
using NGVendor;
using NGWebServiceManager;
using BelveDex;
using NLog;

namespace DorriLia
{
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        #region PUBLIC/PRIVATE METHODS
        /// <summary>
        /// Runs one update check of the requested kind and reports it twice: as the returned
        /// WebUpdates and as one CheckForUpdateComplete event. Failure and cancellation both show
        /// up as a WebUpdates whose IsValid is not set here, paired with a non-success return code
        /// in the event.
        /// </summary>
        WebUpdates CheckForUpdates(GlobalEnumerations.WebUpdateFileTypes updateType)
        {
            // This default object is what the caller gets on an early cancel and for the DL,
            // Scanner and Unknown types, which fetch nothing and therefore end up on the failure
            // path below.
            var tempWebUpdates = new WebUpdates();

            // Before beginning, check if cancel is sent. If so, reset the cancel state
            if (state.WebQueryCancelled)
            {   // raise error checking for updates event
                // A cancel that arrived before this call started is used up here. The state is
                // reset so the next check does not stop at once, and only the cancel event is
                // raised.
                var ch = new CheckForUpdatesCompleteEventArgs(GlobalEnumerations.CheckForUpdatesReturnCodes.CancelWebQuery);
                IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(ch);
                state.ResetWebQueryState();
                return tempWebUpdates;
            }

            switch (updateType)
            {
                case GlobalEnumerations.WebUpdateFileTypes.PlugIn:
                    tempWebUpdates = GetAllPluginUpdates();
                    tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn;
                    break;
                case GlobalEnumerations.WebUpdateFileTypes.AppUpdate:
                    tempWebUpdates = GetApplicationUpdates();
                    tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.AppUpdate;
                    break;
                // The plugin lists are merged only when both fetches are valid. If the plugin
                // fetch fails, the result stays a valid application-only update whose CurrentType
                // is still AppUpdate, so the caller still gets the application files.
                case GlobalEnumerations.WebUpdateFileTypes.AppUpdateAndPlugIn:
                    tempWebUpdates = GetApplicationUpdates();
                    if (tempWebUpdates.IsValid)
                    {
                        WebUpdates webUpdateplugins = GetAllPluginUpdates();
                        if (webUpdateplugins.IsValid)
                        {
                            tempWebUpdates.NewPlugins = webUpdateplugins.NewPlugins;
                            tempWebUpdates.PluginUpdates = webUpdateplugins.PluginUpdates;
                            tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.AppUpdateAndPlugIn;
                        }
                    }
                    break;
                // These three types leave the default object in place, so they fall into the
                // invalid branch below and report InvalidDataError unless a cancel or error flag
                // is set.
                case GlobalEnumerations.WebUpdateFileTypes.DL:
                    break;
                case GlobalEnumerations.WebUpdateFileTypes.Scanner:
                    break;
                case GlobalEnumerations.WebUpdateFileTypes.Unknown:
                    break;
            }

            // The failure code is picked in this order: cancel beats error, and error beats plain
            // invalid data. So a query that was both cancelled and failed reports CancelWebQuery.
            if (!tempWebUpdates.IsValid)
            {
                if (state.CancelState)
                {   // raise error checking for updates event
                    var ch = new CheckForUpdatesCompleteEventArgs(GlobalEnumerations.CheckForUpdatesReturnCodes.CancelWebQuery);
                    IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(ch);
                }
                else if (state.ErrorState)
                {   // raise error checking for updates event
                    var ch = new CheckForUpdatesCompleteEventArgs(GlobalEnumerations.CheckForUpdatesReturnCodes.WebServerException);
                    IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(ch);
                }
                else
                {   // raise error checking for updates event
                    var ch = new CheckForUpdatesCompleteEventArgs(GlobalEnumerations.CheckForUpdatesReturnCodes.InvalidDataError);
                    IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(ch);
                }
            }

            // Clean up the query state for next update
            state.ResetWebQueryState();
            // Both the query and the download state are cleared, because GetApplicationUpdates
            // also downloads the manifest and can leave download flags set.
            state.ResetWebDownloadState();

            // The success arguments are built on every path but raised only for a valid result, so
            // an invalid check fires just the failure event raised above.
            var checkForUpdatesCompleteEvent = new CheckForUpdatesCompleteEventArgs(tempWebUpdates.ApplicationUpdates,
                                                                                    tempWebUpdates.NewPlugins,
                                                                                    tempWebUpdates.PluginUpdates,
                                                                                    GlobalEnumerations.CheckForUpdatesReturnCodes.Successful);
            if (tempWebUpdates.IsValid)
                IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(checkForUpdatesCompleteEvent);
            return tempWebUpdates;
        }

        /// <summary>
        /// Fetches the application update list in four blocking steps: manifest URL, manifest
        /// download, manifest load, and removal of files that already match. Any failed step
        /// returns the default WebUpdates; the later steps flag WebQueryError first.
        /// </summary>
        WebUpdates GetApplicationUpdates()
        {
            #region INITIALIZE TO EXIT INCASE OF CANCELS
            var tempWebUpdates = new WebUpdates();

            // check for any cancels, return if any
            if (state.WebQueryCancelled)
                return tempWebUpdates;
            #endregion

            #region STEP 1 - GET APP UPDATE MANIFEST FILE URL
            var ws = WebServiceManager.GetWebServiceManager();
            // The lock is held while subscribing and sending the request. A pulse requires the
            // same lock, so no reply can pulse before Monitor.Wait releases it, and the wake-up
            // cannot be lost.
            lock (appUpdateManifest)
            {
                // WS: get app update manifest file url
                ws.AppUpdateManifestURLAvailableEvent += ws_AppUpdateManifestURLAvailableEvent;
                ws.GetAppUpdateManifestFileURL(string.Empty, VendorInfo.GetString(VendorInfo.StringKey.DefaultLanguage));
                // WAIT UNTIL WS CALLS BACK across ws_AppUpdateManifestURLAvailableEvent
                Monitor.Wait(appUpdateManifest);
                // The handler is detached after every wake-up, whether it came from a reply or
                // from CancelWebQuery. This keeps later replies from reaching a wait that has
                // already finished.
                ws.AppUpdateManifestURLAvailableEvent -= ws_AppUpdateManifestURLAvailableEvent;
                // assume: cancel/error flags were set
                if (state.WebQueryCancelled || state.WebQueryError)
                    return tempWebUpdates;
            }
            #endregion

            #region STEP 2 - DOWNLOAD APP UPDATE MANIFEST FILE
            // appUpdateManifestDownloadURL is read only after the wait. A null value makes
            // downloadAppUpdateManifest flag WebDownloadError and return false.
            if (!downloadAppUpdateManifest(appUpdateManifestDownloadURL, APP_UPDATE_MANIFEST_FILE))
                return tempWebUpdates;
            #endregion

            #region STEP 3 - PARSE APP UPDATE MANIFEST FILE & VERIFY SCNAPP VERSION ON CLIENT AGAINST THIS
            // LoadManifest fills the shared appUpdateManifest object from the file on disk. A
            // false result stops the path before any version or checksum filtering.
            if (!appUpdateManifest.LoadManifest(APP_UPDATE_MANIFEST_FILE))
            {
                // flag error
                state.WebQueryError = true;
                return tempWebUpdates;
            }
            #endregion

            #region STEP 4 - FILTER OUT NON-NEWER APP COMPONENTS ON CURRENT APP COMPONENTS, RETURN RESULTS
            // The manifest is passed by ref, so the filter trims the same shared object whose
            // FileUpdates and Version are copied into the result below.
            if (!filterForUpdatedAppComponentsOnThisVersion(ref appUpdateManifest))
            {
                // flag error
                state.WebQueryError = true;
                return tempWebUpdates;
            }
            #endregion
            
            // populate valid object
            tempWebUpdates.ApplicationUpdates = appUpdateManifest.FileUpdates;
            // The manifest's version string goes to the caller unparsed, even when the filter
            // cleared the file list because that version is not newer.
            tempWebUpdates.ApplicationUpdateVersion = appUpdateManifest.Version;
            tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.AppUpdate;
            tempWebUpdates.IsValid = true;
            return tempWebUpdates;
        }

        /// <summary>
        /// Trims the manifest's file list to files that need replacing, then saves the trimmed
        /// manifest back to APP_UPDATE_MANIFEST_FILE. It returns false only when checksum checking
        /// or saving throws; a version that can't be parsed just empties the list.
        /// </summary>
        bool filterForUpdatedAppComponentsOnThisVersion(ref NGAppUpdateManifest appUpdateManifest)
        {
            // For example, version number "3.1" and build "205" give "3.1.205". That string is
            // compared as text with the manifest version, so an exact textual match empties the
            // list before any parsing.
            string clientVersion = GetApplicationVersionNumber() + "." + GetApplicationBuildNumber();

            //if the server and the client has the same major revision # then we should not proceed
            if(appUpdateManifest.Version.Trim() == clientVersion.Trim())
            {
                //Clear the whole file update list so that we do not check for md5 and update which will cause the app to update
                //even without doing a version check 
                appUpdateManifest.FileUpdates.Clear();
            }
            
            // System.Version parses both strings numerically. For client "3.1.205", server
            // "3.1.210" keeps the list and server "3.1.200" clears it. A string Version can't
            // parse throws and lands in the catch.
            try
            {
                Version ClientVersion = new Version(GetApplicationVersionNumber() + "." + GetApplicationBuildNumber());
                Version ServerVersion = new Version(appUpdateManifest.Version);
                
                // Only a strictly older server version clears the list here. An equal version that
                // is written differently, such as "3.1.0205" against "3.1.205", passes this check.
                if (ServerVersion < ClientVersion)
                {
                    appUpdateManifest.FileUpdates.Clear();
                }

                logger.Info(GetFunctionName(GetType().Name,
                                        Properties.DorriLiaRes.filterForUpdatedAppComponentsOnThisVersion)
                        + Properties.DorriLiaRes.CurrentVersion + " " + ClientVersion + " "
                                        + Properties.DorriLiaRes.NewVersion + " " + ServerVersion);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name,
                                               Properties.DorriLiaRes.filterForUpdatedAppComponentsOnThisVersion)
                             + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                // An unparseable version empties the list instead of failing. Processing then
                // continues, and the empty manifest is still saved below.
                appUpdateManifest.FileUpdates.Clear();
            }


            #region WORK ON MANIFEST COLLECTION
            // if manifest has some updates
            if (appUpdateManifest.FileUpdates.Count != 0)
            {
                // The loop enumerates this copy so that entries can be removed from
                // appUpdateManifest.FileUpdates mid-loop without changing the collection being
                // enumerated.
                List<ApplicationUpdate> filteredApplicationUpdate = new List<ApplicationUpdate>();
                filteredApplicationUpdate.AddRange(appUpdateManifest.FileUpdates);
                try
                {
                    //the target file path (absolutetargetpath) we construct by
                    //taking the raw relative target path in the manifest and pasting it to the application root path
                    //the source url path (absolutesourcepath) we construct outside this method after downloading
                    //the manifest by taking the raw relative source path in the manifest and pasting it to the app update uri
                    //obtained from the ws
                    foreach (ApplicationUpdate fileInfo in filteredApplicationUpdate)
                    {
                        // AbsoluteTargetPath is the install location on this machine. A file that
                        // doesn't exist there is never removed, so it is always downloaded.
                        FileInfo mfu = new FileInfo(fileInfo.AbsoluteTargetPath);

                        if (mfu.Exists)
                        {
                            // The manifest checksum is lowercased and trimmed, then compared
                            // exactly with GetFileMD5HashHEX's result. Only on a match is the
                            // entry dropped, so files with a differing hash stay in the list.
                            if (fileInfo.CheckSum.ToLower().Trim() == GetFileMD5HashHEX(mfu))
                            {
                                appUpdateManifest.FileUpdates.Remove(fileInfo);
                            }

                            logger.Info(GetFunctionName(GetType().Name,
                                                        Properties.DorriLiaRes.filterForUpdatedAppComponentsOnThisVersion)
                                        + mfu + Properties.DorriLiaRes.FileExists);
                        }
                    }

                    logger.Info(GetFunctionName(GetType().Name,
                                              Properties.DorriLiaRes.filterForUpdatedAppComponentsOnThisVersion)
                               + Properties.DorriLiaRes.FileUpdates);
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(GetType().Name,
                                                Properties.DorriLiaRes.filterForUpdatedAppComponentsOnThisVersion)
                                + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                    // An exception during checksum checking fails the whole step before the
                    // manifest is saved, and GetApplicationUpdates then flags WebQueryError.
                    return false;
                }
            }
            #endregion

            #region UPDATE MANIFEST ON CLIENT MACHINE
            try
            {
                // The trimmed list is written over the downloaded manifest file, so later readers
                // of that file see only the files that still need updating.
                appUpdateManifest.SaveManifest(APP_UPDATE_MANIFEST_FILE);
                logger.Info(GetFunctionName(GetType().Name,
                                          Properties.DorriLiaRes.filterForUpdatedAppComponentsOnThisVersion));
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name,
                                             Properties.DorriLiaRes.filterForUpdatedAppComponentsOnThisVersion)
                             + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Fetches the full plugin list from the web service and splits it into new plugins and
        /// upgrades of installed ones. A cancel or error flag seen before or after the wait returns
        /// the default, not-valid object.
        /// </summary>
        WebUpdates GetAllPluginUpdates()
        {
            #region INITIALIZE TO EXIT INCASE OF CANCELS
            var tempWebUpdates = new WebUpdates();

            // check for any cancels, return if any
            if (state.WebQueryCancelled)
                return tempWebUpdates;
            #endregion

            #region DOWNLOAD url_updates_xml & PARSE IT

            var ws = WebServiceManager.GetWebServiceManager();
            // Same lock-then-wait pattern as the manifest fetch, using allPlugins as the monitor.
            // The allPlugins field is read only after the wait, while the lock is still held.
            lock (allPlugins)
            {
                ws.AllPluginsListAvailableEvent += ws_AllPluginsListAvailableEvent;
                ws.GetAllPlugins(VendorInfo.GetString(VendorInfo.StringKey.DefaultLanguage));
                // WAIT UNTIL WS CALLS BACK across ws_AllPluginsListAvailableEvent
                Monitor.Wait(allPlugins);
                ws.AllPluginsListAvailableEvent -= ws_AllPluginsListAvailableEvent;
                // assume: cancel/error flags were set
                if (state.WebQueryCancelled || state.WebQueryError)
                    return tempWebUpdates;


                // filter for NEW or UPGRADED PlugIn updates
                WebUpdates currentPlugins = filterForNewAndUpdatedPlugins(allPlugins);

                // Only the two plugin lists are taken from the filter result; the type and IsValid
                // are set separately below.
                tempWebUpdates.NewPlugins = currentPlugins.NewPlugins;
                tempWebUpdates.PluginUpdates = currentPlugins.PluginUpdates;
            }
            #endregion

            // populate valid object
            tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn;
            // Reaching here means the wait ended without a cancel or error flag. An empty plugin
            // list still counts as a valid result.
            tempWebUpdates.IsValid = true;
            return tempWebUpdates;
        }

        /// <summary>
        /// Thread entry point taking an object so it can be started asynchronously. The argument
        /// must be a Dictionary&lt;PlugInQueryField, string&gt;, or the cast throws. The keys
        /// present decide which query runs, and the method reports only through the completion
        /// event.
        /// </summary>
        void CheckPlugInsUpdatesByQueryForAsyncCalls(object pluginFilterDictionary)
        {
            #region INITIALIZE TO EXIT INCASE OF CANCELS
            var filterDictionary = (Dictionary<PlugInQueryField, string>)pluginFilterDictionary;

            string queryModel;
            string queryFamily;
            // TryGetValue leaves the out string null for any key that is absent. Each filter
            // branch below checks ContainsKey before it uses a value.
            filterDictionary.TryGetValue(PlugInQueryField.FAMILY, out queryFamily);
            filterDictionary.TryGetValue(PlugInQueryField.MODEL, out queryModel);
            string queryFirmware;
            filterDictionary.TryGetValue(PlugInQueryField.FIRMWARE, out queryFirmware);

            var tempWebUpdates = new WebUpdates();

            // Before beginning, check if cancel is sent. If so, then end this process!
            if (state.WebQueryCancelled)
            {   // raise error checking for updates event
                var ch = new CheckForUpdatesCompleteEventArgs(GlobalEnumerations.CheckForUpdatesReturnCodes.CancelWebQuery);
                IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(ch);
                state.ResetWebQueryState();
                return;
            }
            #endregion

            #region FILTER 0 - ALL PLUGIN UPDATES
            // The branches are tried in order: wildcard model with firmware, then model with
            // firmware, then model alone, then family. A dictionary with none of these keys keeps
            // the default object and reports failure.
            if ((filterDictionary.ContainsKey(PlugInQueryField.MODEL) && filterDictionary.ContainsKey(PlugInQueryField.FIRMWARE)) &&
                 filterDictionary[PlugInQueryField.MODEL] == "*")
            {
                //Need to find out from the firmware given with *--*-*** which NG product family it is
                if ((filterDictionary[PlugInQueryField.FIRMWARE].Length >= 8) && 
                    (!filterDictionary[PlugInQueryField.FIRMWARE].Substring(0, 8).Contains("-")))
                {
                    // For a wildcard model the full list is fetched and narrowed by firmware
                    // prefix. This branch runs only when the first 8 firmware characters contain
                    // no '-'.
                    WebUpdates tempTotalWebUpdates = GetAllPluginUpdates();
                    if (tempTotalWebUpdates.IsValid)
                    {
                        tempWebUpdates = new WebUpdates();
                        tempWebUpdates.IsValid = true;

                        //check for new updates
                        foreach (var item in tempTotalWebUpdates.NewPlugins)
                        {
                            // The first five characters are compared case-insensitively. For
                            // example, query firmware "ab12c345" and plugin firmware "AB12C900"
                            // both give "AB12C" and match.
                            if (filterDictionary[PlugInQueryField.FIRMWARE].Substring(0, 5).ToUpper() == item.Firmware.Substring(0, 5).ToUpper())
                            {
                                tempWebUpdates.NewPlugins.Add(item);
                            }
                        }

                        //check for plugin updates
                        foreach (var item in tempTotalWebUpdates.PluginUpdates)
                        {
                            if (filterDictionary[PlugInQueryField.FIRMWARE].Substring(0, 5).ToUpper() == item.Firmware.Substring(0, 5).ToUpper())
                            {
                                tempWebUpdates.NewPlugins.Add(item);
                            }
                        }
                    }
                    else
                    {
                        // A failed full fetch gives an explicitly invalid result, which picks a
                        // cancel, error or invalid-data event below.
                        tempWebUpdates = new WebUpdates();
                        tempWebUpdates.IsValid = false;
                    }
                }
                else
                {
                    // empty valid result
                    tempWebUpdates = new WebUpdates();
                    // Firmware shorter than 8 characters, or with a '-' in its first 8, returns a
                    // valid but empty result without contacting the service.
                    tempWebUpdates.IsValid = true;
                }

                tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn;
            }
            #endregion
            #region FILTER 1 - SCANNER MODEL & FIRMWARE
            else if (filterDictionary.ContainsKey(PlugInQueryField.MODEL) && filterDictionary.ContainsKey(PlugInQueryField.FIRMWARE))
            {
                // Model plus firmware, with a model other than "*", goes to the most specific
                // service query.
                tempWebUpdates = GetPlugInsUpdatesForScannerModelAndFirmware(queryModel, queryFirmware);
                tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn;
            }
            #endregion
            #region FILTER 2 - SCANNER MODEL
            else if (filterDictionary.ContainsKey(PlugInQueryField.MODEL))
            {
                tempWebUpdates = GetPlugInsUpdatesForScannerModel(queryModel);
                tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn;
            }
            #endregion
            #region FILTER 3 - NON-SPECIFIC SCANNER
            else if (filterDictionary.ContainsKey(PlugInQueryField.FAMILY))
            {
                // The family is used only when no model key is present, even if a family value was
                // also supplied.
                tempWebUpdates = GetPlugInsUpdatesForScannerFamily(queryFamily);
                tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn;
            }
            #endregion

            // Uses the same cancel-then-error-then-invalid-data order as CheckForUpdates, but
            // reads the WebQueryCancelled and WebQueryError flags directly.
            if (!tempWebUpdates.IsValid)
            {
                if (state.WebQueryCancelled)
                {   // raise error checking for updates event
                    var ch = new CheckForUpdatesCompleteEventArgs(GlobalEnumerations.CheckForUpdatesReturnCodes.CancelWebQuery);
                    IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(ch);
                }
                else if (state.WebQueryError)
                {   // raise error checking for updates event
                    var ch = new CheckForUpdatesCompleteEventArgs(GlobalEnumerations.CheckForUpdatesReturnCodes.WebServerException);
                    IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(ch);
                }
                else
                {   // raise error checking for updates event
                    var ch = new CheckForUpdatesCompleteEventArgs(GlobalEnumerations.CheckForUpdatesReturnCodes.InvalidDataError);
                    IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(ch);
                }
            }

            // Clean up the query state for next update
            state.ResetWebQueryState();
            // The query state is reset before the success event is raised. Unlike CheckForUpdates,
            // this method leaves the download state alone.
            var checkForUpdatesCompleteEvent = new CheckForUpdatesCompleteEventArgs(tempWebUpdates.ApplicationUpdates,
                                                                                    tempWebUpdates.NewPlugins,
                                                                                    tempWebUpdates.PluginUpdates,
                                                                                    GlobalEnumerations.CheckForUpdatesReturnCodes.Successful);
            if (tempWebUpdates.IsValid)
                IxmeRel.GetManager().CheckForUpdateCompleteEventRaiser(checkForUpdatesCompleteEvent);
        }

        /// <summary>
        /// Same blocking pattern as GetAllPluginUpdates, but the service is asked only for plugins
        /// of the given family.
        /// </summary>
        WebUpdates GetPlugInsUpdatesForScannerFamily(string scannerFamily)
        {
            #region INITIALIZE TO EXIT INCASE OF CANCELS
            var tempWebUpdates = new WebUpdates();

            // check for any cancels, return if any
            if (state.WebQueryCancelled)
                return tempWebUpdates;
            #endregion

            #region DOWNLOAD PLUGINS BY FAMILY & PARSE IT

            var ws = WebServiceManager.GetWebServiceManager();
            lock (allPlugins)
            {
                // The family-list event is wired to the same handler as the full list, so that
                // handler fills allPlugins for every query kind.
                ws.PluginListByFamilyAvailableEvent += ws_AllPluginsListAvailableEvent;
                ws.GetPluginListByFamily(scannerFamily, VendorInfo.GetString(VendorInfo.StringKey.DefaultLanguage));
                // WAIT UNTIL WS CALLS BACK across ws_AllPluginsListAvailableEvent
                Monitor.Wait(allPlugins);
                ws.PluginListByFamilyAvailableEvent -= ws_AllPluginsListAvailableEvent;
                // assume: cancel/error flags were set
                if (state.WebQueryCancelled || state.WebQueryError)
                    return tempWebUpdates;


                // filter for NEW or UPGRADED PlugIn updates
                WebUpdates currentPlugins = filterForNewAndUpdatedPlugins(allPlugins);

                tempWebUpdates.NewPlugins = currentPlugins.NewPlugins;
                tempWebUpdates.PluginUpdates = currentPlugins.PluginUpdates;
            }
            #endregion

            // populate valid object
            tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn;
            tempWebUpdates.IsValid = true;
            return tempWebUpdates;
        }

        /// <summary>
        /// Same blocking pattern, narrowed by scanner model. Its result goes through the same
        /// new-versus-upgrade filtering.
        /// </summary>
        WebUpdates GetPlugInsUpdatesForScannerModel(string scannerModel)
        {
            #region INITIALIZE TO EXIT INCASE OF CANCELS
            var tempWebUpdates = new WebUpdates();

            // check for any cancels, return if any
            if (state.WebQueryCancelled)
                return tempWebUpdates;
            #endregion

            #region DOWNLOAD PLUGINS BY MODEL & PARSE IT
            var ws = WebServiceManager.GetWebServiceManager();
            lock (allPlugins)
            {
                ws.PluginListByModelAvailableEvent += ws_AllPluginsListAvailableEvent;
                ws.GetPluginListByModel(scannerModel, VendorInfo.GetString(VendorInfo.StringKey.DefaultLanguage));
                // WAIT UNTIL WS CALLS BACK across ws_AllPluginsListAvailableEvent
                Monitor.Wait(allPlugins);
                ws.PluginListByModelAvailableEvent -= ws_AllPluginsListAvailableEvent;
                // assume: cancel/error flags were set
                if (state.WebQueryCancelled || state.WebQueryError)
                    return tempWebUpdates;


                // filter for NEW or UPGRADED PlugIn updates
                WebUpdates currentPlugins = filterForNewAndUpdatedPlugins(allPlugins);

                tempWebUpdates.NewPlugins = currentPlugins.NewPlugins;
                tempWebUpdates.PluginUpdates = currentPlugins.PluginUpdates;
            }
            #endregion

            // populate valid object
            tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn;
            tempWebUpdates.IsValid = true;
            return tempWebUpdates;
        }

        /// <summary>
        /// Same blocking pattern, narrowed by model and firmware version together, through the
        /// model-and-firmware list event.
        /// </summary>
        WebUpdates GetPlugInsUpdatesForScannerModelAndFirmware(string scannerModel, string firmwareVersion)
        {
            #region INITIALIZE TO EXIT INCASE OF CANCELS
            var tempWebUpdates = new WebUpdates();

            // check for any cancels, return if any
            if (state.WebQueryCancelled)
                return tempWebUpdates;
            #endregion

            #region DOWNLOAD PLUGINS BY MODEL & PARSE IT
            
            var ws = WebServiceManager.GetWebServiceManager();
            lock (allPlugins)
            {
                ws.PluginListByModelandFirmwareVersionAvailableEvent += ws_AllPluginsListAvailableEvent;
                ws.GetPluginListByModelAndFirmware(scannerModel, firmwareVersion, VendorInfo.GetString(VendorInfo.StringKey.DefaultLanguage));

                // WAIT UNTIL WS CALLS BACK across ws_AllPluginsListAvailableEvent
                Monitor.Wait(allPlugins);
                ws.PluginListByModelandFirmwareVersionAvailableEvent -= ws_AllPluginsListAvailableEvent;
                // assume: cancel/error flags were set
                if (state.WebQueryCancelled || state.WebQueryError)
                    return tempWebUpdates;


                // filter for NEW or UPGRADED PlugIn updates
                WebUpdates currentPlugins = filterForNewAndUpdatedPlugins(allPlugins);

                tempWebUpdates.NewPlugins = currentPlugins.NewPlugins;
                tempWebUpdates.PluginUpdates = currentPlugins.PluginUpdates;
            }
            #endregion

            // populate valid object
            tempWebUpdates.CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn;
            tempWebUpdates.IsValid = true;
            return tempWebUpdates;
        }

        /// <summary>
        /// Splits a fetched plugin list into new plugins and upgrades by comparing it with the
        /// locally installed plugins. Only allPlugins.NewPlugins is read; the input's PluginUpdates
        /// list is ignored. The result is always marked valid.
        /// </summary>
        WebUpdates filterForNewAndUpdatedPlugins(WebUpdates allPlugins)
        {
            #region FILTER OUT PLUGINS IF FOUND IN DISCONTINUED LIST
            var filteredNewPlugins = new List<ScannerPlugInVersion>();
            var filteredUpgradedPlugins = new List<ScannerPlugInVersion>();

            // The local list is grouped by family, then plugin, then versions. Lookups below rely
            // on the equality of ScannerFamily and ScannerPlugIn.
            var localPluginList = PluginManager.GetPluginManager().GetLocalPluginList();
            // Plugins whose FullNameEx is on the discontinued list are dropped before any other
            // check.
            var filteredWebUpdatesForModelSupported = allPlugins.NewPlugins.Where(o => !GetDiscontinuedPlugins.Contains(o.FullNameEx)).ToList();

            try
            {
                // The compatibility filter applies only when a non-empty list exists. If that
                // filter throws, it is logged and the assignment is skipped, so only the
                // discontinued filter takes effect.
                if (GetCompatiblePluginVersions != null && GetCompatiblePluginVersions.Count > 0)
                {
                    // SchemaVersion is formatted with four decimals in the invariant culture
                    // before the Version is built. For example, 1.5 becomes "1.5000", which is
                    // Version 1.5000, and that must appear in the compatible list.
                    filteredWebUpdatesForModelSupported = filteredWebUpdatesForModelSupported.Where(o =>
                        GetCompatiblePluginVersions.Contains(new Version(o.SchemaVersion.ToString("0.0000", CultureInfo.InvariantCulture)))).ToList();
                }
                logger.Info(GetFunctionName(GetType().Name,
                                          Properties.DorriLiaRes.filterForNewAndUpdatedPlugins)
                            + Properties.DorriLiaRes.filterForNewAndUpdatedPlugins
                            + Properties.DorriLiaRes.Sucessful);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name,
                                             Properties.DorriLiaRes.filterForNewAndUpdatedPlugins)
                             + Properties.DorriLiaRes.Exception + Properties.DorriLiaRes.Colon + ex.Message);
            }

            #endregion
            #region FILTER OUT ALREADY EXISTING PLUGINS
            // get plugin list
            // compare all webupdates.new with local new
            // - remove all found new
            // local has removed which wasn't just web updated
            // all other new are updates & added where needed
            foreach (var pluginInWebUpdates in filteredWebUpdatesForModelSupported)
            {
                // A family that isn't installed at all makes every plugin in it count as new.
                int currentFamilyInLocal = localPluginList.IndexOf(new ScannerFamily(pluginInWebUpdates.Family));
                if (currentFamilyInLocal >= 0)
                {
                    var pluginAtIndex = new ScannerPlugIn(pluginInWebUpdates.Family, pluginInWebUpdates.Name) { Type = pluginInWebUpdates.Type };
                    // A plugin is matched on family, name and Type, so a different Type under the
                    // same name counts as a new plugin.
                    int currentPluginInLocal = localPluginList[currentFamilyInLocal].ScannerPlugInList.IndexOf(pluginAtIndex);
                    if (currentPluginInLocal >= 0)
                    {
                        #region Previously Found Plugin CHECK IF NEEDS UPDATE
                        // check that web updates is greater than revision on local
                        // revision will be logic MAJ_MIN_ENG_TEST-BETA-PROTO-DEVELOPMENT that will be APLHA-NUM compare
                        // and upon revision match, compare build numbers
                        bool isLatestAlreadyPortedToWeb = false;
                        foreach (ScannerPlugInVersion localPlugin in localPluginList[currentFamilyInLocal].ScannerPlugInList[currentPluginInLocal].ScannerPlugInVersionList.Values)
                        {
                            // find if local counter greater than what is in web, by comparing
                            // - higher precedent of (MAJ_MIN then ENG_BETA then PROTO_DEV_COUNTERS) if web item is greater
                            if (String.Compare(pluginInWebUpdates.Revision, localPlugin.Revision) > 0)
                            {
                                // The loop stops at the first local version whose revision is
                                // below the web revision. With local revisions "01_00" and "02_00"
                                // in that order, web "01_50" already becomes an upgrade against
                                // "01_00".
                                filteredUpgradedPlugins.Add(pluginInWebUpdates);
                                isLatestAlreadyPortedToWeb = true;
                                break;
                            }
                            // String.Compare is culture-sensitive text comparison, so revisions
                            // order as strings, not numbers. An equal revision defers to the build
                            // number.
                            if (String.Compare(pluginInWebUpdates.Revision, localPlugin.Revision) == 0)
                            {
                                // Same revision with a higher web build counts as an upgrade. A
                                // lower or equal build stops the loop without adding anything.
                                if (pluginInWebUpdates.Build > localPlugin.Build)
                                {
                                    filteredUpgradedPlugins.Add(pluginInWebUpdates);
                                    isLatestAlreadyPortedToWeb = true;
                                    break;
                                }
                                //The same revision is already installed locally
                                isLatestAlreadyPortedToWeb = true;
                                break;
                            }
                        }
                        //this means we dont have the corresponding revision number on update.xml
                        //we should be downloading that no matter what irrespective of the last version in the local pluginlist is the same or not.
                        if (!isLatestAlreadyPortedToWeb)
                        {
                            // Reached only when the web revision is below every local revision
                            // checked. It is then compared with the last stored version and, being
                            // lower, added to the updates list.
                            if (String.Compare(pluginInWebUpdates.Revision, localPluginList[currentFamilyInLocal].ScannerPlugInList[currentPluginInLocal].ScannerPlugInVersionList.Last().Value.Revision) < 0)
                            {
                                filteredUpgradedPlugins.Add(pluginInWebUpdates);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region New Plugin
                        // The family exists locally but this plugin doesn't, so it is listed as
                        // new, not as an upgrade.
                        filteredNewPlugins.Add(pluginInWebUpdates);
                        #endregion
                    }
                }
                else
                {
                    filteredNewPlugins.Add(pluginInWebUpdates);
                }
            }
            #endregion

            // This returns a new object, so the caller's allPlugins instance is left unchanged.
            return new WebUpdates
                {
                    NewPlugins = filteredNewPlugins,
                    PluginUpdates = filteredUpgradedPlugins,
                    CurrentType = GlobalEnumerations.WebUpdateFileTypes.PlugIn,
                    IsValid = true
                };
        }

        /// <summary>
        /// Cancels a blocked query. The flag is set before pulsing so the woken thread sees it when
        /// it checks the flags after Monitor.Wait.
        /// </summary>
        void CancelWebQuery()
        {
            state.WebQueryCancelled = true;

            // PulseAll must be called while holding the lock. Both monitors are pulsed because the
            // caller can't tell whether the waiting query is on the manifest or on the plugin
            // list.
            lock (allPlugins)
            {
                Monitor.PulseAll(allPlugins);
            }
            lock(appUpdateManifest)
            {
                Monitor.PulseAll(appUpdateManifest);
            }
        }

        /// <summary>
        /// Maps the chosen updates to URL-to-local-path pairs and starts one list download with a
        /// summed size for progress. Completion and progress arrive later through
        /// ws_DownLoadListEvent and ws_DownloadListProgressEvent. Plugin entries with an empty URL
        /// go to corruptedPluginList instead.
        /// </summary>
        void DownloadUpdatesAsync(WebUpdates webUpdates, 
                                  GlobalEnumerations.WebUpdateFileTypes DownloadType)
        {
            #region CREATE URL & PATH TO DOWNLOAD TO
            long totalSize = 0;
            var contentsToDownload = new Dictionary<string, string>();

            // create a temp download folder
            string dlFolder = Paths.Temp.TrimEnd('\\') + Path.DirectorySeparatorChar;

            // Each type selects a different part of webUpdates: DL takes new plugins only, Scanner
            // takes plugin updates only, PlugIn takes both, and AppUpdate takes the application
            // file list.
            switch (DownloadType)
            {
                case GlobalEnumerations.WebUpdateFileTypes.DL:
                    // NEW PLUGINS
                    foreach (var newPlugInFileInfo in webUpdates.NewPlugins)
                    {
                        if (newPlugInFileInfo.DownloadURL != "")
                        {
                            //destination folder + unescaped extracted file name
                            var newPlugInFilePath = new Uri(new Uri(dlFolder),
                                                            Uri.UnescapeDataString(new Uri(newPlugInFileInfo.DownloadURL)
                                                                                       .Segments[
                                                                                           new Uri(
                                                                                               newPlugInFileInfo.
                                                                                                   DownloadURL).Segments.
                                                                                               Length - 1]));

                            // The file name is the URL's last segment, unescaped and resolved
                            // under the temp folder, whose trailing separator keeps it inside that
                            // folder. For example, ".../files/My%20Plugin.zip" becomes "<temp>\My
                            // Plugin.zip". Dictionary.Add throws if the same URL appears twice.
                            contentsToDownload.Add(newPlugInFileInfo.DownloadURL, newPlugInFilePath.LocalPath);
                        }
                        else
                        {
                            // Entries with an empty URL are recorded in corruptedPluginList and
                            // not downloaded.
                            corruptedPluginList.Add(newPlugInFileInfo);
                        }
                    }
                    // The size is summed over the whole list, including entries skipped for an
                    // empty URL.
                    totalSize += GetTotalPlugInsSize(webUpdates.NewPlugins);
                    break;
                case GlobalEnumerations.WebUpdateFileTypes.Scanner:
                    // PLUGINS UPDATES
                    foreach (var pluginUpdateFileInfo in webUpdates.PluginUpdates)
                    {
                        if (pluginUpdateFileInfo.DownloadURL != "")
                        {
                            //destination folder + unescaped extracted file name
                            var pluginUpdateFilePath = new Uri(new Uri(dlFolder),
                                                               Uri.UnescapeDataString(new Uri(pluginUpdateFileInfo.DownloadURL)
                                                                                          .Segments[
                                                                                              new Uri(
                                                                                                  pluginUpdateFileInfo.
                                                                                                      DownloadURL).
                                                                                                  Segments.
                                                                                                  Length - 1]));

                            contentsToDownload.Add(pluginUpdateFileInfo.DownloadURL, pluginUpdateFilePath.LocalPath);
                        }
                        else
                        {
                            corruptedPluginList.Add(pluginUpdateFileInfo);
                        }
                    }
                    totalSize += GetTotalPlugInsSize(webUpdates.PluginUpdates);
                    break;
                case GlobalEnumerations.WebUpdateFileTypes.AppUpdate:
                    foreach (var loopAppUpdate in webUpdates.ApplicationUpdates)
                    {
                        if (loopAppUpdate.AbsoluteSourcePath != "" && loopAppUpdate.AbsoluteTargetPath != "")
                        {
                            // Application files are downloaded next to their targets with a
                            // ".123Update" suffix, not written over the files in use.
                            contentsToDownload.Add(loopAppUpdate.AbsoluteSourcePath, loopAppUpdate.AbsoluteTargetPath + ".123Update");
                        }
                    }

                    totalSize += GetTotalAppUpdatesSize(webUpdates.ApplicationUpdates);
                    break;
                case GlobalEnumerations.WebUpdateFileTypes.PlugIn:
                    var allWebUpdates = new List<ScannerPlugInVersion>();

                    allWebUpdates.AddRange(webUpdates.NewPlugins);
                    allWebUpdates.AddRange(webUpdates.PluginUpdates);
                    foreach (var newPlugInFileInfo in allWebUpdates)
                    {
                        if (newPlugInFileInfo.DownloadURL != "")
                        {
                            //destination folder + unescaped extracted file name
                            var newPlugInFilePath = new Uri(new Uri(dlFolder),
                                                            Uri.UnescapeDataString(new Uri(newPlugInFileInfo.DownloadURL)
                                                                                       .Segments[
                                                                                           new Uri(
                                                                                               newPlugInFileInfo.
                                                                                                   DownloadURL).Segments.
                                                                                               Length - 1]));

                            contentsToDownload.Add(newPlugInFileInfo.DownloadURL, newPlugInFilePath.LocalPath);
                        }
                        else
                        {
                            corruptedPluginList.Add(newPlugInFileInfo);
                        }
                    }
                    totalSize += GetTotalPlugInsSize(allWebUpdates);
                    break;
            }

            // With nothing to download, success is reported at once and no handlers are attached,
            // so there is nothing for resetFileDownLoadState to remove.
            if (contentsToDownload.Count <= 0)
            {
                //Raise an event saying there are no files to downloads
                var downloadStatus = new WebDownloadStatusEventArgs(GlobalEnumerations.WebDownloadStates.SuccessfulComplete);
                IxmeRel.GetManager().WebDownloadEventRaiser(downloadStatus);
                state.ResetWebDownloadState();
                return;
            }
            #endregion

            #region START DOWNLOADING FILES OR ERROR OUT
            // Each call adds both handlers again. resetFileDownLoadState must run between
            // downloads, or later downloads invoke the handlers more than once.
            state.ResetWebDownloadState();
            WebServiceManager.GetWebServiceManager().DownLoadListEvent += ws_DownLoadListEvent;
            WebServiceManager.GetWebServiceManager().DownloadListProgressEvent += ws_DownloadListProgressEvent;
            WebServiceManager.GetWebServiceManager().DownloadList(contentsToDownload, totalSize);
            #endregion
        }

        /// <summary>
        /// Downloads one file and blocks until the download callback or a cancel pulses
        /// appUpdateManifest. It returns true only when no cancel or error flag is set and the file
        /// exists at downloadToURL, which is a local path.
        /// </summary>
        bool downloadAppUpdateManifest(string downloadFromURL, string downloadToURL)
        {
            #region INITIALIZE TO EXIT INCASE OF ERROR
            // A null URL fails without contacting the service and sets WebDownloadError.
            if (downloadFromURL == null)
            {
                // flag error
                state.WebDownloadError = true;
                return false;
            }
            #endregion

            #region START DOWNLOADING FILES OR ERROR OUT
            var ws = WebServiceManager.GetWebServiceManager();
            // send file url to URLtoDownload list

            var contentsToDownload = new Dictionary<string, string>();
            // The manifest is sent as a one-entry list through the same DownloadList call used for
            // bulk downloads.
            contentsToDownload.Add(downloadFromURL, downloadToURL);
            //assume: total size of the manifest we dont know at this moment.
            //Set it to a static value.
            lock (appUpdateManifest)
            {
                state.ResetWebDownloadState();
                ws.DownLoadListEvent += ws_AppUpdateManifestDownLoadEvent;
                // The real size is not known beforehand, so 25 * 1000 = 25000 is passed as the
                // nominal total.
                ws.DownloadList(contentsToDownload, 25 * 1000);
                // WAIT UNTIL DOWNLOAD WS CALLS BACK across ws_AppUpdateManifestDownloadEvent
                Monitor.Wait(appUpdateManifest);
                // The handler is detached on every wake-up, including one caused by
                // CancelWebQuery's PulseAll on appUpdateManifest.
                ws.DownLoadListEvent -= ws_AppUpdateManifestDownLoadEvent;
                // assume: cancel/error flags were set
                if (state.CancelState || state.ErrorState)
                    return false;
            }

            // after getting pulse, check if the file now exists on download folder
            if (!File.Exists(downloadToURL))
            {
                // flag error
                state.WebDownloadError = true;
                // The file check catches a pulse that arrived without a flag set but without the
                // file on disk either.
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Undoes DownloadUpdatesAsync's handler subscriptions and clears the download flags so the
        /// next download starts clean.
        /// </summary>
        void resetFileDownLoadState()
        {
            WebServiceManager.GetWebServiceManager().DownLoadListEvent -= ws_DownLoadListEvent;
            WebServiceManager.GetWebServiceManager().DownloadListProgressEvent -= ws_DownloadListProgressEvent;
            state.ResetWebDownloadState();
        }

        /// <summary>
        /// Stops running downloads and reverts application update changes.
        /// </summary>
        void CancelWebDownloads()
        {
            // The flag is set before CancelDownloads, so any callback raised during cancellation
            // already sees the cancelled state.
            state.WebDownloadCancelled = true;
            WebServiceManager.GetWebServiceManager().CancelDownloads();
            List<ApplicationUpdate> copyOfDownloadedFiles = new List<ApplicationUpdate>();
            // RestoreAppUpdateChangesAndCleanUp receives a new, empty list, not a record of the
            // files downloaded so far.
            RestoreAppUpdateChangesAndCleanUp(copyOfDownloadedFiles);
        }

        #endregion // PUBLIC/PRIVATE METHODS

    }
}
