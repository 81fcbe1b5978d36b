/*
 * Reads the number of antennas from the reader. Only the getter is overridden, so this provider
 * offers no way to set the value.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class NumberOfAntennasFeatureProvider : BaseFeatureProvider<byte>
    {
        public NumberOfAntennasFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override byte GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateNumberOfAntennasGetRequest();
            ReaderApi.SendRequest(request);
            // The count is the first response byte. An empty response throws
            // IndexOutOfRangeException.
            return request.CheckAndDecodeResponse().GetValue()[0];
        }
    }
}
