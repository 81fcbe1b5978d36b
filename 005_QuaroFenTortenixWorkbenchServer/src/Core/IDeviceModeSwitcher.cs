/*
 * Switches the device with the given serial number to a DeviceMode.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core;

public interface IDeviceModeSwitcher
{
    void SwitchDeviceMode(string serialNumber, DeviceMode mode);
}
