/*
 * Chooses the tracking strategy class for the operating system reported by the environment
 * provider and builds it with the given context factory and logger. The platform is read on every
 * Create call, and any platform other than Windows, Linux or OSX makes Create throw
 * PlatformNotSupportedException.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService;

internal class PcScTrackingStrategyFactory : IParametrizedFactory<IFactory<ISmartCardResourceManagerContext>, IDiagnosticLogger, IPcScTrackingStrategy>
{
    private readonly IAppEnvironmentInformationProvider _appEnvironmentInformationProvider;

    public PcScTrackingStrategyFactory(IAppEnvironmentInformationProvider appEnvironmentInformationProvider)
    {
        // Null is rejected here because Create reads the provider on every call.
        _appEnvironmentInformationProvider = appEnvironmentInformationProvider ?? throw new ArgumentNullException(nameof(appEnvironmentInformationProvider));
    }

    public IPcScTrackingStrategy Create(IFactory<ISmartCardResourceManagerContext> resourceManagerFactory, IDiagnosticLogger diagnosticLogger)
    {
        return CreatePcScTrackingStrategyInstance(resourceManagerFactory, diagnosticLogger, _appEnvironmentInformationProvider.Platform);
    }

    private static IPcScTrackingStrategy CreatePcScTrackingStrategyInstance(IFactory<ISmartCardResourceManagerContext> resourceManagerFactory, IDiagnosticLogger diagnosticLogger, OSPlatform platform)
    {
        // Each branch passes the same two arguments through, and only the class differs.
        return platform switch
        {
            OSPlatform.Windows => new WindowsTrackingStrategy(resourceManagerFactory, diagnosticLogger),
            OSPlatform.Linux => new LinuxTrackingStrategy(resourceManagerFactory, diagnosticLogger),
            OSPlatform.OSX => new OsxTrackingStrategy(resourceManagerFactory, diagnosticLogger),
            _ => throw new PlatformNotSupportedException()
        };
    }
}
