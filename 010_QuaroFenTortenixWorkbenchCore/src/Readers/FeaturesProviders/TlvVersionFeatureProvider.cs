/*
 * Reads the TLV version as a 32-bit integer built from the first four reply bytes.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class TlvVersionFeatureProvider : BaseFeatureProvider<int>
    {
        public TlvVersionFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override int GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateTlvVersionGetRequest();
            ReaderApi.SendRequest(request);

            // BitConverter uses the platform's byte order, which BitConverter.IsLittleEndian
            // reports. A reply shorter than four bytes throws ArgumentException, and any bytes
            // after the fourth are ignored.
            return BitConverter.ToInt32(request.CheckAndDecodeResponse().GetValue(), 0);
        }
    }
}
