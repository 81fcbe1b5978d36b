/*
 * Reads the board type and the antenna count of a reader through two feature providers. Both are
 * built once for the given reader API, and both values are read-only here. The factory's
 * CreateApolloDiagnosticCapabilities returns this type.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class DiagnosticCapabilities : IDiagnosticCapabilities
    {
        private readonly IFeatureProvider<BoardType> _boardTypeFeatureProvider;
        private readonly IFeatureProvider<byte> _numberOfAntennasFeatureProvider;

        public DiagnosticCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            _boardTypeFeatureProvider = featureProvidersFactory.CreateBoardTypeFeatureProvider(readerApi);
            _numberOfAntennasFeatureProvider = featureProvidersFactory.CreateNumberOfAntennasFeatureProvider(readerApi);
        }

        public BoardType GetBoardType() => _boardTypeFeatureProvider.GetFeature();

        /// <summary>
        /// The count is a byte, so any value lies in 0 to 255.
        /// </summary>
        public byte GetNumberOfAntennas() => _numberOfAntennasFeatureProvider.GetFeature();
    }
}
