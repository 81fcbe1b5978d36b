/*
 * Reads the SDR version and formats the reply bytes as dotted hexadecimal pairs.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class SDRVersionFeatureProvider : BaseFeatureProvider<string>
    {
        public SDRVersionFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override string GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateSDRVersionGetRequest();
            ReaderApi.SendRequest(request);
            // For example, the bytes 0x01, 0x02, 0x0A become "01.02.0A". An empty reply gives an
            // empty string.
            return BitConverter.ToString(request.CheckAndDecodeResponse().GetValue()).Replace('-', '.');
        }
    }
}
