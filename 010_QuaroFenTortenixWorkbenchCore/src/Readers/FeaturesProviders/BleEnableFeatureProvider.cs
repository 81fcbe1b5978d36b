/*
 * Reads and writes the BLE enable flag as one byte, each call sending one request and checking its
 * response before returning.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for setting and reading BLE Enable state.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{bool}" />
    internal class BleEnableFeatureProvider : BaseFeatureProvider<bool>
    {
        public BleEnableFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override void SetFeature(bool value)
        {
            var request = ReaderApi.RequestsFactory.CreateBleEnableSetRequest(value ? new byte[] { 0xFF } : new byte[] { 0x00 });
            ReaderApi.SendRequest(request);
            // A set returns no value; the response is still checked so that SetFeature does not
            // return before the reply has been handled.
            request.CheckAndDecodeResponse();
        }

        public override bool GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateBleEnableGetRequest();
            ReaderApi.SendRequest(request);

            var data = request.CheckAndDecodeResponse().GetValue();

            // Any nonzero first byte reads as enabled, so both the 0xFF written by SetFeature and
            // a value such as 0x01 give true; an empty reply makes the indexer throw
            // IndexOutOfRangeException.
            return data[0] > 0;
        }
    }
}
