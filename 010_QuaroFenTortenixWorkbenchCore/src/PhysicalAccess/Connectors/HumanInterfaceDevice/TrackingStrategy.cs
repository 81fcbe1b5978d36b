/*
 * Default polling strategy over HidSharp's local device list. GetEventArgsForChanges lists HID
 * devices with the QuaroFen vendor ID and wraps each one through the device factory. It then
 * replaces the cached list and reports new devices as Connected and vanished ones as Disconnected.
 * ReleaseWhenPollingRequired waits on the list's Changed event through TaskUtilities, which gives
 * Tracker's loop its pause between polls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using HidSharp;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    internal class TrackingStrategy : ITrackingStrategy
    {
        /// <summary>
        /// Vendor ID passed to GetHidDevices, so HID devices from other vendors are never tracked.
        /// </summary>
        protected const int QuaroFenVendorId = 1899;
        private readonly DeviceList _entry;
        private readonly IParametrizedFactory<HidDevice, IDevice> _factory;
        private readonly List<IDevice> _devicesCollection;

        public TrackingStrategy(IParametrizedFactory<HidDevice, IDevice> factory)
        {
            _factory = ThrowIf.ArgumentIsNull(factory, nameof(factory));
            _entry = DeviceList.Local;
            _devicesCollection = new List<IDevice>();
        }

        public IReadOnlyCollection<IDevice> GetDevices()
        {
            // Returns a snapshot array, so callers do not see the cache being cleared and refilled
            // by a later poll.
            return _devicesCollection.ToArray();
        }

        /// <summary>
        /// Virtual so a derived strategy can replace the wait that paces polling.
        /// </summary>
        public virtual Task ReleaseWhenPollingRequired(CancellationToken cancellationToken)
        {
            return TaskUtilities.WrapEventToTask<DeviceListChangedEventArgs>(handler => _entry.Changed += handler,
                                                                             handler => _entry.Changed -= handler,
                                                                             cancellationToken);
        }

        public IEnumerable<DeviceStateChangeEventArgs> GetEventArgsForChanges()
        {
            var (deviceCollection, disconnectedDeviceCollection) = UpdateDeviceCollection();
            var connectedDevicesEventArgs = deviceCollection.Select(device => new DeviceStateChangeEventArgs(device, DeviceState.Connected));
            var diconnectedDevicesEventArgs = disconnectedDeviceCollection.Select(device => new DeviceStateChangeEventArgs(device, DeviceState.Disconnected));

            // Connected entries come before Disconnected ones in the sequence that Tracker raises.
            return connectedDevicesEventArgs.Concat(diconnectedDevicesEventArgs);
        }

        private (IEnumerable<IDevice> connectedDeviceCollection, IEnumerable<IDevice> disconnectedCollection) UpdateDeviceCollection()
        {
            var deviceCollection = _entry.GetHidDevices(vendorID: QuaroFenVendorId).Select(_factory.Create).ToArray();
            var oldCollection = _devicesCollection.ToArray();
            _devicesCollection.Clear();
            _devicesCollection.AddRange(deviceCollection);

            // Except uses IDevice equality and drops duplicates. Example: old {A, B} and new {B,
            // C} give Connected {C} and Disconnected {A}, while B, present both times, raises
            // nothing.
            return (deviceCollection.Except(oldCollection), oldCollection.Except(deviceCollection));
        }
    }
}
