/*
 * Reads and writes the EEM enable flag as one byte per request; writes send 0xFF or 0x00, and
 * reads treat any nonzero first byte as enabled.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for setting and reading EEM Enable state.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{bool}" />
    internal class EemEnableFeatureProvider : BaseFeatureProvider<bool>
    {
        public EemEnableFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override bool GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateEemEnableGetRequest();
            ReaderApi.SendRequest(request);
            var data = request.CheckAndDecodeResponse().GetValue();

            // An empty reply makes the indexer throw IndexOutOfRangeException; a first byte of
            // 0x01 reads as true just like 0xFF.
            return data[0] > 0;
        }

        public override void SetFeature(bool value)
        {
            var request = ReaderApi.RequestsFactory.CreateEemEnableSetRequest(new[] { value ? (byte)0xFF : (byte)0x00 });
            ReaderApi.SendRequest(request);
            // The reply to a set carries no value but is still checked before returning.
            request.CheckAndDecodeResponse();
        }
    }
}
