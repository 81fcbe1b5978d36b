/*
 * Reads and writes the reader's Mifare key cache switch as a bool. Each direction builds a request
 * from the factory, sends it through the reader API and then runs CheckAndDecodeResponse on it.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class MifareKeyCacheFeatureProvider: BaseFeatureProvider<bool>
    {
        public MifareKeyCacheFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override bool GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateMifareKeyCacheGetRequest();
            ReaderApi.SendRequest(request);
            // Any nonzero first byte counts as enabled. An empty response makes First throw
            // InvalidOperationException.
            return request.CheckAndDecodeResponse().GetValue().First() > 0;
        }

        public override void SetFeature(bool feature)
        {
            // True is sent as the single byte 1 and false as 0.
            var featureValue = feature ? (byte)01 : (byte)00;
            var request = ReaderApi.RequestsFactory.CreateMifareKeyCacheSetRequest(new[] { featureValue });
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }
    }
}
