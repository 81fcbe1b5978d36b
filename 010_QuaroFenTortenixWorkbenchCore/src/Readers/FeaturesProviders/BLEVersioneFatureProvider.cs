/*
 * Reads the reader's BLE version with one request and turns the decoded reply bytes into text;
 * only reading is overridden, so calling SetFeature reaches the base class and throws
 * NotSupportedException.
 */
using System;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for reading BLE version feature.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{string}" />
    internal class BLEVersioneFatureProvider : BaseFeatureProvider<string>
    {
        public BLEVersioneFatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override string GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateBLEVersionGetRequest();
            ReaderApi.SendRequest(request);

            var data = request.CheckAndDecodeResponse().GetValue();

            // A four-byte reply gives a version built from its first two bytes, a single zero byte
            // gives "n/a", and any other length, an empty reply included, gives an empty string.
            if (IsValidResponse(data))
            {
                return GetFormatedData(data);
            }

            if (IsInvalidButAcceptable(data))
            {
                return "n/a";
            }
            return string.Empty;
        }

        private string GetFormatedData(byte[] data)
        {
            // Example: bytes 0x02, 0x1A, 0x00, 0x05 become "02-1A" from BitConverter and then
            // "02.1A"; the last two bytes are not shown.
            return BitConverter.ToString(data.Take(2).ToArray()).Replace('-', '.');
        }

        private static bool IsInvalidButAcceptable(byte[] data)
        {
            return data.Length == 1 && data.First() == 0;
        }

        private static bool IsValidResponse(byte[] data)
        {
            return data.Length == 4;
        }
    }
}
