/*
 * Reads and sets the password timeout as a ushort. The reply states at index 13 whether the value
 * is one byte or two. The setter passes the ushort to the request factory and does not decode the
 * reply.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.PasswordProviders
{
    class PasswordTimeoutFeatureProvider : BaseFeatureProvider<ushort>
    {
        public PasswordTimeoutFeatureProvider(IReaderApi readerApi) : base(readerApi) { }

        public override ushort GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreatePasswordTimeoutGetRequest();
            ReaderApi.SendRequest(request);

            var responseData = request.CheckAndDecodeResponse().GetValue();
            // A width byte of 0x01 means one data byte. Any other value is treated as two bytes.
            var intFormat = responseData[13];

            if(intFormat == 0x01)
            {
                return responseData[14];
            }
            else
            {
                // Two bytes are read big-endian. For example, 0x01 and 0x2C give 256 + 44 = 300.
                // This needs a reply of at least 16 bytes, or it throws IndexOutOfRangeException.
                return (ushort)((responseData[14] << 8) | responseData[15]);
            }

        }

        public override void SetFeature(ushort value)
        {
            IRequest request = ReaderApi.RequestsFactory.CreatePasswordTimeoutSetRequest(value);
            ReaderApi.SendRequest(request);
        }
    }
}
