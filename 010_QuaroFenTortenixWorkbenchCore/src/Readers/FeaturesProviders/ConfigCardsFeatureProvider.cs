/*
 * Reads and writes the config-cards enable flag as one byte per request; writes send 0x01 or 0x00,
 * while reads treat any nonzero first byte as enabled.
 */
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for setting and reading Config Cards state.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{bool}" />
    internal class ConfigCardsFeatureProvider : BaseFeatureProvider<bool>
    {
        public ConfigCardsFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override bool GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateConfigCardsEnableGetRequest();
            ReaderApi.SendRequest(request);
            var data = request.CheckAndDecodeResponse().GetValue();

            // First() throws InvalidOperationException on an empty reply; a reply byte such as
            // 0x02 would still read as true.
            return data.First() > 0;
        }

        public override void SetFeature(bool enable)
        {
            // This provider writes 0x01 for true, while the BLE and EEM providers write 0xFF.
            var cmd = (byte)(enable ? 0x01 : 0x00);
            var request = ReaderApi.RequestsFactory.CreateConfigCardEnableSetRequest(new byte[] {cmd});
            ReaderApi.SendRequest(request);
            // The reply holds no value for a set, but it is checked before returning.
            request.CheckAndDecodeResponse();
        }
    }
}
