/*
 * Controls how the reader polls for card technologies through two feature providers built once in
 * the constructor. One is a boolean enhanced-polling flag. The other holds a TechOrderSequence
 * value. Each has a getter and a setter that forward straight to its provider, and this class
 * keeps no copy of either.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class TechOrderCapabilities : ITechOrderCapabilities
    {
        private readonly IFeatureProvider<bool> _enhancedPollingFeatureProvider;
        private readonly IFeatureProvider<TechOrderSequence> _techOrderFeatureProvider;
        public TechOrderCapabilities( IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory )
        {
            _enhancedPollingFeatureProvider = featureProvidersFactory.CreateEnhancedPollingFeatureProvider( readerApi );
            _techOrderFeatureProvider = featureProvidersFactory.CreateTechOrderFeatureProvider( readerApi );
        }

        public bool GetEnhancedPollingEnable() => _enhancedPollingFeatureProvider.GetFeature();

        public void SetEnhancedPollingEnable( bool value ) => _enhancedPollingFeatureProvider.SetFeature( value );

        public TechOrderSequence GetTechOrder() => _techOrderFeatureProvider.GetFeature();

        /// <summary>
        /// The sequence object is handed to the provider exactly as received, and this class does
        /// no checks on it.
        /// </summary>
        public void SetTechOrder( TechOrderSequence techOrder ) => _techOrderFeatureProvider.SetFeature( techOrder );
    }
}
