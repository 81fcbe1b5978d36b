using System;
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    /// <summary>
    /// One attached HID device; feature calls report failure by returning false.
    /// </summary>
    public interface IDevice
    {
        int VendorID { get; }
        int ProductID { get; }
        Version ReleaseNumber { get; }

        string GetManufacturer();
        string GetProductName();
        string GetSerialNumber();

        bool SetFeature(IEnumerable<byte> buffer);
        bool GetFeature(ref byte[] buffer);
    }
}
