/*
 * Wraps a singleton scanner communication manager and exposes synchronous calls plus thread-based
 * asynchronous operations for discovery, configuration, firmware download and activation,
 * host-mode switching and scale weight reads. Each asynchronous operation stores an
 * RSMAsyncCallData entry, keyed by the caller's userState, in a shared collection. The manager's
 * progress callbacks queue their event arguments on that entry and signal its
 * ProgressEventNotifier, while RSMCommMethodCompleted stores the completion argument and signals
 * both notifiers. A worker thread drains the queue, translates manager results into RSMStatus
 * values and this class's own events, then removes the entry. Static fields shared by every thread
 * track manually switched scanners, the single auto-image scanner and scanners with a firmware
 * download running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Media.Imaging;
using System.Xml;

using VeltaVan;
using NGScannerCommunication.Properties;
using NGHIDListener;
using MeltaLor;
using NGVendor;

using Logger = NGScannerCommunication.Logger;
using Scanner = VeltaVan.Scanner;

namespace NGScannerCommunication
{
    /// <summary>
    ///
    /// </summary>
    public class RSMControl
    {
        #region Instance-Level Constants

        /// <summary>
        /// Progress value at which every worker loop treats an operation as finished; the local
        /// scanner and model queries also report it as the percentage of their single progress
        /// event.
        /// </summary>
        private const int COMPLETED_PERCENTAGE = 100;
        /// <summary>
        /// Milliseconds, 60 s, that ConfigureScanners waits for each progress signal, and then
        /// again for the completion signal, before it gives up and reports a timeout.
        /// </summary>
        private const int CONFIG_WAIT_TIME = 60000;
        /// <summary>
        /// Batch delay used when the delay text read from the configuration file is present but
        /// cannot be parsed as an integer; an empty delay already leaves the value at 0.
        /// </summary>
        private const int DEFAULT_ATTR_BATCH_DELAY = 0;
        /// <summary>
        /// Batch size used when the scanner's plug-in gives 0 and the configuration file's text is
        /// empty or not an integer.
        /// </summary>
        private const int DEFAULT_ATTR_BATCH_SIZE = 5;

        /// <summary>
        /// Attribute lists sent by SwitchParameterScannerbility; the enable and disable variants
        /// differ only in the value True or False written to attribute 236.
        /// </summary>
        private const string DISABLE_PARAMETER_SCANNING = "<attrib_list><attribute><id>236</id><datatype>F</datatype><value>False</value></attribute></attrib_list>";
        /// <summary>
        /// Sent by DisablePrivilegeMode, and only when ExitPrivilegeModeAfterProgramming is true;
        /// it writes value 0 to attribute 20010 without persisting it.
        /// </summary>
        private const string DISABLE_PRIVILEDGE_MODE = @"<attrib_list><attribute><id>20010</id><datatype>B</datatype><value>0</value></attribute></attrib_list>";
        private const string ENABLE_PARAMETER_SCANNING = "<attrib_list><attribute><id>236</id><datatype>F</datatype><value>True</value></attribute></attrib_list>";
        /// <summary>
        /// Sent by EnablePrivilegeMode before attribute reads, configuration queries and
        /// configuration writes; one list writes attribute 20010 twice, first with value 1 and then
        /// with value 2.
        /// </summary>
        private const string ENABLE_PRIVILEDGE_MODE = @"<attrib_list><attribute><id>20010</id><datatype>B</datatype><value>1</value></attribute><attribute><id>20010</id><datatype>B</datatype><value>2</value></attribute></attrib_list>";
        /// <summary>
        /// Milliseconds, 5 minutes, that UpdateFirmware waits for the completion signal; on timeout
        /// it aborts the download and reports FirmwareUpdateFailure.
        /// </summary>
        private const int FWUP_COMP_EVENT_WAIT_TIME = 300000;
        /// <summary>
        /// Milliseconds, 3 minutes, allowed between two firmware progress signals; when exceeded
        /// the progress loop stops and the completion wait decides the result.
        /// </summary>
        private const int FWUP_PROG_WAIT_TIME = 180000;

        /// <summary>
        /// Loopback address text; a scanner whose HostIPAddress prints as exactly this string gets
        /// firmware from the caller's path, every other host gets a copy of the file on its c$
        /// share first.
        /// </summary>
        private const string LOCALHOST = "127.0.0.1";
        private const string LOGING_REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Debug\NGScannerCommunication.dll";

        /// <summary>
        /// Operation labels written in the last column of the attached-scanner CSV log by
        /// LogAllScanners; operationFirmware is also used as the dictionary key for firmware in
        /// CreateRSMScanner's child and parent scanner maps.
        /// </summary>
        private const string operationAssetInfo = @"asset info";
        private const string operationCombination = @"comb";
        private const string operationConfig = @"config";
        private const string operationFirmware = @"firmware";
        private const string operationNon = @"non";

        /// <summary>
        /// Folder created on a remote host's c$ share; the same name builds the path, as seen from
        /// that host's own C drive, that UpdateFirmware passes to the manager.
        /// </summary>
        private const string REMOTE_FIRMWARE_DIR = "symbscnrfw";

        /// <summary>
        /// Host-mode strings exchanged with the manager; CreateRSMScanner maps them to
        /// ScannerCommunicationMode values, while SwitchHostMode and CreateCommRSMScanner map modes
        /// back to them.
        /// </summary>
        private const string SCANNER_HIDKB = "USBHIDKB";
        private const string SCANNER_IBMOPOS = "USBIBMHID";
        private const string SCANNER_IBMTT = "USBIBMTT";
        private const string SCANNER_SNAPI = "SNAPI";
        private const string SCANNER_USB_OPOS = "USBOPOS";

        /// <summary>
        /// Element names ReadConfigurationData looks for in a configuration file; attrib_list is
        /// read as outer XML, the batch and list elements as plain text.
        /// </summary>
        private const string TAG_NAME_ATTRIBUTE_LIST = "attrib_list";
        private const string TAG_NAME_ATTR_BATCH_DELAY = "rsm-attribute-batch-delay";
        private const string TAG_NAME_ATTR_BATCH_SIZE = "rsm-attribute-batch-size";
        private const string TAG_NAME_ATTR_EXCEPTION_LIST = "rsm-attribute-exception-list";
        private const string TAG_NAME_ATTR_EXCLUTION_LIST = "rsm-attribute-exclusion-list";

        /// <summary>
        /// Milliseconds, 3 s, that Cleanup waits for host unregistration; it continues after the
        /// wait whether or not the completion arrived.
        /// </summary>
        private const int UNREGISTER_WAIT_TIME = 3000;

        #endregion

        #region Instance-Level Fields

        /// <summary>
        /// Singleton created once by Instance under syncLock; static workers and static event
        /// handlers raise events through it, so Instance must have run before any of them.
        /// </summary>
        private static RSMControl instance;
        /// <summary>
        /// Id of the one scanner kept in auto-image SNAPI mode, or 0 for none; the barcode and
        /// notification handlers return this scanner to image mode after each read or notification.
        /// </summary>
        private static int autoImageScannerID = 0;
        /// <summary>
        /// Shared store of per-operation call data, looked up by userState both by worker threads
        /// and by the manager's callbacks on other threads.
        /// </summary>
        private static RSMAsyncCallDataCollection callDataCollection = RSMAsyncCallDataCollection.Instance();

        /// <summary>
        /// Property key whose value, when present, is passed as the combined firmware revision to
        /// every plug-in lookup in CreateRSMScanner.
        /// </summary>
        private static string COMB_FW_VERSION = "CombinedFirmwareVersion";

        /// <summary>
        /// Keys built by ScnrId for scanners with a firmware download running; UpdateFirmware adds
        /// and removes them, ConfigureScanners refuses to run for them, and found, lost and barcode
        /// events remove them.
        /// </summary>
        private static List<string> fwupScnrList = new List<string>();
        /// <summary>
        /// Hosts registered so far, shared by all threads; IsRegistered consults it so RegisterHost
        /// skips hosts already registered.
        /// </summary>
        private static RSMHostCollection hosts = RSMHostCollection.Instance();
        /// <summary>
        /// HID keyboard listener started when a manually switched scanner appears in keyboard-wedge
        /// mode; its reads reach subscribers through KbDataData.
        /// </summary>
        private static HIDListener Listener = HIDListener.Instance();
        private static Logger logger = Logger.Instance();
        /// <summary>
        /// Scanners the user switched by hand, keyed by Id; the same Ids are kept on the manager's
        /// AutoSwitchExceptionScannerIDList, and the stored objects stand in for scanners that
        /// later report an empty serial number.
        /// </summary>
        private static Dictionary<int, RSMScanner> manuallySwitchedScanners = new Dictionary<int, RSMScanner>();
        /// <summary>
        /// Maps mode names to the manager's host-mode strings; the SNAPI data and SNAPI image
        /// entries both give the same SNAPI string.
        /// </summary>
        private static readonly Dictionary<string, string> modeSynapseMap = new Dictionary<string, string>
        {
            {"DATA_USB_HID", SCANNER_HIDKB},
            {"DATA_USB_OPOS", SCANNER_IBMOPOS},
            {"DATA_USB_SNAPI", SCANNER_SNAPI},
            {"IMAGE_USB_SNAPI", SCANNER_SNAPI}
        };

        /// <summary>
        /// Property keys CreateRSMScanner reads to build an RSMScale; the serial and model keys
        /// must both exist, while firmware and manufacture date fall back to empty text.
        /// </summary>
        private static  string SCALE_MODEL_NUMBER = "ScaleModelNumber";
        private static string SCALE_SERIAL_NUMBER = "ScaleSerialNumber";
        private static string SCALE_FIRMWARE = "ScaleFirmware";
        private static string SCALE_DATE_OF_MANUFACTURER = "ScaleDateOfManufacture";

        /// <summary>
        /// Shared manager behind every call; Cleanup sets it to null and nothing here creates it
        /// again, so no method that uses it may run after Cleanup.
        /// </summary>
        private static RsmCommunicationManager rsmCommMgr = RsmCommunicationManager.Instance();
        /// <summary>
        /// Lock taken by Instance while creating the singleton and replacing scannerDataProvider.
        /// </summary>
        private static object syncLock = new object();

        /// <summary>
        /// Delegates are created once in the constructor so the same instances can be attached to
        /// manager events per operation and later detached with -=, which removes only an equal
        /// delegate.
        /// </summary>
        private VeltaVan.RsmProgressChangedEventHandler activateNewFirmwareProgressEventDelegate;
        private VeltaVan.BarcodeDataEventHandler barcodeDataEventDelegate;
        private VeltaVan.DiscoverScannersProgressChangedEventHandler discoveryProgressEventDelegate;
        private VeltaVan.RsmProgressChangedEventHandler getConfigurationsProgressEventDelegate;
        /// <summary>
        /// CSV writer for the attached-scanner log, opened lazily by LogAllScanners and kept open
        /// until the finalizer closes it.
        /// </summary>
        private StreamWriter logWriter;
        private AsyncCompletedEventHandler methodCompletedEventDelegate  ;
        private VeltaVan.RegisterHostsProgressChangedEventHandler registerHostsProgressEventDelegate;
        private VeltaVan.ScannerDiscoveryEventHandler scannerFoundEventDelegate;
        private VeltaVan.ScannerDiscoveryEventHandler scannerLostEventDelegate;
        private VeltaVan.RsmProgressChangedEventHandler storeConfigurationProgressEventDelegate;
        private VeltaVan.UpdateFirmwareProgressChangedEventHandler updateFirmwareProgressEventDelegate;
        private VeltaVan.ScannerNotificationEventHandler scannerNotificationEventDelegate;
        /// <summary>
        /// Scanner currently chosen in the data view; the DataViewSelectedScanner setter keeps it
        /// on the manual-switch map and the manager's exception list.
        /// </summary>
        private RSMScanner dataViewSelectedScanner;
        /// <summary>
        /// True by default; together with core availability it selects direct core calls instead of
        /// host registration and discovery.
        /// </summary>
        private bool directCoreScannerAccess;
        /// <summary>
        /// When true, EnablePrivilegeMode sends the enable list before programming; the constructor
        /// sets it to true.
        /// </summary>
        private bool enterPrivilegeModeWhenProgramming;
        /// <summary>
        /// When true, DisablePrivilegeMode sends the disable list; the constructor sets it to
        /// false.
        /// </summary>
        private bool exitPrivilegeModeAfterProgramming;
        /// <summary>
        /// When true, SwitchParameterScannerbility writes the parameter scanning attribute; the
        /// constructor sets it to false.
        /// </summary>
        private bool parameterScanningBlockedWhenProgramming;
        /// <summary>
        /// Static so the static workers can reach it; every Instance call replaces it, so the
        /// provider from the latest call serves all operations.
        /// </summary>
        private static IScannerDataProvider scannerDataProvider;
        /// <summary>
        /// Set through SetBackgroundPluginDownloadStatus; while true, GetLocalScanners does not
        /// raise DownloadExactMatchingPlugin.
        /// </summary>
        private bool isBackgroundPluginDownloadInProgress;
        /// <summary>
        /// Parsed loopback address used to register and discover the local host when direct core
        /// access is off.
        /// </summary>
        private readonly IPAddress localhost = IPAddress.Parse(LOCALHOST);
        
        #endregion

        #region Constructors

        /// <summary>
        ///
        /// </summary>
        private RSMControl()
        {
            // Builds every manager delegate once; the activation, configuration, store and
            // host-registration delegates are attached by the workers for one operation and
            // detached afterwards.
            registerHostsProgressEventDelegate = new VeltaVan.RegisterHostsProgressChangedEventHandler(RSMCommRegisterHostsProgressChanged);
            methodCompletedEventDelegate = new AsyncCompletedEventHandler(RSMCommMethodCompleted);
            scannerFoundEventDelegate = new VeltaVan.ScannerDiscoveryEventHandler(RSMCommScannerFoundEventOccurred);
            scannerLostEventDelegate = new VeltaVan.ScannerDiscoveryEventHandler(RSMCommScannerLostEventOccurred);
            discoveryProgressEventDelegate = new VeltaVan.DiscoverScannersProgressChangedEventHandler(RSMCommDiscoverScannersProgressChanged);
            getConfigurationsProgressEventDelegate = new VeltaVan.RsmProgressChangedEventHandler(RSMCommGetConfigurationsProgressChanged);
            storeConfigurationProgressEventDelegate = new VeltaVan.RsmProgressChangedEventHandler(RSMCommStoreAttributesProgressChanged);
            updateFirmwareProgressEventDelegate = new VeltaVan.UpdateFirmwareProgressChangedEventHandler(RSMCommUpdateFirmwareProgressChanged);
            activateNewFirmwareProgressEventDelegate = new VeltaVan.RsmProgressChangedEventHandler(RSMCommActivateNewFirmwareProgressChanged);
            barcodeDataEventDelegate = new VeltaVan.BarcodeDataEventHandler(RSMCommBarcodeDataEvent);
            this.scannerNotificationEventDelegate = new VeltaVan.ScannerNotificationEventHandler(RSMCommScannerNotificationChanged);
            // Defaults: parameter scanning is left alone, privilege mode is entered before
            // programming and not left afterwards, and direct core access is on.
            this.parameterScanningBlockedWhenProgramming = false;
            enterPrivilegeModeWhenProgramming = true;
            this.exitPrivilegeModeAfterProgramming = false;
            directCoreScannerAccess = true;

            // Found, lost, barcode, firmware, discovery and notification events stay attached for
            // the life of the singleton; methodCompletedEventDelegate is already on
            // UpdateFirmwareCompleted and DiscoverScannersCompleted, so attaching it there again
            // would run RSMCommMethodCompleted twice per completion.
            rsmCommMgr.ScannerFound += scannerFoundEventDelegate;
            rsmCommMgr.ScannerLost += scannerLostEventDelegate;
            rsmCommMgr.BarcodeDataEvent += barcodeDataEventDelegate;

            rsmCommMgr.UpdateFirmwareProgressChanged += updateFirmwareProgressEventDelegate;
            rsmCommMgr.UpdateFirmwareCompleted += methodCompletedEventDelegate;

            rsmCommMgr.DiscoverScannersProgressChanged += discoveryProgressEventDelegate;
            rsmCommMgr.DiscoverScannersCompleted += methodCompletedEventDelegate;
            rsmCommMgr.ScannerNotificationEventOccured += this.scannerNotificationEventDelegate;
        }
        #endregion

        #region Destructors
        /// <summary>
        ///
        /// </summary>
        ~RSMControl()
        {
            // Closes the CSV log writer when the singleton is collected; every exception is
            // ignored, since an exception escaping a finalizer ends the process.
            if (logWriter != null)
            {
                try
                {
                    logWriter.Flush();
                    logWriter.Close();
                    logWriter.Dispose();
                }
                catch
                {
                }
            }
        }
        #endregion

        #region Public Events
        /// <summary>
        ///
        /// </summary>
        public event ActivateNewFirmwareProgressChangedEventHandler ActivateNewFirmwareProgressChanged;

        /// <summary>
        ///
        /// </summary>
        public event RSMAsyncCompletedEventHandler ActivateNewFirmwareCompleted;

        /// <summary>
        ///
        /// </summary>
        public event RSMAsyncCompletedEventHandler ConfigureScannersCompleted;

        /// <summary>
        ///
        /// </summary>
        public event ConfigureScannersProgressChangedEventHandler ConfigureScannersProgressChanged;

        /// <summary>
        ///
        /// </summary>
        public event RSMAsyncCompletedEventHandler GetLocalScannerModelsCompleted;

        /// <summary>
        ///
        /// </summary>
        public event GetScannerModelsProgressChangedEventHandler GetLocalScannerModelsProgressChanged;

        /// <summary>
        ///
        /// </summary>
        public event RSMAsyncCompletedEventHandler GetLocalScannersCompleted;

        /// <summary>
        ///
        /// </summary>
        public event GetScannersProgressChangedEventHandler GetLocalScannersProgressChanged;

        /// <summary>
        ///
        /// </summary>
        public event RSMAsyncCompletedEventHandler GetNetworkScannerModelsCompleted;

        /// <summary>
        ///
        /// </summary>
        public event GetScannerModelsProgressChangedEventHandler GetNetworkScannerModelsProgressChanged;

        /// <summary>
        ///
        /// </summary>
        public event RSMAsyncCompletedEventHandler GetNetworkScannersCompleted;

        /// <summary>
        ///
        /// </summary>
        public event GetScannersProgressChangedEventHandler GetNetworkScannersProgressChanged;

        /// <summary>
        ///
        /// </summary>
        public event RSMAsyncCompletedEventHandler GetScannerConfigurationsCompleted;

        /// <summary>
        ///
        /// </summary>
        public event GetScannerConfigurationsProgressChangedEventHandler GetScannerConfigurationsProgressChanged;

        /// <summary>
        ///
        /// </summary>
        public event RSMScannerBarcodeEventHandler ScannersBarcodeDataEvent;

        /// <summary>
        ///
        /// </summary>
        public event RSMScannerDiscoveryEventHandler ScannersFound;

        /// <summary>
        ///
        /// </summary>
        public event RSMScannerDiscoveryEventHandler ScannersLost;

        /// <summary>
        /// Raised by GetLocalScanners on whichever thread ran it: the caller's thread for the
        /// synchronous forms, a worker thread for GetLocalScannersAsync.
        /// </summary>
        public event DownloadExactMatchingPluginEventHandler DownloadExactMatchingPlugin;

        /// <summary>
        ///
        /// </summary>
        public event RSMAsyncCompletedEventHandler UpdateFirmwareCompleted;

        /// <summary>
        ///
        /// </summary>
        public event UpdateFirmwareProgressChangedEventHandler UpdateFirmwareProgressChanged;
        #endregion

        #region Public Properties
        public int MatchingPluginFound { get; set; } = 1;
        /// <summary>
        /// True, if the direct scanner access is enabled
        /// </summary>
        public bool DirectCoreScannerAccess
        {
            get
            { return directCoreScannerAccess; }

            // Also pushes the value to the manager so this class and the manager use the same
            // access path.
            set
            {
                directCoreScannerAccess = value;
                rsmCommMgr.DirectCoreScannerAccess = value;
            }
        }

        /// <summary>
        ///
        /// </summary>
        public bool EnterPrivilegeModeWhenProgramming
        {
            get { return enterPrivilegeModeWhenProgramming; }

            set { enterPrivilegeModeWhenProgramming = value; }
        }

        /// <summary>
        ///
        /// </summary>
        public bool ExitPrivilegeModeAfterProgramming
        {
            get { return exitPrivilegeModeAfterProgramming; }

            set { exitPrivilegeModeAfterProgramming = value; }
        }

        /// <summary>
        ///
        /// </summary>
        public bool ParameterScanningBlockedWhenProgramming
        {
            get { return parameterScanningBlockedWhenProgramming; }

            set { parameterScanningBlockedWhenProgramming = value; }
        }

        /// <summary>
        /// Reads and writes a static flag on RsmCommunicationManager, so the value is not held by
        /// this object.
        /// </summary>
        public bool ApplicationAliveState
        {
            get { return VeltaVan.RsmCommunicationManager.ApplicationAliveState; }

            set { VeltaVan.RsmCommunicationManager.ApplicationAliveState = value; }
        }
        public RSMScanner DataViewSelectedScanner
        {
            get
            {
                return dataViewSelectedScanner;
            }

            set
            {
                // The previous selection is released from the manual-switch map and the manager's
                // exception list before the new one is recorded, so it is no longer treated as
                // manually switched.
                if (dataViewSelectedScanner != null)
                {
                    if (manuallySwitchedScanners.ContainsKey(dataViewSelectedScanner.Id))
                    {
                        manuallySwitchedScanners.Remove(dataViewSelectedScanner.Id);
                    }

                    //Remove the scanner from exception list of core (Core not support this feature)
                    if (rsmCommMgr.AutoSwitchExceptionScannerIDList.Contains(dataViewSelectedScanner.Id))
                    {
                        rsmCommMgr.AutoSwitchExceptionScannerIDList.Remove(dataViewSelectedScanner.Id);
                    }
                }

                // Null clears every manual entry and every exception Id, not only the selected
                // one, and stops the HID listener if it runs.
                if (value == null)
                {
                    // Clear all exception from core.
                    rsmCommMgr.AutoSwitchExceptionScannerIDList.Clear();

                    //Clear all scanner entry from App. before enable switch mode
                    manuallySwitchedScanners.Clear(); 
                    if (Listener.IsStartListener)
                    {
                        Listener.StopListener();
                        Listener.HidData -= KbDataData;
                    }
                }
                else
                {
                    // ContainsKey checks keep a repeated selection of the same scanner from
                    // throwing in Dictionary.Add and from adding its Id to the exception list
                    // twice.
                    if (!manuallySwitchedScanners.ContainsKey(value.Id))
                    {
                        manuallySwitchedScanners.Add(value.Id,   value);
                    }

                    if (!rsmCommMgr.AutoSwitchExceptionScannerIDList.Contains(value.Id))
                    {
                        rsmCommMgr.AutoSwitchExceptionScannerIDList.Add(value.Id);
                    }

                    dataViewSelectedScanner = value;
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates the singleton on the first call and replaces the static data provider on every
        /// call, so a later caller's provider is used by all operations, including ones already
        /// running on worker threads.
        /// </summary>
        public static RSMControl Instance(IScannerDataProvider scannerDataProvider)
        {
            lock (syncLock)
            {
                if (instance == null)
                {
                    instance = new RSMControl();
                }
                RSMControl.scannerDataProvider = scannerDataProvider;
            }

            return instance;
        }

        /// <summary>
        /// Activates the firmware that was downloaded to the given scanner.
        /// </summary>
        /// <param name="scanner">The scanner identifying parameters</param>
        /// <returns>Returns success if method execution succeeded</returns>
        public RSMStatus ActivateNewFirmware(RSMScanner scanner)
        {
            // Builds a manager scanner from host, serial and model only and returns the mapped
            // status of the synchronous activation.
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress,
                                                           scanner.SerialNumber,
                                                           scanner.Model);

            return FindRSMStatus(rsmCommMgr.ActivateNewFirmware(scnr).Status);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="userState"></param>
        /// <param name="scanners"></param>
        public void ActivateNewFirmwareAsync(object userState, List<RSMScanner> scanners)
        {
            logger.Log("ActivateNewFirmwareAsync ", scanners);

            // Background threads copy the caller's culture and UI culture so text built on the
            // worker matches the calling thread; IsBackground lets the process exit while they
            // still run.
            Thread fwActiveThread = new Thread(ActivateNewFirmware);
            fwActiveThread.IsBackground = true;
            fwActiveThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            fwActiveThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            RSMAsyncCallData callData = new RSMAsyncCallData(userState);
            // The scanners are written to the CSV log with the firmware label before the work
            // starts, whatever its later outcome.
            LogAllScanners(scanners, operationFirmware);
            callData.Scanners = scanners;

            // The thread starts only if the collection accepts the entry for this userState; when
            // it does not, no progress or completion event is raised for this call.
            if (callDataCollection.AddValue(callData))
            {
                fwActiveThread.Start(callData);
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="userState"></param>
        public void CancelAsync(object userState)
        {
            // Forwards the userState to the manager; a cancelled operation still ends through its
            // completion event, whose Cancelled flag the workers turn into RSMStatus.Cancelled.
            rsmCommMgr.CancelAsync(userState);
        }

        /// <summary>
        ///
        /// </summary>
        public void Cleanup()
        {
            // Clears the auto-image record; with host-based access it also starts unregistering
            // every host and blocks for at most UNREGISTER_WAIT_TIME.
            autoImageScannerID = 0;
            if (!instance.IsDirectCoreScannerAccess())
            {
                object unregisterUserState = System.Guid.NewGuid();
                RSMAsyncCallData callData = new RSMAsyncCallData(unregisterUserState);
                callData.CompletedEventNotifier = new AutoResetEvent(false);
                callDataCollection.AddValue(callData);

                rsmCommMgr.UnregisterHostsCompleted += methodCompletedEventDelegate;
                // Context will be removed in registerHostsCompletedDelegate()
                rsmCommMgr.UnregisterHostsAsync(unregisterUserState);

                // wait for Unregister Hosts to complete to avoid race with Dispose
                callData.CompletedEventNotifier.WaitOne(UNREGISTER_WAIT_TIME);
            }

            // From here on the shared manager reference is null, so any later call on this
            // singleton that touches the manager throws NullReferenceException.
            rsmCommMgr = null;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="userState"></param>
        /// <param name="scanner"></param>
        /// <param name="configFilepath"></param>
        public void ConfigureScannersAsync(object userState, RSMScanner scanner, string configFilepath)
        {
            // Persists by default: isPersist true makes the worker call StoreAttributesAsync
            // instead of SetAttributesAsync.
            ConfigureScannersAsync(userState, scanner, configFilepath, true);
        }

        /// <summary>
        /// Configure all the scanners with the settings in the given config file path
        /// </summary>
        /// <param name="userState"></param>
        /// <param name="scanner"></param>
        /// <param name="configFilePath"></param>
        /// <param name="isPersist"></param>
        public void ConfigureScannersAsync(object userState, RSMScanner scanner, string configFilepath, bool isPersist)
        {
            // Takes one scanner and wraps it in a list, because the worker reads
            // callData.Scanners[0]; the file path and the persistence flag travel in the call
            // data.
            logger.Log("ConfigureScannersAsync: configFilePath = " + configFilepath + ", Scanner S/N: " + scanner.SerialNumber);

            Thread configureScannersThread = new Thread(ConfigureScanners);
            configureScannersThread.IsBackground = true;
            configureScannersThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            configureScannersThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            RSMAsyncCallData callData = new RSMAsyncCallData(userState);
            List<RSMScanner> scanners = new List<RSMScanner>();
            scanners.Add(scanner);
            LogAllScanners(scanners, operationConfig);
            callData.Scanners = scanners;
            callData.IsPersist = isPersist;
            callData.Filepath = configFilepath;


            // No thread starts if the collection rejects the entry, so ConfigureScannersCompleted
            // is not raised for this call.
            if (callDataCollection.AddValue(callData))
            {
                configureScannersThread.Start(callData);
            }
        }

        /// <summary>
        /// Controls beep/LED signals of a scanner.  beepDelays Must contain atleast 2 beepDelay values.
        /// </summary>
        /// <param name="scanner">The scanner identifying parameters</param>
        /// <param name="codeList">List of beeper/LED codes</param>
        /// <param name="delay">Time delay between each action</param>
        /// <returns>Returns success if the beeper controlling operation was successful</returns>
        public RSMStatus ControlBeeperLED(RSMScanner scanner, List<BeeperLEDCode> codeList, TimeSpan delay)
        {
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);
            scnr.Id = scanner.Id;
            List<int> internalCodeList = new List<int>();
            // Each enum code is sent as its underlying int, so this overload sends the same list
            // as the int overload given the same codes.
            foreach (BeeperLEDCode code in codeList)
            {
                internalCodeList.Add((int)code);
            }

            return FindRSMStatus(rsmCommMgr.ControlBeeperLED(scnr, internalCodeList, delay).Status);
        }

        /// <summary>
        /// Controls beep/LED signals of a scanner.  beepDelays Must contain atleast 2 beepDelay values.
        /// </summary>
        /// <param name="scanner">The scanner identifying parameters</param>
        /// <param name="codeList">List of beeper/LED codes</param>
        /// <param name="delay">Time delay between each action</param>
        /// <returns>Returns success if the beeper controlling operation was successful</returns>
        public RSMStatus ControlBeeperLED(RSMScanner scanner, List<int> codeList, TimeSpan delay)
        {
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);
            scnr.Id = scanner.Id;
            return FindRSMStatus(rsmCommMgr.ControlBeeperLED(scnr, codeList, delay).Status);
        }

        /// <summary>
        /// Gets all the available scanner models using the local scanner connections
        /// </summary>
        /// <returns>Returns a list of scanner models of the scanners connected to the local host</returns>
        [Obsolete("Deprecated", true)]
        public List<ScannerModel> GetLocalScannerModels()
        {
            // Obsolete with its error flag set, so code calling this member fails to compile; it
            // uses a fresh Guid as userState so its call data cannot collide with another
            // operation.
            List<ScannerModel> scannerModels;
            object userState = System.Guid.NewGuid();
            GetLocalScannerModels(out scannerModels, userState);
            logger.Log("GetLocalScannerModels", scannerModels);

            return scannerModels;
        }

        /// <summary>
        /// Gets all the available scanner models using the local scanner connections
        /// </summary>
        /// <param name="scannerModels">List of scanner models</param>
        /// <returns>Returns whether the procedure succeeded or failed</returns>
        [Obsolete("Deprecated", true)]
        public RSMStatus GetLocalScannerModels(out List<ScannerModel> scannerModels)
        {
            // Reads the status that RegisterHost or DiscoverScanners stored in the call data for
            // this userState; it stays Default when no entry exists.
            object userState = System.Guid.NewGuid();
            this.GetLocalScannerModels(out scannerModels, userState);
            RSMStatus status = RSMStatus.Default;

            RSMAsyncCallData callData;
            if (callDataCollection.GetValue(userState, out callData))
            {
                status = callData.Status;
            }

            logger.Log("GetLocalScannerModels", scannerModels);

            return status;
        }

        /// <summary>
        /// Asynchronously creates a list of scanner models using the local scanner connections
        /// </summary>
        /// <param name="userState">Any object</param>
        [Obsolete("Deprecated", true)]
        public void GetLocalScannerModelsAsync(object userState)
        {
            // Runs the static GetLocalScannerModels(object) worker on a background thread; results
            // arrive through GetLocalScannerModelsProgressChanged and
            // GetLocalScannerModelsCompleted.
            logger.Log("GetLocalScannerModelsAsync");

            Thread getLocalScannerModelsThread = new Thread(GetLocalScannerModels);
            getLocalScannerModelsThread.IsBackground = true;
            getLocalScannerModelsThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            getLocalScannerModelsThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            getLocalScannerModelsThread.Start(userState);
        }

        /// <summary>
        /// Gets all the scanner using the local scanner connections
        /// </summary>
        /// <returns>Returns a list of scanners connected to the local host</returns>
        public List<RSMScanner> GetLocalScanners()
        {
            // Runs discovery on the caller's thread with a new Guid userState, logs every scanner
            // with the asset info label and returns the list, which is empty rather than null on
            // failure.
            List<RSMScanner> scanners;
            object userState = System.Guid.NewGuid();
            GetLocalScanners(out scanners, userState);
            logger.Log("GetLocalScanners", scanners);
            LogAllScanners(scanners, operationAssetInfo);

            return scanners;
        }

        /// <summary>
        /// Returns all scanners connected without switching
        /// </summary>
        /// <returns>Returns a list of scanners connected to the local host</returns>
        public List<RSMScanner> GetLocalScannerListRaw()
        {
            // Uses the topology query, which needs direct core access; in host-based mode the
            // returned list is empty.
            List<RSMScanner> scanners;
            object userState = System.Guid.NewGuid();
            GetLocalScannerListRaw(out scanners, userState);
            logger.Log("GetLocalScannerListRaws", scanners);
            LogAllScanners(scanners, operationAssetInfo);

            return scanners;
        }

        /// <summary>
        /// Gets all the scanner using the local scanner connections
        /// </summary>
        /// <param name="scanners">List of scanners</param>
        /// <returns>Returns whether the procedure succeeded or failed</returns>
        public RSMStatus GetLocalScanners(out List<RSMScanner> scanners)
        {
            // Same discovery as the parameterless form, but also returns the status so a caller
            // can tell an empty result from a failure.
            object userState = System.Guid.NewGuid();
            RSMStatus status = GetLocalScanners(out scanners, userState);
            logger.Log("GetLocalScanners", scanners);
            LogAllScanners(scanners, operationAssetInfo);

            return status;
        }

        /// <summary>
        /// Asynchronously creates a list of scanners using the local scanner connections
        /// </summary>
        /// <param name="userState">Any object</param>
        public void GetLocalScannersAsync(object userState)
        {
            // The worker raises GetLocalScannersProgressChanged only when discovery succeeded, and
            // GetLocalScannersCompleted in every case.
            logger.Log("GetLocalScannersAsync");
            Thread getLocalScannersThread = new Thread(GetLocalScanners);
            getLocalScannersThread.IsBackground = true;
            getLocalScannersThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            getLocalScannersThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            getLocalScannersThread.Start(userState);
        }

        /// <summary>
        /// Asynchronously creates a list of scanner models using the scanner connections from the registered hosts within a given IP Address range
        /// </summary>
        /// <param name="userState">Any object</param>
        [Obsolete("Deprecated", true)]
        public void GetNetworkScannerModelsAsync(object userState)
        {
            // Runs the static GetNetworkScannerModels worker, which registers hosts in the
            // preferred IP range and reports models per host.
            logger.Log("GetNetworkScannerModelsAsync");
            Thread getNetworkScannerModelsThread = new Thread(GetNetworkScannerModels);
            getNetworkScannerModelsThread.IsBackground = true;
            getNetworkScannerModelsThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            getNetworkScannerModelsThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            getNetworkScannerModelsThread.Start(userState);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="userState"></param>
        public void GetNetworkScannersAsync(object userState)
        {
            // The worker reads the IP range from the data provider's network preferences,
            // registers the hosts in it, then discovers scanners on them and reports them per
            // host.
            logger.Log("GetNetworkScannersAsync");
            Thread getNetworkScannersThread = new Thread(GetNetworkScanners);
            getNetworkScannersThread.IsBackground = true;
            getNetworkScannersThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            getNetworkScannersThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            getNetworkScannersThread.Start(userState);
        }

        /// <summary>
        /// Returns the version of the RSM driver provider
        /// </summary>
        /// <param name="hostIpAddress"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public RSMStatus GetRSMDriverProviderVersion(IPAddress hostIpAddress, out string version)
        {
            // The version text comes straight from the manager's out parameter; the status is
            // mapped through FindRSMStatus.
            ResponseStatusValues statusValue = rsmCommMgr.GetRSMDriverProviderVersion(hostIpAddress, out version);
            return FindRSMStatus(statusValue);
        }


        public RSMStatus GetScannerAttributes(RSMScanner scanner, string attribList, out string attribValues)
        {
            // Privilege mode is entered first when EnterPrivilegeModeWhenProgramming is true; then
            // the ids in attribList are queried, and any non-success status yields an empty
            // string, never null.
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);
            scnr.Id = scanner.Id;

            EnablePrivilegeMode(scnr);
            ScannerQuery query = new ScannerQuery(scnr);
            query.SetQuery(attribList);
            IScannerResponse response = rsmCommMgr.GetAttributes(query);

            if (response.Status == ResponseStatusValues.SUCCESS)
            {
                attribValues = response.Response;
            }
            else
            {
                attribValues = string.Empty;
            }

            return FindRSMStatus(response.Status);
        }

        /// <summary>
        /// Get's scanner's asset info without switching
        /// </summary>
        /// <param name="scanner"> Target Scanner</param>
        /// <param name="attribList">Returned attribute values</param>
        /// <returns></returns>
        public RSMStatus GetAllScannerAttributes(RSMScanner scanner, out string attribList)
        {
            // Same flow as GetScannerAttributes, but requests every attribute and builds the
            // manager scanner without setting its Id.
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);
            EnablePrivilegeMode(scnr);
            ScannerQuery query = new ScannerQuery(scnr);
            IScannerResponse response = rsmCommMgr.GetAllAttributes(query);

            if (response.Status == ResponseStatusValues.SUCCESS)
            {
                attribList = response.Response;
            }
            else
            {
                attribList = string.Empty;
            }

            return FindRSMStatus(response.Status);
        }

        public bool GetExtendedAssetInfo(Int32 scannerid, out string hostmode)
        {
            // Looks the scanner up by numeric Id only; both the host mode text and the success
            // flag come from the manager.
            return rsmCommMgr.GetScannerAssetInfo(scannerid, out hostmode);
        }

        /// <summary>
        /// Asynchronously creates a list of scanners with their configurations
        /// </summary>
        /// <param name="userState">Any object</param>
        /// <param name="scanners">List of scanners</param>
        [Obsolete("Deprecated", false)]
        public void GetScannerConfigurationsAsync(object userState, List<RSMScanner> scanners)
        {
            // Obsolete as a warning only; unlike the other asynchronous starters, this thread is
            // not marked as background, so the process stays alive until it finishes.
            logger.Log("GetScannerConfigurationsAsync", scanners);

            Thread getScannerConfigurationsThread = new Thread(GetScannerConfigurations);
            getScannerConfigurationsThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            getScannerConfigurationsThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            LogAllScanners(scanners, operationAssetInfo);
            RSMAsyncCallData callData = new RSMAsyncCallData(userState);
            callData.Scanners = scanners;
            if (callDataCollection.AddValue(callData))
            {
                getScannerConfigurationsThread.Start(callData);
            }
        }

        /// <summary>
        /// Reboots all scanners connected on the local host.
        /// </summary>
        /// <returns>Returns success if method execution succeeded</returns>
        public RSMStatus RebootAllScanners()
        {
            // The manager returns only a bool, so every failure becomes UnknownErrorOccurred.
            if (rsmCommMgr.RebootAllScanners())
                return RSMStatus.Succeeded;
            return RSMStatus.UnknownErrorOccurred;
        }

        /// <summary>
        /// Reboots a specific scanner
        /// </summary>
        /// <param name="scanner">The scanner identifying parameters</param>
        /// <returns>Returns success if method execution succeeded</returns>
        public RSMStatus RebootDevice(RSMScanner scanner)
        {
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);


            // Uses host, serial and model only; the status is mapped through FindRSMStatus.
            return FindRSMStatus(rsmCommMgr.RebootDevice(scnr).Status);
        }

        /// <summary>
        /// Refreshes a scanner to get its latest status
        /// </summary>
        /// <param name="scanner">Scanner properties passed by reference</param>
        /// <returns>Returns success if the method execution succeeded</returns>
        public RSMStatus RefreshScanner(ref RSMScanner scanner)
        {
            VeltaVan.IScanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber,
                                                                                        scanner.Model);
            // The manager fills a fresh manager scanner passed by ref, and CreateRSMScanner
            // converts it, which also repeats the plug-in lookups.
            ResponseStatusValues statusValue = rsmCommMgr.RefreshScanner(ref scnr);
            RSMScanner convertedScanner = CreateRSMScanner(scnr);
            // Firmware and configuration name are always copied; the Bluetooth-related fields,
            // plug-ins, properties and status are copied only when the refreshed BluetoothState is
            // above 0.
            scanner.Firmware = convertedScanner.Firmware;
            scanner.ConfigName = convertedScanner.ConfigName;
            //Check for combinscn status changes
            if (convertedScanner.BluetoothState > 0)
            {
                scanner.BluetoothState = convertedScanner.BluetoothState;
                scanner.LatestPlugIn = convertedScanner.LatestPlugIn;
                scanner.PlugIn = convertedScanner.PlugIn;
                scanner.Properties = convertedScanner.Properties;
                scanner.SecondaryFirmware = convertedScanner.SecondaryFirmware;
                scanner.SecondaryModel = convertedScanner.SecondaryModel;
                scanner.Status = convertedScanner.Status;
            }
            // The first-programming date is parsed from the manager's text and stored as YY-MM-DD,
            // or in the MinValue form when the text cannot be parsed.
            DateTime dateTime = ConvertToDateTime(scnr.DateOfFirstElectronicProgramming);
            scanner.DateofEProgramming = ToFormattedDateString(dateTime,  "YY-MM-DD", string.Empty);

            return FindRSMStatus(statusValue);
        }

        /// <summary>
        /// Refresh the scanner to check for new installed plugins
        /// </summary>
        /// <param name="scanner"></param>
        public void RefreshScannerAfterPluginDownload(ref RSMScanner scanner)
        {
            VeltaVan.IScanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber,
                                                                                   scanner.Model);
            // Unlike RefreshScanner, the manager's status is not examined and every converted
            // field is copied unconditionally.
            rsmCommMgr.RefreshScanner(ref scnr);
            RSMScanner convertedScanner = CreateRSMScanner(scnr);

            scanner.Firmware = convertedScanner.Firmware;
            scanner.ConfigName = convertedScanner.ConfigName;
            scanner.BluetoothState = convertedScanner.BluetoothState;
            scanner.LatestPlugIn = convertedScanner.LatestPlugIn;
            scanner.PlugIn = convertedScanner.PlugIn;
            scanner.Properties = convertedScanner.Properties;
            scanner.SecondaryFirmware = convertedScanner.SecondaryFirmware;
            scanner.SecondaryModel = convertedScanner.SecondaryModel;
            scanner.Status = convertedScanner.Status;


            DateTime dateTime = ConvertToDateTime(scnr.DateOfFirstElectronicProgramming);
            scanner.DateofEProgramming = ToFormattedDateString(dateTime, "YY-MM-DD", string.Empty);
        }

        /// <summary>
        /// Resets the protocol of all the scanners in the passed in scanner list
        /// </summary>
        /// <param name="scanners">List of scanners</param>
        public void ResetAllScannerProtocols(List<RSMScanner> scanners)
        {
            // Each scanner's return value, including whether it needs a re-trigger, is discarded.
            foreach (RSMScanner scanner in scanners)
            {
                ResetScannerProtocol(scanner);
            }
        }

        /// <summary>
        /// Resets a scanners protocol if the scanner was switched from its manufactured/virgin mode to another mode
        /// </summary>
        /// <param name="scanner">Scanner</param>
        /// <returns>Returns true if the scanner was already in the original host mode else returns false assuming the scanner was switched back to its original host mode.  In the about case caller may need to retrigger the scanner to complete the process</returns>
        public bool ResetScannerProtocol(RSMScanner scanner)
        {
            bool returnValue = false;

            
            // The scanner is removed from both manual lists first, so later found events no longer
            // treat it as manually switched.
            if (manuallySwitchedScanners.ContainsKey(scanner.Id))
            {
                manuallySwitchedScanners.Remove(scanner.Id);
            }
            if (rsmCommMgr.AutoSwitchExceptionScannerIDList.Contains(scanner.Id))
            {
                rsmCommMgr.AutoSwitchExceptionScannerIDList.Remove(scanner.Id);
            }

            // Clearing the auto-image record stops the barcode and notification handlers from
            // returning this scanner to image mode.
            if (autoImageScannerID == scanner.Id)
            {
                autoImageScannerID = 0;
            }

            //Reset the auto image setting and if it was in image mode
            if (scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi)
            {
                // An auto-image scanner is taken to barcode mode and from then on handled as
                // ManualSnapi; the 500 ms pause comes before the next command to the scanner.
                rsmCommMgr.SwitchToBarcodeMode(scanner.Id);
                scanner.ScannerType = GlobalEnumerations.ScannerCommunicationMode.ManualSnapi;
                autoImageScannerID = 0;
                Thread.Sleep(500);
            }

            // Trace: a ManualSnapi scanner with a serial number sets returnValue false and falls
            // through to SwitchHostMode(scanner), which moves it to its ScannerManageMode, so the
            // method returns false; a SNAPI scanner whose Status is noserial goes straight to
            // UsbIbm and returns true.
            if (scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.ManualSnapi ||
                scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi)
            {
                //Series 2 with No docode revert to default IBMOPOS
                if (scanner.Status == "noserial")
                {
                    SwitchHostMode(scanner, GlobalEnumerations.ScannerCommunicationMode.UsbIbm);
                    return true;
                }

                returnValue = false;
            }
            else
            {
                returnValue = true;
            }

            // A UsbIbm scanner with a DeviceClass property: a model with the prefix tested below
            // is sent to ManualSnapi and returns true, set by the else branch above; any other
            // model whose manage mode is already UsbIbm returns false without switching.
            if (scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.UsbIbm)
            {
                if (scanner.Properties.ContainsKey("DeviceClass"))
                {
                    if (scanner.Model.ToUpper().StartsWith("MP6"))
                    {
                        SwitchHostMode(scanner, GlobalEnumerations.ScannerCommunicationMode.ManualSnapi);
                        return returnValue;
                    }

                    if (scanner.ScannerManageMode == scanner.ScannerType)
                    {
                        return false;
                    }
                }
            }

            // Every remaining case switches to ScannerManageMode; SwitchHostMode(scanner) sends
            // nothing when the current type already equals the manage mode.
            SwitchHostMode(scanner);
            return returnValue;
        }

        /// <summary>
        /// Store scanner attributes in the scanner's flash memory for persistence between power cycles
        /// </summary>
        /// <param name="scanner">The scanner identifying parameters</param>
        /// <param name="attribList">List of attributes in the scanner</param>
        /// <param name="persistent">True to set persistence for any change made</param>
        /// <returns>Returns success if method execution succeeded</returns>
        public RSMStatus SetAttributes(RSMScanner scanner, string attribList, bool persistent)
        {

            // attribList is passed unchanged as the attribute XML, and persistent is passed
            // straight to the manager; the Id is not set on this manager scanner.
            VeltaVan.IScanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber,
                                                                                scanner.Model);
            VeltaVan.IScannerAttributeValues scannerAttribValues = new ScannerAttributeValues(scnr, attribList);

            return FindRSMStatus(rsmCommMgr.SetAttributes(scannerAttribValues, persistent).Status);
        }

        /// <summary>
        /// Set the specific scanner to defaults from the given default type
        /// </summary>
        /// <param name="scanner">Scanner</param>
        /// <param name="DefaultType">Sets scanners to given set of default</param>
        /// <returns></returns>
        public RSMStatus SetScannerDefaults(RSMScanner scanner, GlobalEnumerations.SetDefaultsTypes DefaultType)
        {
            // The defaults type is sent as the enum's int value.
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);
            scnr.Id = scanner.Id;
            return FindRSMStatus(rsmCommMgr.SetScannerDefaults(scnr, (int)DefaultType).Status);
        }

        /// <summary>
        /// Enable/Disable the scanners connected to the local host to be switched to the desired host mode.
        /// </summary>
        /// <param name="enable">true value enables the host mode switching of all the scanners connected to the local host</param>
        /// <returns>Returns success if method execution succeeded</returns>
        public RSMStatus SetCoreScannerAutoSwitching(bool enable)
        {
            // Passes the flag straight through; only the returned manager status is mapped here.
            return FindRSMStatus(rsmCommMgr.SetLocalHostAutoSwitching(enable));
        }

        /// <summary>
        /// Enable/Disable the host based auto switching feature.
        /// Note: This feature will affect all scanners connected on all the host machines.
        /// Changing the switch mode may require rebooting the host(if registered) machine(s) and application
        /// </summary>
        /// <param name="enable">true value enables the host auto switching</param>
        /// <returns>Returns success if method execution succeeded</returns>
        public RSMStatus SetHostAutoSwitching(bool enable)
        {
            return FindRSMStatus(rsmCommMgr.SetHostAutoSwitching(enable));
        }

        /// <summary>
        /// Enable/Disable the auto switching on a remote host scanner connections.
        /// </summary>
        /// <param name="enable">true value enables the host auto switching for a given remote host</param>
        /// <param name="hostIpAddress">host ip address</param>
        /// <returns>Returns success if method execution succeeded</returns>
        public RSMStatus SetHostAutoSwitching(bool enable, IPAddress hostIpAddress)
        {
            return FindRSMStatus(rsmCommMgr.SetHostAutoSwitching(enable, hostIpAddress));
        }

        /// <summary>
        /// Achieves the same operation as if the scanner was triggered by the trigger and data action was taken.
        /// </summary>
        /// <param name="scanner">Scanner</param>
        /// <returns>Returns success if method execution succeeded</returns>
        public bool SoftTrigger(RSMScanner scanner)
        {
            // Returns the manager's bool directly instead of an RSMStatus.
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);
            scnr.Id = scanner.Id;
            return rsmCommMgr.SoftTrigger(scnr);
        }

        /// <summary>
        /// Runs synchronously on the caller's thread despite its name; every outcome, a weight or
        /// an error text, is delivered through fireWeightEvent as a ScannersBarcodeDataEvent and
        /// nothing is returned.
        /// </summary>
        public void GetWeightAsync(RSMScanner scanner)
        {
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);
            scnr.Id = scanner.Id;

            // Filled from attribute 1129 if present, where the note below reads 0 as kg and 1 as
            // lb; the reply is walked in document order, so 1129 must come before 6017 to affect
            // rounding.
            int scalemode = 0;

            try
            {
                ScannerQuery query = new ScannerQuery(scnr);
                // Ids 965, 1129, 15241 and 6017 drive the checks below; all ids are requested in
                // one query.
                query.SetQuery("<attrib_list>965,1197,1129,15241,6017</attrib_list>");
                IScannerResponse response = rsmCommMgr.GetAttributes(query);

                if (response.Status == ResponseStatusValues.SUCCESS)
                {
                    XmlDocument doc = new XmlDocument();
                    // No external resources are resolved while the reply is loaded.
                    doc.XmlResolver = null;

                    try
                    {
                        // The reply may contain the character reference &#x3;, which is removed
                        // before parsing. If the remaining text is still not valid XML, a scale
                        // error is reported instead of throwing.
                        doc.InnerXml = response.Response.Replace("&#x3;", string.Empty);
                    }
                    catch (Exception)
                    {
                        fireWeightEvent(scanner, NGScannerCommunicationRes.ScaleError);
                        return;
                    }

                    // Walks the children of the first node, expected to be the attrib_list root,
                    // and skips non-attribute nodes; an attribute node without an id or value
                    // child makes the indexer return null, and the outer catch reports ScaleError.
                    foreach (XmlNode node in doc.FirstChild.ChildNodes)
                    {
                        if (node.Name == "attribute")
                        {
                            // Value 0 for 965 ends the read with ScaleNotFound; nothing after it
                            // in the reply is examined.
                            if (node["id"].InnerText.Trim() == "965" && node["value"].InnerText == "0")
                            {
                                fireWeightEvent(scanner, NGScannerCommunicationRes.ScaleNotFound);
                                return;
                            }

                            if (node["id"].InnerText.Trim() == "1129")
                            {
                                Int32.TryParse(node["value"].InnerText, out scalemode);
                            }

                            // Value 1 for 15241 ends the read with ScaleNotCalibratedError.
                            if (node["id"].InnerText.Trim() == "15241" && node["value"].InnerText == "1")
                            {
                                fireWeightEvent(scanner, NGScannerCommunicationRes.ScaleNotCalibratedError);
                                return;
                            }

                            if (node["id"].InnerText.Trim() == "6017")
                            {
                                string weightInfo = node["value"].InnerText;//OUTPUT: 0x43 53 31 20 00 34 61 B3 00 00 00 00
                                // Removing every 0x and every space joins the bytes into one run
                                // of hex digits, indexed below by character rather than by byte;
                                // at least 12 digits are needed because the weight is read from
                                // digits 4 through 11.
                                weightInfo = weightInfo.Replace("0x", "").Replace(" ", "");

                                if (weightInfo.Length < 12)
                                {
                                    fireWeightEvent(scanner, NGScannerCommunicationRes.ScalingDataError_Message);
                                    return;
                                }

                                // Digit 3 selects the unit, 0 for kilograms and anything else for
                                // pounds; the unit text gets a leading space.
                                string unit = " " + (weightInfo.Substring(3, 1) == "0" ? NGScannerCommunicationRes.Kg : NGScannerCommunicationRes.Lb);

                                // Digit 1 is a status: 0 to 4 choose a message containing the
                                // unit, 5 and 6 carry a weight, and any other digit sends no event
                                // at all.
                                switch (weightInfo.Substring(1, 1))// "0","1" ,"2","3","4","5","6".
                                {
                                    case "0":
                                        //with out ZeroSetting, the rawdata would be "0000xxxxxx" and scannerMessage would be "0001".
                                        //the weight showed as 000+ kg.
                                        fireWeightEvent(scanner, string.Format(NGScannerCommunicationRes.ScaleDisabledPoleMessage, unit));
                                        break;
                                    case "1":
                                        fireWeightEvent(scanner, string.Format(NGScannerCommunicationRes.ScaleUnavailablePoleMessage, unit));
                                        break;
                                    case "2":
                                        fireWeightEvent(scanner, string.Format(NGScannerCommunicationRes.ScaleWeightOverLimitPoleMessage, unit));
                                        break;
                                    case "3":
                                        fireWeightEvent(scanner, string.Format(NGScannerCommunicationRes.ScaleWeightUnderZeroPoleMessage, unit));
                                        break;
                                    case "4":
                                        fireWeightEvent(scanner, string.Format(NGScannerCommunicationRes.UnstableWeightPoleMessage, unit));
                                        break;
                                    case "5":
                                    case "6":
                                        string weightStr = "";
                                        int iWeight = 0;

                                        // Digits 4 to 11 are read as one hex int in thousandths.
                                        // Example: 050000003A98 has status 5, unit digit 0 and
                                        // weight digits 00003A98, which is 15000 and is shown as
                                        // 15.000 followed by the kilogram text.
                                        if (Int32.TryParse(weightInfo.Substring(4, 8), NumberStyles.HexNumber, null, out iWeight))
                                        {
                                            if (weightInfo.Substring(3, 1) == "0")//0:Kg mode,1: lb mode
                                            {
                                                weightStr = ((double)iWeight / 1000).ToString("F3") + unit;
                                            }
                                            else
                                            {
                                                // Pound readings use two decimals when the scale
                                                // mode is 0, or when it is 1 and the value is above
                                                // 11995; otherwise three. Example: 12012 in mode 1
                                                // shows as 12.01, while 11995 shows as 11.995.
                                                if ((scalemode == 1 && iWeight > 11995) || (scalemode == 0))//scalemode: 0:kg, 1: lb
                                                {
                                                    weightStr = ((double)iWeight / 1000).ToString("F2") + unit;//round it
                                                }
                                                else
                                                {
                                                    weightStr = ((double)iWeight / 1000).ToString("F3") + unit;
                                                }
                                            }

                                            fireWeightEvent(scanner, weightStr);
                                        }
                                        else
                                        {
                                            // Weight digits that do not parse as hex report
                                            // ScalingDataError_Message instead of a weight.
                                            fireWeightEvent(scanner, NGScannerCommunicationRes.ScalingDataError_Message);
                                        }

                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any non-success status from the attribute query reports ScaleError.
                    fireWeightEvent(scanner, NGScannerCommunicationRes.ScaleError);
                }
            }
            catch (Exception)
            {
                // Any exception during the query or parsing becomes a ScaleError event instead of
                // reaching the caller.
                fireWeightEvent(scanner, NGScannerCommunicationRes.ScaleError);
            }
        }

        public void AllowScannerCommunication(bool isAllowed)
        {
            // Sets the manager's flag directly; this class keeps no copy.
            rsmCommMgr.EnableCommunicatonWithScanner = isAllowed;
        }

        /// <summary>
        /// Encodes the text as space-separated hex code points and raises it as barcode data for
        /// the given scanner. Example: the text 1.5 becomes 0x31 0x2e 0x35 with a trailing space.
        /// The event runs on whichever thread called GetWeightAsync.
        /// </summary>
        private static void fireWeightEvent(RSMScanner scanner, string text)
        {
            string s = "";
            foreach (char c in text)
            {
                s += "0x" + ((int)c).ToString("x") + " ";
            }

            // Data type -3 marks these weight messages; KbDataData uses -1 for HID keyboard data.
            RSMScannerBarcodeDataArgs e = new RSMScannerBarcodeDataArgs(scanner, -3, s, s, DateTime.Now, scanner.ScannerType.ToString());
            logger.Log(e);
            if (instance.ScannersBarcodeDataEvent != null)
            {
                instance.ScannersBarcodeDataEvent(instance, e);
            }
        }

        /// <summary>
        /// Switches scanner to its default mode
        /// </summary>
        /// <param name="scanner">Scanner</param>
        /// <returns></returns>
        public RSMStatus SwitchHostMode(RSMScanner scanner)
        {
            // Returns Succeeded without contacting the scanner when its current type already
            // equals its manage mode; otherwise the two-argument overload performs the switch.
            if (scanner.ScannerManageMode == scanner.ScannerType)
            {
                return RSMStatus.Succeeded;
            }
            else
            {
                return SwitchHostMode(scanner, scanner.ScannerManageMode);
            }
        }

        /// <summary>
        /// Sets the scanner's USB connection mode to the one passed in. Scanners by default when using the host auto switching
        /// feature is set to IBMHID mode on Windows machines. Only Series 2 scanners are supported by this method.
        /// </summary>
        /// <param name="scanner">Scanner</param>
        /// <param name="mode">Mode to set the scanner</param>
        /// <returns>Returns success if method execution succeeded</returns>
        public RSMStatus SwitchHostMode(RSMScanner scanner, GlobalEnumerations.ScannerCommunicationMode mode)
        {

            // Stays Default when the scanner is already in the requested mode and the SNAPI branch
            // below does not apply; for example UsbIbm to UsbIbm returns Default, not Succeeded.
            RSMStatus returnStatus = RSMStatus.Default;

            //Switch to parameter mode only if the scanner is not already in the desired operation state
            if (scanner.ScannerType != mode)
            {
                VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);
                scnr.Id = scanner.Id;

                // Modes not listed in the switch fall back to the USBIBMHID string, the same
                // string UsbIbm uses.
                string rsmMode = SCANNER_IBMOPOS;
                switch (mode)
                {
                    case GlobalEnumerations.ScannerCommunicationMode.KeyboardWedge:
                        rsmMode = SCANNER_HIDKB;
                        break;
                    case GlobalEnumerations.ScannerCommunicationMode.UsbIbm:
                        rsmMode = SCANNER_IBMOPOS;
                        break;
                    case GlobalEnumerations.ScannerCommunicationMode.UsbOpos:
                        rsmMode = SCANNER_USB_OPOS;
                        break;
                    case GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi:
                    case GlobalEnumerations.ScannerCommunicationMode.ManualSnapi:
                        rsmMode = SCANNER_SNAPI;
                        break;
                }

                // If this is the auto-image scanner it is first moved to barcode mode and its
                // record cleared, followed by a 500 ms pause, before the host mode changes.
                if (autoImageScannerID == scanner.Id)
                {
                    rsmCommMgr.SwitchToBarcodeMode(scnr.Id);
                    autoImageScannerID = 0;
                    Thread.Sleep(500);
                }
                returnStatus = switchHostMode(scnr, rsmMode);

                // On success the old ScannerType is still read below before it is overwritten at
                // the end of this block: a ManualSnapi scanner moving to AutoImageSnapi becomes
                // the auto-image scanner and is toggled barcode then image, while any other target
                // clears the record.
                if (returnStatus == RSMStatus.Succeeded)
                {
                    scanner.Clone().ScannerType = mode;
                    if (mode == GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi)
                    {
                        autoImageScannerID = scanner.Id;
                        if (scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.ManualSnapi)
                        {
                            rsmCommMgr.SwitchToBarcodeMode(scanner.Id);
                            rsmCommMgr.SwitchToImageMode(scanner.Id);
                        }
                    }
                    else
                    {
                        autoImageScannerID = 0;
                    }
                    scanner.ScannerType = mode;
                }
            }
            else // already scanner in desired mode
            {
                // Already in the requested mode: only a SNAPI scanner asked for ManualSnapi does
                // work, leaving image mode for barcode mode, clearing the auto-image record and
                // reporting Succeeded.
                if ((scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi || scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.ManualSnapi))
                {
                    if (mode == GlobalEnumerations.ScannerCommunicationMode.ManualSnapi)
                    {
                        VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress, scanner.SerialNumber, scanner.Model);
                        scnr.Id = scanner.Id;
                        rsmCommMgr.SwitchToBarcodeMode(scnr.Id);
                        autoImageScannerID = 0;
                        returnStatus = RSMStatus.Succeeded;
                        Thread.Sleep(500);
                    }
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// Asynchronously installs or updates firmware on the given scanner using the given firmware file.  This method only
        /// downloads the firmware and stores it on the scanner.  The new firmware becomes active only after a device reboot.
        /// Device reboot can be forced once by calling ActivateNewFirmwareAsync method.
        /// </summary>
        /// <param name="scanner">The scanner to download firmware</param>
        /// <param name="firmwareFilepath">The firmware file path</param>
        public void UpdateScannerFirmwareAsync(object userState, RSMScanner scanner, string firmwareFilepath)
        {
            // A SNAPI scanner is moved to UsbIbm first only when both checks fail, that is its
            // model has the prefix IsFeatureSafe rejects for SeriesTwo and its firmware is the
            // revision rejected for SNAPI download; this switch runs on the caller's thread before
            // the worker starts.
            if (scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.ManualSnapi ||
                scanner.ScannerType == GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi)
            {
                if (!IsFeatureSafe(GlobalEnumerations.ScannerFeatures.SeriesTwo, scanner) &&
                    !IsFeatureSafe(GlobalEnumerations.ScannerFeatures.SnapiFirmwareDownload, scanner))
                {
                    SwitchHostMode(scanner, GlobalEnumerations.ScannerCommunicationMode.UsbIbm);
                }
            }
            logger.Log(string.Format("DownloadScannerFirmwareAsync  scanner:({0}, {1}), filepath: {2}, UserState: {3}", scanner.Model, scanner.SerialNumber, firmwareFilepath, userState));

            // UpdateFirmwareWithoutActivation passes activate false, so the firmware is only
            // stored; ActivateNewFirmwareAsync has to be called separately to apply it.
            Thread updateFirmwareThread = new Thread(UpdateFirmwareWithoutActivation);
            updateFirmwareThread.IsBackground = true;
            updateFirmwareThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            updateFirmwareThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            RSMAsyncCallData callData = new RSMAsyncCallData(userState);
            List<RSMScanner> scanners = new List<RSMScanner>();
            scanners.Add(scanner);
            LogAllScanners(scanners, operationFirmware);
            callData.Scanners = scanners;
            callData.Filepath = firmwareFilepath;

            if (callDataCollection.AddValue(callData))
            {
                updateFirmwareThread.Start(callData);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        ///
        /// </summary>
        /// <param name="paramObj"></param>
        private static void ActivateNewFirmware(object paramObj)
        {
            // Starts as Succeeded; only the completion argument's cancel flag or error changes it,
            // never an error carried by a single progress event.
            RSMStatus overallStatus = RSMStatus.Succeeded;

            RSMAsyncCallData callData = (RSMAsyncCallData)paramObj;
            List<RSMScanner> scanners = callData.Scanners;
            List<IScanner> scnrList = new List<IScanner>();
            Dictionary<string, RSMScanner> scnrDict = new Dictionary<string, RSMScanner>();

            // Builds the manager scanner array and a serial-number map back to the caller's
            // objects, so each progress event can be reported with the scanner the caller passed
            // in.
            foreach (RSMScanner s in scanners)
            {
                // Two passes put every scanner whose model contains the tested string after all
                // the others in the array; two scanners with the same serial number make
                // Dictionary.Add throw on this worker thread, and then no completion event is
                // raised.
                if (!s.Model.Contains("LS4278"))
                {
                    VeltaVan.Scanner scnr = new VeltaVan.Scanner(s.HostIPAddress,
                                                                 s.SerialNumber,
                                                                 s.Model,
                                                                 s.Firmware,
                                                                 s.DateOfManufacture,
                                                                 s.ConfigName,
                                                                 s.DateofEProgramming,
                                                                 s.IsRSM2);
                    scnr.Id = s.Id;
                    scnrList.Add(scnr);
                    scnrDict.Add(s.SerialNumber, s);
                }
            }

            foreach (RSMScanner s in scanners.Where(s => s.Model.Contains("LS4278")))
            {
                VeltaVan.Scanner scnr = new VeltaVan.Scanner(s.HostIPAddress,
                                                             s.SerialNumber,
                                                             s.Model,
                                                             s.Firmware,
                                                             s.DateOfManufacture,
                                                             s.ConfigName,
                                                             s.DateofEProgramming,
                                                             s.IsRSM2);

                scnr.Id = s.Id;
                scnrList.Add(scnr);
                scnrDict.Add(s.SerialNumber, s);
            }

            // Register for events of interest
            rsmCommMgr.ActivateNewFirmwareProgressChanged += instance.activateNewFirmwareProgressEventDelegate;
            rsmCommMgr.ActivateNewFirmwareCompleted += instance.methodCompletedEventDelegate;

            callData.ProgressEventNotifier = new AutoResetEvent(false);
            callData.CompletedEventNotifier = new AutoResetEvent(false);

            rsmCommMgr.ActivateNewFirmwareAsync(scnrList.ToArray(), callData.UserState);

            // process progress events till the process completes
            int percentCompleted = 0;
            // Drain loop shared by all workers: with an empty queue it stops if completion has
            // arrived and otherwise waits; it dequeues one argument under the call data lock,
            // marks completion when the queue is empty and the completion is set, and a progress
            // event at 100 percent also ends the loop.
            while (!callData.Completed)
            {
                if (callData.IsProgEventArgListEmpty())
                {
                    if (callData.CompletedEventArg != null)
                    {
                        break;
                    }

                    // Waits with no time limit, so this worker ends only when the manager signals
                    // progress or completion.
                    callData.ProgressEventNotifier.WaitOne();
                }

                RsmProgressChangedEventArgs eventArg = null;

                lock (callData.SyncObject)
                {
                    object progEventArg;
                    if (callData.RemoveFirstProgEventArg(out progEventArg))
                    {
                        if (progEventArg is RsmProgressChangedEventArgs)
                        {
                            eventArg = (RsmProgressChangedEventArgs)progEventArg;
                        }
                    }
                    else if (callData.CompletedEventArg != null)
                    {
                        callData.Completed = true;
                    }
                }

                if (eventArg != null)
                {
                    percentCompleted = (eventArg).ProgressPercentage;
                    RSMStatus status;
                    if (eventArg.Error == null)
                    {
                        status = RSMStatus.Succeeded;
                    }
                    else
                    {
                        status = FindRSMStatusFromError(eventArg.Error);
                    }

                    IScannerResponse scnrResponse = eventArg.Response;
                    RSMScanner associatedScanner;
                    // Progress for a serial number not in the map is reported with a scanner
                    // converted from the manager's response instead.
                    if (!(scnrDict.TryGetValue(scnrResponse.Scanner.SerialNumber, out associatedScanner)))
                    {
                        associatedScanner = CreateRSMScanner(scnrResponse.Scanner);
                    }

                    ActivateNewFirmwareProgressChangedEventArgs e = new ActivateNewFirmwareProgressChangedEventArgs(associatedScanner, status, percentCompleted, callData.UserState);
                    logger.Log(e);

                    if (instance.ActivateNewFirmwareProgressChanged != null)
                    {
                        instance.ActivateNewFirmwareProgressChanged(instance, e);
                    }

                    if (percentCompleted == COMPLETED_PERCENTAGE)
                    {
                        callData.Completed = true;
                    }
                }
            }

            // Wait till method has completed
            callData.CompletedEventNotifier.WaitOne();

            // Unregister events to prevent duplicates
            rsmCommMgr.ActivateNewFirmwareProgressChanged -= instance.activateNewFirmwareProgressEventDelegate;
            rsmCommMgr.ActivateNewFirmwareCompleted -= instance.methodCompletedEventDelegate;

            // Process CompletedEventArg
            Exception error = callData.CompletedEventArg.Error;
            // Cancellation gives Cancelled, but an error, when present, replaces it with the
            // status derived from the error; with neither the result is Succeeded.
            bool cancelled = callData.CompletedEventArg.Cancelled;
            if (cancelled)
            {
                overallStatus = RSMStatus.Cancelled;
            }

            if (error != null)
            {
                overallStatus = FindRSMStatusFromError(error);
            }

            RSMAsyncCompletedEventArgs completedArgs = new RSMAsyncCompletedEventArgs(overallStatus, error, cancelled, callData.UserState);
            logger.Log(completedArgs);
            if (instance.ActivateNewFirmwareCompleted != null)
            {
                instance.ActivateNewFirmwareCompleted(instance, completedArgs);
            }

            // Leftover queued arguments are cleared and the entry removed so the same userState
            // can be used for a later operation.
            callData.ClearProgEventArgs();
            callDataCollection.RemoveValue(callData.UserState);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="paramObj"></param>
        private static void ConfigureScanners(object paramObj)
        {
            // Configures only callData.Scanners[0]; the scanner is marked CONFIG through the data
            // provider before any check runs, including the firmware-update check below.
            RSMAsyncCallData callData = (RSMAsyncCallData)paramObj;

            RSMStatus overallStatus = RSMStatus.Succeeded;
            bool cancelled = false;
            Exception error = null;
            string attribValues;
            string attrBatchSizeValue;
            string attrBatchDelayValue;
            string exceptionAttributes;
            string exclusionAttributes;

            int attrBatchSize = 0;
            int attrBatchDelay = 0;
            RSMScanner curScanner = callData.Scanners[0];


            // set the state to config
            scannerDataProvider.SetRSMScannerStateSync(curScanner, GlobalEnumerations.RSMScannerStates.CONFIG, 500);
            // Same host, model and serial key that UpdateFirmware stores, so a scanner with a
            // download running is refused with ConfigurationBlockedDuringFirmwareUpdate.
            string scnrId = ScnrId(curScanner);

            // the devices under fw upgrade will reboot. So, the config cannot be progressed.
            // skipping it with the warning message.
            if (fwupScnrList.Contains(scnrId))
            {
                overallStatus = RSMStatus.ConfigurationBlockedDuringFirmwareUpdate;
                error = new Exception("Scanner cannot be configured while firmware is being updated in the scanner");


                RSMAsyncCompletedEventArgs blockedArgs = new RSMAsyncCompletedEventArgs(overallStatus, error, false, callData.UserState);
                if (instance.ConfigureScannersCompleted != null)
                {
                    instance.ConfigureScannersCompleted(instance, blockedArgs);

                }

                logger.Log(string.Format("Scanner [model : {0} serial: {1}] cannot be configured while firmware is being updated in the scanner", curScanner.Model, curScanner.SerialNumber));
                return;
            }


            // ReadConfigurationData raises ConfigureScannersCompleted itself when reading fails,
            // so this method only returns.
            if (!ReadConfigurationData(callData, out attribValues, out attrBatchSizeValue, out attrBatchDelayValue, out exceptionAttributes, out exclusionAttributes))
            {
                return;
            }

            logger.Log(5, string.Format("ReadConfigurationData, batchSize: {0}, batchDelay: {1}, exceptionAttrs: {2}, exclusionAttrs: {3}", attrBatchSizeValue, attrBatchDelayValue, exceptionAttributes, exclusionAttributes));

            // Batch size precedence: the plug-in's RSMAttributeBatchSize when non-zero, else the
            // file value, else DEFAULT_ATTR_BATCH_SIZE. Example: plug-in 0 with file text 10 gives
            // 10; plug-in 0 with file text abc gives 5.
            attrBatchSize = curScanner.PlugIn.RSMAttributeBatchSize;
            if (attrBatchSize == 0)
            {
                if (string.IsNullOrEmpty(attrBatchSizeValue) || !int.TryParse(attrBatchSizeValue, out attrBatchSize))
                {
                    attrBatchSize = DEFAULT_ATTR_BATCH_SIZE;
                }
            }

            // An empty delay keeps 0; text that does not parse is replaced by
            // DEFAULT_ATTR_BATCH_DELAY.
            if (!string.IsNullOrEmpty(attrBatchDelayValue) && !int.TryParse(attrBatchDelayValue, out attrBatchDelay))
            {
                attrBatchDelay = DEFAULT_ATTR_BATCH_DELAY;
            }

            // Each list stays null when the file has no such element; otherwise it is sorted
            // ascending before being handed to the manager.
            List<int> exceptionList = null;
            List<int> exclusionList = null;
            if (!string.IsNullOrEmpty(exceptionAttributes))
            {
                exceptionList = CreateAttributeList(exceptionAttributes);
                exceptionList.Sort();
            }

            if (!string.IsNullOrEmpty(exclusionAttributes))
            {
                exclusionList = CreateAttributeList(exclusionAttributes);
                exclusionList.Sort();
            }

            // This manager scanner also carries firmware, dates and configuration name; the call
            // data's user state links its events back to this worker.
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(curScanner.HostIPAddress, curScanner.SerialNumber, curScanner.Model, curScanner.Firmware,
                                                                        curScanner.DateOfManufacture, curScanner.ConfigName, curScanner.DateofEProgramming, curScanner.IsRSM2);

            VeltaVan.IScannerAttributeValues scannerAttribValues = new ScannerAttributeValues(scnr, attribValues, attrBatchSize, attrBatchDelay, exceptionList, exclusionList);

            // Register for events of interest
            rsmCommMgr.StoreAttributesProgressChanged += instance.storeConfigurationProgressEventDelegate;
            rsmCommMgr.StoreAttributesCompleted += instance.methodCompletedEventDelegate;
            rsmCommMgr.SetAttributesProgressChanged += instance.storeConfigurationProgressEventDelegate;
            rsmCommMgr.SetAttributesCompleted += instance.methodCompletedEventDelegate;

            callData.ProgressEventNotifier = new AutoResetEvent(false);
            callData.CompletedEventNotifier = new AutoResetEvent(false);
            // Privilege mode is entered, if configured, before any attribute is written.
            EnablePrivilegeMode(scnr);
            if (callData.IsPersist)
            {
                rsmCommMgr.StoreAttributesAsync(scannerAttribValues, callData.UserState);
            }
            else
            {
                rsmCommMgr.SetAttributesAsync(scannerAttribValues, callData.UserState);
            }

            // process progress events till the process completes
            int callbackCounter = 0;
            // Same drain loop as ActivateNewFirmware, except each wait for progress is limited to
            // CONFIG_WAIT_TIME; after 60 s without a signal the loop ends and the completion wait
            // decides the result.
            while (!callData.Completed)
            {
                if (callData.IsProgEventArgListEmpty())
                {
                    if (callData.CompletedEventArg != null)
                    {
                        break;
                    }

                    // following is basic safe guard to avoid waiting indefinitely
                    if (!callData.ProgressEventNotifier.WaitOne(CONFIG_WAIT_TIME, false))
                    {
                        logger.Log(string.Format("Timeout occurred during configuration of scanner model {0}, serial {1}", curScanner.Model, curScanner.SerialNumber));
                        break;
                    }
                }

                RsmProgressChangedEventArgs eventArg = null;

                lock (callData.SyncObject)
                {
                    object progEventArg;
                    if (callData.RemoveFirstProgEventArg(out progEventArg))
                    {
                        if (progEventArg is RsmProgressChangedEventArgs)
                        {
                            eventArg = (RsmProgressChangedEventArgs)progEventArg;
                        }
                    }
                    else if (callData.CompletedEventArg != null)
                    {
                        callData.Completed = true;
                    }
                }

                if (eventArg != null)
                {
                    callbackCounter = (eventArg).ProgressPercentage;
                    RSMStatus status;
                    if (eventArg.Error == null)
                    {
                        status = RSMStatus.Succeeded;
                    }
                    else
                    {
                        status = FindRSMStatusFromError(eventArg.Error);
                    }

                    ConfigureScannersProgressChangedEventArgs e = new ConfigureScannersProgressChangedEventArgs(curScanner, status, callbackCounter, callData.UserState);
                    logger.Log(e);

                    if (instance.ConfigureScannersProgressChanged != null)
                    {
                        instance.ConfigureScannersProgressChanged(instance, e);
                    }

                    if (callbackCounter == COMPLETED_PERCENTAGE)
                    {
                        callData.Completed = true;
                    }

                    
                }
            }

            // Wait till method has completed or timeout occurs
            if (callData.CompletedEventNotifier.WaitOne(CONFIG_WAIT_TIME, false))
            {

                error   = callData.CompletedEventArg.Error;
                cancelled = callData.CompletedEventArg.Cancelled;
            }
            else
            {
                // No completion within another 60 s is reported as OperationTimedOut with a null
                // error, so the checks below leave that status as it is.
                overallStatus = RSMStatus.OperationTimedOut;
                error = null;

                logger.Log(string.Format("Timeout occurred during configuration of scanner model {0}, serial {1}", curScanner.Model, curScanner.SerialNumber));
            }

            // Unregister events to prevent duplicates
            rsmCommMgr.StoreAttributesProgressChanged -= instance.storeConfigurationProgressEventDelegate;
            rsmCommMgr.StoreAttributesCompleted -= instance.methodCompletedEventDelegate;
            rsmCommMgr.SetAttributesProgressChanged -= instance.storeConfigurationProgressEventDelegate;
            rsmCommMgr.SetAttributesCompleted -= instance.methodCompletedEventDelegate;


            if (cancelled)
            {
                overallStatus = RSMStatus.Cancelled;
            }

            if (error != null)
            {
                overallStatus = FindRSMStatusFromError(error);
            }

            // The provider state ends as READY only for Succeeded; a cancel, an error or a timeout
            // leaves STOPPED.
            if (overallStatus == RSMStatus.Succeeded)
                scannerDataProvider.SetRSMScannerStateSync(curScanner, GlobalEnumerations.RSMScannerStates.READY, 500);
            else
                scannerDataProvider.SetRSMScannerStateSync(curScanner, GlobalEnumerations.RSMScannerStates.STOPPED, 500);

            RSMAsyncCompletedEventArgs completedArgs = new RSMAsyncCompletedEventArgs(overallStatus, error, cancelled, callData.UserState);
            logger.Log(completedArgs);
            if (instance.ConfigureScannersCompleted != null)
            {
                instance.ConfigureScannersCompleted(instance, completedArgs);
            }

            callData.ClearProgEventArgs();
            callDataCollection.RemoveValue(callData.UserState);
        }

        /// <summary>
        /// there was a datetime problem that the CLR reads the date differently than other commands. So converted it manually
        /// </summary>
        /// <param name="dateString">data string</param>
        /// <returns></returns>
        private static DateTime ConvertToDateTime(string dateString)
        {
            // Parses text made of a two-digit day, a three-letter month and a two-digit year,
            // reading only the first seven characters after trimming; null, empty or text
            // containing MMM returns MinValue without parsing.
            if (string.IsNullOrEmpty(dateString) || dateString.Contains("MMM"))
            {
                return DateTime.MinValue;
            }
            // Text shorter than seven characters makes Substring throw, and the catch below turns
            // that into MinValue as well.
            try
            {
                dateString = dateString.Trim();
                string day = dateString.Substring(0, 2);
                string month = dateString.Substring(2, 3).ToUpper();
                string year = dateString.Substring(5, 2);
                int intDay, intYear;
                // A day that is not a number becomes -1, which makes the DateTime constructor
                // throw so the catch returns MinValue.
                if (!Int16.TryParse(day, out Int16 d))
                {
                    intDay = -1;
                }
                else { intDay = d; }

                if (!Int16.TryParse(year, out Int16 y))
                {
                    intYear = -1;
                }
                else { intYear = y; }

                // Two-digit years are placed in a century: above 80 in the 1900s, below 80 in the
                // 2000s, so 95 gives 1995 and 21 gives 2021.
                if (intYear > 80)
                {
                    intYear = 1900 + intYear;// somewhere around 1900
                }

                if (intYear < 80)
                {
                    intYear = 2000 + intYear;// from 2000 to 2079. Need to change before 2080.
                }

                int iMonth;
                // Month abbreviations are matched after upper-casing; any other text throws and is
                // caught below, returning MinValue.
                switch (month)
                {
                    case "JAN":
                        iMonth = 1;
                        break;
                    case "FEB":
                        iMonth = 2;
                        break;
                    case "MAR":
                        iMonth = 3;
                        break;
                    case "APR":
                        iMonth = 4;
                        break;
                    case "MAY":
                        iMonth = 5;
                        break;
                    case "JUN":
                        iMonth = 6;
                        break;
                    case "JUL":
                        iMonth = 7;
                        break;
                    case "AUG":
                        iMonth = 8;
                        break;
                    case "SEP":
                        iMonth = 9;
                        break;
                    case "OCT":
                        iMonth = 10;
                        break;
                    case "NOV":
                        iMonth = 11;
                        break;
                    case "DEC":
                        iMonth = 12;
                        break;
                    default:
                        throw (new Exception());
                }
                return new DateTime(intYear, iMonth, intDay);

            }
            catch
            {
                // The failure is logged with the trimmed text and MinValue is returned, which
                // ToFormattedDateString prints with year 01.
                Logger.Instance().Log(string.Format("Exception occurred converting {0} to DateTime object", dateString));
                return DateTime.MinValue;
            }
        }


        /// <summary>
        /// Converts VeltaVan IScanner list to RSMScanner list
        /// </summary>
        /// <param name="discoveredScanners">Discovered scanners</param>
        /// <param name="scanners">RSMScanner list</param>
        /// <returns>Returns true if the conversion is successful</returns>
        private static bool ConvertToRSMScanners(IScanner[] discoveredScanners, out List<RSMScanner> scanners)
        {
            // Converts every manager scanner through CreateRSMScanner; an empty array gives an
            // empty list and false, never null, so callers can iterate the output either way.
            bool status = true;
            int scnrsCount = discoveredScanners.Length;

            if (scnrsCount > 0)
            {
                scanners = new List<RSMScanner>(scnrsCount);
                foreach (IScanner s in discoveredScanners)
                {
                    RSMScanner newScanner = CreateRSMScanner(s);

                    scanners.Add(newScanner);
                }
            }
            else
            {
                scanners = new List<RSMScanner>();
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Converts VeltaVan IScanner list to RSMScannerModel list
        /// </summary>
        /// <param name="discoveredScanners">Discovered scanners</param>
        /// <param name="scannerModels">RSMScannerModel list</param>
        /// <returns>Returns true if the conversion is successful</returns>
        private static bool ConvertToScannerModels(IScanner[] discoveredScanners, out List<ScannerModel> scannerModels)
        {
            // Keeps one model per distinct model string and asks the provider once per string:
            // scanners of models A, A and B give two provider calls and two entries; it returns
            // false only when the input array was empty.
            bool status = true;
            Dictionary<string, ScannerModel> modelList = new Dictionary<string, ScannerModel>();
            foreach (IScanner s in discoveredScanners)
            {
                if (!modelList.ContainsKey(s.Model))
                {
                    MeltaLor.ScannerModel model = scannerDataProvider.GetScannerModel(s.Model);
                    modelList.Add(s.Model, model);
                }
            }

            List<ScannerModel> modelCollection = new List<ScannerModel>(modelList.Count);
            foreach (ScannerModel device in modelList.Values)
            {
                modelCollection.Add(device);
            }

            scannerModels = modelCollection;
            if (modelCollection.Count == 0)
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="strCommaSeperatedAttributes"></param>
        /// <returns></returns>
        private static List<int> CreateAttributeList(string strCommaSeperatedAttributes)
        {
            // Splits on commas and spaces and keeps only tokens that parse as int; empty tokens,
            // such as the one between a comma and a following space, and non-numeric tokens are
            // dropped. Example: 1, 2,x gives [1, 2].
            List<int> attributes = new List<int>();
            if (!string.IsNullOrEmpty(strCommaSeperatedAttributes))
            {
                string[] atribs = strCommaSeperatedAttributes.Split(new char[] { ',', ' ' });
                foreach (string s in atribs)
                {
                    int attrib;
                    if (int.TryParse(s, out attrib))
                    {
                        attributes.Add(attrib);
                    }
                }
            }

            return attributes;
        }

        /// <summary>
        /// Selects which attribute list SwitchParameterScannerbility sends.
        /// </summary>
        private enum ParameterScannerbility
        {
            On, Off
        }

        /// <summary>
        /// Create RSMScanner from IScanner
        /// </summary>
        /// <param name="scnr">Scanner</param>
        /// <returns>Returns new RSMScanner instance</returns>
        private static RSMScanner CreateRSMScanner(IScanner scnr)
        {
            // Builds the caller-facing scanner from a manager scanner: copies identity fields,
            // maps the manager's host-mode string to ScannerManageMode, reformats dates, looks up
            // installed and latest plug-ins through the data provider and attaches scale details.
            RSMScanner curScnr = new RSMScanner(scnr.SerialNumber,
                                scnr.Model,
                                scnr.HostIpAddress);

            curScnr.Id = scnr.Id;

            // Unrecognized host-mode strings map to UsbIbm, the same as USBIBMHID; SNAPI always
            // maps to ManualSnapi, never to AutoImageSnapi.
            switch (scnr.ScannerType)
            {
                case SCANNER_HIDKB:
                    curScnr.ScannerManageMode = GlobalEnumerations.ScannerCommunicationMode.KeyboardWedge;
                    break;
                case SCANNER_IBMOPOS:
                    curScnr.ScannerManageMode = GlobalEnumerations.ScannerCommunicationMode.UsbIbm;
                    break;
                case SCANNER_USB_OPOS:
                    curScnr.ScannerManageMode = GlobalEnumerations.ScannerCommunicationMode.UsbOpos;
                    break;
                case SCANNER_SNAPI:
                    curScnr.ScannerManageMode = GlobalEnumerations.ScannerCommunicationMode.ManualSnapi;
                    break;
                default:
                    curScnr.ScannerManageMode = GlobalEnumerations.ScannerCommunicationMode.UsbIbm;
                    break;
            }

            curScnr.Firmware = scnr.Firmware;
            curScnr.DateOfManufacture = scnr.ManufactureDate;
            curScnr.ConfigName = scnr.ConfigName;
            curScnr.ParentScannerID = scnr.ParentScannerID;
            DateTime dateTime = ConvertToDateTime(scnr.DateOfFirstElectronicProgramming);
            curScnr.DateofEProgramming = ToFormattedDateString(dateTime, "YY-MM-DD", string.Empty);
            // Plug-in lookups need the provider, so a scanner converted before Instance supplied
            // one gets no PlugIn or LatestPlugIn.
            if (scannerDataProvider != null)
            {
                string combFwRev = string.Empty;
                scnr.Properties.TryGetValue(COMB_FW_VERSION, out combFwRev);
                // BluetoothState 1 with a first child entry holding model number and firmware: the
                // child supplies SecondaryModel and SecondaryFirmware, and the combined lookup
                // gets the child's data first; state 2 with such a parent entry swaps the order,
                // putting this scanner's model and firmware first.
                if (scnr.BluetoothState == 1 && scnr.ChildScanners.Count>0 && scnr.ChildScanners[0].ContainsKey("modelnumber") && scnr.ChildScanners[0].ContainsKey(operationFirmware))
                {
                    curScnr.SecondaryFirmware = scnr.ChildScanners[0][operationFirmware];
                    curScnr.SecondaryModel = scnr.ChildScanners[0]["modelnumber"];
                    curScnr.PlugIn = scannerDataProvider.GetCombinedScannerPluginVersion(scnr.ChildScanners[0]["modelnumber"], scnr.ChildScanners[0][operationFirmware], combFwRev, scnr.Model, scnr.Firmware, scnr.BluetoothState);
                    curScnr.LatestPlugIn = scannerDataProvider.GetLatestCombinedScannerPluginVersion(scnr.Model, scnr.ChildScanners[0]["modelnumber"]);
                }
                else if (scnr.BluetoothState == 2 && scnr.ParentScanner.ContainsKey("modelnumber") && scnr.ParentScanner.ContainsKey(operationFirmware))
                {
                    curScnr.SecondaryModel = scnr.ParentScanner["modelnumber"];
                    curScnr.SecondaryFirmware = scnr.ParentScanner[operationFirmware];
                    curScnr.PlugIn= scannerDataProvider.GetCombinedScannerPluginVersion(scnr.Model, scnr.Firmware, combFwRev, scnr.ParentScanner["modelnumber"], scnr.ParentScanner[operationFirmware], scnr.BluetoothState);
                    curScnr.LatestPlugIn = scannerDataProvider.GetLatestCombinedScannerPluginVersion(scnr.Model, scnr.ParentScanner["modelnumber"]);
                }
                else if (scnr.BluetoothState == 3)
                {
                    curScnr.PlugIn = scannerDataProvider.GetScannerPluginVersionForDirectBTScanner(scnr.Model, scnr.Firmware, combFwRev);
                    curScnr.LatestPlugIn = scannerDataProvider.GetLatestScannerPluginVersionForDirectBTScanner(scnr.Model, scnr.Firmware);
                }
                else
                {
                    curScnr.PlugIn = scannerDataProvider.GetScannerPluginVersion(scnr.Model, scnr.Firmware, combFwRev, scnr.DeviceClass);
                    curScnr.LatestPlugIn = scannerDataProvider.GetLatestScannerPluginVersion(scnr.Model, scnr.Firmware, "", scnr.DeviceClass);
                }
            }

            //Populate scale details
            if (scnr.Properties.ContainsKey(SCALE_SERIAL_NUMBER) && scnr.Properties.ContainsKey(SCALE_MODEL_NUMBER))
            {
                RSMScale scale = new RSMScale(scnr.Properties[SCALE_SERIAL_NUMBER], scnr.Properties[SCALE_MODEL_NUMBER], curScnr, scnr.Id);
                string strValue = "";
                if (!scnr.Properties.TryGetValue(SCALE_FIRMWARE, out strValue))
                {
                    strValue = "";
                }
                scale.Firmware = strValue;
                if (!scnr.Properties.TryGetValue(SCALE_DATE_OF_MANUFACTURER, out strValue))
                {
                    strValue = "";
                }
                scale.DateManufactureEx = ConvertToDateTime(strValue);

                curScnr.Scale = scale;
            }
            curScnr.DateOfManufactureEx = ConvertToDateTime(scnr.ManufactureDate);
            curScnr.IsRSM2 = scnr.IsRSM2;
            curScnr.Properties = scnr.Properties;
            curScnr.BluetoothState = scnr.BluetoothState;
            return curScnr;
        }

        /// <summary>
        /// Reverse of CreateRSMScanner's mode mapping: both SNAPI modes become SNAPI and unlisted
        /// modes become USBIBMHID; the first-programming date is sent empty.
        /// </summary>
        private static VeltaVan.Scanner CreateCommRSMScanner(RSMScanner rsmScnr)
        {
            VeltaVan.Scanner comScnr = new Scanner(rsmScnr.HostIPAddress,
                            rsmScnr.SerialNumber, rsmScnr.Model,
                            rsmScnr.Firmware,
                            rsmScnr.DateOfManufacture, rsmScnr.ConfigName, string.Empty, rsmScnr.IsRSM2);
            comScnr.Id = rsmScnr.Id;
            switch (rsmScnr.ScannerType)
            {
                case GlobalEnumerations.ScannerCommunicationMode.KeyboardWedge:
                    comScnr.ScannerType = SCANNER_HIDKB;
                    break;
                case GlobalEnumerations.ScannerCommunicationMode.UsbIbm:
                    comScnr.ScannerType = SCANNER_IBMOPOS;
                    break;
                case GlobalEnumerations.ScannerCommunicationMode.UsbOpos:
                    comScnr.ScannerType = SCANNER_USB_OPOS;
                    break;
                case GlobalEnumerations.ScannerCommunicationMode.ManualSnapi:
                    comScnr.ScannerType = SCANNER_SNAPI;
                    break;
                case GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi:
                    comScnr.ScannerType = SCANNER_SNAPI;
                    break;
                default:
                    comScnr.ScannerType = SCANNER_IBMOPOS;
                    break;
            }

            comScnr.Properties = rsmScnr.Properties;
            comScnr.BluetoothState = rsmScnr.BluetoothState;
            return comScnr;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="scnr"></param>
        private static void DisablePrivilegeMode(IScanner scnr)
        {
            // A non-persistent write sent only when ExitPrivilegeModeAfterProgramming is set; the
            // manager's result is ignored.
            if (instance.ExitPrivilegeModeAfterProgramming)
            {
                ScannerAttributeValues scannerAttribValues = new ScannerAttributeValues(scnr, DISABLE_PRIVILEDGE_MODE);
                rsmCommMgr.SetAttributes(scannerAttribValues, false);
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="scnr"></param>
        private static void EnablePrivilegeMode(IScanner scnr)
        {
            // A non-persistent write sent only when EnterPrivilegeModeWhenProgramming is set; the
            // manager's status is ignored, so a refused request does not stop the operation that
            // follows.
            if (instance.EnterPrivilegeModeWhenProgramming)
            {
                ScannerAttributeValues scannerAttribValues = new ScannerAttributeValues(scnr, ENABLE_PRIVILEDGE_MODE);
                rsmCommMgr.SetAttributes(scannerAttribValues, false);
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private static string ExtractFamily(string model)
        {
            // Takes the text before the first dash, so AB1234-XY gives AB1234; without a dash it
            // takes the first six characters, so a dashless model shorter than six characters
            // makes Substring throw.
            string family;
            int sepIndex = model.IndexOf('-');
            if (sepIndex != -1)
            {
                family = model.Substring(0, sepIndex);
            }
            else
            {
                family = model.Substring(0, 6);
            }

            return family;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="statusNum"></param>
        /// <returns></returns>
        private static RSMStatus FindRSMStatus(ResponseStatusValues statusNum)
        {
            // Maps manager status codes to RSMStatus; unlisted codes, INVALID_RESPONSE among them,
            // give Default, which FindRSMStatusFromError treats as no mapping;
            // INVALID_FIRMWARE_FILE and GENERIC_WMI_ERROR both give WMIGenericFailure.
            RSMStatus statusString;

            switch (statusNum)
            {
                case ResponseStatusValues.SUCCESS: statusString = RSMStatus.Succeeded; break;

                case ResponseStatusValues.UNKNOWN_SCANNER: statusString = RSMStatus.ScannerNotFound; break;

                case ResponseStatusValues.CHECKSUM_ERROR_IN_FILE: statusString = RSMStatus.FileChecksumError; break;
                case ResponseStatusValues.FILE_NOT_EXIST: statusString = RSMStatus.FileNotFound; break;
                case ResponseStatusValues.FIRMWARE_ALREADY_RESIDENT: statusString = RSMStatus.FirmwareAlreadyResident; break;
                case ResponseStatusValues.FIRMWARE_UPDATE_ALREADY_IN_PROGRESS: statusString = RSMStatus.FirmwareDownloadAlreadyUnderway; break;
                case ResponseStatusValues.FIRMWARE_UNKNOWN: statusString = RSMStatus.FirmwareUnknown; break;
                case ResponseStatusValues.FIRMWARE_UPDGROUP_FAILED: statusString = RSMStatus.FirmwareUpdateFailure; break;
                case ResponseStatusValues.SCANNER_DISCONNECTED_DURING_FWUP: statusString = RSMStatus.ScnrDisconnDuringFWUpdate; break;
                case ResponseStatusValues.GENERIC_WMI_ERROR: statusString = RSMStatus.WMIGenericFailure; break;//used to be <INVALID_PARAMETER>
                case ResponseStatusValues.INVALID_PARAMETER: statusString = RSMStatus.ParameterValidationFailure; break;
                case ResponseStatusValues.INVALID_FIRMWARE_FILE: statusString = RSMStatus.WMIGenericFailure; break;
                case ResponseStatusValues.API_DRIVER_CORRUPTED: statusString = RSMStatus.RSMDriverCorrupted; break;
                case ResponseStatusValues.API_COMMAND_NOT_SUPPORTED: statusString = RSMStatus.MethodNotSupported; break;
                case ResponseStatusValues.API_ATTRIBUTE_NOT_SUPPORTED: statusString = RSMStatus.PropertyNotSupported; break;
                case ResponseStatusValues.API_CANNOT_CAST_TO_CSCANNER:
                case ResponseStatusValues.API_INVALID_PARAMETER_PASSED:
                case ResponseStatusValues.GENERIC_CORESCANNER_API_FAILED: statusString = RSMStatus.CoreScannerGenericError; break;

                default: statusString = RSMStatus.Default; break;
            }

            return statusString;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        private static RSMStatus FindRSMStatusFromError(Exception error)
        {
            // First matches the exception message exactly, line breaks included, falling back to
            // UnknownErrorOccurred; then an Error status code entry in the exception's Data wins
            // when its mapping is not Default. Example: message Scanner not found with code
            // FILE_NOT_EXIST gives FileNotFound.
            RSMStatus status = RSMStatus.Default;

            switch (error.Message)
            {
                case "There was no host registered for the given IP address":
                    status = RSMStatus.HostNotRegistered;
                    break;
                case "Method was cancelled by caller":
                    status = RSMStatus.Cancelled;
                    break;
                case "Failed to connect\r\n\r\nPossible Reasons:\r\n- Host Name or IP Address may be incorrect\r\n- Currently logged-on user credentials may not be sufficient\r\n- Firewall group policies of remote host may not be configured":
                    status = RSMStatus.ConnectionFailure;
                    break;
                case "Firmware update failed":
                    status = RSMStatus.FirmwareUpdateFailure;
                    break;
                case "Invalid IP Address range":
                    status = RSMStatus.InvalidIPAddressRange;
                    break;
                case "Scanner not found":
                    status = RSMStatus.ScannerNotFound;
                    break;
                case "Error occurred when searching for scanners":
                    status = RSMStatus.ScannerSearchError;
                    break;
                case "Invalid Parameter":
                    status = RSMStatus.ParameterValidationFailure;
                    break;
                default:
                    status = RSMStatus.UnknownErrorOccurred;
                    break;
            }

            if (error.Data.Contains("Error status code"))
            {
                RSMStatus tempStatus = FindRSMStatus((ResponseStatusValues)error.Data["Error status code"]);
                if (tempStatus != RSMStatus.Default)
                {
                    status = tempStatus;
                }
            }

            return status;
        }

        /// <summary>
        /// get firmware revision code as integer
        /// </summary>
        /// <param name="firmwareName">FT14TN00.101.A4413 or RV1TN47.00.G1A</param>
        /// <returns></returns>
        private static int getFirmwareRevisionAsInt(string firmwareName)
        {
            // Eight-character names: the letter at index 6 counts tens from A and the digit at
            // index 7 adds units, so a name ending B3 gives 13; a final 0 or non-digit instead
            // adds 10, so B0 gives 20.
            if (firmwareName.Length == 8)
            {
                if (firmwareName[7] > '0' && firmwareName[7] <= '9')
                {
                    return (firmwareName[6] - 'A') * 10 + firmwareName[7] - '0';
                }
                else // impossible value
                {
                    return (firmwareName[6] - 'A') * 10 + 10;
                }
            }
            else if (firmwareName.Length == 18)
            {
                int realRev;
                if (Int32.TryParse(firmwareName.Substring(9, 3), out realRev))
                {
                    if (firmwareName[13] == 'R')
                    {
                        return realRev * 10;
                    }
                    else
                    {
                        int subRev;
                        Int32.TryParse(firmwareName.Substring(14, 2), out subRev);
                        return realRev * 10 - 10 + subRev;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="userState"></param>
        private static void GetLocalScannerModels(object userState)
        {
            List<ScannerModel> scannerModels;
            // Reports the local host's models in one progress event at 100 percent, only when
            // registration and discovery both succeeded.
            if (instance.GetLocalScannerModels(out scannerModels, userState))
            {
                GetScannerModelsProgressChangedEventArgs progressArgs = new GetScannerModelsProgressChangedEventArgs(scannerModels, LOCALHOST, COMPLETED_PERCENTAGE, userState);
                logger.Log(progressArgs);
                if (instance.GetLocalScannerModelsProgressChanged != null)
                {
                    instance.GetLocalScannerModelsProgressChanged(instance, progressArgs);
                }
            }

            // Process CompletedEventArg
            RSMAsyncCallData callData = null;
            RSMStatus status = RSMStatus.Default;
            Exception error = null;
            bool cancelled = false;

            // The completion carries the status, error and cancel flag left by RegisterHost and
            // DiscoverScanners; without an entry it reports Default with no error.
            if (callDataCollection.GetValue(userState, out callData))
            {
                status = callData.Status;
                error = callData.Error;
                cancelled = callData.Cancelled;
            }

            RSMAsyncCompletedEventArgs completedArgs = new RSMAsyncCompletedEventArgs(status, error, cancelled, userState);
            logger.Log(completedArgs);
            if (instance.GetLocalScannerModelsCompleted != null)
            {
                instance.GetLocalScannerModelsCompleted(instance, completedArgs);
            }

            // The entry is removed only if it existed, so a later call can reuse the same
            // userState.
            if (callData != null)
            {
                callDataCollection.RemoveValue(userState);
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="userState"></param>
        private static void GetLocalScanners(object userState)
        {
            List<RSMScanner> scanners;
            RSMStatus status = RSMStatus.Default;

            // Progress is raised once, at 100 percent, only when discovery succeeded, and the
            // reported scanners are also written to the CSV log.
            status = instance.GetLocalScanners(out scanners, userState);
            if (status == RSMStatus.Succeeded)
            {
                GetScannersProgressChangedEventArgs progressArgs = new GetScannersProgressChangedEventArgs(scanners, COMPLETED_PERCENTAGE, userState);
                logger.Log(progressArgs);

                if (instance.GetLocalScannersProgressChanged != null)
                {
                    instance.GetLocalScannersProgressChanged(instance, progressArgs);
                }

                instance.LogAllScanners(scanners, operationAssetInfo);
            }

            // Process CompletedEventArg
            RSMAsyncCallData callData = null;
            Exception error = null;
            bool cancelled = false;

            // In host-based mode the status, error and cancel flag stored by RegisterHost and
            // DiscoverScanners replace the local status for the completion event; in direct mode
            // no call data is read or removed.
            if (!instance.IsDirectCoreScannerAccess() && callDataCollection.GetValue(userState, out callData))
            {
                status = callData.Status;
                error = callData.Error;
                cancelled = callData.Cancelled;
            }

            RSMAsyncCompletedEventArgs completedArgs = new RSMAsyncCompletedEventArgs(status, error, cancelled, userState);
            logger.Log(completedArgs);
            if (instance.GetLocalScannersCompleted != null)
            {
                instance.GetLocalScannersCompleted(instance, completedArgs);
            }

            if (callData != null)
            {
                callDataCollection.RemoveValue(userState);
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="userState"></param>
        private static void GetNetworkScannerModels(object userState)
        {
            RSMStatus status = RSMStatus.Succeeded;
            Exception error = null;
            bool cancelled = false;
            string strNetworkStartIP = null;
            string strNetworkEndIP = null;
            IPAddress networkStartIP = null;
            IPAddress networkEndIP = null;
            RSMAsyncCompletedEventArgs completedArgs = null;

            // The first out value, held in cancelled, only selects how the range is built: true
            // parses explicit start and end texts, false asks the manager to derive a range from
            // the start text alone; it is overwritten later by the completion's Cancelled flag.
            scannerDataProvider.GetNetworkPreferences(out cancelled, out strNetworkStartIP, out strNetworkEndIP);
            if (cancelled)
            {
                // Get start and end IP Addresses from settings
                if (!IPAddress.TryParse(strNetworkStartIP, out networkStartIP) ||
                    !IPAddress.TryParse(strNetworkEndIP, out networkEndIP))
                {
                    status = RSMStatus.InvalidIPAddressRange;
                }
            }
            else if (!RsmCommunicationManager.FindIpAddressRange(strNetworkStartIP, out networkStartIP, out networkEndIP))
            {
                status = RSMStatus.InvalidIPAddressRange;
            }

            // Register host adapters within given IP Address range
            if (status == RSMStatus.Succeeded)
            {
                // Host registration runs synchronously on this worker with the same userState, so
                // it shares the call data used by the discovery below.
                status = RegisterHosts(networkStartIP, networkEndIP, userState);
                if (status != RSMStatus.Succeeded)
                {
                    error = new Exception(status.ToString());
                    completedArgs = new RSMAsyncCompletedEventArgs(status, error, false, userState);
                    logger.Log(completedArgs);
                    if (instance.GetNetworkScannerModelsCompleted != null)
                    {
                        instance.GetNetworkScannerModelsCompleted(instance, completedArgs);
                    }

                    return;
                }
            }
            else
            {
                // An invalid range ends here with InvalidIPAddressRange and an error whose message
                // FindRSMStatusFromError would map to the same status.
                error = new Exception("Invalid IP Address range");
                completedArgs = new RSMAsyncCompletedEventArgs(status, error, false, userState);
                logger.Log(completedArgs);
                if (instance.GetNetworkScannerModelsCompleted != null)
                {
                    instance.GetNetworkScannerModelsCompleted(instance, completedArgs);
                }

                return;
            }

            // Get scanner models by means of DiscoverScannersAsync method of CommunicationManager class
            RSMAsyncCallData callData;
            // RegisterHosts leaves its entry in the collection and clears its completion argument,
            // so it is normally reused here; the notifiers are reset and Completed set false
            // because registration may have ended its loop with Completed true.
            if (!callDataCollection.GetValue(userState, out callData))
            {
                callData = new RSMAsyncCallData(userState);
                callDataCollection.AddValue(callData);
            }

            if (callData.ProgressEventNotifier == null)
            {
                callData.ProgressEventNotifier = new AutoResetEvent(false);
            }
            if (callData.CompletedEventNotifier == null)
            {
                callData.CompletedEventNotifier = new AutoResetEvent(false);
            }

            callData.ProgressEventNotifier.Reset();
            callData.CompletedEventNotifier.Reset();
            rsmCommMgr.DiscoverScannersAsync(networkStartIP, networkEndIP, userState);

            int percentCompleted = 0;
            callData.Completed = false;
            while (!callData.Completed)
            {
                if (callData.IsProgEventArgListEmpty())
                {
                    if (callData.CompletedEventArg != null)
                    {
                        break;
                    }

                    callData.ProgressEventNotifier.WaitOne();
                }

                DiscoverScannersProgressChangedEventArgs eventArg = null;

                lock (callData.SyncObject)
                {
                    object progEventArg;
                    if (callData.RemoveFirstProgEventArg(out progEventArg))
                    {
                        if (progEventArg is DiscoverScannersProgressChangedEventArgs)
                        {
                            eventArg = (DiscoverScannersProgressChangedEventArgs)progEventArg;
                        }
                    }
                    else if (callData.CompletedEventArg != null)
                    {
                        callData.Completed = true;
                    }
                }

                if (eventArg != null)
                {
                    percentCompleted = eventArg.ProgressPercentage;
                    if (eventArg.Error == null)
                    {
                        status = RSMStatus.Succeeded;
                    }
                    else
                    {
                        status = FindRSMStatusFromError(eventArg.Error);
                    }

                    List<ScannerModel> scannerModels;
                    // A progress event whose Results are empty produces no model event but still
                    // updates the percentage.
                    if (ConvertToScannerModels(eventArg.Results, out scannerModels))
                    {
                        GetScannerModelsProgressChangedEventArgs progressArgs = new GetScannerModelsProgressChangedEventArgs(scannerModels,
                                                                                                                                   eventArg.HostIpAddress,
                                                                                                                                   percentCompleted,
                                                                                                                                   userState);
                        logger.Log(progressArgs);
                        if (instance.GetNetworkScannerModelsProgressChanged != null)
                        {
                            instance.GetNetworkScannerModelsProgressChanged(instance, progressArgs);
                        }
                    }

                    if (percentCompleted == COMPLETED_PERCENTAGE)
                    {
                        callData.Completed = true;
                    }
                }
            }

            // Wait till method has completed
            callData.CompletedEventNotifier.WaitOne();

            // Process CompletedEventArg
            status = RSMStatus.Succeeded;
            // Only the completion's cancel flag and error decide the final status; errors reported
            // by single hosts during progress do not.
            error = callData.CompletedEventArg.Error;
            cancelled = callData.CompletedEventArg.Cancelled;
            if (cancelled)
            {
                status = RSMStatus.Cancelled;
            }

            if (error != null)
            {
                status = FindRSMStatusFromError(error);
            }

            completedArgs = new RSMAsyncCompletedEventArgs(status, error, cancelled, userState);
            logger.Log(completedArgs);
            if (instance.GetNetworkScannerModelsCompleted != null)
            {
                instance.GetNetworkScannerModelsCompleted(instance, completedArgs);
            }

            callData.ClearProgEventArgs();
            callDataCollection.RemoveValue(callData.UserState);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="userState"></param>
        private static void GetNetworkScanners(object userState)
        {
            RSMStatus status = RSMStatus.Succeeded;
            Exception error = null;
            bool cancelled = false;
            string startIPString = null;
            string endIPString = null;
            IPAddress startIP = null;
            IPAddress endIP = null;
            RSMAsyncCompletedEventArgs completedArgs = null;

            // Same range selection and host registration as GetNetworkScannerModels; the
            // difference is that results are converted to scanners, logged to the CSV and raised
            // through GetNetworkScannersProgressChanged.
            scannerDataProvider.GetNetworkPreferences(out cancelled, out startIPString, out endIPString);
            if (cancelled)
            {
                // Get start and end IP Addresses from settings
                if (!IPAddress.TryParse(startIPString, out startIP) ||
                    !IPAddress.TryParse(endIPString, out endIP))
                {
                    status = RSMStatus.InvalidIPAddressRange;
                }
            }
            else if (!RsmCommunicationManager.FindIpAddressRange(startIPString, out startIP, out endIP))
            {
                status = RSMStatus.InvalidIPAddressRange;
            }

            // Register host adapters within given IP Address range
            if (status == RSMStatus.Succeeded)
            {
                status = RegisterHosts(startIP, endIP, userState);
                if (status != RSMStatus.Succeeded)
                {
                    error = new Exception(status.ToString());
                    completedArgs = new RSMAsyncCompletedEventArgs(status, error, false, userState);
                    logger.Log(completedArgs);
                    if (instance.GetNetworkScannersCompleted != null)
                    {
                        instance.GetNetworkScannersCompleted(instance, completedArgs);
                    }

                    return;
                }
            }
            else
            {
                error = new Exception("Invalid IP Address range");
                completedArgs = new RSMAsyncCompletedEventArgs(status, error, false, userState);
                logger.Log(completedArgs);
                if (instance.GetNetworkScannersCompleted != null)
                {
                    instance.GetNetworkScannersCompleted(instance, completedArgs);
                }

                return;
            }

            RSMAsyncCallData callData;
            // Reuses the entry RegisterHosts left behind, resetting its notifiers and Completed
            // flag before discovery starts.
            if (!callDataCollection.GetValue(userState, out callData))
            {
                callData = new RSMAsyncCallData(userState);
                callDataCollection.AddValue(callData);
            }

            if (callData.ProgressEventNotifier == null)
            {
                callData.ProgressEventNotifier = new AutoResetEvent(false);
            }

            if (callData.CompletedEventNotifier == null)
            {
                callData.CompletedEventNotifier = new AutoResetEvent(false);
            }

            callData.ProgressEventNotifier.Reset();
            callData.CompletedEventNotifier.Reset();

            rsmCommMgr.DiscoverScannersAsync(startIP, endIP, userState);

            int percentCompleted = 0;
            callData.Completed = false;

            while (!callData.Completed)
            {
                if (callData.IsProgEventArgListEmpty())
                {
                    if (callData.CompletedEventArg != null)
                    {
                        break;
                    }

                    callData.ProgressEventNotifier.WaitOne();
                }

                DiscoverScannersProgressChangedEventArgs eventArg = null;

                lock (callData.SyncObject)
                {
                    object progEventArg;
                    if (callData.RemoveFirstProgEventArg(out progEventArg))
                    {
                        if (progEventArg is DiscoverScannersProgressChangedEventArgs)
                        {
                            eventArg = (DiscoverScannersProgressChangedEventArgs)progEventArg;
                        }
                    }
                    else if (callData.CompletedEventArg != null)
                    {
                        callData.Completed = true;
                    }
                }

                if (eventArg != null)
                {
                    percentCompleted = eventArg.ProgressPercentage;
                    if (eventArg.Error == null)
                    {
                        status = RSMStatus.Succeeded;
                    }
                    else
                    {
                        status = FindRSMStatusFromError(eventArg.Error);
                    }

                    List<RSMScanner> scanners;
                    // A host that reports no scanners produces no progress event, because
                    // ConvertToRSMScanners returns false for an empty array.
                    if (ConvertToRSMScanners(eventArg.Results, out scanners))
                    {
                        GetScannersProgressChangedEventArgs progressArgs = new GetScannersProgressChangedEventArgs(scanners,
                                                                                                                         percentCompleted,
                                                                                                                         userState);
                        if (instance.GetNetworkScannersProgressChanged != null)
                        {
                            instance.GetNetworkScannersProgressChanged(instance, progressArgs);
                        }

                        instance.LogAllScanners(scanners, operationAssetInfo);
                    }

                    if (percentCompleted == COMPLETED_PERCENTAGE)
                    {
                        callData.Completed = true;
                    }
                }
            }

            // Wait till method has completed
            callData.CompletedEventNotifier.WaitOne();

            // Process CompletedEventArg
            status = RSMStatus.Succeeded;
            // The final status depends only on the completion argument, not on per-host errors
            // seen during progress.
            error = callData.CompletedEventArg.Error;
            cancelled = callData.CompletedEventArg.Cancelled;

            if (cancelled)
            {
                status = RSMStatus.Cancelled;
            }

            if (error != null)
            {
                status = FindRSMStatusFromError(error);
            }

            completedArgs = new RSMAsyncCompletedEventArgs(status, error, cancelled, userState);
            logger.Log(completedArgs);
            if (instance.GetNetworkScannersCompleted != null)
            {
                instance.GetNetworkScannersCompleted(instance, completedArgs);
            }

            callData.ClearProgEventArgs();
            callDataCollection.RemoveValue(callData.UserState);
        }

        private static void GetScannerConfigurations(object paramObj)
        {
            // Enters privilege mode on each scanner, if configured, then requests all
            // configurations in one manager call and reports each scanner's response as its own
            // progress event.
            RSMAsyncCallData callData = (RSMAsyncCallData)paramObj;
            List<RSMScanner> userScanners = callData.Scanners;
            List<IScanner> scanners = new List<IScanner>();
            Dictionary<string, RSMScanner> userScannersDict = new Dictionary<string, RSMScanner>();

            foreach (RSMScanner s in userScanners)
            {
                VeltaVan.Scanner scnr = new Scanner(s.HostIPAddress,
                        s.SerialNumber, s.Model,
                                                                   s.Firmware,
                                                                    s.DateOfManufacture, s.ConfigName, s.DateofEProgramming, s.IsRSM2);

                scanners.Add(scnr);
                // Keyed by serial number; duplicate serials in the input make Dictionary.Add throw
                // on this worker thread.
                userScannersDict.Add(s.SerialNumber, s);
                EnablePrivilegeMode(scnr);
            }

            // Register for events of interest
            rsmCommMgr.GetConfigurationsProgressChanged += instance.getConfigurationsProgressEventDelegate;
            rsmCommMgr.GetConfigurationsCompleted += instance.methodCompletedEventDelegate;

            callData.ProgressEventNotifier = new AutoResetEvent(false);
            callData.CompletedEventNotifier = new AutoResetEvent(false);

            rsmCommMgr.GetConfigurationsAsync(scanners.ToArray(), callData.UserState);

            // process progress events till the process completes
            int callbackCounter = 0;
            while (!callData.Completed)
            {
                if (callData.IsProgEventArgListEmpty())
                {
                    if (callData.CompletedEventArg != null)
                    {
                        break;
                    }
                    callData.ProgressEventNotifier.WaitOne();
                }

                RsmProgressChangedEventArgs eventArg = null;

                lock (callData.SyncObject)
                {
                    object progEventArg;
                    if (callData.RemoveFirstProgEventArg(out progEventArg))
                    {
                        if (progEventArg is RsmProgressChangedEventArgs)
                        {
                            eventArg = (RsmProgressChangedEventArgs)progEventArg;
                        }
                    }
                    else if (callData.CompletedEventArg != null)
                    {
                        callData.Completed = true;
                    }
                }

                if (eventArg != null)
                {
                    callbackCounter = (eventArg).ProgressPercentage;
                    RSMStatus status;
                    if (eventArg.Error == null)
                    {
                        status = RSMStatus.Succeeded;
                    }
                    else
                    {
                        status = FindRSMStatusFromError(eventArg.Error);
                    }

                    IScannerResponse scnrResponse = eventArg.Response;
                    RSMScanner curScanner;
                    // The response scanner's Key is looked up in the serial-number map; on a miss
                    // the scanner is rebuilt from the response and DisablePrivilegeMode is sent to
                    // it.
                    if (!(userScannersDict.TryGetValue(scnrResponse.Scanner.Key, out curScanner)))
                    {
                        curScanner = CreateRSMScanner(scnrResponse.Scanner);
                        DisablePrivilegeMode(scnrResponse.Scanner);
                    }

                    // Each progress event carries the raw configuration text returned for that
                    // scanner.
                    GetScannerConfigurationsProgressChangedEventArgs e = new GetScannerConfigurationsProgressChangedEventArgs(curScanner, status, scnrResponse.Response, callbackCounter, callData.UserState);
                    logger.Log(e);

                    if (instance.GetScannerConfigurationsProgressChanged != null)
                    {
                        instance.GetScannerConfigurationsProgressChanged(instance, e);
                    }

                    if (callbackCounter == COMPLETED_PERCENTAGE)
                    {
                        callData.Completed = true;
                    }
                }
            }

            // Wait till method has completed
            callData.CompletedEventNotifier.WaitOne();

            // Unregister events to prevent duplicates
            rsmCommMgr.GetConfigurationsProgressChanged -= instance.getConfigurationsProgressEventDelegate;
            rsmCommMgr.GetConfigurationsCompleted -= instance.methodCompletedEventDelegate;

            // Process CompletedEventArg
            RSMStatus overallStatus = RSMStatus.Succeeded;
            Exception error = callData.CompletedEventArg.Error;
            bool cancelled = callData.CompletedEventArg.Cancelled;
            if (cancelled)
            {
                overallStatus = RSMStatus.Cancelled;
            }

            if (error != null)
            {
                overallStatus = FindRSMStatusFromError(error);
            }

            RSMAsyncCompletedEventArgs completedArgs = new RSMAsyncCompletedEventArgs(overallStatus, error, cancelled, callData.UserState);
            logger.Log(completedArgs);
            if (instance.GetScannerConfigurationsCompleted != null)
            {
                instance.GetScannerConfigurationsCompleted(instance, completedArgs);
            }

            callData.ClearProgEventArgs();
            callDataCollection.RemoveValue(callData.UserState);
        }

        /// <summary>
        /// Checks whether the given feature is safe to use. e.g. Scanner with DS920 model can go in corrupt state when switched to SNAPI.
        /// </summary>
        /// <param name="feature">The scanner feature</param>
        /// <param name="scanner">The scanner info</param>
        /// <returns></returns>
        private static bool IsFeatureSafe(GlobalEnumerations.ScannerFeatures feature, RSMScanner scanner)
        {
            // Defaults to true; only SeriesTwo for a model starting with the tested prefix and
            // SnapiFirmwareDownload for the tested firmware revision return false, while
            // PluginDownload and ConfigImport always return true.
            bool retVal = true;

            switch (feature)
            {
                case GlobalEnumerations.ScannerFeatures.SeriesTwo:
                    if (scanner.Model.StartsWith("DS920"))
                    {
                        retVal = false;
                    }

                    break;
                case GlobalEnumerations.ScannerFeatures.PluginDownload:
                    break;
                case GlobalEnumerations.ScannerFeatures.ConfigImport:
                    break;
                case GlobalEnumerations.ScannerFeatures.SnapiFirmwareDownload:
                    // Scanner with firmware revision NBRPUAAI cannot be upgraded to any other revision if the device is
                    // in SNAPI mode.
                    if (scanner.Firmware == "NBRPUAAI")
                    {
                        retVal = false;
                    }

                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Forwards each non-empty HID keyboard read to every manually switched scanner as barcode
        /// data of type -1, so with two manual scanners one read raises two events.
        /// </summary>
        private static void KbDataData(object sender, HIDEventArgs e)
        {
            if(string.IsNullOrEmpty(e.BarcodeData))
            {
                return;
            }
            if (manuallySwitchedScanners.Count != 0)
            {
                foreach (RSMScanner s in manuallySwitchedScanners.Values)
                {
                    string barcodeData = e.BarcodeData;

                    RSMScannerBarcodeDataArgs args = new RSMScannerBarcodeDataArgs(s, -1, barcodeData, barcodeData, DateTime.Now, s.ScannerType.ToString());
                    if (instance.ScannersBarcodeDataEvent != null)
                        instance.ScannersBarcodeDataEvent(instance, args);
                }
            }
        }

        private static void Pause(int milliseconds)
        {
        }

        /// <summary>
        /// Reads the whole file; when an element occurs more than once the last occurrence wins. A
        /// file that cannot be opened and XML that cannot be parsed each raise
        /// ConfigureScannersCompleted with their own status and return false.
        /// </summary>
        private static bool ReadConfigurationData(RSMAsyncCallData callData, out string attribValues, out string attrBatchValue, out string batchDelay, out string exceptions, out string exclusions)
        {
            attribValues = string.Empty;
            attrBatchValue = string.Empty;
            batchDelay = string.Empty;
            exceptions = string.Empty;
            exclusions = string.Empty;

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.IgnoreWhitespace = true;
            readerSettings.IgnoreComments = true;

            // Read the attribute values into a string
            XmlReader reader;
            try
            {
                reader = XmlReader.Create(callData.Filepath, readerSettings);
            }
            catch (Exception ex)
            {
                logger.Log(ex.Message);
                logger.Log(ex.StackTrace);
                RSMStatus status = RSMStatus.ScannerConfigurationFileReadError;
                Exception error = ex;
                RSMAsyncCompletedEventArgs completedArgs = new RSMAsyncCompletedEventArgs(status, error, false, callData.UserState);
                logger.Log(completedArgs);
                if (instance.ConfigureScannersCompleted != null)
                {
                    instance.ConfigureScannersCompleted(instance, completedArgs);
                }

                return false;
            }

            try
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement())
                    {
                        // Reading attribute batch size.
                        if (reader.Name == TAG_NAME_ATTR_BATCH_SIZE)
                        {
                            attrBatchValue = reader.ReadString();
                        }

                        // Reading RSM attribute values.
                        if (reader.Name == TAG_NAME_ATTRIBUTE_LIST)
                        {
                            // ReadOuterXml returns the element with all its children and moves the
                            // reader past it, so the next Read continues after the list.
                            attribValues = reader.ReadOuterXml();
                        }

                        // Reading attribute batch delay.
                        if (reader.Name == TAG_NAME_ATTR_BATCH_DELAY)
                        {
                            batchDelay = reader.ReadString();
                        }

                        // Reading attribute exception list.
                        if (reader.Name == TAG_NAME_ATTR_EXCEPTION_LIST)
                        {
                            exceptions = reader.ReadString();
                        }

                        // Reading attribute exclusion list.
                        if (reader.Name == TAG_NAME_ATTR_EXCLUTION_LIST)
                        {
                            exclusions = reader.ReadString();
                        }
                    }
                }
            }
            catch (XmlException xmlException)
            {
                logger.Log(xmlException.Message);
                logger.Log(xmlException.StackTrace);
                RSMStatus status = RSMStatus.XmlConfigurationFileReadError;
                Exception error = xmlException;
                RSMAsyncCompletedEventArgs completedArgs = new RSMAsyncCompletedEventArgs(status, error, false, callData.UserState);
                logger.Log(completedArgs);
                if (instance.ConfigureScannersCompleted != null)
                {
                    instance.ConfigureScannersCompleted(instance, completedArgs);
                }

                return false;
            }
            finally
            {
                // The reader is closed whether parsing finished or failed with an XmlException.
                reader.Close();
            }

            // Remove the header section of the read configuration.
            int index = attribValues.IndexOf(">");
            // Everything up to the first closing bracket is the list's opening tag, possibly with
            // attributes; it is replaced by a bare opening attrib_list tag. With no list in the
            // file the text is empty, IndexOf gives -1, and the result is that opening tag alone.
            attribValues = attribValues.Remove(0, index + 1);
            attribValues = attribValues.Insert(0, "<attrib_list>");
            logger.Log(5, attribValues);
            return true;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="startIPAddress"></param>
        /// <param name="endIPAddress"></param>
        /// <param name="userState"></param>
        /// <returns></returns>
        private static RSMStatus RegisterHosts(IPAddress startIPAddress, IPAddress endIPAddress, object userState)
        {
            // Registers every host in the range and records each one reported without error in the
            // shared host collection; the result is Succeeded if at least one parseable host
            // registered, RegistrationFailed otherwise, and Cancelled when the call data's
            // Cancelled flag is set.
            RSMStatus status = RSMStatus.RegistrationFailed;

            // Register for events of interest
            rsmCommMgr.RegisterHostsProgressChanged += instance.registerHostsProgressEventDelegate;
            rsmCommMgr.RegisterHostsCompleted += instance.methodCompletedEventDelegate;

            RSMAsyncCallData callData = null;
            if (!(callDataCollection.GetValue(userState, out callData)))
            {
                callData = new RSMAsyncCallData(userState);
                callDataCollection.AddValue(callData);
            }
            if (callData.ProgressEventNotifier == null)
            {
                callData.ProgressEventNotifier = new AutoResetEvent(false);
            }

            if (callData.CompletedEventNotifier == null)
            {
                callData.CompletedEventNotifier = new AutoResetEvent(false);
            }

            rsmCommMgr.RegisterHostsAsync(startIPAddress, endIPAddress, userState);

            // process progress events till the process completes
            while (!callData.Completed)
            {
                if (callData.IsProgEventArgListEmpty())
                {
                    if (callData.CompletedEventArg != null)
                    {
                        break;
                    }

                    callData.ProgressEventNotifier.WaitOne();
                }

                RegisterHostsProgressChangedEventArgs eventArg = null;

                lock (callData.SyncObject)
                {
                    object progEventArg;
                    if (callData.RemoveFirstProgEventArg(out progEventArg))
                    {
                        if (progEventArg is RegisterHostsProgressChangedEventArgs)
                        {
                            eventArg = (RegisterHostsProgressChangedEventArgs)progEventArg;
                        }
                    }
                    else if (callData.CompletedEventArg != null)
                    {
                        callData.Completed = true;
                    }
                }

                if (eventArg != null)
                {
                    // Progress with an error, or with host text that is not an IP address, is
                    // skipped without changing the status.
                    if (eventArg.Error == null)
                    {
                        IPAddress curHostIP = null;
                        if (IPAddress.TryParse(eventArg.HostIpAddress, out curHostIP))
                        {
                            hosts.Add(new RSMHost(curHostIP, true));
                            status = RSMStatus.Succeeded;

                            if (eventArg.ProgressPercentage == COMPLETED_PERCENTAGE)
                            {
                                callData.Completed = true;
                            }
                        }
                    }
                }
            }

            // Wait till method has completed
            callData.CompletedEventNotifier.WaitOne();

            // Unregister events to prevent duplicates
            rsmCommMgr.RegisterHostsProgressChanged -= instance.registerHostsProgressEventDelegate;
            rsmCommMgr.RegisterHostsCompleted -= instance.methodCompletedEventDelegate;

            if (callData.Cancelled)
            {
                status = RSMStatus.Cancelled;
            }

            callData.ClearProgEventArgs();
            // Clearing the completion argument lets the discovery that follows on the same call
            // data wait for its own completion instead of seeing this one.
            callData.CompletedEventArg = null;
            return status;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void RSMCommActivateNewFirmwareProgressChanged(object sender, RsmProgressChangedEventArgs e)
        {
            // Queues the argument and wakes the worker under the call data lock, the same lock the
            // worker holds while dequeuing; events for unknown userStates are dropped.
            if (callDataCollection.GetValue(e.UserState, out RSMAsyncCallData callData))
            {
                lock (callData.SyncObject)
                {
                    callData.AddProgEventArg(e);
                    callData.ProgressEventNotifier.Set();
                }
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void RSMCommBarcodeDataEvent(object sender, BarcodeDataArgs e)
        {
            // Converts the manager scanner; one with an empty serial number is replaced by the
            // stored manually switched object with the same Id, so subscribers see the scanner
            // they selected.
            if (e.Scanner != null)
            {
                RSMScanner scanner = CreateRSMScanner(e.Scanner);
                if (scanner.SerialNumber == "" && manuallySwitchedScanners.ContainsKey(scanner.Id))
                {
                    scanner = manuallySwitchedScanners[scanner.Id];
                }
                if (scanner == null)
                {
                    return;
                }
                string scnrId = ScnrId(scanner);
                // Any data from the scanner removes its firmware-update key, after which
                // ConfigureScanners and UpdateFirmware accept it again.
                if (fwupScnrList.Contains(scnrId))
                {
                    fwupScnrList.Remove(scnrId);
                }

                if (e.IsImage)
                {
                    // The stream is rewound and loaded with OnLoad caching, so the bitmap is fully
                    // decoded at EndInit; the same stream is also passed on in the event.
                    e.ImageStream.Seek(0, SeekOrigin.Begin);
                    BitmapImage wrImage = new BitmapImage();
                    wrImage.BeginInit();
                    wrImage.CacheOption = BitmapCacheOption.OnLoad;
                    wrImage.StreamSource = e.ImageStream;
                    wrImage.EndInit();
                    GlobalEnumerations.ImageTypes imageType = GlobalEnumerations.ImageTypes.BitmapImage;
                    // Format codes 1, 3 and 4 map to Jpg, BitmapImage and Png; any other code
                    // keeps BitmapImage.
                    switch (e.ImageFormat)
                    {
                        case 1: imageType = GlobalEnumerations.ImageTypes.Jpg; break;
                        case 3: imageType = GlobalEnumerations.ImageTypes.BitmapImage; break;
                        case 4: imageType = GlobalEnumerations.ImageTypes.Png; break;
                    }

                    RSMScannerBarcodeDataArgs arg = new RSMScannerBarcodeDataArgs(scanner, wrImage, e.ImageFormat, DateTime.Now, scanner.ScannerType.ToString(), e.ImageStream, imageType);
                    wrImage = null;
                    if (instance.ScannersBarcodeDataEvent != null)
                        instance.ScannersBarcodeDataEvent(instance, arg);

                    // After the auto-image scanner delivers an image it is put back into image
                    // mode.
                    if (autoImageScannerID == e.Scanner.Id)
                    {
                        rsmCommMgr.SwitchToImageMode(e.Scanner.Id);
                    }
                }
                else
                {

                    // Barcode events carry the manager's data type, label and raw data; only
                    // these, not images, are written to the logger.
                    RSMScannerBarcodeDataArgs arg = new RSMScannerBarcodeDataArgs(scanner, e.DataType, e.DataLabel, e.RawData, DateTime.Now, scanner.ScannerType.ToString());
                    logger.Log(arg);
                    if (instance.ScannersBarcodeDataEvent != null)
                        instance.ScannersBarcodeDataEvent(instance, arg);
                    if (autoImageScannerID == e.Scanner.Id)
                    {
                        rsmCommMgr.SwitchToImageMode(e.Scanner.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Method which is invoked when the GetConfigurations operation has progressed
        /// </summary>
        /// <param name="sender">Action to handle the progress changed event</param>
        /// <param name="e">Details about the progress</param>
        private static void RSMCommGetConfigurationsProgressChanged(object sender, RsmProgressChangedEventArgs e)
        {
            // Queues configuration progress under the call data lock and wakes
            // GetScannerConfigurations; unknown userStates are dropped.
            if (callDataCollection.GetValue(e.UserState, out RSMAsyncCallData callData))
            {
                lock (callData.SyncObject)
                {
                    callData.AddProgEventArg(e);
                    callData.ProgressEventNotifier.Set();
                }
            }
        }

        /// <summary>
        /// Method which is invoked when RSM operation has completed
        /// </summary>
        /// <param name="sender">Action to handle the method ended event</param>
        /// <param name="e">Details about the progress</param>
        private static void RSMCommMethodCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Sets the progress notifier before storing the completion, so a worker waiting for
            // progress wakes and finds the completion on its next check; completions are ignored
            // when the entry is missing or its ProgressEventNotifier is null.
            if (callDataCollection.GetValue(e.UserState, out RSMAsyncCallData callData))
            {
                lock (callData.SyncObject)
                {
                    if (callData.ProgressEventNotifier != null)
                    {
                        callData.ProgressEventNotifier.Set();
                        callData.CompletedEventArg = e;
                        callData.CompletedEventNotifier.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Method which is invoked when the RegisterHosts operation has progressed
        /// </summary>
        /// <param name="sender">Action to handle the progress changed event</param>
        /// <param name="e">Details about the progress</param>
        private static void RSMCommRegisterHostsProgressChanged(object sender, RegisterHostsProgressChangedEventArgs e)
        {
            // Queues registration progress for RegisterHost and RegisterHosts, which dequeue it
            // under the call data lock.
            if (callDataCollection.GetValue(e.UserState, out RSMAsyncCallData callData))
            {
                callData.AddProgEventArg(e);
                callData.ProgressEventNotifier.Set();
            }
        }

        /// <summary>
        /// Method which is invoked when scanners are found
        /// </summary>
        /// <param name="sender">Action to handle the scanner found event</param>
        /// <param name="e">Details about the scanner found event</param>
        private static void RSMCommScannerFoundEventOccurred(object sender, DiscoveryArgs e)
        {
            // For each found scanner: drops its firmware-update key, copies its type into any
            // manually switched entry, and handles manually switched keyboard-wedge and
            // serial-less SNAPI scanners individually, marking them processed; the rest are raised
            // together in one ScannersFound event.
            IScanner[] discoveredScanners = e.Scanners;
            List<RSMScanner> scanners;

            if (discoveredScanners.Length != 0 && ConvertToRSMScanners(discoveredScanners, out scanners))
            {
                if (scanners != null && scanners.Count > 0)
                {
                    foreach (RSMScanner s in scanners)
                    {
                        string scnrId = ScnrId(s);
                        if (fwupScnrList.Contains(scnrId))
                        {
                            fwupScnrList.Remove(scnrId);
                        }

                        //Update switch mode
                        if (manuallySwitchedScanners.ContainsKey(s.Id))
                        {
                            manuallySwitchedScanners[s.Id].ScannerType = s.ScannerType;
                        }
                        switch (s.ScannerType)
                        {
                            case GlobalEnumerations.ScannerCommunicationMode.KeyboardWedge:
                                // A manually switched keyboard-wedge scanner is reported with its
                                // stored object, and the HID listener is started so its key data
                                // reaches KbDataData.
                                if (manuallySwitchedScanners.ContainsKey(s.Id))
                                {
                                    RSMScannerDiscoveryArgs arg = new RSMScannerDiscoveryArgs(manuallySwitchedScanners[s.Id], true);
                                    logger.Log(arg);
                                    if (instance.ScannersFound != null)
                                    {
                                        instance.ScannersFound(instance, arg);
                                    }

                                    Listener.StartListener();
                                    Listener.HidData += KbDataData;
                                    s.Activity = "processed";
                                }
                                break;
                            case GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi:
                            case GlobalEnumerations.ScannerCommunicationMode.ManualSnapi:
                                if (!IsFeatureSafe(GlobalEnumerations.ScannerFeatures.ConfigImport, s))
                                {
                                    //Reset the protocol if in custom mode
                                    Scanner tempScnr = new Scanner(s.HostIPAddress, s.SerialNumber, s.Model);
                                    tempScnr.Id = s.Id;
                                    rsmCommMgr.SwitchHostMode(tempScnr, modeSynapseMap[GlobalEnumerations.ScannerCommunicationMode.UsbIbm.ToString()]);
                                    s.Activity = "processed";
                                    if (autoImageScannerID == s.Id)
                                    {
                                        autoImageScannerID = 0;
                                    }
                                }

                                // The recorded auto-image scanner is marked AutoImageSnapi and put
                                // back into image mode whenever it reappears.
                                if (autoImageScannerID == s.Id)
                                {
                                    s.ScannerType = GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi;
                                    rsmCommMgr.SwitchToImageMode(s.Id);
                                }

                                // A serial-less SNAPI scanner with a manual entry gets Status
                                // noserial, which ResetScannerProtocol later uses to send it to
                                // UsbIbm.
                                if (s.SerialNumber == "" && manuallySwitchedScanners.ContainsKey(s.Id))
                                {
                                    if (autoImageScannerID == s.Id)
                                    {
                                        manuallySwitchedScanners[s.Id].ScannerType = GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi;
                                    }
                                    manuallySwitchedScanners[s.Id].Status = "noserial";
                                    RSMScannerDiscoveryArgs arg = new RSMScannerDiscoveryArgs(manuallySwitchedScanners[s.Id], true);
                                    logger.Log(arg);
                                    if (instance.ScannersFound != null)
                                    {
                                        instance.ScannersFound(instance, arg);
                                    }

                                    s.Activity = "processed";
                                }

                                break;
                        }
                    }

                    instance.LogAllScanners(scanners, operationAssetInfo);

                    // Raised even when every scanner was processed, in which case the array is
                    // empty.
                    RSMScannerDiscoveryArgs discoveryArgs = new RSMScannerDiscoveryArgs(scanners.FindAll(s => { return s.Activity != "processed"; }).ToArray(), true);
                    logger.Log(discoveryArgs);
                    if (instance.ScannersFound != null)
                    {
                        instance.ScannersFound(instance, discoveryArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Method which is invoked when scanners are no longer found
        /// </summary>
        /// <param name="sender">Action to handle the scanner lost event</param>
        /// <param name="e">Details about the scanner lost event</param>
        private static void RSMCommScannerLostEventOccurred(object sender, DiscoveryArgs e)
        {
            // Unlike the found handler, the final ScannersLost event lists every lost scanner, so
            // manually switched ones already reported individually appear again in that list.
            IScanner[] discoveredScanners = e.Scanners;
            List<RSMScanner> scanners;

            if (discoveredScanners.Length != 0 && ConvertToRSMScanners(discoveredScanners, out scanners))
            {
                if (scanners != null && scanners.Count > 0)
                {
                    foreach (RSMScanner s in scanners)
                    {
                        string scnrId = ScnrId(s);
                        if (fwupScnrList.Contains(scnrId))
                        {
                            fwupScnrList.Remove(scnrId);
                        }

                        if (s.ScannerType == GlobalEnumerations.ScannerCommunicationMode.KeyboardWedge && manuallySwitchedScanners.ContainsKey(s.Id))
                        {
                            RSMScannerDiscoveryArgs arg = new RSMScannerDiscoveryArgs(manuallySwitchedScanners[s.Id], false);
                            logger.Log(arg);
                            if (instance.ScannersLost != null)
                            {
                                instance.ScannersLost(instance, arg);
                            }

                            instance.LogAllScanners(scanners, operationNon);

                            // Losing a manually switched keyboard-wedge scanner stops the HID
                            // listener and detaches KbDataData.
                            Listener.StopListener();
                            Listener.HidData -= KbDataData;

                        }

                        if (s.SerialNumber == "" && manuallySwitchedScanners.ContainsKey(s.Id))
                        {
                            if (s.ScannerType == GlobalEnumerations.ScannerCommunicationMode.ManualSnapi || s.ScannerType == GlobalEnumerations.ScannerCommunicationMode.AutoImageSnapi)
                            {
                                RSMScannerDiscoveryArgs arg = new RSMScannerDiscoveryArgs(manuallySwitchedScanners[s.Id], false);
                                logger.Log(arg);
                                if (instance.ScannersLost != null)
                                {
                                    instance.ScannersLost(instance, arg);
                                }
                                instance.LogAllScanners(scanners, operationNon);
                            }
                        }
                    }

                    RSMScannerDiscoveryArgs discoveryArgs = new RSMScannerDiscoveryArgs(scanners.ToArray(), false);
                    logger.Log(discoveryArgs);
                    if (instance.ScannersLost != null)
                    {
                        instance.ScannersLost(instance, discoveryArgs);
                    }

                    instance.LogAllScanners(scanners, operationNon);
                }
            }
        }

        /// <summary>
        /// Method which is invoked when the StoreAttributes operation has progressed
        /// </summary>
        /// <param name="sender">Action to handle the progress changed event</param>
        /// <param name="e">Details about the progress</param>
        private static void RSMCommStoreAttributesProgressChanged(object sender, RsmProgressChangedEventArgs e)
        {
            if (callDataCollection.GetValue(e.UserState, out RSMAsyncCallData callData))
            {
                lock (callData.SyncObject)
                {
                    callData.AddProgEventArg(e);
                    callData.ProgressEventNotifier.Set();
                }
            }
        }

        /// <summary>
        /// Returns the auto-image scanner to image mode on any of its notifications except type 3;
        /// notifications for other scanners are ignored.
        /// </summary>
        private static void RSMCommScannerNotificationChanged(object sender, ScannerNotificationEventArgs e)
        {
          
             if (autoImageScannerID != 0)
            {
                if (e.ScannerID == autoImageScannerID && e.NotificationEventType != 3)
                {
                    rsmCommMgr.SwitchToImageMode(autoImageScannerID);
                }
            } 
            
        }

        /// <summary>
        /// Method which is invoked when the UpdateFirmware operation has progressed
        /// </summary>
        /// <param name="sender">Action to handle the progress changed event</param>
        /// <param name="e">Details about the progress</param>
        private static void RSMCommUpdateFirmwareProgressChanged(object sender, VeltaVan.UpdateFirmwareProgressChangedEventArgs e)
        {
            // Queues firmware progress under the call data lock and wakes UpdateFirmware; unknown
            // userStates are dropped.
            if (callDataCollection.GetValue(e.UserState, out RSMAsyncCallData callData))
            {
                lock (callData.SyncObject)
                {
                    callData.AddProgEventArg(e);
                    callData.ProgressEventNotifier.Set();
                }
            }
        }

        /// <summary>
        /// Builds the key to block multiple firmware updates for the same scanner
        /// </summary>
        /// <param name="scnr">Scanner</param>
        /// <returns>returns the firmware update key for the scanner</returns>
        private static string ScnrId(RSMScanner scnr)
        {
            // Joins host text, model and serial with no separator; ConfigureScanners,
            // UpdateFirmware and the found, lost and barcode handlers all build the key this way.
            return scnr.HostIPAddress + scnr.Model + scnr.SerialNumber;
        }

        private static void SwitchParameterScannerbility(ParameterScannerbility state, IScanner scnr)
        {
            // A non-persistent write sent only when ParameterScanningBlockedWhenProgramming is
            // true; Off sends the disable list and On the enable list.
            if (instance.ParameterScanningBlockedWhenProgramming)
            {
                string scannerState;
                if (state == ParameterScannerbility.Off)
                {
                    scannerState = DISABLE_PARAMETER_SCANNING;
                }
                else
                {
                    scannerState = ENABLE_PARAMETER_SCANNING;
                }

                ScannerAttributeValues scannerAttribValues = new ScannerAttributeValues(scnr, scannerState);
                rsmCommMgr.SetAttributes(scannerAttribValues, false);
            }
        }

        /// <summary>
        /// Builds year, month and day as two digits each: a four-digit year keeps only its last two
        /// digits, while MinValue's year 1 is padded to 01; only YY/MM/DD and YY-MM-DD produce a
        /// date part, and HHMM appends hour and minute after a space.
        /// </summary>
        private static string ToFormattedDateString(DateTime dateTime, string dateFormat, string timeFormat)
        {
            string dateStr = string.Empty;

            string year;
            if (dateTime.Equals(DateTime.MinValue))
            {
                year = dateTime.Year.ToString().PadLeft(2, '0');
            }
            else
            {
                year = dateTime.Year.ToString().Remove(0, 2);
            }
            string month = dateTime.Month.ToString().PadLeft(2, '0');
            string day = dateTime.Day.ToString().PadLeft(2, '0');

            string hour = dateTime.Hour.ToString().PadLeft(2, '0');
            string minute = dateTime.Minute.ToString().PadLeft(2, '0');

            if (dateFormat.Equals(@"YY/MM/DD"))
            {
                dateStr = string.Format("{0}/{1}/{2}", year, month, day);
            }
            if (dateFormat.Equals(@"YY-MM-DD"))
            {
                dateStr = string.Format("{0}-{1}-{2}", year, month, day);
            }

            if (timeFormat.Equals(@"HHMM"))
            {
                dateStr = string.Format("{0} {1}{2}", dateStr, hour, minute);
            }

            return dateStr;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="paramObj"></param>
        private static void UpdateFirmware(object paramObj, bool activate)
        {
            // Downloads firmware to callData.Scanners[0] and, when activate is true and the
            // download succeeded, activates it; every path that passes the copy step raises
            // UpdateFirmwareCompleted and removes the call data entry.
            RSMAsyncCallData callData = (RSMAsyncCallData)paramObj;
            string localFirmwarePath = callData.Filepath;
            RSMScanner curScanner = callData.Scanners[0];
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(curScanner.HostIPAddress,
                                                        curScanner.SerialNumber,
                                                        curScanner.Model,
                                                        curScanner.Firmware,
                                                        curScanner.DateOfManufacture,
                                                        curScanner.ConfigName,
                                                        curScanner.DateofEProgramming, curScanner.IsRSM2);

            string localFirmwareFile = string.Empty;


            //reset the state of the scanner name 
            scannerDataProvider.SetRSMScannerStateSync(curScanner, GlobalEnumerations.RSMScannerStates.CONFIG, 500);
            DateTime startTime = DateTime.Now;
            // For a remote host the file is copied into a folder on the host's c$ administrative
            // share, and the path given to the manager is rewritten to the same file as seen from
            // the host's C drive; a copy failure ends the operation with FirmwareUpdateFailure
            // wrapping the copy exception.
            if (curScanner.HostIPAddress.ToString() != LOCALHOST)
            {
                try
                {
                    string remoteHostFirmwarePath = string.Format(@"\\{0}\c$\{1}", curScanner.HostIPAddress, REMOTE_FIRMWARE_DIR);
                    Directory.CreateDirectory(remoteHostFirmwarePath);
                    int idx = localFirmwarePath.LastIndexOf(@"\");
                    string fileName = localFirmwarePath.Substring(idx + 1);
                    localFirmwareFile = string.Format(@"{0}\{1}", remoteHostFirmwarePath, fileName);
                    File.Copy(localFirmwarePath, localFirmwareFile, true);
                    localFirmwarePath = string.Format(@"c:\{0}\{1}", REMOTE_FIRMWARE_DIR, fileName);
                }
                catch (Exception e)
                {
                    logger.Log(e.Message);
                    logger.Log(e.StackTrace);
                    RSMAsyncCompletedEventArgs copyFailedArgs = new RSMAsyncCompletedEventArgs(RSMStatus.FirmwareUpdateFailure,
                                                                                                  new Exception("Failed to copy firmware file to remote host", e),
                                                                                                  false,
                                                                                                  callData.UserState);
                    logger.Log(copyFailedArgs);
                    if (instance.UpdateFirmwareCompleted != null)
                    {
                        instance.UpdateFirmwareCompleted(instance, copyFailedArgs);
                    }

                    callDataCollection.RemoveValue(callData.UserState);
                    return;
                }
            }

            // Checked after the copy, so a second request for the same scanner still copies the
            // file before being refused with FirmwareDownloadAlreadyUnderway.
            string scnrId = ScnrId(curScanner);
            if (fwupScnrList.Contains(scnrId))
            {
                RSMAsyncCompletedEventArgs e = new RSMAsyncCompletedEventArgs(RSMStatus.FirmwareDownloadAlreadyUnderway, new Exception("Firmware download already in progress"), false, callData.UserState);
                logger.Log(e);
                if (instance.UpdateFirmwareCompleted != null)
                {
                    instance.UpdateFirmwareCompleted.Invoke(instance, e);
                }

                callDataCollection.RemoveValue(callData.UserState);
                return;
            }

            // The key stays until this method finishes, or until the scanner is found, lost or
            // sends data.
            fwupScnrList.Add(scnrId);

            callData.ProgressEventNotifier = new AutoResetEvent(false);
            callData.CompletedEventNotifier = new AutoResetEvent(false);

            // The last argument tells the manager whether the model passes the SeriesTwo check of
            // IsFeatureSafe.
            rsmCommMgr.UpdateFirmwareAsync(scnr, callData.UserState, localFirmwarePath, IsFeatureSafe(GlobalEnumerations.ScannerFeatures.SeriesTwo, curScanner));

            // process progress events till the process completes
            int counter = 0;
            ResponseStatusValues responseStatus = ResponseStatusValues.INVALID_RESPONSE;
            bool ishandshakeSuccess = false;
            // Drain loop with a FWUP_PROG_WAIT_TIME limit on each wait; a progress event is used
            // only when its percentage exceeds the last one used, so repeats and lower values are
            // skipped.
            while (!callData.Completed)
            {
                if (callData.IsProgEventArgListEmpty())
                {
                    if (callData.CompletedEventArg != null)
                    {
                        break;
                    }

                    // following is basic safe guard to avoid waiting indefinitely
                    if (!callData.ProgressEventNotifier.WaitOne(FWUP_PROG_WAIT_TIME, false))
                    {
                        logger.Log(string.Format("Timeout occurred during firmware update to scanner model {0}, serial {1}", curScanner.Model, curScanner.SerialNumber));
                        break;
                    }
                }

                VeltaVan.UpdateFirmwareProgressChangedEventArgs eventArg = null;

                lock (callData.SyncObject)
                {
                    object progEventArg;
                    if (callData.RemoveFirstProgEventArg(out progEventArg))
                    {
                        if (progEventArg is VeltaVan.UpdateFirmwareProgressChangedEventArgs)
                        {
                            eventArg = (VeltaVan.UpdateFirmwareProgressChangedEventArgs)progEventArg;
                        }
                    }
                    else if (callData.CompletedEventArg != null)
                    {
                        callData.Completed = true;
                    }
                }

                if (eventArg != null && (eventArg).ProgressPercentage > counter)
                {
                    IFirmwareUpdateResponse eventArgResponse = eventArg.Response;
                    counter = (eventArg).ProgressPercentage;
                    // Records whether the handshake succeeded and the last non-success status
                    // seen; both decide the status after completion.
                    if (eventArgResponse.State == FirmwareUpdateStateValues.HANDSHAKE_SUCCESS && eventArgResponse.Status == ResponseStatusValues.SUCCESS)
                    {
                        ishandshakeSuccess = true;
                    }

                    if (eventArgResponse.Status != ResponseStatusValues.SUCCESS)
                    {
                        responseStatus = eventArgResponse.Status;
                    }

                    // Remaining time is extrapolated linearly: 30 s elapsed at 25 percent gives 30
                    // / 25 * 75 = 90 s.
                    if (counter > 0)
                    {
                        TimeSpan elapsedTime = DateTime.Now.Subtract(startTime);
                        TimeSpan remainingTime = TimeSpan.FromSeconds(elapsedTime.TotalSeconds / counter * (COMPLETED_PERCENTAGE - counter));
                        UpdateFirmwareProgressChangedEventArgs e = new UpdateFirmwareProgressChangedEventArgs(curScanner, counter, callData.UserState, elapsedTime, remainingTime);
                        logger.Log(e);

                        if (instance.UpdateFirmwareProgressChanged != null)
                        {
                            instance.UpdateFirmwareProgressChanged(instance, e);
                        }

                        if (counter == COMPLETED_PERCENTAGE)
                        {
                            callData.Completed = true;
                        }
                    }
                }
            }

            // Wait till method has completed or timeout occurs
            RSMStatus status;
            Exception error;
            bool cancelled = false;
            // Waits up to five minutes for completion; on timeout the download is aborted through
            // AbortFirmwareUpdate and reported as FirmwareUpdateFailure.
            if (callData.CompletedEventNotifier.WaitOne(FWUP_COMP_EVENT_WAIT_TIME, false))
            {
                status = RSMStatus.Succeeded;
                error = callData.CompletedEventArg.Error;
                cancelled = callData.CompletedEventArg.Cancelled;
            }
            else
            {
                status = RSMStatus.FirmwareUpdateFailure;
                error = null;
                cancelled = false;
                logger.Log(string.Format("Timeout occurred during firmware update to scanner model {0},  serial {1}", curScanner.Model, curScanner.SerialNumber));
                instance.AbortFirmwareUpdate(curScanner);
            }

            if (cancelled)
            {
                status = RSMStatus.Cancelled;
            }

            if (error != null)
            {
                status = FindRSMStatusFromError(error);
            }

            // A run that completed without error but never reported a successful handshake takes
            // its status from the last failing progress status; if none was seen, INVALID_RESPONSE
            // maps to Default.
            if (status == RSMStatus.Succeeded && !ishandshakeSuccess)
            {
                status = FindRSMStatus(responseStatus);
            }

            RSMAsyncCompletedEventArgs completedArgs = new RSMAsyncCompletedEventArgs(status, error, cancelled, callData.UserState);

            // The completion argument is cleared so the activation below can wait on the same
            // notifier for its own completion.
            callData.ClearProgEventArgs();
            callData.CompletedEventArg = null;

            if (status == RSMStatus.Succeeded)
            {
                if (activate)
                {
                    // Activation uses a temporary completion subscription and waits with no time
                    // limit; its outcome does not change completedArgs, which were built before it
                    // ran.
                    rsmCommMgr.ActivateNewFirmwareCompleted += instance.methodCompletedEventDelegate;
                    rsmCommMgr.ActivateNewFirmwareAsync(new IScanner[] { scnr }, callData.UserState);
                    callData.CompletedEventNotifier.WaitOne();
                    rsmCommMgr.ActivateNewFirmwareCompleted -= instance.methodCompletedEventDelegate;
                }
            }
            logger.Log(completedArgs);
            // The key is removed before subscribers are told, so a completion handler may start a
            // new download for the same scanner.
            fwupScnrList.Remove(scnrId);
            if (instance.UpdateFirmwareCompleted != null)
            {
                instance.UpdateFirmwareCompleted(instance, completedArgs);
            }

            // The copied file on the remote host is deleted whatever the outcome; a failed delete
            // is only logged.
            if (curScanner.HostIPAddress.ToString() != LOCALHOST)
            {
                try
                {
                    File.Delete(localFirmwareFile);
                }
                catch (Exception e)
                {
                    logger.Log(e.Message);
                    logger.Log(e.StackTrace);
                }
            }

            callDataCollection.RemoveValue(callData.UserState);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="paramObj"></param>
        private static void UpdateFirmware(object paramObj)
        {
            // Thread entry for download followed by activation; UpdateFirmwareWithoutActivation is
            // the entry for download only.
            UpdateFirmware(paramObj, true);
        }

        private static void UpdateFirmwareWithoutActivation(object paramObj)
        {
            UpdateFirmware(paramObj, false);
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="scanner"></param>
        /// <returns></returns>
        private RSMStatus AbortFirmwareUpdate(RSMScanner scanner)
        {
            // Called by the firmware worker on timeout; the manager's bool becomes Succeeded or
            // UnknownErrorOccurred.
            VeltaVan.Scanner scnr = new VeltaVan.Scanner(scanner.HostIPAddress,
                                                        scanner.SerialNumber,
                                                        scanner.Model);

            if (rsmCommMgr.AbortFirmwareUpdate(scnr))
                return RSMStatus.Succeeded;
            return RSMStatus.UnknownErrorOccurred;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="hostAddress"></param>
        /// <param name="discoveredScanners"></param>
        /// <param name="userState"></param>
        /// <returns></returns>
        private bool DiscoverScanners(IPAddress hostAddress, out IScanner[] discoveredScanners, object userState)
        {
            // Starts discovery on one host and consumes only the first progress event, then waits
            // for completion; the outcome is stored in the call data's Status and Error for
            // callers that read them later.
            bool retStatus = false;
            discoveredScanners = null;
            RSMAsyncCallData callData;
            if (!callDataCollection.GetValue(userState, out callData))
            {
                callData = new RSMAsyncCallData(userState);
                callDataCollection.AddValue(callData);
            }
            if (callData.ProgressEventNotifier == null)
            {
                callData.ProgressEventNotifier = new AutoResetEvent(false);
            }
            if (callData.CompletedEventNotifier == null)
            {
                callData.CompletedEventNotifier = new AutoResetEvent(false);
            }
            callData.ProgressEventNotifier.Reset();
            callData.CompletedEventNotifier.Reset();

            rsmCommMgr.DiscoverScannersAsync(hostAddress, userState);

            // Waits with no limit for the first signal; if the completion comes first, its Set of
            // the progress notifier ends this wait with an empty queue, giving
            // UnknownErrorOccurred.
            callData.ProgressEventNotifier.WaitOne();

            DiscoverScannersProgressChangedEventArgs eventArg = null;

            object progEventArg;
            if (callData.RemoveFirstProgEventArg(out progEventArg))
            {
                if (progEventArg is DiscoverScannersProgressChangedEventArgs)
                {
                    eventArg = (DiscoverScannersProgressChangedEventArgs)progEventArg;
                }
            }

            if (eventArg != null)
            {
                if (eventArg.Error == null)
                {
                    // An empty result without error gives NoScannersFound and a false return.
                    if (eventArg.Results.Length != 0)
                    {
                        discoveredScanners = eventArg.Results;
                        retStatus = true;
                        callData.Status = RSMStatus.Succeeded;
                    }
                    else
                    {
                        callData.Status = RSMStatus.NoScannersFound;
                    }
                }
                else
                {
                    // On an error, a known host stores the error's status code; IsRegistered later
                    // treats GENERIC_WMI_ERROR and INVALID_FIRMWARE_FILE as unregistered, so the
                    // next call registers that host again.
                    RSMHost host;
                    if (hosts.Get(hostAddress, out host))
                    {
                        if (eventArg.Error.Data.Contains("Error status code"))
                        {
                            ResponseStatusValues status = (ResponseStatusValues)eventArg.Error.Data["Error status code"];
                            host.ResponseStatus = status;
                        }
                    }
                    callData.Error = eventArg.Error;
                    callData.Status = RSMStatus.DiscoveryFailed;
                }
            }
            else
            {
                callData.Status = RSMStatus.UnknownErrorOccurred;
            }

            // Wait till method has completed
            callData.CompletedEventNotifier.WaitOne();

            // Cancellation replaces any status except Succeeded, so results gathered before a
            // cancel still count as success.
            if (callData.CompletedEventArg.Cancelled)
            {
                if (callData.Status != RSMStatus.Succeeded)
                {
                    callData.Status = RSMStatus.Cancelled;
                }

                if (callData.CompletedEventArg.Error != null)
                {
                    callData.Error = callData.CompletedEventArg.Error;
                }
            }

            callData.ClearProgEventArgs();
            return retStatus;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="scannerModels"></param>
        /// <param name="userState"></param>
        /// <returns></returns>
        private bool GetLocalScannerModels(out List<ScannerModel> scannerModels, object userState)
        {
            // Registers the loopback host if needed and discovers its scanners; models are
            // converted only when both steps succeed, otherwise the list is empty and the result
            // false.
            bool retStatus = false;
            scannerModels = new List<ScannerModel>();
            IScanner[] discoveredScanners;
            if (RegisterHost(localhost, userState)
                && DiscoverScanners(localhost, out discoveredScanners, userState))
            {
                ConvertToScannerModels(discoveredScanners, out scannerModels);
                retStatus = true;
            }

            return retStatus;
        }

        /// <summary>
        /// Returns Scanner list with Topology without switching 
        /// </summary>
        /// <param name="scanners">Scanner list</param>
        /// <param name="userState">User state</param>
        /// <returns>Response status</returns>
        private RSMStatus GetLocalScannerListRaw(out List<RSMScanner> scanners, object userState)
        {
            // In direct mode the manager's topology query fills the list; in host-based mode, or
            // when the query fails, the list stays empty.
            scanners = new List<RSMScanner>();

            if (IsDirectCoreScannerAccess())
            {
                if (rsmCommMgr.GetLocalScannerListUsingTopology(out List<IScanner> localIScanners) == ResponseStatusValues.SUCCESS)
                {
                    ConvertToRSMScanners(localIScanners.ToArray(), out scanners);
                }
            }

            return RSMStatus.RegistrationFailed;
        }

        /// <summary>
        /// Gets all attached scanners, but only for the local host
        /// </summary>
        /// <param name="scanners">list of scanners locally</param>
        /// <param name="userState">callstate</param>
        /// <returns></returns>
        private RSMStatus GetLocalScanners(out List<RSMScanner> scanners, object userState)
        {
            // Direct mode asks the core for local scanners; host-based mode registers the loopback
            // host and then discovers, and a failed discovery returns the status DiscoverScanners
            // stored.
            scanners = new List<RSMScanner>();
            RSMStatus status = RSMStatus.Default;

            if (IsDirectCoreScannerAccess())
            {
                ResponseStatusValues responseStatus = rsmCommMgr.GetLocalScanners(out List<IScanner> localIScanners);
                if (responseStatus == ResponseStatusValues.SUCCESS)
                {
                    ConvertToRSMScanners(localIScanners.ToArray(), out scanners);
                    status = RSMStatus.Succeeded;
                }
                else
                {
                    status = RSMStatus.DiscoveryFailed;
                }
            }
            else
            {
                if (RegisterHost(localhost, userState))
                {
                    IScanner[] discoveredScanners;
                    if (DiscoverScanners(localhost, out discoveredScanners, userState))
                    {
                        // A successful host-based discovery returns here, before the plug-in check
                        // below.
                        if (ConvertToRSMScanners(discoveredScanners, out scanners))
                        {
                            return RSMStatus.Succeeded;
                        }
                    }
                    else
                    {
                        RSMAsyncCallData callData;
                        if (callDataCollection.GetValue(userState, out callData))
                        {
                            return callData.Status;
                        }
                    }
                }
                else
                {
                    status = RSMStatus.RegistrationFailed;
                }
            }

            // Unless a background download is flagged, scanners whose installed plug-in type is
            // ExactMatching or UpgradeOnly are passed together to DownloadExactMatchingPlugin in
            // one call.
            if (!isBackgroundPluginDownloadInProgress)
            {
                List<RSMScanner> scannersToUpdate = new List<RSMScanner>();

                foreach (RSMScanner rsmScanner in scanners)
                {
                    if (rsmScanner.PlugIn.Type == GlobalEnumerations.NGPluginTypes.ExactMatching ||
                        rsmScanner.PlugIn.Type == GlobalEnumerations.NGPluginTypes.UpgradeOnly)
                    {
                        scannersToUpdate.Add(rsmScanner);
                    }
                }

                if (scannersToUpdate.Count > 0)
                {
                    DownloadExactMatchingPlugin?.Invoke(scannersToUpdate);
                }
            }

            return status;
        }

        /// <summary>
        ///
        /// </summary>
        /// <returns></returns>
        private string GetTimeStamp()
        {
            // Local time as YY-MM-DD HHMM; LogAllScanners uses it twice per CSV line.
            return ToFormattedDateString(DateTime.Now, "YY-MM-DD", "HHMM");
        }

        /// <summary>
        /// Get the status of the direct access flag and whether the core is compatible
        /// </summary>
        /// <returns>Returns true if the core scanner access is the direct access and also core is available in the system</returns>
        private bool IsDirectCoreScannerAccess()
        {
            // The flag and core availability are both needed; with the flag on but no core
            // present, callers take the host-registration path.
            if (directCoreScannerAccess && RsmCommunicationManager.IsCoreScannerAvailable())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="hostAddress"></param>
        /// <returns></returns>
        private bool IsRegistered(IPAddress hostAddress)
        {
            // Looks the host up in the shared collection; a host whose last discovery error was
            // GENERIC_WMI_ERROR or INVALID_FIRMWARE_FILE is marked unregistered here, so
            // RegisterHost registers it again.
            bool retStatus = false;
            RSMHost host;
            if (hosts.Get(hostAddress, out host))
            {
                if (host != null)
                {
                    if (host.ResponseStatus == ResponseStatusValues.GENERIC_WMI_ERROR ||
                        host.ResponseStatus == ResponseStatusValues.INVALID_FIRMWARE_FILE)
                    {
                        host.IsRegistered = false;
                    }

                    retStatus = host.IsRegistered;
                }
            }
            return retStatus;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="scnrlist"></param>
        private void LogAllScanners(List<RSMScanner> scnrlist, string operation)
        {
            // Opens the CSV under Paths.LogPath on first use, creating folder and file as needed;
            // every failure is logged and swallowed so logging never stops the operation that
            // called it.
            try
            {
                if (logWriter == null)
                {
                    FileInfo logfileName = new FileInfo(Paths.LogPath + @"\Log of attached scanners.csv");
                    if (!logfileName.Exists)
                    {
                        DirectoryInfo info = new DirectoryInfo(Paths.LogPath);
                        if (!info.Exists)
                        {
                            info.Create();
                        }

                        logfileName.Create();
                    }

                    // AppendText keeps earlier lines; the header is written only when the file is
                    // empty, and AutoFlush writes each line at once.
                    logWriter = logfileName.AppendText();
                    logWriter.AutoFlush = true;
                    if (logfileName.Length == 0)
                    {
                        logWriter.WriteLine("Model Number,Serial Number,Date of Manufacture,Firmware Revision,Configuration Name,Date of 1st Electronic Programming,Date time Stamp,Unique database key,Operation Performed");
                    }
                }
                if (logWriter != null)
                {
                    if (scnrlist != null)
                    {
                        // A null or blank label is logged as non.
                        if (operation == null || operation.Trim() == string.Empty)
                        {
                            operation = operationNon;
                        }

                        // One line per scanner: model, serial, manufacture date, firmware,
                        // configuration name, first programming date, timestamp, serial followed
                        // by timestamp as a key, and the operation label.
                        foreach (RSMScanner scnr in scnrlist)
                        {
                            // this is a coma seperated format. This file may be extracted into a .csv file
                            string scnrInfo = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8}", scnr.Model, scnr.SerialNumber,
                                                            ToFormattedDateString(scnr.DateOfManufactureEx, "YY-MM-DD", string.Empty),
                                                            scnr.Firmware, scnr.ConfigName, scnr.DateofEProgramming, GetTimeStamp(), scnr.SerialNumber + GetTimeStamp(),
                                                            operation);

                            logWriter.WriteLine(scnrInfo);
                            logWriter.Flush();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Log(e.ToString());
            }
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="hostAddress"></param>
        /// <param name="userState"></param>
        /// <returns></returns>
        private bool RegisterHost(IPAddress hostAddress, object userState)
        {
            // Skips hosts the collection already marks as registered; otherwise it registers this
            // one host and reads only the first progress event, which must carry this host's
            // address without error for success.
            if (IsRegistered(hostAddress))
            {
                return true;
            }

            bool retStatus = false;

            // Register for events of interest
            rsmCommMgr.RegisterHostsProgressChanged += registerHostsProgressEventDelegate;
            rsmCommMgr.RegisterHostsCompleted += methodCompletedEventDelegate;

            // New notifiers replace any on the reused call data, so a signal left over from an
            // earlier operation cannot end these waits.
            AutoResetEvent progEventNotifier = new AutoResetEvent(false);
            AutoResetEvent completedEventNotifier = new AutoResetEvent(false);
            RSMAsyncCallData callData = null;
            if (!callDataCollection.GetValue(userState, out callData))
            {
                callData = new RSMAsyncCallData(userState);
                callDataCollection.AddValue(callData);
            }
            callData.ProgressEventNotifier = progEventNotifier;
            callData.CompletedEventNotifier = completedEventNotifier;
            rsmCommMgr.RegisterHostsAsync(hostAddress, userState);

            // process progress events till the process completes
            progEventNotifier.WaitOne();
            lock (callData.SyncObject)
            {
                RegisterHostsProgressChangedEventArgs eventArg = null;
                object progEventArg;
                if (callData.RemoveFirstProgEventArg(out progEventArg))
                {
                    if (progEventArg is RegisterHostsProgressChangedEventArgs)
                    {
                        eventArg = (RegisterHostsProgressChangedEventArgs)progEventArg;
                    }
                }

                if (eventArg != null && eventArg.Error == null && eventArg.HostIpAddress == hostAddress.ToString())
                {
                    retStatus = true;
                    hosts.Add(new RSMHost(hostAddress, true));

                    if (eventArg.ProgressPercentage == COMPLETED_PERCENTAGE)
                    {
                        callData.Completed = true;
                    }
                }
            }

            // Wait till method has completed
            completedEventNotifier.WaitOne();

            // Cancel flag, error and status are stored on the call data so GetLocalScanners and
            // the local model queries can report them later.
            callData.Cancelled = callData.CompletedEventArg.Cancelled;
            callData.Error = callData.CompletedEventArg.Error;
            callData.Status = retStatus ? RSMStatus.Succeeded : RSMStatus.RegistrationFailed;

            callData.ClearProgEventArgs();

            // Unregister events to prevent duplicates
            rsmCommMgr.RegisterHostsProgressChanged -= registerHostsProgressEventDelegate;
            rsmCommMgr.RegisterHostsCompleted -= methodCompletedEventDelegate;

            return retStatus;
        }

        /// <summary>
        /// Method which is invoked when the DiscoverScanners operation has progressed
        /// </summary>
        /// <param name="sender">Action to handle the progress changed event</param>
        /// <param name="e">Details about the progress</param>
        private void RSMCommDiscoverScannersProgressChanged(object sender, DiscoverScannersProgressChangedEventArgs e)
        {
            // Instance handler, unlike the other progress handlers, but it queues and signals the
            // same way under the call data lock.
            if (callDataCollection.GetValue(e.UserState, out RSMAsyncCallData callData))
            {
                lock (callData.SyncObject)
                {
                    callData.AddProgEventArg(e);
                    callData.ProgressEventNotifier.Set();
                }
            }
        }

        /// <summary>
        /// Method to switch scanner to a new USB host mode
        /// </summary>
        /// <param name="scanner"></param>
        /// <param name="rsmMode"></param>
        /// <returns></returns>
        private RSMStatus switchHostMode(Scanner scanner, string rsmMode)
        {
            // The manager returns only a bool, so any failure becomes UnknownErrorOccurred.
            if (rsmCommMgr.SwitchHostMode(scanner, rsmMode))
                return RSMStatus.Succeeded;

            return RSMStatus.UnknownErrorOccurred;
        }

        public void UnpairRebootBTScanner(int ScannerID)
        {
            // Passes the scanner Id straight to the manager.
            rsmCommMgr.UnpairRebootBTScanner(ScannerID);
        }
        public void SetBackgroundPluginDownloadStatus(bool status)
        {
            // While set to true, GetLocalScanners stops raising DownloadExactMatchingPlugin.
            isBackgroundPluginDownloadInProgress = status;
        }

        public bool GetBackgroundPluginDownloadStatus()
        {
            return isBackgroundPluginDownloadInProgress;
        }

        /// <summary>
        /// Returns clone of Target scanner with updated Topology values
        /// </summary>
        /// <param name="TargetScanner">Target scanner</param>
        /// <returns>Response Status</returns>
        public RSMStatus UpdateTopology(ref RSMScanner TargetScanner)
        {
            // Cloned outgoing variable in case of failure to give back same value
            RSMScanner ClonedScanner = TargetScanner.Clone();
            // The clone taken before the call lets a failure hand back an unchanged copy; on
            // success the scanner is rebuilt by CreateRSMScanner from the topology the manager
            // fills into the one-element list.
            try
            {
                //Convert outgoing RSMScanner variable to core based Iscanner list
                VeltaVan.Scanner convertedCommRsmScanner = CreateCommRSMScanner(TargetScanner);
                List<IScanner> scannerList = new List<IScanner>();
                scannerList.Add(convertedCommRsmScanner);
                
                // Send selected scanner as list by calling core. Populates back that object
                rsmCommMgr.PopulateTopologyEx(ref scannerList);

                // Recieve popuated Iscanner and convert into RSMScanner then return it
                TargetScanner = CreateRSMScanner(scannerList[0]);
                return RSMStatus.Succeeded;

            }
            catch (Exception)
            {
                //If failed, give back cloned one before switching or calling core in terms of preserving its values
                TargetScanner = ClonedScanner;
                return RSMStatus.UnknownErrorOccurred;
            }
        }

        public void UninstallDevices()
        {
            // Passes straight to the manager; no state in this class changes.
            rsmCommMgr.UninstallSymbolDevices();
        }
        /// <summary>
        /// Receives in one list every local scanner whose installed plug-in type is ExactMatching
        /// or UpgradeOnly.
        /// </summary>
        public delegate void DownloadExactMatchingPluginEventHandler(List<RSMScanner> scanner);

        #endregion
    }
}
