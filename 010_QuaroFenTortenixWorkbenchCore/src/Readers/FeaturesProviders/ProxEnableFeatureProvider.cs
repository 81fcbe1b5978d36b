/*
 * Reads and writes the reader's Prox enable switch as a bool, using one-byte get and set requests.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class ProxEnableFeatureProvider : BaseFeatureProvider<bool>
    {
        public ProxEnableFeatureProvider(IReaderApi readerApi) :base(readerApi) { }

        public override void SetFeature(bool value)
        {
            // True is encoded as 0xFF rather than 1, unlike the Mifare and sleep-mode switches.
            var request = ReaderApi.RequestsFactory.CreateProxEnableSetRequest(new[] { value ? (byte)0xFF : (byte)0x00 });
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }

        public override bool GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreateProxEnableGetRequest();
            ReaderApi.SendRequest(request);
            // Any nonzero first byte reads as enabled. An empty reply throws
            // IndexOutOfRangeException.
            return request.CheckAndDecodeResponse().GetValue()[0] > 0;
        }
    }
}
