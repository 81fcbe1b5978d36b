using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities
{
    /// <summary>
    /// Each call builds a new capability over a new feature provider for the given reader API.
    /// </summary>
    internal class CardCapabilitiesFactory : ICardCapabilitiesFactory
    {
        private readonly IFeatureProvidersFactory _featureProvidersFactory;

        public CardCapabilitiesFactory(IFeatureProvidersFactory featureProvidersFactory)
        {
            // A null factory is rejected here, so the create methods can use it without checking.
            _featureProvidersFactory = ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
        }

        /// <summary>
        /// readerApi is passed on unchecked. Each call returns a new capability bound to that
        /// reader, which reads from it on every use.
        /// </summary>
        public ICardIdentificationCapabilities CreateCardIdentificationCapabilities(IReaderApi readerApi)
            => new CardIdentificationCapabilities(_featureProvidersFactory.CreateGetCardDataProvider(readerApi));

        public IPhysicalAccessControlBitsCapabilities CreatePhysicalAccessControlBitsCapabilities(IReaderApi readerApi)
            => new PhysicalAccessControlBitsCapabilities(_featureProvidersFactory.CreatePacsDataFeatureProvider(readerApi));
    }
}
