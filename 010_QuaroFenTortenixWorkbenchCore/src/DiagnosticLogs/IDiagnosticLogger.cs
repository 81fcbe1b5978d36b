namespace QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs
{
    /// <summary>
    /// Hands out loggers named after the type that logs.
    /// </summary>
    internal interface IDiagnosticLogger
    {
        NLog.ILogger GetLogger<T>();
        void DisableLogger<T>();
        void EnableLogger<T>();
    }
}
