/*
 * Exposes the reader's exchange level as one get/set pair. The constructor asks the factory for an
 * exchange level provider tied to the given reader API. Both methods hand the value straight to or
 * from that provider without checking or storing it.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class ExchangeLevelConfigurationCapabilities : IExchangeLevelConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvider<ExchangeLevel> _exchangeLevelFeatureProvider;

        public ExchangeLevelConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            Guard.ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            Guard.ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            _readerApi = readerApi;
            // The stored field is passed here rather than the parameter, but both hold the same
            // reference after the assignment just above.
            _exchangeLevelFeatureProvider = featureProvidersFactory.CreateExchangeLevelFeatureProvider(_readerApi);
        }

        public ExchangeLevel GetExchangeLevel()
        { 
            return _exchangeLevelFeatureProvider.GetFeature();
        }

        public void SetExchangeLevel(ExchangeLevel level)
        {
            _exchangeLevelFeatureProvider.SetFeature(level);
        }
    }
}
