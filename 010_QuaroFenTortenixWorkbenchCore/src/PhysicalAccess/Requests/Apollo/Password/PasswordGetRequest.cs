/*
 * Sends a fixed frame that reads the stored password, and accepts the reply only if it starts with
 * 0x03 0x00.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    /// <summary>
    /// Request getting of a password defined for readout lock.
    /// </summary>
    internal class PasswordGetRequest : Request
    {
        public PasswordGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        public override byte[] GetRawRequest() => new byte[]
        {
            0xFF, 0x68, 0x00, 0x00, 0x0E, 0x00, 0x00, 0x00, 0x0D, 0x07, 0x02, 0x02, 0x01, 0x01, 0x05, 0x01, 0x00, 0x05, 0x00, 0x00
        };

        public override IResponse CheckAndDecodeResponse()
        {
            var response = GetRawResponse();

            // On failure, the second reply byte is cast to ErrorStatus and passed with the third
            // byte to MibAccessException; a failing reply shorter than three bytes ends in an
            // index exception instead.
            if (response[0] != 0x03 || response[1] != 0x00)
            {
                throw new MibAccessException((ErrorStatus)response[1], response[2]);
            }

            return new RawResponse(MessageBuilder, response);
        }
    }
}
