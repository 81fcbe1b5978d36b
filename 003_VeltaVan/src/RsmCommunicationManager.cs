/*
 * Holds the constants, shared fields, public settings and asynchronous entry points of
 * RsmCommunicationManager, which reaches scanners through WMI queries and CoreScanner opcodes
 * whose arguments are XML strings built from the templates below. Each ...Async method starts a
 * background thread on a worker method, after first storing an AsyncCallState in
 * callStateCollection under the caller's userState. CancelAsync looks up that same entry by
 * userState and marks it cancelled. For a firmware update it also queues a FirmwareUpdateState and
 * signals fwUpdateEventNotifier, so whatever waits on that notifier wakes and sees the cancel. The
 * public events are the completion and progress notifications named after these operations.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Net;
using Microsoft.Win32;

namespace VeltaVan
{
    /// <summary>
    /// VeltaVan module supports discovery of scanners, maintenance and grouping disparate scanners and reset command.
    /// </summary>
    public partial class RsmCommunicationManager
    {
        #region constants

        /// <summary>
        /// Named as a StringBuilder capacity. A StringBuilder created with 512 still grows past
        /// that length when text is appended, so this value only sizes the first buffer and never
        /// caps output length.
        /// </summary>
        private const int STRING_BUILDER_DEFAULT_CAPACITY = 512;
        /// <summary>
        /// Zero, so any wait computed from this value lasts no time, whatever unit it is later
        /// scaled by.
        /// </summary>
        private const int CORDLESS_SCANNER_CONNECT_DELAY = 0; /* 0 seconds delay */
        /// <summary>
        /// Kept as a constant rather than a setting, so changing how many tries are allowed means
        /// recompiling.
        /// </summary>
        private const int GET_ATTRIBUTE_IDENTITIES_RETRY_COUNT = 3;
        private const int STORE_ATTRIBUTES_BATCH_SIZE = 1;

        //RSM middleware driver version constants
        private const string DRIVER_VER_1_5 = "1.5";
        /// <summary>
        /// Versions are held as text, not as System.Version values, so under ordinary string
        /// equality "2.00" or "2.0.0" would not equal DRIVER_VER_2_0.
        /// </summary>
        private const string DRIVER_VER_2_0 = "2.0";

        //WMI Strings
        private const string WMI_NAMESPACE = @"\\root\CIMV2";
        /// <summary>
        /// WQL SELECT * queries that return every property of every instance of the named class, in
        /// the form System.Management query objects accept.
        /// </summary>
        private const string WMI_BARCODE_SCANNER_QUERY = "SELECT * FROM Symbol_BarcodeScanner";
        private const string WMI_DISCOVERY_EVENT_QUERY = "SELECT * FROM SymbScnrDiscoveryEvent";
        private const string WMI_FIRMWAREUPDATE_EVENT_QUERY = "SELECT * FROM SymbScnrFirmwareUpdateEvent";
        private const string WMI_RSM_DRIVER_QUERY = "SELECT * FROM RSMDriver";

        //method names
        private const string GET_ATTRIBUTES = "GetAttributes";
        /// <summary>
        /// Method names go to the provider as plain strings, so the compiler cannot check them; a
        /// misspelling only shows when the call runs and the method is not found.
        /// </summary>
        private const string GET_ALL_ATTRIBUTES = "GetAllAttributes";
        private const string SET_ATTRIBUTES = "SetAttributes";
        private const string STORE_ATTRIBUTES = "StoreAttributes";
        private const string UPDATE_FIRMWARE = "UpdateFirmware";
        private const string START_NEW_FIRMWARE = "StartNewFirmware";
        private const string ABORT_FIRMWARE_UPDATE = "AbortFirmwareUpdate";
        private const string REBOOT_DEVICE = "RebootDevice";
        private const string CONTROL_BEEPER_LED = "ControlBeeperLED";

        //input and output argument names to method calls
        private const string ATTRIBUTE_NUMBER_LIST = "attNumberList";
        /// <summary>
        /// Argument names used to fill input parameters and read output parameters by name; like
        /// the method names, they must match the provider's spelling exactly.
        /// </summary>
        private const string ATTRIBUTE_VALUE_LIST = "attValueList";
        private const string ATTRIBUTE_SETTINGS = "attributeSettings";
        private const string BEEPER_LED_CODE = "beeperLEDCode";
        private const string RETURN_VALUE = "ReturnValue";
        private const string ATTRIBUTES = "Attributes";
        /// <summary>
        /// Success status in both string and integer form, so a result can be compared in whichever
        /// type it arrives as, "0" or 0.
        /// </summary>
        private const string STATUS_SUCCESS = "0";
        private const int STATUS_SUCCESS_INT = 0;

        //propertyname strings
        private const string SERIAL_NUM = "SerialNumber";
        
        //Scale Specific Strings
        private const string SCALE_MODEL_NUMBER = "ScaleModelNumber";       
        /// <summary>
        /// Property names for scale details; the scale entries use their own names, so scanner and
        /// scale values with similar meanings never share a key.
        /// </summary>
        private const string SCALE_SERIAL_NUMBER = "ScaleSerialNumber";        
        private const string SCALE_FIRMWARE = "ScaleFirmware";
        private const string SCALE_DATE_OF_MANUFACTURER = "ScaleDateOfManufacture";

        /// <summary>
        /// MODEL_NUM maps to "PartNumber", so the model number is stored and looked up under that
        /// name, not under one matching the constant.
        /// </summary>
        private const string MODEL_NUM = "PartNumber";
        private const string FIRMWARE_VER = "FirmwareVersion";
        private const string DATE_OF_MANUFACTURE = "DateOfManufacture";
        private const string CONFIG_NAME = "ConfigurationFilename";
        private const string DATE_OF_PROGRAMMING = "DateOfFirstProgramming";
        private const string DRIVER_VERSION = "MiddlewareDriverVersion";
        private const string FWUP_TOTAL_BLOCKS = "FirmwareUpdateTotalBlocks";
        private const string FWUP_BLOCK_COUNT = "FirmwareUpdateBlockCount";
        private const string FWUP_STATUS = "FirmwareUpdateStatus";
        private const string FWUP_STATUS_CODE = "FirmwareUpdateStatusCode";
        private const string FWUP_STATUS_CODE_EX = "FirmwareUpdateStatusCodeEx";
        private const string RSM_VERSION = "RSMVersion";
        private const string DEVICE_CLASS = "DeviceClass";
        private const string COMBINED_FIRMWARE_VERSION = "CombinedFirmwareVersion";

        //attribute ids for property list
        private const string ATTRID_SERIAL_NUM = "534";
        /// <summary>
        /// Attribute ids are kept as decimal strings so they can go straight into XML text. Each id
        /// here except ATTRID_DATE_OF_PROGRAMMING also appears in the list inside
        /// ATTRIB_LIST_INARG_TEMPL.
        /// </summary>
        private const string ATTRID_MODEL_NUM = "533";
        private const string ATTRID_FIRMWARE_VER = "20004";
        private const string ATTRID_TOP_LEVEL_RELEASE_NAME = "20012";
        private const string ATTRID_RSM_VER = "20011";
        private const string ATTRID_CONFIG_NAME = "616";
        // KeyMappingSetDefaults
        private const string ATTRID_SET_DEFAULTS = "6001";
        private const string ATTRID_DATE_OF_PROGRAMMING = "614";
        private const string ATTRID_DATE_OF_MANUFACTURE = "535";
        private const string ATTRID_DEVICE_CLASS = "20007";

        //scale specific
        private const string ATTRID_SCALE_SERIAL_NUMBER = "991";
        private const string ATTRID_SCALE_MODEL_NUMBER = "994";
        private const string ATTRID_SCALE_FIRMWARE = "993";
        private const string ATTRID_SCALE_DATE_OF_MANUFACTURER = "992";
        
        /// <summary>
        /// This "993" is the same string as ATTRID_SCALE_FIRMWARE, so an incoming id of 993 matches
        /// both constants, and the order of any comparison decides which one it is read as.
        /// </summary>
        private const string ATTRID_SCALE_SERIAL_NUMBER2 = "993";
        private const string ATTRID_SCALE_MODEL_NUMBER2 = "998";        
        private const string ATTRID_SCALE_PRESENT = "965";
        /// <summary>
        /// Same string, "20011", as ATTRID_RSM_VER above; either constant selects the same
        /// attribute.
        /// </summary>
        private const string ATTRID_RSM_VERSION = "20011";

        //scanner families
        private const string SCNR_FAM_DS6707 = "DS6707";
        private const string SCNR_FAM_LS9208 = "LS9208";
        /// <summary>
        /// Unlike the two private families above, these are internal, so other types in this
        /// assembly can compare against the same family strings.
        /// </summary>
        internal const string SCNR_FAM_4278 = "4278";
        internal const string SCNR_FAM_3578 = "3578";
        internal const string SCNR_FAM_LS4278 = "LS4278";
        internal const string SCNR_FAM_STB4278 = "STB4278";
        internal const string SCNR_FAM_STB3578 = "STB3578";

        //error messages
        public const string INVALID_IP_ADDRESS_RANGE = "Invalid IP Address range";
        /// <summary>
        /// Public constants are copied into each calling assembly when that assembly is compiled,
        /// so changing this text does not reach callers until they are rebuilt. The embedded \r\n
        /// pairs break the message into a heading and a list of reasons when it is shown as
        /// multi-line text.
        /// </summary>
        public const string CONNECTION_FAILURE = "Failed to connect\r\n\r\nPossible Reasons:\r\n- Host Name or IP Address may be incorrect\r\n- Currently logged-on user credentials may not be sufficient\r\n- Firewall group policies of remote host may not be configured";
        public const string EVENT_SUBSCRIPTION_FAILURE = "Failed to Subscribe for Events\r\n\r\nPossible Reasons:\r\n- Currently logged-on user credentials may not be sufficient\r\n- Firewall group policies of remote host may not be configured";
        public const string HOST_NOT_REGISTERED = "There was no host registered for the given IP address";
        public const string SCANNER_SEARCH_ERROR = "Error occurred when searching for scanners";
        public const string ERROR_GETTING_OUTPUT = "Management error getting output results";
        public const string ERROR_SETTING_INPUT = "Management error setting input";
        public const string MANAGEMENT_ERROR = "Management error";
        public const string METHOD_CANCELLED = "Method was cancelled by caller";
        public const string SCANNER_NOT_FOUND = "Scanner not found";
        public const string ATTRIBUTE_IDENTITIES_MISSING = "Error obtaining identities";
        public const string FIRMWARE_UPDATE_FAILURE = "Firmware update failed";
        public const string ERROR_STATUS_CODE = "Error status code";
        public const string METHOD_FAILURE = "Method failed";
        public const string INVALID_PARAMETER = "Invalid Parameter";

        //other properties from latest spec
        private const string BEEPER_FREQ = "BeeperFreq";
        private const string BEEPER_VOL = "BeeperVolume";
        private const string CODE11 = "Code11";
        private const string CODE11_LEN1 = "Code11Length1";
        private const string CODE11_LEN2 = "Code11Length2";
        private const string CODE128 = "Code128";
        private const string CODE39 = "Code39";
        private const string CODE39_LEN1 = "Code39Length1";
        private const string CODE39_LEN2 = "Code39Length2";
        private const string CODE93 = "Code93";
        private const string CODE93_LEN1 = "Code93Length1";
        private const string CODE93_LEN2 = "Code93Length2";
        private const string CONVERT_UPCE1_TO_A = "ConvertUPCE1toA";
        private const string CONVERT_UPCE_TO_A = "ConvertUPCEtoA";
        private const string DATE_OF_SERVICE = "DateOfService";
        private const string EAN13 = "EAN13";
        private const string EAN8 = "EAN8";
        private const string HARDWARE_VER = "HardwareVersion";
        private const string IN_CRADLE = "InCradle";
        private const string LASER_ON_TIME = "LaserOnTime";
        private const string LOW_POWER_MODE = "LowPowerMode";
        private const string OPERATION_MODE = "OperationMode";
        private const string RASTER_MODE = "RasterMode";
        private const string REDUNDANCY_LEVEL = "RedundancyLevel";
        private const string SECURITY_LEVEL = "SecurityLevel";
        private const string TRIOPTIC_CODE39 = "TriopticCode39";
        private const string COUPON_EXTENDED_CODE = "UCCCouponExtendedCode";
        private const string UCC_EAN128 = "UCCEAN128";
        private const string UPCA = "UPCA";
        private const string UPCE = "UPCE";
        private const string UPCE1 = "UPCE1";

        /// <summary>
        /// Property name with no matching ATTRID_ constant in this list.
        /// </summary>
        private const string HOST_AUTO_SWITCHING_ENABLED = "HostAutoSwitchingEnabled";

        //RSM driver provider strings
        private const string RSM_DRIVER_PROVIDER_VERSION = "Version";

        private const string REBOOT_SCANNER = "RebootScanner";
        /// <summary>
        /// Argument names for a reboot request, a silent flag and a scanner identity, kept with the
        /// other names passed by string.
        /// </summary>
        private const string IS_SILENT = "IsSilent";
        private const string SCNR_IDENTITY = "ScannerIdentity";

        //all scanners group address
        private const string ALL_SCNRS_GROUP = "<scanner><group>*</group></scanner>";

        //XML parsing tags
        private const string TAG_NAME_ATTRIBUTE_LIST = "attrib_list";
        /// <summary>
        /// Element names read when parsing attribute replies: each attribute element has id, name
        /// and value children inside an attrib_list.
        /// </summary>
        private const string TAG_NAME_ATTRIBUTE = "attribute";
        private const string TAG_NAME_ATTRID = "id";
        private const string TAG_NAME_ATTRNAME = "name";
        private const string TAG_NAME_ATTRVAL = "value";
        private const string TAG_NAME_SCANNER = "scanner";
        private const string TAG_NAME_SCANNERS = "scanners";
        /// <summary>
        /// Element names for scanner entries; TAG_NAME_GUID is upper case while the rest are lower
        /// case, and XML names are case sensitive, so the spelling must match the reply exactly.
        /// </summary>
        private const string TAG_NAME_SCANNERID = "scannerID";
        private const string TAG_NAME_SERIAL = "serialnumber";
        private const string TAG_NAME_PNP = "pnp";
        private const string TAG_NAME_GUID = "GUID";
        private const string TAG_NAME_MODEL = "modelnumber";
        private const string TAG_NAME_STATUS = "status";
        private const string TAG_NAME_DATATYPE = "datatype";
        private const string TAG_NAME_DATALABEL = "datalabel";
        private const string TAG_NAME_RAWDATA = "rawdata";
        /// <summary>
        /// Literal tags for building XML by concatenation. For example, START_TAG_ATTRIB_LIST +
        /// "533,534" + END_TAG_ATTRIB_LIST gives "&lt;attrib_list&gt;533,534&lt;/attrib_list&gt;",
        /// the same shape as the list inside ATTRIB_LIST_INARG_TEMPL.
        /// </summary>
        private const string START_TAG_ATTRIB_LIST = "<attrib_list>";
        private const string END_TAG_ATTRIB_LIST = "</attrib_list>";
        private const string START_TAG_VALUE = "<value>";
        private const string END_TAG_VALUE = "</value>";
        private const string TAG_NAME_ARGXML = "arg-xml";
        // Firmware update strings
        private const string TAG_NAME_FU_SESS_START = "sess_start";
        /// <summary>
        /// Firmware update element names. TAG_NAME_FU_STATUS is "status", the same string as
        /// TAG_NAME_STATUS, so one element name serves both the scanner and the firmware update
        /// parsing.
        /// </summary>
        private const string TAG_NAME_FU_SESS_END = "sess_end";
        private const string TAG_NAME_FU_DL_START = "dl_start";
        private const string TAG_NAME_FU_DL_END = "dl_end";
        private const string TAG_NAME_FU_DL_PROG = "dl_progress";
        private const string TAG_NAME_FU_SESS_INFO = "sess_info";
        private const string TAG_NAME_FU_MAX_COUNT = "maxcount";
        private const string TAG_NAME_FU_SOFT_COMP = "software_component";
        private const string TAG_NAME_FU_PROGRESS = "progress";
        private const string TAG_NAME_FU_SIZE = "size";
        private const string TAG_NAME_FU_STATUS = "status";

        //Attribute Type
        // BT Scanner (type 14) use the middle ware even for USB notification, where as
        // We (RSM) listen to USB notification separetely 
        // Added to remove type 14 noti while BT scanner notification. 
        private const string ATTRIB_SCNR_TYPE = "type";

        //Logging
        private const string LOGING_REGISTRY_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\Zebra\Zebra Scanners\123Scan2\VeltaVan.dll";
        /// <summary>
        /// The key path begins with its root hive name, the full form the Microsoft.Win32
        /// Registry.GetValue helper takes; the two value names are read under that key.
        /// </summary>
        private const string LOGING_REGISTRY_VALUE = "level";
        private const string LOGING_REGISTRY_FILEPATH = "filepath";

        // Firmware update event strings
        private const string FU_STATUS_SS_STARTED = "Session Started";
        /// <summary>
        /// Display text for firmware update states. Only five ER_ texts begin with "Failed";
        /// "Session Failed" and "Download Failed" end with it, and the two warnings begin with
        /// "Warning:". A prefix test on "Failed" alone therefore misses two of the failure texts.
        /// </summary>
        private const string FU_STATUS_DL_STARTED = "Download Started";
        private const string FU_STATUS_DL_PROGRESS = "Download in Progress";
        private const string FU_STATUS_SS_ENDED = "Session Ended";
        private const string FU_STATUS_DL_ENDED = "Download Ended";
        private const string FU_STATUS_ER_SS_FAILED = "Session Failed";
        private const string FU_STATUS_ER_DL_FAILED = "Download Failed";
        private const string FU_STATUS_ER_FW_RESIDENT = "Warning: Firmware Resident";
        private const string FU_STATUS_ER_FW_UNKNOWN = "Warning: Firmware Unknown";
        private const string FU_STATUS_ER_FAILED = "Failed";
        private const string FU_STATUS_ER_FILENOTFOUND = "Failed: File Not Found";
        private const string FU_STATUS_ER_SCNR_DISCONN = "Failed: Scanner Disconnected";
        private const string FU_STATUS_ER_CHECKSUM = "Failed: Checksum Error";
        private const string FU_STATUS_ER_DL_UNDERWAY = "Failed: Another firmware download underway";

        //scanner types for scanner search
        private const short SCANNER_TYPE_IBMHID = 6;
        /// <summary>
        /// Scanner type codes held as short; comparing them with an int promotes without a cast,
        /// but storing an int into a short field needs one.
        /// </summary>
        private const short SCANNER_TYPE_HID = 8;
        private const short SCANNER_TYPE_IBMTT = 9;
        private const short SCANNER_TYPE_SNAPI = 2;
        /// <summary>
        /// Attach state values 0 and 1. They share the short type with the scanner type codes but
        /// are a separate set, so 0 here has nothing to do with any type number.
        /// </summary>
        private const short SCANNER_ATTACHED = 0;
        private const short SCANNER_DETACHED = 1;
        // Refer 'enum SCANNER_TYPES' in CoreScanner.dll
        public const short SCANNER_TYPES_SSI_BT = 11; // = 0x000b

        //scanner type strings for TriggerType registry update
        private const string SCANNER_HIDKB = "USBHIDKB";
        /// <summary>
        /// Text names for scanner types. SCANNER_HIDKB, SCANNER_IBMHID and SCANNER_IBMTT match the
        /// three numeric codes above by name only; nothing in this file maps one form to the other.
        /// </summary>
        private const string SCANNER_SNAPI = "SNAPI";
        private const string SCANNER_IBMHID = "USBIBMHID";
        private const string SCANNER_UBS_OPOS = "USBOPOS";
        private const string SCANNER_IBMTT = "USBIBMTT";
        private const string SCANNER_SSIBT = "SSI_BT";

        /// <summary>
        /// CSCNR_STATUS_DEFAULT is -1, unlike every other status code here, so a variable starting
        /// at this value cannot be mistaken for success (0), failure (1), locked (10) or download
        /// in progress (503).
        /// </summary>
        private const int CSCNR_STATUS_DEFAULT = -1;
        private const int CSCNR_STATUS_SUCCESS = 0;
        private const int CSCNR_STATUS_DOWNLOADINPROGRESS = 503;
        private const int CSCNR_STATUS_FAILURE = 1;
        private const int CSCNR_STATUS_LOCKED = 10;

        /// <summary>
        /// Upper bound on device count, at 255 the largest value one unsigned byte can hold.
        /// </summary>
        private const int MAX_NUM_DEVICES = 255;

        //CoreScanner input argument templates
        private const string EVENT_REGISTRATION_INARGS = "<inArgs><cmdArgs><arg-int>5</arg-int><arg-int>1,2,8,16,32</arg-int></cmdArgs></inArgs>";
        /// <summary>
        /// Attribute read request; {0} takes the scanner id through string.Format. The list holds
        /// the model, serial, manufacture date, configuration name, scale present, scale, RSM
        /// version, device class, firmware version and top level release name ids.
        /// ATTRIB_LIST_INARG_WITHOUT_COMBINED_FW_TEMPL is the same text minus the final 20012.
        /// </summary>
        private const string ATTRIB_LIST_INARG_TEMPL = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml><attrib_list>533,534,535,616,965,991,992,993,994,998,20011,20007,20004,20012</attrib_list></arg-xml></cmdArgs></inArgs>";
        /// <summary>
        /// Same shape as the template above but asks only for the device class id, 20007.
        /// </summary>
        private const string ATTRIB_LIST_DEVICE_CLASS = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml><attrib_list>20007</attrib_list></arg-xml></cmdArgs></inArgs>";
        /// <summary>
        /// Empty input envelope with no placeholder, passed as is.
        /// </summary>
        private const string GET_DEVICE_TOPOLOGY_INARG = "<inArgs></inArgs>";
        /// <summary>
        /// GET_DEVICE_TOPOLOGY_EX_INARG, GET_EX_ASSET_INFO and NO_CMDARG_TEMPL hold identical text:
        /// a scanner id in {0} and no cmdArgs.
        /// </summary>
        private const string GET_DEVICE_TOPOLOGY_EX_INARG = "<inArgs><scannerID>{0}</scannerID></inArgs>";
        private const string GET_EX_ASSET_INFO = "<inArgs><scannerID>{0}</scannerID></inArgs>";
        private const string ATTRIB_LIST_INARG_WITHOUT_COMBINED_FW_TEMPL = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml><attrib_list>533,534,535,616,965,991,992,993,994,998,20011,20007,20004</attrib_list></arg-xml></cmdArgs></inArgs>";
        /// <summary>
        /// {0} is the scanner id, {1} goes inside uif_code_list and {2} inside an arg-int. Braces
        /// in a format value would be taken as placeholders, so only these three indices may
        /// appear.
        /// </summary>
        private const string BEEPER_LED_INARG_TEMPL = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml><uif_code_list>{1}</uif_code_list></arg-xml><arg-int>{2}</arg-int></cmdArgs></inArgs>";
        /// <summary>
        /// The three switch templates differ only in the arg-string value; each sends TRUE then
        /// FALSE as its two arg-bool values, and each takes just the scanner id in {0}.
        /// </summary>
        private const string SWITCH_TO_IBMHID = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-string>XUA-45001-1</arg-string><arg-bool>TRUE</arg-bool><arg-bool>FALSE</arg-bool></cmdArgs></inArgs>";
        private const string SWITCH_TO_USB_OPOS = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-string>XUA-45001-8</arg-string><arg-bool>TRUE</arg-bool><arg-bool>FALSE</arg-bool></cmdArgs></inArgs>";
        private const string SWITCH_TO_SNAPI = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-string>XUA-45001-9</arg-string><arg-bool>TRUE</arg-bool><arg-bool>FALSE</arg-bool></cmdArgs></inArgs>";
        /// <summary>
        /// GET_ATTRIB_INARG_TEMPL and SET_ATTRIB_INARG_TEMPL hold the same text. {1} is placed raw
        /// inside arg-xml, so it must already be an XML fragment such as an attrib_list element.
        /// </summary>
        private const string GET_ATTRIB_INARG_TEMPL = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml>{1}</arg-xml></cmdArgs></inArgs>";
        private const string SET_ATTRIB_INARG_TEMPL = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml>{1}</arg-xml></cmdArgs></inArgs>";
        /// <summary>
        /// Scanner id in {0}; the single arg-bool is fixed at TRUE.
        /// </summary>
        private const string REBOOT_SCANNER_INARG_TEMPL = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-bool>TRUE</arg-bool></cmdArgs></inArgs>";
        /// <summary>
        /// Writes attribute 6001, the ATTRID_SET_DEFAULTS id, with datatype X; {1} becomes the
        /// value text and {0} the scanner id.
        /// </summary>
        private const string SET_TO_DEFAULTS_SCANNER_INARG_TEMPL = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml><attrib_list><attribute><id>6001</id><datatype>X</datatype><value>{1}</value></attribute></attrib_list></arg-xml></cmdArgs></inArgs>";
        /// <summary>
        /// Example: string.Format(NO_CMDARG_TEMPL, 3) gives
        /// "&lt;inArgs&gt;&lt;scannerID&gt;3&lt;/scannerID&gt;&lt;/inArgs&gt;".
        /// </summary>
        private const string NO_CMDARG_TEMPL = "<inArgs><scannerID>{0}</scannerID></inArgs>";
        /// <summary>
        /// {0} is the scanner id, {1} goes into arg-string and {2} into arg-int, in that order.
        /// </summary>
        private const string UPDATE_FIRMWARE_INARG_TEMPL = "<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-string>{1}</arg-string><arg-int>{2}</arg-int></cmdArgs></inArgs>";

        //CoreScanner opcodes
        private const int OP_REGISTER_FOR_EVENTS = 1001;
        /// <summary>
        /// Opcodes are plain integers passed to CoreScanner; the compiler cannot tie one to its
        /// matching input template, so each pairing rests on using the right constant together.
        /// </summary>
        private const int OP_UNREGISTER_FOR_EVENTS = 1002;
        private const int OP_RSM_ATTR_GET = 5001;
        private const int OP_RSM_ALL_ATTR_GET = 5000;
        private const int OP_RSM_ATTR_SET = 5004;
        private const int OP_RSM_ATTR_STORE = 5005;
        private const int OP_REBOOT_SCANNER = 2019;
        private const int OP_START_NEW_FIRMWARE = 5014;
        private const int OP_ABORT_FIRMWARE_UPDATE = 2001;
        private const int OP_UPDATE_FIRMWARE = 5017;
        private const int OP_GET_DEVICE_TOPOLOGY = 5006;
        private const int OP_UNINSTALL_SYMBOL_DEVICES = 5010;
        private const int OP_REBOOT_ALL_DEVICES = 1003;
        /// <summary>
        /// Same kind of opcode value as the OP_ constants, though named without that prefix.
        /// </summary>
        private const int DISCONNECT_BT_SCANNER = 2023;
        private const int OP_SET_ACTION_SEQUENCE = 6001;
        /// <summary>
        /// OP_GET_DEVICE_TOPOLOGY_EX goes with GET_DEVICE_TOPOLOGY_EX_INARG, which adds a scanner
        /// id, while OP_GET_DEVICE_TOPOLOGY goes with the empty GET_DEVICE_TOPOLOGY_INARG.
        /// </summary>
        private const int OP_GET_DEVICE_TOPOLOGY_EX = 5008;
        private const int OP_GET_EX_ASSET_INFO = 5019;

        private const int IMAGE_COMPLETE = 1;
        /// <summary>
        /// Complete attrib_list with no placeholders: two entries for the same id, 20010, datatype
        /// B, the first with value 1 and the second with value 2, in that order.
        /// </summary>
        private const string PRIVILLIAGE_MODE_SET = "<attrib_list><attribute><id>20010</id><datatype>B</datatype><value>1</value></attribute><attribute><id>20010</id><datatype>B</datatype><value>2</value></attribute></attrib_list>";
        private const string ATTRIB_CONTEXT_ADDRESS = "5005";
        /// <summary>
        /// An attribute list holding one empty attribute element, with no id or value inside.
        /// </summary>
        private const string EMPTY_XML_RESPONSE = "<attrib_list><attribute></attribute></attrib_list>";

        #endregion

        #region fields

        /// <summary>
        /// Static, so one reference is shared by every RsmCommunicationManager instance in the
        /// process; it starts out null.
        /// </summary>
        private static RsmCommunicationManager instance = null;

        /// <summary>
        /// Readonly, so these logging settings can be assigned only in a field initializer or a
        /// constructor and stay fixed for the life of the object.
        /// </summary>
        internal readonly bool logging;
        internal readonly int loglevel;
        internal readonly StreamWriter logfileWriter;

        /// <summary>
        /// Starts false; read and written only through the DirectCoreScannerAccess property below.
        /// </summary>
        private bool directCoreScannerAccess = false;

        //declarations to call scanners
        private static CoreScanner.CCoreScannerClass coreScanner = null;

        /// <summary>
        /// Static like coreScanner, so the address array is shared across instances and starts
        /// null.
        /// </summary>
        private static IPAddress[] hostAddresses = null;

        //switching to USB modes constants
        private const int SWITCHING_REBOOT = 0x40;
        /// <summary>
        /// Each switching value is a single distinct bit, so several can be OR-ed into one int and
        /// tested with &amp;. For example, SWITCHING_SNAPI | SWITCHING_REBOOT is 0x44, and (0x44
        /// &amp; SWITCHING_OPOS) is 0, so OPOS is not set.
        /// </summary>
        private const int SWITCHING_COMPLETE = 0x20;
        private const int SWITCHING_SNAPI_ERROR = 0x8;
        private const int SWITCHING_SNAPI = 0x4;
        private const int SWITCHING_OPOS = 0x2;
        private const int SWITCHING_HIDKB = 0x1;
        private const int SWITCHING_TT = 0x80;
        private const int SWITCHING_USB_OPOS = 0x100;

        #endregion fields

        #region events

        /// <summary>
        /// RegisterHosts completed event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler RegisterHostsCompleted;

        /// <summary>
        /// RegisterHosts progress changed event of VeltaVan middleware
        /// </summary>
        public event RegisterHostsProgressChangedEventHandler RegisterHostsProgressChanged;

        /// <summary>
        /// DiscoverScanners Progress Changed event of VeltaVan middleware
        /// </summary>
        public event DiscoverScannersProgressChangedEventHandler DiscoverScannersProgressChanged;

        /// <summary>
        /// DiscoveryCompleted event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler DiscoverScannersCompleted;

        /// <summary>
        /// RsmScannerFound event of VeltaVan middleware
        /// </summary>
        public event ScannerDiscoveryEventHandler ScannerFound;
        
        /// <summary>
        /// RsmScannerLost event of VeltaVan middleware
        /// </summary>
        public event ScannerDiscoveryEventHandler ScannerLost;

        /// <summary>
        /// BarcodeData event of VeltaVan middleware
        /// </summary>
        public event BarcodeDataEventHandler BarcodeDataEvent;

        /// <summary>
        /// GetAttributeIdentitiesProgressChanged event of VeltaVan middleware
        /// </summary>
        public event RsmProgressChangedEventHandler GetAttributeIdentitiesProgressChanged;

        /// <summary>
        /// GetAttributeIdentitiesCompleted event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler GetAttributeIdentitiesCompleted;

        /// <summary>
        /// UnregisterHosts Completed event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler UnregisterHostsCompleted;

        /// <summary>
        /// GetConfigurationsProgressChanged event of VeltaVan middleware
        /// </summary>
        public event RsmProgressChangedEventHandler GetConfigurationsProgressChanged;

        /// <summary>
        /// GetConfigurationsCompleted event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler GetConfigurationsCompleted;

        /// <summary>
        /// StoreAttributes Completed event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler StoreAttributesCompleted;

        /// <summary>
        /// SetAttributes Completed event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler SetAttributesCompleted;

        /// <summary>
        /// StoreAttributes progress changed event of VeltaVan middleware
        /// </summary>
        public event RsmProgressChangedEventHandler StoreAttributesProgressChanged;

        /// <summary>
        /// SetAttributes progress changed event of VeltaVan middleware
        /// </summary>
        public event RsmProgressChangedEventHandler SetAttributesProgressChanged;

        /// <summary>
        /// GetAttributes completed event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler GetAttributesCompleted;

        /// <summary>
        /// GetAttributes progress changed event of VeltaVan middleware
        /// </summary>
        public event RsmProgressChangedEventHandler GetAttributesProgressChanged;

        /// <summary>
        /// UpdateFirmware completed event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler UpdateFirmwareCompleted;

        /// <summary>
        /// UpdateFirmware progress changed event of VeltaVan middleware
        /// </summary>
        public event UpdateFirmwareProgressChangedEventHandler UpdateFirmwareProgressChanged;

        /// <summary>
        /// ActivateNewFirmware Completed event of VeltaVan middleware
        /// </summary>
        public event AsyncCompletedEventHandler ActivateNewFirmwareCompleted;

        /// <summary>
        /// ActivateNewFirmware progress changed event of VeltaVan middleware
        /// </summary>
        public event RsmProgressChangedEventHandler  ActivateNewFirmwareProgressChanged;

        /// <summary>
        /// UnregisterHosts progress changed event of VeltaVan middleware
        /// </summary>
        public event UnregisterHostsProgressChangedEventHandler UnregisterHostsProgressChanged;

        /// <summary>
        /// ScannerNotification event of VeltaVan middleware
        /// </summary>
        public event ScannerNotificationEventHandler ScannerNotificationEventOccured;
        
        #endregion events

        #region public properties
        /// <summary>
        /// Turning communication off also clears coreScannerAutoSwitching.
        /// </summary>
        public bool EnableCommunicatonWithScanner
        {
            get
            {
                return enableCommunicatonWithScanner;
            }
            set
            {
                enableCommunicatonWithScanner = value;
                // Only the false case changes the second flag; setting true again leaves
                // coreScannerAutoSwitching as it is, so auto switching has to be turned back on
                // separately.
                if (!enableCommunicatonWithScanner)
                {
                    coreScannerAutoSwitching = false;
                }
            }
        }

        /// <summary>
        /// Plain get and set over directCoreScannerAccess, with no side effects.
        /// </summary>
        public bool DirectCoreScannerAccess
        {
            get
            {
                return directCoreScannerAccess;
            }
            set
            {
                directCoreScannerAccess = value;
            }
        }
        
        /// <summary>
        /// Returns the stored List itself, not a copy, so a caller that adds or removes ids changes
        /// the list this object holds; the setter likewise keeps the caller's list, and null is
        /// accepted.
        /// </summary>
        public List<int> AutoSwitchExceptionScannerIDList
        {
            get
            {
                return autoSwitchExceptionScannerIDList;
            }
            set
            {
                autoSwitchExceptionScannerIDList = value;
            }
        }

        /// <summary>
        /// Static auto-property shared by all instances; it is false until something sets it.
        /// </summary>
        public static bool ApplicationAliveState { get; set; }
        #endregion public properties

        /// <summary>
        /// Method to cancel a asynchronous method call
        /// </summary>
        /// <param name="userState">user state used when initiating the call</param>
        public void CancelAsync(Object userState)
        {
            // Cancellation works only through the userState given to the ...Async call; if no call
            // state is stored under it, the method does nothing.
            AsyncCallState callState;
            if (callStateCollection.GetValue(userState, out callState))
            {
                // Sets a flag on the shared call state rather than stopping the thread, so
                // cancellation takes effect only when the worker next reads Cancelled.
                callState.Cancelled = true;
                // A firmware update may be waiting on fwUpdateEventNotifier rather than checking
                // the flag, so it also needs a queued event to wake up.
                if (callState.FirmwareUpdateCalled)
                {
                    // Built from the first scanner of the call, so this path assumes the call
                    // state holds at least one scanner.
                    FirmwareUpdateState fwState = new FirmwareUpdateState(callState.Scanners[0], callState);
                    // The add happens under fwUpdateEventQueueSync, so it stays serialized with
                    // any other code that locks the same object around the queue.
                    lock (fwUpdateEventQueueSync)
                    {
                        fwUpdateEventQueue.Add(fwState);
                        // Signalling after the add means a waiter woken by the notifier finds this
                        // entry already in the queue.
                        fwUpdateEventNotifier.Set();
                    }
                }
            }
        }

        #region asynchronous calls
        /// <summary>
        /// Method to register all hosts in the range specified
        /// </summary>
        /// <param name="startIpAddress">starting IP address of the range</param>
        /// <param name="endIpAddress">ending IP address of the range</param>
        /// <param name="userState">user state</param>
        public void RegisterHostsAsync(IPAddress startIpAddress, IPAddress endIpAddress, Object userState)
        {
            // The worker runs on a new thread and gets the call state as its single object
            // argument through ParameterizedThreadStart.
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(RegisterHosts));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread, startIpAddress, endIpAddress);
            // The call state is stored before Start, so a CancelAsync for this userState made as
            // soon as this method returns already finds it.
            callStateCollection.AddValue(userState, callState);
            // Copying both cultures makes the worker format and parse numbers, dates and resource
            // text the same way as the calling thread rather than with the thread default.
            asyncOperationThread.CurrentCulture = Thread .CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        /// <summary>
        /// Method to register a specific host
        /// </summary>
        /// <param name="hostIpAddress">IP address of the host</param>
        /// <param name="userState">user state</param>
        public void RegisterHostsAsync(IPAddress hostIpAddress, Object userState)
        {
            // Single-host form: the call state holds one address instead of a start and end pair,
            // and the same RegisterHosts worker runs.
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(RegisterHosts));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread, hostIpAddress);
            callStateCollection.AddValue(userState, callState);
            asyncOperationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        /// <summary>
        /// Method to register hosts specified fixed mask bit notation eg. 10.16.146.0/24
        /// Here the first 24 bits are the network id and so there would be 256 addresses to be registered.
        /// </summary>
        /// <param name="ipAddressSlashFixedMaskBits">ip address network and the netmask in CIDR notation </param>
        /// <param name="userState">user state</param>
        public void RegisterHostsAsync(string ipAddressSlashFixedMaskBits, Object userState)
        {
            // The CIDR text is turned into a start and end address on the caller's thread, before
            // any thread or call state exists, and then follows the same path as the range
            // overload.
            IPAddress startIpAddress;
            IPAddress endIpAddress;
            FindIpAddressRange(ipAddressSlashFixedMaskBits, out startIpAddress, out endIpAddress);
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(RegisterHosts));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread, startIpAddress, endIpAddress);
            callStateCollection.AddValue(userState, callState);
            asyncOperationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        /// <summary>
        /// Obsolete with error set to true, so any call to this overload fails to compile.
        /// </summary>
        [Obsolete("Deprecated", true)]
        public void UnregisterHostsAsync(IPAddress startIpAddress, IPAddress endIpAddress, Object userState)
        {
            // Same thread setup as the live overloads, but UnregisterHosts runs with a range held
            // in the call state.
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(UnregisterHosts));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread, startIpAddress, endIpAddress);
            callStateCollection.AddValue(userState, callState);
            asyncOperationThread.CurrentCulture = Thread .CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        /// <summary>
        /// Compile-time error on use, like the range overload above.
        /// </summary>
        [Obsolete("Deprecated", true)]
        public void UnregisterHostsAsync(IPAddress hostIpAddress, Object userState)
        {
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(UnregisterHosts));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread, hostIpAddress);
            callStateCollection.AddValue(userState, callState);
            asyncOperationThread.CurrentCulture = Thread .CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        /// <summary>
        /// Method to unregister the hosts
        /// </summary>
        /// <param name="userState">user state</param>
        public void UnregisterHostsAsync(Object userState)
        {
            // Call state holds no addresses, only the user state and thread, and UnregisterHosts
            // runs with it.
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(UnregisterHosts));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread);
            callStateCollection.AddValue(userState, callState);
            asyncOperationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        /// <summary>
        /// Method to Discover the Scanners Async
        /// </summary>
        /// <param name="userState">user state</param>
        public void DiscoverScannersAsync(Object userState)
        {
            // No host is given, so the call state carries no address for DiscoverScanners.
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(DiscoverScanners));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread);
            callStateCollection.AddValue(userState, callState);
            asyncOperationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        /// <summary>
        /// Method to discover all scanners on a host
        /// </summary>
        /// <param name="hostIpAddress">IP Address of the host</param>
        /// <param name="userState">user state</param>
        public void DiscoverScannersAsync(IPAddress hostIpAddress, Object userState)
        {
            // One host address is stored in the call state for DiscoverScanners to use.
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(DiscoverScanners));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread, hostIpAddress);
            callStateCollection.AddValue(userState, callState);
            asyncOperationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        /// <summary>
        /// Method to discover all scanners within a specified range of hosts
        /// </summary>
        /// <param name="startIpAddress">Starting IP Address of the Host</param>
        /// <param name="endIpAddress">Ending IP Address of the Host</param>
        /// <param name="userState">user state</param>
        public void DiscoverScannersAsync(IPAddress startIpAddress, IPAddress endIpAddress, Object userState)
        {
            // Range form of discovery; the start and end addresses travel in the call state as
            // given.
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(DiscoverScanners));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread, startIpAddress, endIpAddress);
            callStateCollection.AddValue(userState, callState);
            asyncOperationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        /// <summary>
        /// Method to discover the attributes
        /// </summary>
        /// <param name="scannerQueries">array of scanner queries</param>
        /// <param name="userState">user state</param>
        [Obsolete("Deprecated", true)]
        public void GetAttributesAsync(IScannerQuery[] scannerQueries, Object userState)
        {
            // Obsolete with error set to true, so any call fails to compile.
            Thread asyncOperationThread = new Thread(new ParameterizedThreadStart(GetAttributes));
            asyncOperationThread.IsBackground = true; // set thread to background to prevent app from hanging when app closed
            AsyncCallState callState = new AsyncCallState(userState, asyncOperationThread);
            // The queries are attached to the call state before it is stored and the thread
            // starts, so the worker receives them together with the user state.
            callState.ScannerQueries = scannerQueries;
            callStateCollection.AddValue(userState, callState);
            asyncOperationThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            asyncOperationThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            asyncOperationThread.Start(callState);
        }

        #endregion asynchronous calls
    }
}
