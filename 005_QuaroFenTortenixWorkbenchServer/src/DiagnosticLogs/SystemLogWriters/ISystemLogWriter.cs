namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters
{
    /// <summary>
    /// Writes the sections of a system log in one output format.
    /// </summary>
    public interface ISystemLogWriter
    {
        void WriteLine();

        void WriteLine(string text);

        void WriteRawElement(SystemLogRawElement systemLogRawElement);

        void WriteCollection(SystemLogCollection systemLogCollection);

        void WriteElement(SystemLogElement systemLogElement);

        void WriteNamedValue(SystemLogNamedValue systemLogNamedValue);

        void WriteRegistryKey(string keyPath);
    }
}
