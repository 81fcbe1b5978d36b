/*
 * Specializes the shared PC/SC tracking strategy: the first tracking step refreshes the states
 * list, and every later check reports the reader list as changed.
 */
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService
{
    internal class OsxTrackingStrategy : PcScTrackingStrategy
    {
        public OsxTrackingStrategy(IFactory<ISmartCardResourceManagerContext> resourceManagerFactory, IDiagnosticLogger diagnosticLogger) : 
            base(resourceManagerFactory, diagnosticLogger)
        {
        }

        public override void DoInitialTrackingStep() => UpdateStatesList();

        /// <summary>
        /// Returns true unconditionally, so no comparison with an earlier reader list happens here.
        /// </summary>
        public override bool IsReadersListChanged() => true;
    }
}
