/*
 * Reports the reader's SDR version string through one feature provider, built once for the given
 * reader API. GetSDRVersion forwards to it on every call. Nothing here sets or caches the value.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class SDRSupportCapabilities : ISDRSupportCapabilities
    {
        private IFeatureProvider<string> _sdrVersionFeatureProvider;

        public SDRSupportCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            _sdrVersionFeatureProvider = featureProvidersFactory.CreateSDRVersionFeatureProvider(readerApi);
        }

        public string GetSDRVersion()
            => _sdrVersionFeatureProvider.GetFeature();
    }
}
