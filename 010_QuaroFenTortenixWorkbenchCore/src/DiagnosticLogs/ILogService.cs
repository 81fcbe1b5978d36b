namespace QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs
{
    /// <summary>
    /// Provides access to diagnostic logging related features
    /// </summary>
    public interface ILogService
    {
        void RegisterLogHandler(ILogHandler logHandler);
        void UnregisterLogHandler(ILogHandler logHandler);
    }
}
