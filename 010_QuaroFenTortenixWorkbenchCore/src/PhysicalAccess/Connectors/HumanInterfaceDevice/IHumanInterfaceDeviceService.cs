using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    /// <summary>
    /// Tracks the attached HID readers and switches their interfaces through feature reports.
    /// </summary>
    public interface IHumanInterfaceDeviceService : IDisposable
    {
        event EventHandler<DeviceStateChangeEventArgs> DeviceStateChange;

        IReadOnlyCollection<IDevice> GetDevices();

        Task EnableCcid(IDevice device);
        Task DisableCcid(IDevice device);

        bool IsEemInterfaceEnabled(IDevice device);
        Task EnableEemInterface(IDevice device);
        Task DisableEemInterface(IDevice device);
    }
}
