/*
 * Reads and writes the reader's iClass 14443B enable flag through one boolean feature provider.
 * The provider is created once in the constructor for the supplied reader API. The getter and
 * setter forward to it, so every call reaches the provider and this class caches nothing.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class IClass14443BCardCapabilities : IiClass14443BCardCapabilities
    {
        private readonly IFeatureProvider<bool> _iClass14bEnableFeatureProvider;
        public IClass14443BCardCapabilities( IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory )
        {
            _iClass14bEnableFeatureProvider = featureProvidersFactory.CreateiClass14443BEnableFeatureProvider( readerApi );
        }

        public bool GetiClass14443BEnable() => _iClass14bEnableFeatureProvider.GetFeature();

        public void SetiClass14443BEnable( bool value ) => _iClass14bEnableFeatureProvider.SetFeature( value );
    }
}
