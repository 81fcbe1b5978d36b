/*
 * Reads and writes the reader's EEM enable flag through one boolean feature provider. The provider
 * is built once for the given reader API. GetEemEnable and SetEemEnable forward to it, so this
 * class keeps no state beyond the provider.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class SystemConfigurationCapabilities : ISystemConfigurationCapabilities
    {
        private IFeatureProvider<bool> _eemEnableFeatureProvider;

        public SystemConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            _eemEnableFeatureProvider = featureProvidersFactory.CreateEemEnableFeatureProvider(readerApi);
        }

        public bool GetEemEnable() => _eemEnableFeatureProvider.GetFeature();
        
        public void SetEemEnable( bool value ) => _eemEnableFeatureProvider.SetFeature( value );
    }
}
