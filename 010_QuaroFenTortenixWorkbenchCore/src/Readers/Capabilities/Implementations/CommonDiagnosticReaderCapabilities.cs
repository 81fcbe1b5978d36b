/*
 * Gathers read-only identity data for one reader. Seven string values, such as firmware, hardware
 * and product details, are each read on demand through their own feature provider. All seven
 * providers are built once in the constructor from the given factory and reader API, and the
 * getters only forward to them. The vendor and product IDs work differently: they are taken from
 * constructor arguments, kept in fields and returned without any call to the reader.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.DataAccessObjects;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class CommonDiagnosticReaderCapabilities : ICommonDiagnosticReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        /// <summary>
        /// Stored exactly as the caller passed it. GetVendorId returns this value and never asks
        /// the reader.
        /// </summary>
        private readonly uint _readerVid;
        private readonly uint _readerPid;
        private readonly IFeatureProvider<string> _firmwareLabelFeatureProvider;
        private readonly IFeatureProvider<string> _productPlatformFeatureProvider;
        private readonly IFeatureProvider<string> _productNameFeatureProvider;
        private readonly IFeatureProvider<string> _vendorNameFeatureProvider;
        private readonly IFeatureProvider<string> _firmwareVersionFeatureProvider;
        private readonly IFeatureProvider<string> _hardwareVersionFeatureProvider;
        private readonly IFeatureProvider<string> _serialNumberFeatureProvider;

        /// <summary>
        /// The factory and reader API are null-checked before any provider is created. readerVid
        /// and readerPid are not checked, so 0 is stored and later returned as 0. Argument order is
        /// vid first, then pid, which matches CreateCommonDiagnosticReaderCapabilities in the
        /// factory.
        /// </summary>
        public CommonDiagnosticReaderCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory, uint readerVid, uint readerPid)
        {
            ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));

            // The API is kept in a field so each factory call below gets the same instance, and
            // every provider reads from the same reader.
            _readerApi = readerApi;
            _readerVid = readerVid;
            _readerPid = readerPid;
            _firmwareLabelFeatureProvider = featureProvidersFactory.CreateFirmwareLabelFeatureProvider(_readerApi);
            _productPlatformFeatureProvider = featureProvidersFactory.CreateProductPlatformFeatureProvider(_readerApi);
            _productNameFeatureProvider = featureProvidersFactory.CreateProductNameFeatureProvider(_readerApi);
            _vendorNameFeatureProvider = featureProvidersFactory.CreateVendorNameFeatureProvider(_readerApi);
            _firmwareVersionFeatureProvider = featureProvidersFactory.CreateFirmwareVersionFeatureProvider(_readerApi);
            _hardwareVersionFeatureProvider = featureProvidersFactory.CreateHardwareVersionFeatureProvider(_readerApi);
            _serialNumberFeatureProvider = featureProvidersFactory.CreateSerialNumberFeatureProvider(_readerApi);
        }

        #region ICommonDiagnosticReaderCapabilities 
        public string GetFirmwareLabel() => _firmwareLabelFeatureProvider.GetFeature();

        public string GetProductPlatform() => _productPlatformFeatureProvider.GetFeature();

        public string GetProductName() => _productNameFeatureProvider.GetFeature();

        public string GetVendorName() => _vendorNameFeatureProvider.GetFeature();

        public string GetFirmwareVersion() => _firmwareVersionFeatureProvider.GetFeature();

        public string GetHardwareVersion() => _hardwareVersionFeatureProvider.GetFeature();

        public string GetSerialNumber() => _serialNumberFeatureProvider.GetFeature();

        /// <summary>
        /// Returns the constructor's readerPid unchanged. No provider is involved, unlike the
        /// string getters above.
        /// </summary>
        public uint GetProductId() => _readerPid;

        public uint GetVendorId() => _readerVid;
        #endregion
    }
}
