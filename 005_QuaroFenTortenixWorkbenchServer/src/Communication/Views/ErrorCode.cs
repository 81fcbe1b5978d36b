/*
 * Result codes carried in views; Success is the zero default value.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views;

public enum ErrorCode
{
    Success,
    ReaderCommunicationError,
    ApolloModeSwitchingWarning,
    ApolloModeSwitchingError,
    InsufficientPrivileges,

    NoActionRequired,
    ActionRequired
}
