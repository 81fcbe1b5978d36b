/*
 * Exposes the reader's ISO 15693 enable flag as a getter and setter. The constructor fetches the
 * matching boolean provider from the factory for the given reader API. Both methods forward to it,
 * so this class adds no checks or state of its own beyond that provider.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class Iso15693CardConfigurationCapabilities : IIso15693CardConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvider<bool> _iso15693EnableFeatureProvider;
        public Iso15693CardConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            Guard.ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            Guard.ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            _readerApi = readerApi;
            // Created once per instance; every later call on this object uses this provider.
            _iso15693EnableFeatureProvider = featureProvidersFactory.CreateIso15693EnableFeatureProvider(readerApi);
        }

        public bool GetIso15693Enable()
        {
            return _iso15693EnableFeatureProvider.GetFeature();
        }

        public void SetIso15693Enable(bool value)
        {
            _iso15693EnableFeatureProvider.SetFeature(value);
        }
    }
}
