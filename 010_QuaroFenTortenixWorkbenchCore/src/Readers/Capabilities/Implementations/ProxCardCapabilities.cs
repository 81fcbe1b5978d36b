/*
 * Reads and writes the reader's prox enable flag through one boolean feature provider. The
 * provider is created once in the constructor for the supplied reader API. Both accessors forward
 * to it, so each call reaches the provider and nothing is cached here.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class ProxCardCapabilities : IProxCardCapabilities
    {
        private readonly IFeatureProvider<bool> _proxEnableFeatureProvider;
        public ProxCardCapabilities( IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory )
        {
            _proxEnableFeatureProvider = featureProvidersFactory.CreateProxEnableFeatureProvider( readerApi );
        }

        public bool GetProxEnable() => _proxEnableFeatureProvider.GetFeature();

        public void SetProxEnable( bool value ) => _proxEnableFeatureProvider.SetFeature( value );
    }
}
