using System.Collections.Generic;
using System.Linq;
using MeltaLor.Properties;
using System.Windows.Media.Animation;
namespace MeltaLor
{
    /// <summary>
    /// holds all enums
    /// </summary>
    public static class GlobalEnumerations
    {
        /// <summary>
        /// All constants related to Slowest Decode Image used in application.
        /// </summary>
        public static class SlowestDecodeImageConfigFileOptions
        {
            /// <summary>
            /// This is a static field rather than a const, so it is read at run time and can be
            /// reassigned. The value is kept as one space-separated text string and is not parsed
            /// here.
            /// </summary>
            public static string SLOWEST_DECODE_IMAGE_CODETYPE_COUNT = "0x30 0x8e";
        }

        /// <summary>
        /// Options that are valid for Preferred Symbol Dropdown
        /// </summary>
        public static class PreferredSymbolOptions
        {
            #region ALL_VALUES
            /// <summary>
            /// Preferred Symbol 'MDF Override Check'
            /// </summary>
            public static string MDF_OVERRIDE_CHECK = "0";

            /// <summary>
            /// Preferred Symbol 'MDF Override Description'
            /// </summary>
            public static string MDF_OVERRIDE_DESC = "1";

            /// <summary>
            /// Preferred Symbol 'Codetype'
            /// </summary>
            public static string PS_CODETYPE = "2";

            /// <summary>
            /// Preferred Symbol 'Criteria'
            /// </summary>
            public static string PS_CRITERIA = "3";

            /// <summary>
            /// Preferred Symbol 'Prioritization Time'
            /// </summary>
            public static string PS_PRIORITIZATION_TIME = "4";

            /// <summary>
            /// Preferred Symbol 'Prioritization Help'
            /// </summary>
            public static string PS_PRIORITIZATION_HELP = "5";

            /// <summary>
            /// Preferred Symbol 'Prioritization Max'
            /// </summary>
            public static string PS_PRIORITIZATION_MAXVAL = "6";

            /// <summary>
            /// Preferred Symbol 'Prioritization Default'
            /// </summary>
            public static string PS_PRIORITIZATION_DEFAULT = "7";

            /// <summary>
            /// Preferred Symbol 'Prioritization Increment'
            /// </summary>
            public static string PS_PRIORITIZATION_INCREMENT = "8";

            /// <summary>
            /// Preferred Symbol 'Number of Codetypes'
            /// </summary>
            public static string PS_CODETYPE_COUNT = "9";

            /// <summary>
            /// Preferred Symbol 'Prioritization Minimum'
            /// </summary>
            public static string PS_PRIORITIZATION_MINVAL = "10";
            #endregion
        }

        /// <summary>
        /// Options that are valid for Scan Tone dropdown
        /// </summary>
        public static class ScanToneParameterOptions
        {
            #region ALL_VALUES
            /// <summary>
            /// ScanTone Parameter 'Filesize'
            /// </summary>
            public static string FILE_SIZE = "0";

            /// <summary>
            /// ScanTone Parameter 'FileFilter'
            /// </summary>
            public static string FILE_FILTER = "1";

            /// <summary>
            /// ScanTone Parameter 'FileHeaderRegEx'
            /// </summary>
            public static string FILE_HEADER_REGEX = "2";

            /// <summary>
            /// ScanTone Parameter 'StatusParameter'
            /// </summary>
            public static string STATUS_PARAMETER = "3";

            /// <summary>
            /// ScanTone Parameter 'EraseParameter'
            /// </summary>
            public static string ERASE_PARAMETER = "4";

            /// <summary>
            /// ScanTone Parameter 'DependentParameter'
            /// </summary>
            public static string DEPENDENT_PARAMETER = "5";

            /// <summary>
            /// ScanTone Parameter 'DependentParameterValue'
            /// </summary>
            public static string DEPENDENT_PARAMETER_VALUE = "6";

            /// <summary>
            /// ScanTone Parameter 'ScanToneFormatErrorText'
            /// </summary>
            public static string SCANTONE_FORMAT_ERRORTEXT = "7";
            #endregion

            #region ALL_VALUES
            /// <summary>
            /// Static field initializers run in textual order, so the eight fields declared above
            /// already hold their values when this array is built. The array copies the string
            /// references at type initialization, so later reassignments of those fields do not
            /// change what it contains. Entries follow the declared order "0" to "7", and a new
            /// option must be added both as a field and here.
            /// </summary>
            public static string[] ALL_VALUES = new string[] {
                FILE_SIZE, 
                FILE_FILTER, 
                FILE_HEADER_REGEX, 
                STATUS_PARAMETER, 
                ERASE_PARAMETER, 
                DEPENDENT_PARAMETER, 
                DEPENDENT_PARAMETER_VALUE, 
                SCANTONE_FORMAT_ERRORTEXT };
            #endregion
        }

        /// <summary>
        /// Result code returned by ADF
        /// </summary>
        public enum ADFReturnCodes
        {
            /// <summary>
            /// ADF 'Out of Memory'
            /// </summary>
            ACTION_MEMORY_EXCEED,

            /// <summary>
            /// ADF 'Out of Memory'
            /// </summary>
            CRITERIA_MEMORY_EXCEED,

            /// <summary>
            /// ADF 'Out of Memory'
            /// </summary>
            PREAMBLE_MEMORY_EXCEED,

            /// <summary>
            /// ADF 'Out of Memory'
            /// </summary>
            TOTAL_MEMORY_EXCEED,

            /// <summary>
            /// ADF 'Success'
            /// </summary>
            SUCCESS,

            /// <summary>
            /// ADF 'Failed to load'
            /// </summary>
            UNKNOWN_ERROR,

            /// <summary>
            /// Adff 'Could not import into rule library' Error
            /// </summary>
            IMPORT_TO_LIBRARY_FAIL,

            /// <summary>
            /// 'Could not add to rule library' Error
            /// </summary>
            RULE_NAME_ALREADY_EXIST,

            /// <summary>
            /// Configuration contains a rule that is not supported by given scanner
            /// </summary>
            INCOMPATIBLE,
            // Names the callers use; an alias is another spelling of a member above.
            ADF_MEMORY_OVERFLOW_PER_RULE,
            NGC2_ADF_ERROR_RULE_ID_ALREADY_EXISTS,
            NGC2_ADF_ERROR_RULE_ID_IS_INVALID,
            ActionTooBig = ACTION_MEMORY_EXCEED,
            ADF_CRITERIA_SIZE_EXCEEDED = CRITERIA_MEMORY_EXCEED,
            ADF_MEMORY_OVERFLOW = TOTAL_MEMORY_EXCEED,
            ADF_PREAMBLE_SIZE_EXCEEDED = PREAMBLE_MEMORY_EXCEED,
            ADF_RULE_ALREADY_EXIST = RULE_NAME_ALREADY_EXIST,
            ADF_SUCCESSS = SUCCESS,
            CriteriaTooBig = CRITERIA_MEMORY_EXCEED,
            Ok = SUCCESS,
            PreambleTooBig = PREAMBLE_MEMORY_EXCEED,
        }

        /// <summary>
        /// Representation of an ADF buffer
        /// </summary>
        public enum ADFBufferType
        {
            /// <summary>
            /// Numbering starts at 1, so the four members are 1 to 4 and 0, the default, is
            /// unnamed. An unassigned field of this type therefore matches none of them.
            /// </summary>
            HEX_REPRESENT_FULL = 1,

            DIRECT_STRING_FULL,

            HEX_REPRESENT_WITHOUT_PREFIX,

            DIRECT_STRING_WITHOUT_PREFIX,
            // Names the callers use; an alias is another spelling of a member above.
            // GetADFBuffer writes " 0x"-prefixed bytes for WithSpace and bare hex for NoSpace.
            NoSpace = HEX_REPRESENT_WITHOUT_PREFIX,
            StorageFormat = HEX_REPRESENT_FULL,
            WithSpace = HEX_REPRESENT_FULL,
        }

        /// <summary>
        /// Used to determine from where Printing should be made enabled or disabled
        /// </summary>
        public enum SetLoadAndPrintAccess
        {
            /// <summary>
            /// ModifyConfigurationGenericViewHandler
            /// </summary>
            BAR_CODE_PRINT_EMAIL_ENABLE,

            /// <summary>
            /// DSL Init
            /// </summary> 
            BAR_CODE_PRINT_DISABLE,

            /// <summary>
            /// Call from InputGroupRuleSummaryBox.GetSummaryGridData 
            /// </summary>
            BAR_CODE_PRINT_ENABLE_EMAIL_DISABLE,
            // Names the callers use; an alias is another spelling of a member above. The configuration's
            // Load & Print page passes NONE / REMOVE_SET / REMOVE_ALL, its buttons switch on the Enabled… names.
            Enabled1DOnly = BAR_CODE_PRINT_ENABLE_EMAIL_DISABLE,
            Enabled1DPlus = BAR_CODE_PRINT_DISABLE,
            Enabled2DOnly = BAR_CODE_PRINT_EMAIL_ENABLE,
            NONE = BAR_CODE_PRINT_EMAIL_ENABLE,
            REMOVE_ALL = BAR_CODE_PRINT_DISABLE,
            REMOVE_SET = BAR_CODE_PRINT_ENABLE_EMAIL_DISABLE,
        }

        /// <summary>
        /// result code returned by MDF
        /// </summary>
        public enum MDFReturnCodes
        {
            /// <summary>
            /// MDF 'Success'
            /// </summary>
            SUCCESS,

            /// <summary>
            /// Failed to load
            /// </summary>
            UNKNOWN_ERROR,

            /// <summary>
            /// MDF 'Could not import into rule library' Error
            /// </summary>
            IMPORT_TO_LIBRARY_FAIL,

            /// <summary>
            /// 'Could not add to rule library' Error
            /// </summary>
            RULE_NAME_ALREADY_EXIST,

            /// <summary>
            /// Configuration contains a rule that is not supported by given scanner
            /// </summary>
            INCOMPATIBLE,

            /// <summary>
            /// MDF 'Total limit of 1024 exceed' Error
            /// </summary>
            TOTAL_MEMORY_EXCEED,

            /// <summary>
            /// Number of rules defined exceed
            /// </summary>
            RULES_LIMIT_EXCEEDED,
            // Names the callers use; an alias is another spelling of a member above.
            NOT_ENOUGH_MEMORY,
            NvsFull,
            MEMORY_EXCEED = TOTAL_MEMORY_EXCEED,
            Memory_Exceeded = TOTAL_MEMORY_EXCEED,
            MemoryExceeded = TOTAL_MEMORY_EXCEED,
            RuleLimitReached = RULES_LIMIT_EXCEEDED,
            Success = SUCCESS,
        }

        /// <summary>
        /// result code returned by UDI
        /// </summary>
        public enum UDIReturnCodes
        {
            /// <summary>
            /// UDI 'Success'
            /// </summary>
            SUCCESS,

            /// <summary>
            /// Failed to load
            /// </summary>
            UNKNOWN_ERROR,

            /// <summary>
            /// UDI 'Could not import into rule library' Error
            /// </summary>
            IMPORT_TO_LIBRARY_FAIL,

            /// <summary>
            /// 'Could not add to rule library' Error
            /// </summary>
            PARSING_STANDARD_ALREADY_EXIST,

            /// <summary>
            /// Configuration contains a rule that is not supported by given scanner
            /// </summary>
            INCOMPATIBLE,

            /// <summary>
            /// UDI 'Total limit of 1024 exceed' Error
            /// </summary>
            TOTAL_MEMORY_EXCEED,

            /// <summary>
            /// UDI 'Application Identifier count limit exceeded' Error
            /// </summary>
            APPLICAION_IDENTIFIER_LIMIT_EXCEEDED,
            // Names the callers use; an alias is another spelling of a member above.
            Success = SUCCESS,
            UDI_OK = SUCCESS,
        }

        /// <summary>
        /// Types of groups as per available rendering options
        /// </summary>
        public enum GroupUITypes
        {
            /// <summary>
            /// COMBO_BOX is 0 and is the default rendering type.
            /// </summary>
            COMBO_BOX, 

            CARD_COMBO_BOX, 

            MULTI_COLUMN, 

            DIRECT, 

            EXPANDER, 

            CODE_LENGTH_BOX, 

            HIDDEN,

            ADF
        }

        /// <summary>
        /// Represents actions that occurred on the configuration
        /// </summary>
        public enum GlobalActions
        {
            /// <summary>
            /// NONE is 0 and therefore the default of an unassigned GlobalActions value. Members
            /// that carry a payload document its shape in their own summary, and the receiver has
            /// to cast to match that shape.
            /// </summary>
            NONE,
            
            NEW_CONFIGURATION,

            OPEN_CONFIGURATION,

            /// <summary>
            /// bool: Create new tab
            /// </summary>
            MODIFY_CONFIGURATION,

            UPDATE_CONFIGURATION,

            CLONE_MIGRATE_CONFIGURATION,

            /// <summary>
            /// object[] 
            ///     bool: IsCloning,
            ///     SettingsMigrationViewHandler: srcConfiguration,
            ///     SettingsMigrationViewHandler: destConfiguration,
            ///     bool: isDestinationFile
            /// </summary>
            MIGRATE_SETTINGS,

            UPDATE_CONFIGURATION_TAB_HEADER,

            /// <summary>
            /// object[]
            ///     BarcodeSession: BarcodeSessionTopic,
            ///     string: New File name
            /// </summary>
            EMAIL_BARCODE,

            CANCEL_MODIFY_CONFIGURATION,

            OPEN_CONFIGURATION_ASYNC,

            OPEN_RECENT_CONFIGURATION_FILE,

            OPEN_RECENT_SMS_FILE,

            OPEN_RECENT_STAGING_PACKAGE,

            OPEN_RECENT_STAT_FILE,

            MODIFY_CONNECTED_SCANNERS,

            MODIFY_CONNECTED_SCANNERS_RS232,

            LOAD_TO_SCANNER,

            PRINT_BARCODES,

            VIEW_USB_SCANNERS,

            /// <summary>
            /// Refresh upon Bluetooth State Change
            /// </summary>
            REFRESH_USB_LIST,

            VIEW_RS232_SCANNERS,

            MODIFY_RULE_LIBRARY,

            UPDATE_FIRMWARE,

            UPDATE_APPLICATION,

            IMPORT_PLUGIN,

            QUIT_APPLICATION,

            BACK,

            NEXT,

            SAVE_FILE_TO_PC,

            SAVE_AS,

            EXPORT_AS_TXT,

            EXPORT_AS_CSV,

            LOAD_TO_SCANNER_CONFIG,

            GET_RSM_SCANNER,

            GET_SPCI_SCANNER,

            CONVERT,

            REVERT_TO_FACTORY_DEFAULTS,

            CREATE_SUMMARY_REPORT,

            GENERATE_PROGRAMMING_BAR_CODES,

            GENERATE_CABLE_SETTINGS_BAR_CODES,

            SHOW_MODEL_LIST,

            EMAIL_CONFIGURATION,

            GENERATE_STAGING_REPORT,

            GENERATE_SINGLE_BARCODE_REPORT,

            GENERATE_PAIRING_BARCODE_REPORT,

            GENERATE_SAMPLE_BARCODES,

            HELP_START,

            CLOSE,

            NEW_SMS_PACKAGE,

            CREATE_SMS_REPORT,

            OPEN_SMS_PACKAGE,

            OPEN_STATISTICS,

            GET_RSM_SCANNER_STATISTICS,

            OPEN_STATISTICS_FROM_FILE,

            SHOW_INFO,

            /// <summary>
            /// OnlineHelp C4U Continue
            /// </summary>
            C4U_CONTINUE,

            /// <summary>
            /// update report from webupdate
            /// </summary>
            C4U_UPDATE_REPORT,

            C4U_RESTART,

            /// <summary>
            /// Restarts CheckForUpdates process starting at Step One
            /// </summary>
            C4U_RETRY,

            C4U_NETWORK_REQ,

            C4U_PREFERENCES,

            C4U_CHECK_UPDATES,

            C4U_MODEL_LIST,

            C4U_RELEASE_NOTES,
            
            MAX_CABLE_TABS_REACHED,

            /// <summary>
            /// Displays App Dev Report
            /// </summary>
            SHOW_APP_DEV_REPORT,

            /// <summary>
            /// Shows App Dev Report Dialog
            /// </summary>
            SHOW_APP_DEV_REPORT_DIALOG,
            
            /// <summary>
            /// Used to display pop-up for Migrate Settings wizard
            /// </summary>
            CREATE_MIGRATE_REPORT,
            // Names the callers use; an alias is another spelling of a member above.
            ACTION_APPLICATION_SHOW_VIEW_CONFIGS,
            ACTION_CONFIG_GEN_BAR_CODE = GENERATE_PROGRAMMING_BAR_CODES, // the configuration tab's Generate Barcode
            ACTION_CONFIG_PRINT_EXPORT_CURRENT_PARAMETER_REPORT = CREATE_SUMMARY_REPORT, // its parameter report
            APP_DEVELOPER_REPORT = 72,
            CABLE_LIMITATION_INFO,
            CheckPluginForUpdatesAction,
            ConfigMenuAction_CancelConnection,
            CREATE_NEW_CONFIG,
            CREATE_NEW_STATISTICS,
            CURRENT_CONFIG_CANCEL,
            CURRENT_CONFIG_CREATE_BARCODE = GENERATE_PROGRAMMING_BAR_CODES,
            CURRENT_CONFIG_EDIT_EXIT = 80,
            CURRENT_CONFIG_EDIT_PERFORM,
            CURRENT_CONFIG_EMAIL_PERFORM,
            CURRENT_CONFIG_GENERATE_APP_DEV_REPORT_CSV,
            CURRENT_CONFIG_GENERATE_APP_DEV_REPORT_TXT,
            CURRENT_CONFIG_LOAD_TO_SCANNER,
            CURRENT_CONFIG_RESET,
            CURRENT_CONFIG_RESTORE_FACTORY,
            CURRENT_CONFIG_SAVE,
            CURRENT_CONFIG_SAVE_AND_PROGRAM_SCANNER,
            CURRENT_CONFIG_SAVE_AS,
            CURRENT_CONFIG_SAVE_AS_AND_PROGRAM_SCANNER,
            DataViewHelp,
            DisplayLocalRS232ConnectedScanners,
            DisplayModelListSelectionDialog,
            EditRS232ScannerSettings,
            F_1,
            F_2,
            F_3,
            F_4,
            F_5,
            F_9,
            FirmwareUpdateFromLoadDialog,
            GET_PARAMETERS,
            GLOBAL_ACTION_PROGRAM_SCANNER,
            HELP,
            HELP_THIS_SCREEN,
            LAUNCH_APP_INSTALLER,
            LOAD_CONFIGURATION,
            LoadConfigurationFromExistingFile,
            ManageDataRulesXML,
            MIGRATE,
            ModifyDecodingRulesLibrary,
            OpenBarcodeFile,
            OpenFloatingPanel_DataRulesLibrary,
            Perform123ScanUpdate,
            PerformFirmwareUpdate,
            PLUGIN_AND_SCANNER_INFO,
            PrintBarcodeLabels,
            PrintBarcodesMenu = GENERATE_PROGRAMMING_BAR_CODES, // the Load & Print page's Print Barcodes
            PrintConfigurationBarCode = 120,
            PrintConfigurationSettingsBarcodes,
            PrintExportParameterReport = CREATE_SUMMARY_REPORT, // and its Parameter Report
            PrintInterfaceCableBarcodes = 123,
            PrintSymbologyBarcodes,
            PROCESS_NEW_FILE,
            RECENT_CONFIG_SAVE_AND_PROGRAM_SCANNER,
            Refresh,
            ReleaseNotes,
            RELOAD_CONFIG_FILE_AFTER_CANCEL,
            ReloadSimpleAddEdit,
            REPROGRAM_CURRENT_RSM_SCANNER,
            REQUEST_RSM_SCANNER,
            REVALIDATE_DEVICE,
            Save,
            SAVE_AND_CLOSE,
            SAVE_CONFIGURATION,
            SettingsChanged,
            SFD_OPEN_STAGING,
            ShowHelp,
            ShowNGHelpHomeScreen,
            SMS_NEW_STAGING,
            SMSPackageHelp,
            SMSSupport,
            SPCI_REFRESH_LIST_BUTTON,
            SUPPORTED_SCANNERS,
            Update123Scan,
            UpdatePerform,
            UpgradeFirmware,
            UploadConfigurationToDevice,
            Validate,
            VIEW_RECENT_COM_SCANNERS,
            ViewConfigurationStatistics,
            ViewLocalAttachedDevices,
            ViewScannerSettingDatabase,
            // The same item in every tab's Actions menu (View USB Scanners), the main tab's VIEW_SCANNER case.
            VIEW_SCANNER = VIEW_USB_SCANNERS,
            OpenFloatingPanel_USBScannerManager = VIEW_USB_SCANNERS,
            DisplayLocalUSBConnectedScanners = VIEW_USB_SCANNERS,
            ShowLocalUSBScanners = VIEW_USB_SCANNERS,
            ViewLocalUSBAttached = VIEW_USB_SCANNERS,
            WindowLocalUSBScannersEnable = VIEW_USB_SCANNERS,
            ACTION_CONFIG_SHOW_USB_DEVICES = VIEW_USB_SCANNERS,
            // Open Statistics (the scanners' statistics): the main tab's CREATE_NEW_STATISTICS case.
            SFD_OPEN_STATISTICS = CREATE_NEW_STATISTICS,
            StatsViewer_Stats_Open = CREATE_NEW_STATISTICS,
            ShowNewtStatisticsChooser = CREATE_NEW_STATISTICS,
            ACTION_CONFIG_OPEN_STATISTICS = CREATE_NEW_STATISTICS,
            // Open Statistics File: the main tab's statistics-from-file case.
            File_Stats_Open = OPEN_STATISTICS_FROM_FILE,
            OpenLocalStatsFile = OPEN_STATISTICS_FROM_FILE,
            OpenStatisticsFromLoadDialog = OPEN_STATISTICS_FROM_FILE,
            ReimportStatisticsFile = OPEN_STATISTICS_FROM_FILE,
            ACTION_STATISTICS_OPEN = OPEN_STATISTICS_FROM_FILE,
            // New SMS Package, Open SMS Package, Open Configuration, Quit of the tabs' Actions menus.
            NEW_SMS = NEW_SMS_PACKAGE,
            NewSMSConfiguration = NEW_SMS_PACKAGE,
            ShowNewSMSPackage = NEW_SMS_PACKAGE,
            ACTION_SMS_NEW_PACKAGE = NEW_SMS_PACKAGE,
            SMS_OpenExistingPackage = OPEN_SMS_PACKAGE,
            OpenSMSConfiguration = OPEN_SMS_PACKAGE,
            OpenSMSPackageFromLoadDialog = OPEN_SMS_PACKAGE,
            ShowOpenSMSPackageDirectory = OPEN_SMS_PACKAGE,
            ACTION_SMS_OPEN_PACKAGE = OPEN_SMS_PACKAGE,
            OPEN = OPEN_CONFIGURATION,
            OpenConfigurationFromLoadDialog = OPEN_CONFIGURATION,
            ACTION_CONFIG_LOAD_XML_FROM_PC = OPEN_CONFIGURATION,
            QUIT = QUIT_APPLICATION,
            Exit = QUIT_APPLICATION,
            WindowExitApplicationEnable = QUIT_APPLICATION,
            ACTION_CONFIG_SCANNER_QUIT = QUIT_APPLICATION,
            // The start tab's update-check buttons and the main tab's C4U cases.
            C4U_HISTORYREPORT = C4U_UPDATE_REPORT,
            C4U_NETREQUIREMENTS = C4U_NETWORK_REQ,
            C4U_SHOWSUPPORTEDMODELS = C4U_MODEL_LIST,
            CmdContinue = C4U_CONTINUE,
            CmdHistory = C4U_UPDATE_REPORT,
            CmdNetReq = C4U_NETWORK_REQ,
            CmdPrefs = C4U_PREFERENCES,
            CmdRelNotes = C4U_RELEASE_NOTES,
            CmdRestart = C4U_RESTART,
            CmdRetry = C4U_RETRY,
            CmdStartup = C4U_CHECK_UPDATES,
            CmdSuppModels = C4U_MODEL_LIST,
            // The configuration tab's menu, load-and-print panel and pages, and its OnConfigMenuItemSelected cases.
            ACTION_CONFIG_LIST_OF_CONFIGURATIONS = BACK,
            ACTION_CONFIG_SAVE_CURRENT_AS_NAME = CURRENT_CONFIG_SAVE,
            Export = CURRENT_CONFIG_SAVE,
            ACTION_CONFIG_LOAD_XML_TO_DECODER = CURRENT_CONFIG_LOAD_TO_SCANNER,
            Import = CURRENT_CONFIG_LOAD_TO_SCANNER,
            CURRENT_CONFIG_EMAIL_BARCODE = EMAIL_BARCODE,
            ACTION_CONFIG_EMAIL_BAR_CODE = EMAIL_BARCODE,
            EmailAndFormatConfig = CURRENT_CONFIG_EMAIL_PERFORM,
            ACTION_CONFIG_REFRESH_LIST = SPCI_REFRESH_LIST_BUTTON,
            DATA_CHANGED = CURRENT_CONFIG_EDIT_PERFORM,
            SEARCHED_CABLE_MAXIMUM = CABLE_LIMITATION_INFO,
            F_11 = UPDATE_FIRMWARE,
            // The migration tab's refresh buttons and its Refresh case.
            RefreshScanner = Refresh,
            MigrateConnectDestinationScanner = Refresh,
            // The clone panel's Clone / Modify Scanner button: the case that reads the connected scanners to modify them.
            Clone = MODIFY_CONNECTED_SCANNERS,
            PAIR_BARCODE = MODIFY_CONNECTED_SCANNERS,
            Back = BACK,
            C4U_CHECKFORUPDATES = C4U_CHECK_UPDATES,
            C4U_OPENPREFERENCES = C4U_PREFERENCES,
            C4U_RELEASENOTES = C4U_RELEASE_NOTES,
            CREATE_NEW_SMS_PACKAGE = NEW_SMS_PACKAGE,
            DisplayAppDevReportDialog = SHOW_APP_DEV_REPORT_DIALOG,
            EmailBarcode = EMAIL_BARCODE,
            NewConfiguration = NEW_CONFIGURATION,
            NewSMSPackage = NEW_SMS_PACKAGE,
            Next = NEXT,
            OPEN_STATISTICS_FIlE = OPEN_STATISTICS_FROM_FILE,
            OpenConfiguration = OPEN_CONFIGURATION,
            OpenConfigurationFile = OPEN_CONFIGURATION,
            OpenStatistics = CREATE_NEW_STATISTICS, // the scanners' statistics; the main tab opens a file on OPEN_STATISTICS
            OpenStatisticsFile = OPEN_STATISTICS_FROM_FILE,
            PrintBarcodes = PRINT_BARCODES,
            QuitApplication = QUIT_APPLICATION,
            SHOW_APP_DEVELOPER_REPORT = SHOW_APP_DEV_REPORT,
            ShowRS232Scanners = VIEW_RS232_SCANNERS,
            UpdateFirmware = UPDATE_FIRMWARE,
            UpdateScannerFirmware = UPDATE_FIRMWARE,
            ViewAppDevReport = SHOW_APP_DEV_REPORT,
            SMS_NewPackage = NEW_SMS_PACKAGE,
            CLONE = CLONE_MIGRATE_CONFIGURATION, // the main tab's case that opens the clone / migrate panel
            LoadConfiguration = LOAD_CONFIGURATION,
            Migrate = MIGRATE,
            Quit = QUIT,
        }

        /// <summary>
        /// Indentify category of History Action
        /// </summary>
        public enum IOCategory
        {
            /// <summary>
            /// CONFIGURATION is 0 and is the default category.
            /// </summary>
            CONFIGURATION, 

            PLUGIN, 

            MODEL_LIST,

            RULE_IMPORT,

            RULE_EXPORT,

            RULE_LIBRARY,

            IMAGE,

            SMS,

            STAGING,

            STATISTICS,
            // Names the callers use; an alias is another spelling of a member above.
            ADF_Export,
            ADF_Library,
            Error,
            Library,
            Save,
            SAVE_FILE,
            SaveSmsPackage,
            SavingFile,
            ScanConfig,
            SCANNER_STATISTICS,
            Stats,
            Configuration = CONFIGURATION,
            Image = IMAGE,
            ModelList = MODEL_LIST,
            Modellist = MODEL_LIST,
            ModelListing = MODEL_LIST,
            PlugIn = PLUGIN,
            Plugin = PLUGIN,
            RuleDataExport = RULE_EXPORT,
            RuleDataImport = RULE_IMPORT,
            RuleExport = RULE_EXPORT,
            RuleImport = RULE_IMPORT,
            RuleLibrary = RULE_LIBRARY,
        }

        /// <summary>
        /// Last action taken on the history
        /// </summary>
        public enum HistoryLastAction
        {
            /// <summary>
            /// UNDO is 0 and is the default.
            /// </summary>
            UNDO,

            REDO,

            ENTRY,
            // Names the callers use; an alias is another spelling of a member above.
            RedoAction = REDO,
            UndoAction = UNDO,
        }

        /// <summary>
        /// Identify last operpation performed on configuration
        /// </summary>
        public enum LastRuleOperationType
        {
            /// <summary>
            /// RuleAdded is 0, so an unassigned last operation reads as RuleAdded. None is the last
            /// member.
            /// </summary>
            RuleAdded,

            ActionAdded,

            CriteriaAdded,

            AdvancedSettingsAdded,

            FailureRecoveryModified,

            RuleLengthModified,

            LengthConfigurationChanged,

            None,
            // Names the callers use; an alias is another spelling of a member above.
            Action,
            ActionEditAdded,
            AddNewAction,
            AdvancedSettings,
            CharacterSet,
            Criteria,
            CriteriaChanged,
            Default,
            FullLength,
            MatchingOffset,
            PreambleChanged,
            RuleBitNumberingSchemeChanged,
            RuleLengthChanged,
            RuleParametersModified,
            UndoFailedActions,
            NewRuleAdded = RuleAdded,
        }

        /// <summary>
        /// Represents return value of all IO functions
        /// </summary>
        public enum IOReturnCodes
        {
            /// <summary>
            /// SUCCESSFUL is 4, not 0. A zero or unassigned result is DEFAULT, so a check for
            /// success must compare against SUCCESSFUL and not against zero.
            /// </summary>
            DEFAULT = 0,

            INVALID_PATH,

            READ_ONLY,

            NO_DISK_SPACE,

            /// <summary>
            /// This member sits fourth in implicit numbering, so any member inserted above it
            /// shifts its value.
            /// </summary>
            SUCCESSFUL,

            VALIDATION_ERROR,

            IN_USE,

            IMPORT_FAIL,

            ALREADY_EXIST,

            FILE_NOT_FOUND,

            EXPORT_FAIL,

            DISCONTINUED_PLUGIN,

            INCOMPATIBLE_CONFIG,

            INCOMPATIBLE_PLUGIN,

            INVALID_URL,
            // Names the callers use; an alias is another spelling of a member above.
            AccessError,
            ADD_HASH,
            BAD_FOLDER,
            Cancel,
            DELETE_FAILED,
            DeviceNotFound,
            DeviceSerialNumberMismatch,
            Directory_Not_Found,
            DiskFull,
            DRIVE_NOT_READY,
            EMPTY_FILE_NAME,
            Error,
            ExternalPluginFirmwareNotExist,
            FailDiskFull,
            FailedToOpen,
            FailedToSave,
            Failure,
            FailureDirectoryMissing,
            FailureFileInUse,
            FailureJobInUse,
            FailureToSave,
            FailureUnexpectedError,
            FILE_ALREADY_OPEN,
            FILE_DOES_NOT_EXIST,
            FILE_FOLDER_ALREADY_EXIST,
            FILE_IS_CORRUPT,
            FILE_IS_LOCKED,
            FILE_NOT_EXIST,
            FILE_NOT_FOUND_IN_PATH,
            FILE_PARTIALLY_SAVED,
            FILE_PATH_NOT_FOUND,
            FILE_READ_ONLY_ERROR,
            FILE_SHARING_VIOLATION,
            FILE_TOO_BIG,
            FileArchived,
            FileDeletionFailed,
            FileExists,
            FileInUse,
            FileSaveProtocolFailed,
            FileSystemFull,
            FileWriteTransactionCancelledByUser,
            FirmwareAboveMaximum,
            FirmwareBelowMinimum,
            FOLDER_ALREADY_EXISTS,
            FormatError,
            INVALID_FILE,
            InvalidDeviceType,
            InvalidName,
            InvalidParameters,
            InvalidPlugin,
            IO_CONFIG_FILE,
            IO_ERROR,
            IO_EXCEPTION,
            IO_FILE_DMP_CREATION_FAILED,
            IO_FILE_EXPORT_FAILED,
            IO_FILE_WRITE_FAILED,
            IO_INCORRECT_FILE_NAME,
            IO_XML_FILES_NOT_COPIED,
            IOC_ERROR_NONE,
            IOCancel,
            kIOReturnExtractStarted,
            NOT_A_FOLDER,
            NotFound,
            NotReady,
            NotValid,
            OKFileNoOverWrite,
            OperationCancelled,
            OutOfMemory,
            OverWriteRefused,
            ParameterFileSaved,
            ParameterWriteSuccess,
            PermissionDenied,
            PluginPushdownload,
            Proceed,
            ProductNotSupported,
            RC_CannotOpenFile,
            READ_NOT_PERMITTED,
            RequiredVersionNumberNotFound,
            RW_PERMISSION_DENIED,
            SAVE_TO_READONLY_DIR,
            SaveConvertFailed,
            SaveErrorGeneral,
            SavingFileDoNotHavePermission,
            SavingFileNotSupportedException,
            SavingFilePathTooLongException,
            SavingFileReadOnly,
            SavingFileSaveException,
            SFDCreationFailed,
            Stream_Error,
            System,
            Timeout,
            Unknow,
            Unknown,
            UnknownError,
            USED_BY_ANOTHER_PROCESS,
            VersionsMismatch,
            Write_Error,
            WRITE_FAILED,
            WRITE_PROTECTED,
            WriteCloseFailed,
            WriteOpenFailed,
            WriteValidationFailed,
            FailFileNotFound = FILE_NOT_FOUND,
            FileNotFound = FILE_NOT_FOUND,
            InUse = IN_USE,
            Read_Only = READ_ONLY,
            Success = SUCCESSFUL,
            SUCCESS = SUCCESSFUL,
            Successful = SUCCESSFUL,
            NO_ERRORS = SUCCESSFUL,
            None = SUCCESSFUL,
            SUCCESS_BUT = FILE_FOLDER_ALREADY_EXIST,
            AppResourceAccess = 150,
            AppResourceExport,
            Completed = SUCCESSFUL,
            PluginDiscontinued = DISCONTINUED_PLUGIN,
            DirectoryNotFound = Directory_Not_Found,
            InvalidFile = INVALID_FILE,
            IOError = IO_ERROR,
            NoError = NO_ERRORS,
            OK = Ok,
            UNKNOWN = Unknown,
            WriteError = Write_Error,
            WriteFailed = WRITE_FAILED,
            DatabaseCannotProduceReport = SUCCESSFUL,
            FileRead = SUCCESSFUL,
            IOAck = SUCCESSFUL,
            Valid = SUCCESSFUL,
            SuccessfulOperation = SUCCESSFUL,
            Ok = SUCCESSFUL,
            EverythingOK = OK,
            kIOReturnSuccess = Completed,
            RetInProgress = Completed,
            NG_FILE_SAVE_SUCCESS = ParameterFileSaved,
            IncompatibleConfigVersion = VersionsMismatch,
            PluginNoLongerSupported = DISCONTINUED_PLUGIN,
            FileUsedByAnotherProcess = FileInUse,
            DirecctoryAccessLost = SavingFileDoNotHavePermission,
            FileWriteFailed = WriteFailed,
            FileIsBusy = FailureFileInUse,
            ErrorNoWriteAccess = AccessError,
            INVALID_FILE_NAME = InvalidName,
            IO_DIRECTORY_NOT_EXIST = Directory_Not_Found,
            FileSaveFailed = IO_FILE_WRITE_FAILED,
            PluginDeprecated = DISCONTINUED_PLUGIN,
        }

        /// <summary>
        /// Represents actions on the state diagram
        /// </summary>
        public enum MenuActions
        {
            /// <summary>
            /// NONE is 0 and is the default value.
            /// </summary>
            NONE,
            
            NEWCONFIGURATION,

            OPENCONFIGURATION,

            QUITAPPLICATION,

            DEBUGCONSOLE,

            UPDATE123SCAN,

            PREFERENCES,

            DISCO_SCANNER_LOCAL,

            LOADCONFIGURATION,

            UPDATEFIRMWARE,

            VIEWLOCALSCANNERS
        }

        /// <summary>
        /// Message Box Type
        /// </summary>
        public enum MessageDialogType
        {
            /// <summary>
            /// Every member here is numbered implicitly from 0 in declaration order. Inserting or
            /// removing a member renumbers all the members after it, which changes any value that
            /// is stored or compared as an integer. ADF_SETTINGS_DIALOG is also tied to the order
            /// of the ADF dialog buttons.
            /// </summary>
            NONE,

            UDI_INTRO,

            UDI_GS1_INTRO,

            UDI_DATEFORMAT_CUSTOMIZATION,

            UDI_DELIMITERFORMAT_CUSTOMIZATION,

            UDI_GRAIFORMAT_CUSTOMIZATION,

            UDI_PAUSEINTERVAL_CUSTOMIZATION,

            UDI_GRAI_FORMAT_INFO,

            UDI_ENABLE_ERROR,

            UDI_GS1_DL_ENABLE_ERROR,

            UDI_MEMORY_FULL_ERROR,

            UDI_RESET_DEFAULTS_WARNING,

            UDI_CLEAR_ALL_WARNING,

            UDI_SESSION_TIMEOUT_INFO,

            UDI_GS1_DIGITAL_LINK_MODE,

            UDI_BLOODBAG_IFMISSING_INFO,

            UDI_PRIORITIZATION_INFO,

            UDI_DISCARD_BARCODES_INFO,

            UDI_AI_PARENTHESIS_INFO,

            UDI_AI_NUMBER_INFO,

            UDI_PARSING_STANDARD_INFO,

            DIGITAL_LINK_STANDARD_INFO,

            UDI_DECIMALPOINT_DELIMITTER_INFO,

            UDI_DATE_FORMAT_INFO,

            UDI_DELIMITER_FORMAT_INFO,

            UDI_PAUSE_INTERVAL_INFO,

            UDI_REORDER_OUTPUT_ERROR,

            UDI_DISCARD_BARCODE_INFO,

            UDI_PARANTHESIS_IN_AI_INFO,

            UDI_HANDLING_DECIMAL,

            FIRMWARE_NO_PAIRED_SCANNER_ERROR,

            BLUETOOTH_UNPAIR_AFTER_CLONE,

            STAT_TIME_DATE_ERROR,

            SAVE_CONFIGURATION_PROMPT,

            CHECK_FOR_UPDATES_PROMPT,

            CHECK_FOR_UPDATES_WEBSERVICE_ERROR,

            /// <summary>
            /// C4U Install Complete, No Update Available
            /// </summary>
            CHECK_FOR_UPDATES_INSTALL_ERROR,

            /// <summary>
            /// C4U Update Available, Upgrade Prompt
            /// </summary>
            CHECK_FOR_UPDATES_AVAILABLE_PROMPT,

            CONFIG_MAX_TAB_ERROR,

            CONFIG_INVALID_FILE_ERROR,

            /// <summary>
            /// Configuration has ADF rule with actions that is too big for firmware version.
            /// </summary>
            ADF_LARGE_RULE_ERROR,

            CONFIG_PLUGIN_NOT_FOUND_ERROR,

            CONFIG_PLUGIN_NOT_FOUND_CONNECTED_ERROR,

            COMPATIBLE_PLUGIN_FOUND_CONNECTED_PROMPT,

            MULTICODE_LOAD_CONFIG_ERROR,

            ADF_LOAD_CONFIG_ERROR,

            MIGRATIONS_DEVICE_INCOMPATIBILITY_ERROR,

            MIGRATION_CONFIG_LOADING_ERROR,

            COMPATIBLE_PLUGIN_FOUND_CONNECTED_PROMPT_MDF,

            /// <summary>
            /// opened config does not support multicode
            /// </summary>
            MULTICODE_INCOMPATIBLE_PLUGIN,

            /// <summary>
            /// opened config while connected to scanner does not support multicode
            /// </summary>
            MULTICODE_INCOMPATIBLE_PLUGIN_CONNSCANNER,

            /// <summary>
            /// opened config does not support adf
            /// </summary>
            ADF_INCOMPATIBLE_PLUGIN,

            /// <summary>
            /// opened config has errors while being loaded and does not support adf
            /// </summary>
            ADF_INCOMPATIBLE_PLUGIN_ERROR,

            /// <summary>
            /// opened config while connected to scanner does not support adf
            /// </summary>
            ADF_INCOMPATIBLE_PLUGIN_CONNSCANNER,

            /// <summary>
            /// These four members sit on adjacent lines but still take consecutive implicit values,
            /// like the rest of the enum.
            /// </summary>
            CONFIG_FILE_NOT_FOUND_ERROR,
            CONFIG_PLUGIN_INCOMPATIBLE,
            CONFIG_FIRMWARE_INCOMPATIBLE,
            CONFIG_READ_ERROR,

            SUPPORTED_MODEL_LIST,

            APPLICATION_QUIT_PROMPT,

            ABORT_SCANNER_ACTION,

            ABORT_SCANNER_ACTION_SINGLE_FLOW,

            EMAIL_CONFIGURATION_ERROR,

            IO_NO_DISK_SPACE_ERROR,

            IO_READ_ONLY_ERROR,

            IO_IN_USE_ERROR,

            IO_INVALID_PATH_ERROR,

            IO_VALIDATION_ERROR,

            IO_PLUGIN_IMPORT_SUCCESS,

            IO_PLUGIN_IMPORT_UPDATE_SCCESS,

            IO_PLUGIN_IMPORT_ERROR,

            IO_RULE_IMPORT_SUCCESS,

            IO_RULE_IMPORT_ERROR,

            IO_ADF_RULE_LIBRARY_EXPORT_SUCCESS,

            IO_ADF_RULE_LIBRARY_EXPORT_ERROR,

            IO_FILE_NOT_RECOGNIZED,

            REMOVE_CABLE_TYPE_PROMPT,

            NETWORK_CONNECTION_LOST_ERROR,

            CANCEL_CHECK_FOR_UPDATES_WARNING,

            RESTART_UTILITY_PROMPT,

            MODIFY_DATA_BACK_TO_SIMPLE_WARNING,

            MODIFY_DATA_ERASE_COMPLEX_DATA,

            /// <summary>
            /// ADF 'Failed to load'
            /// </summary>
            ADF_UNKNOWN_ERROR,
            
            /// <summary>
            /// ADF Remove Rule confirmation
            /// </summary>
            ADF_REMOVE_RULE_WARNING,

            /// <summary>
            /// ADF Settings dialog dropdown information (MUST REMAIN IN ENUM ORDER WITH ADF DLG BUTTONS)
            /// </summary>
            ADF_SETTINGS_DIALOG,

            /// <summary>
            /// warning when changing from ADF_Only (only no simple, MDF or udi data activated) to a data formatting mode with simple data
            /// actions would only execute on rules
            /// </summary>
            ADF_RULE_FORMAT_WARNING,

            /// <summary>
            /// warning that action values will be reduced to fit in
            /// </summary>
            ADF_TRUNCATE_ACTIONS_WARNING,

            ADF_STRING_ACTION_INFO,

            /// <summary>
            /// ADF Remove Action confirmation
            /// </summary>
            ADF_REMOVE_ACTION_WARNING,

            /// <summary>
            /// ADF Remove Criteria confirmation
            /// </summary>
            ADF_REMOVE_CRITERIA_WARNING,

            /// <summary>
            /// "ADF cannot be edited if it is a criteria of another rule"
            /// </summary>
            ADF_CRITERIA_DISABLED,

            /// <summary>
            /// Remove the last ADF Action confirmation
            /// </summary>
            ADF_REMOVE_LAST_ACTION_WARNING,

            ADF_REMOVE_RULE_FROM_LIBRARY_WARNING,

            ADF_ACTION_MEMORY_ERROR,

            ADF_PREAMBLE_MEMORY_ERROR,

            ADF_ACTION_INVALID_VALUE,

            ADF_CRITERIA_MEMORY_ERROR,

            ADF_ADD_RULE_TO_LIBRARY_SUCCESS,
            
            ADF_ADD_RULE_TO_LIBRARY_NAME_ERROR,

            ADF_OUT_OF_RULE_MEMORY_ERROR,

            ADF_OUT_OF_RULE_MEMORY_MODIFY_ERROR,

            /// <summary>
            /// adf rule has more actions than supported on selected model
            /// </summary>
            ADF_RULE_INCOMPATIBLE_ERROR,

            ADF_LIBRARY_SAVE_RULE_WARNING,

            ADF_LIBRARY_MODIFY_DEFAULT_RULE_ERROR,

            ADF_LIBRARY_DUPLICATE_RULE_NAME_ERROR,
            
            ADF_LIBRARY_INVALID_RULE_NAME_ERROR,

            /// <summary>
            /// error for adf rule import
            /// </summary>
            ADF_RULE_SIZE_EXCEEDED_ERROR,

            /// <summary>
            /// Upgrade ADF1.0 rule to ADF2.0 rule
            /// </summary>
            ADF_UPGRADE_ADF1_TO_ADF2,

            /// <summary>
            /// Warning for printing cable settings
            /// </summary>
            REBOOT_PRINT_OPOS_BARCODE_WARNING,

            DSL_WAHT_IS_HOT_SWAP_INFO,

            GET_PARAMETERS_CHOICE,

            NO_PLUGIN_FOR_FIRMWARE_WARNING,

            FIRMWARE_DOWNGRADE_WARNING,

            FIRMWARE_CUSTOM_UPDATE_WARNING,

            FIRMWARE_SELECT_ERROR,

            FIRMWARE_DOWNLOAD_NOT_SUPPORTED_ERROR,

            /// <summary>
            /// Hotswap is not currently supported in Multipoint mode
            /// Remove all but 1 enabled scanner to retry
            /// </summary>
            FIRMWARE_DOWNLOAD_RESTRICTION_FOR_BLUETOOTH_WARNING,

            FIRMWARE_UPDATE_SCANNER_ERROR,

            FIRMWARE_BLUETOOTH_MULTIPOINT_WARNING,

            CABLE_SETTINGS_CHANGED_WARNING,

            NEWER_PLUG_IN_SELECTED_INFO,

            NEWER_PLUG_IN_SELECTED_INFO_MDF,

            NO_USB_SCANNERS_FOUND,

            NO_USB_SCANNERS_FOUND_DSL,

            DSL_GENERIC_ERROR,

            FIND_SCANNER_RESTRICTED,

            FIND_SCANNER_RESTRICTED_EX,

            APPLICATION_PREFERENCES_RESET,

            APPLICATION_PREFERENCES_EXIT,

            APPLICATION_ERROR,

            APPLICATION_FILE_CORRUPTION,

            ADF_WAIT_FOR_PLUGIN_DOWNLOAD,

            DATA_VIEW_CLEAR_LOG_WARNING,

            BACKGROUND_ACTIVITY_IN_PROGRESS,

            DATA_VIEW_DELETE_ALL_IMAGES_WARNING,

            DATA_VIEW_EXIT_SESSION_WARNING,

            DATA_VIEW_SCANNER_BUSY,

            DATA_VIEW_DELETE_IMAGE_WARNING,

            DATA_VIEW_SCANNER_EXCLUSIVITY_WARNING,

            DATA_VIEW_BLUETOOTH_RESTRICTION_WARNING,

            DATA_VIEW_DATA_LOG_FULL,

            DATA_VIEW_IMAGE_LOG_FULL,

            DATA_VIEW_SAVE_DATA_WARNING,

            DATA_VIEW_PLUG_IN_MISS_MATCH,

            DATA_VIEW_SAVE_IMAGE_SETTINGS,

            DATA_VIEW_SETTINGS_MODIFIED_CAPTURE_WARNING,

            DATA_VIEW_SETTINGS_MODIFIED_SCROLL_WARNING,

            DATA_VIEW_IMAGE_SETTINGS_BASELINE_INFO,

            DATA_VIEW_CUSTOM_DEFAULTS_WARNING,

            SMS_FILE_NOT_FOUND_ERROR,

            SMS_INVALID_FILE_ERROR,

            SMS_DELETE_DEVICE_PROMPT,

            SMS_PACKAGE_INCOMPLETE_PROMPT,

            SMS_PACKAGE_MIN_REQ_VERSION,

            GENERIC_WHAT_IS_THIS_INFO,

            GENERIC_WHAT_IS_THIS_INFO_SMS_DETAILS,

            SAVE_MDF_CONFIG,

            SMS_DEVICE_LIMIT_EXCEED_ERROR,

            SMS_NO_CONFIG_FILE_ERROR,

            /// <summary>
            /// AC-168: adding to SMS package requires saving the file
            /// </summary>
            SMS_SAVE_REQUEST_PROMPT,

            SMS_SELECT_TRIGGER_WARNING,

            SMS_CONFIG_PLUGIN_INCOMPATIBLE,

            SMS_CONFIG_MDF_WARNING,

            SMS_ADD_NEW_DEVICE_PROMPT,

            SMS_CHANGE_DEVICE_MODEL_WARNING,

            SMS_DEVICE_ALREADY_SELECTED_ERROR,

            SMS_PLUGIN_IMPORT_FAILED,

            CHECK_FOR_UPDATES_NO_PLUGIN_INFORMATION,

            CHECK_FOR_UPDATES_EMPTY_HISTORY_REPORT,

            /// <summary>
            /// User tries to quit while C4U is in progress
            /// </summary>
            CHECK_FOR_UPDATES_IN_PROGRESS,

            /// <summary>
            /// DE7447: message for when no updates available and no scanners visible
            /// </summary>
            UNABLE_TO_DOWNLOAD_PLUGIN,

            SMS_DISABLE_PARAM_BARCODE_SCANNING,

            DL_ENABLE_DRAGDROP_INFORMATION,

            ADF_OVERVIEW_INFORMATION,

            DL_DATEFORMAT,

            DL_CLEARALL,

            DL_MEMORYEXCEEDED,

            DL_RESET_FACTORYDEFAULT,

            DL_HELPMESSAGE,

            DL_DELETEERROR,

            DL_GENDERFORMAT,

            DL_DATEINFO,

            DL_GENDERINFO,

            DL_INPUT_DISABLED_WARNING,

            DL_BARCODE_REPORT_WARNING,
            MDF_BARCODE_REPORT_WARNING,

            MDF_ADD_RULE_MEMORY_ERROR,
            MDF_EDIT_RULE_MEMORY_ERROR,

            PS_MEMORY_ERROR,

            STAT_RESETALL,

            STAT_NO_FILES_FOUND,

            STAT_CLOSE_TAB,

            STAT_RESETCATEGORY,

            STAT_FILE_NOT_FOUND_ERROR,

            /// <summary>
            /// When saving sms file won't have all the scanners in the file activated
            /// </summary>
            STAGING_FILE_INCOMPLETE_PROMPT,

            STAGING_SAVE_REQUEST_PROMPT,

            STAGING_NO_FILES_FOUND,

            /// <summary>
            /// User trying to save to a folder that already contains a valid SFD package
            /// </summary>
            FOLDER_ALREADY_EXISTS,

            /// <summary>
            /// this occurs when firmware/config cant be located
            /// </summary>
            STAGING_NO_CONFIG_FILE_ERROR,

            /// <summary>
            /// wizard step is configuration tab
            /// </summary>
            CONFIGURATION_INSTRUCTIONS,

            SFD_DEVICE_LIMIT_EXCEED_ERROR,

            SFD_INVALID_FILE_ERROR,

            SFD_DEVICE_ALREADY_SELECTED_ERROR,

            STAT_INVALID_FILE_ERROR,

            SAME_FIRMWARE_WARNING,

            UPDATE_FW_SETTODEFAULT_WARNING,

            NETWORK_REQUIREMENT_WARNING,

            SHOW_VARIANTS_LIST,

            DSL_DISSIMILAR_CORDLESS_SCANNERS,

            DSL_READ_DISSIMILAR_CORDLESS_SCANNERS,

            DSL_NO_SCANNER_PAIRED,

            DSL_SIMILAR_CORDLESS_WARNING,

            DSL_WRONG_COMPONENT_SELECTED,

            DSL_OPENCONFIG_NO_SCANNER_PAIRED,

            DSL_REGISTRY_CLEANUP,

            LS2208_SELECT_SCANNER_TYPE,

            PLUGIN_INFO,

            SCANTONE_ERROR,

            SET_SCANTONE_WARNING,

            MODIFY_DATA_LEAVE_PREFIX_SUFFIX,

            STAT_DEFINITIONS,

            STAT_ALL_DEFINITIONS,

            PREFSYMB_INFO_DIALOG,

            MULTICODE_CRITERIA_DIALOG,

            MDF_INFO_DIALOG,

            /// <summary>
            /// when die jumps from 255 to 257 limit should hit
            /// </summary>
            MDF_RULE_COUNT_EXCEEDED,

            MDF_MEMORY_USAGE,

            MDF_VERSION_DIALOG,

            MDF_HELP_DIALOG,

            MDF_ADV_DIALOG,

            MDF_ADV_HELP,

            MDF_ADV_NOT_SUPPORTED,

            MDF_PATTERN_MATCH_OUTPUT_HELP,

            MDF_PATTERN_MATCH_HELP,

            MDF_DELETE_GROUP,

            MDF_ENABLE_MDF_PROGRAMMING,

            UDI_SWITCH_BETWEEN_STANDARDS,

            /// <summary>
            /// DE7877: message when attempting to load MSI utility for scanners that are not supported by printing a barcode.
            /// </summary>
            NOT_SUPPORT_FOR_BARCODE_PRINT,

            DISCONTINUED_PLUGIN_ERROR,

            CONFIG_OUTDATED_ERROR,

            CONFIG_INCOMPATIBLE_WITH_APP_VERSION,

            PLUGIN_INCOMPATIBLE_WITH_APP_VERSION,

            CABLE_LIMITATION_ERROR,

            /// <summary>
            /// DE8249: popup when bottom info button is clicked for search feature
            /// </summary>
            SEARCH_BAR_INFO,

            /// <summary>
            /// DE8537: popup that was missing in Slowest Decode Image file in View Statistics
            /// </summary>
            STAT_SLOWEST_DECODE_HELP,

            /// <summary>
            /// DE8537: if there's no image available then message should be shown
            /// </summary>
            STAT_NO_DECODES_AVAILABLE,

            DIRECT_BT_PAIRING_BARCODE,

            WARNING_123SCAN_DISABLED,

            MDF_SWITCHING_TO_UDI,

            UDI_SWITCHING_TO_MDF,

            MDF_SWITCHING_TO_GS1_DL,

            UDI_INFO_DIALOG,

            MDF_AI_COUNT_EXCEEDED,

            UDI_MEMORY_USAGE,

            UDI_VERSION_DIALOG,

            UDI_HELP_DIALOG,

            UDI_OTHER_SETTINGS,

            UDI_ENABLE_UDI_PARSING,

            UDI_ENABLE_SEND_ALL_AIS,

            UDI_GS1_DL_SWITCH_MODE,

            UDI_ERROR_SEND_ALL_AIS_ALREADY_SELECTED,

            SCANNER_PROGRAMMING_INPROGRESS,

            PLI_REMOVE_ALL,

            PLI_REMOVE_SELECTED,

            /// <summary>
            /// Warning for printing custom pli setting mbc
            /// </summary>
            PLI_BARCODE_REPORT_WARNING,

            CHANGE_CONFIG_NAME_MODIFIED_WARNING,

            /// <summary>
            /// MDFDE-8727 - To warning user if any incomplete MDF rules exists.
            /// </summary>
            INCOMPLETE_MDF_RULE_WARNING,

            /// <summary>
            /// MDFDE-8727 - To warning user if any incomplete MDF rules and any other valid MDF rules exists.
            /// </summary>
            SAVE_MDF_CONFIG_WITH_INCOMPLETE_AND_VALID_MDF_RULES,
            ADF_ACTION_NOT_ADDED,

            PROHIBITED_NAME_USED,

            PRG_DEFINITION,
            // Names the callers use; an alias is another spelling of a member above.
            AbortActionWarning,
            AdfCannotModifyDefaultRules,
            ADFCriteriaLevelEntryWarning,
            ADFPluginDownloadPrompt,
            AdfRuleLibMaxLimitErrorMsg,
            AdfRuleLibMaxLimitErrorMsg1,
            ApplicationCloseWarning,
            AskForOverwritingRules,
            AskForOverwritingRulesPrefSuf,
            BackgroundActivityWarning,
            BarcodeReportWarning,
            CannotDisableAutoswitchingTechnologyWhenPerscriptsBusy,
            CaptureAndSavePromp,
            ChangeSMSPlugInDialog,
            CheckForUpdatesNoPluginForExistingFirmware,
            CompatiblePluginOption,
            CompleteDlistMessages,
            ConfigDeviceIncompatible,
            ConfigFileCorruptedNotTrusting,
            ConfigLoadConfirmation,
            ConfigMdfErr2482,
            ConfigMDFSingleRuleRemoval,
            ConfigNewTabNotAvailable,
            ConfigOpenValidationError,
            ConfigTabCloseWarning,
            ConfigurationFileLateOrBusy,
            ConfigurationNameMismatch,
            ConfirmationNoCancel,
            ContinuePerformingCutCopyPasteOptions,
            CriteriaAlreadyEntered,
            CustomerFirmwareUpdate,
            CustomFirmwareActive,
            DataViewNoPlugInAvailable,
            DataViewPluginTypeUnknown,
            DIALOG_TYPE_CHECK_DEVICE_CONNECTION_ERROR,
            DIALOG_TYPE_RSM_CONNECTION_ERROR,
            Displaying_Large_Firmware,
            DowngradeFirmware,
            DownloadActionWarning,
            ERMsgNotSupportedError,
            ERROR_CONFIG_MISSING_OR_NO_UEP,
            Error_PluginAlreadySelected,
            Exceed2DBarcodeCapacity,
            ExtraContentUnsaved = MessagePreferencesExit,
            FirmwareBluetoothPointMessage = 315,
            FirmwareDetails,
            FirmwareDownloadingCradleOnly,
            GENERIC_OK_DIALOG,
            ImportPluginAlreadyExists,
            ImportPluginError,
            ImportPluginSuccess,
            IncompatiblePluginWarning,
            IncompleteMDFRuleWhileSavingWithActions,
            IncompleteMDFRuleWithActions,
            Information_PlugInArchived,
            Information_PLUGINSucceded,
            InvalidConfigVersion,
            InvalidPluginVersion,
            IOExceptionTransactionCancelled,
            LoadObooConfig,
            LS2208_ColorSelectionWarningMessage,
            MDF_RULE_MEMEORY_DIALOG,
            MDFInfoWindow,
            Message123ScanDisabled,
            MessageActionNotAddedError,
            MessageAddDeviceGroup,
            MessageADFBackToSimpleWarning,
            MessageADFDuplicateRuleError,
            MessageADFError,
            MessageADFExportLibraryError,
            MessageADFExportLibrarySuccess,
            MessageAdfFirmwareIncompatibility,
            MessageADFImportRuleError,
            MessageADFImportRuleSuccess,
            MessageAdfIncompatibilityError,
            MessageAdfIncompatibilityErrorWithDefaults,
            MessageADFInvalidRuleName,
            MessageAdfInvalidRuleSize,
            MessageADFLossOfDataError,
            MessageADFOverviewContent,
            MessageADFRemoveRuleFromLibrary,
            MessageADFRuleMemoryError,
            MessageADFRuleModifyMemoryError,
            MessageAdfRuleTooLarge,
            MessageADFSaveRuleWarning,
            MessageADFUpgradeToADF2,
            MessageBluetoothUnpairDialog,
            MessageCableLimitation,
            MessageChangeModelInDeviceGroup,
            MessageCheckForUpdatesInProgressWarning,
            MessageCheckForUpdatesNetworkRequirements,
            MessageCheckForUpdatesParseError,
            MessageConfigIncompatible,
            MessageConfigInfo,
            MessageConfigLoadingError,
            MessageConfirmDisableParamBarcodes,
            MessageDataViewBluetooth,
            MessageDataViewClearLog,
            MessageDataViewDeleteAllImages,
            MessageDataViewExitSession,
            MessageDataViewLoadSettingsBeforeCapture,
            MessageDataViewLoadSettingsBeforeScroll,
            MessageDataViewSaveData,
            MessageDataViewScannerSelected,
            MessageDataViewUpdateCustDefWarning,
            MessageDeviceIncompatibleError,
            MessageDiscontinuedPlugin,
            MessageDisimillarMultpointCheckError,
            MessageDLAddFieldDisabledWarning,
            MessageDLBarcodePrintingWarning,
            MessageDLClear,
            MessageDLEnableParsing,
            MessageDLHelp,
            MessageDLPopupDropError,
            MessageDLResetToDefaults,
            MessageEnableMDFParsing,
            MessageFileInUseError,
            MessageFileInvalidPathError,
            MessageFileIsReadOnlyError,
            MessageFileSaveValidationError,
            MessageFirmwareUpdateFwToDefaults,
            MessageFirmwareUpdateRestrictionForBluetooth,
            MessageFirmwareUpdateSameFileName,
            MessageGenericWhatIsthis,
            MessageGenericWhatIsthisBigWindow,
            MessageImageSettingsBaseLine,
            MessageIncompatiblePluginMdfWarning,
            MessageInvalidActionValueError,
            MessageLatestPluginSelected,
            MessageLatestPluginSelectedMDF,
            MessageMDFAdvSettingsNotSupported,
            MessageMDFMemoryDisplay,
            MessageMDFRuleLimitExceeded,
            MessageMDFVersionInfo,
            MessageMulticodeIncompatibilityWarning,
            MessageMulticodeIncompatibilityWarningWithDefaults,
            MessageMultipointBeginConfigErrorLS2208,
            MessageMultipointConfigLoadError,
            MessageMultipointLoadConfigToDissimilarMpSelected,
            MessageMultipointOpenConfigNoScannersPaired,
            MessageNoDiskSpaceError,
            MessageNoPreUpgradeFirmware,
            MessageNoScannerPairedError,
            MessageNotSupportPreprintdBarcode,
            MessageNoUSBScannersFoundForStaging,
            MessagePairOverBluetooth,
            MessagePreferencesExit,
            MessagePreferencesReset,
            MessagePrefixSuffixWarning,
            MessagePrefSymbMemoryError,
            MessagePrefSymbolInfo,
            MessageRebootBarcodeWarning,
            MessageRemoveCableTypeWarning,
            MessageScannerCommunicationDisableError,
            MessageSearchBarHelp,
            MessageSFDOpenValidationError,
            MessageSMSConfigIncompatible,
            MessageSMSDeleteDevice,
            MessageSMSEventSelectionError,
            MessageSMSImportPluginError,
            MessageSMSMinVersion,
            MessageSMSNoConfigFileSelectedError,
            MessageSMSOpenFileNotFound,
            MessageSMSOpenValidationError,
            MessageSMSRemoveScannerInfoFromStaging,
            MessageSMSSavedUnsavedDataWarning,
            MessageSMSWarningForMDF,
            MessageStagingDeviceLimitExceedError,
            MessageStagingError,
            MessageStagingFileNotFound,
            MessageStagingFolderExistsError,
            MessageStagingNoConfigFileSelectedError,
            MessageStagingPackageIncompleteWarning,
            MessageStagingSavedUnsavedDataWarning,
            MessageStagingStatus,
            MessageStagingStatusBluetooth,
            MessageSTATOpenFileNotFound,
            MessageUpdateHistoryReportNoUpdates,
            MessageValidateConfigDeviceAlreadyBelongsToOtherGroup,
            MessageWhatIsHotSwap,
            MessageWrongComponentError,
            MultipleBTPairedScannerExist,
            NoMailClientError,
            OldCradle,
            OperationCancelled,
            Option1Details,
            OutputFieldActions,
            OutputFieldClearConfirmation,
            PARSE_FILE_EXTERNALLY_ERROR_INFO,
            PlugInNotFound,
            PlugInTypeDifferent,
            PreferenceListRemoveAll,
            PreferenceListRemoveSelected,
            ProceedPastingActionsOperation,
            ProgrammingMDFInfoMessageDiag,
            ProgrammingMDFInfoWithInvalidMdfFileMessageDiag,
            QUESTION_EXCEED_2D_BARCODE_CAPACITY,
            RBHG_STATISTICS_COMMAND_ASCII_ERROR,
            RBSC_FILEEXISTS_ERROR,
            RBSC_FILENOTFOUND_ERROR,
            RBSC_INVALID_NAME,
            RBSC_TIMEOUT_ERROR,
            RBSC_WRITE_ERROR,
            RefreshingDSLScanners,
            REQUEST_SUCCESS,
            ResetMDF,
            ScannerFirmwareUpdateInProgress,
            ScannerMarkForFirmwareAction,
            SmsDropPreviousRuleFromSP,
            SMSPackageIncompatiblePlugin,
            StatisticsSettingsError,
            UDI_AutomaticallyVerifyAIsMessage,
            UDI_EnableParsingGS1DLMessage,
            UDI_EnableUDIMessage,
            UDI_MemoryExceeded,
            UDIAIDecimalPointInfo,
            UDIClearFields,
            UDIDataSeparator,
            UDIDataSeparatorInfo,
            UDIDigitalLinkHelpInfo,
            UDIDigitalLinkModeChangeMessage,
            UDIEnableAllDatachar,
            UDIHelpInformation,
            UDIMemoryDisplay,
            UDIParsingTimeout,
            UDIRestrictReorderOfBarcodes,
            UDISendAllServicesMessage,
            UDIStandardErrorActionRequired,
            ValidateConfigNameWarning,
            ADFAdvancedSettingsDialog = ADF_SETTINGS_DIALOG,
            ApplicationError = APPLICATION_ERROR,
            ApplicationFileCorrupted = APPLICATION_FILE_CORRUPTION,
            ApplicationFileCorruption = APPLICATION_FILE_CORRUPTION,
            CancelCheckForUpdates = CANCEL_CHECK_FOR_UPDATES_WARNING,
            check4UpdatesInstallError = CHECK_FOR_UPDATES_INSTALL_ERROR,
            CheckForUpdatesAvailableMessage = CHECK_FOR_UPDATES_AVAILABLE_PROMPT,
            CheckForUpdatesInstallError = CHECK_FOR_UPDATES_INSTALL_ERROR,
            CheckForUpdatesPrompt = CHECK_FOR_UPDATES_PROMPT,
            CheckForUpdatesWebServiceError = CHECK_FOR_UPDATES_WEBSERVICE_ERROR,
            ConfigInvalidFile = CONFIG_INVALID_FILE_ERROR,
            ConfigOpenFileNotFound = CONFIG_FILE_NOT_FOUND_ERROR,
            ConfigPlugInNotFound = CONFIG_PLUGIN_NOT_FOUND_ERROR,
            ConfigReadError = CONFIG_READ_ERROR,
            DataViewDeleteImage = DATA_VIEW_DELETE_IMAGE_WARNING,
            DLDateFieldInfo = DL_DATEINFO,
            DLDateFormatHelp = DL_DATEFORMAT,
            DLGenderFieldInfo = DL_GENDERINFO,
            DLGenderFormatHelp = DL_GENDERFORMAT,
            EnableUDIParsing = UDI_EnableUDIMessage,
            LoadConfigAdfError = ADF_LOAD_CONFIG_ERROR,
            MDFAdvHelp = MDF_ADV_HELP,
            MDFBarcodeReportWarning = MDF_BARCODE_REPORT_WARNING,
            MessageADFActionMemoryError = ADF_ACTION_MEMORY_ERROR,
            MessageADFAddToLibraryNameError = ADF_ADD_RULE_TO_LIBRARY_NAME_ERROR,
            MessageADFAddToLibrarySuccess = ADF_ADD_RULE_TO_LIBRARY_SUCCESS,
            MessageADFCriteriaMemoryError = ADF_CRITERIA_MEMORY_ERROR,
            MessageAdfLoadConfigError = ADF_LOAD_CONFIG_ERROR,
            MessageAdfNoCompatiblePluginError = ADF_INCOMPATIBLE_PLUGIN_ERROR,
            MessageADFPreambleMemoryError = ADF_PREAMBLE_MEMORY_ERROR,
            MessageADFRemoveActionWarning = ADF_REMOVE_ACTION_WARNING,
            MessageADFRemoveCriteriaWarning = ADF_REMOVE_CRITERIA_WARNING,
            MessageADFRemoveLastActionWarning = ADF_REMOVE_LAST_ACTION_WARNING,
            MessageADFRemoveRuleWarning = ADF_REMOVE_RULE_WARNING,
            MessageAdfRuleFormatWarning = ADF_RULE_FORMAT_WARNING,
            MessageCableSettingsChangedWarning = CABLE_SETTINGS_CHANGED_WARNING,
            MessageConfigFirmwareIncompatible = CONFIG_FIRMWARE_INCOMPATIBLE,
            MessageDataViewDataLogFull = DATA_VIEW_DATA_LOG_FULL,
            MessageDataViewImageLogFull = DATA_VIEW_IMAGE_LOG_FULL,
            MessageDataViewPlugInMissMatch = DATA_VIEW_PLUG_IN_MISS_MATCH,
            MessageDataViewSaveImageSettings = DATA_VIEW_SAVE_IMAGE_SETTINGS,
            MessageDataViewScannerBusy = DATA_VIEW_SCANNER_BUSY,
            MessageDLDateFormat = DL_DATEFORMAT,
            MessageDLGenderFormat = DL_GENDERFORMAT,
            MessageDLMemoryExceeded = DL_MEMORYEXCEEDED,
            MessageFirmwareDownloadNotSupported = FIRMWARE_DOWNLOAD_NOT_SUPPORTED_ERROR,
            MessageGetParameterChoice = GET_PARAMETERS_CHOICE,
            MessageMDFAddRuleMemoryError = MDF_ADD_RULE_MEMORY_ERROR,
            MessageMDFAdvHelp = MDF_ADV_HELP,
            MessageMDFEditRuleMemoryError = MDF_EDIT_RULE_MEMORY_ERROR,
            MessageMDFPatternMatchHelp = MDF_PATTERN_MATCH_HELP,
            MessageNetworkConnectionLostError = NETWORK_CONNECTION_LOST_ERROR,
            MessageNoUSBScannersFound = NO_USB_SCANNERS_FOUND,
            MessagePRGDefinition = PRG_DEFINITION,
            MessageProhibitedNameUsed = PROHIBITED_NAME_USED,
            MessageRegistryCleanup = DSL_REGISTRY_CLEANUP,
            MessageSetScanToneWarning = SET_SCANTONE_WARNING,
            MessageShowVariantsList = SHOW_VARIANTS_LIST,
            MessageSMSDeviceAlreadySelectedDeviceError = SMS_DEVICE_ALREADY_SELECTED_ERROR,
            MessageSMSDeviceLimitExceedError = SMS_DEVICE_LIMIT_EXCEED_ERROR,
            MessageStatCloseTab = STAT_CLOSE_TAB,
            MessageStatResetAll = STAT_RESETALL,
            MessageStatResetCategory = STAT_RESETCATEGORY,
            None = NONE,
            RestartUtilityPrompt = RESTART_UTILITY_PROMPT,
            ScanToneErrorDialog = MessageSetScanToneWarning,
            ShowAllDefinitions = STAT_ALL_DEFINITIONS,
            STAT_RESET_ALL = STAT_RESETALL,
            STAT_RESET_CATEGORY = STAT_RESETCATEGORY,
            StatFileNotFound = STAT_FILE_NOT_FOUND_ERROR,
            STATISTICS_ALL_DEFINITIONS = STAT_ALL_DEFINITIONS,
            STATISTICS_DEFINITIONS = STAT_DEFINITIONS,
            StatisticsNoDecodesAvailable = STAT_NO_DECODES_AVAILABLE,
            StatisticsSlowestDecodesHelp = STAT_SLOWEST_DECODE_HELP,
            SwitchBetweenUDIStandards = UDI_SWITCH_BETWEEN_STANDARDS,
            UDIAIFieldNumberInfo = UDI_AI_NUMBER_INFO,
            UDIAIParenthesisInfo = UDI_AI_PARENTHESIS_INFO,
            UDIBloodbagIfMissingInfo = UDI_BLOODBAG_IFMISSING_INFO,
            UDIDateFormat = UDI_DATE_FORMAT_INFO,
            UDIDateFormatInfo = UDI_DATE_FORMAT_INFO,
            UDIDiscardBarcodesInfo = UDI_DISCARD_BARCODES_INFO,
            UDIEnableAllAI = UDI_ENABLE_SEND_ALL_AIS,
            UDIGRAIFormat = UDI_GRAI_FORMAT_INFO,
            UDIGRAIFormatInfo = UDI_GRAI_FORMAT_INFO,
            UDIGS1DigitalLinkMode = UDI_GS1_DIGITAL_LINK_MODE,
            UDIIntroGS1 = UDI_GS1_INTRO,
            UDIIntroUDI = UDI_INTRO,
            UDIOtherSettings = UDI_OTHER_SETTINGS,
            UDIParsingStandardHelpInfo = UDI_PARSING_STANDARD_INFO,
            UDIPauseInterval = UDI_PAUSE_INTERVAL_INFO,
            UDIPauseIntervalInfo = UDI_PAUSE_INTERVAL_INFO,
            UDIPrioritizationTimeoutInfo = UDI_PRIORITIZATION_INFO,
            GS1DLSessionTimeOutHelpInfo = 823,
            ProgramFile_Unsupported,
            ResetParsingProfilesInfo,
            LoadConfigMulticodeError = MULTICODE_LOAD_CONFIG_ERROR,
            MessageADFIncompatibleRuleError = ADF_RULE_INCOMPATIBLE_ERROR,
            MDF_SaveConfig = SAVE_MDF_CONFIG,
            MessageMDFInfo = MDF_INFO_DIALOG,
            MessageMDFHelp = MDF_HELP_DIALOG,
            MDFOutputPatternMatchHelp = MDF_PATTERN_MATCH_OUTPUT_HELP,
            MessageDeleteMDFGroup = MDF_DELETE_GROUP,
            OutdatedConfigError = CONFIG_OUTDATED_ERROR,
            UDIInfo = UDI_INFO_DIALOG,
            UDI_EnableParsingMessage = UDI_ENABLE_UDI_PARSING,
            FileNotFound = FILE_NOT_FOUND,
            INVALID_FILE_ERROR = ConfigOpenValidationError,
            PreferencesReset = MessagePreferencesReset,
            Stat_StatFilesNotFound = MessageStatFileNotFound,
            NoUpdateHistory = MessageUpdateHistoryReportNoUpdates,
            MessageStatsOpenFileNotFound = 838,
            MessageMDFAdvOptions = 839,
            MDFAdvOptionsMessage = ADF_SETTINGS_DIALOG,
            AdfAdvancedSettings = MDFAdvOptionsMessage,
            ADF_RULE_CHANGESFAILED = MessageADFError,
            ADF_UNKNOWN_FAILURE = MessageADFError,
            AlertUDIConfigCollapseDataFields = UDISendAllServicesMessage,
            AlertUDIConfigRemoveAllDataFields = UDIClearFields,
            APP_CONFIG_SCNDWG_PG_CABLELIMITATIONS = MessageCableLimitation,
            APP_ERROR_FILE_ALREADY_OPEN = MessageFileInUseError,
            APP_ERROR_FILE_DOES_NOT_EXIST = MessageFileInvalidPathError,
            APP_ERROR_FILE_TOO_BIG = ConfigInvalidFile,
            APP_ERROR_INVALID_FILE = ConfigInvalidFile,
            APP_ERROR_IO_ERROR = MessageFileSaveValidationError,
            APP_IO_ERROR_FILE_CORRUPTION = ApplicationFileCorruption,
            APP_IO_ERROR_INVALID_XML_FILE = ApplicationError,
            AccessDenial = MessageFileIsReadOnlyError,
            ReadFileAccessDenial = MessageFileIsReadOnlyError,
            AddDeviceSame = MessageGenericWhatIsthis,
            WhatIsThis = MessageGenericWhatIsthis,
            INFOMsgWhatsThis = MessageGenericWhatIsthis,
            AdfDependence = ADFPluginDownloadPrompt,
            AdfEditRuleWarning = AdfCannotModifyDefaultRules,
            t103_ModifyDefaultRuleError = AdfCannotModifyDefaultRules,
            AdfRuleSavedSuccesMsg = MessageADFAddToLibrarySuccess,
            Alert_CloseUtilityforUpdates = MessageCheckForUpdatesInProgressWarning,
            C4UAlreadyRunning = MessageCheckForUpdatesInProgressWarning,
            C4URunning = MessageCheckForUpdatesInProgressWarning,
            C4URunningWarningMessageDialogType = MessageCheckForUpdatesInProgressWarning,
            C4U_IS_RUNNING = MessageCheckForUpdatesInProgressWarning,
            Error_C4UIsRunning = MessageCheckForUpdatesInProgressWarning,
            IOFFunctionNotSupportedWhileC4URunning = MessageCheckForUpdatesInProgressWarning,
            NGCrue4UpdateActiveDialog = MessageCheckForUpdatesInProgressWarning,
            CHANGE_ADF_RULE_SIZE = MessageADFActionMemoryError,
            t93 = MessageADFActionMemoryError,
            t106_OverflowMaximumALLActionLength = MessageADFActionMemoryError,
            CRITERIA_MEMORY_WARNING = MessageADFCriteriaMemoryError,
            t96 = MessageADFCriteriaMemoryError,
            PREAMBLE_MEMORY_WARNING = MessageADFPreambleMemoryError,
            t94_PreambleTooBigError = MessageADFPreambleMemoryError,
            RULE_SIZE_WARNING = MessageADFRuleMemoryError,
            RULEALREADYEXIST_WARNING = MessageADFDuplicateRuleError,
            t104_RuleNameAlreadyExists = MessageADFDuplicateRuleError,
            t105_InvalidRuleName = MessageADFInvalidRuleName,
            t102_SaveChangesMessage = MessageADFSaveRuleWarning,
            t71_FileImportedHasNoNewRules = MessageADFImportRuleError,
            t72_ADFLibraryImportComplete = MessageADFImportRuleSuccess,
            DIALOG_TYPE_IMPORT_RULE_SUCCESS = MessageADFImportRuleSuccess,
            DIALOG_TYPE_IMPORT_RULE_FAIL = MessageADFImportRuleError,
            t73_ExportLibraryEntireComplete = MessageADFExportLibrarySuccess,
            t74_ExportLibraryEntireFailed = MessageADFExportLibraryError,
            t92_DeleteConfirmationMessage = MessageADFRemoveRuleFromLibrary,
            REMOVE_FROM_ADF_LIBRARY_CONFIRMATION = MessageADFRemoveRuleFromLibrary,
            DeleteLibraryRule = MessageADFRemoveRuleFromLibrary,
            t63_FileOperationFailedByDiskFull = MessageNoDiskSpaceError,
            t64_FileOperationFailedByPermission = MessageFileIsReadOnlyError,
            t65_FileOperationFailedByMemory = MessageFileSaveValidationError,
            t66_FileOperationFailedByCreation = MessageFileSaveValidationError,
            t67_FileOperationFailedBySystemError = MessageFileSaveValidationError,
            COMPLETE_PACKAGE = MessageStagingPackageIncompleteWarning,
            COULD_NOT_SAVE_FILE_LOCKED = MessageFileInUseError,
            COULD_NOT_LOAD_FILE_SHARING_VIOLATION = MessageFileInUseError,
            COULD_NOT_LOAD_FILE_DOES_NOT_EXIST = MessageFileInvalidPathError,
            COULD_NOT_LOAD_FILE_READ_NOT_PERMITTED = MessageFileIsReadOnlyError,
            COULD_NOT_LOAD_FILE_IS_CORRUPT = ConfigReadError,
            FILE_READ_ONLY = MessageFileIsReadOnlyError,
            FILE_DIR_READ_ONLY = MessageFileIsReadOnlyError,
            FILE_NOT_FOUND = MessageFileInvalidPathError,
            FILE_PATH_ERROR = MessageFileInvalidPathError,
            FILE_OR_DIR_CRTE_INVLD_NAME = MessageFileInvalidPathError,
            FILE_SAVE_ERROR = MessageFileSaveValidationError,
            FILE_FOLDER_EXIST = MessageStagingFolderExistsError,
            FileIO_SaveFileFailed = MessageFileSaveValidationError,
            FileIO_SaveFileInUse = MessageFileInUseError,
            FileIO_SaveFileLocationNotFound = MessageFileInvalidPathError,
            FileIO_SaveFileNotReady = MessageFileInvalidPathError,
            FileIO_SaveFileNotValid = MessageFileSaveValidationError,
            GeneralFileIOFailure = MessageFileSaveValidationError,
            LocationNotFound = MessageFileInvalidPathError,
            SaveValidationFailed = MessageFileSaveValidationError,
            IOErrorFailureUnexpectedError = MessageFileSaveValidationError,
            IOErrorFailureDirectoryMissing = MessageFileInvalidPathError,
            IOErrorFailureFileInUse = MessageFileInUseError,
            IOErrorFailureJobInUse = MessageFileInUseError,
            IOErrorFailureToSave = MessageFileSaveValidationError,
            FileIOError = MessageFileSaveValidationError,
            FileNotFoundError = MessageFileInvalidPathError,
            FileFormatError = MessageFileSaveValidationError,
            FileGeneralError = MessageFileSaveValidationError,
            FileInvalidFileError = MessageFileSaveValidationError,
            IOExceptionDirectoryNotFound = MessageFileInvalidPathError,
            IOExceptionReadOnly = MessageFileIsReadOnlyError,
            IOExceptionPermissionDenied = MessageFileIsReadOnlyError,
            IOExceptionStreamError = MessageFileSaveValidationError,
            IOExceptionWriteError = MessageFileSaveValidationError,
            FileSavingErrorMessageDiag = MessageFileSaveValidationError,
            FileSavingConvertErrorMessageDiag = MessageFileSaveValidationError,
            FileSavingCloseErrorMessageDiag = MessageFileSaveValidationError,
            FileSavingGeneralErrorMessageDiag = MessageFileSaveValidationError,
            FileVersionCodeNotFoundErrorMessageDiag = MessageFileSaveValidationError,
            FileException = MessageFileSaveValidationError,
            FilePathTooLong = MessageFileInvalidPathError,
            FilePathNotSupported = MessageFileInvalidPathError,
            CfgFileSavedWithAnotherPlugIn = MessageSMSConfigIncompatible,
            Check4UpdatesCancelWarning = CancelCheckForUpdates,
            check4UpdatesNetworkError = MessageNetworkConnectionLostError,
            ServiceException = CheckForUpdatesWebServiceError,
            check4UpdatesRestart = RestartUtilityPrompt,
            CheckForApplicationUpdateReqs = MessageCheckForUpdatesNetworkRequirements,
            UpdatesNetworkRequirementsPrompt = MessageCheckForUpdatesNetworkRequirements,
            NetRequirements = MessageCheckForUpdatesNetworkRequirements,
            CheckForUpdatesC4U = CheckForUpdatesPrompt,
            ClosingCancel_Update68 = AbortActionWarning,
            PrefAbort_Confirm = MessagePreferencesExit,
            ConfigFileIncompatibleError = MessageMulticodeIncompatibilityWarning,
            ConfigOrScannerFileIncompatibleError = MessageMulticodeIncompatibilityWarningWithDefaults,
            IncompatibleScannerConnectADFSettings = MessageAdfIncompatibilityError,
            IncompatibleAdfScanner = MessageAdfIncompatibilityErrorWithDefaults,
            IncompatibleScannerAdfSettings = MessageAdfNoCompatiblePluginError,
            IncompatibleOrAmbigDeviceFirmwareOrPluginDetected = IncompatiblePluginWarning,
            CompatiblePluginAvailable = IncompatiblePluginWarning,
            CompatibleMDFWarning = MessageIncompatiblePluginMdfWarning,
            SMSFileCorrupted = MessageSMSOpenValidationError,
            SFDFileCorrupted = MessageSFDOpenValidationError,
            StatFileCorrupted = MessageStatsOpenFileNotFound,
            NotAStatFile = MessageStatsOpenFileNotFound,
            PARSE_INVALID_FILE_INFO = MessageStatsOpenFileNotFound,
            ConfigFileCorrupted = ConfigOpenValidationError,
            ConfigFileBadOrUnknown = ConfigOpenValidationError,
            ERROR_INVALID_CONFIGURATION_FILE = ConfigOpenValidationError,
            ScannerProductSelectionPluginNotFound = ConfigPlugInNotFound,
            ERROR_CONFIGURATION_PLUGIN_MISSING = ConfigPlugInNotFound,
            ERROR_CONFIGURATION_FILE_CORRUPT = ConfigReadError,
            ConfigurationFileCorruptCallSupport = ConfigReadError,
            MaximumTabLimitReached = ConfigNewTabNotAvailable,
            DiscontinuedPluginNotification = MessageDiscontinuedPlugin,
            MessageInvalidConfigFileForParser = CONFIG_OUTDATED_ERROR,
            OutdatedConfigurationNotification = MessageInvalidConfigFileForParser,
            WARNING_LOADED_CONFIG_CONTAINS_OUTDATED_MDF = MessageInvalidConfigFileForParser,
            MessageStatFileNotFound = STAT_FILE_NOT_FOUND_ERROR,
            SelectedFileNotExist = ConfigOpenFileNotFound,
            MessageMDFLoadConfigError = MULTICODE_LOAD_CONFIG_ERROR,
            WARNING_LOADED_CONFIG_CONTAINS_MULTIPLE_UPC = MessageMDFLoadConfigError,
            DIALOG_TYPE_MDF_LOAD_FAILED = MessageMDFLoadConfigError,
            DIALOG_TYPE_ADF_LOAD_FAILED = MessageAdfLoadConfigError,
            WARNING_LOADED_CONFIG_CONTAINS_HIGHER_ADF = MessageAdfLoadConfigError,
            DIALOG_TYPE_SCANNER_SELECTED_IN_STATSVIEW = MessageDataViewScannerSelected,
            DIALOG_TYPE_NO_PLUGIN_AVAILABLE = CheckForUpdatesNoPluginForExistingFirmware,
            DIALOG_TYPE_BT_PAIRING_BARCODE = MessagePairOverBluetooth,
            DIALOG_TYPE_NO_PLUGIN_P_BTINACTIVE = MessageFirmwareUpdateRestrictionForBluetooth,
            DIALOG_TYPE_NO_PLUGIN_P_FW_DL_NOTSUPPORTED = MessageFirmwareDownloadNotSupported,
            ERROR_DOM_SCANNER_FILE_NAME = ValidateConfigNameWarning,
            ValidateConfigName = ValidateConfigNameWarning,
            ProhibitedConfigName = ValidateConfigNameWarning,
            BatteryStatisticCategories = STAT_DEFINITIONS,
            NO_SLOWEST_IMAGE = StatisticsNoDecodesAvailable,
            SLOWTEST_IMAGE_INFO = StatisticsSlowestDecodesHelp,
            StatictisInvalidDateTime = StatisticsSettingsError,
            MessageDataViewDeleteImage = DATA_VIEW_DELETE_IMAGE_WARNING,
            UDIOtherSettemgsInfo = UDI_OTHER_SETTINGS,
            UDIAboutInfo = UDI_INFO_DIALOG,
            MessageSetScanToneError = SCANTONE_ERROR,
            ScanToneFeedbackDialog = MessageSetScanToneWarning,
            DLAddInputDisabled = MessageDLAddFieldDisabledWarning,
            DLEnableCheckBoxChecked = MessageDLEnableParsing,
            DLEnableHelp = MessageDLHelp,
            DLParsingClearOutput = MessageDLClear,
            DLParsingMemoryFull = MessageDLMemoryExceeded,
            DLParsingResetToDefaults = MessageDLResetToDefaults,
            DLParsingDeleteFieldError = MessageDLPopupDropError,
            DLParsingNotPrinted = MessageDLBarcodePrintingWarning,
            MDFSettingsNotPrinted = MDFBarcodeReportWarning,
            PLISettingsNotPrinted = BarcodeReportWarning,
            MDFRuleLimitReached = MessageMDFRuleLimitExceeded,
            MDFRuleMemoryFull = MessageMDFEditRuleMemoryError,
            MDFCardEditRuleMamoryExceed = MessageMDFEditRuleMemoryError,
            MDFRule_MemoryLimit = MessageMDFAddRuleMemoryError,
            MDF_EXCEED_MEMORY_DIALOG = MessageMDFAddRuleMemoryError,
            ExceedMemoryTitle = MessageMDFAddRuleMemoryError,
            PSMemoryExceeded = MessagePrefSymbMemoryError,
            MDFMemoryGraph = MessageMDFMemoryDisplay,
            MDFStartHelp = MessageMDFHelp,
            MDF_ADV_SETTINGS_DIALOG = MessageMDFAdvOptions,
            MDF_ADV_NOT_ENABLED_DIALOG = MessageMDFAdvSettingsNotSupported,
            MDF_DOUBLE_PRESS_TO_CONFIRM_DELETE = MessageDeleteMDFGroup,
            MDFRuleCard_OutputInfo = MDFOutputPatternMatchHelp,
            MDFRuleCard_Pattern = MessageMDFPatternMatchHelp,
            UDISessionTimeOutHelpInfo = UDIParsingTimeout,
            UDIPrioritizationTimeHelp = UDIPrioritizationTimeoutInfo,
            EnableParsingDLHelp = UDIDigitalLinkHelpInfo,
            UDIEnableParsingHelp = UDIParsingStandardHelpInfo,
            MemoryView = UDIMemoryDisplay,
            DateFieldInformation = UDIDateFormatInfo,
            DataFieldInformation = UDIDataSeparatorInfo,
            EditPauseIntervalInformation = UDIPauseIntervalInfo,
            GraiFieldInformation = UDIGRAIFormatInfo,
            ShowPauseFormat = UDIPauseInterval,
            ShowDateFormat = UDIDateFormat,
            ShowDataFormat = UDIDataSeparator,
            ShowGraiFormat = UDIGRAIFormat,
            IfMissingLinkDialog = UDIBloodbagIfMissingInfo,
            WizardParanthesisInfo = UDIAIParenthesisInfo,
            OutputFieldSizeExceedDialog = UDI_MemoryExceeded,
            FieldPositionChanges = UDIRestrictReorderOfBarcodes,
            DataView_BaseLine_Information = MessageImageSettingsBaseLine,
            MaxDataCountReached = MessageDataViewDataLogFull,
            MaximumImageCountReached = MessageDataViewImageLogFull,
            OnClearScanLog = MessageDataViewClearLog,
            OnClearCaptureLog = MessageDataViewClearLog,
            OnExitScanLog = MessageDataViewExitSession,
            PromptSettingsSaveBeforeExit = MessageDataViewSaveImageSettings,
            ProductSettingsNotSaved = MessageDataViewSaveImageSettings,
            NewCaptureNotSaved = MessageDataViewSaveData,
            ScannerBusyMessage = MessageDataViewScannerBusy,
            BluetoothScannerFoundWarning = MessageDataViewBluetooth,
            PromptSaveStatisticsToPC = MessageStatCloseTab,
            Statistics_SaveConfirmation = MessageStatCloseTab,
            PromptSavedSMSPackage = MessageSMSSavedUnsavedDataWarning,
            SMSView_SMSPackageSaveOnClose = MessageSMSSavedUnsavedDataWarning,
            PromptSavedStagingPackage = MessageStagingSavedUnsavedDataWarning,
            StagingPackage_SaveConfirmation = MessageStagingSavedUnsavedDataWarning,
            Configuration_SaveConfirmation = ConfigTabCloseWarning,
            PackageClosing = ConfigTabCloseWarning,
            MigrationClosing = ConfigTabCloseWarning,
            DownloadConfigurationClose = ConfigTabCloseWarning,
            NoSFDConfigFile = MessageStagingFileNotFound,
            SmsPackageIncompleteWhenExporting = MessageSMSRemoveScannerInfoFromStaging,
            RestrictionNoMoreRules = MessageSMSDeviceLimitExceedError,
            DELETE_RULE = MessageSMSDeleteDevice,
            SmsPackageExportVersionInfo = MessageSMSMinVersion,
            EmailErrorForUser = NoMailClientError,
            FAILED_EMAIL_LAUNCH = NoMailClientError,
            ERROR_EMAIL_BARCODE_REPORT = NoMailClientError,
            MSG_TRIGGERS_MISSING = MessageSMSEventSelectionError,
            ConfigFileIncompatibleMDFLoaded = MessageSMSWarningForMDF,
            Downgrade = DowngradeFirmware,
            CustomPlug_In = CustomerFirmwareUpdate,
            DSL_AbortDialog = AbortActionWarning,
            ExitConfirmationDSLAbort = AbortActionWarning,
            INFORMATION_DLS_ACTIVE_MSG = MessageStagingStatus,
            LS2208SelectFamilyOption = MessageMultipointBeginConfigErrorLS2208,
            LS2208Selection = MessageMultipointBeginConfigErrorLS2208,
            ScannerTypeSelector = MessageMultipointBeginConfigErrorLS2208,
            Warning_PLUGINDeviceNotFound = ImportPluginError,
            Warning_PLUGINDeviceSerialNumMismatch = ImportPluginError,
            Warning_PLUGINFirmwareAboveMaximum = ImportPluginError,
            Warning_PLUGINFirmwareBelowMinimum = ImportPluginError,
            Warning_PLUGINInvalidDeviceType = ImportPluginError,
            Warning_PLUGINProductNotSupported = ImportPluginError,
            Warning_PLUGINUnknownError = ImportPluginError,
            Warning_XmlDataInvalidParameters = ImportPluginError,
            FileImportFailed = ImportPluginError,
            Warning_PluginDeprecated = MessageDiscontinuedPlugin,
            ScannerModelList = ConfigDeviceIncompatible,
            ModelList = ConfigDeviceIncompatible,
            SUPPORTED_SCANNERS = ConfigDeviceIncompatible,
            INFORMATION_PLUGIN_AND_SCANNER_INFO = MessageConfigInfo,
            VariantSettingsChangedOnScreen = MessageShowVariantsList,
            ParamDetailWindow = MessagePRGDefinition,
            PreferredSymbolPsScreen = MessagePrefSymbolInfo,
            ScannerHasBackgroundPlugIn = BackgroundActivityWarning,
            ScannerNotSupportBarcodePrint = MessageNotSupportPreprintdBarcode,
            Disable123WarningDialog = Message123ScanDisabled,
            RemoveCableConfig = MessageRemoveCableTypeWarning,
            RemoveRule = MessageADFRemoveRuleWarning,
            DeleteCriteriaList = MessageADFRemoveCriteriaWarning,
            StringActionWithoutValueError = MessageInvalidActionValueError,
            EmptyStringValueField = MessageInvalidActionValueError,
            WarnActionValueEntryError = MessageInvalidActionValueError,
            OpenAdfOverviewWarning = MessageADFOverviewContent,
            FieldTeachingADFUpgradeNote = MessageADFUpgradeToADF2,
            SimpleConfirmation = MessagePrefixSuffixWarning,
            AO2AOwarning = MessageADFBackToSimpleWarning,
            AskForClearingFormattingData = ADFCriteriaLevelEntryWarning,
            AskForChangeRulesFromUDIToUDI = SwitchBetweenUDIStandards,
            AskIfToRemoveScriptingCaps = UDI_AutomaticallyVerifyAIsMessage,
            AskIfToRemoveScriptingCapsDLChosen = UDI_AutomaticallyVerifyAIsMessage,
            AskIfToRemoveAndEnableRules = UDI_AutomaticallyVerifyAIsMessage,
            InfoWriteDefaultLibraryRule = AdfCannotModifyDefaultRules,
            InvalidActionPartValuesLost = MessageADFLossOfDataError,
            Notification_FirstRunCheckForUpdate = CheckForUpdatesPrompt,
            Prompt_UpdatesAvailable = CheckForUpdatesAvailableMessage,
            NoUpdateReport = MessageUpdateHistoryReportNoUpdates,
            NoBTPairedScanner = MessageNoScannerPairedError,
            LoadConfigDeviceIncompatible = MessageDeviceIncompatibleError,
            INFORMATION_CABLE_LIMIT_CHANGE = MessageCableSettingsChangedWarning,
            DisableConfigurationOptionQuestion = MessageConfirmDisableParamBarcodes,
            WRGMsgImportFileFormat = MessageSFDOpenValidationError,
            INFOMsgConfigFileDoesNotExistOrIsChanged = MessageStagingFileNotFound,
            QUESTION_SAVE_MDF_CHANGES = MDF_SaveConfig,
            QUESTION_SAVE_MDF_CHANGES_WITH_INCOMPLTMDF = IncompleteMDFRuleWhileSavingWithActions,
            QUESTION_CLEAR_EMPTY_RULES = IncompleteMDFRuleWithActions,
            BackgroundJobActive = BackgroundActivityWarning,
            MessageDLEditDateFormat = DL_DATEINFO,
            MessageDLEditGenderFormat = DL_GENDERINFO,
            DisplayGenericMessage = MessageGenericWhatIsthis,
            TextAndMessageDialog = MessageGenericWhatIsthis,
            TextBlockMessageTypeOK = MessageGenericWhatIsthis,
            GeneralMessage_1_Button_Right = MessageGenericWhatIsthis,
            UserGenericMessageDialog = MessageGenericWhatIsthis,
            Firmware_Download = MessageGenericWhatIsthis,
            MSG_RECURENT_DATE_SELECT_INFO = MessageGenericWhatIsthis,
            SMS_Activation_Trigger = MessageGenericWhatIsthisBigWindow,
            MessagebookLookup = MessageGenericWhatIsthisBigWindow,
            WRGMsgNotValidDevice = MessageSMSConfigIncompatible,
            YES_NO_Dialog = MessageCheckForUpdatesInProgressWarning,
            CloseApplicationsToAccessHelpMessage = MessageCheckForUpdatesInProgressWarning,
            TextBlockInLineMessageTypeHTTPClientNotFound = MessageCheckForUpdatesInProgressWarning,
            CheckDSL = MessageStagingStatus,
            INVALID_ADD_RULE = MessageStagingDeviceLimitExceedError,
            ConfigLoadingCancelled = MessageConfigLoadingError,
            CfgFileWritePending_UnableToLoad = ConfigurationFileLateOrBusy,
            DataViewInvalidConfigurationFile = ConfigOpenValidationError,
            OpenQuestion = MessageDataViewDeleteImage,
            SelectedScanner_Desc = MessageDataViewScannerSelected,
            SmsFilesMissing = MessageSMSNoConfigFileSelectedError,
            GDHelpEnableParsing = UDI_EnableParsingMessage,
            AIMGS1DLAddInputsDisabled = UDI_EnableParsingGS1DLMessage,
            AddInputsDisabled = UDI_EnableParsingMessage,
            DIALOG_TYPE_SCANNER_REMOVE_FW_COMMIT = MessageBluetoothUnpairDialog,
            EnterServiceMode = RestartUtilityPrompt,
        }

        /// <summary>
        /// Represents return codes for web-update routine
        /// </summary>
        public enum CheckForUpdatesReturnCodes
        {
            /// <summary>
            /// UNKNOWN is 0, the named results run from 1 to 10, and ERROR_UNKNOWN is pinned to 99.
            /// This layout matches WebUpdateCompleteReturnCodes member for member, so a numeric
            /// cast between the two only holds while both lists stay in step.
            /// </summary>
            UNKNOWN = 0,
            /// <summary>
            /// No Updates
            /// </summary>
            COMPLETE_SUCCESFULLY,

            /// <summary>
            /// Exited
            /// </summary>
            ABORTED,

            ERROR_NETWORK_CONNECTION,

            ERROR_WEBSERVICE_DOWN,

            ERROR_DATABASE_DOWN,

            ERROR_DOWNLOAD_URL,

            ERROR_AUTHENTICATION_WEBSERVICE,

            ERROR_AUTHENTICATION_DOWNLOAD,

            ERROR_LOCAL_SPACE,

            ERROR_WEBSERVICE_COMPONENT,

            /// <summary>
            /// ERROR_UNKNOWN is pinned to 99 and is not the next value after
            /// ERROR_WEBSERVICE_COMPONENT (10). Members added before it therefore do not move it.
            /// </summary>
            ERROR_UNKNOWN = 99,
            // Names the callers use; an alias is another spelling of a member above.
            CancelWebQuery = ABORTED,
            CfuException = 101,
            FileFormatError,
            InvalidDataError,
            WebServerException,
            CfuDiskSpaceInsufficient = ERROR_LOCAL_SPACE,
            CfuOperationCanceled = ABORTED,
            CfuSuccess = COMPLETE_SUCCESFULLY,
            ConnectionFailure = ERROR_NETWORK_CONNECTION,
            DiskFull = ERROR_LOCAL_SPACE,
            Success = COMPLETE_SUCCESFULLY,
            Successful = COMPLETE_SUCCESFULLY,
        }

        /// <summary>
        /// Represents screen state on C4U
        /// </summary>
        public enum CheckForUpdatesScreenState
        {
            /// <summary>
            /// INTRO_SCREEN is 0 and is the default screen state.
            /// </summary>
            INTRO_SCREEN,

            /// <summary>
            /// Step One Scan for Updates
            /// </summary>
            STEP_ONE_START_SCREEN,

            STEP_ONE_SHOW_PROGRESS,

            STEP_ONE_RESULTS,

            /// <summary>
            /// Step One Results: No Updates
            /// </summary>
            STEP_ONE_NO_UPDATES,

            /// <summary>
            /// Step Two Download Available
            /// </summary>
            STEP_TWO_DOWNLOAD_SCREEN,

            /// <summary>
            /// Step two Downloads Completed
            /// </summary>
            STEP_TWO_DOWNLOADS_COMPLETE,

            /// <summary>
            /// Step Three
            /// </summary>
            STEP_THREE_INSTALL_SCREEN,

            STEP_THREE_INSTALL_COMPLETE,

            REQUIRE_RESTART_MESSAGE,

            RESTART_NOW_MESSAGE,

            CANCEL_CONFIRMATION_MESSAGE,

            /// <summary>
            /// Not Enough Disk Space Error
            /// </summary>
            NOT_ENOUGH_DISK_SPACE_ERROR,

            /// <summary>
            /// No Network Error
            /// </summary>
            NO_NETWORK_ERROR,

            PLUGIN_NOT_FOUND,

            LOST_NETWORK_CONNECTION_ERROR,
            // Names the callers use; an alias is another spelling of a member above.
            Canceled,
            CfuScreenDownload,
            CfuScreenInstall,
            CfuScreenInsufficientDiskSpace,
            CfuScreenNetSearch,
            CfuScreenNetworkNotFound,
            CfuScreenNoUpdates,
            CfuScreenOperationComplete,
            CfuScreenPause,
            CfuScreenPlugInsNotFound,
            CfuScreenStart,
            CfuScreenUpdatesFound,
            // What the dialog's Continue and the plug-in pollers (CheckForSpecificPlugin's callers)
            // compare: the screens 014's CheckForUpdatesData sets.
            Start = CfuScreenStart,
            Report = CfuScreenUpdatesFound,
            NewUpdateAvailable = CfuScreenUpdatesFound,
            NewFileReadyToDownload = CfuScreenUpdatesFound,
            Results = CfuScreenPlugInsNotFound,
            NothingFoundPlugin = CfuScreenPlugInsNotFound,
            Error = CfuScreenNetworkNotFound,
        }

        /// <summary>
        /// Represents different web-update types
        /// </summary>
        public enum CheckForUpdatesType
        {
            /// <summary>
            /// ALL_UPDATES is 0 and is the default update type.
            /// </summary>
            ALL_UPDATES,

            ALL_PLUGINS,

            PLUGIN_VERSION,

            /// <summary>
            /// C4U_FIRMWARE_ACTIVITY_UTIL
            /// </summary>
            FIRMWARE_PLUGIN,

            FIRMWARE_ONLY,

            APPLICATION_ONLY,
            // Names the callers use; an alias is another spelling of a member above.
            ApplicationUpdates,
            ByScannerFirmware,
            ByScannerModel,
            PluginAppForfirmware = 15,
            PluginAppForScnNFirmware = 17,
            ScnByFirmware = 21,
            UpdateFirmware = 25,
            AllUpdates = ALL_UPDATES,
            Application = APPLICATION_ONLY,
            FirmwareAndPlugin = ALL_UPDATES,
            PluginVersionUpdate = PLUGIN_VERSION,
            PlugInUpdates = ALL_PLUGINS,
            Version53All = ALL_UPDATES,
            Version60All = ALL_UPDATES,
            Version53Lite = ALL_PLUGINS,
            NewPluginsApps = ALL_PLUGINS,
            Check = ALL_UPDATES,
            FullCheck = ALL_UPDATES,
            MANUAL = ALL_UPDATES,
            Sms = ALL_UPDATES,
            SoftwareDownload = ALL_UPDATES,
            SoftwareUpdate = ALL_UPDATES,
            PluginAppForScn = PLUGIN_VERSION,
            Plugin = PLUGIN_VERSION,
            PluginAutomaticSelection = PLUGIN_VERSION,
            PluginNoAutomaticSelection = PLUGIN_VERSION,
            PlugInUpdate = PluginAppForScnNFirmware,
            DownloadSpecificPlugin = PluginAppForScnNFirmware,
            DiagnosticTools = PluginAppForfirmware,
        }

        /// <summary>
        /// Web-update State
        /// </summary>
        public enum WebUpdateStages
        {
            /// <summary>
            /// IDLE to COMPLETE take the values 0 to 8. ERROR is pinned to 99, so a new stage added
            /// before it gets 9 and ERROR stays unchanged.
            /// </summary>
            IDLE,
            INIT,
            CONNECTING_WEBSERVICE,
            QUERY_WEBSERVICE,
            QUERY_LOCAL_REPOSITORY,
            CONNECTING_FILESERVER,
            DOWNLOAD,
            INSTALL,
            COMPLETE,
            /// <summary>
            /// Because ERROR is 99, a test such as "stage greater than COMPLETE" is also true for
            /// ERROR.
            /// </summary>
            ERROR = 99,
            // Names the callers use; an alias is another spelling of a member above.
            GettingLanguagePackList,
            GettingLanguagePacks,
            GettingLanguagePackUpdates,
            GettingPluginAgreement,
            GettingPluginList,
            GettingPlugins,
            GettingPluginUpdateList,
            GettingPluginUpdates,
            None,
            WebUpdateStage_Connecting,
            WebUpdateStage_Downloading,
            WebUpdateStage_Installing,
            WebUpdateStage_Verifying,
            Complete = COMPLETE,
        }

        /// <summary>
        /// Kinds of files handled by the web-update
        /// </summary>
        public enum WebUpdateFileTypes
        {
            /// <summary>
            /// NEW_PLUGIN is 0 and is the default.
            /// </summary>
            NEW_PLUGIN,
            UPDATED_PLUGIN,
            LANGUAGE_PACK,
            APPLICATION_UPDATE,
            ALL_PLUGIN,
            ALL_UPDATE,
            // Names the callers use; an alias is another spelling of a member above.
            AppUpdateAndPlugIn,
            DL,
            NGUpdates,
            PlugIn,
            PluginUpdates,
            Scanner,
            Theme,
            Unknown,
            WebUpdateFileType_AppUpdate,
            WebUpdateFileType_LanguagePackUpdate,
            WebUpdateFileType_PluginUpdate,
            LanguagePacks = LANGUAGE_PACK,
            WebUpdateFileType_NewPlugin = NEW_PLUGIN,
            ApplicationUpdateOnly = 24,
            AllPlugIns = ALL_PLUGIN,
            ApplicationUpdate = APPLICATION_UPDATE,
            PlugInUpdate = PluginUpdates,
            Plugins = Plugin,
            Application = APPLICATION_UPDATE,
            AppUpdate = APPLICATION_UPDATE,
            NgApp = APPLICATION_UPDATE,
            Manifest = AppUpdateAndPlugIn,
            Plugin = PlugIn,
            None = PlugIn,
        }

        /// <summary>
        /// states returned from check for update and application update
        /// </summary>
        public enum AutoUpdateState
        {
            /// <summary>
            /// Init is 0 and is the default of an unassigned state.
            /// </summary>
            Init,               
            /// <summary>
            /// C4U - Exit
            /// </summary>
            Aborted,            
            NoNetwork,          
            NotEnoughDiskSpace, 
            NoUpdates,          
            ConnectionTimeout,  
            PlugInNotFound,     
            UpdateCheckComplete,
            CheckForUpdatesError, 
            NetworkConnectionError, 
            WebServiceError,
            InitAppUpdateServiceError,
            DownloadCompleteSuccess,
            // Names the callers use; an alias is another spelling of a member above.
            APP_DOWNLOAD_COMPLETE,
            DiskSpaceInsufficient,
            ERR_PLUGIN_NOT_AVAILABLE,
            IDLE_STATE = 17,
            InvalidResponse,
            NEW_UPDATES_AVAILABLE,
            NO_UPDATES_AVAILABLE = 21,
            UnableToConnect,
            UpdatedFileDownloadFailed = 25,
            UpdateOccuredButNotInstalled,
            USER_CANCELLED,
            WebServiceUnavailable,
            INSUFFICIENT_DISK_SPACE = DiskSpaceInsufficient,
            UpdateAvailable = NEW_UPDATES_AVAILABLE,
            FILE_FORMAT_ERROR = InvalidResponse,
            NO_INTERNET_CONNECTION = UnableToConnect,
            UPDATE_SERVICE_NOT_AVAIL = WebServiceUnavailable,
            // The update service could not be reached when the check started.
            UPDATE_SERVICE_INIT_FAILED = WebServiceUnavailable,
        }

        /// <summary>
        /// Represents return code of the APPUPDATE functions
        /// </summary>
        public enum WebDownloadStates
        {
            /// <summary>
            /// START is 0 and is the default.
            /// </summary>
            START,

            END,

            CANCEL,

            PROGRESS,

            ERROR,
            // Names the callers use; an alias is another spelling of a member above.
            Cancelled = 8,
            Completed,
            Started,
            Error = ERROR,
            Complete = Completed,
            Successful = Completed,
            SuccessfulComplete = Completed,
            ConnectionError = ERROR,
            Failed = ERROR,
            ProcessError = ERROR,
        }

        /// <summary>
        /// Represents update status of the Web-Update function
        /// </summary>
        public enum WebUpdateCompleteReturnCodes
        {
            /// <summary>
            /// The layout is the same as CheckForUpdatesReturnCodes: 0 for UNKNOWN, 1 to 10 for the
            /// named results, and 99 for ERROR_UNKNOWN. Keep the two enums aligned if values are
            /// cast from one to the other.
            /// </summary>
            UNKNOWN = 0,
            COMPLETE_SUCCESFULLY,

            ABORTED,

            ERROR_NETWORK_CONNECTION,

            ERROR_WEBSERVICE_DOWN,

            ERROR_DATABASE_DOWN,

            ERROR_DOWNLOAD_URL,

            ERROR_AUTHENTICATION_WEBSERVICE,

            ERROR_AUTHENTICATION_DOWNLOAD,

            ERROR_LOCAL_SPACE,

            ERROR_WEBSERVICE_COMPONENT,

            /// <summary>
            /// This is pinned to 99, as in CheckForUpdatesReturnCodes.
            /// </summary>
            ERROR_UNKNOWN = 99,
            // Names the callers use; an alias is another spelling of a member above.
            WebUpdateCompleteReturnCode_NoUpdateFound,
            WebUpdateCompleteReturnCode_Success = COMPLETE_SUCCESFULLY,
        }

        /// <summary>
        /// Represents action perform on the firmware update
        /// </summary>
        public enum InstallStates
        {
            /// <summary>
            /// START is 0 and is the default.
            /// </summary>
            START,
            END,
            CANCEL,
            PROGRESS,
            ERROR,
            // Names the callers use; an alias is another spelling of a member above.
            Completed,
            Cancelled = 8,
            Installing,
            Error = ERROR,
            Complete = Completed,
            Failed = ERROR,
            ProcessError = ERROR,
        }

        /// <summary>
        /// Represents Scanner Plug-in states
        /// </summary>
        public enum PluginStates
        {
            /// <summary>
            /// EXACT_MATCH is 0, so an unassigned PluginStates value reads as an exact match rather
            /// than as ERROR.
            /// </summary>
            EXACT_MATCH,

            OLDER_PLUGIN,

            NEWER_PLUGIN,

            NOT_FOUND,

            NOT_SUPPORTED,

            DISCONTINUED,

            ERROR,
            // Names the callers use; an alias is another spelling of a member above.
            Activated,
            BetterVersion,
            Compatible,
            CompatibleWarning,
            Degraded,
            Deleted,
            Failed,
            Found,
            Incompatible,
            Installed,
            InternalError,
            NewEntry,
            None,
            NORMAL,
            NotAvailable,
            Outdated,
            PluginDeactivated,
            Undetermined,
            VALID,
            NotSupportType,
            DiscontinuedPlugin = DISCONTINUED,
            NotFound = NOT_FOUND,
            // GetPlugin's "not installed here", which the staging package's open checks as NotFound.
            NotInstalled = NOT_FOUND,
            NotSupported = NOT_SUPPORTED,
            NewerMDF = 28,
        }

        /// <summary>
        /// Represents return value of the firmware compare function
        /// </summary>
        public enum FirmwareCompareReturnCodes
        {
            /// <summary>
            /// EQUAL is 0, so an unassigned compare result reads as EQUAL.
            /// </summary>
            EQUAL,

            OLDER,

            NEWER,

            DIFFERENT,
            // Names the callers use; an alias is another spelling of a member above.
            CurrentFirmwareIsNewer,
            CurrentFirmwareIsOlder,
            FCRC_FIRMWARE_DOWNLEVEL,
            FCRC_FIRMWARE_EQUAL,
            FirmwareNeedsUpdating,
            HIGHER_TO_CURRENT,
            InvalidFirmware,
            MajorVersionsDifferent,
            NGFIRMWARE_COMPAT_NEWER,
            NGFIRMWARE_COMPAT_OLDER,
            RSM_COMPARE_INCOMPATIBLE,
            CompatibleNewer,
            CompatibleOlder,
            Equal = EQUAL,
        }

        /// <summary>
        /// Represents messages send by the driver to the application UI
        /// </summary>
        public enum RSMScannerStates
        {
            /// <summary>
            /// DISCOVER is 0 and is the default value.
            /// </summary>
            DISCOVER,

            COMPLETE,

            NORMAL,

            NORMAL_FLASH,

            NORMAL_FLASH_BEEP,

            FAST_FLASH,

            ERROR,

            ERROR_FLASH,

            ERROR_FLASH_BEEP,

            BUSY,

            NORMAL_BEEP,

            /// <summary>
            /// The trailing comma after the last member is legal C# and adds no member.
            /// </summary>
            DIRECT_BT_UNPAIR,
            // Names the callers use; an alias is another spelling of a member above.
            Base,
            BEEP,
            CONFIG,
            ConfigError,
            Connected_To_Host_Via_BT,
            Disconnected,
            DisplayingError,
            ErrorWithBeep,
            FatalError,
            FIRMWARE_FINISHED,
            FirmwareUploadFailed,
            Flash,
            FlashBeep,
            Flashing,
            FlashOff,
            FlashOperationError,
            FlashWithBeep,
            FlashWithBeepError,
            Found,
            FoundBluetoothConnecting,
            ImageDecodeFail,
            Indicate,
            InvokingReset,
            MultipointLockHalt,
            MultipointPartialSyncFailure,
            NewScannerIdentified,
            NoContact,
            Operational,
            Programming,
            READY,
            RESET,
            ResetToDefaults,
            RSMScannerStateBeepRSM,
            RSMScannerStateFlash,
            RSMScannerStateSimpleOn,
            STOPPED,
            TransientReadyToSend,
            TransientReadyToUpdateFW,
            Unload,
            UpdateCompleted,
            UpdateInProgress,
            Error = ERROR,
            RSM_State_Execute_DeactivateLocalMode = 54,
            RSMScannerStateUnPair,
            Ready = READY,
        }

        /// <summary>
        /// ScannerActivityFactory.
        /// </summary>
        public enum ScannerActivities
        {
            /// <summary>
            /// SCANNER_UPDATE_FIRMWARE is 0, so an unassigned activity reads as a firmware update.
            /// </summary>
            SCANNER_UPDATE_FIRMWARE,

            SCANNER_LOADING_CONFIG,

            SCANNER_UNAVAILABLE,

            SCANNER_REBOOTING,

            SCANNER_RESET_TO_DEFAULT,

            SCANNER_NEUTRAL,

            SCANNER_UPDATE_COMPLETE,

            SCANNER_UPLOAD_COMPLETE,

            SCANNER_DISCONNECTED,

            SCANNER_AVAILABLE,

            /// <summary>
            /// error during configuration upload -> upload again will work
            /// </summary>
            SCANNER_UPLOAD_ERROR,

            SCANNER_FMUPDATE_CANCELED,

            SCANNER_FMUPDATE_CALCELLING,

            SCANNER_FIRMWARE_RETRY,
            // Names the callers use; an alias is another spelling of a member above.
            ApplyingDefaults,
            BUSY,
            COMMUNICATION = 17,
            Connected = 19,
            ERROR = 21,
            ERROR_USER_ABORT_S,
            FirmwareLockdown,
            IN_PROGRESS = 25,
            LockCompleted,
            Lost,
            NONE,
            NotFound,
            PRE_COMMUNICATION,
            Resetting25Percent = 32,
            SavingDefaults = 34,
            SUCCESS,
            TIMEOUT,
            WAIT = 42,
            WARNING,
            Available = SCANNER_AVAILABLE,
            Disconnected = SCANNER_DISCONNECTED,
            Rebooting = SCANNER_REBOOTING,
            UploadComplete = SCANNER_UPLOAD_COMPLETE,
            Configuring = SCANNER_LOADING_CONFIG,
            Updating = SCANNER_UPDATE_FIRMWARE,
            Error = SCANNER_UPLOAD_ERROR,
            UploadSettingError = SCANNER_UPLOAD_ERROR,
            UploadSettingComplete = SCANNER_UPLOAD_COMPLETE,
            UpdatingFirmwareComplete = SCANNER_UPDATE_COMPLETE,
            FirmwareUpdateCancelled = SCANNER_FMUPDATE_CANCELED,
            CancelPending = SCANNER_FMUPDATE_CALCELLING,
            UploadingSettingWithError = SCANNER_FIRMWARE_RETRY,
            RebootingToActivateFirmware = SCANNER_REBOOTING,
            ResettingToDefaults = SCANNER_RESET_TO_DEFAULT,
        }

        /// <summary>
        /// DecodeDataGenerator.
        /// </summary>
        public enum StatDataTypes
        {
            /// <summary>
            /// ENUM is 0 and is the default.
            /// </summary>
            ENUM,
            WARNING,
            WARNING_INVERTED,
            COUNTER,
            COUNTER_EX,
            TIMER,
            TEXT,
            BYTE_ARRAY,
            DWORD_ARRAY,
            DATE,
            TIMER_MIN,
            TEMPERATURE,
            // Names the callers use; an alias is another spelling of a member above.
            BOOLEAN,
            FVERSION,
            PRTNUM,
            SCLK,
            UINT,
            ByteArray = BYTE_ARRAY,
            Counter = COUNTER,
            Counter_ex = COUNTER_EX,
            Date = DATE,
            DWordArray = DWORD_ARRAY,
            Enum = ENUM,
            Temperature = TEMPERATURE,
            Textual = TEXT,
            Timer = TIMER,
            TimerMin = TIMER_MIN,
            Warn = WARNING,
            Warn_Inverted = WARNING_INVERTED,
        }

        /// <summary>
        /// StatSlowestDecodeImage.
        /// </summary>
        public enum StatSlowestDecodeImageStates
        {
            /// <summary>
            /// NoImage is 0 and is the default.
            /// </summary>
            NoImage,
            PendingImage,
            ImageRetrived,
            ImageRetrievedFromFile,
            // Names the callers use; an alias is another spelling of a member above.
            AVAILABLE = ImageRetrived,
            COMPUTING = 5,
            CurrentImageDiff,
            ImageRetrievedSlowestDecode = ImageRetrived,
            LoadedFromFile = ImageRetrievedFromFile,
            LoadedImage = ImageRetrived,
            Unknown = NoImage,
            Unloaded = PendingImage,
            LabChecked = 12,
        }

        /// <summary>
        /// The image states StatScanner names as StatImages.
        /// </summary>
        public static class StatImages
        {
            public const StatSlowestDecodeImageStates LabChecked = StatSlowestDecodeImageStates.LabChecked;
        }

        /// <summary>
        /// StatisticActivityFactory.
        /// </summary>
        public enum StatHGActions
        {
            /// <summary>
            /// PRINT is 0 and is the default.
            /// </summary>
            PRINT,
            SAVE,
            SHOW,
            HELP,
            // Names the callers use; an alias is another spelling of a member above.
            GetSlowestImage = SHOW,
            PrintStat = PRINT,
            SaveImage = SAVE,
            SlowestImageInfo = HELP,
        }

        /// <summary>
        /// StatisticDefinitionFactory.
        /// </summary>
        public enum StatDefinitionTypes
        {
            /// <summary>
            /// BATT_STATS is 0 and is the default.
            /// </summary>
            BATT_STATS,
            TIME_AND_USAGE_STATS,
            LAST_SCANNED_BARCODE_STATS,
            COMM_DIAGNOSTICS_STATS,
            BAR_CODE_TIME_AND_COUNT
        }

        /// <summary>
        /// ConfigurationFileConvertor.
        /// </summary>
        public enum ConfigWizardMode
        {
            /// <summary>
            /// WIZARD_ON is 0, so an unassigned mode has the wizard on.
            /// </summary>
            WIZARD_ON,
            WIZARD_OFF,
            // Names the callers use; an alias is another spelling of a member above.
            EDIT,
            FULL,
            NAME_AND_NOTES_WIZARD,
            NOT_IN_WIZARD_MODE,
            WIZARD,
        }

        public enum ConfigurationBottomMenu
        {
            /// <summary>
            /// The members are numbered implicitly from 0, starting with CANCELWIZARD.
            /// </summary>
            CANCELWIZARD,
            BACKWIZARD,
            NEXTWIZARD,
            DONEWIZARD,
            CANCEL,
            DONE,
            // Names the callers use; an alias is another spelling of a member above.
            BACK,
            BACK_BUTTON,
            CANCEL_BUTTON,
            DONE_BUTTON,
            FORWARD,
            NEXT_BUTTON,
            NONWIZCANCEL_BUTTON,
            SAVE_CLOSE_AND_SEND,
            SAVE_CLOSE_WITHOUT_SEND,
            SAVE_WITHOUT_CLOSING,
            UPDATE_BUTTON,
        }

        public enum ConfigurationGenericActions
        {
            START_SUMMARY, 
            CONNECTIONS, 
            BARCODES, 
            PROGRAMMABLE_LABELS, 
            MODIFY_DATA,
            MODIFY_DATA_SIMPLE, 
            MODIFY_DATA_RULE, 
            MODIFY_DATA_PREFIX_SUFFIX, 
            MODIFY_DATA_PREFIX_SUFFIX_BASIC, 
            MODIFY_DATA_UDI_BASIC, 
            MODIFY_DATA_ADF_BASIC_NO_RULES,
            MODIFY_DATA_UDI, 
            MODIFY_DATA_GS1, 
            MODIFY_DATA_DIGITAL_LINK, 
            MODIFY_DATA_BBP, 
            MODIFY_DATA_MDF_RULE, 
            MODIFY_DATA_MDF_BASIC, 
            MODIFY_DATA_ADF_BASIC,
            MODIFY_DATA_DL_BASIC, 
            IMAGING, 
            NAMENOTES, 
            BLUETOOTH, 
            GENERAL, 
            LOADPRINT, 
            DL_PARSING, 
            DYNAMIC_CONTENT, 
            PRINTOPTIONS, 
            SEARCHOPTION,
            /// <summary>
            /// NONE is pinned to 99, so the real actions run from 0 to 27. A new action appended
            /// before NONE gets 28 without colliding with it.
            /// </summary>
            NONE = 99,
            // Names the callers use; an alias is another spelling of a member above.
            AddBasicNone,
            AddNewModifyDataRule,
            ADVANCED_SETTINGS,
            BackToSummary,
            BarCodeParameterView,
            BASIC,
            BTRadioCharacteristics,
            CABLE_BASIC,
            CableConn,
            CableGroup,
            CDT,
            ConfigChangeCables,
            ConfigChangeNames,
            ConfigImage,
            ConfigMisc,
            ConfigPrint,
            DataFormatting,
            DataReformatting,
            DecodeIDFormatting,
            DynamicInterfaceReset,
            EDIT,
            EditADFData,
            EditBloodBagMulticodeData,
            EditDigitalLinkData,
            EditDLMulticodeData,
            EditGS1MulticodeData,
            EditPrefSuffixData,
            EditScriptingCapabilities,
            EditUDIMulticodeData,
            EXIT,
            GD_Main_Page,
            GeneralLabelParameterReset,
            GeneralResetFactory,
            GeneralSettings_RF,
            GenSearchGroup,
            ImgSettings,
            InstallOptions,
            INVALID,
            LABEL,
            LargeTrigger,
            MDF,
            MDFPARSING,
            MDFTRANSMISSION,
            MODIFY_DATA_DL_PARSING,
            MODIFY_DATA_DL_TRANSMISSION,
            MODIFY_DATA_RULESET,
            MODIFY_DATA_RULESET_OPERATORS,
            MODIFY_DATA_UPC_EAN_SETTINGS,
            ModifyData_Display,
            NORMALDYNAMIC,
            ParameterPrinting_FastAndRapid,
            ResetAllRules,
            SEARCH_HELP_TEXT,
            SelectableLabel,
            SelectedAdvancedArea,
            SelectedConfiguration,
            SelectedPrefixSuffixArea,
            SelectedRuleMode,
            SelectedSimpleArea,
            Switches,
            Symbologies,
            Symbologies_Branding,
            SymbologiesBarCodeTypes,
            SymbologiesGroup,
            TriggerMode,
            Triggers,
            UDIConfig,
            UDIPARSING,
            UDIPARSING_DIGITALLINK,
            UDIPARSING_FIXEDLENGTH,
            UDIPARSING_TLV,
            UDITRANSMISSION,
            UPC_SYMBOLOGY,
            UtilitiesLabelAndScreen,
            Wireless,
            BarCodes = BARCODES,
            Connections = CONNECTIONS,
            DynamicContent = DYNAMIC_CONTENT,
            General = GENERAL,
            Imaging = IMAGING,
            LOAD_PRINT = LOADPRINT,
            LoadAndPrint = LOADPRINT,
            ModifyData = MODIFY_DATA,
            NAME_AND_NOTES = NAMENOTES,
            NameAndNotes = NAMENOTES,
            NameNotes = NAMENOTES,
            PRINT_OPTIONS = PRINTOPTIONS,
            PrintOptions = PRINTOPTIONS,
        }

        public enum NGParaUIType
        {
            TEXT,
            TICK,
            COMBO,
            RADIO,
            RADIOLIST,
            RANGE,
            LIST,
            /// <summary>
            /// data type is A
            /// </summary>
            LENGTH1,
            /// <summary>
            /// data type is A
            /// </summary>
            LENGTH2,
            SEPERATOR,
            /// <summary>
            /// DEFAULT is pinned to 99, away from the implicit values 0 to 10 of the other members.
            /// </summary>
            DEFAULT = 99
        }

        public enum ConfigDialogAction
        {
            /// <summary>
            /// SAVE is 0 and is the default dialog action.
            /// </summary>
            SAVE,
            SAVE_AND_ADD,

            UPDATE,

            UPDATE_AND_ADD,
            CANCEL,
            RESET,
            CLOSE,
            // Names the callers use; an alias is another spelling of a member above.
            Add,
            AddAndClose,
            AddAndNew,
            Edit,
            EditAndClose,
            MDCodeSelectCancel,
            MDCodeSelectSave,
            Ok,
            Remove,
            SaveAndClose,
            SaveAndReset,
            SaveEditedAndReset,
            SaveEditedClose,
            Unknown,
            UpdateAndNew,
            Cancel = CANCEL,
            Close = CLOSE,
            CLOSE_DIALOG = CLOSE,
            Save = SAVE,
            Update = UPDATE,
        }

        public enum ConfigurablePropertySettings
        {
            /// <summary>
            /// Enabled is 0 and is the default.
            /// </summary>
            Enabled,
            Disabled,
            // Names the callers use; an alias is another spelling of a member above.
            Hide,
            Show,
        }

        public enum ModifyDataMode
        {
            /// <summary>
            /// BASIC is 0 and is the default mode.
            /// </summary>
            BASIC,
            PREFIX_SUFFIX,
            ADF,
            ADF_ONLY,
            PREFIX_SUFFIX_ONLY,
            // Names the callers use; an alias is another spelling of a member above.
            AdvancedView,
            ErrorView,
            NGVanillaView,
            SimpleView,
            NGPrefixSuffix = PREFIX_SUFFIX,
            PrefixSuffix = PREFIX_SUFFIX,
        }

        public enum ModifyDataDoNotShowOverView
        {
            /// <summary>
            /// Adf is 0 and is the default.
            /// </summary>
            Adf,
            Mdf,
            Udi,
            Dlp,
            // Names the callers use; an alias is another spelling of a member above.
            DO_NOT_SHOW_ADF,
            DO_NOT_SHOW_MDF,
            DO_NOT_SHOW_UDI,
            ADF = Adf,
            MDF = Mdf,
            UDI = Udi,
        }

        /// <summary>
        /// Data formatting settings
        /// </summary>
        public enum DataFormattingSettings
        {
            /// <summary>
            /// DEFAULT is 0, so it matches the language default for this enum.
            /// </summary>
            DEFAULT,
            APPEND_TAB,
            APPEND_ENTER,
            COMPLEX_DATA,
            PREFIX_SUFFIX,
            PREFIX_SUFFIX_BASIC,
            ADF,
            ADF_BASIC,
            MDF_INTRO,
            MDF,
            MDF_BASIC,
            UDI,
            UDI_GS1,
            UDI_DIGITAL_LINK,
            UDI_BLOODBAG,
            UDI_BASIC,
            DL_PARSING,
            DL_BASIC,
            // Names the callers use; an alias is another spelling of a member above.
            Add_Enter,
            Add_Tab,
            Append_Criteria,
            B2C_MODE,
            BarcodeSubstitution,
            BCFullMatchTruncation_Format,
            BCPartialMatch_Format,
            BCPartialMatchTruncation_Format,
            Clone,
            Custom,
            DL2DB,
            DL3DB,
            DL_Custom,
            DLTRANSMISSION,
            EMPTY,
            MDF_Add_Enter,
            MDF_Add_Tab,
            MDF_Custom,
            MDFPARSING,
            MDFPARSING_RULESET,
            MDFTRANSMISSION,
            MDFUndecodable,
            None,
            NoRules,
            Prefix,
            PREFIX_SUFFIX_ADF,
            PrefixRegular,
            Regular,
            Regular_BB_Multicode,
            Regular_DigitalLink_Multicode,
            Regular_GS1_Multicode,
            Regular_UDI_BB_Multicode,
            Regular_UDI_Multicode,
            RegularBarcodeIsNotUri,
            RegularBarcodeIsUri,
            RULESET_SINGLE,
            ScriptingCapsWithoutPreSuffRule,
            ScriptingCapsWithoutUDIRule,
            ScriptingCapsWithPreSuffRuleAndUDIRule,
            STANDARD_DATA,
            StartFromFN1,
            StartFromFN1_IncTime,
            StartFromFN1_IncYear,
            StartFromFN2_IncTime,
            StartFromFN2_IncYear,
            Suffix,
            SuffixRegular,
            Truncate_AAccordingTo_Length,
            Truncate_AAccordingTo_Length_And_Append,
            UDI_Add_Enter,
            UDI_DEFAULT,
            UDIPARSING_AIMFIXED,
            UDIPARSING_AIMFIXEDLENGTH,
            UDIPARSING_AIMTLV,
            UDIUndecodable,
            Undecodable = UDIUndecodable,
            Unknown = 74,
            UPCEAN_ADF,
            ApendEnter = APPEND_ENTER,
            ApendTab = APPEND_TAB,
            AppendEnter = APPEND_ENTER,
            AppendTab = APPEND_TAB,
            Default = DEFAULT,
            DL_Parsing = DL_PARSING,
            DLPARSING = DL_PARSING,
            UDIPARSING_DIGITALLINK = UDI_DIGITAL_LINK,
            DisableDataFormatting = 76,
            EnableFollowingFormattingRules,
        }

        public enum ConfigurationCompatibilities
        {
            /// <summary>
            /// configuration item and plugin item are same
            /// </summary>
            FULLY_COMPATIBLE,
            /// <summary>
            /// item exists in both but values are not same
            /// </summary>
            PARTIAL_COMPATIBLE,
            /// <summary>
            /// INCOMPATIBLE is 2. FULLY_COMPATIBLE is 0 and is the default.
            /// </summary>
            INCOMPATIBLE,
            // Names the callers use; an alias is another spelling of a member above.
            AbsolutelyIncompatible,
            CompatibleButUpdateRecommended,
            WrongSeries,
            CONFIG_COMPATIBLE = FULLY_COMPATIBLE,
            Incompatible = INCOMPATIBLE,
            NotCompatible = INCOMPATIBLE,
            PartiallyCompatible = PARTIAL_COMPATIBLE,
            // What the configuration-load list (029 FindScannerMulti) leaves out.
            _DENY = INCOMPATIBLE,
        }

        public enum ConfigurationTypes
        {
            /// <summary>
            /// DEFAULT is 0 and is the language default.
            /// </summary>
            DEFAULT,
            CURRENT,
            CUSTOM,
            // Names the callers use; an alias is another spelling of a member above.
            File,
            KeepExisting,
            Scanner,
        }

        public enum BarcodeProgrammingDefaultTypes
        {
            /// <summary>
            /// NO_DEFAULT is 0 and is the language default.
            /// </summary>
            NO_DEFAULT,
            PRINT_FACTORY_DEFAULTS,
            PRINT_DEFAULTS,
            // Names the callers use; an alias is another spelling of a member above.
            Ask,
            Regular,
            ResetFactoryDefaults,
            RestoreDefaultsAfter,
            RestoreDefaultsBefore,
            SetDefaultParameters,
            SetDefaults,
        }

        public enum SetDefaultsTypes
        {
            CustomDefaults,
            FactoryDefaults,
            WriteCustomDefaults,
            // Names the callers use; an alias is another spelling of a member above.
            All,
            ResetBluetoothStatus,
        }

        public enum ADFLengthConditions
        {
            /// <summary>
            /// EQUAL is 0 and is the default condition.
            /// </summary>
            EQUAL,
            LESS_THAN,
            LESS_THAN_OR_EQUAL,
            MORE_THAN,
            MORE_THAN_OR_EQUAL,
            NOT_EQUAL
        }

        public enum ScannerContext
        {
            /// <summary>
            /// LOCAL_USB is 0 and is the default context.
            /// </summary>
            LOCAL_USB,
            LOCAL_RS232,
            NETWORK,
            // Names the callers use; an alias is another spelling of a member above.
            CONFIGURATION,
            LOCAL,
            NO_TRIGGER_MODE,
            Stats,
            Default,
            Local = LOCAL,
        }

        public enum ScannerCommunicationMode
        {
            /// <summary>
            /// DATA_USB_HID is 0 and is the default. DATA_USBOPOS is a separate member from
            /// DATA_USB_OPOS and has its own value.
            /// </summary>
            DATA_USB_HID,

            DATA_USB_OPOS,

            DATA_USB_SNAPI,

            IMAGE_USB_SNAPI,

            /// <summary>
            /// modification at the time of DE7338
            /// </summary>
            DATA_USBOPOS,
            // Names the callers use; an alias is another spelling of a member above.
            AutoImageSnapi,
            CONFIG,
            HID,
            IBMHID,
            KeyboardWedge,
            ManualSnapi,
            NONE,
            OPOS,
            RS232,
            SNAPI,
            SNAPIWITHIMAGDEMODE,
            SSI,
            USB_KBW,
            USB_Plugin,
            USBCOM,
            USBHID,
            UsbIbm,
            UsbOpos,
            USBOPOS,
            USBSNAPI,
            USBSNAPIImage,
            DataSnapi = DATA_USB_SNAPI,
            ImageSnapi = IMAGE_USB_SNAPI,
        }

        /// <summary>
        /// DE8483: feature object as enum declaration
        /// </summary>
        public enum ScannerFeatures
        {
            /// <summary>
            /// feature object for all snapi commads are supported
            /// </summary>
            SNAPI_ALL,
            /// <summary>
            /// feature object for specific snapi commads for firmware update which are only supported
            /// </summary>
            SNAPI_FW_BULK,
            /// <summary>
            /// feature object for specific snapi commads for data parcing which are only supported
            /// </summary>
            SNAPI_CONFIG,
            /// <summary>
            /// feature object for specific snapi commands for firmware update on HID
            /// </summary>
            SNAPI_FW_HID,
            // Names the callers use; an alias is another spelling of a member above.
            ConfigImport,
            PluginDownload,
            SeriesTwo,
            SnapiFirmwareDownload,
        }

        public enum ScannerObjectStates
        {
            /// <summary>
            /// NORMAL is 0 and is the default.
            /// </summary>
            NORMAL,
            /// <summary>
            /// normal state when file does not exists
            /// </summary>
            FILE_NOT_FOUND,
            /// <summary>
            /// normal state when file exist but is not valid
            /// </summary>
            VALIDATION_ERROR,
            /// <summary>
            /// error states when config file does not have plugin name mentioned
            /// </summary> 
            PLUG_IN_NOT_FOUND,
            /// <summary>
            /// normal state when file does exist form is not moving to configuration page
            /// </summary>
            CONFIG_READ_ERROR,
            /// <summary>
            /// normal state 
            /// </summary>
            CONFIG_READ_WITH_ERRORS,
            /// <summary>
            /// manage state when does not plugin parce adf element 
            /// </summary>
            CONFIG_READ_WITH_ADF_ERROR,
            /// <summary>
            /// manage state when does not plugin parce flexiscript element 
            /// </summary>
            CONFIG_READ_WITH_FLEXISCRIPT_ERROR,
            /// <summary>
            /// manage state when does not plugin parce synapse element 
            /// </summary>
            CONFIG_READ_WITH_SYNAPSE_ERROR,
            /// <summary>
            /// manage state when does not plugin parce adf+synapse elements 
            /// </summary>
            CONFIG_READ_WITH_ADF_SYNAPSE_ERROR,
            /// <summary>
            /// discontinued plugin
            /// </summary>
            CONFIG_OUTDATED,
            CONFIG_INCOMPATIBLE_WITH_APP_VERSION,
            /// <summary>
            /// UNKNOWN is last, so default(ScannerObjectStates) is NORMAL rather than UNKNOWN.
            /// </summary>
            UNKNOWN,
            // Names the callers use; an alias is another spelling of a member above.
            ADF_DeviceError,
            CommunicationError,
            ConfigVersionIncompatibleWithApplication,
            CorruptConfigFile,
            CorruptedFile,
            DecodeBufferError,
            DeviceError,
            EmptyConfigration,
            ERR_READING_STATS,
            ERR_SCANNER_PLUGIN,
            ERR_STATS_NOT_SKIPPORTED,
            Error,
            FileInvalid,
            FileNotModified,
            FlexiScriptsError,
            Incompatible,
            Invalid,
            InvalidConfiguration,
            InvalidFormat,
            InvalidLoaded,
            InvalidParameter,
            IoWriteRequired,
            NoPluginAvailable,
            NotSupported,
            NotSupportPlugin,
            NotSupportType,
            Refreshed,
            ScannerNotSupported,
            SMSFileCorrupted,
            SynapseDecodeFail,
            UntrustedConfigFile,
            ValidLoaded_ConfigurableParametersNotProvided,
            ValidLoaded_NonProgrammable,
            FileNotFound = FILE_NOT_FOUND,
            Normal = NORMAL,
            PluginNotFound = PLUG_IN_NOT_FOUND,
            BufferDecodingFailed = 61,
            CommunicationFailure,
            ConnectionLost,
            CorruptedXml,
            Expired,
            Fw6xx_OBSOLETE,
            InvalidXml,
            Obsolete,
            ScannerNotResponding,
            SetADFParameterCategoryFailed,
            SetFlexiScriptCategoryFailed,
            Success = NORMAL,
            SUCCESS = Success,
            NoError = Success,
            Ok = NORMAL,
            ValidLoaded = NORMAL,
            ConfigFileNotFound = FILE_NOT_FOUND,
            NonExistingFile = FILE_NOT_FOUND,
            NotAScannerConfigFile = InvalidFormat,
            PluginNotAvailable = PLUG_IN_NOT_FOUND,
            LoadedWithError_PluginNotFoundInPluginDatabase = PLUG_IN_NOT_FOUND,
            PluginDeactivated = CONFIG_OUTDATED,
            OutDatedConfigFile = CONFIG_OUTDATED,
            CommunicationErrorReadingData = CommunicationFailure,
            OutDated = CONFIG_OUTDATED,
            LoadedOutDated_WarnVersion = CONFIG_OUTDATED,
        }

        public enum PairingBarcodeRequestingType
        {
            /// <summary>
            /// START_LOAD_CONFIGURATION is 0 and is the default.
            /// </summary>
            START_LOAD_CONFIGURATION,

            FIRMWARE_UPDATE,

            WIZARD_LOAD_CONFIGURATION,

            CLONE_MODIFY_CONFIGURATION,

            MIGRATE_SETTINGS,
            // Names the callers use; an alias is another spelling of a member above.
            PAIRING_BARCODE_FOR_CONFIG_MANAGEMENT = START_LOAD_CONFIGURATION,
            PAIRING_BARCODE_FOR_FW_UPDATE = FIRMWARE_UPDATE,
            PAIRING_BARCODE_FOR_MIGRATE = MIGRATE_SETTINGS,
            PAIRING_BARCODE_FOR_MODIFY_CONNECTED = CLONE_MODIFY_CONFIGURATION,
            REQUEST_MIGRATION = MIGRATE_SETTINGS,
            PairingBarcode = START_LOAD_CONFIGURATION, // the configuration load's pairing request
        }

        /// <summary>
        /// BARCODE_REPORT is 0. Values are implicit, so keep insertions at the end if these are
        /// stored as integers.
        /// </summary>
        public enum ReportTypes
        {
            BARCODE_REPORT,

            SUMMERY_REPORT,

            MIGRATION_REPORT,

            STAGING_REPORT,

            SCANNER_LIST_REPORT,

            DATA_VIEW_REPORT,

            SINGLE_BARCODE_REPORT_USB_COMM,

            SINGLE_BARCODE_REPORT_RS232_COMM,

            SINGLE_BARCODE_REPORT_BLUETOOTH_HOST,

            SINGLE_BARCODE_REPORT_BLUETOOTH_CRADLE,

            SINGLE_BARCODE_REPORT_BLUETOOTH_SPP_MASTER,

            SINGLE_BARCODE_REPORT_BLUETOOTH_SPP_SLAVE,

            SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE,

            SINGLE_BARCODE_REPORT_FACTORY_DEFAULTS,

            SINGLE_BARCODE_REPORT_BLUETOOTH_TROUBLESHOOT,

            SINGLE_BARCODE_REPORT_REBOOT,

            SAMPLE_BARCODE_REPORT,

            ADF_TRAINING_REPORT,

            /// <summary>
            /// SM_BARCODE_REPORT_DEFNINE state change is broadcasted
            /// </summary>
            MODE_CHANGE_BARCODE_REPORT,

            /// <summary>
            /// SM_BARCODE_REPORT_DEFNINE state change is broadcasted - print barcode url
            /// </summary>
            MODE_CHANGE_BARCODE_REPORT_NONSNAPI,

            DL_PARSING_REPORT,

            UDI_PARSING_REPORT,

            SMS_REPORT,

            SMS_LOADING_INSTRUCTIONS_REPORT,

            SCANNER_LIST_REPORT_ONLINE,

            SCANNER_LIST_REPORT_OFFLINE,

            BIOPTIC_REPORT,

            BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST,

            STATISTICS_REPORT,

            SINGLE_BARCODE_REPORT_TRIGGER_BARCODE,

            SINGLE_BARCODE_REPORT_TRIGGER_BARCODE_MDF,
            // Names the callers use; an alias is another spelling of a member above.
            ACTIVITY_REPORT,
            ADFTRAINING,
            ADFTRAININGCAP,
            AllConfigurationOfGetAllConfigScanner = SUMMERY_REPORT,
            AllConfigurationOfScanner = SUMMERY_REPORT,
            AssetPairBarCode = 36,
            AustraliaPost = BIOPTIC_REPORT,
            Barcode = BARCODE_REPORT,
            BarcodeCustomLabel = 39,
            BarcodeItemLabel,
            BarcodeLabel,
            BarCodeOfCurrentScanner = BARCODE_REPORT,
            BarCodeOfCurrentScannerBT = BARCODE_REPORT,
            BarCodeOfCurrentScannerBTFrmTanglTo = BARCODE_REPORT,
            BarCodeOfCurrentScannerFrmTanglTo = BARCODE_REPORT,
            BarCodeOfScanner = BARCODE_REPORT,
            BATCH_REPORT = 47,
            BATTERYTRAINING,
            BiOptic = BIOPTIC_REPORT,
            BIOPTICPRINT = 50,
            BIOPTICTRAINING,
            Configuration = BARCODE_REPORT,
            ConfigurationOfCurrentScanner = SUMMERY_REPORT,
            ConfigurationOfCurrentScannerBT = SUMMERY_REPORT,
            ConfigurationOfScanner = SUMMERY_REPORT,
            ConfigurationOfScannerBT = SUMMERY_REPORT,
            CONTACTSCAN_RPT = 57,
            DefaultConfiguration,
            DiagnosisRulesReport,
            DiagnosisStatisticsRulesReport,
            eSummary,
            FAQTRAINING,
            FlashDriveChecklist,
            HID_PROFILE_MASTER = SINGLE_BARCODE_REPORT_BLUETOOTH_CRADLE,
            HID_PROFILE_SLAVE = SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE,
            IDT_ConfigurationOfCurrentScanner = 66,
            IDT_ConfigurationOfScanner,
            IDT_InputOfCurrentScanner,
            IDT_RuleOfCurrentScanner,
            InputOfCurrentScanner,
            InputOfCurrentScannerBT,
            INVENTORY_CSVIMP_STG = SCANNER_LIST_REPORT,
            INVENTORY_REPORT = 73,
            MAINTENANCE_REPORT,
            ManufacturalDefaultConfigurationOfScanner,
            ManufacturalDefaultConfigurationOfScannerBT,
            ModeChangeRebootScanner = SINGLE_BARCODE_REPORT_REBOOT,
            ModeChangeSppCradle = SINGLE_BARCODE_REPORT_RS232_COMM,
            ModeChangeUsb = SINGLE_BARCODE_REPORT_USB_COMM,
            NANO_REPORT = 80,
            OFFLINE_INVENTORY_REPORT,
            ONLINE_INVENTORY_REPORT,
            OPERATINGBARCODE,
            Other,
            PAIR_TROUBLESHOOT_BARCODE,
            PAIRING,
            PairingBarcodeHidpSlave = SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE,
            PairingBarcodeHost = 88,
            PairingBarcodeSppCradle = SINGLE_BARCODE_REPORT_BLUETOOTH_CRADLE,
            PairingBarcodeSppMaster = 90,
            PairingBarcodeSppSlave,
            PrintReportOfConfigFile,
            PrintReportOfOpenConfigFileWithUpdates,
            PrintReportStaticHelpContent,
            PrintStatisticsReportAsLockNote,
            PROGRAM_BARCODES = BARCODE_REPORT,
            QA_REPORT = 97,
            REBOOT_BARCODE = SINGLE_BARCODE_REPORT_REBOOT,
            REPORTER_USB_COMM_SETTINGS = SINGLE_BARCODE_REPORT_USB_COMM,
            RuleOfCurrentScanner = 100,
            RuleOfCurrentScannerBT,
            SELECTION_BARCODE_REPORT,
            SetDefaults,
            SINGLEBARCODE_REPORT,
            SMS_INSTRUCTIONS,
            SPCI = SINGLE_BARCODE_REPORT_RS232_COMM,
            StagingData = STAGING_REPORT,
            StagingDataScannerList = SCANNER_LIST_REPORT,
            StagingDataScannerListOffline = SCANNER_LIST_REPORT_OFFLINE,
            StagingDataScannerListOnline = SCANNER_LIST_REPORT_ONLINE,
            StagingOfflineScannerListReport = SCANNER_LIST_REPORT_OFFLINE,
            StagingScannerListReport = SCANNER_LIST_REPORT_ONLINE,
            StatisticsOfScanner = STATISTICS_REPORT,
            SubScan = 114,
            SubScanLabel,
            Summary_Parameters_Settings,
            SYNC_REPORT,
            TEST_REPORT = STATISTICS_REPORT,
            TestLabel = 119,
            TRAINING_CARD,
            TRAINING_REPORT,
            TRIGGER_BAR,
            TRIGGER_SELECTION_BAR,
            TriggerBarcodeCBA = SINGLE_BARCODE_REPORT_TRIGGER_BARCODE,
            TriggerBarcodeMDF = SINGLE_BARCODE_REPORT_TRIGGER_BARCODE_MDF,
            UDI = UDI_PARSING_REPORT,
            UDI_MR_DOC = UDI_PARSING_REPORT,
            DATAVIEW_REPORT = DATA_VIEW_REPORT,
            PrintStatisticsReport = STATISTICS_REPORT,
            StatisticsReport = STATISTICS_REPORT,
            SUMMARY_REPORT = SUMMERY_REPORT,
            MIGRATION = MIGRATION_REPORT,
            Migration = MIGRATION_REPORT,
            STAGING = STAGING_REPORT,
            DATA_VIEW = DATA_VIEW_REPORT,
            DataView = DATA_VIEW_REPORT,
            DLParsing = DL_PARSING_REPORT,
            SMS = SMS_REPORT,
            Statistics = STATISTICS_REPORT,
            Summary = eSummary,
        }

        /// <summary>
        /// CONFIGURATION is 0. NEUTRAL is last and is not the default.
        /// </summary>
        public enum FindScannerMode
        {
            CONFIGURATION,
            FIRMWARE,
            NEUTRAL,
            // Names the callers use; an alias is another spelling of a member above.
            ConfigurationFlow,
            DISPLAY_LIST,
            FIND_SCANNER_FW_UPDATE,
            FIND_SCANNER_MODIFY_CONNECTED,
            FIND_SCANNER_MULTIPLE,
            FindAll,
            LOAD,
            LOAD_SCANNER,
            PrintFromScanner,
            READ_SETTINGS,
            CONFIG = CONFIGURATION,
            FindConfiguration = CONFIGURATION,
            FindFirmware = FIRMWARE,
            SearchByAll = 13,
            SearchByDSL,
        }

        public enum FindScannerAction
        {
            /// <summary>
            /// FIND_SCANNER_CANCEL is 0 and is the default action.
            /// </summary>
            FIND_SCANNER_CANCEL,
            FIND_SCANNER_CONFIGURATION_SINGLE,
            FIND_SCANNER_FIRMWARE_SINGLE,
            FIND_SCANNER_CONFIGURATION_MULTI,
            FIND_SCANNER_FIRMWARE_MULTI,
            FIND_SCANNER_UPLOAD_CONFIGURATION,
            FIND_SCANNER_UPDATE_FIRMWARE,
            FIND_SCANNER_DSL_UPDATE_FIRMWARE,
            FIND_SCANNER_TROUBLESHOOTER,
            FIND_SCANNER_CANCEL_AND_GO_TO_DSL,
            FIND_SCANNER_PRINT_USB_BARCODE,
            FIND_SCANNER_PRINT_URS232_BARCODE,
            // Names the callers use; an alias is another spelling of a member above.
            BackToDialodForDat,
            Cancel = FIND_SCANNER_CANCEL,
            FIND_SCANNER_GOTO_LIST = FIND_SCANNER_CONFIGURATION_MULTI,
            FIND_SCANNER_LOAD_RSM = FIND_SCANNER_CONFIGURATION_SINGLE,
            FIND_SCANNER_SHOW_DSL_SCREEN = FIND_SCANNER_CANCEL_AND_GO_TO_DSL,
            GoToDSLMode = FIND_SCANNER_CANCEL_AND_GO_TO_DSL,
            MultipleScannersFound = FIND_SCANNER_CONFIGURATION_MULTI,
            OnClose = FIND_SCANNER_CANCEL,
            OneScannerFound = FIND_SCANNER_CONFIGURATION_SINGLE,
            PullReportMultipleScannerFound = 21,
            ShowFirmwareNewVersion,
        }

        /// <summary>
        /// Outcome of a Bluetooth scanner search
        /// </summary>
        public enum BTScannerSearch
        {
            /// <summary>
            /// NO_SCANNER_FOUND is 0, so an unset search result reads as "no scanner found".
            /// </summary>
            NO_SCANNER_FOUND,
            UPDATE_FIRMWARE_OR_CONFIGURE,
            FW_DOWNLOAD_NOT_SUPPORTED,
            NO_PLUGIN_AVAILABLE,
            // Names the callers use; an alias is another spelling of a member above.
            BT_SCANNER_FOUND,
            BT_SCANNER_NO_PLUGIN,
            BT_SCANNER_NO_SUPPORT,
            BT_SCANNER_TIMEOUT,
            NoConfiguration,
            PluginAvailable,
            NoPluginAvailable = NO_PLUGIN_AVAILABLE,
        }

        /// <summary>
        /// Errors raised by scanner jobs
        /// </summary>
        public enum DSLScannerJobErrorTypes
        {
            /// <summary>
            /// NO_ERROR is the last member, not 0. The default value of this enum is therefore
            /// CONFIG_LOAD_NOT_A_CONFIG_FILE_ERROR, and the absence of an error must be set
            /// explicitly.
            /// </summary>
            CONFIG_LOAD_NOT_A_CONFIG_FILE_ERROR,
            CONFIG_LOAD_FILE_NOT_FOUND_ERROR,
            CONFIG_LOAD_INCOMPATIBLE_SCANNERS_SELECTED_ERROR,
            CONFIG_LOAD_MDF_LOAD_ERROR,
            CONFIG_LOAD_ADF_LOAD_ERROR,
            CONFIG_LOAD_BT_SCANNER_SELECTED_MULTI_PAIRED_IDENTICAL_CONFIRMATION,
            CONFIG_LOAD_BT_SCANNER_SELECTED_MULTI_PAIRED_DIFFERENT_ERROR,
            CONFIG_LOAD_BT_CRADLE_SELECTED_NO_PAIRED_SCANNER_ERROR,
            CONFIG_LOAD_BT_CRADLE_SELECTED_MULTI_PAIRED_DIFFERENT_ERROR,
            CONFIG_READ_BT_CRADLE_SELECTED_MULTI_PAIRED_ERROR,
            CONFIG_READ_BT_CRADLE_SELECTED_NO_PAIRED_SCANNER_ERROR,
            CONFIG_READ_BT_SCANNER_SELECTED_MULTI_PAIRED_DIFFERENT_ERROR,
            CONFIG_READ_BT_CRADLE_SELECTED_MULTI_PAIRED_DIFFERENT_ERROR,
            CONFIG_READ_ERROR,
            CONFIG_READ_NO_PLUG_IN,
            CONFIG_READ_NO_PLUG_IN_BUT_LATEST_EXISTS,
            FW_DOWNLOAD_BT_SCANNER_SELECTED_ERROR,
            FW_DOWNLOAD_BT_MULTIPOINT_SELECTED_ERROR,
            FW_DOWNLOAD_BT_NO_PAIRED_SCANNER_ERROR,
            FW_DOWNLOAD_NO_PLUG_IN_FOUND_ERROR,
            FW_DOWNLOAD_INCOMPATIBLE_SCANNERS_SELECTED_ERROR,
            FW_DOWNLOAD_NOT_SUPPORTED_ERROR,
            SCANNER_IS_BUSY,
            UNKNOWN_ERROR,
            NOTHING_TO_DO,
            DSL_EXCLUSIVITY_WARNING,
            CONFIG_OUTDATED,
            CONFIG_INCOMPATIBLE_WITH_APP_VERSION,
            /// <summary>
            /// Keep this member last, or any member appended after it will change the count of
            /// error values that come before it.
            /// </summary>
            NO_ERROR,
            // Names the callers use; an alias is another spelling of a member above.
            ConnectionLost,
            CradleHavingBothIncompatibleConfig,
            DifferentCradleScanner,
            EmptyConfig,
            ERROR_BT_DATA_TRANSFER_NON_PERITEM,
            ERROR_BT_ONLY_10X_ONLY_POINT_INSTEAD,
            ERROR_NO_PLUGIN_AVAILABLE,
            ERROR_OTHER_PLUGIN_AVAILABILITY,
            ERROR_PREPARE_CASCADED_TREE,
            ERROR_RSM_SCANNERS_NOT_RELATED,
            ERROR_UPDATED_WORK_PACKAGE_REQUIRED,
            HotSwap,
            IncompatibleADF,
            IncompatibleConfig,
            IncompatibleMDF,
            InternalError,
            InvalidConfigfile,
            InvalidScannerImage,
            IOError,
            JOB_TYPE_IS_FW_DOWNLOAD,
            LatestPlugInAvailable,
            MasterSlave,
            MultipleDifferentScanners,
            MultipleScannersZeroSelected,
            NoScannerExists,
            NoScannerInCradle,
            SelectedScannerInCradleMissing,
            SelectedScannerLock,
            UnsupportedType,
            ScannerBusy = SCANNER_IS_BUSY,
            Success = NO_ERROR,
        }

        public enum BluetoothStates
        {
            /// <summary>
            /// default, USB cable host
            /// </summary>
            USB_CABLE_HOST_MODE,
            /// <summary>
            /// BT cable scanner, BT Cradle Scanner
            /// </summary>
            CRADLESCANNER_HOST_SCANNER,
            /// <summary>
            /// BT cable cradle, BT cradle cradle
            /// </summary>
            CRADLESCANNER_HOST_CRADLE,
            /// <summary>
            /// BT host
            /// </summary>
            DIRECT_BLUETOOTH_HOST_MODE,
            /// <summary>
            /// BT scanner, USBT
            /// </summary>
            BLUETOOTH_SCANNER_USBT_HOST_MODE = 5,
            // Names the callers use; an alias is another spelling of a member above.
            // BluetoothState 1 carries the cascaded children, 2 is the child (see DSLManager).
            DSLChildConnected = CRADLESCANNER_HOST_CRADLE,
            DSLParentConnected = CRADLESCANNER_HOST_SCANNER,
            BT_DETECTED_SCANNER = 8,
            WLAN_BUNDLE,
        }

        public enum ScannerPluginStatuses
        {
            /// <summary>
            /// NORMAL is 0 and is the default.
            /// </summary>
            NORMAL,
            BLUETOOTH_CRADLE_NOT_FOUND,
            // Names the callers use; an alias is another spelling of a member above.
            SCANNER_PLUGIN_BLUETOOTH_INACTIVE,
            STATUS_X_DECLARE20_SUPPORT_CONFIRMED,
            NotInstalled,
        }

        public enum FileTypes
        {
            CONFIG,
            ADF_LIBRARY,
            ADF,
            PLUGIN,
            SMS,
            STATISTICS,
            STAGING_CONFIG,
            STAGING_PACKAGE,
            /// <summary>
            /// UNKNOWN is last, so it is not the default. default(FileTypes) is CONFIG.
            /// </summary>
            UNKNOWN,
            // Names the callers use; an alias is another spelling of a member above.
            CFG_FILE,
            CONFIG_FILE,
            Flexi_Configuration,
            GSF_TAB_FILE,
            RECENT_CONFIG,
            Scanner_Batch,
            ScannerConfigurationType,
            Script,
            VSF,
            Unknown = UNKNOWN,
            Configuration = CONFIG,
            SMSPackage = SMS,
            RECENT_SMS = SMS,
            Package = STAGING_PACKAGE,
            SFD = STAGING_PACKAGE,
            RECENT_STAGING_PACKAGE = STAGING_PACKAGE,
            ScannerConfig = CONFIG_FILE,
            ScannerPlugin = PLUGIN,
            NotValid = GSF_TAB_FILE,
            ADFLib = ADF_LIBRARY,
            ONEDSYNTAXLIBRARY = ADF,
            DLSSYNTAXLIBRARY = ADF_LIBRARY,
            ScannerStaticConfigurationType = STAGING_CONFIG,
            Config = STAGING_CONFIG,
            UnSaved = UNKNOWN,
            ConfigurationFile = STAGING_CONFIG,
            RECENT_STAT = STATISTICS,
            ScannerStation = STATISTICS,
            StaticConfiguration = STATISTICS,
            FormTemplate = STAGING_CONFIG,
        }

        public enum ScannerPairedState
        {
            /// <summary>
            /// Normal is 0 and is the default.
            /// </summary>
            Normal,
            Cradle,
            CradleScanner,
            BluetoothScanner
        }

        public enum FirmwareDownloadCapabilities
        {
            /// <summary>
            /// AUTO is 0 and is the default.
            /// </summary>
            AUTO,
            NO_FIRMWARE,
            DRIVER_NOT_SUPPORTED,
            SAFE_DOWNLOAD,
            UNSAFE_DOWNLOAD,
            // Names the callers use; an alias is another spelling of a member above.
            // Each caller tests a pair of names for "the version's firmware can be downloaded": the two download capabilities.
            Application = SAFE_DOWNLOAD,
            ApplicationAndSDK = UNSAFE_DOWNLOAD,
            CorporateDownload = SAFE_DOWNLOAD,
            StandAlone = UNSAFE_DOWNLOAD,
            ROYALTY_FREE = SAFE_DOWNLOAD,
            ROYALTY_REQUIRED = UNSAFE_DOWNLOAD,
            // The configuration list also takes scanners whose firmware can't be downloaded.
            NotSupported = NO_FIRMWARE,
        }

        public enum DataViewState
        {
            /// <summary>
            /// SCANNER_LIST is 0 and is the default.
            /// </summary>
            SCANNER_LIST,
            VIEW_TEXT,
            VIEW_IMAGE,
            /// <summary>
            /// for didplaying image properties as we are sending it as an action too
            /// </summary>
            VIEW_IMAGE_SETTINGS,
            SCANNER_MODE,
            // Names the callers use; an alias is another spelling of a member above.
            Content,
            DataView,
            ImageLogPage,
            ImageMode,
            ImageSettingsPage,
            ModeSelectionPage,
            Normal,
            Out,
            ScanLogPage,
            Settings,
            TextMode,
            Unknown,
            ImageSettings = VIEW_IMAGE_SETTINGS,
            ImageView = VIEW_IMAGE,
        }

        /// <summary>
        /// Content of a data view report
        /// </summary>
        public enum DataViewReportTypes
        {
            /// <summary>
            /// IMAGE is 0 and is the default.
            /// </summary>
            IMAGE,
            DATA,
            IMAGE_DATA,
            // Names the callers use; an alias is another spelling of a member above.
            Barcode,
            IMAGES_ONLY,
            SCANS_ONLY,
            Image = IMAGE,
        }

        public enum AdfCriteriaGroups
        {
            /// <summary>
            /// Every member has an explicit value, so reordering members does not renumber them.
            /// BarcodeType is 0 and the groups after it step by 100 from 200 to 800, with no member
            /// at 100.
            /// </summary>
            BarcodeType = 0,

            /// <summary>
            /// Any new group placed between two existing ones must get its own explicit number,
            /// because an implicit one would be the previous value plus one and could collide with
            /// a neighbouring range.
            /// </summary>
            BarcodeLengthGroup = 200,
            HostModeGroup = 300,
            StringToMatchGroup = 400,
            CharacterSetGroup = 500,
            BarcodeTriggerGroup = 600,
            RuleSetGroup = 700,
            BooleanOperatorsGroup = 800,
            // Names the callers use; an alias is another spelling of a member above.
            ThresholdRules = BarcodeLengthGroup,
            CustomRuleSets = RuleSetGroup
        }

        /// <summary>
        /// Describes the the settings available in the ADF Advanced settings dialog
        /// </summary>
        public enum AdfAdvancedSettingsGroups
        {
            /// <summary>
            /// The three settings are numbered 100, 200 and 300. An inserted member without an
            /// explicit value would take the previous value plus one, for example 101.
            /// </summary>
            FailureRecovery = 100, 
            RuleLength = 200,
            CustomCharacterSet = 300
        }

        public enum AdfRuleLengthOptions
        {
            /// <summary>
            /// Only 3 and 4 are named. A cast from any other integer still compiles and gives an
            /// unnamed value, so a switch over this enum needs a default branch.
            /// </summary>
            WordLength = 3, 
            ByteLength = 4
        }

        public enum AdfExitRuleOptions
        {
            /// <summary>
            /// The values 0, 1 and 2 are fixed explicitly, so member order can change without
            /// changing them. 0 is ExitRuleOnActionFailure, which is also what
            /// default(AdfExitRuleOptions) returns.
            /// </summary>
            ExitRuleOnActionFailure = 0,
            IgnoreActionFailure = 1,
            ContinueWithPartialAction = 2
        }

        public enum InCardRuleActions
        {
            /// <summary>
            /// Adds a [new] Rule to the library
            /// </summary>
            ADD_TO_LIBRARY,
            /// <summary>
            /// Permanent delete rule from library
            /// </summary>
            REMOVE, 
            /// <summary>
            /// Move rule Up
            /// </summary>
            CARD_ORDER_LEFT, 
            /// <summary>
            /// Move rule down
            /// </summary>
            CARD_ORDER_RIGHT,
            // Names the callers use; an alias is another spelling of a member above.
            CloseRule,
            Delete,
            DeleteRule,
            RemoveRule,
            MoveRuleToLeft = CARD_ORDER_LEFT,
            MoveRuleToRight = CARD_ORDER_RIGHT,
            OrderLeft = CARD_ORDER_LEFT,
            OrderRight = CARD_ORDER_RIGHT,
        }

        public enum LS2208ScannerTypes
        {
            /// <summary>
            /// TAHOE is 0 and is the default.
            /// </summary>
            TAHOE,
            ARCADIA,
            // Names the callers use; an alias is another spelling of a member above.
            CSProgramming,
            Default,
            Multicable,
            RangeExtended,
            Standard,
            Zebra_Scanner_LS2208_TYPE0,
            Zebra_Scanner_LS2208_TYPE1,
        }

        public enum PreferredSymbolActions
        {
            /// <summary>
            /// change inside codetype
            /// </summary>
            EDIT_CLICKED,

            /// <summary>
            /// change inside criteria
            /// </summary>
            CRITERIA_EDIT_CLICKED,

            /// <summary>
            /// prioritization selected dropdown onchange action
            /// </summary>
            PRIORITIME_HELP_CLICKED,

            /// <summary>
            /// prioritization respective value set onchange
            /// </summary>
            PRIORITIME_VALUE_UPDATED,

            /// <summary>
            /// multicode override onchange action
            /// </summary>
            MULTICODE_OVERRIDE_HELP_CLICKED,

            /// <summary>
            /// multicode override respective value set onchange
            /// </summary>
            MULTICODE_OVERRIDE_VALUE_SET,

            /// <summary>
            /// preferredset onchange action
            /// </summary>
            PS_SET_HELP_CLICKED,

            /// <summary>
            /// preferredset respective value set onchange
            /// </summary>
            PS_SET_VALUE_SET,

            /// <summary>
            /// preferredset backend update respective value set on save button
            /// </summary>
            PS_BACKEND_UPDATE,
            // Names the callers use; an alias is another spelling of a member above.
            CODETYPE_EDIT_LINK,
            CRITERIA,
            IMG_PRIORITIZATION_HELP,
            MULTICODE_OVERRIDE,
            ONLY_IF_CONTAINING_PS,
            OVERRIDE_MULTICODE_RULES,
            OVERRIDE_PREFERREDSYMBOL_DIALOG,
            PREF_SY_AS_DEFAULT,
            PRIORITIZATION,
            PRIORITIZATION_TIME,
            PS_INFO,
            PS_TIMING_CHANGED,
            PSD_WHAT_IS_THIS,
            SINGLE_CODE_TYPE,
            TABBED_VIEW,
            WHAT_IS_THIS,
        }

        /// <summary>
        /// values on which slowestdecodeimage file has different behaviours
        /// </summary>
        public enum SlowestDecodeImageConfigFileAction
        {
            /// <summary>
            /// change inside codetype
            /// </summary>
            EDIT_CLICKED,
            // Names the callers use; an alias is another spelling of a member above.
            CONFIGURE_CODETYPES,
            SET_CODETYPE,
        }

        public enum DriverStates
        {
            /// <summary>
            /// UNSUPPORTED_OLD is 0, so an unassigned driver state reads as unsupported, not as
            /// NOT_FOUND.
            /// </summary>
            UNSUPPORTED_OLD,
            UNSUPPORTED_NEW,
            SUPPORTED,
            NOT_FOUND,
            // Names the callers use; an alias is another spelling of a member above.
            Error,
            NeedUpdate,
            Newer,
            Ready,
            // What checkDriverVersions returns, under the names Init switches on.
            DriversNotFound = Error,
            DriversOutDated = NeedUpdate,
            DriversOutdatedMyAssignedNewer = Newer,
        }

        public enum ScannerPluginFileTypes
        {
            /// <summary>
            /// SCANNER_DEFINITION is 0 and is the default.
            /// </summary>
            SCANNER_DEFINITION,

            DEFAULT_CONFIGURATION,

            RELEASE_NOTES,

            IMAGE,

            FIRMWARE,

            /// <summary>
            /// for stagind deployment and sms package
            /// </summary>
            METADATA,

            SCANNER_PLUGIN,
            // Names the callers use; an alias is another spelling of a member above.
            FIRMWAREFILE = FIRMWARE,
            FirmwareFile = FIRMWARE,
            METAFILE = METADATA,
            RELEASENOTES = RELEASE_NOTES,
            SCANNERDEFITION = SCANNER_DEFINITION,
            SCANNERIMAGE = IMAGE,
            SCANNERPLUGIN = SCANNER_PLUGIN,
            ApiDependant = SCANNER_PLUGIN,
            DAT = FIRMWARE,
            PLG = SCANNER_PLUGIN,
            QcDiagnostics = FIRMWARE,
        }

        /// <summary>
        /// Metadata fields
        /// </summary>
        public enum MetadataType
        {
            Copyright,
            Description,
            Title,
            Version
        }

        /// <summary>
        /// this enum tells which software was used to edit or save a config
        /// </summary>
        public enum EConfigurationProtocols
        {
            /// <summary>
            /// USB_IBM_OPOS is 0, so an unassigned protocol is not GENERIC.
            /// </summary>
            USB_IBM_OPOS, 
            USB_SNAPI, 
            RS232_SSI, 
            RS232_SPCI, 
            GENERIC,
            // Names the callers use; an alias is another spelling of a member above.
            eHost_RS232,
            eHost_USB,
            EIA232,
            SSI,
            TempFile,
        }

        /// <summary>
        /// for consistancy in some grid
        /// </summary>
        public enum DLFieldTypes
        {
            /// <summary>
            /// date and gender fields order can be changed by dragdrop
            /// </summary>
            DATA_FIELD,
            /// <summary>
            /// defines a barcode which should be seperated in printed labels of dl configuration
            /// </summary>
            SEPERATOR_FIELD,
            PROGRAMMING_FIELD,
            // Names the callers use; an alias is another spelling of a member above.
            Data,
            Seperator,
            Setting,
            source_Date,
        }

        public enum IncompatibleMDFInfo
        {
            /// <summary>
            /// MATCHED_PLUGIN is 0 and is the default.
            /// </summary>
            MATCHED_PLUGIN,
            SCANNER_MODEL,
            CONFIG_NAME,
            CONFIG_MDF_UI,
            CONFIG_MDF_ENGINE,
            CONFIG_MDF_CODE,
            REQUIRED_PLUGIN,
            SCANNER_FIRMWARE,
            CONFIG_FIRMWARE,
            // Names the callers use; an alias is another spelling of a member above.
            DMFCode,
            DMFEngine,
            DMFUI,
            FileName,
            FilterConfigFile,
            Firmware,
            FIRMWARE_VERSION,
            INCOMP_MIN_FW_VERSION,
            InCompatibleFirmware,
            MinMDFFirmwareVersion,
            MinReqFirmwareVersionForPrinter,
            ModelName,
            MulticodeCode,
            MulticodeVersion,
            MulticondeEngine,
            OlderPlugin,
            PluginFW,
            PluginName,
            PlugName,
            ScannerFW,
            RequirePlugin = REQUIRED_PLUGIN,
            ScannerModel = SCANNER_MODEL,
            model = 29,
            newMDFFirmware,
            softwareName,
        }

        public enum IncompatibleAdfInfo
        {
            /// <summary>
            /// MATCHED_PLUGIN is 0 and is the default.
            /// </summary>
            MATCHED_PLUGIN,
            SCANNER_MODEL,
            CONFIG_NAME,
            REQUIRED_PLUGIN,
            SCANNER_FIRMWARE,
            CONFIG_FIRMWARE,
            // Names the callers use; an alias is another spelling of a member above.
            Firmware,
            Model,
            softwareName,
        }

        public enum OpenFileAs
        {
            /// <summary>
            /// VIEW_AS_TXT is 0 and is the default.
            /// </summary>
            VIEW_AS_TXT, 
            EXPORT_AS_TXT,
            EXPORT_AS_CSV,
            // Names the callers use; an alias is another spelling of a member above.
            AS_BROWSER_REPORT,
            AS_EXCEL_REPORT,
            AS_TEXT_REPORT,
            CSVString = AS_EXCEL_REPORT,
            ReportString = AS_BROWSER_REPORT,
            SegString = AS_TEXT_REPORT,
        }

        public enum FieldAction
        {
            /// <summary>
            /// None is 0 and is the default.
            /// </summary>
            None, 
            Add, 
            Remove, 
            Move
        }

        public enum CodeLengthType
        {
            /// <summary>
            /// ANY is 0 and is the default.
            /// </summary>
            ANY, 
            LENGTH
        }

        public enum CodeListType
        {
            /// <summary>
            /// PREFIX is 0 and is the default.
            /// </summary>
            PREFIX, 
            SUFFIX1, 
            SUFFIX2,
            // Names the callers use; an alias is another spelling of a member above.
            DATA_BOX,
            DATA_PREFIX,
            DATA_SUFFIX,
            Prefix = PREFIX,
            Suffix1 = SUFFIX1,
            Suffix2 = SUFFIX2,
        }

        /// <summary>
        /// display message on web install complete form screen
        /// </summary>
        public enum CompatiblePluginVersionStates
        {
            /// <summary>
            /// 0 version found on desktop
            /// </summary>
            NOT_FOUND,
            /// <summary>
            /// compatible, newer version 
            /// </summary>
            NEW_COMPATIBLE,
            /// <summary>
            /// incompatible, newer version
            /// </summary>
            NEW_INCOMPATIBLE,
            /// <summary>
            /// compatible, old version
            /// </summary>
            OLD_COMPATIBLE,
            /// <summary>
            /// incompatible, old version
            /// </summary>
            OLD_INCOMPATIBLE, 
            /// <summary>
            /// if previous compatibility is both then this state
            /// </summary>
            INCOMPATIBLE,
            SAME,
            // Names the callers use; an alias is another spelling of a member above.
            PluginModelNotSupported,
            PrimaryConnectedScannerIsNewer,
            PrimaryConnectedScannerIsOlder,
            SecondaryConnectedScannerIsNewer,
            SecondaryConnectedScannerIsOlder,
        }

        public enum UDIFieldCategories
        {
            /// <summary>
            /// DATA_FIELD is 0 and is the default.
            /// </summary>
            DATA_FIELD,
            SEPERATOR_FIELD,
            CUSTOMIZABLE_FIELD,
            // Names the callers use; an alias is another spelling of a member above.
            AutoId,
            Regular,
            RuleMatchField,
            DataField = DATA_FIELD,
        }

        public enum UDIFieldType
        {
            /// <summary>
            /// CUSTOM, DATE and GRAI are 0, 1 and 2, and PAUSE is 3. DELIMITER is pinned to 6, so 4
            /// and 5 have no name.
            /// </summary>
            CUSTOM,
            DATE,
            GRAI,
            /// <summary>
            /// for all field types
            /// </summary>
            PAUSE,
            /// <summary>
            /// for all field types
            /// </summary>
            DELIMITER = 6,
            /// <summary>
            /// Numbering continues from DELIMITER: IFMISSING is 7, SENDALL_DELIMITER is 8 and
            /// SENDALL_DELIMITER_GS1DL is 9.
            /// </summary>
            IFMISSING,
            SENDALL_DELIMITER,
            SENDALL_DELIMITER_GS1DL,
            // Names the callers use; an alias is another spelling of a member above.
            All,
            DataField,
            DateField,
            DateLot,
            ExpirationDate,
            GRAIField,
            GS1DlField,
            IfMissingLink,
            NewDateAndSerial,
            Pad,
            SendAllField,
            Date = DATE,
            Delimiter = DELIMITER,
            Grai = GRAI,
            Pause = PAUSE,
        }

        public enum NGScannerParaTypes
        {
            /// <summary>
            /// CABLE is 0 and is the default.
            /// </summary>
            CABLE,
            BARCODE,
            ADF,
            DL,
            IMAGE,
            DYNAMIC,
            GENERAL,
            PRINTOPTIONS,
            MDF,
            SEARCHOPTION,
            UDI,
            // Names the callers use; an alias is another spelling of a member above.
            Notes_View,
        }

        public enum NGParaPermission
        {
            /// <summary>
            /// UNKNOWN is 0, so an unassigned permission is neither read-only nor read-write.
            /// </summary>
            UNKNOWN,
            READ_ONLY,
            READ_WRITE
        }

        public enum NGScannerParaGroupSections
        {
            /// <summary>
            /// MANDATORY is 0 and is the default.
            /// </summary>
            MANDATORY,
            OPTIIONAL,
            HIDDEN
        }

        public enum NGPluginTypes
        {
            /// <summary>
            /// CUSTOM is 0 and is the default. NONE and UNKNOWN are separate members with their own
            /// values.
            /// </summary>
            CUSTOM,
            STANDARD,
            UNKNOWN,
            BETA,
            X_CUSTOM_BETA,
            NONE,
            // Names the callers use. No aliases: the first letter of the name tags plug-in names.
            Beta,
            Certified,
            Custom,
            Customer,
            DeleteOnly,
            Deprecated,
            Disable,
            Enable,
            ExactMatching,
            Firmware,
            Hardware,
            InstallDelete,
            InstallOnly,
            NG_PLUGIN_WIFI,
            NGBETA,
            NGCUSTOM,
            NGCUSTOMBETA,
            NGNONE,
            NGNone,
            NGPlugIn,
            NGPlugInProxy,
            NGSTANDARD,
            NGStatic,
            NGUNKNOWN,
            NGUSB,
            OPOS,
            Other,
            PerfectAppMagic,
            Production,
            Retired,
            Software,
            UpgradeOnly,
            Background,
        }

        /// <summary>
        /// Kinds of images
        /// </summary>
        public enum NGImageType
        {
            /// <summary>
            /// SCANNER is 0 and is the default.
            /// </summary>
            SCANNER,
            PARAMETER,
            GROUP,
            BARCODE,
            SCALE,
            // Names the callers use; an alias is another spelling of a member above.
            Application,
        }

        /// <summary>
        /// Kinds of items
        /// </summary>
        public enum NGItemTypes
        {
            /// <summary>
            /// PARAMETER is 0 and is the default.
            /// </summary>
            PARAMETER,
            GROUP,
            ADF,
            PARAGRAPH,
            HEADER,
            // Names the callers use; an alias is another spelling of a member above.
            ITEM,
            NG_GROUP_ITEM_PARAM,
            SubTitleTYPE,
            Group = GROUP,
            GroupTYPE = GROUP,
            ParagraphTYPE = PARAGRAPH,
            Parameter = PARAMETER,
            Parameters = PARAMETER,
            ParameterTYPE = PARAMETER,
            T_PARAMETER = GROUP, // 029's print dialog reads a top-level group under it, as Scanner.IsBluetoothScanner reads GROUP
        }

        public enum NGXmlFileType
        {
            /// <summary>
            /// UNKNOWN is 0 and is the default.
            /// </summary>
            UNKNOWN,
            SCANNER_METADATA,
            SCANNER_DEF,
            BARCODE_DEF,
            SCANNER_CONFIG,
            ADF_SPEC,
            SYNAPSE_SPEC,
            APP_CONFIG,
            /// <summary>
            /// OTHER is pinned to 99, and UNKNOWN, the first member, is 0 and the default.
            /// </summary>
            OTHER = 99
        }

        public enum NGXmlAuthentication
        {
            /// <summary>
            /// UNKNOWN is 0 and is the default.
            /// </summary>
            UNKNOWN, 
            NO_AUTHENTICATION, 
            INLINE_HASH, 
            EXTERNAL_HASH
        }

        public enum NGParaDataType
        {
            /// <summary>
            /// U is 0 and is the default.
            /// </summary>
            U,
            B,
            C,
            F,
            W,
            I,
            D,
            S,
            A,
            // Names the callers use; an alias is another spelling of a member above.
            ArrayData,
            Bool,
            Boolean,
            ComboBox,
            HEX,
            List,
            NE,
            NUMBER,
            ParaCodePayloadNone,
            ParaCodeRangeChars,
            NG_HEX = HEX,
        }

        public enum NGScannerCapabilities
        {
            /// <summary>
            /// UNKNOWN is 0 and is the default.
            /// </summary>
            UNKNOWN,
            CAP_PROGRAMMING,
            EFIRMWARE_DOWNLOAD,
            ECABLE_SETTING,
            CAP_IMAGERING,
            CAP_BARCODE_DECODING,
            CAP_FORMATING,
            CAP_STATISTICS,
            CAP_TRIGGERS,
            // Names the callers use; an alias is another spelling of a member above.
            Capabilities,
            ADF = CAP_FORMATING,
            Barcode = CAP_BARCODE_DECODING,
            Trigger = CAP_TRIGGERS,
            SCANNER_STATISTICS = CAP_STATISTICS,
        }

        public enum PrefixSuffixSettings
        {
            /// <summary>
            /// NOT_SUPPORTED is 0, so an unassigned setting reads as not supported rather than
            /// NONE.
            /// </summary>
            NOT_SUPPORTED,
            NONE,
            PREFIX_ONLY,
            PREFIX_SUFFIX1,
            PREFIX_SUFFIX2,
            PREFIX_SUFFIX1_SUFFIX2,
            SUFFIX1,
            SUFFIX2,
            SUFFIX1_SUFFIX2,
            // Names the callers use; an alias is another spelling of a member above.
            AlphaNumeric,
            Default,
            PrefixSuffixSettingPrefixOnly = PREFIX_ONLY,
            PrefixSuffixSettingPrefixSuffix1 = PREFIX_SUFFIX1,
            PrefixSuffixSettingPrefixSuffix1Suffix2 = PREFIX_SUFFIX1_SUFFIX2,
            PrefixSuffixSettingPrefixSuffix2 = PREFIX_SUFFIX2,
            PrefixSuffixSettingSuffix1 = SUFFIX1,
            PrefixSuffixSettingSuffix1Suffix2 = SUFFIX1_SUFFIX2,
            PrefixSuffixSettingSuffix2 = SUFFIX2,
        }

        /// <summary>
        /// A new dictionary is built on every call, so callers can change their copy without
        /// affecting other callers, but repeated calls allocate again. The keys are 1 to 7 and 9,
        /// with no entry for 8. Reading an absent key through the indexer throws
        /// KeyNotFoundException, so use TryGetValue or ContainsKey for host numbers that may be
        /// outside this set.
        /// </summary>
        public static Dictionary<int, string> HostTypeMapping()
        {
            Dictionary<int, string> retVal = new Dictionary<int, string>();

            // Dictionary.Add throws ArgumentException on a duplicate key, so each host number may
            // appear only once in this list.
            retVal.Add(1, "SYNAPSE");
            retVal.Add(2, "XUA");
            retVal.Add(3, "XPA");
            retVal.Add(4, "XAA");
            retVal.Add(5, "MHA");
            retVal.Add(6, "XSA");
            retVal.Add(7, "XGA");
            // Host number 8 is skipped, so the keys are not a contiguous range and cannot be
            // treated as indexes into an array.
            retVal.Add(9, "SSI");

            return retVal;
        }

        public enum PrintingBarcodeType
        {
            /// <summary>
            /// The values start at 1, so default(PrintingBarcodeType), which is 0, names neither
            /// member.
            /// </summary>
            CODETYPE_BARCODE = 1, 
            ACTION_BARCODE = 2
        }

        public enum ImageTypes
        {
            /// <summary>
            /// The declaration order does not match the numbers: JPG is 1, BMP is 3 and TIFF is 4.
            /// Neither 0 nor 2 has a name, so default(ImageTypes) is an unnamed value.
            /// </summary>
            BMP = 3, 
            TIFF = 4, 
            JPG = 1,
            // Names the callers use; an alias is another spelling of a member above.
            None = 5,
            Png,
            BitmapImage = BMP,
            JPEGImage = JPG,
            Jpg = JPG,
            Tiff = TIFF,
            TIFFImage = TIFF,
        }

        /// <summary>
        /// most of the button perform different actions on click based on current state
        /// </summary>
        public enum MessageActionType 
        { 
            /// <summary>
            /// in wizard mode, if step identifier is lesser then selected then this buttons adds as primary desc
            /// </summary>
            YES, 
            /// <summary>
            /// simple panel closed for most cases
            /// </summary>
            NO, 
            /// <summary>
            /// OK is 2, after YES (0) and NO (1). Every member is numbered implicitly.
            /// </summary>
            OK, 
            /// <summary>
            /// in wizard mode, this button aalways go to next step
            /// </summary>
            CONTINUE, 
            ALTERNATE, 
            /// <summary>
            /// in wizard mode, this button aalways go to exit
            /// </summary>
            CANCEL , 
            /// <summary>
            /// in wizard mode, this button aalways go to last step
            /// </summary>
            CLOSE, 
            /// <summary>
            /// triggers close of primary desc bald if no actions are occured
            /// </summary>
            PRIMARY, 
            /// <summary>
            /// triggers close of secondary desc bald if no actions are occured
            /// </summary>
            SECONDARY, 
            HELP, 
            SAVE, 
            /// <summary>
            /// pubLisher logic may not caught the event so done the work locally
            /// </summary>
            DLCLEARALL, 
            /// <summary>
            /// pubLisher logic may not caught the event so done the work locally
            /// </summary>
            DLRESET, 
            DLDONOTSHOWMESSAGE, 
            STATRESETALL, 
            STATBACK, 
            STATRESETCATEGORY,
            STAGINGBACK,
            STAGING_SAVE_TO_PC,
            STAGING_SAVE_TO_FD, 
            ALLSCANNERS,
            SELECTEDSCANNER,
            LS2208_TAHOE,
            LS2208_ARCADIA,
            PAIRING_BARCODE,
            BACK,
            /// <summary>
            /// when multiple discovered scanners have same model number and hence firmware is corruptible
            /// </summary>
            BT_SCANNER_FOUND,
            /// <summary>
            /// confirmation from user before disabling 123Scan
            /// </summary>
            DISABLE_123SCAN_CONFIRMED,
            // Names the callers use; an alias is another spelling of a member above.
            acceptActionTimeout = OK,
            ActionType_Blank = 30,
            ADMIN_PROHIBITED_CHARACTERS = 32,
            APPLY,
            AsCancel,
            AsSettingPopup,
            Browse,
            BT_Pair_Back,
            BTScannerConnected,
            CancelButtonClicked = 43,
            Cancelled,
            CancelViewRuleFromLibrary = 46,
            CHANGE_YELLOW,
            Choice1 = 49,
            Choice2,
            ClickHere = 52,
            CloseDLParsingMessage,
            CloseWin,
            CloseWinAndDoNotShowMessage,
            confirm = 57,
            CopyActionsAnyway,
            CriteriaListEdited,
            DateFormatSelectionSave,
            DEFAULT_ACTION_2,
            EvtNo = 63,
            EvtSelect,
            Exit,
            GETPARAMETERBLUETOOTHVIEW,
            GETPARAMETERUSBVIEW,
            LOAD_MORE_SCANNERS = 69,
            MSG_ACTION_DISPLAY_BTBARCODE = 75,
            MSG_ACTION_FW_DOWNLOAD_SCANNER_SEARCH = BT_Pair_Back,
            MSG_ACTION_GOTO_HELP = 77,
            MSG_ACTION_PRINT_BARCODE,
            NGMessageBoxCancel,
            NGMessageBoxOk = OK,
            NoAction = 81,
            NONE,
            ObjectValidOk,
            OK_CLICKED,
            Okay,
            OKButton,
            OkProductToolTipSetting,
            OPEN_FILE = SAVE,
            Panic = 89,
            Print,
            PrintBarcodes,
            PROCEED,
            RBHG_STATISTICS_RESET_ALL = STATRESETALL,
            RBHG_STATISTICS_RESET_CATEGORY = STATRESETCATEGORY,
            ResetToDefaults = 100,
            Retry = OK,
            RuleAdvancedSettingsSaved = 102,
            SAVE_CLICKED,
            Save_to_Both,
            Save_to_PC,
            SaveCriteria = 109,
            SaveToFD,
            Statistics_ResetAll_Cancel = 113,
            Statistics_ResetAll_Perform = STATRESETALL,
            TBD = Browse,
            UDIChangePauseIntervalSave = 116,
            UDIInformationDialogClearOk,
            Undefined,
            UpdateFirmware,
            WorkWithPartAvailableImages,
            AllScanners = ALLSCANNERS,
            Cancel = CANCEL,
            cancel = CANCEL,
            Close = CLOSE,
            close = CLOSE,
            Continue = CONTINUE,
            eCancel = CANCEL,
            eContinue = CONTINUE,
            eNo = NO,
            eYes = YES,
            No = NO,
            Ok = OK,
            ok = OK,
            Save = SAVE,
            SelectedScanner = SELECTEDSCANNER,
            StatisticsResetAll = STATRESETALL,
            Yes = YES,
            Ok1 = 132,
            OkNoDownload,
            RetryUsbCommunication,
            NGMessageOk = OK,
            CLOSE_DIALOG = CLOSE,
            CLOSE_MESSAGE = CLOSE,
            NG_MESSAGE_ACTION_CANCEL = ActionCancel,
            NG_MESSAGE_ACTION_OK = ActionType_Ok,
            MSG_ACTION_YES = ActionType_Yes,
            YesAction = ActionType_Yes,
            Confirm = LS2208_TAHOE,
            Proceed = PROCEED,
            SaveToPC = Save_to_PC,
            ActionType_Yes = YES,
            ConfirmChooseYes = YES,
            YesOption = YES,
            MessageClosedPositively = YES,
            MessageClosedNegative = NO,
            ActionType_Ok = OK,
            ActionCancel = CANCEL,
            CheckBox = CloseWinAndDoNotShowMessage,
            Clear = DISABLE_123SCAN_CONFIRMED,
            ActionType_HideFromScreen = DISABLE_123SCAN_CONFIRMED,
            SaveAndPush = SaveToFD,
            Button6 = CLOSE,
            Button5 = CANCEL,
            Button3 = CONTINUE,
            Button0 = YES,
            MSG_ACTION_BT_SCANNER_SEARCH = BTScannerConnected,
            SelectSymbol = LS2208_TAHOE,
            SelectNewLogo = LS2208_ARCADIA,
            LS2208Standard = LS2208_TAHOE,
            LS2208StandardModelType = LS2208_TAHOE,
            LS2208RangeExtended = LS2208_ARCADIA,
            LS2208MultiCableModelType = LS2208_ARCADIA,
            Deny = LS2208_ARCADIA,
            // the ADF save-rule panel answers Yes (save) with OK and No (discard) with Yes
            SaveChangesSaveAction = OK,
            SaveChangesDestroyAction = YES,
            CancelSaving = CANCEL,
            IGNORE_CAT = OK,
            Completed = CONTINUE,
        }

        public enum SpecialCharacterViewMode
        {
            /// <summary>
            /// DISPLAY_RAW_DATA is 0 and is the default view mode.
            /// </summary>
            DISPLAY_RAW_DATA,

            /// <summary>
            /// special character highlight - underscore and bold
            /// </summary>
            HIGHLIGHT_SPECIAL_CHARACTER,

            /// <summary>
            /// replace hidden char with special ones
            /// </summary>
            REPLACE_SPECIAL_CHARACTERS,
            // Names the callers use; an alias is another spelling of a member above.
            DisplaySpecialCharacters,
            LabeledTag,
            None,
        }

        public enum MDFGlobalNotWithinPatternMatch
        {
            /// <summary>
            /// IF_NO_MATCH_TRANSMIT is 0 and is the default.
            /// </summary>
            IF_NO_MATCH_TRANSMIT, 
            DISCARD_BAR_CODE
        }

        public enum MdfActionGroups
        {
            /// <summary>
            /// The explicit values 200, 300, 400 and 900 leave gaps. A new group needs an explicit
            /// value, or it takes the previous value plus one. The trailing comma after the last
            /// member is legal C#.
            /// </summary>
            MdfGroupSkip = 200, 
            MdfGroupSend = 300,
            MdfGroupSendValue = 400, 
            MdfGroupMostCommonlyUsed = 900, 
        }

        public enum StagingStorageType
        {
            /// <summary>
            /// PC is 0 and is the default storage type.
            /// </summary>
            PC, 
            FLASH_DRIVE,
            // Names the callers use; an alias is another spelling of a member above.
            FileSystem,
            Flash,
            Local,
            USB,
            FlashDrive = FLASH_DRIVE,
        }

        public enum SMSRuleStates
        {
            /// <summary>
            /// COMPLETE is 0, so an unassigned rule state reads as complete.
            /// </summary>
            COMPLETE, 
            INCOMPLETE,
            // Names the callers use; an alias is another spelling of a member above.
            InValid,
        }

        public enum SFDRuleStates
        {
            /// <summary>
            /// COMPLETE is 0, so an unassigned rule state reads as complete.
            /// </summary>
            COMPLETE, 
            INCOMPLETE,
            // Names the callers use; an alias is another spelling of a member above.
            Valid = COMPLETE,
        }

        public enum SMSPackageStates
        {
            NORMAL,
            FILE_NOT_FOUND,
            VALIDATION_ERROR,
            VALIDATED,
            INCOMPATIBLE,
            PLUGIN_IMPORT_FAILED,
            DISCONTINUED_PLUGIN,
            INCOMPATIBLE_PLUGIN,
            /// <summary>
            /// UNKNOWN is last, so default(SMSPackageStates) is NORMAL.
            /// </summary>
            UNKNOWN,
            // Names the callers use; an alias is another spelling of a member above.
            FileError,
            FirmwareFileNotExist,
            IncompatibleCatalogFileFound,
            InternalPluginImportError,
            INVALID,
            MISSING,
            PackageCreationFailed,
            SMS_INSTALL_FAIL,
            SMS_UNSUPPORTED_TYPE,
            DiscontinuedPlugin = DISCONTINUED_PLUGIN,
            DiscontinuedPluginFound = DISCONTINUED_PLUGIN,
            PACKAGE_DISCONTINUED_PLUGIN = DISCONTINUED_PLUGIN,
            Valid = VALIDATED,
            Valide = VALIDATED,
            Invalid = INVALID,
            // A package read in full: the readers set these, and their callers check Valid or OK.
            Exctract = VALIDATED,
            OK = VALIDATED,
            OpenSuccess = VALIDATED,
        }

        public enum ScaleActivities
        {
            /// <summary>
            /// SCALE_AVAILABLE is 0 and is the default.
            /// </summary>
            SCALE_AVAILABLE,
            SCALE_UNAVAILABLE, 
            // Names the callers use; an alias is another spelling of a member above.
            Disconnected,
            NONE,
            WAIT,
        }

        public enum ScanToneStates
        {
            /// <summary>
            /// SUCCESS is 0 and is what an unassigned ScanToneStates holds. DEFAULT is the last
            /// member and is not the language default.
            /// </summary>
            SUCCESS, 
            FILE_NOT_FOUND, 
            FILE_TOO_LARGE, 
            FILE_INCOMPATIBLE, 
            UNKNOWN, 
            ERROR,
            DEFAULT,
            // Names the callers use; an alias is another spelling of a member above.
            ExceedsMaxSize,
            Exception,
            HeaderFormatErrors,
            NG_SCANTONE_CAPABILITY_ENABLED,
            NG_SCANTONE_ERROR,
            NG_SCANTONE_FORMAT_FAILED,
            NG_SCANTONE_INCORRECT_PATH,
            NG_SCANTONE_INVALID_FILE_SIZE,
            NG_SCANTONE_SUCCESS,
            NG_SCANTONE_UPLOAD_FAILED,
            PENDING_ACTIVATION,
            PENDING_VOLUME_RESET,
            Error = ERROR,
            Success = SUCCESS,
        }

        public enum TroubleshooterActions
        {
            /// <summary>
            /// ok default
            /// </summary>
            TROUBLESHOOTER_LOCAL, 
            /// <summary>
            /// TROUBLESHOOTER_LOCAL, declared above, is 0 and is the default.
            /// </summary>
            TROUBLESHOOTER_NETWORK, 
            TROUBLESHOOTER_CLOSE, 
            TROUBLESHOOTER_BACK, 
            TROUBLESHOOTER_STARTOVER, 
            TROUBLESHOOTER_USB, 
            TROUBLESHOOTER_RS232, 
            TROUBLESHOOTER_USB_PRINTBARCODE, 
            TROUBLESHOOTER_USB_FINDSCANNERS, 
            /// <summary>
            /// ten back buttondefault
            /// </summary>
            TROUBLESHOOTER_USB_RETRY, 
            TROUBLESHOOTER_USB_VIEW_ALL_SCANNERS, 
            TROUBLESHOOTER_RS232_PRINTBARCODE, 
            TROUBLESHOOTER_RS232_FINDSCANNERS, 
            TROUBLESHOOTER_LOAD_CONFIG_TO_ALL_SCANNERS
        }

        public enum LoadDialogType
        {
            /// <summary>
            /// DEFAULT is 0 and is the language default. Members are numbered implicitly, so
            /// inserting one renumbers every member after it.
            /// </summary>
            DEFAULT, 
            ADD_RULE_LIBRARY_MODIFYDATA_CONTENT, 
            CREATE_PROGRAMMING_BARCODE_REPORT,
            CREATE_PROGRAMMING_BARCODE_REPORT_PRINT_FLOW, 
            CREATE_SUMMARY_REPORT, 
            CREATE_STAGING_REPORT,
            CREATE_SINGLE_BARCODE_BLUETOOTH_HOST_REPORT, 
            CREATE_SINGLE_BARCODE_BLUETOOTH_CRADLE_REPORT, 
            CREATE_SINGLE_BARCODE_BLUETOOTH_SPP_MASTER_REPORT, 
            CREATE_SINGLE_BARCODE_BLUETOOTH_SPP_SLAVE_REPORT, 
            CREATE_SINGLE_BARCODE_BLUETOOTH_HIDP_SLAVE_REPORT,
            CREATE_SINGLE_BARCODE_USB_COMM_REPORT,
            CREATE_SINGLE_BARCODE_RS232_COMM_REPORT, 
            CREATE_SINGLE_BARCODE_SET_DEFAULTS_REPORT,
            CREATE_PAIRING_BLUETOOTH_TROUBLESHOOT_REPORT,
            CREATE_SINGLE_BARCODE_REBOOT_REPORT, 
            CREATE_SCANNER_LIST_REPORT,
            CREATE_DATA_VIEW_REPORT, 
            CREATE_CABLE_SETTINGS_BARCODE, 
            CREATE_IMAGE_SETTINGS_REPORT,
            CREATE_SAMPLE_BARCODE_REPORT,
            CREATE_ADF_TRAINING_REPORT,
            CREATE_MODECHANGE_BARCODE_REPORT,
            CREATE_MODECHANGE_BARCODE_REPORT_NONSNAPI,
            CREATE_SINGLE_BARCODE_TRIGGER_BARCODE_REPORT, 
            CREATE_SINGLE_BARCODE_TRIGGER_BARCODE_MDF_REPORT,
            DATA_VIEW_HEX_ANALYZER, 
            MODIFY_DATA_CODE_SELECT, 
            MDF_CODE_SELECT,
            MODIFY_DATA_ACTION_SELECT_CONTENT, 
            MODIFY_DATA_MDF_ACTION_SELECT_CONTENT, 
            MODIFY_DATA_PREFIX_SUFFIX_CODES, 
            USER_PREFERENCES, 
            UPDATE_123SCAN, 
            DEBUG_CONSOLE,
            UPDATE_FIRMWARE,
            FIND_SCANNER_SELECT_CONNECTION_CONFIGURATION, 
            FIND_SCANNER_RS232,
            FIND_SCANNER_SELECT_CONNECTION_FIRMWARE, 
            FIND_SCANNER_SELECT_CONNECTION_FIRMWARE_DSL,
            FIND_SCANNER_SELECT_CONNECTION_FIRMWARE_DSL_MULTIPLE,
            FIRMWARE_OLD,
            FIRMWARE_REVISIONS, 
            GET_PARAMETERS_SPCI, 
            CREATE_SMS_REPORT, 
            CREATE_SMS_LOADING_INSTRUCTION_REPORT,
            DL_PRINTREPORT, 
            UDI_PRINTREPORT, 
            CREATE_SCANNER_LIST_REPORT_ONLINE, 
            CREATE_SCANNER_LIST_REPORT_OFFLINE,
            BIOPTIC_REPORT, 
            BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST,
            CREATE_STATISTICS_SELECT_DRIVE,
            IMPORT_STATISTICS_SELECT_STATS_FILES,
            EDIT_STATISTICS_TIMESTAMP,
            IMPORT_STAGING_FLASH_DRIVE_SELECT_FOLDER,
            CREATE_STAGING_FLASH_DRIVE_REPORT, 
            STATISTICS_REPORT, 
            CASCADED_LIST_FOR_FW_UPGRADE,
            CASCADED_LIST_FOR_OPEN_CONFIGURATION, 
            MODIFY_DATA_MDF_CODE_SELECT, 
            SYMBOLOGIES_PREF_SYMBOL_CODE_SELECT,
            MULTICODE_CRITERIA_DIALOG,
            MULTIPLE_CODE_TYPE_SELECT,
            /// <summary>
            /// bt pairing barcode scanned information will be displayed
            /// </summary>
            DIRECT_BT_PAIRING_BARCODE,
            ADF_CRITERIA_DIALOG,
            ADF_HELP_DIALOG,
            ADF_HELP_DIALOG_ADVANCED_SETTINGS,
            ADF_ACTION_HELP_DIALOG,
            APP_DEV_REPORT_DIALOG,
            ADF_RULE_NOTES,
            /// <summary>
            /// Used to display pop-up for Migrate Settings wizard
            /// </summary>
            CREATE_MIGRATION_REPORT,
            // Names the callers use; an alias is another spelling of a member above.
            ADF_ModifyActionSelect,
            ADF_Root,
            AdfRuleHelp,
            CHECK_FOR_UPDATES,
            Config_Find_a_Device_Generic,
            Config_Find_a_Device_SPCI,
            Config_SelectFirmware,
            Config_Update_Device_Firmware_1,
            Config_Update_Device_Firmware_2,
            Config_Update_Device_Firmware_Continously,
            CONFIGURATION_SPCIFamilySelectionDifferent2,
            Criteria,
            Device_Cofiguration_List_Select,
            DIALOG_SHOW_FW_DOWNLOAD_BARCODE,
            DIALOG_SHOW_USBCOM_BARCODE = CREATE_SINGLE_BARCODE_USB_COMM_REPORT,
            DirectBTPairingIssue = CREATE_PAIRING_BLUETOOTH_TROUBLESHOOT_REPORT,
            FIND_SCANNER_FLOW_NG_CABLES_FIRMWARE_UPDATE = CREATE_SINGLE_BARCODE_USB_COMM_REPORT,
            HIDSlaveBarcode = CREATE_SINGLE_BARCODE_BLUETOOTH_HIDP_SLAVE_REPORT,
            InstallUSBOPOS = CREATE_SINGLE_BARCODE_USB_COMM_REPORT,
            MDF_ModifyActionSelect = 91,
            None,
            Open_Print_Report_Of_Configuration_File_with_Updates,
            OpenAppDevForm,
            OpenSMSGuide = CREATE_SMS_LOADING_INSTRUCTION_REPORT,
            Pair_over_BT = 96,
            PairingCradleBarcode1,
            PrefSuffSymbol,
            Print_Barcode_for_Config_FrmScnrInfo,
            Print_Barcode_for_Scanner,
            Print_Barcode_Of_A_Configuration,
            Print_Barcode_of_Scanner_BT,
            Print_Barcode_of_Scanner_BT_FrmScnrInfo,
            Print_Barcode_of_Scanner_Using_Now,
            Print_Barcode_of_Scanner_Using_Now_BT,
            Print_Barcode_of_Scanner_Using_Now_BT_FrmTanglTo,
            Print_Barcode_of_Scanner_Using_Now_FrmTanglTo,
            Print_Diagnosis_Report,
            Print_Diagnosis_Report_StatisticsReport,
            Print_Print_Report_For_Static_HelpContent,
            Print_Print_Statistics_Report,
            Print_Report_By_Scanner,
            Print_Report_By_Scanner_GetAllConfigDialog,
            Print_Report_Of_Configuration,
            Print_Report_Of_Configuration_File,
            Print_Report_Of_Current_Configuration,
            Print_Report_Of_Current_Configuration_BT,
            Print_Report_Of_Current_Configuration_By_Scanner,
            Print_Report_Of_Current_Configuration_By_Scanner_BT,
            Print_Report_Of_Current_Input_By_Scanner,
            Print_Report_Of_Current_Input_By_Scanner_BT,
            Print_Report_Of_Current_Rules_By_Scanner,
            Print_Report_Of_Current_Rules_By_Scanner_BT,
            Print_Report_Of_Default_Configuration,
            Print_Report_Of_IDT_Configuration,
            Print_Report_Of_IDT_Configuration_By_Scanner,
            Print_Report_Of_IDT_Input_By_Scanner,
            Print_Report_Of_IDT_Rules_By_Scanner,
            Print_Report_Of_Manufactural_Default_Configuration_,
            Print_Report_Of_Manufactural_Default_Configuration_BT,
            Print_Statistics_Report_LockNote,
            PrintHIDOPOSReport = CREATE_MODECHANGE_BARCODE_REPORT_NONSNAPI,
            PrintSnapiReport = CREATE_MODECHANGE_BARCODE_REPORT,
            ReportDialog = 134,
            ReprintOfflinePrintOut,
            ResetToFactoryDefaults = CREATE_SINGLE_BARCODE_SET_DEFAULTS_REPORT,
            RS232ActivityReport = 137,
            RS232ConfigBarcode = CREATE_SINGLE_BARCODE_RS232_COMM_REPORT,
            RSActivity = 139,
            Safe_FlashDrive,
            Select_Symbology,
            SerialMasterBarcode,
            SerialSlaveBarcode,
            SetPreferredSymbolCodeTypeCriteria,
            SmsLoadingInstruction = CREATE_SMS_LOADING_INSTRUCTION_REPORT,
            SP_Update_Devices_List_Select = 146,
            SPCIManualInstruction = CREATE_SINGLE_BARCODE_RS232_COMM_REPORT,
            STAG_BINARY_REPORT = 148,
            STAG_HOW_TO_CONFIGURE_STAG = BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST,
            Statistics_Import = 150,
            Statistics_OpenFile,
            UPDATE_STAGING_GUIDE = BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST,
            USBBarcode = CREATE_SINGLE_BARCODE_USB_COMM_REPORT,
            USBTroubleshooting = CREATE_SINGLE_BARCODE_USB_COMM_REPORT,
            View_Barcodes = 155,
            ADF_ModifyCodeSelect = MODIFY_DATA_CODE_SELECT,
            AdfActionHelp = ADF_ACTION_HELP_DIALOG,
            AdfRuleNotes = ADF_RULE_NOTES,
            Config_GetParametersSPCI = GET_PARAMETERS_SPCI,
            DataViewHexAnalyzer = DATA_VIEW_HEX_ANALYZER,
            DataViewReport = CREATE_DATA_VIEW_REPORT,
            Debug_Console = DEBUG_CONSOLE,
            DLParsingReport = DL_PRINTREPORT,
            GetParametersSPCI = GET_PARAMETERS_SPCI,
            MDF_ModifyCodeSelect = MODIFY_DATA_MDF_CODE_SELECT,
            MDFCodeSelect = MDF_CODE_SELECT,
            MDFCodeSelection = MDF_CODE_SELECT,
            Multicode_Criteria = MULTICODE_CRITERIA_DIALOG,
            Preferences = USER_PREFERENCES,
            Print_Statistics_Report = STATISTICS_REPORT,
            Statistics_TimeStamp = EDIT_STATISTICS_TIMESTAMP,
            UserPreferences = USER_PREFERENCES,
            GetPairingBarcode = 206,
            MultipleCodeSelectDialog = MULTIPLE_CODE_TYPE_SELECT,
            Check_For_Updates = CHECK_FOR_UPDATES,
            CheckForUpdates = CHECK_FOR_UPDATES,
            CheckForUpdatesDialog = CHECK_FOR_UPDATES,
            CheckForUpdatesDialogType = CHECK_FOR_UPDATES,
            SetOpenFromStatisticsPerspective = Statistics_OpenFile,
            StatFiles = Statistics_Import,
            EditDateTime = Statistics_TimeStamp,
            FindFromFlashDrive = Safe_FlashDrive,
            APP_DEV_REPORT_CHOICE = OpenAppDevForm,
            Checking_For_Updates_ID = Check_For_Updates,
            FirmwareEditPanelDialog = Check_For_Updates,
            PlugInUpdateDialog = Check_For_Updates,
            OnlineUpdates = Check_For_Updates,
            ADF_ModifyConditions = ADF_ACTION_HELP_DIALOG,
            ADF_Advanced = ADF_HELP_DIALOG_ADVANCED_SETTINGS,
            LoadHelpDialog = AdfRuleHelp,
            ADFRuleDetails = Criteria,
            ModifyAdfActions = ADF_ModifyActionSelect,
            MDFActionLibrary = MDF_ModifyActionSelect,
            MDFCriteria = Multicode_Criteria,
            AdfActionOptions = ADF_ModifyActionSelect,
            MDFSelectAction = MDF_ModifyActionSelect,
            MulticodeCriteriaSelect = Multicode_Criteria,
            Select_Multicode = MULTIPLE_CODE_TYPE_SELECT,
            SetDecodeImageSettings = Select_Multicode,
            SetPreferredSymbolCodeType = PrefSuffSymbol,
            ShowDilaog = DATA_VIEW_HEX_ANALYZER,
            DIALOG_CHOOSE_RSM_SCANNER = Device_Cofiguration_List_Select,
            MultiScanner = Device_Cofiguration_List_Select,
            SpciScanner = Config_GetParametersSPCI,
            CONFIGURATION_LOAD = Config_Find_a_Device_Generic,
            CONFIGURATION_SPCIFamilySelectionDifferent = Config_Find_a_Device_SPCI,
            PrintConfigurationReport = Print_Report_Of_Current_Configuration,
            PROGRAM_FILE = Print_Barcode_Of_A_Configuration,
            PROGRAM_RECENT_FILE = Print_Barcode_Of_A_Configuration,
            SAVEAS_PROGRAM_FILE = Print_Barcode_Of_A_Configuration,
            REPROGRAM_SCANNER = Print_Barcode_Of_A_Configuration,
            PreviewBarcodes = Print_Barcode_Of_A_Configuration,
            RESTORE_FACTORY_DEFAULT = Print_Report_Of_Manufactural_Default_Configuration_,
            ViewPreference = Preferences,
            AdvancedSettings = ADF_Advanced,
            MDF_Root = ADF_RULE_NOTES,
            LOAD_DIALOG_TYPE_LIBRARIEADFRULES = MDF_Root,
            DataFormattingRuleLibrary = ADF_Root,
            UdiPreviewDialog = UDI_PRINTREPORT,
            SmsConfigSummaryReport = CREATE_SMS_REPORT,
            ShowDefaultLibraryRuleTrainingReport = CREATE_ADF_TRAINING_REPORT,
            PairingBarcodeReportView = CREATE_SINGLE_BARCODE_BLUETOOTH_HOST_REPORT,
            BarcodeStringData = CREATE_SINGLE_BARCODE_TRIGGER_BARCODE_MDF_REPORT,
            LoadTriggerBarcodeAssociatedInformation = CREATE_SINGLE_BARCODE_TRIGGER_BARCODE_REPORT,
            MODIFY_PREFIX_SUFFIX_CHARACTER_CODES = MODIFY_DATA_PREFIX_SUFFIX_CODES,
            ADFPrefixSuffixKeyCode = MODIFY_DATA_PREFIX_SUFFIX_CODES,
        }

        /// <summary>
        /// Ids of the application preferences read through ApplicationResource.PreferenceGet; the
        /// print settings use 100100 to 100105, these follow them.
        /// </summary>
        public static class Preferences
        {
            public const string URL_CU_PREF = "100106";
            public const string DISPLAY_COMM_SCANNER = "100107";
        }

        /// <summary>
        /// Values of the check for updates preference (Preferences.URL_CU_PREF). A missing value
        /// reads as 0 and matches none of them.
        /// </summary>
        public static class Preference_Constants
        {
            public const int URLPREF_AUTO = 1;
            public const int URLPREF_NOTIFY = 2;
            public const int URLPREF_DISABLE = 3;
        }

        /// <summary>
        /// Parameter ids of the program specific barcodes of a report; the same ids as
        /// EvraLin.SpecificBarcode, outside the normal parameter number range.
        /// </summary>
        public enum SystemSetupBarcodeSuffixIDs
        {
            SetDefaults = 1000001,
            EnableParamBarcode = 1000002,
            DisableParamBarcode = 1000003,
            SetFactoryDefaults = 1000004,
            SetCustomDefaults = 1000005
        }

        /// <summary>
        /// A report's PageOrientation is an int: 1 is landscape.
        /// </summary>
        public const int LANDSCAPE = 1;

        public static class PageOrientation
        {
            public const int Landscape = LANDSCAPE;
        }

        public static class ReporterPageOrientation
        {
            public const int LANDSCAPE = GlobalEnumerations.LANDSCAPE;
        }

        /// <summary>
        /// Index of a UDI parsing standard; 5 is GS1 Digital Link (see UDIParsingParaCat).
        /// </summary>
        public enum ParsingStandards
        {
            GS1DIGITALLINKS = 5
        }

        /// <summary>
        /// Kind of the last scanned AI that the send-all-AIs warning is shown for; any other index
        /// gets the general wording.
        /// </summary>
        public enum LastTinScanned
        {
            OtherAI = 1
        }

        /// <summary>
        /// Criteria group ids of plug-in ADF criteria, in the numbering of AdfCriteriaGroups; four
        /// groups is the character set criteria.
        /// </summary>
        public enum ADFPlugInCriteriaGroup
        {
            FourGroups = AdfCriteriaGroups.CharacterSetGroup,
            Debit = 900,
            Credit = 1000
        }

        /// <summary>
        /// Scanner.BluetoothState is an int: 0 wired, 1 cradle or cordless base, 2 cordless
        /// handheld or Bluetooth imager, 3 and 5 Bluetooth imagers (see BluetoothStates).
        /// </summary>
        public enum BluetoothState
        {
            STKbtBluetooth = 1
        }

        public static class BluetoothConnectionState
        {
            public const int ConnectedViaRSM = 2;
        }

        public static class RSMScannerBTState
        {
            public const int OnBT = 2;
        }

        /// <summary>
        /// contains error texts, indexed by core error global names, to be shown to the user in MessageBoxes
        /// </summary>
        public static Dictionary<string, string> RSMErrorMessageText = new Dictionary<string, string>()
        {
            {"PluginNotFound",  MeltaLorRes.ThisScannerDoesNotHa_Message},
            {"PluginIncompatible",  MeltaLorRes.ConfigurationFileNot_Message},
            {"ConnectionFailure",  MeltaLorRes.TheScannerYouAreTryi_Message},
            {"DiscoveryFailed",  MeltaLorRes.TheScannerYouAreTryi_Message},
            {"NoScannersFound",  MeltaLorRes.TheScannerYouAreTryi_Message},
            {"ScannerNotFound",  MeltaLorRes.TheScannerYouAreTryi_Message},
            {"ScannerSearchError",  MeltaLorRes.TheScannerYouAreTryi_Message},
            {"FileChecksumError",  MeltaLorRes.FirmwareSelectedIsNo_Message},
            {"FileNotFound",  MeltaLorRes.FileNotFoundIfYouAre_Message},
            {"FirmwareAlreadyResident",  MeltaLorRes.TheFirmwareSelectedI_Message1},
            {"FirmwareDownloadAlreadyUnderway",  MeltaLorRes.OnlyOneDownloadCanOc_Message},
            {"FirmwareUnknown",  MeltaLorRes.TheFirmwareSelectedD_Message},
            {"FirmwareNotCompatible",  MeltaLorRes.TheFirmwareSelectedI_Message},
            {"ParameterValidationFailure",  MeltaLorRes.InvalidConfiguration_Message},
            {"XMLReaderExceptionOccurred",  MeltaLorRes.InvalidConfiguration_Message},
            {"MethodNotSupported",  MeltaLorRes.ThisFeatureIsNotSupp_Message},
            {"FirmwareUpdateFailure",  MeltaLorRes.UpdatingFirmwareFail_Message},
            {"ScnrDisconnDuringFWUpdate",  MeltaLorRes.TheScannerDisconnect_Message},
            {"UnknownErrorOccurred",  MeltaLorRes.UnknownErrorDetected_Message},
            {"InvalidIPAddressRange",  MeltaLorRes.UnknownErrorDetected_Message},
            {"HostNotRegistered",  MeltaLorRes.UnknownErrorDetected_Message},
            {"Cancelled",  MeltaLorRes.UnknownErrorDetected_Message},
            {"RegistratioNonFailed",  MeltaLorRes.UnknownErrorDetected_Message},
            {"WMIGenericFailure",  MeltaLorRes.UnknownErrorDetected_Message},
            {"RSMDriverCorrupted",  MeltaLorRes.UnknownErrorDetected_Message},
            {"ConfigurationBlockedDuringFirmwareUpdate",  MeltaLorRes.UnknownErrorDetected_Message},
            {"OperationTimedOut",  MeltaLorRes.UnknownErrorDetected_Message},
            {"PropertyNotSupported",  MeltaLorRes.UnknownErrorDetected_Message},
            {"CoreScannerGenericError",  MeltaLorRes.UnknownErrorDetected_Message},
            {"HotSwapMultipoint",  MeltaLorRes.HotSwapNotSupportedO_Message},
            {"MDFLoadError", MeltaLorRes.Mdfloaderror},
            {"AdfLoadError", MeltaLorRes.AdfLoadError}
        };
    }
}
