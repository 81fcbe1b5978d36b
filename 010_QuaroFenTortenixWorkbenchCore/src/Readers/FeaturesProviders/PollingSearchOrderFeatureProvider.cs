/*
 * Reads and writes the reader's polling search order. The whole decoded reply is wrapped in a
 * PollingSearchOrder, and that object's RawValue is sent back unchanged on set.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;


namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class PollingSearchOrderFeatureProvider : BaseFeatureProvider<PollingSearchOrder>
    {
        public PollingSearchOrderFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override PollingSearchOrder GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreatePollingSearchOrderGetRequest();
            ReaderApi.SendRequest(request);
            // The full reply data is handed to the PollingSearchOrder constructor without
            // trimming.
            return new PollingSearchOrder(request.CheckAndDecodeResponse().GetValue());
        }

        public override void SetFeature(PollingSearchOrder value)
        {
            // Sends RawValue as given, and then checks the reply.
            IRequest request = ReaderApi.RequestsFactory.CreatePollingSearchOrderSetRequest(value.RawValue);
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }
    }
}
