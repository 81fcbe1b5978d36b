/*
 * Sends a fixed frame that writes one caller-supplied length byte, and returns the reply without
 * checking it.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    internal class PasswordLengthSetRequest : Request
    {
        private byte _length;
        public PasswordLengthSetRequest(IMessageBuilder messageBuilder, byte value) : base(messageBuilder)
        {
            _length = value;
        }

        /// <summary>
        /// The caller's byte sits at index 19 of the 21-byte frame, and it is the only byte that
        /// changes between calls.
        /// </summary>
        public override byte[] GetRawRequest() => new byte[] {
            0xFF, 0x68, 0x00, 0x00, 0x0F, 0x02, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x01, 0x01, 0x05, 0x06, 0x00, 0x02, 0x01, _length, 0x00
        };

        public override IResponse CheckAndDecodeResponse() => new RawResponse(MessageBuilder, GetRawResponse());
    }
}
