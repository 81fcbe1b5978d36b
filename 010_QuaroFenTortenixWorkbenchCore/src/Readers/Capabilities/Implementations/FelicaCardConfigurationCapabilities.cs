/*
 * Holds two FeliCa card settings for the reader: an enable flag and the receive/transmit baud
 * rates. The constructor builds one feature provider for each through the factory, both bound to
 * the same reader API. The four public methods pass values straight through to the matching
 * provider. Nothing is validated or cached in between, so any checking of a baud rate value is
 * left to the provider.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class FelicaCardConfigurationCapabilities: IFelicaCardConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvider<bool> _felicaEnableFeatureProvider;
        /// <summary>
        /// This single provider serves both the getter and the setter for the baud rates.
        /// </summary>
        private readonly IFeatureProvider<FelicaBaudRates> _felicaGetRxTxBaudRatesFeatureProvider;
        public FelicaCardConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            // Both guard checks run before either factory call.
            Guard.ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            Guard.ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            _readerApi = readerApi;
            _felicaEnableFeatureProvider = featureProvidersFactory.CreateFelicaEnableFeatureProvider(readerApi);
            _felicaGetRxTxBaudRatesFeatureProvider = featureProvidersFactory.CreateFelicaRxTxBaudRatesFeatureProvider(readerApi);
        }

        public bool GetFelicaEnable()
        {
            return _felicaEnableFeatureProvider.GetFeature();
        }

        public void SetFelicaEnable(bool value)
        {
            _felicaEnableFeatureProvider.SetFeature(value);
        }

        public FelicaBaudRates GetFelicaRxTxBaudRates()
        {
            return _felicaGetRxTxBaudRatesFeatureProvider.GetFeature();
        }
        public void SetFelicaRxTxBaudRates(FelicaBaudRates baudRates)
        {
            _felicaGetRxTxBaudRatesFeatureProvider.SetFeature(baudRates);
        }
    }
}
