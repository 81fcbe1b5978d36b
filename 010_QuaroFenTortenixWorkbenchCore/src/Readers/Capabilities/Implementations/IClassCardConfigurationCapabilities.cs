/*
 * Exposes one boolean reader setting, the iCLASS 15693 enable flag, through a getter and setter.
 * The constructor gets the matching provider from the factory for the given reader API. The two
 * methods forward to it and return or pass the flag unchanged.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class IClassCardConfigurationCapabilities : IiClassCardConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvider<bool> _iCLASS15693EnableFeatureProvider;
        public IClassCardConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            Guard.ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            Guard.ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            _readerApi = readerApi;
            // Built once per instance, so repeated get and set calls all go through this same
            // provider.
            _iCLASS15693EnableFeatureProvider = featureProvidersFactory.CreateiCLASS15693EnableFeatureProvider(readerApi);
        }

        public bool GetiCLASS15693Enable()
        {
            return _iCLASS15693EnableFeatureProvider.GetFeature();
        }

        public void SetiCLASS15693Enable(bool value)
        {
            _iCLASS15693EnableFeatureProvider.SetFeature(value);
        }
    }
}
