/*
 * Reads the product platform name, decoding the whole reply as UTF-8 text. RemoveEofChars is
 * applied before the text is returned. The flow matches the product and vendor name providers.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class ProductPlatformFeatureProvider : BaseFeatureProvider<string>
    {
        public ProductPlatformFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override string GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreateProductPlatformGetRequest();
            ReaderApi.SendRequest(request);
            return Encoding.UTF8.GetString(request.CheckAndDecodeResponse().GetValue()).RemoveEofChars();
        }
    }
}
