/*
 * Writes the caller's interface settings byte into a fixed frame, and throws
 * PasswordInterfaceLockException when the reply does not begin with 0x03 0x00.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    internal class PasswordProtectedInterfaceSetRequest : Request
    {
        private byte _settings;
        public PasswordProtectedInterfaceSetRequest(IMessageBuilder messageBuilder, byte settings) : base(messageBuilder)
        {
            _settings = settings;
        }

        /// <summary>
        /// The settings byte goes at index 19 of the 21-byte frame, after a 0x01 byte; the password
        /// length set frame and the lock set frame carry their values in the same position.
        /// </summary>
        public override byte[] GetRawRequest() => new byte[] {
            0xFF, 0x68, 0x00, 0x00, 0x0F, 0x02, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x01, 0x01, 0x05, 0x09, 0x00, 0x02, 0x01, _settings, 0x0
        };

        public override IResponse CheckAndDecodeResponse()
        {
            var response = GetRawResponse();

            if (response[0] != 0x03 || response[1] != 0x00)
            {
                throw new PasswordInterfaceLockException("Could not set password protected interface(s).");
            }

            return new RawResponse(MessageBuilder, response);
        }
    }
}
