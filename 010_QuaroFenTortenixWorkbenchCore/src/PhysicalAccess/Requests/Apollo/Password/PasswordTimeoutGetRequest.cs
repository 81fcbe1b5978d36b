/*
 * Reads the password timeout with a fixed 20-byte frame, and throws PasswordRelatedException
 * unless the reply begins with 0x03 0x00.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    internal class PasswordTimeoutGetRequest : Request
    {
        public PasswordTimeoutGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// This frame matches the other password get frames except at index 15, which is 0x02 here;
        /// the timeout set frame uses the same value at that index.
        /// </summary>
        public override byte[] GetRawRequest() => new byte[] {
            0xFF, 0x68, 0x00, 0x00, 0x0E, 0x00, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x01, 0x01, 0x05, 0x02, 0x00, 0x05, 0x00, 0x00
        };

        public override IResponse CheckAndDecodeResponse()
        {
            var response = GetRawResponse();

            // Reply bytes after the first two are returned unparsed.
            if (response[0] != 0x03 || response[1] != 0x00)
            {
                throw new PasswordRelatedException("Could not get password timeout.");
            }

            return new RawResponse(MessageBuilder, response);
        }
    }
}
