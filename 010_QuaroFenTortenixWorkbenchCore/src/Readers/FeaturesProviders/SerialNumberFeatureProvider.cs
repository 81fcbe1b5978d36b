/*
 * Reads the reader's serial number. How the reply is decoded depends on the runtime type of the
 * reader API.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class SerialNumberFeatureProvider: BaseFeatureProvider<string>
    {
        public SerialNumberFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override string GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateSerialNumberGetRequest();
            ReaderApi.SendRequest(request);
            return DecodeResponseData(request.CheckAndDecodeResponse().GetValue());
        }

        string DecodeResponseData(byte[] responseData)
        {
            // For an ApolloReaderApi the raw bytes are rendered with ToHexString(false). Every
            // other API gets the bytes decoded as UTF-8 and upper-cased.
            if (ReaderApi is ApolloReaderApi)
                return responseData.ToHexString(false);

            return Encoding.UTF8.GetString(responseData).ToUpper();
        }
    }
}
