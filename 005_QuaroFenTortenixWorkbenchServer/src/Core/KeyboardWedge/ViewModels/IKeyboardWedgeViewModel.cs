/*
 * Keyboard wedge view model adding manufacturer, product name, serial number, numeric product and
 * vendor IDs, and a release version.
 */
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;
using System;

namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;

public interface IKeyboardWedgeViewModel : IDeviceViewModel
{
    string Manufacturer { get; }
    string ProductName { get; }
    string SerialNumber { get; }
    int ProductID { get; }
    int VendorID { get; }
    Version ReleseNumber { get; }
}
