/*
 * Aviator reader view model with read-only descriptive strings, a nullable communication channel
 * and its description, and operations to apply settings, rebooting by default, and restore factory
 * defaults.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

public interface ICommonAviatorReaderViewModel : IReaderViewModel
{
    string FirmwareLabel { get; }
    string VendorName { get; }
    string ProductName { get; }
    string ProductPlatform { get; }
    string SerialNumber { get; }
    string FirmwareVersion { get; }
    string HardwareVersion { get; }
    CommunicationChannelType? CommunicationChannel { get; }
    string CommunicationChannelDescription { get; }
    void ApplySettings(bool reboot = true);
    void RestoryFactoryDefaults();
}
