/*
 * Reads the product name by decoding the reply data as UTF-8. RemoveEofChars is applied to the
 * text before it is returned.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class ProductNameFeatureProvider : BaseFeatureProvider<string>
    {
        public ProductNameFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override string GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateProductNameGetRequest();
            ReaderApi.SendRequest(request);
            // An empty reply gives an empty string before RemoveEofChars runs.
            return Encoding.UTF8.GetString(request.CheckAndDecodeResponse().GetValue()).RemoveEofChars();
        }
    }
}
