/*
 * Sets up the application-wide manager singleton and its start-up sequence. Field initializers
 * create the report objects, the resource accessor and the plugin manager, the private constructor
 * hands that plugin manager to preferences, and GetManager returns the one instance. Init must
 * then be called on that instance: it loads definition files for the rule, parsing, trigger and
 * parameter engines, reads the barcode list, and checks the scanner driver state, which may prompt
 * the user to exit. It then reads registry and config-file settings before creating the scanner
 * control and the managers that are given it. Static getters split comma-separated config values
 * into plugin names and versions, and forceExit leaves the actual shutdown to ForceExitEvent
 * subscribers.
 */
using DorriLia.Properties;
using NGDLParsingCodec;
using NGMDFCodec;
using BelveDex;
using NGPRGDefMachine;
using EvraLin;
using NGReportGen;
using NGReportGen.Properties;
using NGScannerCommunication;
using NGSFDManager;
using RentaNex;
using MeltaLor;
using NGSynapseCodec;
using NGStatistics;
using NGVendor;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using System.Windows.Forms;

namespace DorriLia
{
    /// <summary>
    /// This is the Main Implementation of the Core Application Logic.All the Core Logic Implementation goes in this class
    /// This is a singleton class and it is accessible everywhere by calling 
    /// GetManager().XXXXXX(); - where XXXXXXX is the function that needs to be called.
    /// You cannot create objects for this class as This Constructor is private.
    /// </summary>
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {

        #region Constants VARIABLES Declaration
        private object lockObject = new object();
        private object lockObject2 = new object();
        #endregion

        #region String Constant Variables
        /// <summary>
        /// Built during field initialization from the metadata XML under the resource path, before
        /// any constructor code runs.
        /// </summary>
        private SynapseCodec synapseCodec = new SynapseCodec(Paths.ResourceFilePath + @"\Synapse\SynapseBufferMeta.xml");
        #endregion
        #region private-methods
        public string scannerID = string.Empty;
        public List<ParameterCategorySet> _Parameters = new List<ParameterCategorySet>();
        private string parameterID = string.Empty;
        public BarcodeReport BarcodeReportObj = new BarcodeReport();
        private MigrationReport migrationReportObj = new MigrationReport();
        private SummaryReport SummaryReportObj = new SummaryReport();
        private SMSReport SMSReportObj = new SMSReport();
        private StagingReport StagingReportObj = new StagingReport();
        private StagingScannerListReport StagingScannerListReportObj = new StagingScannerListReport();
        /// <summary>
        /// Both this field and the next use StagingOnlineScannerListReport; they differ only in the
        /// boolean passed to its constructor, true here and false for the offline field.
        /// </summary>
        private StagingOnlineScannerListReport StagingOnlineScannerListReportObj = new StagingOnlineScannerListReport(true);
        private StagingOnlineScannerListReport StagingOfflineScannerListReportObj = new StagingOnlineScannerListReport(false);
        private DataViewReport DataViewReportObj = new DataViewReport();
        private SingleBarcodeReport SingleBarcodeReportObj = new SingleBarcodeReport();
        /// <summary>
        /// Each purpose-specific field gets its own SingleBarcodeReport instance, so filling one
        /// report does not change the others.
        /// </summary>
        private SingleBarcodeReport PairingHostBarcodeReportObj = new SingleBarcodeReport();
        private SingleBarcodeReport PairingCradleBarcodeReportObj = new SingleBarcodeReport();

        private SingleBarcodeReport PairingSPPMasterBarcodeReportObj = new SingleBarcodeReport();
        private SingleBarcodeReport PairingSPPSlaveBarcodeReportObj = new SingleBarcodeReport();
        private SingleBarcodeReport PairingHIDPSlaveBarcodeReportObj = new SingleBarcodeReport();

        private SingleBarcodeReport USBCommBarcodeReportObj = new SingleBarcodeReport();

        private SingleBarcodeReport SPCIBarcodeReportObj = new SingleBarcodeReport();
        private SingleBarcodeReport DefaultsBarcodeReportObj = new SingleBarcodeReport();
        private SingleBarcodeReport RebootScannerBarcodeReportObj = new SingleBarcodeReport();
        private SingleBarcodeReport TriggerBarcodeReportObj = new SingleBarcodeReport();

        private DLParsingReport DLParsingReportObj = new DLParsingReport();
        private UDIParsingReport UDIParsingReportObj = new UDIParsingReport();
        private BiOpticReport BiOpticReportObj = new BiOpticReport();
        private StatisticsReport StatisticsReportObj = new StatisticsReport();
        StagingReportInfo sInfo = new StagingReportInfo();
        private BarcodeTypes SingleBarcodeReportType = BarcodeTypes.Common;
        private int SavedMilSizeIndex = -1;
        private int plugInMaxBarcodesPerPage = 6;
        #endregion

        /// <summary>
        /// These descriptions are read from NGReportGenRes once, when the instance is built, so
        /// they reflect the resource culture in effect at that moment.
        /// </summary>
        protected string BARCODE_TYPE_1D_DESC = NGReportGenRes.K_1DOneSettingPerBar;
        protected string BARCODE_TYPE_1D_CONCAT_DESC = NGReportGenRes.K_1DConCatenatedMult;
        protected string BARCODE_TYPE_2D_PDF417_DESC = NGReportGenRes.K_2DAllSettingsInOn_Message1;
        protected string BARCODE_TYPE_2D_DATAMATRIX_DESC = NGReportGenRes.K_2DAllSettingsInOn_Message2;

        #region Public Properties

        /// <summary>
        /// Gets the Instance of Application Resource
        /// </summary>
        public ApplicationResource Resources
        {
            get
            {
                return this._AppResource;
            }
        }
        /// <summary>
        /// Gets/Sets the flag to indicate if Application has to exit and then Restart itself.
        /// </summary>
        public bool RestartOnApplicationExit
        {
            get
            {
                return this._restartOnApplicationExit;
            }
            set
            {
                this._restartOnApplicationExit = value;
            }
        }
        private object syncObj = new object();
        WebUpdates webUpdates = new WebUpdates();
        List<ScannerPlugInVersion> corruptedPluginList = new List<ScannerPlugInVersion>();
        WebUpdates allPlugins = new WebUpdates();
        List<string> invalidUrls = new List<string>();

        string appUpdateManifestDownloadURL = "";
        NGAppUpdateManifest appUpdateManifest = new NGAppUpdateManifest();
        AppUpdateStateMachine state = new AppUpdateStateMachine();
        /// <summary>
        /// Default for the registry-entry trigger count. Init replaces it, and the interval below,
        /// only when the configured registry key exists.
        /// </summary>
        int TriggerForScannerEntriesInRegistryCount = 300;
        int TriggerForScannerEntriesInRegistryInterval = 42;
        /// <summary>
        /// Default firmware retry count, kept unless Init finds the registry key and converts the
        /// stored value.
        /// </summary>
        int firmwareUpdateRetryCount = 2;

        /// <summary>
        /// Contains the list of barcodes loaded from the barcode list file
        /// </summary>
        public List<BarcodeList> BarcodeListObj = new List<BarcodeList>();
        #endregion

        #region StatsUI
        /// <summary>
        /// Holds the Instance of Application Resource
        /// </summary>
        private ApplicationResource _AppResource = ApplicationResource.GetManager();
        #endregion

        private List<string> legacyScannersList = new List<string>();

        private ObservableCollection<ScannerEx> statsViewScanner = new ObservableCollection<ScannerEx>();

        /// <summary>
        /// This is the Variable Which holds the NGClipBoard.
        /// </summary>
        private NGClipBoard ngClipBoard = new NGClipBoard();

        /// <summary>
        /// This is the PluginManagerObj Variable
        /// </summary>
        private PluginManager pluginManager = PluginManager.GetPluginManager(Paths.ApplicationData + "\\Plug-ins", Paths.PluginTemp
                                                                                , Paths.LogPath, IsAppFirstRun(), GetDiscontinuedPlugins);

        #region NG INIT Methods
        /// <summary>
        /// This constructor is private because This Class Cannot be Instantiated. Accessed only through GetManager Static Method
        /// </summary>
        private ApplicationManager()
        {
            // In this file, field initializers run before this body in declaration order, so
            // _AppResource and pluginManager already exist when preferences are initialized.
            Resources.InitializePreferences(pluginManager);
        }

        /// <summary>
        /// To get the config file default version
        /// </summary>
        public Version GetDefaultConfigFileVersion
        {
            get
            {
                // Filled in by Init. A parse failure there gives 1.00, and the value is replaced
                // by the first compatible version when the compatible list is non-empty and does
                // not contain it.
                return this._defaultConfigVersion;
            }
        }

        /// <summary>
        /// To get the config file compatible versions
        /// </summary>
        public List<Version> GetCompatibleConfigVersions
        {
            get
            {
                // Filled in by Init; empty when the compatible-versions setting is missing, empty
                // or fails to parse.
                return this._compatibleConfigVersions;
            }
        }

        /// <summary>
        /// To get the config file special version
        /// </summary>
        public Version GetSpecialConfigFileVersion
        {
            get
            {
                // Filled in by Init. It equals the default version when the setting fails to parse
                // or is not among the listed compatible versions.
                return this._specialConfigVersion;
            }
        }

        /// <summary>
        /// To get the config file special scanner models
        /// </summary>
        public List<string> GetSpecilaConfigScannerModels
        {
            get
            {
                // Filled in by Init from the special-version-models setting.
                return this._specilConfigScannerModels;
            }
        }

        /// <summary>
        /// To get the plugins which are not required to be updated or listed
        /// </summary>
        public static List<string> GetDiscontinuedPlugins
        {
            get
            {
                // The backing list is created lazily on first access. The config node is read
                // again on every access, because nothing here caches the parsed result.
                if (ApplicationManager._discontinuedPlugins == null)
                {
                    ApplicationManager._discontinuedPlugins = new List<string>();
                }
                string discontinuedList = ApplicationResource.GetManager().GetSettingNode("/appconfig/settings/plugins/discontinued");
                if (string.IsNullOrEmpty(discontinuedList))
                {
                    // When the setting is missing or empty, the list is returned as it stands,
                    // which is an empty list on first access.
                    return ApplicationManager._discontinuedPlugins;
                }

                // A comma means several names, and the list is replaced with the trimmed pieces: "
                // Alpha, Beta" gives Alpha and Beta. A single name is appended to the existing
                // list instead of replacing it.
                if (discontinuedList.Contains(','))
                {
                    ApplicationManager._discontinuedPlugins = discontinuedList.Split(',').Select(o => o.Trim()).ToList();
                }
                else
                {
                    ApplicationManager._discontinuedPlugins.Add(discontinuedList.Trim());
                }

                return ApplicationManager._discontinuedPlugins;
            }
        }

        /// <summary>
        /// To get the compatible plugin versions with 123Scan version
        /// </summary>
        public static List<Version> GetCompatiblePluginVersions
        {
            get
            {
                if (ApplicationManager._compatiblePluginVersions == null)
                {
                    ApplicationManager._compatiblePluginVersions = new List<Version>();
                }
                string compatiblePlugins = ApplicationResource.GetManager().GetSettingNode("/appconfig/settings/plugins/compatible-versions");
                if (string.IsNullOrEmpty(compatiblePlugins))
                {
                    return ApplicationManager._compatiblePluginVersions;
                }

                // Each comma-separated piece goes straight to the Version constructor, so
                // "1.0,2.1" yields versions 1.0 and 2.1. A piece that is not a valid version
                // string makes the getter throw, since nothing here catches it.
                if (compatiblePlugins.Contains(','))
                {
                    ApplicationManager._compatiblePluginVersions = compatiblePlugins.Split(',').ToList().Select(o => new Version(o)).ToList();
                }
                else
                {
                    ApplicationManager._compatiblePluginVersions.Add(new Version(compatiblePlugins.Trim()));
                }
                return ApplicationManager._compatiblePluginVersions;
            }
        }

        /// <summary>
        /// This function returns the appManager.
        /// </summary>
        /// <returns>appManager. </returns>
        public static ApplicationManager GetManager()
        {
            // The first call creates the single instance. Because the constructor is private, this
            // is the only way to obtain one, and later calls return the same object.
            if (ApplicationManager._AppManager == null)
            {
                ApplicationManager._AppManager = new ApplicationManager();
            }
            return ApplicationManager._AppManager;
        }

        /// <summary>
        /// This is the Initialize Function. call the functions which initializes the Lists and 
        /// other Intializers here
        /// </summary>       
        public void Init()
        {
            // Init must run on the instance GetManager returned. The ADF rule engine paths are set
            // first. Then the device attribute list, DL parsing codec, trigger settings, PRG
            // definitions, utility exceptions and barcode list are loaded from the resource
            // folder.
            PelveMex.ADFRuleMachine.Instance.ADFLibraryPath = Paths.ApplicationData + "\\ADF Library\\ADF_RULE_LIBRARY.ADFLIB";
            PelveMex.ADFRuleMachine.Instance.ADFDefaultLibraryPath = Paths.ApplicationData + "\\ADF Library\\ADF_DEFAULT_RULE_LIBRARY.ADFLIB";
            PelveMex.ADFRuleMachine.Instance.ADFCodecDefPath = Paths.ResourceFilePath + "\\ADF\\ADF_CODEC_DEF_1_0.xml";
            PelveMex.ADFRuleMachine.Instance.ADFHelpContentPath = Paths.ResourceFilePath + "\\ADF\\ADF_DEFINITIONS.xml";
            LoadDeviceAttributes(Paths.ResourceFilePath + "\\AttributeDictionary\\SCANNER_ATTRIBUTE_LIST.xml");
            DLParsingCodec.Init(Paths.ResourceFilePath + "\\DLP\\DLP_CODEC_DEF_1_0.xml");

            TriggerParameterSettings.Init(Paths.ResourceFilePath + "\\Config\\TRIGGER_PARAM_SETTINGS_1.0.xml");

            PRGDefMachine.Init(Paths.ResourceFilePath + "\\PRGDefinitions\\PRGParameterDetails.xml");

            utilityExceptions = new UtilityExceptionLists(Paths.ResourceFilePath + "\\Config\\UTILITY_EXCEPTIONS.xml");
            InitializeBarcodeList(Paths.ResourceFilePath + "\\Barcodes\\BarcodeList.xml");

            // The driver check decides whether start-up continues. A state with no case below
            // falls through with no prompt.
            GlobalEnumerations.DriverStates driverFound = this.checkDriverVersions();
            switch (driverFound)
            {
                case GlobalEnumerations.DriverStates.DriversOutDated:
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.Exception + DorriLiaRes.Colon + GlobalEnumerations.DriverStates.DriversOutDated.ToString() + DorriLiaRes.DriversOutdated);
                    // The three buttons lead to different outcomes. Cancel cleans up and requests
                    // exit, Yes opens the download page and then also cleans up and requests exit,
                    // and No continues with Init.
                    DialogResult rslt = System.Windows.Forms.MessageBox.Show("The CoreScanner drivers detected on your PC is outdated and is not recommended for use with this version of 123Scan.\n" +
                        "Though some functionality within 123Scan may operate, it is recommended that the latest drivers be installed to enable full 123Scan functionality.\n" +
                        "Click Yes to open the CoreScanner driver download page to download the latest driver and install. Click No to continue or Cancel to Exit.", "Drivers Outdated", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (rslt == DialogResult.Cancel)
                    {
                        this.CleanUp();
                        this.forceExit();
                    }
                    else if (rslt == DialogResult.Yes)
                    {
                        try
                        {
                            // A URL from the driver section of the app config takes precedence.
                            // The vendor's built-in download URL is the fallback when that setting
                            // is missing or empty.
                            string url = Resources.GetSettingNode("/appconfig/driver/URL");
                            if (!String.IsNullOrEmpty(url))
                            {
                                Process.Start(url);
                            }
                            else
                            {
                                Process.Start(VendorInfo.GetString(VendorInfo.StringKey.DriverDownloadURL));
                            }
                        }
                        catch (System.ComponentModel.Win32Exception w32ex)
                        {
                            // Only a Win32Exception with this one error code is shown to the user.
                            // Other Win32 errors are swallowed, and either way execution goes on
                            // to cleanup and exit.
                            if (w32ex.ErrorCode == -2147467259) { System.Windows.Forms.MessageBox.Show(w32ex.Message); }
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                        // Reached after every outcome of the try block, so choosing Yes always
                        // ends in cleanup and an exit request, whether or not the page opened.
                        this.CleanUp();
                        this.forceExit();
                    }
                    break;
                case GlobalEnumerations.DriverStates.DriversOutdatedMyAssignedNewer:
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.Exception + DorriLiaRes.Colon + GlobalEnumerations.DriverStates.DriversOutdatedMyAssignedNewer.ToString() + DorriLiaRes.DriversOutdated);
                    // In this state only Cancel stops start-up; OK continues with the driver as
                    // found.
                    if (System.Windows.Forms.MessageBox.Show("The CoreScanner drivers detected on your PC is updated and is not recommended for use with this version of 123Scan.\n" +
                        "Though some functionality within 123Scan may operate, it is recommended that the latest 123Scan be installed to enable full 123Scan functionality.\n" +
                        "Click OK to continue or Cancel to Exit.", "Drivers Outdated", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        this.CleanUp();
                        this.forceExit();
                    }
                    break;
                case GlobalEnumerations.DriverStates.DriversNotFound:
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.Exception + DorriLiaRes.Colon + DorriLiaRes.DriverNotFound);
                    // No choice is offered here: the error is shown, then cleanup and the exit
                    // request follow unconditionally.
                    System.Windows.Forms.MessageBox.Show("Unable to find Scanner Drivers, 123Scan cannot be launched. Please reinstall 123Scan to fix the issue", "Driver Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.CleanUp();
                    // forceExit only raises ForceExitEvent, so the rest of Init still runs after
                    // it returns unless a subscriber ends the process.
                    this.forceExit();
                    break;
            }
            // Created before the registry reads because the SFD manager further down is built from
            // this manager's package.
            smsPackageManager = SMSPackageManager.GetManager(Paths.ResourceFilePath + "\\SMS\\SMSDataDef.xml");

            string regLocationString = Resources.GetSettingNode("/appconfig/settings/scanners/registry-location");
            string triggerEntryCountString = Resources.GetSettingNode("/appconfig/settings/scanners/trigger-for-scanner-entries-in-registry-count-registry-key");
            string triggerEntryIntervalString = Resources.GetSettingNode("/appconfig/settings/scanners/trigger-for-scanner-entries-in-registry-interval-registry-key");
            string firmwareUpdateRetryString = Resources.GetSettingNode("/appconfig/settings/scanners/firmware-update-retry-count");

            // Registry.GetValue returns null only when the key itself does not exist; a missing
            // value under an existing key yields the supplied default. So this test checks for the
            // key, and each of the two values is then read with the current field as default,
            // keeping 300 and 42 when a value is absent.
            if (Microsoft.Win32.Registry.GetValue(regLocationString, triggerEntryCountString, 400) != null)
            {
                TriggerForScannerEntriesInRegistryCount = Convert.ToInt32(Microsoft.Win32.Registry.GetValue(regLocationString, triggerEntryCountString, TriggerForScannerEntriesInRegistryCount));
                TriggerForScannerEntriesInRegistryInterval = Convert.ToInt32(Microsoft.Win32.Registry.GetValue(regLocationString, triggerEntryIntervalString, TriggerForScannerEntriesInRegistryInterval));
            }
            // Follows the same rule. A missing key leaves the field at 2, a missing value returns
            // the default 2, and otherwise the stored value is converted to int.
            object oFirmwareUpdateRetryCount = Microsoft.Win32.Registry.GetValue(regLocationString, firmwareUpdateRetryString, 2);
            if (oFirmwareUpdateRetryCount != null)
            {
                firmwareUpdateRetryCount = Convert.ToInt32(oFirmwareUpdateRetryCount);
            }

            string strSaveFlexiscriptAppScripts = Resources.GetSettingNode("/appconfig/settings/scanners/save-flexiscript-to-application-scripts-folder-registry-key");
            int iZero = 0;
            // When the key exists, Convert.ToBoolean maps a stored 0 to false and any other number
            // to true, and the same flag goes to both the MDF and UDI codecs. Without the key,
            // both codecs are set to false.
            if (Microsoft.Win32.Registry.GetValue(regLocationString, strSaveFlexiscriptAppScripts, iZero) != null)
            {
                bool saveFlexiscriptToAppScripts = Convert.ToBoolean(Microsoft.Win32.Registry.GetValue(regLocationString, strSaveFlexiscriptAppScripts, iZero));

                NGMDFCodec.MDFCodec.EnableSavingFlexiScript = saveFlexiscriptToAppScripts;
                NGUDIParsingCodec.UDICodec.EnableSavingFlexiScript= saveFlexiscriptToAppScripts;
            }
            else
            {
                NGMDFCodec.MDFCodec.EnableSavingFlexiScript = false;
                NGUDIParsingCodec.UDICodec.EnableSavingFlexiScript = false;
            }

            try
            {
                // A missing or malformed default-version setting makes the Version constructor
                // throw, and the catch falls back to 1.00.
                String defaultVersionValue = Resources.GetSettingNode("/appconfig/settings/config-file/default-version");
                this._defaultConfigVersion = new Version(defaultVersionValue);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.versionInfomation + defaultVersionValue);
            }
            catch (Exception ex)
            {
                this._defaultConfigVersion = new Version("1.00");
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
            }
            try
            {
                String compatibleVersionsValue = Resources.GetSettingNode("/appconfig/settings/config-file/compatible-versions");
                // An empty setting gives an empty list. A comma-separated setting is parsed piece
                // by piece, and a single value is trimmed and parsed alone.
                if (string.IsNullOrEmpty(compatibleVersionsValue))
                {
                    this._compatibleConfigVersions = new List<Version>();
                }
                else if (compatibleVersionsValue.Contains(','))
                {
                    this._compatibleConfigVersions = compatibleVersionsValue.Split(',').ToList().Select(o => new Version(o)).ToList();
                }
                else
                {
                    this._compatibleConfigVersions = new List<Version>();
                    this._compatibleConfigVersions.Add(new Version(compatibleVersionsValue.Trim()));
                }


                // When compatible versions are listed, the default must be one of them, or else
                // the first listed one replaces it. With default 2.0 and setting "1.0,1.5", the
                // default becomes 1.0. An empty list leaves the default as read.
                if (_compatibleConfigVersions.Count > 0)
                {
                    if (!this._compatibleConfigVersions.Contains(this._defaultConfigVersion))
                    {
                        this._defaultConfigVersion = this._compatibleConfigVersions[0];
                    }
                }
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.compatibleVersions + compatibleVersionsValue);
            }
            catch (Exception ex)
            {
                // Any bad piece discards the whole compatible list. The default version keeps
                // whatever value it had before this block.
                this._compatibleConfigVersions = new List<Version>();
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
            }
            try
            {
                String specialVersionValue = Resources.GetSettingNode("/appconfig/settings/config-file/special-version");
                this._specialConfigVersion = new Version(specialVersionValue);
                // The special version follows the same membership rule but falls back to the
                // default version rather than the first compatible one. A parse failure in the
                // catch below also falls back to the default.
                if (this._compatibleConfigVersions.Count > 0)
                {
                    if (!this._compatibleConfigVersions.Contains(this._specialConfigVersion))
                    {
                        this._specialConfigVersion = this._defaultConfigVersion;
                    }
                }
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.Init));
            }
            catch (Exception ex)
            {
                this._specialConfigVersion = this._defaultConfigVersion;
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
            }
            try
            {
                String specialVersionModelsValue = Resources.GetSettingNode("/appconfig/settings/config-file/special-version-models");
                // Model names come from a comma-separated setting, and an empty setting yields an
                // empty list. The comma-separated pieces are not trimmed.
                this._specilConfigScannerModels = string.IsNullOrEmpty(specialVersionModelsValue) ? new List<string>() : specialVersionModelsValue.Split(',').ToList();
                if (string.IsNullOrEmpty(specialVersionModelsValue))
                {
                    this._specilConfigScannerModels = new List<string>();
                }
                else if (specialVersionModelsValue.Contains(','))
                {
                    this._specilConfigScannerModels = specialVersionModelsValue.Split(',').ToList();
                }
                else
                {
                    this._specilConfigScannerModels.Add(specialVersionModelsValue.Trim());
                }
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.specialModels + specialVersionModelsValue);
            }
            catch (Exception ex)
            {
                this._specilConfigScannerModels = new List<string>();
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.Init) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
            }

            // Uninstrumented statistics are shown only when the registry key exists and the stored
            // value converts to true. A missing value falls back to false.
            string uninstr = Resources.GetSettingNode("/appconfig/settings/scanners/show-uninstrumented-statistics-registry-key");
            bool iZeroNew = false;
            bool showUninstrumented = (Microsoft.Win32.Registry.GetValue(Resources.GetSettingNode("/appconfig/settings/scanners/registry-location"), uninstr, iZeroNew) != null) && Convert.ToBoolean(Microsoft.Win32.Registry.GetValue(Resources.GetSettingNode("/appconfig/settings/scanners/registry-location"), uninstr, iZeroNew));

            // GetManager assigns _AppManager only after the constructor returns, so here it refers
            // to this instance. The scanner control is created before the statistics, DSL and scan
            // tone managers because each of them is given it.
            rsmControl = RSMControl.Instance(_AppManager);
            statisticsManager = StatisticsManager.GetManager(Paths.ResourceFilePath + "\\STAT\\STATDataDef.xml", rsmControl, showUninstrumented);

            dsl = DSLManager.Instance;
            dsl.Init(rsmControl);
            fsm = FlexiScriptManager.Instance;
            scantonemanager = ScanToneManager.Instance;
            scantonemanager.Init(rsmControl);

            // Built only when the SMS package manager exists, from its package with this object as
            // helper. Otherwise sfdManager is left as it was.
            if (smsPackageManager != null)
            {
                sfdManager = SFDManager.GetManager(smsPackageManager.GetSMSPackage(), this);
            }

            spciControl = SPCIControl.Instance();

            // Each enum member is added under its name with its integer value, filling the two
            // beeper/LED code tables.
            foreach (int code in Enum.GetValues(typeof(BeeperLEDCodeLS3578)).Cast<Int32>().ToList())
            {
                BeeperLEDCodesLS3578.Add(Enum.GetName(typeof(BeeperLEDCodeLS3578), code), code);
            }

            foreach (int code in Enum.GetValues(typeof(BeeperLEDCodeLS4278)).Cast<Int32>().ToList())
            {
                BeeperLEDCodesLS4278.Add(Enum.GetName(typeof(BeeperLEDCodeLS4278), code), code);
            }

            // At start up, refresh any USB COM or IBM HID scanners that are already connected.
            foreach (RSMScanner s in rsmControl.GetLocalScannerListRaw())
            {
                // A foreach variable cannot be passed by ref, so it is copied to a local first.
                // The refreshed object is then marked Disconnected asynchronously.
                if (s.ScannerType == GlobalEnumerations.ScannerCommunicationMode.USBCOM || s.ScannerType == GlobalEnumerations.ScannerCommunicationMode.IBMHID)
                {
                    RSMScanner refreshScannerObj = s;
                    rsmControl.RefreshScanner(ref refreshScannerObj);
                    this.SetRSMScannerStateAsync(refreshScannerObj, MeltaLor.GlobalEnumerations.RSMScannerStates.Disconnected);
                }
            }
            // Automatic switching is enabled, and the discovery handler attached, only after the
            // start-up refresh loop has finished.
            rsmControl.SetCoreScannerAutoSwitching(true);
            this.RSMDriverVersion = new Version("2.0.0.1");
            rsmControl.ScannersFound += new RSMScannerDiscoveryEventHandler(rsmControl_ScannersFound);

            // Start the thread to run the memory manager
            memoryManagerThread = new Thread(new ThreadStart(memoryManager));
            // A background thread does not keep the process alive at exit. Copying the current
            // culture and UI culture gives the memory manager the same formatting and resource
            // culture as the thread running Init.
            memoryManagerThread.IsBackground = true;
            memoryManagerThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            memoryManagerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            memoryManagerThread.Start();
        }



        /// <summary>
        /// This function Initializes Barcode List
        /// </summary>
        /// <param name="BarcodeListPath"></param>
        private void InitializeBarcodeList(string BarcodeListPath)
        {
            // A missing file leaves BarcodeListObj unchanged and raises no error. Entries are
            // appended, so each run of this method adds a full set.
            if (File.Exists(BarcodeListPath))
            {
                XElement barcodeXDOC = XElement.Load(BarcodeListPath);

                var t = from c in barcodeXDOC.Elements("Barcode")
                        select new
                        {
                            // The index and text-id attributes are cast to int, which throws if
                            // either is absent, while a missing MDFValue becomes an empty string.
                            // ADFValue is parsed as hexadecimal, so "1A" becomes 26, and a non-hex
                            // value throws.
                            Index = (int)c.Attribute("index"),
                            CodeType = c.Element("CodeType").Value,
                            textID = (int)c.Element("CodeType").Attribute("text-id"),
                            name = GetValueFromResourceFile(c.Element("CodeType"), c.Element("CodeType").Attribute("name").Value),
                            mdfvalue = c.Element("MDFValue") != null ? c.Element("MDFValue").Value : "",
                            adfvalue = Convert.ToInt32(c.Element("ADFValue").Value, 16),
                            Barcode = c.Element("Barcode").Value
                        };

                // The query is lazy and only runs here, so XML errors surface inside this loop.
                // Each Barcode element becomes one BarcodeList, in document order.
                foreach (var barcode in t)
                {
                    BarcodeListObj.Add(new BarcodeList(barcode.CodeType, barcode.name, barcode.textID, barcode.mdfvalue, barcode.adfvalue, barcode.Index, barcode.Barcode));
                }
            }
        }


        #endregion

        #region NG UTILITY METHODS
        private string GetValueFromResourceFile(XElement element, string value)
        {
            try
            {
                // Without a text-id, the name from the XML is returned as is. With text-id 12 the
                // lookup key is K_12, and the localized string replaces the name;
                // ResourceManager.GetString returns null when no such key exists.
                if (element.Attribute("text-id") == null) return value;
                string stringID = "K_" + element.Attribute("text-id").Value;
                value = BarcodeListRes.ResourceManager.GetString(stringID);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetValueFromResourceFile) + DorriLiaRes.theValueFromResourceFile + " " + value);
                return value;
            }
            catch (Exception e)
            {
                // On any exception the method logs it and returns value. That still holds the XML
                // name unless the lookup had already replaced it.
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetValueFromResourceFile) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message);
                Trace.WriteLine("Localization Ex: " + e.Message);
            }
            return value;
        }

        /// <summary>
        /// This function Gets Barcode List for MDF
        /// </summary>
        /// <returns></returns>
        public List<BarcodeList> GetBarcodeListForMDF()
        {
            // Returns a new list holding only the entries whose MDFValue is non-empty, so callers
            // can change it without touching BarcodeListObj. The result is empty when no barcode
            // has an MDF value.
            if (BarcodeListObj != null)
            {
                List<BarcodeList> barcodeObjList = new List<BarcodeList>();
                barcodeObjList.AddRange(BarcodeListObj.Where(blist => !String.IsNullOrEmpty(blist.MDFValue)));
                return barcodeObjList;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Subscribers carry out the real shutdown; forceExit only raises this event.
        /// </summary>
        public event EventHandler ForceExitEvent;
        /// <summary>
        /// Fire this event to exit the app forcefully
        /// </summary>
        private void forceExit()
        {
            // With no subscriber nothing happens, and the caller simply continues.
            if (ForceExitEvent != null)
            {
                ForceExitEvent(this, new EventArgs());
            }
        }
    }
}
