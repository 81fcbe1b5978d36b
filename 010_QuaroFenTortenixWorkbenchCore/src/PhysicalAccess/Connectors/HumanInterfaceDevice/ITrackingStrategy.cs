using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    /// <summary>
    /// One way of watching the HID device list: a diff per pass and a wait between passes.
    /// </summary>
    internal interface ITrackingStrategy
    {
        IReadOnlyCollection<IDevice> GetDevices();
        IEnumerable<DeviceStateChangeEventArgs> GetEventArgsForChanges();
        Task ReleaseWhenPollingRequired(CancellationToken cancellationToken);
    }
}
