namespace VeltaVan
{
    using System.Management;

    /// <summary>CoreScanner status codes.</summary>
    internal enum CoreScannerStatus
    {
        /// <summary>Indicates success.</summary>
        Success = 0, 
        /// <summary>Indicates an invalid argument.</summary>
        ErrorInvalidArg = 107,
        /// <summary>Indicates an invalid scanner id.</summary>
        ErrorInvalidScannerId = 108,
        /// <summary>Indicates a device unavailable.</summary>
        ErrorDeviceUnavailable = 112,
        /// <summary>Indicates an invalid opcode.</summary>
        ErrorInvalidOpcode = 113,
        /// <summary>Indicates an invalid type.</summary>
        ErrorInvalidType = 114,
        /// <summary>Indicates an operation failure.</summary>
        ErrorOperationFailed = 117,
        /// <summary>Indicates the request failed.</summary>
        ErrorRequestFailed = 118,
        /// <summary>Indicates already opened.</summary>
        ErrorAlreadyOpened = 200, 
        /// <summary>Indicates invalid input XML.</summary>
        ErrorInvalidInXml = 300,
        /// <summary>Indicates invalid XML.</summary>
        ErrorXmlInvalidArg = 308,
        /// <summary>Indicates XMLin exceeds length.</summary>
        ErrorXmlInXmlExceedLength = 310,
        /// <summary>Indicates the XML exceeds the buffer length.</summary>
        ErrorXmlExceedBufferLength = 311,
        /// <summary>Indiactes an invalid firmware data file.</summary>
        ErrorFwInvalidDatfile = 500,
        /// <summary>Indicates the firmware update failed in the scanner.</summary>
        ErrorFwUpdateFailedInScnr = 501,
        /// <summary>Indicates the firmware read from the data file failed.</summary>
        ErrorFwReadFailedDatfile = 502,
        /// <summary>Indicates the firmware update is currently in progress.</summary>
        ErrorFwUpdateInProgress = 503,
        /// <summary>Indicates the firmware update has already been aborted.</summary>
        ErrorFwUpdateAlreadyAborted = 504,
        /// <summary>Indicates the scanner was disconnected fromthe host during a firmware update.</summary>
        ErrorScnrDisconnectedDuringFWUpdate = 506,
        /// <summary>Indicates a successful completion.</summary>
        StatusFwSwcompResident = 600
    };
}
