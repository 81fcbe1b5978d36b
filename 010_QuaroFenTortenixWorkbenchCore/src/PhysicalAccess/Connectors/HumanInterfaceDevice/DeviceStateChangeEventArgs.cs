using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    /// <summary>
    /// Custom <see cref="System.EventArgs"/> class for handling device attach and detach (plug and play) events.
    /// </summary>
    /// <seealso cref="System.EventArgs" />
    public class DeviceStateChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the device state.
        /// </summary>
        public DeviceState State { get; }

        /// <summary>
        /// Gets the device.
        /// </summary>
        public IDevice Device { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceStateChangeEventArgs"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="state">The state.</param>
        public DeviceStateChangeEventArgs(IDevice device, DeviceState state)
        {
            // A null device is rejected so subscribers can always read Device.
            Device = device ?? throw new ArgumentNullException(nameof(device));
            // The state is stored as given, without validation.
            State = state;
        }
    }
}
