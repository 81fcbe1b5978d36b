namespace VeltaVan
{
    using System.Management;

    /// <summary>
    /// Response status codes. Success and Succeeded share the value 0, so converting 0 to a string
    /// or switching on it cannot tell them apart, and both names parse to the same value. Default
    /// is -1, so a freshly defaulted field (0) reads as Success, not Default; assign Default
    /// explicitly when no response exists yet. Some numbers coincide with CoreScannerStatus codes
    /// but mean different things: 107 is ManagementError here and ErrorInvalidArg there, 108 is
    /// FirmwareUpdateError here and ErrorInvalidScannerId there. A driver status code cannot be
    /// cast straight to this enum. The 1000 range marks failures of CoreScanner driver calls
    /// themselves.
    /// </summary>
    public enum ResponseStatusValues : int
    {
        /// <summary>Initial Default</summary>
        Default = -1,
        /// <summary>Indicates success.</summary>
        Success = 0,
        /// <summary>Indicates success.</summary>
        Succeeded = 0,
        /// <summary>Indicates a generic failure.</summary>
        GenericFailure = 1,
        /// <summary>Indicates a targed file was not found.</summary>
        FileNotFound = 106,
        /// <summary>Indicates the management server encountered and error.</summary>
        ManagementError = 107,
        /// <summary>Indicates that firmware failed ot update.</summary>
        FirmwareUpdateError = 108,
        /// <summary>Indicates that the firmware file failed the checksum test.</summary>
        FileChecksumError = 109,
        /// <summary>Indicates that the firmware is already resident on the target scanner.</summary>
        FirmwareAlreadyResident = 110,
        /// <summary>Indicates that the firmware on the scanner is a newer build than is available in the Firmware directory.</summary>
        FirmwareUnknown = 111,
        /// <summary>Indicates that the scanner is unreachable.</summary>
        ScannerUnreachable = 112,
        /// <summary>Indicates that an inavlid parameter was sent to RSM.</summary>
        InvalidParameter = 114,
        /// <summary>Indicates that RSM is busy.</summary>
        ServerBusy = 115,
        /// <summary>Indicates that the requested configuration schema file was not found.</summary>
        SchemaNotFound = 116,
        /// <summary>Indicates that a firmware download is already underway.</summary>
        FirmwareDownloadAlreadyUnderway = 118,
        /// <summary>Indicates that the driver did not respond.</summary>
        DriverResponseEmpty = 122,
        /// <summary>Indicates that the driver refused the request.</summary>
        RequestFailedInDriver = 123,
        /// <summary>Indicates that the request failed in the scanner.</summary>
        RequestFailedInScanner = 124,
        /// <summary>Indicates that the firmware download has been aborted.</summary>
        FirmwareUpdateAborted = 125,
        /// <summary>Indicates that the request method is not supported.</summary>
        MethodNotSupported = 130,
        /// <summary>Indicates that the request property is not supported.</summary>
        PropertyNotSupported = 131,

        /// <summary>Indicates that a host registration failure occured.</summary>
        HostRegistrationFailure = 140, //Answer given by device manager that computer couldnt be registered
        /// <summary>Indicates that a host disconnected early after a firmware process start.</summary>
        ScnrDisconnectedDuringFWUpdate = 141,

        /// <summary>Indicates that the CoreScanner driver open method failed.</summary>
        CoreScannerOpenFailure = 1000,
        /// <summary>Indicates that the CoreScanner driver get scanners method failed.</summary>
        CoreScannerGetScannersFailure = 1001,
        /// <summary>Indicates that the CoreScanner driver exec method failed.</summary>
        CoreScannerExecMethodFailure = 1002,
        // Names the callers use; an alias is another spelling of a member above.
        API_CANNOT_CAST_TO_CSCANNER,
        API_DRIVER_CORRUPTED,
        API_INVALID_PARAMETER_PASSED,
        FIRMWARE_UPDGROUP_FAILED,
        GENERIC_CORESCANNER_API_FAILED,
        GENERIC_WMI_ERROR,
        INVALID_FIRMWARE_FILE,
        INVALID_RESPONSE,
        UNKNOWN_SCANNER,
        UnknownResult,
        API_ATTRIBUTE_NOT_SUPPORTED = PropertyNotSupported,
        API_COMMAND_NOT_SUPPORTED = MethodNotSupported,
        CHECKSUM_ERROR_IN_FILE = FileChecksumError,
        FILE_NOT_EXIST = FileNotFound,
        FIRMWARE_ALREADY_RESIDENT = FirmwareAlreadyResident,
        FIRMWARE_UNKNOWN = FirmwareUnknown,
        FIRMWARE_UPDATE_ALREADY_IN_PROGRESS = FirmwareDownloadAlreadyUnderway,
        INVALID_PARAMETER = InvalidParameter,
        SCANNER_DISCONNECTED_DURING_FWUP = ScnrDisconnectedDuringFWUpdate,
        SUCCESS = Success,
    }
}
