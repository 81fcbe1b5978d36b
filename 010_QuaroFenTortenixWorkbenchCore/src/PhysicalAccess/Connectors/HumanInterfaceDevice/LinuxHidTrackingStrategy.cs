using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System.Threading;
using System.Threading.Tasks;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    /// <summary>
    /// Implements Linux-specific tracking of HID device state changes.
    /// </summary>
    internal sealed class LinuxHidTrackingStrategy : TrackingStrategy
    {
        #region Fields

        /// <summary>
        /// Polling interval in milliseconds. Shorter values notice attach and detach sooner but
        /// poll more often.
        /// </summary>
        private const int PollingTimeout = 250; 

        #endregion

        /// <summary>
        /// Initializes a new instance of the LinuxHidTrackingStrategy class that uses the
        /// <paramref name="factory"/> to create HID device objects.
        /// </summary>
        /// <param name="factory">Device factory that creates OS-specific IDevice implementations.</param>
        public LinuxHidTrackingStrategy(IParametrizedFactory<HidSharp.HidDevice, IDevice> factory)
            : base(factory)
        {
        }

        /// <summary>
        /// Waits 250 ms before the next polling cycle.
        /// </summary>
        /// <param name="cancellationToken">Token for cancellation of Task.Delay method.</param>
        public override Task ReleaseWhenPollingRequired(CancellationToken cancellationToken)
        {
            // Cancellation ends the delay early with a canceled task, which the awaiting code sees
            // as TaskCanceledException.
            return Task.Delay(PollingTimeout, cancellationToken);
        }
    }
}
