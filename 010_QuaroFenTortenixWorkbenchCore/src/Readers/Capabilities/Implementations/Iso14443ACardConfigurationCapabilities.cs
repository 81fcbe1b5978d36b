/*
 * Gathers the reader's ISO 14443 type A settings: the protocol enable flag, two MIFARE flags (key
 * cache and preferred), and the receive/transmit baud rates. The constructor asks the factory for
 * four separate providers, all bound to the same reader API. Each get/set pair forwards only to
 * its own provider, with the value unchanged. The class holds no other state, so its behaviour is
 * whatever those providers do.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class Iso14443ACardConfigurationCapabilities : IIso14443ACardConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvider<bool> _iso14443AEnableFeatureProvider;
        /// <summary>
        /// Three of the four providers share the type IFeatureProvider&lt;bool&gt;, so the compiler
        /// cannot catch a getter or setter wired to the wrong boolean field. Each pair must name
        /// its own field.
        /// </summary>
        private readonly IFeatureProvider<bool> _mifareKeyCacheFeatureProvider;
        private readonly IFeatureProvider<bool> _mifarePreferredFeatureProvider;
        /// <summary>
        /// The baud rate type is shared with the type B capabilities, but the factory method used
        /// for it below is the type A one.
        /// </summary>
        private readonly IFeatureProvider<Iso14443BaudRates> _rxTxBaudRatesFeatureProvider;
        public Iso14443ACardConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            // The guard checks run before any of the four factory calls.
            Guard.ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            Guard.ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            _readerApi = readerApi;
            _iso14443AEnableFeatureProvider = featureProvidersFactory.CreateIso14443AEnableFeatureProvider(readerApi);
            _mifareKeyCacheFeatureProvider = featureProvidersFactory.CreateMifareKeyCacheFeatureProvider(readerApi);
            _mifarePreferredFeatureProvider = featureProvidersFactory.CreateMifarePreferredFeatureProvider(readerApi);
            _rxTxBaudRatesFeatureProvider = featureProvidersFactory.CreateIso14443ARxTxBaudRatesFeatureProvider(readerApi);
        }

        public bool GetIso14443AEnable()
        {
            return _iso14443AEnableFeatureProvider.GetFeature();
        }

        public void SetIso14443AEnable(bool value)
        {
            _iso14443AEnableFeatureProvider.SetFeature(value);
        }

        public bool GetMifareKeyCache()
        {
            return _mifareKeyCacheFeatureProvider.GetFeature();
        }

        public void SetMifareKeyCache(bool value)
        {
            _mifareKeyCacheFeatureProvider.SetFeature(value);
        }

        public bool GetMifarePreferred()
        {
            return _mifarePreferredFeatureProvider.GetFeature();
        }

        public void SetMifarePreferred(bool value)
        {
            _mifarePreferredFeatureProvider.SetFeature(value);
        }
        public Iso14443BaudRates GetIso14443ARxTxBaudRates()
        {
            return _rxTxBaudRatesFeatureProvider.GetFeature();
        }

        public void SetIso14443ARxTxBaudRates(Iso14443BaudRates value)
        {
            _rxTxBaudRatesFeatureProvider.SetFeature(value);
        }

    }
}
