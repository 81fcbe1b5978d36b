namespace QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs
{
    /// <summary>
    /// Receives every log event routed by the log service, one method per severity.
    /// </summary>
    public interface ILogHandler
    {
        void HandleDebugMessage(LogMessage message);
        void HandleInfoMessage(LogMessage message);
        void HandleWarningMessage(LogMessage message);
        void HandleErrorMessage(LogMessage message);
        void HandleFatalMessage(LogMessage message);
    }
}
