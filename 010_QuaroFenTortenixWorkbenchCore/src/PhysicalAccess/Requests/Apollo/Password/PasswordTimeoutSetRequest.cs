/*
 * Writes a 16-bit password timeout into a fixed 22-byte frame, most significant byte first, and
 * throws PasswordRelatedException unless the reply starts with 0x03 0x00.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    internal class PasswordTimeoutSetRequest : Request
    {
        ushort _timeout;
        public PasswordTimeoutSetRequest(IMessageBuilder messageBuilder, ushort timeout) : base(messageBuilder)
        {
            _timeout = timeout;
        }

        public override byte[] GetRawRequest()
        {
            // The value is split big-endian: 300 is 0x012C, which gives secondByte 0x01 and
            // firstByte 0x2C.
            byte firstByte = (byte)(_timeout & 0x00ff);
            byte secondByte = (byte)((_timeout >> 8) & 0x00ff);

            // The two value bytes go at indices 19 and 20, high byte first; index 18 is 0x02 here,
            // where the one-byte set frames have 0x01.
            return new byte[] {
                0xFF, 0x68, 0x00, 0x00, 0x10, 0x02, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x01, 0x01, 0x05, 0x02, 0x00, 0x02, 0x02, secondByte, firstByte, 0x00
            };
        }
        
        public override IResponse CheckAndDecodeResponse()
        {
            var response = GetRawResponse();

            if (response[0] != 0x03 || response[1] != 0x00)
            {
                throw new PasswordRelatedException("Could not set password timeout.");
            }

            return new RawResponse(MessageBuilder, response);
        }
    }
}
