/*
 * Reads the reader's BLE version and reads or writes its BLE enable flag. Two feature providers,
 * built once in the constructor for the given reader API, do the work. Every call forwards to the
 * matching provider, and this class caches nothing.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class BleCapabilities : IBleCapabilities
    {
        private readonly IFeatureProvider<string> _bleVersioneFeatureProvider;
        private readonly IFeatureProvider<bool> _bleEnableFeatureProvider;

        /// <summary>
        /// The providers are bound here, so this object talks to this one reader API for its whole
        /// life.
        /// </summary>
        public BleCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            _bleVersioneFeatureProvider = featureProvidersFactory.CreateBLEVersioneFatureProvider(readerApi);
            _bleEnableFeatureProvider = featureProvidersFactory.CreateBLEEnableFeatureProvider(readerApi);
        }

        public string GetBleVersion()
            => _bleVersioneFeatureProvider.GetFeature();

        public bool GetBleEnable()
            => _bleEnableFeatureProvider.GetFeature();

        public void SetBleEnable(bool value) => _bleEnableFeatureProvider.SetFeature(value);
    }
}
