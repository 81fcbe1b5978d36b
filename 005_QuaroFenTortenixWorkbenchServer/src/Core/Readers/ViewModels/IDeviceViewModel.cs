namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

/// <summary>
/// Identity shared by readers and keyboard wedges.
/// </summary>
public interface IDeviceViewModel
{
    /// <summary>
    /// Gets the reader ID.
    /// </summary>
    string Id { get; }

    /// <summary>
    /// Gets the unique serial number
    /// </summary>
    string SerialNumber { get; }

    /// <summary>
    /// Gets the type of he device.
    /// </summary>
    string Type { get; }

    /// <summary>
    /// Get the device name.
    /// </summary>
    string Name { get; }
}
