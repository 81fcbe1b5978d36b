/*
 * Reads and writes the EMD suppression enable flag as one byte per request; writes send 0x01 or
 * 0x00, and reads treat any nonzero first byte as enabled.
 */
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for setting and reading EMD suppression enable state.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{bool}" />
    internal class EmdSupressionEnableFeatureProvider : BaseFeatureProvider<bool>
    {
        public EmdSupressionEnableFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override bool GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateEmdSupressionEnableGetRequest();
            ReaderApi.SendRequest(request);
            var data = request.CheckAndDecodeResponse().GetValue();

            // First() throws InvalidOperationException on an empty reply; bytes after the first
            // are ignored, so a reply of 0x00, 0x01 reads as false.
            return data.First() > 0;
        }

        public override void SetFeature(bool value)
        {
            // True is encoded as 0x01 here, not the 0xFF used by the BLE, EEM and enhanced polling
            // providers.
            var cmd = (byte)(value ? 0x01 : 0x00);
            var request = ReaderApi.RequestsFactory.CreateEmdSupressionEnableSetRequest(new[] { cmd });
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }
    }
}
