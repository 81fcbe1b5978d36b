/*
 * Runs the manager's long-running scanner operations and reacts to the scanner-control events they
 * raise. It resets a scanner to defaults; for a cascaded parent it first resets the Bluetooth
 * status of its first child. It tracks configure and firmware-update progress and completion, and
 * reconciles the online scanner list after discovery. Completion handlers find the affected
 * ScannerEx entries in scannerDictionary by UserState or scanner ID, then advance the per-root
 * queues in a DSLScannerJob's JobOrder: drop the finished head, then either loadConfig the next
 * entry or, once a root's queue is empty, finalize that root's targets, unlock the tree and remove
 * the job when no roots remain. scannerDictionary, jobList, scannerTimers and ErrorCount are
 * shared by all handlers. Registry-driven trace logging with one rotated backup file is set up
 * here too.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using NLog;
using System.Diagnostics;
using MeltaLor;
using NGScannerCommunication;
using RSMScannerStates = MeltaLor.GlobalEnumerations.RSMScannerStates;

namespace DorriLia
{
    public partial class DSLManager
    {
        /// <summary>
        /// Takes an object so it can be started as a background work item. It sets the scanner's
        /// status, resets the first cascaded child's Bluetooth settings and waits for that child to
        /// come back, then applies full defaults to the scanner. It finishes by registering a timer
        /// entry for the scanner and recording the result. Each stage retries up to three times
        /// with fixed sleeps, so one call can block for tens of seconds.
        /// </summary>
        private void resetToDefaultsAsync(object scannerObject)
        {
            try
            {
                // Recursive apply set default does not control the status and percentage
                // its is controlled here on the manager class level for each scanner.
                // reason is certain defaults can take a long time and a lot of activities can
                // be happening in the background
                List<ScannerEx> childScanners = new List<ScannerEx>();
                // Any argument that is not a ScannerEx, including null, makes the method do
                // nothing.
                if (scannerObject != null && scannerObject is ScannerEx)
                {
                    ScannerEx scanner = scannerObject as ScannerEx;
                    scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.ResettingToDefaults;

                    // Child lookup happens only for a scanner whose BluetoothState equals
                    // DSLParentConnected. For any other scanner childScanners stays empty and the
                    // whole child stage is skipped.
                    if (scanner.Scanner.BluetoothState == (int)GlobalEnumerations.BluetoothStates.DSLParentConnected)
                    {
                        // On DXL , we need to wait for the scanner status to be updated in the cascaded tree.
                        Thread.Sleep(2000);
                        childScanners = GetChildScanners(scanner);
                    }
                    // Starts as RSMError so that, if the full-defaults loop below never actually
                    // calls SetScannerDefaults (scanner not alive on all three tries), the failure
                    // branch after the timer setup is taken.
                    RSMStatus rsmStatus = RSMStatus.RSMError;
                    if (childScanners != null && childScanners.Count > 0)
                    {
                        // Only childScanners[0] is reset and checked; any further children in the
                        // list are left untouched by this method.
                        scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Resetting25Percent;

                        // A loop to ensure BT settings are reset. Some radio level issues cause an ApplySetDefault attempt to fail.

                        for (int ix = 0; ix < 3; ix++)
                        {
                            // Up to three attempts: a failure waits 1 s before the next try and a
                            // success waits 4 s before moving on. If all three fail, about 3 s
                            // pass and the loop still falls through to the alive check.
                            rsmStatus = rsmControl.SetScannerDefaults(childScanners[0].Scanner, GlobalEnumerations.SetDefaultsTypes.ResetBluetoothStatus);
                            if (rsmStatus == RSMStatus.RSMOk)
                            {
                                // Arbirrary pause to wait for the scanner reset to complete the internal process
                                Thread.Sleep(4000);
                                break;
                            }
                            else
                            {
                                // Default settings failed, wait to attempt again
                                Thread.Sleep(1000);

                            }
                        }

                        // A loop to make 3 attempts to scan for the slave device.
                        for (int ix = 0; ix < 3; ix++)
                        {

                            // Check if scanner is found -> this will tell us if the scanner is in Power On State or not.
                            if (ApplicationManager.GetManager().IsScannerAlive(childScanners[0].Scanner))
                            {
                                // This flag is what the check after the loop reads to decide
                                // between the error path and continuing the parent reset.
                                childScanners[0].Scanner.IsResetToDefSuccessful = true;
                                break;
                            }

                            // The sleep also runs after the third failed probe, so a child that
                            // never reappears costs 30 s before the error path starts.
                            Thread.Sleep(10000);
                        }
                        if (childScanners[0].Scanner.IsResetToDefSuccessful == false)
                        {
                            // Error path: marks the parent as failed and counts the error. It
                            // releases the tree lock and passes the child to
                            // updateScannersInOnlineList with false, the same flag used for
                            // scanners missing from discovery. The return skips the parent's own
                            // defaults and leaves scannerTimers unchanged.
                            ChangeScannerState(scanner, RSMScannerStates.FirmwareUploadFailed, 500);
                            scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.UploadSettingError;
                            scanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText["ScannerNotFound"];
                            ErrorCount++;

                            RecordActivity( DorriLia.Properties.DorriLiaRes.UploadError, scanner.Scanner.Clone());

                            UpdateCascadedScannerStatuses(scanner);
                            unlockScannerTreeForScanner(scanner.Scanner);
                            List<RSMScanner> scannersTobeRefreshed = new List<RSMScanner>();
                            scannersTobeRefreshed.Add(childScanners[0].Scanner);
                            updateScannersInOnlineList(scannersTobeRefreshed, false);
                             return;
                        }
                        else
                        {
                            // Restoring ResettingToDefaults is required: the next loop only calls
                            // SetScannerDefaults while the status equals ResettingToDefaults. Left
                            // at Resetting25Percent, all three attempts would be skipped.
                            scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.ResettingToDefaults;
                        }
                   }
                    
                    // Up to three tries. Each needs the scanner reported alive and its status
                    // unchanged. A 1 s sleep follows every try that does not succeed, including
                    // the last.
                    for (int ix = 0; ix < 3; ix++)
                    {
                        // A loop to ensure settings are reset. Some radio level issues cause an ApplySetDefault attempt to fail.
                        if (ApplicationManager.GetManager().IsScannerAlive(scanner.Scanner) && scanner.ScannerStatus == GlobalEnumerations.ScannerActivities.ResettingToDefaults)
                        {
                            rsmStatus = rsmControl.SetScannerDefaults(scanner.Scanner, GlobalEnumerations.SetDefaultsTypes.All);
                            if (rsmStatus == RSMStatus.RSMOk)
                            {
                                break;
                            }
                        }

                        // Default settings failed, wait to attempt again
                        Thread.Sleep(1000);
                    }

                    // Removing before adding replaces any earlier timer for this ID;
                    // Dictionary.Add would throw on a duplicate key. The entry is created with the
                    // current time and the value 480 as passed.
                    scannerTimers.Remove(scanner.Scanner.Id);
                    scannerTimers.Add(scanner.Scanner.Id, new ScannerTimer(scanner.Scanner, DateTime.Now, 480));

                    // Restarts the start time of every timer whose scanner has this scanner as its
                    // parent. The ToList snapshot lets the loop run over a fixed set of values.
                    foreach (ScannerTimer timerScanner in scannerTimers.Values.Where(s => s.scanner.ParentScannerID == scanner.ID).ToList())
                    {
                        timerScanner.startTime = DateTime.Now;
                    }
                    // On failure the timer just added is removed again, but the restarted child
                    // timers keep their new start times.
                    if (rsmStatus != RSMStatus.RSMOk)
                    {
                        scannerTimers.Remove(scanner.ID);
                        RecordActivity(DorriLia.Properties.DorriLiaRes.ResetToDefaultFailed_Message, scanner.Scanner.Clone());
                        UpdateCascadedScannerStatuses(scanner);
                    } 
                    else
                    {
                        RecordActivity(DorriLia.Properties.DorriLiaRes.ResetToDefault, scanner.Scanner.Clone());
                        UpdateCascadedScannerStatuses(scanner);
                    }
                    
                   
                }
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Several ScannerEx entries can share one UserState when they are updated together; each
        /// of them gets the same percentage and has its abort option enabled.
        /// </summary>
        void RSMControl_UpdateFirmwareProgressChanged(object sender, UpdateFirmwareProgressChangedEventArgs e)
        {
            foreach (ScannerEx scanner in scannerDictionary.Values.Where(s => s.UserState == e.UserState).ToList())
            {
                scanner.ActionCompletePercentage = e.ProgressPercentage;
                scanner.EnableFWAbort();
            }
        }

 
        /// <summary>
        /// Two routes. When no dictionary entry matches UserState and the event carries an error,
        /// the scanner is located through the jobs instead. Each dictionary match then advances its
        /// own root queue. Either way, a root's queue moves forward one scanner per completion
        /// event, and the exit check runs at the end.
        /// </summary>
        void RSMControl_ConfigureScannersCompleted(object sender, RSMAsyncCompletedEventArgs e)
        {
            List<ScannerEx> currentScanner = scannerDictionary.Values.Where(s => s.UserState == e.UserState).ToList();
            // Handles an errored completion whose scanner is no longer in scannerDictionary. The
            // job is found by searching each job's TargetScannerList for the UserState; only the
            // first job that contains it is used, because of the break below.
            if (currentScanner.Count == 0 && e.Error != null)
            {
                DSLScannerJob dslScannerJob = null;

                int rootID = 0;
                ScannerEx currentScannerEx = null;
                foreach (DSLScannerJob dslJob in jobList.Values.ToList())
                {
                    if (dslJob.TargetScannerList.FirstOrDefault(s => s.UserState == e.UserState) != null)
                    {
                        dslScannerJob = dslJob;
                        // Every root queue is scanned; if more than one contains the UserState,
                        // the last match decides rootID and currentScannerEx.
                        foreach (int rootScannerID in dslScannerJob.JobOrder.Keys)
                        {
                            if (dslScannerJob.JobOrder[rootScannerID].FirstOrDefault(s => s.UserState == e.UserState) != null)
                            {
                                rootID = rootScannerID;
                                currentScannerEx = dslScannerJob.JobOrder[rootScannerID].FirstOrDefault(s => s.UserState == e.UserState); ;
                            }
                        }
                        break;
                    }
                }
                // rootID stays 0 when no queue holds the scanner, and that ends handling of this
                // event, including the exit check further down.
                if (dslScannerJob == null || rootID == 0)
                {
                 return;
                }
                // The queue only advances when the completed scanner is at its head. A completion
                // for any other entry leaves the queue as it is.
                if (currentScannerEx != null && dslScannerJob.JobOrder.ContainsKey(rootID) && dslScannerJob.JobOrder[rootID][0].Scanner.Id == currentScannerEx.ID)
                {
                    dslScannerJob.JobOrder[rootID].RemoveAt(0);

                    if (dslScannerJob.JobOrder[rootID].Count == 0)
                    {
                        // The root's queue is now empty, so every target sharing this root is
                        // finalized. Scanners already in UploadSettingError keep that status; all
                        // others become UploadSettingComplete. Every one of them is refreshed and
                        // has its cascaded status updated.
                        foreach (ScannerEx scannerEx in dslScannerJob.TargetScannerList.Where(s => GetRootScanner(s).ID == rootID).ToList())
                        {
                            if (scannerEx.ScannerStatus != GlobalEnumerations.ScannerActivities.UploadSettingError)
                            {
                                scannerEx.ScannerStatus = GlobalEnumerations.ScannerActivities.UploadSettingComplete;
                                RecordActivity(DorriLia.Properties.DorriLiaRes.UploadComplete, scannerEx.Scanner.Clone());
                                ChangeScannerState(scannerEx, RSMScannerStates.TransientReadyToSend, 500);
                            }
                            RefreshScannerAsync(scannerEx.Scanner);
                            UpdateCascadedScannerStatuses(scannerEx);
                          
                        }
                        // The tree is unlocked once per finished root, and the whole job is
                        // dropped from jobList when its last root queue has been removed.
                        unlockScannerTreeForScanner(currentScannerEx.Scanner);
                        dslScannerJob.JobOrder.Remove(rootID);
                        if (dslScannerJob.JobOrder.Count == 0)
                        {
                                jobList.Remove(dslScannerJob.ID);
                        }
                    }
                    else
                    {
                        // Starts the next queued scanner of this root. Configuration within one
                        // root therefore runs strictly one scanner at a time in JobOrder sequence,
                        // each step started by the previous completion.
                        loadConfig(dslScannerJob.JobOrder[rootID][0]);
                    }
                }
            }

            // For single scanner
            foreach (ScannerEx scanner in currentScanner)
            {
                // The root ID is computed before the job lookup because JobOrder is keyed by root
                // scanner ID; the job itself is found through the scanner's DSLJobID.
                int rootID = GetRootScanner(scanner).ID;
                if (jobList.ContainsKey(scanner.DSLJobID))
                {
                    DSLScannerJob dslScannerJob = jobList[scanner.DSLJobID];
                                
                    if (dslScannerJob.JobOrder.ContainsKey(rootID) && dslScannerJob.JobOrder[rootID][0].Scanner.Id == scanner.ID)
                    {
                      dslScannerJob.JobOrder[rootID].RemoveAt(0);
                        // The head is removed before the error is handled, so a failed scanner
                        // still lets the root's queue move on to the next entry.
                        if (e.Error != null)
                        {
                            ChangeScannerState(scanner, RSMScannerStates.FirmwareUploadFailed, 500);
                            scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.UploadSettingError;
                            // The status name is used as the lookup key. A name present in
                            // RSMErrorMessageText gets its mapped text; any other name gets the
                            // UnknownErrorOccurred text.
                            if (GlobalEnumerations.RSMErrorMessageText.ContainsKey(e.Status.ToString()))
                            {
                                if (e.Status.ToString() != null) scanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText[e.Status.ToString()];
                            }
                            else
                                scanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText["UnknownErrorOccurred"];
                            ErrorCount++;
                            RecordActivity(DorriLia.Properties.DorriLiaRes.UploadError, scanner.Scanner.Clone());
                            unlockScannerTreeForScanner(scanner.Scanner);
                            // Waits 2 s after handling a failure before the queue is finalized or
                            // the next scanner is loaded.
                            Thread.Sleep(2000);
                        }
                        // Runs for both success and failure once the head is removed: an empty
                        // queue finalizes the root, otherwise the next scanner is loaded.
                        if (dslScannerJob.JobOrder.ContainsKey(rootID) && dslScannerJob.JobOrder[rootID].Count == 0)
                        {
                            foreach (ScannerEx scannerEx in dslScannerJob.TargetScannerList.Where(s => GetRootScanner(s).ID == rootID).ToList())
                            {
                                if (scannerEx.ScannerStatus != GlobalEnumerations.ScannerActivities.UploadSettingError)
                                {
                                    scannerEx.ScannerStatus = GlobalEnumerations.ScannerActivities.UploadSettingComplete;
                                    RecordActivity(DorriLia.Properties.DorriLiaRes.UploadComplete, scannerEx.Scanner.Clone());

                                    ChangeScannerState(scannerEx, RSMScannerStates.TransientReadyToSend, 500);
                                }

                                RefreshScannerAsync(scannerEx.Scanner);

                                UpdateCascadedScannerStatuses(scannerEx);
                            }
                            // After the unlock the root entry is removed, and the job is dropped
                            // once no root queues remain, as in the recovery branch above.
                            unlockScannerTreeForScanner(scanner.Scanner);

                            dslScannerJob.JobOrder.Remove(rootID);
                            if (dslScannerJob.JobOrder.Count == 0)
                                jobList.Remove(scanner.DSLJobID);
                        }
                        else if (dslScannerJob.JobOrder.ContainsKey(rootID))
                        {
                            loadConfig(dslScannerJob.JobOrder[rootID][0]);
                        }
                    }
                }
            }
            // ExitDSLTab takes precedence: when it is set, RaiseExitApp is not raised even if
            // ExitApp is also set.
            if (CheckExitCondition())
            {
                if (ExitDSLTab)
                {
                    if (RaiseExitDSLTab != null)
                        RaiseExitDSLTab(this, new EventArgs());
                }
                else if (ExitApp && RaiseExitApp != null)
                    RaiseExitApp(this, new EventArgs());
            }
        }


        /// <summary>
        /// Has two independent parts. The first updates the dictionary entry for the reported
        /// scanner. The second, on any non-OK status, removes that scanner from its job queue the
        /// same way a configure completion would.
        /// </summary>
        void RSMControl_ConfigureScannersProgressChanged(object sender, ConfigureScannersProgressChangedEventArgs e)
        {
            // For single scanner
            if (scannerDictionary.ContainsKey(e.Scanner.Id))
            {
                ScannerEx scannerToUpdate = scannerDictionary[e.Scanner.Id];
                // A failed step forces the percentage to 100 so progress reads as finished. It
                // marks the upload error, counts it, unlocks the tree and updates cascaded
                // statuses.
                if (e.Status != RSMStatus.RSMOk)
                {
                    ChangeScannerState(scannerToUpdate, RSMScannerStates.FirmwareUploadFailed, 500);
                    scannerToUpdate.ActionCompletePercentage = 100;
                    scannerToUpdate.ScannerStatus = GlobalEnumerations.ScannerActivities.UploadSettingError;
                    if (GlobalEnumerations.RSMErrorMessageText.ContainsKey(e.Status.ToString()))
                    {
                        if (e.Status.ToString() != null) scannerToUpdate.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText[e.Status.ToString()];
                    }
                    else
                        scannerToUpdate.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText["UnknownErrorOccurred"];
                    RecordActivity(DorriLia.Properties.DorriLiaRes.UploadError, scannerToUpdate.Scanner.Clone());
                    ErrorCount++;
                    unlockScannerTreeForScanner(scannerToUpdate.Scanner);
                    UpdateCascadedScannerStatuses(scannerToUpdate);
                }
                else
                {
                    // On success only the percentage changes; status and job queues are left for
                    // the completion handler.
                    scannerToUpdate.ActionCompletePercentage = e.ProgressPercentage;
                }

            }

            //Handle multi scanner, remove the target scanner from its job when the configure operation fails.
            if (e.Status != RSMStatus.RSMOk)
            {
                // Jobs and queues are matched here by scanner ID rather than UserState. The first
                // job whose targets include the scanner is used, and the last root queue
                // containing it decides rootID.
                DSLScannerJob dSLScannerJob = null;
                int rootID = 0;

                foreach (DSLScannerJob dslJob in jobList.Values.ToList())
                {
                    if (dslJob.TargetScannerList.FirstOrDefault(s => s.ID == e.Scanner.Id) != null)
                    {
                        dSLScannerJob = dslJob;
                        foreach (int rootScannerID in dSLScannerJob.JobOrder.Keys)
                        {
                            if (dSLScannerJob.JobOrder[rootScannerID].FirstOrDefault(s => s.ID == e.Scanner.Id) != null)
                            {
                                rootID = rootScannerID;

                            }
                        }
                        break;
                    }
                }
                if (dSLScannerJob == null || rootID == 0)
                {
                    return;
                }

                // As in the completion handler, the queue only moves when the failed scanner is
                // its head. Unlike that handler, finalizing a root here records no UploadComplete
                // activity.
                if (dSLScannerJob.JobOrder.ContainsKey(rootID) && dSLScannerJob.JobOrder[rootID][0].Scanner.Id == e.Scanner.Id)
                {
                    dSLScannerJob.JobOrder[rootID].RemoveAt(0);

                    if (dSLScannerJob.JobOrder[rootID].Count == 0)
                    {
                        foreach (ScannerEx scanner in dSLScannerJob.TargetScannerList.Where(s => GetRootScanner(s).ID == rootID).ToList())
                        {
                            if (scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.UploadSettingError)
                            {
                                scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.UploadSettingComplete;
                                ChangeScannerState(scanner, RSMScannerStates.TransientReadyToSend, 500);
                            }
                            RefreshScannerAsync(scanner.Scanner);
                            UpdateCascadedScannerStatuses(scanner);
                        }

                        // The unlock takes the event's own RSMScanner, so it works even when the
                        // scanner is not in scannerDictionary.
                        unlockScannerTreeForScanner(e.Scanner);
                        dSLScannerJob.JobOrder.Remove(rootID);
                        if (dSLScannerJob.JobOrder.Count == 0)
                        {
                            jobList.Remove(dSLScannerJob.ID);
                        }
                    }
                    else
                    {
                        // Loads the next scanner of this root after the failed one has been
                        // dropped from the queue.
                        loadConfig(dSLScannerJob.JobOrder[rootID][0]);
                    }
                }
            }
        }

        void RSMControl_GetLocalScannersCompleted(object sender, RSMAsyncCompletedEventArgs e)
        {
            if (e.Status != RSMStatus.RSMOk)
            {
                // A failed discovery is only logged; the status pass and the completion event
                // below still run.
                log("GetLocalScanner Event fail: " + e.Status.ToString(), TraceEventType.Error);
            }
            // Without a subscriber to DSLAsyncCommandCompleted, the status pass is skipped as well
            // as the event.
            if (DSLAsyncCommandCompleted != null)
            {
                foreach (ScannerEx scannerEx in scannerDictionary.Values.ToList())
                {
                    // Every dictionary entry that is not busy, not rebooting and not a duplicate
                    // in the session is set to NotFound before the completion event is raised.
                    if (!scannerEx.IsBusy && scannerEx.ScannerStatus != GlobalEnumerations.ScannerActivities.Rebooting && !IsDuplicateScannerinSession(scannerEx) )
                    {
                        //This can happen if the scanner disappears after an action on it
                        scannerEx.ScannerStatus = GlobalEnumerations.ScannerActivities.NotFound;
                    }
                }

                DSLAsyncCommandCompleted(this, new EventArgs());
            }
        }


        /// <summary>
        /// Only the final progress report (100%) removes scanners. At any lower percentage the
        /// removal list stays empty and only the discovered scanners are passed on as online.
        /// </summary>
        void RSMControl_GetLocalScannersProgressChanged(object sender, GetScannersProgressChangedEventArgs e)
       {

            List<RSMScanner> scannersTobeRefreshed = new List<RSMScanner>();
            if (e.ProgressPercentage == 100)
            {
                // Scanners to be removed are those that should have appeared but did not.
                // We have to be careful not to remove any scanners during critical updates.

                // Using scanner dictionary here instead of the global tree model since there is a timing issue where the progress event
                // can come ahead of cascading tree events.

                foreach (ScannerEx scanner in scannerDictionary.Values.ToList())
                {
                    // A scanner is a removal candidate only if discovery did not return it, it has
                    // no scannerTimers entry, and it is not applying or saving defaults. Example:
                    // dictionary {1,2,3}, discovered {1,3}, a timer present for 2 gives no
                    // removals.
                    if (e.Scanners.FirstOrDefault(s => s.Id == scanner.ID) == null)
                    {
                        if (!scannerTimers.ContainsKey(scanner.ID))
                        {
                            if(scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.ApplyingDefaults && scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.SavingDefaults)
                            {
                                scannersTobeRefreshed.Add(scanner.Scanner);
                            
                            }
                        }
                    }
                }
            }
            // Missing scanners are passed with false before the discovered ones are passed with
            // true.
            updateScannersInOnlineList(scannersTobeRefreshed, false);

            updateScannersInOnlineList(e.Scanners, true);
       }



        private void RSMControl_UpdateFirmwareCompleted(object sender, RSMAsyncCompletedEventArgs e)
        {
            // All scanners updated under this UserState are handled together in one of three
            // branches chosen by the event's status.
            List<ScannerEx> scanners = scannerDictionary.Values.Where(s => (s.UserState == e.UserState)).ToList();
            List<ScannerEx> updateSucessfulScanners = new List<ScannerEx>();
            List<ScannerEx> retryScanners = new List<ScannerEx>();
            DSLScannerJob dSLScannerJob = null;
            // A completed update whose prevalidation passed counts as success here, exactly like
            // RSMOk.
            if (e.Status == RSMStatus.RSMOk || e.Status == RSMStatus.RSMUpdateCompletedPrevalidationPassed)
            {
                foreach (ScannerEx scanner in scanners)
                {
                    // A cancel click outweighs a success status. The flag is cleared, and the
                    // status becomes FirmwareUpdateCancelled unless the scanner is in
                    // FirmwareLockdown. The scanner also leaves its job, with 2 s waits after the
                    // removal and again if it has children.
                    if (scanner.IsCancelFWClicked)
                    {
                        scanner.IsCancelFWClicked = false;
                        ChangeScannerState(scanner, RSMScannerStates.TransientReadyToUpdateFW, 1000);
                        if (scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.FirmwareLockdown)
                        {
                            scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.FirmwareUpdateCancelled;
                        }
                        RecordActivity(DorriLia.Properties.DorriLiaRes.UpdateCanceled, scanner.Scanner.Clone());
                        if (jobList.ContainsKey(scanner.DSLJobID))
                        {
                            dSLScannerJob = jobList[scanner.DSLJobID];
                            removeScannerFromJob(scanner, dSLScannerJob);
                            Thread.Sleep(2000);
                        }
                        List<ScannerEx> childScanners = new List<ScannerEx>();
                        childScanners = GetChildScanners(scanner);
                        if (childScanners != null && childScanners.Count > 0)
                        {
                            Thread.Sleep(2000);
                        }
                        UpdateCascadedScannerStatuses(scanner);
                    }
                    else
                    {
                        // Successful scanners are collected for ActivateNewFirmware below.
                        scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.UpdatingFirmwareComplete;
                        UpdateCascadedScannerStatuses(scanner);
                        updateSucessfulScanners.Add(scanner);
                    }
                }
            }
            else if (e.Status == RSMStatus.RSMUserInterrupted)
            {
                // An interrupted update gets the same handling as a cancel click, for every
                // scanner in the group.
                foreach (ScannerEx scanner in scanners)
                {
                    ChangeScannerState(scanner, RSMScannerStates.TransientReadyToUpdateFW, 1000);
                    if (scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.FirmwareLockdown)
                    {
                        scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.FirmwareUpdateCancelled;
                    }
                    RecordActivity(DorriLia.Properties.DorriLiaRes.UpdateCanceled, scanner.Scanner.Clone());
                    if (jobList.ContainsKey(scanner.DSLJobID))
                    {
                        dSLScannerJob = jobList[scanner.DSLJobID];
                        removeScannerFromJob(scanner, dSLScannerJob);
                        Thread.Sleep(2000);
                    }
                    List<ScannerEx> childScanners = new List<ScannerEx>();
                    childScanners = GetChildScanners(scanner);
                    if (childScanners != null && childScanners.Count > 0)
                    {
                        Thread.Sleep(2000);
                    }
                    UpdateCascadedScannerStatuses(scanner);
                }
            }
            else
            {
                foreach (ScannerEx scanner in scanners)
                {
                    // The error count rises for every failed scanner, including those about to be
                    // retried.
                    ErrorCount++;
                    // This call has side effects: it advances or resets the scanner's attempt
                    // counter and sleeps 5 s whenever it allows a retry.
                    if (IsReAttemptFirmwareUpdate(scanner))
                    {
                        // Failed scanners that still have retries left are collected and handed
                        // back together to one updateFW call on the UI dispatcher once the other
                        // scanners in this completion are handled. ActivateNewFirmware and the exit
                        // check are then not reached on this call.
                        retryScanners.Add(scanner);
                        continue;
                    }

                    // Final failure: marks the scanner failed and records UpdateError. It sets the
                    // message from the status name, as in the configure handlers.
                    ChangeScannerState(scanner, RSMScannerStates.FirmwareUploadFailed, 1000);
                    scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.UploadSettingError;
                    RecordActivity(DorriLia.Properties.DorriLiaRes.UpdateError, scanner.Scanner.Clone());
                    if (GlobalEnumerations.RSMErrorMessageText.ContainsKey(e.Status.ToString()))
                    {
                        if (e.Status.ToString() != null) scanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText[e.Status.ToString()];
                    }
                    else
                        scanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText["UnknownErrorOccurred"];

                    // Job removal, unlocking and the cascaded update only happen when the scanner
                    // belongs to a job still in jobList.
                    if (jobList.ContainsKey(scanner.DSLJobID))
                    {
                        dSLScannerJob = jobList[scanner.DSLJobID];
                        removeScannerFromJob(scanner, dSLScannerJob);
                        unlockScannerTreeForScanner(scanner.Scanner);
                        UpdateCascadedScannerStatuses(scanner);
                    }
                }
            }
            if (retryScanners.Count > 0)
            {
                // Dispatcher.Invoke runs updateFW synchronously on the UI thread, so this handler
                // waits until the retried update has been started there.
                DispatcherUIThread.Invoke(DispatcherPriority.Send, new RetryFirmwareUpdateCallback(updateFW), retryScanners);
                return;
            }
            try
            {
                // dSLScannerJob is the last job found in the branches above, or null when no
                // scanner belonged to a job. Exceptions are traced so the exit check below still
                // runs.
                ActivateNewFirmware(dSLScannerJob, updateSucessfulScanners);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("DSLManager ActivateNewFirmware Exception " + ex.Message + ex.StackTrace);
            }
            if (CheckExitCondition())
            {
                if (ExitDSLTab)
                {
                    if (RaiseExitDSLTab != null)
                        RaiseExitDSLTab(this, new EventArgs());
                }
                else if (ExitApp && RaiseExitApp != null)
                    RaiseExitApp(this, new EventArgs());
            }
        }


        /// <summary>
        /// Decides whether a failed firmware update gets another try. It is never allowed during
        /// HotSwap, nor when the attempt count has reached the configured maximum or the scanner is
        /// not alive; in those cases the counter is reset to 0. With a maximum of 3, counts 0, 1
        /// and 2 allow a retry and the fourth failure, at 3, stops.
        /// </summary>
        private bool IsReAttemptFirmwareUpdate(ScannerEx targetScanner)
        {
            if (this.HotSwap)
            {
                return false;
            }

            if (targetScanner.FirmwareUpdateAttempts == ApplicationManager.GetManager().GetMaximumFirmwareUpdateRetryAttempts() || !ApplicationManager.GetManager().IsScannerAlive(targetScanner.Scanner))
            {
                targetScanner.FirmwareUpdateAttempts = 0;
                return false;
            }
            targetScanner.FirmwareUpdateAttempts++;
            targetScanner.ActionMessage = string.Empty;
            // The retry message shows the new attempt number, for example attempt count 1 after
            // the first failure. It stays visible for the 5 s sleep and is then cleared before the
            // activity is recorded.
            targetScanner.RetryMessage = DorriLia.Properties.DorriLiaRes.RetryingUpdateAttempt + Convert.ToString(targetScanner.FirmwareUpdateAttempts);
            targetScanner.ScannerStatus = GlobalEnumerations.ScannerActivities.UploadingSettingWithError;
            Thread.Sleep(5000);
            targetScanner.RetryMessage = string.Empty;
            RecordActivity(DorriLia.Properties.DorriLiaRes.RetryingUpdateAttempt + Convert.ToString(targetScanner.FirmwareUpdateAttempts), targetScanner.Scanner.Clone());

            return true;
        }



        /// <summary>
        /// Returns false when the registry value is missing or is not a string holding an integer:
        /// a non-string value becomes null through the as cast and fails TryParse. Otherwise it
        /// returns true, and it only creates a listener when the level is above 0.
        /// </summary>
        private bool setupLogging()
        {
            int level = 0;
            object fooObj = Microsoft.Win32.Registry.GetValue(LOGING_REGISTRY_KEY, LOGING_REGISTRY_VALUE, null);
            if (fooObj == null) return false;
            if (!int.TryParse(fooObj as string, out level)) return false;
            // Negative levels are clamped to 0 and mean logging off.
            if (level < 0) level = 0;

            SourceLevels mode = SourceLevels.Off;
            // Maps the level to a switch level: 1 Critical, 2 Error, 3 Verbose, and any value of 4
            // or more All. For example, a registry value of "7" gives SourceLevels.All.
            switch (level)
            {
                case 0:
                    mode = SourceLevels.Off;
                    break;
                case 1:
                    mode = SourceLevels.Critical;
                    break;
                case 2:
                    mode = SourceLevels.Error;
                    break;
                case 3:
                    mode = SourceLevels.Verbose;
                    break;
                default:
                    mode = SourceLevels.All;
                    break;
            }

            // logging is only ever set to true here. Level 0 returns before any file or listener
            // work.
            if (level > 0) logging = true;
            if (!logging) return true;

            try
            {
                // Keeps one previous log: an existing DSL.log becomes DSL.bak, replacing any older
                // backup. If the rotation throws, a listener is still created on DSL.log.
                if (File.Exists(NGVendor.Paths.LogPath + "\\DSL.log"))
                {
                    if (File.Exists(NGVendor.Paths.LogPath + "\\DSL.bak")) File.Delete(NGVendor.Paths.LogPath + "\\DSL.bak");
                    File.Move(NGVendor.Paths.LogPath + "\\DSL.log", NGVendor.Paths.LogPath + "\\DSL.bak");
                }
            }
            catch (Exception)
            { }
            TextWriterTraceListener writer = new TextWriterTraceListener(NGVendor.Paths.LogPath + "\\DSL.log");

            logger.Switch = new SourceSwitch("ApplicationManager.DSL", "DSL");
            logger.Switch.Level = mode;
            writer.TraceOutputOptions = TraceOptions.DateTime;
            
            // Clearing first leaves the new file listener as the only one attached to the logger.
            logger.Listeners.Clear();
            logger.Listeners.Add(writer);
            System.Diagnostics.Trace.AutoFlush = true;
            log("Logging Started", TraceEventType.Information);
            return true;
        }

        /// <summary>
        /// Logs the online scanner tree and the contents of the scanner dictionary.
        /// </summary>
        private void logTree()
        {
            // Builds one line per dictionary key with key, ID, model and parent ID. It writes them
            // together with the recursive tree IDs as one Information entry, only when
            // setupLogging has turned logging on.
            if (logging)
            {
                string scannerDictionaryString = "";
                foreach (int key in scannerDictionary.Keys)
                {
                    scannerDictionaryString = scannerDictionaryString + " Key: " + key.ToString() + "  Scanner ID:" + scannerDictionary[key].ID.ToString() + "  Model : " + scannerDictionary[key].Model + "  Parent ID : "
                        + scannerDictionary[key].ParentScannerID.ToString() + Environment.NewLine;

                }
                log("OnlineScannerTreeTree"+Environment.NewLine+ getTreeIDsRecursive(this.onlineScannerTree) + Environment.NewLine+"ScannerDictionary"+Environment.NewLine+ scannerDictionaryString+Environment.NewLine, TraceEventType.Information);
            }
        }
     
    }
   
  

}
