/*
 * Exposes the reader's polling search order as one get/set pair. Both calls are forwarded to a
 * provider that the factory builds in the constructor from the given reader API.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class PoolingSearchOrderConfigurationCapabilities : IPoolingSearchOrderConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IFeatureProvider<PollingSearchOrder> _pollingSearchOrderFeatureProvider;
        /// <summary>
        /// No argument checks run here, and the reader API is not kept; it is only handed to the
        /// factory.
        /// </summary>
        public PoolingSearchOrderConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            _pollingSearchOrderFeatureProvider = featureProvidersFactory.CreatePollingSearchOrderFeatureProvider(readerApi);
        }

        public PollingSearchOrder GetPollingSearchOrder()
        {
            return _pollingSearchOrderFeatureProvider.GetFeature();
        }
        public void SetPollingSearchOrder(PollingSearchOrder value)
        {
            _pollingSearchOrderFeatureProvider.SetFeature(value);
        }
    }
}
