/*
 * Reads the SE processor version and turns the first two reply bytes into a dotted hexadecimal
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class SEProcessorVersionFeatureProvider : BaseFeatureProvider<string>
    {
        public SEProcessorVersionFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override string GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateSEProcessorVersionGetRequest();
            ReaderApi.SendRequest(request);
            var versionData = request.CheckAndDecodeResponse().GetValue();
            return GetFormatedData(versionData);
        }

        private string GetFormatedData(IEnumerable<byte> data)
        {
            // For example, the bytes 0x02, 0x10, 0x05 give "02.10". A one-byte reply gives a
            // single pair, and an empty reply gives "".
            return BitConverter.ToString(data.Take(2).ToArray()).Replace('-', '.');
        }
    }
}
