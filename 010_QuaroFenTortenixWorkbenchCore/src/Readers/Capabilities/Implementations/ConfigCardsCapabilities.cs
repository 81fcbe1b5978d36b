/*
 * Reads and writes the reader's config-cards enable flag through one boolean feature provider. The
 * provider is built once in the constructor for the given reader API. Get and Set forward straight
 * to it, so this class holds no copy of the flag.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class ConfigCardsCapabilities: IConfigCardsCapabilities
    {
        private readonly IFeatureProvider<bool> _configCardEnableFeatureProvider;

        public ConfigCardsCapabilities( IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory )
        {
            _configCardEnableFeatureProvider = featureProvidersFactory.CreateConfigCardEnableFeatureProvider( readerApi );
        }

        public bool GetConfigCardsEnable() => _configCardEnableFeatureProvider.GetFeature();

        public void SetConfigCardsEnable( bool value ) => _configCardEnableFeatureProvider.SetFeature( value );
    }
}
