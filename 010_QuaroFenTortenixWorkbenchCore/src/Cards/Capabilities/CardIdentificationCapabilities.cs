using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities
{
    /// <summary>
    /// Every call asks the reader again; nothing is cached.
    /// </summary>
    internal class CardIdentificationCapabilities : ICardIdentificationCapabilities
    {
        private readonly IFeatureProvider<byte[]> _cardDataFeatureProvider;

        public CardIdentificationCapabilities(IFeatureProvider<byte[]> cardDataFeatureProvider)
        {
            // There is no null check, so a null provider only fails when GetCardId is called.
            _cardDataFeatureProvider = cardDataFeatureProvider;
        }

        public byte[] GetCardId() => _cardDataFeatureProvider.GetFeature();
    }
}
