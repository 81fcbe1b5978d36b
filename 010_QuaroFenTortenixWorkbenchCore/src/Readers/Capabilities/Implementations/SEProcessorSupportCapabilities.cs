/*
 * Reads two read-only values about the reader's SE processor through feature providers built once
 * in the constructor: a version string and an ATR byte array. Each getter forwards straight to its
 * provider on every call.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class SEProcessorSupportCapabilities : ISEProcessorSupportCapabilities
    {
        private IFeatureProvider<string> _samVersionFeatureProvider;
        private IFeatureProvider<byte[]> _samAtrFeatureProvider;

        public SEProcessorSupportCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            _samVersionFeatureProvider = featureProvidersFactory.CreateSEProcessorVersionFeatureProvider(readerApi);
            _samAtrFeatureProvider = featureProvidersFactory.CreateSEProcessorAtrFeatureProvider(readerApi);
        }

        public string GetSAMVersion()
            => _samVersionFeatureProvider.GetFeature();

        /// <summary>
        /// The array comes straight from the provider, and this class does not copy it before
        /// returning it.
        /// </summary>
        public byte[] GetSAMAtr()
            => _samAtrFeatureProvider.GetFeature();

    }
}
