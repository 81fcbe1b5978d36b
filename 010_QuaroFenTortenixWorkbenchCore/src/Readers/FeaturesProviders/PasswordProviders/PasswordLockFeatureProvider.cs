/*
 * Reads the password readout lock status and requests the lock. The getter accepts only a 15-byte
 * reply and reads the flag at index 14. The setter expects status bytes 0x03, 0x00. Every other
 * outcome throws PasswordReadoutLockException.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.PasswordProviders
{
    class PasswordLockFeatureProvider : BaseFeatureProvider<bool>
    {
        public PasswordLockFeatureProvider(IReaderApi readerApi) : base(readerApi) { }

        public override bool GetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreateGetPasswordLockRequest();
            ReaderApi.SendRequest(request);

            var responseData = request.CheckAndDecodeResponse().GetValue();
            // Only the value 0x01 at index 14 means locked; any other value returns false. A reply
            // of any length other than 15 falls through to the exception.
            if(responseData.Length == 15)
            {
                return responseData[14] == 0x01;
            }

            throw new PasswordReadoutLockException("Could not get password read lock status.");
        }

        public override void SetFeature(bool value)
        {
            IRequest request = ReaderApi.RequestsFactory.CreateSetPasswordLockRequest();
            ReaderApi.SendRequest(request);

            var response = request.CheckAndDecodeResponse().GetValue();
            // Requires the same two-byte success pattern that the password change uses. A reply
            // shorter than two bytes throws IndexOutOfRangeException.
            if (response[0] != 0x03 || response[1] != 0x00)
            {
                throw new PasswordReadoutLockException("Could not set password lock.");
            }
        }
    }
}
