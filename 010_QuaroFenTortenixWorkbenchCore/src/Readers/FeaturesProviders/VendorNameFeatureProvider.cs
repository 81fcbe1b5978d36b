/*
 * Reads the vendor name by decoding the whole reply as UTF-8. RemoveEofChars is applied before the
 * string is returned.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class VendorNameFeatureProvider: BaseFeatureProvider<string>
    {
        public VendorNameFeatureProvider(IReaderApi readerApi) :base(readerApi){}
        public override string GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateVendorNameGetRequest();
            ReaderApi.SendRequest(request);
            // An empty reply decodes to an empty string before RemoveEofChars runs.
            return Encoding.UTF8.GetString(request.CheckAndDecodeResponse().GetValue()).RemoveEofChars();
        }
    }
}
