/*
 * Reads and writes the reader's Mifare preferred switch as a bool. Each direction sends one
 * request through the reader API and runs CheckAndDecodeResponse on the reply.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class MifarePreferredFeatureProvider : BaseFeatureProvider<bool>
    {
        public MifarePreferredFeatureProvider(IReaderApi readerApi) :base(readerApi) { }

        public override bool GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateMifarePreferredGetRequest();
            ReaderApi.SendRequest(request);
            // Any nonzero first byte means true. An empty response makes First throw
            // InvalidOperationException.
            return request.CheckAndDecodeResponse().GetValue().First() > 0;
        }

        public override void SetFeature(bool feature)
        {
            // Encodes the flag as the single byte 1 or 0.
            var featureValue = feature ? (byte)01 : (byte)00;
            var request = ReaderApi.RequestsFactory.CreateMifarePreferredSetRequest(new[] { featureValue });
            ReaderApi.SendRequest(request);
            // The decoded reply is not used here; the call is made only for its check of the
            // reply.
            request.CheckAndDecodeResponse();
        }
    }
}
