/*
 * Reads the ATR of the SE processor and returns the decoded reply bytes unchanged. Only a getter
 * is provided.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class SEProcessorAtrFeatureProvider: BaseFeatureProvider<byte[]>
    {
        public SEProcessorAtrFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override byte[] GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreateSEProcessorGetAtrRequest();
            ReaderApi.SendRequest(request);
            return request.CheckAndDecodeResponse().GetValue();
        }
    }
}
