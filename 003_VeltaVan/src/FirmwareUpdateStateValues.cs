namespace VeltaVan
{
    using System.Management;

    /// <summary>
    /// Firmware update states. The numbers are not in sequence order: SessionEnded (11) sorts below
    /// DownloadEnded (12), so compare states by equality, not by ordering.
    /// </summary>
    public enum FirmwareUpdateStateValues : int
    {
        /// <summary>Represents an invalid state.</summary>
        Invalid = -1,
        /// <summary>Indicates the initial state.</summary>
        Initial = 0,
        /// <summary>Indicates the that update session has been started.</summary>
        SessionStarted = 1,
        /// <summary>Indicates that the download process has started.</summary>
        DownloadStarted = 2,
        /// <summary>Indiactes that the download is in progress.</summary>
        DownloadInProgress = 3,
        /// <summary>Indicates that the download has ended and the scanner is now in a rebooting state.</summary>
        DownloadEnded = 12,
        /// <summary>Indicates that the update session has ended.</summary>
        SessionEnded = 11,
        /// <summary>Indicates that the download has resulted in an error.</summary>
        Error = 100, 
        /// <summary>Indicates that the download process has been aborted.</summary>
        Aborted = 200,
        // Names the callers use; an alias is another spelling of a member above.
        HANDSHAKE_SUCCESS = DownloadInProgress,
    }
}
