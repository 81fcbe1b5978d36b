using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;

namespace QuaroFen.Tortenix.Workbench.Core.Cards.Capabilities
{
    /// <summary>
    /// Every call asks the reader again; nothing is cached.
    /// </summary>
    internal class PhysicalAccessControlBitsCapabilities : IPhysicalAccessControlBitsCapabilities
    {
        private readonly IFeatureProvider<byte[]> _pacsDataFeatureProvider;

        public PhysicalAccessControlBitsCapabilities(IFeatureProvider<byte[]> pacsDataFeatureProvider)
        {
            // There is no null check, so a null provider only fails when GetPacsData is called.
            _pacsDataFeatureProvider = pacsDataFeatureProvider;
        }

        public byte[] GetPacsData() => _pacsDataFeatureProvider.GetFeature();
    }
}
