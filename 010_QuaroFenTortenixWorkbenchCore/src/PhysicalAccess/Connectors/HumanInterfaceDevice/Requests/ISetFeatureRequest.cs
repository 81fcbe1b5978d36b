namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    /// <summary>
    /// A feature report that is only sent.
    /// </summary>
    internal interface ISetFeatureRequest : ISupportCheck
    {
        void SetFeature(IDevice device);
    }
}
