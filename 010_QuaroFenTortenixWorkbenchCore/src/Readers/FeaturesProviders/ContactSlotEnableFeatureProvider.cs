/*
 * Reads and writes the contact slot enable flag as one byte per request; writes send 0x01 or 0x00,
 * and reads treat any nonzero first byte as enabled.
 */
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for setting and reading contact slot enable state.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{bool}" />
    internal class ContactSlotEnableFeatureProvider : BaseFeatureProvider<bool>
    {
        public ContactSlotEnableFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override bool GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateContactSlotEnableGetRequest();
            ReaderApi.SendRequest(request);
            var data = request.CheckAndDecodeResponse().GetValue();

            // An empty reply makes First() throw InvalidOperationException; only the first byte is
            // looked at, so any extra bytes are ignored.
            return data.First() > 0;
        }

        public override void SetFeature(bool value)
        {
            var cmd = (byte)(value ? 0x01 : 0x00);
            var request = ReaderApi.RequestsFactory.CreateContactSlotEnableSetRequest(new [] { cmd });
            ReaderApi.SendRequest(request);
            // Nothing is decoded for a set; the response is checked so the call finishes only
            // after the reply has been handled.
            request.CheckAndDecodeResponse();
        }
    }
}
