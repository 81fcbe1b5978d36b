/*
 * Queries the password-protected interfaces with a fixed 20-byte frame, and throws
 * PasswordInterfaceLockException unless the reply starts with 0x03 0x00.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    internal class PasswordProtectedInterfaceGetRequest : Request
    {
        public PasswordProtectedInterfaceGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// This frame matches the other password get frames except at index 15, which is 0x09 here.
        /// </summary>
        public override byte[] GetRawRequest() => new byte[] {
            0xFF, 0x68, 0x00, 0x00, 0x0E, 0x00, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x01, 0x01, 0x05, 0x09, 0x00, 0x05, 0x00, 0x00
        };

        public override IResponse CheckAndDecodeResponse()
        {
            var response = GetRawResponse();

            // On success the whole reply, including its first two bytes, is wrapped in a raw
            // response without further parsing.
            if (response[0] != 0x03 || response[1] != 0x00)
            {
                throw new PasswordInterfaceLockException("Could not get password protected interface(s).");
            }

            return new RawResponse(MessageBuilder, response);
        }
    }
}
