/*
 * Reads and writes the enhanced polling flag as one byte per request; writes send 0xFF or 0x00,
 * and reads treat any nonzero first byte as enabled.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for setting and reading Enhanced Polling state.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{bool}" />
    internal class EnhancedPollingFeatureProvider : BaseFeatureProvider<bool>
    {
        public EnhancedPollingFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override void SetFeature(bool value)
        {
            var request = ReaderApi.RequestsFactory.CreateEnhancedPollingEnableSetRequest(new [] { value ? (byte)0xFF : (byte)0x00 });
            ReaderApi.SendRequest(request);
            // The set reply is only checked; nothing is read from it.
            request.CheckAndDecodeResponse();
        }

        public override bool GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateEnhancedPollingEnableGetRequest();
            ReaderApi.SendRequest(request);
            var data = request.CheckAndDecodeResponse().GetValue();

            // An empty reply makes the indexer throw IndexOutOfRangeException; any nonzero first
            // byte, not only 0xFF, gives true.
            return data[0] > 0;
        }
    }
}
