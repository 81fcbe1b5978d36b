namespace VeltaVan
{
    using System.Management;

    /// <summary>
    /// Status values reported when a scanner is found or lost during discovery.
    /// </summary>
    public enum DiscoveryStatusValues : int
    {
        /// <summary>The device has been lost.</summary>
        DeviceLost = 0, //lost
        /// <summary>The device has been found.</summary>
        DeviceFound = 1, //found
        // Names the callers use; an alias is another spelling of a member above.
        DeviceRemoved,
    }
}
