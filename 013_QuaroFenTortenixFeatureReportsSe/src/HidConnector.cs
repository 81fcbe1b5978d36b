/*
 * Wraps the HID service for this tool: device lookup by serial number, plus blocking calls that
 * enable EEM, disable EEM and switch to CCID. A lookup first scans the devices already present. If
 * none matches, it waits up to three seconds for a device state change event carrying that serial
 * number, then scans again. A timed-out wait surfaces as DeviceNotFoundException.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.FeatureReportsSender
{
    internal interface IHidConnector
    {
        Task<IDevice> GetDevice(string serialNumber);
        void EnableEem(IDevice device);
        void DisableEem(IDevice device);
        void SwitchToCcid(IDevice device);
    }

    internal class HidConnector : IHidConnector
    {
        private readonly IHumanInterfaceDeviceService _hidService;
        private readonly TimeSpan _hidDeviceTimeout = TimeSpan.FromSeconds(3);

        public HidConnector(IHumanInterfaceDeviceService hidService)
        {
            _hidService = hidService ?? throw new ArgumentNullException(nameof(hidService));
        }

        public async Task<IDevice> GetDevice(string serialNumber)
        {
            var hidDevice = FindHidDevice(serialNumber);

            if (hidDevice != null)
            {
                return hidDevice;
            }

            try
            {
                await WaitForDevice(serialNumber).ConfigureAwait(false);
            }
            catch (TaskCanceledException)
            {
                throw new DeviceNotFoundException(serialNumber);
            }

            return FindHidDevice(serialNumber);
        }

        public void EnableEem(IDevice device)
        {
            // GetResult rethrows the failure itself, not wrapped in an AggregateException.
            _hidService.EnableEemInterface(device).GetAwaiter().GetResult();
        }

        public void DisableEem(IDevice device)
        {
            _hidService.DisableEemInterface(device).GetAwaiter().GetResult();
        }

        public void SwitchToCcid(IDevice device)
        {
            _hidService.EnableCcid(device).GetAwaiter().GetResult();
        }

        private async Task WaitForDevice(string serialNumber)
        {
            // The token source cancels itself after _hidDeviceTimeout; using var disposes it when
            // the method returns, after the await has finished.
            using var cts = new System.Threading.CancellationTokenSource(_hidDeviceTimeout);

            // The two lambdas let the helper attach and detach its handler on DeviceStateChange;
            // the predicate ignores events whose device has a different serial number.
            await TaskUtilities.WrapEventToTask<DeviceStateChangeEventArgs>(
                (handler) => _hidService.DeviceStateChange += handler,
                (handler) => _hidService.DeviceStateChange -= handler,
                cts.Token,
                (eventArgs) => eventArgs.Device.GetSerialNumber() == serialNumber).ConfigureAwait(false);
        }

        private IDevice FindHidDevice(string serialNumber)
        {
            // Returns null when no present device has this serial number.
            return _hidService.GetDevices().FirstOrDefault(x => x.GetSerialNumber() == serialNumber);
        }
    }
}
