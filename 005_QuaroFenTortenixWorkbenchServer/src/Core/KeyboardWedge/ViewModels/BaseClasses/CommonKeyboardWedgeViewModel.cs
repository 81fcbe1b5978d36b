/*
 * Takes a snapshot of a HID device's identity fields once, in the constructor, and serves them as
 * read-only properties. Missing strings are replaced with a placeholder text. Subclasses add only
 * the Type name.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels.BaseClasses;

using System;

using Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using Workbench.Core.Utilities.Guard;

internal abstract class CommonKeyboardWedgeViewModel : IKeyboardWedgeViewModel
{
    protected readonly IDevice Device;

    protected const string ValueNotAvailable = "n/a";

    public abstract string Type { get; }
    public string Id { get; }
    public string Name { get; }
    public string Manufacturer { get; }
    public string ProductName { get; }
    public string SerialNumber { get; }
    public int ProductID { get; }
    public int VendorID { get; }
    public Version ReleseNumber { get; }

    protected CommonKeyboardWedgeViewModel(IDevice device)
    {
        Device = ThrowIf.ArgumentIsNull(device, nameof(device));

        ProductID = Device.ProductID;
        VendorID = Device.VendorID;
        ReleseNumber = Device.ReleaseNumber;

        // Each null string becomes "n/a", so SerialNumber is never null and Name reads "n/a n/a"
        // when both parts are missing.
        SerialNumber = Device.GetSerialNumber() ?? ValueNotAvailable;
        Manufacturer = Device.GetManufacturer() ?? ValueNotAvailable;
        ProductName = Device.GetProductName() ?? ValueNotAvailable;

        // Only an empty or whitespace serial falls back to a new random GUID, which differs for
        // each instance, including after a reconnect.
        Id = string.IsNullOrWhiteSpace(SerialNumber) ? Guid.NewGuid().ToString() : SerialNumber;
        Name = Manufacturer + " " + ProductName;
    }

    /// <summary>
    /// X2 sets a minimum of two hex digits, so vendor 0x076b prints as 0x76B.
    /// </summary>
    public override string ToString()
        => $"{Manufacturer} {ProductName} {SerialNumber} 0x{VendorID:X2} 0x{ProductID:X2} {ReleseNumber}";
}
