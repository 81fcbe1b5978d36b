using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService
{
    /// <summary>
    /// Represents a tracking poller for Linux environment.
    /// The concept of "the poller" is bypassed because of the possible composite card reader behavior.
    /// If USB composite reader external SCR part is unpplugged, a readers removed event must be triggered
    /// but LINUX platform still report using polling thet the device is attached.
    /// </summary>
    internal class LinuxTrackingStrategy : PcScTrackingStrategy
    {
        /// <summary>
        /// Each wait on reader state returns after at most one second, so changes are picked up on
        /// the next pass even if no event arrives.
        /// </summary>
        private const UInt32 PollingPeriodMiliseconds = 1000;
        protected override UInt32 Timeout => PollingPeriodMiliseconds;

        public LinuxTrackingStrategy(IFactory<ISmartCardResourceManagerContext> resourceManagerFactory, IDiagnosticLogger diagnosticLogger) : base(resourceManagerFactory, diagnosticLogger)
        {
        }

        /// <summary>
        /// The first step fills the state list so later passes have a baseline to compare against.
        /// </summary>
        public override void DoInitialTrackingStep() => UpdateStatesList();

        /// <summary>
        /// Returning true on every pass forces the reader list to be rebuilt each second, which
        /// catches a removed part of a composite reader that polling alone misses.
        /// </summary>
        public override bool IsReadersListChanged() => true;
    }
}
