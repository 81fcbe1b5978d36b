namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    /// <summary>
    /// Tells whether a feature report applies to a device.
    /// </summary>
    internal interface ISupportCheck
    {
        bool IsSupported(IDevice device);
    }
}
