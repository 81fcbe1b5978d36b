/*
 * Supplies host details for diagnostic logs: description, architecture, framework, OS and runtime
 * strings, raw data, native and HID component logs, and driver lists. GetReaderDriver takes ushort
 * IDs, while IReaderViewModel exposes uint ones.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters;

namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;

public interface ISystemInformationProvider
{
    string Description { get; }
    string PlatformArchitecture { get; }
    string FrameworkDescription { get; }
    string SystemVersion { get; }
    string RuntimeDirectory { get; }
    string ProcessArchitecture { get; }
    string GetSystemRawData();
    SystemLogCollection GetOsNativeComponentsLog();
    SystemLogCollection GetHidComponentsLog();
    IEnumerable<DriverInstance> GetInstalledDrivers();
    DriverInstance GetReaderDriver(ushort vid, ushort pid);
}
