/*
 * Outcome codes; the runner casts the tool's exit code to one, so 0 means Success and 8 means
 * ErrorDeletingRegistryRecord.
 */
namespace QuaroFen.Tortenix.Tools.RegistryManipulator.Contract
{
    public enum StatusCode
    {
        Success,
        SecurityException,
        IoException,
        InvalidArguments,
        KeyValueNotFound,
        KeyValueNotAccessible,
        UnknownError,
        InvalidRegistryPath,
        ErrorDeletingRegistryRecord,

        // Names regman and the server use for the members above.
        AccessDenied = SecurityException,
        UnableToReadRegistry = IoException,
        ValueNotFound = KeyValueNotFound,
        OtherException = UnknownError
    }
}
