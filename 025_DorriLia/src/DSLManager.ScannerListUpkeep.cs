/*
 * Keeps the online and offline scanner trees, the scanner dictionaries and the DSL job lists in
 * step with which scanners and scales are connected. The background loop in mainScannerTimer wakes
 * every five seconds. It expires per-scanner timers, pulls timed-out scanners out of their jobs,
 * and moves dead scanners offline through updateScannersInOnlineList. Additions and removals go to
 * addScannerToOnlineList and removeScannerFromOnlineList, which update scannerDictionary first and
 * then the bound trees. Tree changes are run on the UI dispatcher thread, re-posting themselves
 * when called from another thread. Job bookkeeping is shared with that loop, and jobList access in
 * the timeout path is taken under lockObj.
 */
using MeltaLor;
using DorriLia.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using NGScannerCommunication;
using System.Diagnostics;
using NGWebServiceManager;
namespace DorriLia
{
    public partial class DSLManager
    {
        #region Private Methods

        /// <summary>
        /// Builds a text dump of the tree, one line per node such as "- ID:5 Scanner (model)". Each
        /// nested level's text has every "-" turned into " -", so a child line starts " - " and a
        /// grandchild line starts "  - ". Any exception at a level returns "" for that level only,
        /// and the caller keeps what it has built so far.
        /// </summary>
        private string getTreeIDsRecursive(ObservableCollection<CascadedModel> scannerTree)
        {
            try
            {
                if (scannerTree.Count == 0)
                {
                    return "";
                }
                string strIDs = "";
                // Iterates a snapshot so the bound collection can change on another thread without
                // breaking enumeration; any node whose Item is not a ScannerEx is treated as an
                // RSMScale.
                foreach (CascadedModel scanner in scannerTree.ToList())
                {
                    strIDs += "- ID:" + scanner.Id + " " + (scanner.Item is ScannerEx ? "Scanner (" + (scanner.Item as ScannerEx).Model : "Scale (" + (scanner.Item as RSMScale).Model) + ")" + Environment.NewLine;
                    strIDs += getTreeIDsRecursive(scanner.Children).Replace("-", " -");
                }
                return strIDs;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Writes one trace event with id 0, and only while the logging flag is set; the other
        /// overloads build their text and end up here.
        /// </summary>
        private void log(string message, TraceEventType eventType)
        {
            if (logging)
            {
                logger.TraceEvent(eventType, 0, message);
            }
        }

        /// <summary>
        /// Appends the scanner's identity in the form "id,model,serial-type Parent ID: n" so tree
        /// changes can be matched to a device in the trace.
        /// </summary>
        private void log(string message, RSMScanner scanner, TraceEventType traceEventType)
        {
            if (logging)
            {
                log(message + " " + scanner.Id + "," + scanner.Model + "," + scanner.SerialNumber + "-" + scanner.ScannerType + " " + "Parent ID: " + scanner.ParentScannerID, traceEventType);
            }
        }

        /// <summary>
        /// Puts the exception message, the inner exception (empty text when null) and the stack
        /// trace on separate lines after the caller's message.
        /// </summary>
        private void log(string msg, Exception ex, TraceEventType traceEventType)
        {
            if (logging)
            {
                log(msg + Environment.NewLine + ex.Message + Environment.NewLine + ex.InnerException + Environment.NewLine + ex.StackTrace, traceEventType);
            }
        }

        /// <summary>
        /// Runs until eventRegistered turns false and polls every five seconds. The toggle flips on
        /// every pass, so the Bluetooth topology refresh below fires on every other pass, roughly
        /// every ten seconds. Example: a timer started with durationInSeconds 480 expires once
        /// DateTime.Now passes start plus eight minutes, and is seen on the next five-second pass
        /// after that.
        /// </summary>
        private void mainScannerTimer()
        {
            bool toggle = false;
            while (eventRegistered)
            {
                Thread.Sleep(5000);

                toggle = !toggle;

                //Check for Timers Expired
                foreach (var timer in scannerTimers.Values.ToList())
                {
                    // Timers whose scanner is no longer in scannerDictionary are left in place;
                    // only expired timers for known scanners are handled.
                    if (DateTime.Now > (timer.startTime + TimeSpan.FromSeconds(timer.durationInSeconds)) && scannerDictionary.ContainsKey(timer.scanner.Id))
                    {
                        ScannerEx timeOutScanner = scannerDictionary[timer.scanner.Id];
                        // A timed-out scanner that is still in a job is marked Lost with a
                        // connection-failure message, counted as an error, and removed from its
                        // root's job order under lockObj. A root entry left empty is dropped so
                        // the job no longer waits on that tree.
                        if (jobList.ContainsKey(timeOutScanner.DSLJobID))
                        {
                            timeOutScanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Lost;
                            timeOutScanner.RSMErrorMessage = GlobalEnumerations.RSMErrorMessageText["ConnectionFailure"];
                            RecordActivity(Properties.DorriLiaRes.UpdateError, timeOutScanner.Scanner.Clone());
                            ErrorCount++;
                            int rootID = GetRootScanner(timeOutScanner).ID;
                            lock (lockObj)
                            {
                                DSLScannerJob dslScannerjob = jobList[timeOutScanner.DSLJobID];
                                if (dslScannerjob.JobOrder.ContainsKey(rootID))
                                {
                                    dslScannerjob.JobOrder[rootID].Remove(timeOutScanner);
                                    dslScannerjob.TargetScannerList.Remove(timeOutScanner);
                                    if (dslScannerjob.JobOrder[rootID].Count == 0)
                                    {
                                        dslScannerjob.JobOrder.Remove(rootID);
                                    }
                                }
                            }
                            unlockScannerTreeForScanner(timeOutScanner.Scanner);
                        }
                        // The timer goes whether or not a job was found, so the same timeout is
                        // handled only once.
                        scannerTimers.Remove(timer.scanner.Id);
                        // A scanner that still answers gets a fresh background refresh; one that
                        // does not is removed, along with its dead siblings in the same root tree.
                        if (AppManager.IsScannerAlive(timeOutScanner.Scanner))
                        {
                            RefreshScannerAsync(timeOutScanner.Scanner);
                        }
                        else
                        {
                            List<RSMScanner> scannersToRemove = new List<RSMScanner>();
                            scannersToRemove.Add(timeOutScanner.Scanner);
                            if (scannerDictionary.ContainsKey(timeOutScanner.Scanner.Id))
                            {
                                ScannerEx rootScanner = GetRootScanner(scannerDictionary[timeOutScanner.Scanner.Id]);
                                List<ScannerEx> listofChildren = scannerDictionary.Values.ToList().Where(s => GetRootScanner(s) == rootScanner).ToList();
                                // Dead siblings are swept only when no scanner in that root tree
                                // is busy, so an ongoing operation elsewhere in the tree is not
                                // cut off.
                                if (listofChildren.Where(s => s.IsBusy).Count() == 0)
                                {
                                    foreach (ScannerEx child in listofChildren)
                                    {
                                        if (!AppManager.IsScannerAlive(child.Scanner) && child != timeOutScanner)
                                        {
                                            scannersToRemove.Add(child.Scanner);
                                        }
                                    }
                                }
                            }
                            updateScannersInOnlineList(scannersToRemove, false);
                        }
                        UpdateCascadedScannerStatuses(timeOutScanner);
                    }
                }

                // Second phase looks only at scanners still in the Connected state, from a
                // snapshot of the dictionary.
                List<ScannerEx> listOfConnectedScanners = scannerDictionary.Values.ToList().Where(s => s.ScannerStatus == GlobalEnumerations.ScannerActivities.Connected).ToList();
                List<RSMScanner> offLineScannerList = new List<RSMScanner>();
                foreach (ScannerEx scanner in listOfConnectedScanners)
                {
                    // A scanner with a running timer is mid-operation. If it has Bluetooth off,
                    // its parent's topology is re-read on alternate passes, using a clone passed
                    // by ref so the dictionary entry is not handed to the control.
                    if (scannerTimers.ContainsKey((scanner as Scanner).ID))
                    {
                        if (scanner.Scanner.BluetoothState == (uint)BTStates.BTechOff && toggle)
                        {
                            ScannerEx parent = null;
                            if (scannerDictionary.TryGetValue(scanner.ParentScannerID, out parent))
                            {
                                RSMScanner parentScanner = parent.Scanner.Clone();
                                rsmControl.UpdateTopology(ref parentScanner);
                            }
                        }
                    }
                    else
                    {
                        // Unlocked root scanners with no timer are returned to Available, or to
                        // the locked-complete state for Bluetooth-off devices, when alive. If they
                        // are not alive, they are queued for offline removal.
                        ScannerEx rootScanner = GetRootScanner(scanner);
                        if (rootScanner == scanner && !scanner.IsLock)
                        {
                            if (AppManager.IsScannerAlive(scanner.Scanner))
                            {
                                if (scanner.Scanner.BluetoothState == (uint)BTStates.BTechOff)
                                {
                                    setBTScannerUploadCompleteState(rootScanner, scanner);
                                }
                                else
                                    scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Available;

                                UpdateCascadedScannerStatuses(scanner);
                            }
                            else
                            {
                                offLineScannerList.Add(scanner.Scanner);
                            }

                        }

                        // When no job lists this scanner's root in its JobOrder, the scanner gets
                        // the same alive/offline handling whatever its lock state or position in
                        // the tree.
                        if (jobList.Values.FirstOrDefault(s => s.JobOrder.ContainsKey(rootScanner.Scanner.Id)) == null)
                        {
                            if (AppManager.IsScannerAlive(scanner.Scanner))
                            {
                                if (scanner.Scanner.BluetoothState == (uint)BTStates.BTechOff)
                                {
                                    setBTScannerUploadCompleteState(rootScanner, scanner);
                                }
                                else
                                    scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Available;

                                UpdateCascadedScannerStatuses(scanner);
                            }
                            else
                            {
                                offLineScannerList.Add(scanner.Scanner);
                            }
                        }
                        else if (!scanner.IsLock && AppManager.IsScannerAlive(scanner.Scanner))
                        {
                            if (scanner.Scanner.BluetoothState == (uint)BTStates.BTechOff)
                            {
                                setBTScannerUploadCompleteState(rootScanner, scanner);
                            }
                            else
                                scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Available;

                            UpdateCascadedScannerStatuses(scanner);
                        }
                    }
                }
                // All dead scanners found in this pass are removed with one call after the loop,
                // so the dictionary is not changed while it is being walked.
                if (offLineScannerList.Count > 0)
                {
                    updateScannersInOnlineList(offLineScannerList, false);

                }
            }
        }

        /// <summary>
        /// Acts only on a scanner still in Connected. If its root has reached LockCompleted, the
        /// scanner copies that state and is sent a RESET state change with the value 500. Otherwise
        /// it becomes Available. Both outcomes are added as a session entry, and any exception is
        /// swallowed so the polling loop keeps running.
        /// </summary>
        private void setBTScannerUploadCompleteState(ScannerEx rootScanner, ScannerEx scanner)
        {
            try
            {
                if (rootScanner != null && scanner != null && scanner.ScannerStatus == GlobalEnumerations.ScannerActivities.Connected)
                {
                    if (rootScanner.ScannerStatus == GlobalEnumerations.ScannerActivities.LockCompleted)
                    {
                        scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.LockCompleted;
                        ChangeScannerState(scanner, GlobalEnumerations.RSMScannerStates.RESET, 500);
                        AddMUSessionEntry(scanner.Scanner, scanner.ScannerStatus);
                    }
                    else
                    {
                        scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Available;
                        AddMUSessionEntry(scanner.Scanner, scanner.ScannerStatus);
                    }
                }
            }
            catch (Exception)
            { }
        }


        /// <summary>
        /// A null job is looked up by the scanner's DSLJobID. When no job is found, the tree is
        /// only unlocked. Failures inside are swallowed.
        /// </summary>
        private void removeScannerFromJob(ScannerEx scanner, DSLScannerJob job)
        {
            try
            {
                if (job == null && !jobList.TryGetValue(scanner.DSLJobID, out job))
                {
                    unlockScannerTreeForScanner(scanner.Scanner);
                    return;
                }
                // JobOrder is keyed by root scanner ID, and each value is that tree's ordered list
                // of scanners in the job.
                int rootID = GetRootScanner(scanner).ID;
                if (job.JobOrder != null && job.JobOrder.ContainsKey(rootID))
                {
                    // A scanner with Bluetooth on can have children in the tree, so its child
                    // scanners leave the job with it. Otherwise only the scanner itself is
                    // removed.
                    if (scanner.Scanner.BluetoothState == (uint)BTStates.BTechOn)
                    {
                        List<ScannerEx> childScannerList = GetChildScanners(scanner);
                        if (childScannerList.Count == 0)
                        {
                            job.JobOrder[rootID].Remove(scanner);
                        }
                        else
                        {
                            foreach (ScannerEx child in childScannerList)
                            {
                                job.JobOrder[rootID].Remove(child);
                            }
                            job.JobOrder[rootID].Remove(scanner);
                        }
                    }
                    else
                        job.JobOrder[rootID].Remove(scanner);

                    // Once a root's list is empty, the key is dropped and the tree is unlocked so
                    // it can take new work.
                    if (job.JobOrder[rootID].Count == 0)
                    {
                        job.JobOrder.Remove(rootID);
                        unlockScannerTreeForScanner(scanner.Scanner);
                    }

                    // A job with no roots left is removed from jobList by the scanner's DSLJobID,
                    // even when the job object was passed in directly.
                    if (job.JobOrder.Count == 0)
                    {
                        jobList.Remove(scanner.DSLJobID);
                    }
                    else if (job.FirmwareUpgradeBundle == null && job.JobOrder.ContainsKey(rootID))
                    {
                        // For a configuration-only job (no firmware bundle), the next scanner
                        // still queued under this root starts loading its configuration right
                        // away.
                        loadConfig(job.JobOrder[rootID][0]);
                    }
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Puts each finished scanner into RebootingToActivateFirmware with a fresh timer of 60 * 8
        /// = 480 seconds, so a reboot that never reports back is caught by the polling loop. Then
        /// it sends one asynchronous activation request, with a new Guid, for the distinct root
        /// scanners of those devices.
        /// </summary>
        private void ActivateNewFirmware(DSLScannerJob Job, List<ScannerEx> CompletedScanners)
        {
            List<RSMScanner> scannersList = new List<RSMScanner>();
            foreach (ScannerEx completedScanner in CompletedScanners)
            {
                completedScanner.ScannerStatus = GlobalEnumerations.ScannerActivities.RebootingToActivateFirmware;
                // Any earlier timer for the scanner is removed first, so Add does not find the key
                // already present.
                scannerTimers.Remove(completedScanner.Scanner.Id);
                scannerTimers.Add(completedScanner.Scanner.Id, new ScannerTimer(completedScanner.Scanner, DateTime.Now, 60 * 8));
                RecordActivity(Properties.DorriLiaRes.RebootScanner, completedScanner.Scanner.Clone());
                completedScanner.ActionCompletePercentage = 0;
                UpdateCascadedScannerStatuses(completedScanner);
                // Several completed scanners can share a root, and the root is added only once so
                // it receives a single activation request.
                if (!scannersList.Contains(GetRootScanner(completedScanner).Scanner))
                    scannersList.Add(GetRootScanner(completedScanner).Scanner);
            }
            rsmControl.ActivateNewFirmwareAsync(Guid.NewGuid(), scannersList);
        }

        /// <summary>
        /// With isFound true, each scanner is added, updated in place, or re-added when its parent
        /// changed. With isFound false, each scanner is marked Disconnected with its children and
        /// moved off the online tree. Scanners in the BTechRoot Bluetooth state are skipped in both
        /// modes.
        /// </summary>
        private void updateScannersInOnlineList(List<RSMScanner> scannerList, bool isFound)
        {
            foreach (RSMScanner scanner in scannerList)
            {
                if (scanner.BluetoothState != (uint)BTStates.BTechRoot)
                {
                    if (isFound)
                    {
                        if (scannerDictionary.ContainsKey(scanner.Id))
                        {
                            // A changed ParentScannerID means the device moved in the cascade, so
                            // its node is removed under the old parent and rebuilt under the new
                            // one instead of being patched.
                            if (scannerDictionary[scanner.Id].ParentScannerID != scanner.ParentScannerID)
                            {
                                log("updateScannersInOnlineList Replace Start: ", scanner, TraceEventType.Information);
                                removeScannerFromOnlineList(scanner.Id, scannerDictionary[scanner.Id].ParentScannerID);
                                addScannerToOnlineList(createNewScanner(scanner));
                                log("updateScannersInOnlineList Replace End: ", scanner, TraceEventType.Information);
                                logTree();
                            }
                            else
                            {
                                updateScannerDetails(scannerDictionary[scanner.Id], scanner);
                            }
                        }
                        else
                        {
                            log("updateScannersInOnlineList New Start: ", scanner, TraceEventType.Information);
                            addScannerToOnlineList(createNewScanner(scanner));
                            log("updateScannersInOnlineList New End: ", scanner, TraceEventType.Information);
                            logTree();
                        }
                    }
                    else
                    {
                        if (scannerDictionary.ContainsKey(scanner.Id))
                        {
                            // A scanner that is not yet Lost and whose parent is busy is kept
                            // online, and the method returns at that point.
                            if (scannerDictionary[scanner.Id].ScannerStatus != GlobalEnumerations.ScannerActivities.Lost)
                            {
                                if (scannerDictionary.ContainsKey(scanner.ParentScannerID))
                                {
                                    if (scannerDictionary[scanner.ParentScannerID].IsBusy)
                                    {
                                        return;
                                    }
                                }
                            }
                            log("updateScannersInOnlineList Remove Start: ", scanner, TraceEventType.Information);
                            RecordActivity(Properties.DorriLiaRes.Disconnected, scannerDictionary[scanner.Id].Scanner.Clone());
                            scannerDictionary[scanner.Id].ScannerStatus = GlobalEnumerations.ScannerActivities.Disconnected;
                            try
                            {
                                // Children are marked Disconnected and recorded here. Their
                                // removal from the dictionary happens inside
                                // removeScannerFromOnlineList.
                                List<ScannerEx> listofChildren = GetChildScanners(scannerDictionary[scanner.Id]);
                                if (listofChildren.Count > 0)
                                {
                                    foreach (ScannerEx child in listofChildren)
                                    {
                                        RecordActivity(Properties.DorriLiaRes.Disconnected, child.Scanner.Clone());
                                        child.ScannerStatus = GlobalEnumerations.ScannerActivities.Disconnected;
                                    }
                                }
                            }
                            catch (Exception)
                            { }
                            UpdateCascadedScannerStatuses(scannerDictionary[scanner.Id]);
                            // The removal uses the parent ID reported by the incoming device.
                            // removeScannerFromOnlineList falls back to the stored parent when
                            // that node cannot be found.
                            removeScannerFromOnlineList(scanner.Id, scanner.ParentScannerID);
                            log("updateScannersInOnlineList Remove End: ", scanner, TraceEventType.Information);
                            logTree();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the scanner's node in onlineScannerTree. Off the UI thread, it re-posts itself
        /// at Send priority and returns; on the UI thread, it removes any existing node and inserts
        /// a new one under the parent or at the root level.
        /// </summary>
        private void refreshOnlineScannerList(ScannerEx scanner)
        {
            if (DispatcherUIThread.CheckAccess())
            {
                if (getCascadedScannerObjectByID(scanner.ID) != null)
                {
                    CascadedModel parentAsNode = null;
                    // Only the parent recorded in scannerDictionary is used to find the old node's
                    // parent. Without one, the node is treated as a root-level entry, and the row
                    // shading is recomputed after removal.
                    if (scanner.ParentScannerID > 0 && scannerDictionary.ContainsKey(scanner.ID))
                    {
                        parentAsNode = getCascadedScannerObjectByID(scannerDictionary[scanner.ID].ParentScannerID);
                    }
                    if (parentAsNode == null)
                    {
                        onlineScannerTree.Remove(getCascadedScannerObjectByID(scanner.ID));
                        resetScannerOrder();
                    }
                    else
                        parentAsNode.RemoveChild(getCascadedScannerObjectByID(scanner.ID));
                }
                // A scanner whose parent is known goes under the parent's node. If that node is
                // not in the tree yet, the method returns before the log and before the offline
                // entry is cleared.
                if (scannerDictionary.ContainsKey(scanner.ParentScannerID))
                {
                    CascadedModel scannerAsParentNode = getCascadedScannerObjectByID(scanner.ParentScannerID);
                    CascadedModel scannerAsChild = createCascadedScannerModel(scanner);
                    if (scannerAsParentNode == null)
                        return;
                    scannerAsParentNode.AddChild(scannerAsChild);
                    // An attached scale becomes a child node of its scanner.
                    if (scanner.Scanner.Scale != null)
                    {
                        CascadedModel scale = createCascadedScannerModel(scanner.Scanner.Scale);
                        scannerAsChild.AddChild(scale);
                    }
                }
                else
                {
                    CascadedModel parentNode = createCascadedScannerModel(scanner);
                    onlineScannerTree.Add(parentNode);
                    resetScannerOrder();
                    if (scanner.Scanner.Scale != null)
                    {
                        CascadedModel scale = createCascadedScannerModel(scanner.Scanner.Scale);
                        parentNode.AddChild(scale);
                    }
                }
                log("refreshOnlineScannerList complete", scanner.Scanner, TraceEventType.Information);
                // A scanner that is back online loses its entry in the offline tree. The match is
                // by ID or by model plus serial number.
                removeScannerfromOfflineList(scanner);
            }
            else
            {
                DispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new AddScannerCallback(refreshOnlineScannerList), scanner);
            }
        }


        /// <summary>
        /// Registers a newly seen or re-seen scanner. It marks the scanner Available, records the
        /// discovery, and resets and re-registers any scale under the scanner ID. Then it replaces
        /// the dictionary entry and rebuilds the scanner's tree node.
        /// </summary>
        private void addScannerToOnlineList(ScannerEx scanner)
        {
            log("addScannerToOnlineList Start: ", scanner.Scanner, TraceEventType.Information);
            scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Available;
            RecordActivity(Properties.DorriLiaRes.DiscoveredScanner, scanner.Scanner.Clone());
            if (scanner.Scanner.Scale != null)
            {
                scanner.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.Disconnected;
                // The scale is removed before the Add so a scanner seen again does not hit an
                // existing key.
                scaleDictionary.Remove(scanner.ID);
                scaleDictionary.Add(scanner.ID, scanner.Scanner.Scale);
            }

            if (scannerDictionary.ContainsKey(scanner.ID))
            {
                scannerDictionary.Remove(scanner.ID);
                OnlineScannerCount = scannerDictionary.Count;
            }

            // A scanner joining a locked tree takes the lock and Connected state, so the polling
            // loop treats it as part of the running operation.
            if (GetRootScanner(scanner).IsLock)
            {
                scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Connected;
                scanner.IsLock = true;
            }
            // A child whose parent is not registered is not added. Any earlier dictionary entry
            // for it has already been removed above.
            if(scanner.ParentScannerID > 0 && !scannerDictionary.ContainsKey(scanner.ParentScannerID))
            {
                return;
            }
            scannerDictionary.Add(scanner.ID, scanner);
            CheckforSimilarScanners();
            OnlineScannerCount = scannerDictionary.Count;            
            refreshOnlineScannerList(scanner);
            // The status is set again after the tree refresh: a scanner that is neither a
            // duplicate in the session nor locked ends up Available.
            if (!IsDuplicateScannerinSession(scanner) && !scanner.IsLock)
                scanner.ScannerStatus = GlobalEnumerations.ScannerActivities.Available;
            log("addScannerToOnlineList End: ", scanner.Scanner, TraceEventType.Information);
            logTree();
        }

        /// <summary>
        /// Moves a scanner and its descendants from the online dictionary and tree to the offline
        /// tree. Off the UI thread, it re-posts itself at Send priority; the work is done only when
        /// the ID is still registered.
        /// </summary>
        private void removeScannerFromOnlineList(int scannerID, int parentScannerID)
        {
            if (DispatcherUIThread.CheckAccess())
            {
                log("removeScannerFromOnlineList UI Start: " + scannerID, TraceEventType.Information);
                if (scannerDictionary.ContainsKey(scannerID))
                {
                    List<int> scannerIDsToRemove = new List<int>();
                    scannerIDsToRemove.Add(scannerID);
                    // The first pass collects direct children. The second adds scanners whose
                    // parent is already in the list, which reaches the next level down. An ID can
                    // be listed twice, and the ContainsKey check below skips the repeat once the
                    // first copy is removed.
                    foreach (ScannerEx childItemToDelete in scannerDictionary.Values.ToList().Where(s => s.ParentScannerID == scannerID))
                    {
                        scannerIDsToRemove.Add(childItemToDelete.ID);
                    }
                    foreach (ScannerEx childItemToDelete in scannerDictionary.Values.Where(s => scannerIDsToRemove.ToList().Contains(s.ParentScannerID)))
                    {
                        scannerIDsToRemove.Add(childItemToDelete.ID);
                    }
                    scaleDictionary.Remove(scannerID);
                    CascadedModel parentAsNode = null;
                    // The parent node is looked up by the given parent ID first, then by the
                    // parent recorded in the dictionary. With no parent node, the scanner is taken
                    // from the root level and the row shading is redone.
                    if (parentScannerID > 0)
                    {
                        parentAsNode = getCascadedScannerObjectByID(parentScannerID);
                    }
                    if (parentAsNode == null && parentScannerID > 0)
                    {
                        parentAsNode = getCascadedScannerObjectByID(scannerDictionary[scannerID].ParentScannerID);
                    }
                    if (parentAsNode == null)
                    {
                        onlineScannerTree.Remove(getCascadedScannerObjectByID(scannerID, parentScannerID));
                        resetScannerOrder();
                    }
                    else
                        parentAsNode.RemoveChild(getCascadedScannerObjectByID(scannerID, parentAsNode.Id));

                    foreach (int removeID in scannerIDsToRemove)
                    {
                        if (scannerDictionary.ContainsKey(removeID))
                        {
                            log("removeScannerFromOnlineList removeList IDs: " + removeID, TraceEventType.Information);
                            // An older offline entry for the same device is dropped first. A match
                            // is the same ID, or the same trimmed model and serial number ignoring
                            // case, because && binds before ||.
                            foreach (OfflineCascadedModel itemToRemove in offlineScannerTree.ToList())
                            {
                                if (itemToRemove.Item is ScannerEx)
                                {
                                    ScannerEx scannerToRemove = itemToRemove.Item as ScannerEx;
                                    if (scannerToRemove.ID == removeID || string.Equals(scannerToRemove.Model.Trim(), scannerDictionary[removeID].Model.Trim(), StringComparison.OrdinalIgnoreCase) && string.Equals(scannerToRemove.SerialNumber.Trim(), scannerDictionary[removeID].SerialNumber.Trim(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        offlineScannerTree.Remove(itemToRemove);
                                    }
                                }
                            }
                            // The new offline entry is built from the dictionary record before
                            // that record is removed, which also stamps its last-online time.
                            offlineScannerTree.Add(createOfflineCascadedScannerModel(scannerDictionary[removeID]));
                            OfflineScannerCount = offlineScannerTree.Count;
                            scannerDictionary.Remove(removeID);
                            CheckforSimilarScanners();
                            OnlineScannerCount = scannerDictionary.Count;
                            EnableClearOfflineList = true;
                            // Subscribers get each removed ID, including children's, one call per
                            // ID.
                            if (ScannerRemovedOccured != null)
                                ScannerRemovedOccured(removeID);
                        }
                    }
                }
                log("removeScannerFromOnlineList UI End: " + scannerID, TraceEventType.Information);
                logTree();
            }
            else
            {
                DispatcherUIThread.BeginInvoke(DispatcherPriority.Send, new RemoveScannerCallback(removeScannerFromOnlineList), scannerID, parentScannerID);
            }
        }

        /// <summary>
        /// Alternates row shading across root entries: index 0 gets true, 1 gets false, 2 gets
        /// true, and so on.
        /// </summary>
        private void resetScannerOrder()
        {
            for (int i = 0; i < onlineScannerTree.Count; i++)
            {
                onlineScannerTree[i].SetColor(i % 2 == 0);
            }
        }

        /// <summary>
        /// Uses the same match rule as the online removal: same ID, or same trimmed model and
        /// serial ignoring case. It turns off the clear-offline option when the offline tree ends
        /// up empty.
        /// </summary>
        private void removeScannerfromOfflineList(ScannerEx scanner)
        {
            foreach (OfflineCascadedModel item in offlineScannerTree.ToList())
            {
                if (item.Item is ScannerEx)
                {
                    ScannerEx tempScanner = (ScannerEx)item.Item;
                    if (tempScanner.ID == scanner.ID || string.Equals(scanner.Model.Trim(), tempScanner.Model.Trim(), StringComparison.OrdinalIgnoreCase) && string.Equals(scanner.SerialNumber.Trim(), tempScanner.SerialNumber.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        offlineScannerTree.Remove(item);
                        OfflineScannerCount = offlineScannerTree.Count;
                        if (offlineScannerTree.Count == 0)
                            EnableClearOfflineList = false;
                    }
                }
            }
        }

        /// <summary>
        /// The scale node takes its scanner's ID, so ID lookups must check that Item is a ScannerEx
        /// to avoid returning the scale.
        /// </summary>
        private CascadedModel createCascadedScannerModel(RSMScale rsmScale)
        {
            return new CascadedModel { Id = rsmScale.ParentScannerID, Item = rsmScale };
        }

        private CascadedModel createCascadedScannerModel(ScannerEx scanner)
        {
            return new CascadedModel { IsRowEnabled = true, Id = scanner.ID, Item = scanner };
        }

        /// <summary>
        /// Stamps the scanner's LastOnLine with the current local time in "dd-MMM-yyyy HH:mm:ss"
        /// form. The ScannerEx itself is changed, not a copy.
        /// </summary>
        private OfflineCascadedModel createOfflineCascadedScannerModel(ScannerEx scanner)
        {
            OfflineCascadedModel newModel = new OfflineCascadedModel();
            newModel.Id = scanner.ID;
            newModel.Item = scanner;
            scanner.LastOnLine = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss");
            return newModel;
        }
        private CascadedModel getCascadedScannerObjectByID(int id)
        {
            return getCascadedScannerObjectByID(onlineScannerTree, id);
        }

        /// <summary>
        /// Depth-first search that checks each node before its children and returns the first
        /// ScannerEx node with the ID, or null. It walks a snapshot of each level.
        /// </summary>
        private CascadedModel getCascadedScannerObjectByID(ObservableCollection<CascadedModel> scannerTree, int id)
        {
            foreach (CascadedModel item in scannerTree.ToList())
            {
                if (item.Id == id && item.Item is ScannerEx)
                {
                    return item;
                }
                CascadedModel returnModel = getCascadedScannerObjectByID(item.Children, id);
                if (returnModel != null)
                {
                    return returnModel;
                }
            }
            return null;
        }

        private CascadedModel getCascadedScannerObjectByID(int id, int parentId)
        {
            return getCascadedScannerObjectByID(onlineScannerTree, id, parentId);
        }

        /// <summary>
        /// The parent check applies to nodes at the given level. Nested levels are searched through
        /// the ID-only overload.
        /// </summary>
        private CascadedModel getCascadedScannerObjectByID(ObservableCollection<CascadedModel> scannerTree, int id, int parentId)
        {
            foreach (CascadedModel item in scannerTree.ToList())
            {
                if (item.Id == id && item.Item is ScannerEx && (item.Item as ScannerEx).ParentScannerID == parentId)
                {
                    return item;
                }
                CascadedModel returnModel = getCascadedScannerObjectByID(item.Children, id);
                if (returnModel != null)
                {
                    return returnModel;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a ScannerEx from the device's ID, model, serial number, firmware and IsRSM2 flag,
        /// leaves the other text fields empty, and attaches the device object as Scanner.
        /// </summary>
        private ScannerEx createNewScanner(RSMScanner scanner)
        {
            return new ScannerEx(scanner.Id, scanner.Model, "", "", scanner.SerialNumber, "", scanner.Firmware, scanner.IsRSM2) { Scanner = scanner };
        }

        /// <summary>
        /// Replaces the attached device and copies its details across. ConfigName fills both
        /// ConfigName and ConfigurationName.
        /// </summary>
        private void updateScannerDetails(ScannerEx scannerEx, RSMScanner scanner)
        {
            scannerEx.Scanner = scanner;
            scannerEx.SerialNumber = scanner.SerialNumber;
            scannerEx.ConfigName = scanner.ConfigName;
            scannerEx.Firmware = scanner.Firmware;
            scannerEx.Plugin = scanner.PlugIn;
            scannerEx.ConfigurationName = scanner.ConfigName;
            log("updateScannerDetails Scanner: ", scanner, TraceEventType.Information);
        }

        /// <summary>
        /// Starts a dedicated thread per call with the caller's culture settings, so text formatted
        /// or resources loaded during the refresh match the caller.
        /// </summary>
        private void RefreshScannerAsync(RSMScanner scanner)
        {
            Thread RefreshThread = new Thread(RefreshScanner)
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };
            RefreshThread.Start(scanner);
        }

        /// <summary>
        /// Counts down AbortCount only while an exit is requested, and returns true only on the
        /// call that brings it to exactly zero. Example: with AbortCount at 2, the first call
        /// returns false (1), the second returns true (0), and a third returns false (-1).
        /// </summary>
        private bool CheckExitCondition()
        {
            if (ExitDSLTab || ExitApp)
            {
                AbortCount -= 1;
                if (AbortCount == 0)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion Private Methods
    }
}
