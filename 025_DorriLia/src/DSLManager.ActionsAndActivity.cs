using System;
using System.Threading;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Net.Sockets;
using System.Windows.Threading;
using System.Windows.Automation;
using System.Windows.Forms;
using NLog;
using NGScannerCommunication;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;


namespace DorriLia
{
    /// <summary>
    /// This class provides the functionalities associated with DSL management of RSM scanners.
    /// </summary>
    public partial class DSLManager
    {
        #region Validation/Support Functions
        /// <summary>
        /// Tells if a DSL should be performed with the FirmwareDownload method (in which activities are performed at Declare 2.0 level).
        /// </summary>
        /// <param name="scanners">Collection of Scanners for about which the check is to be performed.</param>
        /// <returns>A DSLScannerJob object with information about whether the FirmwareDownload method can be used, along
        /// with other object details.</returns>
        private DSLScannerJob checkForFWDownload(ObservableCollection<ScannerEx> scanners)
        {
            // The job starts typed as a FW download and is marked as an error on each failure
            // branch below. Every return after StartSlowProcess calls StopSlowProcess first, so
            // listeners always see a matched start and finish.
            DSLScannerJob job = new DSLScannerJob(GlobalEnumerations.DSLScannerJobErrorTypes.JOB_TYPE_IS_FW_DOWNLOAD);
            job.TargetScannerList = scanners.ToList();
            List<RSMScanner> RSMScanners = new List<RSMScanner>();
         
            foreach (ScannerEx sc in job.TargetScannerList)
            {
                // Every selected scanner, including the BT detected ones left out of RSMScanners,
                // is tagged with this job's ID.
                sc.DSLJobID = job.ID;
                if (sc.Scanner.BluetoothState !=(int)BluetoothStates.BT_DETECTED_SCANNER)
                    RSMScanners.Add(sc.Scanner);
            }

            // Only scanners whose BluetoothState is BT_DETECTED_SCANNER were selected, so nothing
            // can be flashed through the FirmwareDownload path. This returns before
            // StartSlowProcess, so no SlowProcessFinishied event needs to balance it.
            if ((RSMScanners.Count == 0) && job.TargetScannerList.Count > 0)
            {
                job.IsError = true;
                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ERROR_BT_DATA_TRANSFER_NON_PERITEM; 
                return job;
            }

            StartSlowProcess();

            // For WLAN_BUNDLE scanners, attribute 964 is read, and the scanner is refreshed when
            // the reply lacks ">True<". This happens before CompareRSMScanners and the readiness
            // check, so those see current data.
            if (RSMScanners.Exists(s=>s.BluetoothState == (int)BluetoothStates.WLAN_BUNDLE))
            {
                foreach (RSMScanner rsmScanner in RSMScanners.Where(s => s.BluetoothState == (int)BluetoothStates.WLAN_BUNDLE).ToList())
                {
                    RSMScanner scGetAttributes = rsmScanner;
                    string AttributeValue;
                    // AttributeValue is an out parameter, and the Contains call below assumes the
                    // call leaves it non-null.
                    rsmControl.GetScannerAttributes(scGetAttributes, "<attrib_list>964</attrib_list>",out AttributeValue); 

                    if (!AttributeValue.Contains(">True<"))
                    {
                        rsmControl.RefreshScanner(ref scGetAttributes); 
                    }
                }
            }

            RSMScanner RSMScannerObject;
            // The DSL only goes ahead when CompareRSMScanners reports the scanners as related and
            // yields one representative RSMScanner. Otherwise the code drops through to
            // ERROR_RSM_SCANNERS_NOT_RELATED.
            if (AppManager.CompareRSMScanners(RSMScanners, out RSMScannerObject))
            {
                job.RSMScannerObject = RSMScannerObject;
                // A WLAN_BUNDLE representative also needs every selected scanner to pass
                // IsBluetoothScannersFirmwareDownloadReady. Otherwise the error offers the
                // point-to-point alternative.
                if (RSMScannerObject.BluetoothState == (int)BluetoothStates.WLAN_BUNDLE && !AppManager.IsBluetoothScannersFirmwareDownloadReady(RSMScanners))
                {
                    job.IsError = true;
                    job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ERROR_BT_ONLY_10X_ONLY_POINT_INSTEAD;
                    StopSlowProcess();
                    return job;
                }

                // A null plugin falls through to the "not related" error at the end, the same as a
                // failed comparison.
                ScannerPlugIn targetPlugin = AppManager.GetSupportedPlugin(RSMScannerObject);

                if (targetPlugin != null)
                {
                    if (targetPlugin.IsAvailable)
                    {
                        // The matched plugin being available is not enough. The representative's
                        // LatestPlugIn must also be available before any locking happens.
                        if (RSMScannerObject.LatestPlugIn.IsAvailable)
                        {
                            try
                            {
                                // Each selected scanner locks its whole tree. If two selected
                                // scanners share a root, that tree is simply locked again. If any
                                // lock throws, the job fails, but trees already locked stay
                                // locked.
                                foreach (RSMScanner RSMScanner in RSMScanners)
                                {
                                    if (scannerDictionary.ContainsKey(RSMScanner.Id))
                                    {
                                        //Lock the Parent and ALL Child Scanners GIVEN that there is atleast one (this) Scanner.
                                        lockScannerTreeForScanner(RSMScanner);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                job.IsError = true;
                                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ERROR_PREPARE_CASCADED_TREE;
                                job.ExceptionObject = ex;
                                StopSlowProcess();
                                return job;
                            }

                            //All is Well
                            job.IsError = false;
                            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.JOB_TYPE_IS_FW_DOWNLOAD;
                            job.ScannerPlugInObject = targetPlugin;
                            job.RSMScannerObject = RSMScannerObject;
                            job.IsMultipleScanners = RSMScanners.Count > 1;
                            StopSlowProcess();
                            return job;
                        }
                        else
                        {
                            // With Declare 2.0 support confirmed, the remedy is a newer work
                            // package. Any other status means no plugin is available.
                            if (targetPlugin.Status == GlobalEnumerations.ScannerPluginStatuses.STATUS_X_DECLARE20_SUPPORT_CONFIRMED)
                            {
                                job.IsError = true;
                                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ERROR_UPDATED_WORK_PACKAGE_REQUIRED;
                                StopSlowProcess();
                                return job;
                            }
                            else
                            {
                                job.IsError = true;
                                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ERROR_NO_PLUGIN_AVAILABLE;
                                StopSlowProcess();
                                return job;
                            }
                        }
                    }
                    else
                    {
                        // The target plugin itself is unavailable. This splits on the same Declare
                        // 2.0 status as the branch above but reports a different error when
                        // support is not confirmed.
                        if (targetPlugin.Status == GlobalEnumerations.ScannerPluginStatuses.STATUS_X_DECLARE20_SUPPORT_CONFIRMED)
                        {
                            job.IsError = true;
                            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ERROR_UPDATED_WORK_PACKAGE_REQUIRED;
                            StopSlowProcess();
                            return job;
                        }
                        else
                        {
                            job.IsError = true;
                            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ERROR_OTHER_PLUGIN_AVAILABILITY;
                            StopSlowProcess();
                            return job;
                        }
                    }
                }
            }

            job.IsError = true;
            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ERROR_RSM_SCANNERS_NOT_RELATED;
            StopSlowProcess();
            return job;
        }
        /// <summary>
        /// Helper function to publish that the Cascading has finished.
        /// </summary>
        void StopSlowProcess()
        {
            if (this.SlowProcessFinishied != null)
            {
                this.SlowProcessFinishied(this, new EventArgs());
            }
        }
        /// <summary>
        /// Helper function to publish that the Cascading has started as this may take some time.
        /// </summary>
        void StartSlowProcess()
        {
            if (this.SlowProcessStarted != null)
            {
                this.SlowProcessStarted(this, new EventArgs());
            }
        }
        /// <summary>
        /// Locks all the Scanners in the DSLManager's ScannerDictionary pertinant to a particular Scanner in one DSL.
        /// </summary>
        /// <param name="TargetScanner"></param>
        void lockScannerTreeForScanner(RSMScanner TargetScanner)
        {
            // A scanner missing from scannerDictionary is skipped silently, with nothing locked.
            if (scannerDictionary.ContainsKey(TargetScanner.Id))
            {
                //The RootScanner is this Parents (RomIt) or (BT) Scanner.
                ScannerEx RootScanner = GetRootScanner(scannerDictionary[TargetScanner.Id]);
                // The root and all its descendants are locked. Each related scanner other than the
                // target has its status reset to NONE, unless it is already a duplicate in the
                // session, which keeps the status it has.
                RootScanner.IsLock = true;
                if (RootScanner.Scanner != TargetScanner && !IsDuplicateScannerinSession(RootScanner))
                    RootScanner.ScannerStatus = GlobalEnumerations.ScannerActivities.NONE;

                #region Lock Children Scanner Tree

                // GetChildScanners returns an empty list if it throws. In that case only the root
                // gets locked.
                List<ScannerEx> ScannerCollection = GetChildScanners(RootScanner);
                foreach (ScannerEx sc in ScannerCollection)
                {
                    if (sc.Scanner != TargetScanner && !IsDuplicateScannerinSession(sc))
                        sc.ScannerStatus = GlobalEnumerations.ScannerActivities.NONE;
                    sc.IsLock = true;
                } 
                #endregion
            }
        }
        /// <summary>
        /// Unlocks all the Scanners in the DSLManager's ScannerDictionary pertinant to a particular Scanner in one DSL.
        /// </summary>
        /// <param name="TargetScanner"></param>
        /// <returns></returns>
        bool unlockScannerTreeForScanner(RSMScanner TargetScanner)
        {
            // Unlocking works on the whole tree at once. It returns false and unlocks nothing
            // while any scanner sharing the root is busy. A scanner missing from the dictionary
            // counts as success.
            if (scannerDictionary.ContainsKey(TargetScanner.Id))
            {
                //The RootScanner is this Parents (RomIt) or (BT) Scanner.
               ScannerEx RootScanner = GetRootScanner(scannerDictionary[TargetScanner.Id]);
               // Scanners are grouped by comparing root references, so every scanner whose chain
               // ends at the same root is included, not just descendants found through
               // ParentScannerID.
               List<ScannerEx> ScBase = scannerDictionary.Values.ToList<ScannerEx>().Where(s => GetRootScanner(s) == RootScanner).ToList();
               if (ScBase.Count(s => s.IsBusy) > 0) return false;

               foreach (ScannerEx sc in ScBase)
               {
                   sc.IsLock = false;
               }
            }
            return true;
        }
        /// <summary>
        /// Flash Green/Red All (so we can't discriminate b/w normal and flash and beeper flash).
        /// </summary>
        public void FlashAllScanners()
        {
                foreach (ScannerEx scanner in scannerDictionary.Values.ToList())
                {
                    // Only visible rows are flashed, and scanners in a communication-related state
                    // are left alone so their state display is not overwritten.
                    if (scanner.RowVisibility == Visibility.Visible)
                    {
                        if (scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.PRE_COMMUNICATION
                            && scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.WAIT
                            && scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.COMMUNICATION
                            && scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.IN_PROGRESS)
                        {
                            // Every flash and stop call in this group passes 200. The abort paths
                            // pass 500.
                            ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.Flash, 200);
                        }
                    }
                }
        }
        /// <summary>
        /// Stop flash All the scanners.
        /// </summary>
        public void StopFlashAll()
        {
            foreach (ScannerEx scanner in scannerDictionary.Values.ToList())
            {
                if (scanner.RowVisibility == Visibility.Visible)
                {
                    if (scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.PRE_COMMUNICATION
                        && scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.WAIT
                        && scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.COMMUNICATION
                        && scanner.ScannerStatus != GlobalEnumerations.ScannerActivities.IN_PROGRESS)
                    {
                        ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.Base, 200);
                    }
                }
            }
        }
        /// <summary>
        /// Flash With Beeper only those Scanners that are in Selection. 
        /// </summary>
        public void FlashBeepSelectedScanners(ObservableCollection<ScannerEx> scannerList)
        {
            foreach (ScannerEx scanner in scannerList.ToList())
            {
                if (!scanner.IsBusy)
                {
                    // Error status is detected by the enum name containing "ERROR". Any new error
                    // value must keep that word in its name to get the error beep variant.
                    if (scanner.ScannerStatus.ToString().Contains("ERROR"))
                    {
                        ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.FlashWithBeepError, 200);
                    }
                    else
                    {
                        ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.FlashWithBeep, 200);
                    }
                }
            }
        }
        /// <summary>
        /// Stop Flash With Beeper only those Scanners that are in Selection. 
        /// </summary>
        public void StopFlashBeepSelectedScanners(ObservableCollection<ScannerEx> scannerList)
        {
            foreach (ScannerEx scanner in scannerList.ToList())
            {
                if (!scanner.IsBusy)
                {
                    // Error scanners go back to ErrorWithBeep rather than Base, so stopping the
                    // flash keeps their error indication.
                    if (scanner.ScannerStatus.ToString().Contains("ERROR"))
                    {
                        ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.ErrorWithBeep, 200);
                    }
                    else
                    {
                        ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.Base, 200);
                    }
                }
            }
        } 
        /// <summary>
        /// Aborts all activity (Xfer & DSL Operations) and Cancels all Background Worker Operations
        /// in the DSLModule (irrespective of the Dashboard or DSL tabs).
        /// </summary>
        /// <returns>If Aborting was successful or not.</returns>
        public bool AbortAllActions()
        {
            // ExitApp is set before the loop, so it is raised even when nothing is running. The
            // return value is true only when no scanner was in COMMUNICATION or PRE_COMMUNICATION.
            ExitApp = true;
            AbortCount = 0;
            bool retVal = true;
            foreach (ScannerEx sc in scannerDictionary.Values.ToList())
            {
                if (sc.ScannerStatus == GlobalEnumerations.ScannerActivities.COMMUNICATION ||
                    sc.ScannerStatus == GlobalEnumerations.ScannerActivities.PRE_COMMUNICATION)
                {
                    retVal = false;
                    // Only PRE_COMMUNICATION scanners get the user-abort status here.
                    // COMMUNICATION scanners keep their status and rely on the cancelled async
                    // operation.
                    if (sc.ScannerStatus == GlobalEnumerations.ScannerActivities.PRE_COMMUNICATION)
                        sc.ScannerStatus = GlobalEnumerations.ScannerActivities.ERROR_USER_ABORT_S;
                    ChangeScannerState(sc, GlobalEnumerations.RSMScannerStates.Error, 500);
                    ApplicationManager.GetManager().RSMControl.CancelAsync(sc.UserState);
                    // AbortCount counts the cancellations issued by this call, because it is reset
                    // to zero above.
                    AbortCount++;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Aborts all activity (Xfer & DSL Operations) and Cancels all Background Worker Operations for
        /// just the DSLTab.
        /// </summary>
        /// <returns>If Aborting was successful or not.</returns>
        public bool AbortActionsDSLTab()
        {
            // This does the same as AbortAllActions but sets ExitDSLTab instead of ExitApp, and it
            // also aborts every scanner in the dictionary.
            ExitDSLTab = true;
            AbortCount = 0;
            bool retVal = true;
            foreach (ScannerEx sc in scannerDictionary.Values.ToList())
            {
                if (sc.ScannerStatus == GlobalEnumerations.ScannerActivities.COMMUNICATION ||
                    sc.ScannerStatus == GlobalEnumerations.ScannerActivities.PRE_COMMUNICATION)
                {
                    retVal = false;
                    if (sc.ScannerStatus == GlobalEnumerations.ScannerActivities.PRE_COMMUNICATION)
                        sc.ScannerStatus = GlobalEnumerations.ScannerActivities.ERROR_USER_ABORT_S;
                    ChangeScannerState(sc, GlobalEnumerations.RSMScannerStates.Error, 500);
                    ApplicationManager.GetManager().RSMControl.CancelAsync(sc.UserState);
                    AbortCount++;
                }
            }
            return retVal;
        }
 
        /// <summary>
        /// Clears all Offline Discovery Scanners.
        /// </summary>
        public void ClearOfflineList()
        {
            this.offlineScannerTree.Clear();
            // OfflineScannerCount is read back from the tree after the clear rather than set to
            // zero directly.
            OfflineScannerCount = this.offlineScannerTree.Count;
            EnableClearOfflineList = false;
        }

        /// <summary>
        /// Indicates if any DSL is in progress.
        /// </summary>
        /// <returns>True, if DSL is in progress, else false.</returns>
        public bool IsBusy()
        {
            foreach (ScannerEx scanner in scannerDictionary.Values.ToList())
            {
                // A scanner counts as busy when its status is WAIT or BUSY or its IsBusy flag is
                // set. WAIT is set on related scanners during communication, so they make this
                // true as well.
                if (scanner.ScannerStatus == GlobalEnumerations.ScannerActivities.WAIT
                        || scanner.ScannerStatus == GlobalEnumerations.ScannerActivities.BUSY
                        || scanner.IsBusy)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Indicates if a particular Scanner is performing an activity which is busy.
        /// </summary>
        /// <param name="ScannerID">Scanner ID of the Scanner to be checked (RSMScanner.ID).</param>
        /// <returns>True, if yes, else false.</returns>
        public bool IsBusy(int ScannerID)
        {
            // This matches on ScannerEx.ID by scanning every entry instead of doing a dictionary
            // lookup. An unknown ID returns false.
            foreach (ScannerEx scanner in scannerDictionary.Values.ToList())
            {
                if (scanner.ID == ScannerID)
                {
                    if (scanner.ScannerStatus == GlobalEnumerations.ScannerActivities.WAIT
                            || scanner.ScannerStatus == GlobalEnumerations.ScannerActivities.BUSY
                            || scanner.IsBusy)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void CloseDSL()
        {
            // Listeners are stopped before the job and timer state is cleared, so late events do
            // not find half-reset data. InitDSL does the reverse, starting listeners last.
            stopListeners();

            jobList.Clear();
            scannerTimers.Clear();
            hotSwap = false;
            swapJob = null;
            ClearOfflineList();
            ApplicationManager.GetManager().ClearDSLData();
        }

        public void InitDSL()
        {
            jobList.Clear();
            scannerTimers.Clear();
            hotSwap = false;
            swapJob = null;
            ApplicationManager.GetManager().SetDSLData(this);
            startListeners();
        }

        public void SetDispatcher(Dispatcher disp)
        {
            this.DispatcherUIThread = disp;
        }

        /// <summary>
        /// Sends information on a Property Changed name to subscribed classes. Use for objects without full blown INotifyPropertyChanged support.
        /// </summary>
        /// <param name="PropertyName">Name of the Property that has changed.</param>
        public void NotifyPropertyChanges(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyName));
        }
        #endregion Validation/Support Functions

        #region Session Initializing
        /// <summary>
        /// Sets up various Reporting structures for Offline/Online activity and Inventory Session.
        /// </summary>
        public void InitSession()
        {
            // All four report sets start with zero totals, and both the start and end dates are
            // set to now.
            activityData = new ReportConfigData();
            activityData.ScannerTotal = 0;
            activityData.UpdateFailTotal = 0;
            activityData.UpdateSuccessTotal = 0;
            activityData.SessionStartDate = DateTime.Now;
            activityData.SessionEndDate = DateTime.Now;

            inventoryData = new ReportConfigData();
            inventoryData.ScannerTotal = 0;
            inventoryData.UpdateFailTotal = 0;
            inventoryData.UpdateSuccessTotal = 0;
            inventoryData.SessionStartDate = DateTime.Now;
            inventoryData.SessionEndDate = DateTime.Now;

            inventoryDataOnline = new ReportConfigData();
            inventoryDataOnline.ScannerTotal = 0;
            inventoryDataOnline.UpdateFailTotal = 0;
            inventoryDataOnline.UpdateSuccessTotal = 0;
            inventoryDataOnline.SessionStartDate = DateTime.Now;
            inventoryDataOnline.SessionEndDate = DateTime.Now;

            inventoryDataOffline = new ReportConfigData();
            inventoryDataOffline.ScannerTotal = 0;
            inventoryDataOffline.UpdateFailTotal = 0;
            inventoryDataOffline.UpdateSuccessTotal = 0;
            inventoryDataOffline.SessionStartDate = DateTime.Now;
            inventoryDataOffline.SessionEndDate = DateTime.Now;

        }
        #endregion

        #region Helper Methods for Slave Threads and Action Support ELEMENTS
        /// <summary>
        /// Records time stamped activity for Reporting.
        /// </summary>
        /// <param name="activity">String describing this activity.</param>
        /// <param name="scanner">Scanner object to be recorded.</param>
        void RecordActivity(string activity, RSMScanner scanner)
        {
            GlobalEnumerations.ScannerActivities ActivityState = GlobalEnumerations.ScannerActivities.NONE;
            // The DSL status is captured before the scanner is stamped. Scanners not in the
            // dictionary are logged with NONE.
            if (this.ScannerDictionary.ContainsKey(scanner.Id))
                ActivityState = this.ScannerDictionary[scanner.Id].ScannerStatus;
            scanner.TimeStamp = DateTime.Now.ToString(@"dd/MMM/yyyy HH:mm");
            scanner.DateTimeStamp = DateTime.Now;
            scanner.Activity = activity;
            // Entries with both SerialNumber and Model blank are never recorded. These calls
            // assume neither value is null.
            if (scanner.SerialNumber.Trim() != "" || scanner.Model.Trim() != "")
            {
                // A repeated "Discovered" for the same serial number and model is logged only when
                // the latest report entry for that scanner is "Disconnected". This keeps
                // reconnects and drops duplicates.
                if (activity.Equals("Discovered"))
                {
                    bool DiscoveredBefore = false;
                    // The loop runs backwards, so the most recent entry for the scanner decides
                    // the outcome.
                    for (int i = activityData.ReportScanItem.Count - 1; i >= 0; i--)
                    {
                        if ((activityData.ReportScanItem[i] as RSMScanner).SerialNumber.Trim() == scanner.SerialNumber.Trim()
                                && (activityData.ReportScanItem[i] as RSMScanner).Model.Trim() == scanner.Model.Trim())
                        {
                            if ((activityData.ReportScanItem[i] as RSMScanner).Activity == "Disconnected")
                            {
                                activityData.ReportScanItem.Add(scanner);
                                    //send the updated object (not the deep copy) for the ID calculations for the entire MU session as opposed to just this RSMScanner object).
                                    AddMUSessionEntry(scanner, ActivityState);
                                   //send the DSLState as well, as this might be needed to check for dasonline status.
                            }
                            DiscoveredBefore = true;
                            break;
                        }
                    }
                    if (!DiscoveredBefore)
                    {
                        activityData.ReportScanItem.Add(scanner);
                        //send the updated object (not the deep copy) for the ID calculations for the entire MU session as opposed to just this RSMScanner object).
                        AddMUSessionEntry(scanner, ActivityState);
                        //send the DSLState as well, as this might be needed to check for dasonline status.
                    }
                }
                else
                {
                    activityData.ReportScanItem.Add(scanner);
                    //send the updated object (not the deep copy) for the ID calculations for the entire MU session as opposed to just this RSMScanner object).
                    AddMUSessionEntry(scanner, ActivityState);
                    //send the DSLState as well, as this might be needed to check for dasonline status.
                }
            }
        }

        #region MassUpgrade
        /// <summary>
        /// Logs an entry in the Mass Upgrade DataSet
        /// </summary>
        /// <param name="scnr"></param>
        /// <param name="actvState"></param>
        void AddMUSessionEntry(RSMScanner scnr, GlobalEnumerations.ScannerActivities actvState)
        {
            try
            {
                // Each entry is a clone stamped with the current time, so later changes to the
                // live scanner do not alter entries already recorded.
                if (this.IsMassUpgradeInProgress)
                {
                    RSMScanner scnrClone = scnr.Clone();
                    scnrClone.TimeStamp = DateTime.Now.ToString(@"dd/MMM/yyyy HH:mm");
                        scnrClone.DateTimeStamp = DateTime.Now;
                        MassUpdateSessionInfo.Add
                     (new MassUpgradeActivityData
                         (scnrClone,
                           this.MassUpgradeSessionID,actvState));
                    // A WLAN_BUNDLE entry also logs every other BT detected scanner in the
                    // dictionary, each with its own current status.
                    if (scnr.BluetoothState == (int)BluetoothStates.WLAN_BUNDLE)
                    {
                        foreach (ScannerEx scnrEx in this.scannerDictionary.Values.ToList().Where(s => s.Scanner.BluetoothState == (int)BluetoothStates.BT_DETECTED_SCANNER).ToList())
                        {
                            if (scnrEx.ID != scnr.Id)
                            {
                                    RSMScanner rScnrClone = scnrEx.Scanner.Clone();
                                    rScnrClone.TimeStamp = DateTime.Now.ToString(@"dd/MMM/yyyy HH:mm");
                                    rScnrClone.DateTimeStamp = DateTime.Now;
                                    MassUpdateSessionInfo.Add(
                                    new MassUpgradeActivityData(rScnrClone,
                                            this.MassUpgradeSessionID,scnrEx.ScannerStatus));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //do nothing, in the worst case dont log a mass upgrade session entry, but allow the DSL activity to be logged.

            }
        }
        #endregion
        /// <summary>
        /// Gets the Root Scanner of a Parent Scanner in the Cascaded Tree.
        /// </summary>
        /// <param name="SelectedScanner">Scanner for which the Root is desired.</param>
        /// <returns>Root Scanner in the Cascaded Tree of RSMScanners, else null if exception occurs.</returns>
        ScannerEx GetRootScanner(ScannerEx SelectedScanner)
        {
            try
            {
                // A ParentScannerID of zero or less, or a parent missing from the dictionary, ends
                // the walk. The recursion assumes the parent links contain no cycles. On an
                // exception the result is null, and callers that read .ID would then throw.
                if (SelectedScanner.ParentScannerID <= 0)
                    return SelectedScanner;
                else if (scannerDictionary.ContainsKey(SelectedScanner.ParentScannerID))
                    return GetRootScanner(scannerDictionary[SelectedScanner.ParentScannerID]);
                else
                    return SelectedScanner;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Gets all the Child Cascading Tree of an RSMScanner object.
        /// </summary>
        /// <param name="SelectedScanner">Scanner for which the Child Tree is desired.</param>
        /// <returns>All the Child Scanners in the Cascaded Tree of RSMScanners, else empty list if exception occurs.</returns>
        List<ScannerEx> GetChildScanners(ScannerEx SelectedScanner)
        {
            List<ScannerEx> ListChild = new List<ScannerEx>();
            try
            {
                // The search goes depth first, listing each child before its own descendants. The
                // list does not include the selected scanner itself.
                foreach (ScannerEx scanner in scannerDictionary.Values.Where(s => s.ParentScannerID == SelectedScanner.ID).ToList<ScannerEx>())
                {
                    ListChild.Add(scanner);
                    ListChild.AddRange(GetChildScanners(scanner));
                }
            }
            catch (Exception)
            {
                ListChild.Clear();
            }
            return ListChild;
        }
        /// <summary>
        /// Gets all Scanners in the Cascaded Tree.
        /// </summary>
        /// <param name="targetScanner">Scanner for which = and its children will be included in the list.</param>
        /// <returns>All the Scanners currently available in the Cascaded Tree of RSMScanners.</returns>
        List<ScannerEx> getAllScannersInTree(ScannerEx targetScanner)
        {
            // This includes every scanner that resolves to the same root, including the target
            // itself. It costs one root walk per scanner in the dictionary.
            int rootID = GetRootScanner(targetScanner).ID;

            return scannerDictionary.Values.ToList().Where<ScannerEx>(s => GetRootScanner(s).ID == rootID).ToList();
        }
        /// <summary>
        /// If a Scanner is Busy (working), then its siblings and relations, etc in the Cascaded Tree would be Temporarily Unavailable.
        /// </summary>
        /// <param name="ScannerWithActivity">Scanner that informs of performing Busy work.</param>
        void UpdateCascadedScannerStatuses(ScannerEx ScannerWithActivity)
        {
            try
            {
                if (ScannerWithActivity == null) return;
                switch (ScannerWithActivity.ScannerStatus)
                {
                    // While one scanner is communicating, every non-busy scanner in its tree goes
                    // to WAIT and is marked temporarily unavailable, and any scales matching those
                    // scanners' IDs are set to WAIT.
                    case GlobalEnumerations.ScannerActivities.COMMUNICATION:
                    case GlobalEnumerations.ScannerActivities.PRE_COMMUNICATION:
                        foreach (ScannerEx scanner in getAllScannersInTree(ScannerWithActivity))
                        {
                            if (!scanner.IsBusy)
                            {
                                scanner.IsTemporarilyUnavailable = true;
                                scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.WAIT;
                            }

                            RSMScale objScale = null;
                            if (scaleDictionary.TryGetValue(scanner.ID, out objScale))
                                objScale.ScaleStatus = GlobalEnumerations.ScaleActivities.WAIT;
                        }
                        break;
                    case GlobalEnumerations.ScannerActivities.SUCCESS:
                    case GlobalEnumerations.ScannerActivities.ERROR:
                    case GlobalEnumerations.ScannerActivities.TIMEOUT:
                    case GlobalEnumerations.ScannerActivities.WARNING:
                    case GlobalEnumerations.ScannerActivities.NONE:
                        // An ERROR outside hot swap drops the pending swapJob.
                        if (ScannerWithActivity.ScannerStatus == GlobalEnumerations.ScannerActivities.ERROR && swapJob != null && !HotSwap)
                        {
                            swapJob = null;
                        }

                        // If any scanner in the tree is still busy, nothing is restored yet. The
                        // last finishing scanner triggers the release.
                        foreach (ScannerEx scanner in getAllScannersInTree(ScannerWithActivity))
                        {
                            if (scanner.IsBusy)
                                return;
                        }

                        foreach (ScannerEx scanner in getAllScannersInTree(ScannerWithActivity))
                        {
                            scanner.IsTemporarilyUnavailable = false;
                            #region Scanner Activity
                            //In the WAIT state or inactive state.
                            if (scanner.LastScannerStatus == GlobalEnumerations.ScannerActivities.NONE ||
                                scanner.LastScannerStatus == GlobalEnumerations.ScannerActivities.ERROR ||
                                scanner.LastScannerStatus == GlobalEnumerations.ScannerActivities.TIMEOUT ||
                                scanner.LastScannerStatus == GlobalEnumerations.ScannerActivities.WARNING)
                            {
                                // Other live scanners that were idle or in error before the WAIT
                                // get their previous status back. The scanner that reported is not
                                // changed.
                                if (scanner.ID != ScannerWithActivity.ID && AppManager.IsScannerAlive(scanner.Scanner) && scanner.ScannerStatus == GlobalEnumerations.ScannerActivities.WAIT)
                                        scanner.ScannerStatus = scanner.LastScannerStatus;
                            }
                           //This is a Related Scanner to the one doing work.
                           else if (scanner.LastScannerStatus == GlobalEnumerations.ScannerActivities.WAIT
                                && scanner.ID != ScannerWithActivity.ID)
                            {
                                if (AppManager.IsScannerAlive(scanner.Scanner))
                                {
                                    // A related BT detected scanner that was waiting is finished
                                    // relative to its root. Other related scanners go back to
                                    // NONE.
                                    if (scanner.Scanner.BluetoothState==(int)BluetoothStates.BT_DETECTED_SCANNER)
                                    {
                                        ScannerEx sc = GetRootScanner(scanner);
                                        setBTScannerUploadCompleteState(sc, scanner);
                                    }
                                    else
                                    {
                                        scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.NONE;
                                    }
                                }
                            }
                            #endregion

                            #region Scale Activity
                            RSMScale objScale = null;
                            if (scaleDictionary.TryGetValue(scanner.ID, out objScale))
                                objScale.ScaleStatus = GlobalEnumerations.ScaleActivities.NONE;
                            #endregion
                        }
                        break;
                    case GlobalEnumerations.ScannerActivities.ERROR_USER_ABORT_S:
                    default:
                        //do nothing
                        break;
                }
            }
            catch (Exception) { }
        }
 
        #endregion

        #region Firmware/Science/Config Updates
        /// <summary>
        /// Performs the update of a mixed combination of Release and Demo Firmware/Science.
        /// </summary>
        /// <param name="ScannerJob">DSLScannerJob that contains the list of Scanners to be Used.</param>
        /// <param name="Bundle">FirmwareUpdateItem that contains locations of Demo and Release Firmware/Science</param>
        public void UpdateFirmware(DSLScannerJob ScannerJob, FirmwareUpdateItem Bundle)
        {
            ScannerJob.FirmwareUpgradeBundle = Bundle;

            // A job ID already in jobList is ignored, although the bundle has already been
            // assigned to the job object above.
            if (jobList.ContainsKey(ScannerJob.ID)) return;
            jobList.Add(ScannerJob.ID, ScannerJob);
            processJob(ScannerJob.ID, GlobalEnumerations.ScannerActivities.Updating);
        }
        #endregion
    }
}
