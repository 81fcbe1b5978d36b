namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    /// <summary>
    /// A feature report whose reply is parsed into a value.
    /// </summary>
    internal interface IGetFeatureRequest<T> : ISupportCheck
    {
        T GetFeature(IDevice device);
    }
}
