/*
 * Creates a new request object on every call for each CCID and EEM operation. Tracker uses these
 * objects to check support and then send or read the report.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests
{
    internal class HidInterfaceRequestFactory : IHidInterfaceRequestFactory
    {
        public ISetFeatureRequest CreateDisableCcidRequest() => new DisableCcid();

        public ISetFeatureRequest CreateEnableCcidRequest() => new EnableCcid();

        public IGetFeatureRequest<bool> CreateIsEemEnabledRequest() => new IsEemEnabledGetFeatureRequest();

        public ISetFeatureRequest CreateEnableEemRequest() => new EnableEem();

        public ISetFeatureRequest CreateDisableEemRequest() => new DisableEem();
    }
}
