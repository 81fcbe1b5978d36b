/*
 * Windows tracking keeps every base behaviour: it does nothing in the initial step and waits with
 * the Infinity timeout.
 */
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService;

internal class WindowsTrackingStrategy : PcScTrackingStrategy
{
    public WindowsTrackingStrategy(IFactory<ISmartCardResourceManagerContext> resourceManagerFactory, IDiagnosticLogger diagnosticLogger) : base(resourceManagerFactory, diagnosticLogger)
    {
    }
}
