/*
 * Named diagnostic source that writes its content into a given ISystemLogWriter.
 */
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters;

namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders;

public interface ISystemLogProvider
{
    string Name { get; }

    void Write(ISystemLogWriter systemLogWritter);
}
