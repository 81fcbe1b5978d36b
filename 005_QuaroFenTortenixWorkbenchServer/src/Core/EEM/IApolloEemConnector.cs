/*
 * Disposable connection to a device's EEM interface at a changeable URI: availability, device
 * mode, unique ID, raw commands, response validation.
 */
using System;
using System.Threading.Tasks;

namespace QuaroFen.Tortenix.Workbench.Server.Core.EEM;

public interface IApolloEemConnector : IDisposable
{
    void ChangeEemAdress(Uri eemInterfaceIP4Address);
    Task<bool> IsAvailable();
    Task<DeviceMode> GetDeviceMode();
    Task<string> GetDeviceUniqueId();
    Task<bool> SetDeviceMode(DeviceMode mode);
    Task<byte[]> SendCommand(byte[] command);
    bool IsValidResponse(byte[] response);
}
