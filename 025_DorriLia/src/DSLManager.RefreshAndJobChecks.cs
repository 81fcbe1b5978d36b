/*
 * Keeps an in-memory picture of the connected scanners and uses it to vet requests before any work
 * starts. Scanners are held in a dictionary keyed by id, alongside a scale dictionary and the
 * online and offline trees. The public job-check methods route into checkScannerListAndCreateJob,
 * which first checks connection, view selection and busy state under lockObj. It then hands off to
 * a firmware check or to checkForConfigDownload, and keeps any job that passes in swapJob.
 * GetConfiguration works out cradle and child links, and the inventory methods turn the online and
 * offline collections into report data. Init must run before CancelFirmwareUpdate, which uses the
 * stored RSM control.
 */
namespace DorriLia
{
    using NGScannerCommunication;
    using MeltaLor;
    using NGVendor;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Timers;
    using System.Windows;
    using DorriLia.Properties;
    using Microsoft.Win32;

    public partial class DSLManager
    {
        #region Variables

        /// <summary>
        /// Registry path made from the vendor's root registry key with a DSL subkey appended. It is
        /// computed once per instance.
        /// </summary>
        private readonly string LOGING_REGISTRY_KEY = VendorInfo.GetString(VendorInfo.StringKey.RootRegistryKey) + @"\" + "DSL";

        /// <summary>
        /// Bound collection for the online tree; cleanScannerTree empties it together with both
        /// dictionaries.
        /// </summary>
        private ObservableCollection<CascadedModel> onlineScannerTree = new ObservableCollection<CascadedModel>();

        private ObservableCollection<OfflineCascadedModel> offlineScannerTree = new ObservableCollection<OfflineCascadedModel>();

        /// <summary>
        /// Connected scanners keyed by scanner id. A scanner in a cradle points to its cradle's key
        /// through ParentScannerID, which GetConfiguration and checkForConfigDownload use to find
        /// parents and siblings.
        /// </summary>
        private Dictionary<int, ScannerEx> scannerDictionary = new Dictionary<int, ScannerEx>();

        private Dictionary<int, RSMScale> scaleDictionary = new Dictionary<int, RSMScale>();

        /// <summary>
        /// RefreshScanner and checkScannerListAndCreateJob take this lock while they read
        /// scannerDictionary.
        /// </summary>
        private object lockObj = new object();

        private TraceSource logger = new TraceSource("ApplicationManager.DSL");

        private ApplicationManager AppManager = ApplicationManager.GetManager();

        private Dictionary<int, ScannerTimer> scannerTimers = new Dictionary<int, ScannerTimer>();

        /// <summary>
        /// System.Timers timer set to a 2000 ms interval.
        /// </summary>
        private Timer pairingTimer = new Timer(2000);

        private List<MassUpgradeActivityData> massUpdateSessionInfo = new List<MassUpgradeActivityData>();

        private string massUpgradeSessionID = string.Empty;

        /// <summary>
        /// Jobs keyed by job id; CancelFirmwareUpdate only acts when a scanner's DSLJobID is a key
        /// here.
        /// </summary>
        private Dictionary<long, DSLScannerJob> jobList = new Dictionary<long, DSLScannerJob>();

        #endregion

        #region Constructor

        /// <summary>
        /// Private so that instances come only through Instance.
        /// </summary>
        private DSLManager()
        {
        }

        /// <summary>
        /// Stores the control used later for cancellation requests, then sets up logging. Call this
        /// once after getting Instance.
        /// </summary>
        public void Init(RSMControl RSMControlObject)
        {
            this.rsmControl = RSMControlObject;
            this.setupLogging();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Lazily created singleton using double-checked locking on syncRoot.
        /// </summary>
        public static DSLManager Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both passed the outer check from each creating an instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new DSLManager();
                        }
                    }
                }
                return instance;
            }
        }

        #endregion

        #region Online Scanner Management

        /// <summary>
        /// Refreshes without clearing, so existing entries stay until new results arrive.
        /// </summary>
        public void RefreshOnlineScannerListAsync() => RefreshOnlineScannerListAsync(false);

        /// <summary>
        /// Refreches the scanner list.
        /// </summary>
        public void RefreshOnlineScannerListAsync(bool CleanRefresh)
        {
            // Only sends the request, tagged with a fresh Guid; results come back asynchronously.
            // Any exception from clearing or from the request is logged and not rethrown.
            try
            {
                if (CleanRefresh)
                {
                    this.cleanScannerTree();
                }
                ApplicationManager.GetManager().RSMControl.GetLocalScannersAsync(Guid.NewGuid());
            }
            catch (Exception ex)
            {
                this.log("Refresh Error: ", ex, TraceEventType.Error);
            }
        }

        /// <summary>
        /// Cleans the scanner tree, removes all the notes in scanner and cradle tree.
        /// </summary>
        private void cleanScannerTree()
        {
            // Both dictionaries and the tree are emptied together, so the count published next is
            // always zero.
            this.scaleDictionary.Clear();
            this.scannerDictionary.Clear();
            this.onlineScannerTree.Clear();
            this.OnlineScannerCount = this.scannerDictionary.Count;
        }

        /// <summary>
        /// This refreshes the configuration name on the scanner parent node.
        /// </summary>
        private void RefreshScanner(object scannerObject)
        {
            // Null input and objects that are not RSMScanner are ignored silently.
            if (scannerObject == null || !(scannerObject is RSMScanner))
            {
                return;
            }

            RSMScanner scanner = scannerObject as RSMScanner;
            ScannerEx scannerInDisplay = null;
            RSMScanner refreshScanner = null;
            // Under the lock, fetch the displayed entry and take a clone of its scanner.
            // RefreshConfigName then runs on the clone outside the lock.
            lock (this.lockObj)
            {
                if (!this.scannerDictionary.ContainsKey(scanner.Id))
                {
                    // A scanner that is no longer in the dictionary is ignored, for example after
                    // a clean refresh.
                    return;
                }

                scannerInDisplay = this.scannerDictionary[scanner.Id];
                refreshScanner = scannerInDisplay.Scanner.Clone();
            }

            // Passed by ref, so the call can update the clone's config name, firmware, plugin and
            // RSM2 flag.
            RSMStatus status = ApplicationManager.GetManager().RefreshConfigName(ref refreshScanner);
            if (status == RSMStatus.SUCCESS)
            {
                // On success those values are copied back onto the displayed entry. An attached
                // scale is given the same configuration name.
                scannerInDisplay.Scanner.ConfigName = refreshScanner.ConfigName;
                scannerInDisplay.Firmware = refreshScanner.Firmware;
                ((Scanner)scannerInDisplay).Plugin = refreshScanner.PlugIn;
                scannerInDisplay.Scanner.IsRSM2 = refreshScanner.IsRSM2;
                scannerInDisplay.ConfigurationName = refreshScanner.ConfigName;
                if (scannerInDisplay.Scanner.Scale != null)
                {
                    scannerInDisplay.Scanner.Scale.ConfigurationName = scannerInDisplay.ConfigurationName;
                }
            }
            else
            {
                /*When configs do not match or scanner has been reset*/
                if (scannerInDisplay.Scanner.ConfigName.Trim().Length > 0
                    && !scannerInDisplay.Scanner.ConfigName.EndsWith(" *"))
                {
                    // Marks a mismatch by adding " *" only once: "Retail" becomes "Retail *", and
                    // later failures leave "Retail *" as it is. A blank name gets no marker. The
                    // display name gets the same suffix, and any scale copies it.
                    scannerInDisplay.Scanner.ConfigName += " *";
                    scannerInDisplay.ConfigurationName += " *";
                    if (scannerInDisplay.Scanner.Scale != null)
                    {
                        scannerInDisplay.Scanner.Scale.ConfigurationName = scannerInDisplay.ConfigurationName;
                    }
                }
            }
        }

        /// <summary>
        /// Sets IsAllSimilar for all scanners in the dictionary: false when there are none, true
        /// when there is one. Otherwise the first scanner with an available plugin decides alone:
        /// every scanner's trimmed model, its own included, must be in that plugin's Models. If no
        /// scanner has an available plugin, the result is false.
        /// </summary>
        public void CheckforSimilarScanners()
        {
            if (this.scannerDictionary.Count == 0)
            {
                this.IsAllSimilar = false;
            }
            else if (this.scannerDictionary.Count == 1)
            {
                this.IsAllSimilar = true;
            }
            else
            {
                foreach (KeyValuePair<int, ScannerEx> s1 in this.scannerDictionary)
                {
                    if (s1.Value.Scanner.PlugIn.IsAvailable)
                    {
                        foreach (KeyValuePair<int, ScannerEx> s2 in this.scannerDictionary)
                        {
                            // Example: if the deciding plugin lists "M1" and "M2", a scanner whose
                            // model is "M2 " passes once trimmed, and one with model "M3" makes
                            // the result false at once.
                            if (!s1.Value.Scanner.PlugIn.Models.Contains((s2.Value.Model.Trim())))
                            {
                                this.IsAllSimilar = false;
                                return;
                            }
                        }
                        this.IsAllSimilar = true;
                        return;
                    }
                }
                this.IsAllSimilar = false;
            }
        }

        /// <summary>
        /// Same rule as the parameterless overload, but applied to the given list instead of the
        /// dictionary.
        /// </summary>
        public void CheckforSimilarScanners(ObservableCollection<ScannerEx> ScannerList)
        {
            if (ScannerList.Count == 0)
            {
                this.IsAllSimilar = false;
            }
            else if (ScannerList.Count == 1)
            {
                this.IsAllSimilar = true;
            }
            else
            {
                foreach (ScannerEx s1 in ScannerList)
                {
                    if (s1.Scanner.PlugIn.IsAvailable)
                    {
                        foreach (ScannerEx s2 in ScannerList)
                        {
                            if (!s1.Scanner.PlugIn.Models.Contains((s2.Model.Trim())))
                            {
                                this.IsAllSimilar = false;
                                return;
                            }
                        }
                        this.IsAllSimilar = true;
                        return;
                    }
                }
                this.IsAllSimilar = false;
            }
        }

        #endregion

        #region Cancellation

        /// <summary>
        /// Looks up the dictionary entry by the scanner's ID. It acts only if that entry is tied to
        /// a known job: the entry is flagged as cancel-clicked and CancelPending, and cancellation
        /// is requested with its UserState. If either lookup fails, nothing happens.
        /// </summary>
        public void CancelFirmwareUpdate(ScannerEx scanner)
        {
            ScannerEx Rootscanner = null;
            if (this.scannerDictionary.TryGetValue(((Scanner)scanner).ID, out Rootscanner))
            {
                if (this.jobList.ContainsKey(Rootscanner.DSLJobID))
                {
                    Rootscanner.IsCancelFWClicked = true;
                    Rootscanner.ScannerStatus = GlobalEnumerations.ScannerActivities.CancelPending;
                    this.rsmControl.CancelAsync(Rootscanner.UserState);
                }
            }
        }



        /// <summary>
        /// Passes the file name on. A null or empty name makes the shared check treat the request
        /// as a firmware download instead.
        /// </summary>
        public DSLScannerJob CheckScannerListAndCreateJobForConfigLoad(ObservableCollection<ScannerEx> scanners, string Filename)
        {
            return this.checkScannerListAndCreateJob(scanners,Filename);           
        }

        /// <summary>
        /// A null file name selects the firmware download path.
        /// </summary>
        public DSLScannerJob CheckScannerListAndCreateJobForFWDownload(ObservableCollection<ScannerEx> scanners)
        {
            return this.checkScannerListAndCreateJob(scanners, null);           
        }


        private DSLScannerJob checkScannerListAndCreateJob(ObservableCollection<ScannerEx> scanners, string filename)
        {
            bool isFwUpdate = false;
            if (string.IsNullOrEmpty(filename))
            {
                isFwUpdate = true;
            }

            // The job starts as Success. The first failing check sets IsError and ErrorType and
            // returns at once.
            DSLScannerJob job = new DSLScannerJob(GlobalEnumerations.DSLScannerJobErrorTypes.Success);
            job.TargetScannerList = scanners.ToList();

            // An empty selection fails with NoScannerExists before the lock is taken.
            if (job.TargetScannerList.Count == 0)
            {
                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.NoScannerExists;
                job.IsError = true;
                return job;
            }

            lock (this.lockObj)
            {
                // Scanners are checked in list order, and the first failure decides the error. A
                // scanner whose parent is missing from the dictionary fails if it is selected in
                // the data or stats view. A scanner whose parent is present fails if its root is
                // selected in either view. Either case reports ConnectionLost.
                foreach (ScannerEx scanner in job.TargetScannerList)
                {
                    if (!this.scannerDictionary.ContainsKey(scanner.ParentScannerID))
                    {
                        if (ApplicationManager.GetManager().IsSelectedInDataView(scanner) || ApplicationManager.GetManager().IsSelectedInStatsView(scanner))
                        {
                            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ConnectionLost;
                            job.IsError = true;
                            return job;
                        }
                    }
                    if (this.scannerDictionary.ContainsKey(scanner.ParentScannerID))
                    {
                        if (ApplicationManager.GetManager().IsSelectedInDataView(GetRootScanner(scanner)) || ApplicationManager.GetManager().IsSelectedInStatsView(GetRootScanner(scanner)))
                        {
                            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ConnectionLost;
                            job.IsError = true;
                            return job;
                        }
                    }

                    // A scanner fails as ScannerBusy if it is busy, its root is busy, or it is
                    // locked.
                    if (scanner.IsBusy || this.GetRootScanner(scanner).IsBusy || scanner.IsLock)
                    {
                        job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.ScannerBusy;
                        job.IsError = true;
                        return job;
                    }
                }
                // The specific check builds a new job, so the job built above is replaced. Its
                // target list is rebuilt from the same scanners.
                if (isFwUpdate)
                {
                    job = this.checkForFWDownload(scanners);
                }
                else
                {
                    job = this.checkForConfigDownload(scanners, filename, false);
                }
                // Only jobs with no error are kept in swapJob. A SelectedScannerLock result counts
                // as an error here, so it is not kept, even though checkForConfigDownload has
                // already stamped and locked its scanners.
                if(!job.IsError)
                {
                    this.swapJob = job;
                }                
                return job;
            }
        }

        /// <summary>
        /// Decides which scanner's configuration to read. The job starts on the given scanner
        /// object, so setting SecondaryScanner also changes that object.
        /// </summary>
        public DSLScannerJob GetConfiguration(RSMScanner Scanner)
        {
            DSLScannerJob job = new DSLScannerJob(GlobalEnumerations.DSLScannerJobErrorTypes.Success);
            job.RSMScannerObject = Scanner;

            // For a scanner in a cradle, its siblings are the entries sharing its ParentScannerID,
            // itself included if listed. They must pass CheckforSimilarity. The cradle entry is
            // then attached as SecondaryScanner. If no cradle entry exists, the result is
            // InternalError; if the siblings differ, it is DifferentCradleScanner.
            if (Scanner.BluetoothState == (int)GlobalEnumerations.BluetoothStates.DSLChildConnected)
            {
                List<ScannerEx> selectedCradles = (from s in this.scannerDictionary.Values
                                                   where s.ParentScannerID == Scanner.ParentScannerID
                                                   select s).ToList();

                if (this.CheckforSimilarity(selectedCradles))
                {
                    if (this.scannerDictionary.ContainsKey(Scanner.ParentScannerID))
                    {
                        job.RSMScannerObject.SecondaryScanner = this.scannerDictionary[Scanner.ParentScannerID].Scanner;
                    }
                    else
                    {
                        job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.InternalError;
                        job.IsError = true;
                        return job;
                    }
                }
                else
                {
                    job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.DifferentCradleScanner;
                    job.IsError = true;
                    return job;
                }
            }
            else if (Scanner.BluetoothState == (int)GlobalEnumerations.BluetoothStates.DSLParentConnected)
            {
                // For a cradle, count the entries that name it as parent: zero gives
                // NoScannerInCradle. More than one is an error either way, and similarity only
                // picks which error is reported.
                if (this.scannerDictionary.Count(s => s.Value.ParentScannerID == Scanner.Id) == 0)
                {
                    job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.NoScannerInCradle;
                    job.IsError = true;
                    return job;
                }

                if (this.scannerDictionary.Count(s => s.Value.ParentScannerID == Scanner.Id) > 1)
                {
                    List<ScannerEx> selectedCradles = (from s in this.scannerDictionary.Values
                                                       where s.ParentScannerID == Scanner.Id
                                                       select s).ToList();

                    if (this.CheckforSimilarity(selectedCradles))
                    {
                        job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.MultipleScannersZeroSelected;
                        job.IsError = true;
                        return job;
                    }
                    else
                    {
                        job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.MultipleDifferentScanners;
                        job.IsError = true;
                        return job;
                    }
                }
                // With exactly one child, the job switches to that child's scanner and keeps the
                // cradle as SecondaryScanner. The cradle's plugin replaces the child's when the
                // cradle's plugin is available.
                job.RSMScannerObject = this.scannerDictionary.Values.First(s => s.ParentScannerID == Scanner.Id).Scanner;
                job.RSMScannerObject.SecondaryScanner = Scanner;

                if(job.RSMScannerObject.SecondaryScanner != null)
                {
                    if(job.RSMScannerObject.SecondaryScanner.PlugIn.IsAvailable)
                    {
                        job.RSMScannerObject.PlugIn = job.RSMScannerObject.SecondaryScanner.PlugIn;
                    }
                }                
            }

            // Without an available plugin, a usable latest plugin gives LatestPlugInAvailable with
            // IsError false. Callers must read ErrorType as well as IsError. Otherwise the result
            // is InvalidScannerImage.
            if (!job.RSMScannerObject.PlugIn.IsAvailable)
            {
                if (job.RSMScannerObject.LatestPlugIn.IsAvailable)
                {
                    job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.LatestPlugInAvailable;
                    job.IsError = false;
                    return job;
                }

                job.IsError = true;
                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.InvalidScannerImage;
                return job;
            }


            job.IsError = false;
            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.Success;
            return job;
        }

        /// <summary>
        /// Compares every pair, each scanner against itself too. A scanner whose plugin has a null
        /// or empty Models list places no limit. Any exception, such as a null plugin or model,
        /// returns false. An empty list returns true.
        /// </summary>
        private bool CheckforSimilarity(List<ScannerEx> scanners)
        {
            try
            {
                foreach (ScannerEx s1 in scanners)
                {
                    foreach (ScannerEx s2 in scanners)
                    {
                        if (s1.Scanner.PlugIn.Models != null && s1.Scanner.PlugIn.Models.Count > 0 && !s1.Scanner.PlugIn.Models.Contains(s2.Model.Trim()))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the file before the targets, in this order: it must exist (IOError), pass
        /// IsValidFile as a configuration (InvalidConfigfile), load into a Scanner object
        /// (InternalError if null), and be neither corrupted (UnsupportedType) nor empty
        /// (EmptyConfig).
        /// </summary>
        private DSLScannerJob checkForConfigDownload(ObservableCollection<ScannerEx> scanners, string filename, bool hotswapMode)
        {
            DSLScannerJob job = new DSLScannerJob(GlobalEnumerations.DSLScannerJobErrorTypes.Success);
            job.TargetScannerList = scanners.ToList();

            if (!File.Exists(filename))
            {
                job.IsError = true;
                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.IOError;
                return job;
            }

            if (this.AppManager.IsValidFile(filename, MeltaLor.GlobalEnumerations.FileTypes.Configuration) != GlobalEnumerations.IOReturnCodes.FileRead)
            {
                job.IsError = true;
                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.InvalidConfigfile;
                return job;
            }

            Scanner scannerObj = this.AppManager.GetScanner(filename, true, true);
            if (scannerObj == null)
            {
                job.IsError = true;
                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.InternalError;
                return job;
            }

            if (scannerObj.State == GlobalEnumerations.ScannerObjectStates.CorruptedFile)
            {
                job.IsError = true;
                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.UnsupportedType;
                return job;
            }

            if (scannerObj.State == GlobalEnumerations.ScannerObjectStates.EmptyConfigration)
            {
                job.IsError = true;
                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.EmptyConfig;
                return job;
            }

            // Each target is checked against the loaded configuration: AbsolutelyIncompatible
            // fails with IncompatibleConfig. PartiallyCompatible goes on to the ADF and MDF
            // checks. Any other result passes without further checks.
            foreach (ScannerEx scannerEx in job.TargetScannerList)
            {
                if (this.AppManager.RSMScannerCompatibility(scannerEx.Scanner, scannerObj) == GlobalEnumerations.ConfigurationCompatibilities.AbsolutelyIncompatible)
                {
                    job.IsError = true;
                    job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.IncompatibleConfig;
                    return job;
                }
                if (this.AppManager.RSMScannerCompatibility(scannerEx.Scanner, scannerObj) == GlobalEnumerations.ConfigurationCompatibilities.PartiallyCompatible)
                {
                    if (scannerObj.IsADFSupported)
                    {
                        // The ADF version check runs only when the firmware comparison reports
                        // InvalidFirmware against the configuration's plugin firmware.
                        if (this.AppManager.CompareFirmware(scannerEx.Scanner.Firmware, scannerObj.Plugin.Firmware) == GlobalEnumerations.FirmwareCompareReturnCodes.InvalidFirmware)
                        {
                            // The loaded configuration object is shared by all targets. If its ID
                            // is 0, the first target that reaches this point gives it its Id, and
                            // later targets leave it unchanged.
                            if (scannerObj.ID == 0)
                            {
                                scannerObj.ID = scannerEx.Scanner.Id;
                            }
                            if (ApplicationManager.GetManager().IsAdfVersionMismatched(scannerObj))
                            {
                                job.IsError = true;
                                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.IncompatibleADF;
                                return job;
                            }
                        }
                    }
                    if (scannerObj.IsMDFSupported)
                    {
                        // The MDF check runs only when multicode is programmed.
                        if (IsMulticodeProgrammed(scannerObj))
                        {
                            GlobalEnumerations.FirmwareCompareReturnCodes mdfFWComparison;
                            if (scannerObj.PluginState != GlobalEnumerations.PluginStates.Incompatible)
                            {
                                // Reads the file again. When the plugin is not Incompatible and
                                // the data has a PluginFW entry, firmware is compared against that
                                // entry; otherwise against the plugin firmware. InvalidFirmware
                                // gives IncompatibleMDF.
                                Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> incompatMdfInfo = ApplicationManager.GetManager().GetIncompatibleMDFData(filename);

                                if (incompatMdfInfo.ContainsKey(GlobalEnumerations.IncompatibleMDFInfo.PluginFW))
                                {
                                    mdfFWComparison = this.AppManager.CompareFirmware(scannerEx.Scanner.Firmware, incompatMdfInfo[GlobalEnumerations.IncompatibleMDFInfo.PluginFW]);
                                }
                                else
                                {
                                    mdfFWComparison = this.AppManager.CompareFirmware(scannerEx.Scanner.Firmware, scannerObj.Plugin.Firmware);
                                }
                            }
                            else
                            {
                                mdfFWComparison = this.AppManager.CompareFirmware(scannerEx.Scanner.Firmware, scannerObj.Plugin.Firmware);
                            }

                            if (mdfFWComparison == GlobalEnumerations.FirmwareCompareReturnCodes.InvalidFirmware)
                            {
                                job.IsError = true;
                                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.IncompatibleMDF;
                                return job;
                            }
                        }
                    }
                }
            }

            // selectedCradles holds targets that are DSLParentConnected. wholeCradles holds
            // targets that are DSLChildConnected.
            List<ScannerEx> selectedCradles = job.TargetScannerList.Where(s => s.Scanner.BluetoothState == (int)GlobalEnumerations.BluetoothStates.DSLParentConnected).ToList();
            List<ScannerEx> wholeCradles = job.TargetScannerList.Where(s => s.Scanner.BluetoothState == (int)GlobalEnumerations.BluetoothStates.DSLChildConnected).ToList();

            // In hotswap mode every cradle check is skipped; the shared check in this file always
            // passes false.
            if (!hotswapMode)
            {
                if (selectedCradles.Count > 0 || wholeCradles.Count > 0)
                {
                    foreach (ScannerEx scanner in selectedCradles)
                    {
                        // A selected cradle with no children fails. Otherwise each child must be
                        // compatible. Example: with 3 children of which 2 are compatible, the
                        // error is CradleHavingBothIncompatibleConfig. With a single incompatible
                        // child, or with no compatible child at all, it is IncompatibleConfig.
                        List<ScannerEx> childScanners = this.GetChildScanners(scanner);
                        if (childScanners.Count == 0)
                        {
                            job.IsError = true;
                            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.SelectedScannerInCradleMissing;
                            return job;
                        }
                        int compatibleCount = childScanners.Count(s => this.AppManager.RSMScannerCompatibility(s.Scanner, scannerObj) != GlobalEnumerations.ConfigurationCompatibilities.AbsolutelyIncompatible);

                        if (compatibleCount < childScanners.Count)
                        {
                            if (childScanners.Count > 1 && compatibleCount > 0)
                            {
                                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.CradleHavingBothIncompatibleConfig;
                            }
                            else
                            {
                                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.IncompatibleConfig;
                            }

                            job.IsError = true;
                            return job;
                        }
                    }

                    // For a selected child whose cradle is known, any sibling that was not
                    // selected is checked with the same ADF and MDF rules. An absolutely
                    // incompatible sibling gives CradleHavingBothIncompatibleConfig.
                    foreach (ScannerEx btScanner in wholeCradles)
                    {
                        if (this.scannerDictionary.ContainsKey(btScanner.ParentScannerID))
                        {
                            List<ScannerEx> childOfWholeCradles = this.GetChildScanners(this.scannerDictionary[btScanner.ParentScannerID]);
                            if (childOfWholeCradles.Count > 1)
                            {
                                foreach (ScannerEx s in childOfWholeCradles)
                                {
                                    if (!wholeCradles.Contains(s))
                                    {
                                        if (this.AppManager.RSMScannerCompatibility(s.Scanner, scannerObj) == GlobalEnumerations.ConfigurationCompatibilities.AbsolutelyIncompatible)
                                        {
                                            job.IsError = true;
                                            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.CradleHavingBothIncompatibleConfig;
                                            return job;
                                        }
                                        if (this.AppManager.RSMScannerCompatibility(s.Scanner, scannerObj) == GlobalEnumerations.ConfigurationCompatibilities.PartiallyCompatible)
                                        {
                                            if (scannerObj.IsADFSupported)
                                            {
                                                if (this.AppManager.CompareFirmware(s.Scanner.Firmware, scannerObj.Plugin.Firmware) == GlobalEnumerations.FirmwareCompareReturnCodes.InvalidFirmware)
                                                {
                                                    if (scannerObj.ID == 0)
                                                    {
                                                        scannerObj.ID = s.Scanner.Id;
                                                    }

                                                    if (ApplicationManager.GetManager().IsAdfVersionMismatched(scannerObj))
                                                    {
                                                        job.IsError = true;
                                                        job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.IncompatibleADF;
                                                        return job;
                                                    }
                                                }
                                            }
                                            if (scannerObj.IsMDFSupported)
                                            {
                                                if (IsMulticodeProgrammed(scannerObj))
                                                {
                                                        GlobalEnumerations.FirmwareCompareReturnCodes mdfFWComparison;
                                                        if (scannerObj.PluginState != GlobalEnumerations.PluginStates.Incompatible)
                                                        {
                                                            Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> incompatMdfInfo = ApplicationManager.GetManager().GetIncompatibleMDFData(filename);

                                                            if (incompatMdfInfo.ContainsKey(GlobalEnumerations.IncompatibleMDFInfo.PluginFW))
                                                            {
                                                                mdfFWComparison = this.AppManager.CompareFirmware(s.Scanner.Firmware, incompatMdfInfo[GlobalEnumerations.IncompatibleMDFInfo.PluginFW]);
                                                            }
                                                            else
                                                            {
                                                                mdfFWComparison = this.AppManager.CompareFirmware(s.Scanner.Firmware, scannerObj.Plugin.Firmware);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            mdfFWComparison = this.AppManager.CompareFirmware(s.Scanner.Firmware, scannerObj.Plugin.Firmware);
                                                        }

                                                    if (mdfFWComparison == GlobalEnumerations.FirmwareCompareReturnCodes.InvalidFirmware)
                                                    {
                                                        job.IsError = true;
                                                        job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.IncompatibleMDF;
                                                        return job;
                                                    }
                                                }
                                            }
                                        }
                                        // Each unselected sibling that passes flags the job and
                                        // adds the cradle once. Example: cradle P holding A, B and
                                        // C with only A selected adds P twice, once for B and once
                                        // for C.
                                        job.SomeBTScannersSelected = true;
                                        job.PartialSelectedCradles.Add(this.scannerDictionary[btScanner.ParentScannerID]);
                                    }
                                }
                            }

                            // When the selected child is the only one in its cradle, the cradle
                            // entry is put at the front of the targets.
                            if (childOfWholeCradles.Count == 1)
                            {
                                job.TargetScannerList.Insert(0, this.scannerDictionary[btScanner.ParentScannerID]);
                            }
                        }
                    }
                }
            }

            // Every target, including any cradle added above, gets the job id and a tree lock.
            // This happens before the final result is set, so it also happens when that result is
            // SelectedScannerLock.
            foreach (ScannerEx scanner in job.TargetScannerList)
            {
                scanner.DSLJobID = job.ID;
                this.lockScannerTreeForScanner(scanner.Scanner);
            }
            job.IsError = false;
            job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.Success;
            // A partly selected cradle is reported as an error, yet the job still carries the
            // configuration object and file name set below.
            if (job.SomeBTScannersSelected)
            {
                job.IsError = true;
                job.ErrorType = GlobalEnumerations.DSLScannerJobErrorTypes.SelectedScannerLock;
            }

            job.ScannerObject = scannerObj;
            job.ConfigFilename = filename;
            // Cradles that were added count too: one lone child plus its cradle gives 2, so the
            // flag is true.
            job.IsMultipleScanners = 
                
                job.TargetScannerList.Count > 1;
            return job;
        }

        /// <summary>
        /// True only when raw parameter "834" exists and its current value text does not start with
        /// "0x00 ". A null object or a missing parameter gives false.
        /// </summary>
        private bool IsMulticodeProgrammed(Scanner scnObj)
        {
            if(scnObj != null && scnObj.RawParameterDictionary.ContainsKey("834"))
            {
                if (scnObj.RawParameterDictionary["834"].CurrentValue.Value.StartsWith("0x00 "))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        #region Get Inventory Data

        /// <summary>
        /// Each call sets the session end time to now and stores the current error count as text
        /// before returning ActivityData.
        /// </summary>
        public ReportConfigData GetActivityData()
        {
            this.ActivityData.SessionEndDate = DateTime.Now;
            this.ActivityData.Errors = this.ErrorCount.ToString();
            return this.ActivityData;
        }

        /// <summary>
        /// Iterates a ToList snapshot of the dictionary values. Each clone gets the scanner's
        /// timestamp formatted day/month-abbreviation/year hours:minutes and the localized
        /// Connected status. The total equals the number of items added.
        /// </summary>
        public ReportConfigData GetOnlineInventoryData()
        {
            ReportConfigData configData = new ReportConfigData();
            foreach (ScannerEx scanner in this.scannerDictionary.Values.ToList())
            {
                RSMScanner rsmScanner = scanner.Scanner.Clone();
                rsmScanner.TimeStamp = scanner.TimeStamp.ToString("dd/MMM/yyyy HH:mm");
                rsmScanner.Status = DorriLiaRes.Connected;
                configData.ReportScanItem.Add(rsmScanner);
            }
            configData.ScannerTotal = configData.ReportScanItem.Count;
            return configData;
        }

        /// <summary>
        /// Each offline tree item is treated as a ScannerEx. Its status is the literal
        /// "Disconnected" rather than a resource string.
        /// </summary>
        public ReportConfigData GetOfflineInventoryData()
        {
            ReportConfigData configData = new ReportConfigData();
            foreach (OfflineCascadedModel scanner in this.OfflineScannerTree.ToList())
            {
                RSMScanner rsmScanner = (scanner.Item as ScannerEx).Scanner.Clone();
                rsmScanner.TimeStamp = (scanner.Item as ScannerEx).TimeStamp.ToString("dd/MMM/yyyy HH:mm");
                rsmScanner.Status = "Disconnected";
                configData.ReportScanItem.Add(rsmScanner);
            }
            configData.ScannerTotal = configData.ReportScanItem.Count;
            return configData;
        }

        /// <summary>
        /// Connected scanners come first and disconnected ones after, formatted as in the two
        /// methods above. The total covers both groups.
        /// </summary>
        public ReportConfigData GetAllInventoryData()
        {
            ReportConfigData configData = new ReportConfigData();
            foreach (ScannerEx scanner in this.scannerDictionary.Values.ToList())
            {
                RSMScanner rsmScanner = scanner.Scanner.Clone();
                rsmScanner.TimeStamp = scanner.TimeStamp.ToString("dd/MMM/yyyy HH:mm");
                rsmScanner.Status = DorriLiaRes.Connected;
                configData.ReportScanItem.Add(rsmScanner);
            }

            foreach (OfflineCascadedModel scanner in this.OfflineScannerTree.ToList())
            {
                RSMScanner rsmScanner = (scanner.Item as ScannerEx).Scanner.Clone();
                rsmScanner.TimeStamp = (scanner.Item as ScannerEx).TimeStamp.ToString("dd/MMM/yyyy HH:mm");
                rsmScanner.Status = "Disconnected";
                configData.ReportScanItem.Add(rsmScanner);
            }
            configData.ScannerTotal = configData.ReportScanItem.Count;
            return configData;
        }
        #endregion

        #endregion
    }
}
