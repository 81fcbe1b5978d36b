/*
 * Sends a fixed 21-byte frame with 0x01 at index 19, and throws PasswordReadoutLockException
 * unless the reply begins with 0x03 0x00.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    // Enables readout lock

    internal class PasswordLockSetRequest : Request
    {
        public PasswordLockSetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        public override byte[] GetRawRequest() => new byte[] {
            0xFF, 0x68, 0x00, 0x00, 0x0F, 0x02, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x01, 0x01, 0x05, 0x05, 0x00, 0x02, 0x01, 0x01, 0x00
        };

        public override IResponse CheckAndDecodeResponse()
        {
            var response = GetRawResponse();

            // Only the first two reply bytes are checked, and every byte after them passes through
            // unchecked in the raw response.
            if (response[0] != 0x03 || response[1] != 0x00)
            {
                throw new PasswordReadoutLockException("Password readout lock could not be set.");
            }

            return new RawResponse(MessageBuilder, response);
        }
    }
}
