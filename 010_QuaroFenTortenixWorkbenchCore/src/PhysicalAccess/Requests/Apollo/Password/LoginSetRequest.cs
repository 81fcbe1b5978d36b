/*
 * Builds a login frame that carries the caller's password bytes between a fixed header and two
 * trailing zero bytes, and returns the reply unchecked as a raw response.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    /// <summary>
    /// Access reader as a specific user.
    /// </summary>
    internal class LoginSetRequest : Request
    {
        byte[] _password;
        private static readonly byte[] Header = { 0xFF, 0x68, 0x00, 0x01 };

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginSetRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public LoginSetRequest(IMessageBuilder messageBuilder, byte[] password)
            : base(messageBuilder)
        {
            _password = password;
        }

        /// <inheritdoc />
        public override byte[] GetRawRequest()
        {
            // The frame holds four header bytes, a length byte, a fixed 0x05 byte, the password
            // and two zeros, so a 6-byte password gives 14 bytes.
            int length = Header.Length + 1 + 1 + _password.Length + 1 + 1;
            byte[] data = new byte[length];
            System.Buffer.BlockCopy(Header, 0, data, 0, Header.Length);
            // The length byte counts the password plus 2, which is 8 for a 6-byte password; the
            // byte cast wraps for passwords longer than 253 bytes.
            data[Header.Length] = (byte)(_password.Length + 2);
            data[Header.Length + 1] = 0x05;
            System.Buffer.BlockCopy(_password, 0, data, Header.Length + 2, _password.Length);
            data[data.Length - 2] = 0;
            data[data.Length - 1] = 0;
            return data;
        }

        public override IResponse CheckAndDecodeResponse() => new RawResponse(MessageBuilder, GetRawResponse());
    }
}
