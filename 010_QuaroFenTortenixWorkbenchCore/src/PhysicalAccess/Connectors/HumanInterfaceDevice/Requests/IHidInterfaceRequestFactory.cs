namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    /// <summary>
    /// Creates the feature reports that switch a reader's interfaces.
    /// </summary>
    internal interface IHidInterfaceRequestFactory
    {
        ISetFeatureRequest CreateEnableCcidRequest();
        ISetFeatureRequest CreateDisableCcidRequest();
        IGetFeatureRequest<bool> CreateIsEemEnabledRequest();
        ISetFeatureRequest CreateEnableEemRequest();
        ISetFeatureRequest CreateDisableEemRequest();
    }
}
