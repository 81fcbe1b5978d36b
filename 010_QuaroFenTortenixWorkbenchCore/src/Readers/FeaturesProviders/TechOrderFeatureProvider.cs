/*
 * Exchanges the same reader setting as PollingSearchOrderFeatureProvider, using the same get and
 * set requests, but wraps the data in TechOrderSequence instead.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class TechOrderFeatureProvider : BaseFeatureProvider<TechOrderSequence>
    {
        public TechOrderFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override void SetFeature(TechOrderSequence value)
        {
            // Sends the sequence's RawValue through the polling search order set request, and then
            // checks the reply.
            IRequest request = ReaderApi.RequestsFactory.CreatePollingSearchOrderSetRequest(value.RawValue);
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }

        public override TechOrderSequence GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreatePollingSearchOrderGetRequest();
            ReaderApi.SendRequest(request);
            // Passes the full decoded reply to the TechOrderSequence constructor.
            return new TechOrderSequence(request.CheckAndDecodeResponse().GetValue());
        }
    }
}
