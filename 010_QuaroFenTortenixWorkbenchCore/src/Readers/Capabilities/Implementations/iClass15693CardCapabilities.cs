/*
 * Reads and writes the reader's iClass 15693 enable flag through one boolean feature provider. The
 * provider is created once in the constructor for the supplied reader API. The getter and setter
 * forward to it, so every call reaches the provider and this class caches nothing.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class IClass15693CardCapabilities : IiClass15693CardCapabilities
    {
        private readonly IFeatureProvider<bool> _iClass15693EnableFeatureProvider;
        public IClass15693CardCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            _iClass15693EnableFeatureProvider = featureProvidersFactory.CreateiClass15693EnableFeatureProvider(readerApi);
        }

        public bool GetiClass15693Enable() => _iClass15693EnableFeatureProvider.GetFeature();

        public void SetiClass15693Enable(bool value) => _iClass15693EnableFeatureProvider.SetFeature(value);
    }
}
