/*
 * Reads and sets which interface the password protects. The setting travels as a single byte cast
 * to and from InterfaceLockSetting. The getter takes it from index 14 of the reply, and the setter
 * sends it without decoding the reply.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.PasswordProviders
{
    class PasswordProtectedInterfaceFeatureProvider : BaseFeatureProvider<InterfaceLockSetting>
    {
        public PasswordProtectedInterfaceFeatureProvider(IReaderApi readerApi) : base(readerApi) { }

        public override InterfaceLockSetting GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreatePasswordProtectedInterfaceGetRequest();
            ReaderApi.SendRequest(request);
            var responseData = request.CheckAndDecodeResponse().GetValue();
            // Any reply of 15 bytes or more is accepted. This differs from the readout lock
            // getter, which demands exactly 15.
            if (responseData.Length < 15)
            {
                throw new PasswordInterfaceLockException("Could not get password protected interface status.");
            }

            // No defined-value check is made, so a byte with no named member comes back as an
            // unnamed enum value.
            return (InterfaceLockSetting)responseData[14];
        }

        public override void SetFeature(InterfaceLockSetting value)
        {
            // Only the low byte of the enum value is sent.
            IRequest request = ReaderApi.RequestsFactory.CreatePasswordProtectedInterfaceSetRequest((byte)value);
            ReaderApi.SendRequest(request);
        }
    }
}
