/*
 * Supplies an ISystemInformationProvider instance to callers.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;

public interface ISystemInformationProvidersFactory
{
    ISystemInformationProvider GetSystemInformationProvider();
}
