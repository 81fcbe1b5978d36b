namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters
{
    using System.IO;

    /// <summary>
    /// Creates a system log writer for one output format over the given stream.
    /// </summary>
    public interface ISystemLogWritersFactory
    {
        ISystemLogWriter CreateTextWriter(StreamWriter writer);

        ISystemLogWriter CreateXmlWriter(StreamWriter writer);

        ISystemLogWriter CreateHtmlWriter(StreamWriter writer);
    }
}
