/*
 * Exposes the ISO 14443 type B settings as two get/set pairs: the protocol enable flag and the
 * receive/transmit baud rates. The constructor obtains one provider for each from the factory
 * using the given reader API. Each method forwards the value unchanged to its own provider.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class Iso14443BCardConfigurationCapabilities : IIso14443BCardConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvider<bool> _iso14443BEnableFeatureProvider;
        /// <summary>
        /// Same Iso14443BaudRates type as the type A capabilities, but it comes from the type B
        /// factory method rather than the type A one.
        /// </summary>
        private readonly IFeatureProvider<Iso14443BaudRates> _rxTxBaudRatesFeatureProvider;
        public Iso14443BCardConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            // Guard checks run before either factory call.
            Guard.ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            Guard.ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            _readerApi = readerApi;
            _iso14443BEnableFeatureProvider = featureProvidersFactory.CreateIso14443BEnableFeatureProvider(readerApi);
            _rxTxBaudRatesFeatureProvider = featureProvidersFactory.CreateIso14443BRxTxBaudRatesFeatureProvider(readerApi);
        }

        public bool GetIso14443BEnable()
        {
            return _iso14443BEnableFeatureProvider.GetFeature();
        }

        public void SetIso14443BEnable(bool value)
        {
            _iso14443BEnableFeatureProvider.SetFeature(value);
        }

        /// <summary>
        /// Returns whatever the type B baud rate provider yields, with no conversion here.
        /// </summary>
        public Iso14443BaudRates GetIso14443BRxTxBaudRates()
        {
            return _rxTxBaudRatesFeatureProvider.GetFeature();
        }

        public void SetIso14443BRxTxBaudRates(Iso14443BaudRates value)
        {
            _rxTxBaudRatesFeatureProvider.SetFeature(value);
        }
    }
}
