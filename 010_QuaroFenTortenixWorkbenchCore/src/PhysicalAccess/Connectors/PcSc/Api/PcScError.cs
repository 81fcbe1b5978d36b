/*
 * Maps the int status codes of the PC/SC smart card API to named members, each with a Description
 * attribute that holds a readable message. Every member except ScardSSuccess has its top bit set,
 * so it is negative as an int; for that reason the values are written in hex behind unchecked
 * casts. The last three members are shorter aliases for existing values.
 */
using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Backed by int so that a status held as a signed int converts by a plain cast. A code with no
    /// member still converts, but it has no name and Enum.IsDefined returns false for it.
    /// </summary>
    public enum PcScError : int
    {
        /// <summary>
        /// Zero is the only success value. Every other member, aliases included, is negative, so a
        /// success check needs to compare against this member only.
        /// </summary>
        [Description("Successful execution.")]
        ScardSSuccess = 0,

        //fatal error
        [Description("An internal consistency check failed.")]
        ScardFInternalError = unchecked((int)0x80100001),

        /// <summary>
        /// Each negative member needs an unchecked cast because its hex literal is above
        /// int.MaxValue. The cast keeps the bit pattern: 0x80100002 becomes -2146435070. The codes
        /// from 0x80100001 to 0x80100034 rise by one each.
        /// </summary>
        [Description("The action was cancelled by an SCardCancel request.")]
        ScardECancelled = unchecked((int)0x80100002),

        /// <summary>
        /// Concerns the handle argument only; ScardEInvalidParameter and ScardEInvalidValue report
        /// other arguments that could not be interpreted or had bad values.
        /// </summary>
        [Description("The supplied handle was invalid.")]
        ScardEInvalidHandle = unchecked((int)0x80100003),

        [Description("One or more of the supplied parameters could not be properly interpreted.")]
        ScardEInvalidParameter = unchecked((int)0x80100004),

        [Description("Registry startup information is missing or invalid.")]
        ScardEInvalidTarget = unchecked((int)0x80100005),

        /// <summary>
        /// Means host memory ran out. A caller buffer that is too small is
        /// ScardEInsufficientBuffer, a short PCI receive buffer is ScardEPciTooSmall, and full card
        /// storage is ScardEWriteTooMany.
        /// </summary>
        [Description("Not enough memory available to complete this command.")]
        ScardENoMemory = unchecked((int)0x80100006),

        //fatal error
        [Description("An internal consistency timer has expired.")]
        ScardFWaitedTooLong = unchecked((int)0x80100007),

        [Description("The data buffer to receive returned data is too small for the returned data.")]
        ScardEInsufficientBuffer = unchecked((int)0x80100008),

        /// <summary>
        /// Three reader codes differ: this one means the name is not known, ScardEReaderUnavailable
        /// means a known reader cannot be used now, and ScardENoReadersAvailable means no reader
        /// can be found.
        /// </summary>
        [Description("The specified reader name is not recognized.")]
        ScardEUnknownReader = unchecked((int)0x80100009),

        /// <summary>
        /// Raised when a timeout the caller gave expires, unlike ScardFWaitedTooLong, which
        /// concerns an internal timer.
        /// </summary>
        [Description("The user-specified timeout value has expired.")]
        ScardETimeout = unchecked((int)0x8010000A),

        /// <summary>
        /// Matches the situation that DeviceStates.Exclusive reports when reader states are polled.
        /// </summary>
        [Description("The smart card cannot be accessed because of other connections outstanding.")]
        ScardESharingViolation = unchecked((int)0x8010000B),

        /// <summary>
        /// Means no card was there for the operation, while ScardWRemovedCard reports a card taken
        /// out so that communication cannot continue.
        /// </summary>
        [Description("The operation requires a smart card), but no smart card is currently in the device.")]
        ScardENoSmartcard = unchecked((int)0x8010000C),

        [Description("The specified smart card name is not recognized.")]
        ScardEUnknownCard = unchecked((int)0x8010000D),

        [Description("The system could not dispose of the media in the requested manner.")]
        ScardECantDispose = unchecked((int)0x8010000E),

        /// <summary>
        /// Returned when none of the ProtocolId flags requested fits the protocol the card is
        /// already using.
        /// </summary>
        [Description("The requested protocols are incompatible with the protocol currently in use with the smart card.")]
        ScardEProtoMismatch = unchecked((int)0x8010000F),

        [Description("The reader or smart card is not ready to accept commands.")]
        ScardENotReady = unchecked((int)0x80100010),

        [Description("One or more of the supplied parameters values could not be properly interpreted.")]
        ScardEInvalidValue = unchecked((int)0x80100011),

        /// <summary>
        /// One of three cancellation codes: ScardECancelled follows an explicit cancel request,
        /// this one a system action, and ScardWCancelledByUser a user action.
        /// </summary>
        [Description("The action was cancelled by the system), presumably to log off or shut down.")]
        ScardESystemCancelled = unchecked((int)0x80100012),

        //fatal error
        [Description("An internal communications error has been detected.")]
        ScardFCommError = unchecked((int)0x80100013),

        [Description("An internal error has been detected), but the source is unknown.")]
        ScardFUnknownError = unchecked((int)0x80100014),

        [Description("An ATR obtained from the registry is not a valid ATR string.")]
        ScardEInvalidAtr = unchecked((int)0x80100015),

        /// <summary>
        /// The alias NotTransacted has this same value.
        /// </summary>
        [Description("An attempt was made to end a non-existent transaction.")]
        ScardENotTransacted = unchecked((int)0x80100016),

        [Description("The specified reader is not currently available for use.")]
        ScardEReaderUnavailable = unchecked((int)0x80100017),

        [Description("The operation has been aborted to allow the server application to exit.")]
        ScardPShutdown = unchecked((int)0x80100018),

        [Description("The PCI Receive buffer was too small.")]
        ScardEPciTooSmall = unchecked((int)0x80100019),

        [Description("The reader driver does not meet minimal requirements for support.")]
        ScardEReaderUnsupported = unchecked((int)0x8010001A),

        [Description("The reader driver did not produce a unique reader name.")]
        ScardEDuplicateReader = unchecked((int)0x8010001B),

        [Description("The smart card does not meet minimal requirements for support.")]
        ScardECardUnsupported = unchecked((int)0x8010001C),

        /// <summary>
        /// Both this code and ScardEServiceStopped mean the resource manager cannot serve calls:
        /// here it is not running, and in the next code it has shut down.
        /// </summary>
        [Description("The Smart Card Resource Manager is not running.")]
        ScardENoService = unchecked((int)0x8010001D),

        [Description("The Smart Card Resource Manager has shut down.")]
        ScardEServiceStopped = unchecked((int)0x8010001E),

        /// <summary>
        /// The alias Unexpected has this same value.
        /// </summary>
        [Description("An unexpected card error has occurred.")]
        ScardEUnexpected = unchecked((int)0x8010001F),

        [Description("No Primary Provider can be found for the smart card.")]
        ScardEIccInstallation = unchecked((int)0x80100020),

        [Description("The requested order of object creation is not supported.")]
        ScardEIccCreateorder = unchecked((int)0x80100021),

        /// <summary>
        /// The alias NotSupported has this same value.
        /// </summary>
        [Description("This smart card does not support the requested feature.")]
        ScardEUnsupportedFeature = unchecked((int)0x80100022),

        [Description("The identified directory does not exist in the smart card.")]
        ScardEDirNotFound = unchecked((int)0x80100023),

        [Description("The identified file does not exist in the smart card.")]
        ScardEFileNotFound = unchecked((int)0x80100024),

        [Description("The supplied path does not represent a smart card directory.")]
        ScardENoDir = unchecked((int)0x80100025),

        [Description("The supplied path does not represent a smart card file.")]
        ScardENoFile = unchecked((int)0x80100026),

        [Description("Access is denied to this file.")]
        ScardENoAccess = unchecked((int)0x80100027),

        [Description("The smart card does not have enough memory to store the information.")]
        ScardEWriteTooMany = unchecked((int)0x80100028),

        [Description("There was an error trying to set the smart card file object pointer.")]
        ScardEBadSeek = unchecked((int)0x80100029),

        /// <summary>
        /// A wrong PIN can also appear as ScardWWrongChv, and too many attempts appear as
        /// ScardWChvBlocked, in the range further down.
        /// </summary>
        [Description("The supplied PIN is incorrect.")]
        ScardEInvalidChv = unchecked((int)0x8010002A),

        [Description("An unrecognized error code was returned from a layered component.")]
        ScardEUnknownResMng = unchecked((int)0x8010002B),

        [Description("The requested certificate does not exist.")]
        ScardENoSuchCertificate = unchecked((int)0x8010002C),

        [Description("The requested certificate could not be obtained.")]
        ScardECertificateUnavailable = unchecked((int)0x8010002D),

        [Description("Cannot find a smart card reader.")]
        ScardENoReadersAvailable = unchecked((int)0x8010002E),
        [Description("A communications error with the smart card has been detected. Retry the operation.")]
        ScardECommDataLost = unchecked((int)0x8010002F),

        [Description("The requested key container does not exist on the smart card.")]
        ScardENoKeyContainer = unchecked((int)0x80100030),

        [Description("The Smart Card Resource Manager is too busy to complete this operation.")]
        ScardEServerTooBusy = unchecked((int)0x80100031),

        [Description("The smart card PIN cache has expired.")]
        ScardEPinCacheExpired = unchecked((int)0x80100032),

        [Description("The smart card PIN cannot be cached.")]
        ScardENoPinCache = unchecked((int)0x80100033),

        [Description("The smart card is read only and cannot be written to.")]
        ScardEReadOnlyCard = unchecked((int)0x80100034),
        
        
        /// <summary>
        /// No members exist from 0x80100035 to 0x80100064, so an int in that span converts to an
        /// unnamed value. From here the members rise by one each from 0x80100065 to 0x80100072.
        /// </summary>
        [Description("The reader cannot communicate with the smart card), due to ATR configuration conflicts.")]
        ScardWUnsupportedCard = unchecked((int)0x80100065),

        [Description("The smart card is not responding to a reset.")]
        ScardWUnresponsiveCard = unchecked((int)0x80100066),

        [Description("Power has been removed from the smart card), so that further communication is not possible.")]
        ScardWUnpoweredCard = unchecked((int)0x80100067),

        [Description("The smart card has been reset), so any shared state information is invalid.")]
        ScardWResetCard = unchecked((int)0x80100068),

        [Description("The smart card has been removed), so that further communication is not possible.")]
        ScardWRemovedCard = unchecked((int)0x80100069),

        [Description("Access was denied because of a security violation.")]
        ScardWSecurityViolation = unchecked((int)0x8010006A),

        [Description("The card cannot be accessed because the wrong PIN was presented.")]
        ScardWWrongChv = unchecked((int)0x8010006B),

        [Description("The card cannot be accessed because the maximum number of PIN entry attempts has been reached.")]
        ScardWChvBlocked = unchecked((int)0x8010006C),

        [Description("The end of the smart card file has been reached.")]
        ScardWEof = unchecked((int)0x8010006D),

        [Description("The action was cancelled by the user.")]
        ScardWCancelledByUser = unchecked((int)0x8010006E),

        [Description("No PIN was presented to the smart card.")]
        ScardWCardNotAuthenticated = unchecked((int)0x8010006F),

        /// <summary>
        /// The three cache codes separate an item not found, an item dropped for age, and an item
        /// refused for size.
        /// </summary>
        [Description("The requested item could not be found in the cache.")]
        ScardWCacheItemNotFound = unchecked((int)0x80100070),

        [Description("The requested cache item is too old and was deleted from the cache.")]
        ScardWCacheItemStale = unchecked((int)0x80100071),

        [Description("The new cache item exceeds the maximum per-item size defined for the cache.")]
        ScardWCacheItemTooBig = unchecked((int)0x80100072),

        // Short names the server (005) uses.
        NotTransacted = ScardENotTransacted,
        /// <summary>
        /// Aliases share values with their targets and have no Description attribute. Because the
        /// value is shared, converting it back to a name may give either name.
        /// </summary>
        Unexpected = ScardEUnexpected,
        NotSupported = ScardEUnsupportedFeature
    }
}
