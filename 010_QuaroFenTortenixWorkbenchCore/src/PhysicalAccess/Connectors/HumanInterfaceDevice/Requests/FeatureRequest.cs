/*
 * Base for HID feature requests. Subclasses supply the report bytes and a vendor-to-products
 * table. IsSupported casts the device's vendor and product IDs to those enums and requires both to
 * match an entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    internal abstract class FeatureRequest : ISupportCheck
    {
        protected abstract IDictionary<ReaderVid, IEnumerable<ReaderPid>> SupportedDevices { get; }
        protected abstract IEnumerable<byte> Request { get; }

        public bool IsSupported(IDevice device)
        {
            return SupportedDevices.TryGetValue((ReaderVid)device.VendorID, out var devices) && devices.Contains((ReaderPid)device.ProductID);
        }
    }
}
