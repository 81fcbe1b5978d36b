/*
 * Sends a fixed 20-byte query for the password length and returns the reply without checking it.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    /// <summary>
    /// Request to get the password length.
    /// </summary>
    internal class PasswordLengthGetRequest : Request
    {
        public PasswordLengthGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// This frame differs from the other password get frames only in the byte at index 15,
        /// which is 0x06 here.
        /// </summary>
        public override byte[] GetRawRequest() => new byte[] {
            0xFF, 0x68, 0x00, 0x00, 0x0E, 0x00, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x01, 0x01, 0x05, 0x06, 0x00, 0x05, 0x00, 0x00
        };

        public override IResponse CheckAndDecodeResponse() => new RawResponse(MessageBuilder, GetRawResponse());
    }
}
