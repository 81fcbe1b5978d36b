/*
 * Assembles a password-change frame from a fixed header, a fixed 13-byte Oid block, and the old
 * and new passwords, each followed by a zero byte, and wraps the reader's reply unchecked.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password
{
    internal class PasswordChangeSetRequest : Request
    {
        private readonly byte[] _oldPassword;
        private readonly byte[] _newPassword;
        private static readonly byte[] Header = { 0xFF, 0x68, 0x00, 0x00 };

        private static readonly byte[] Oid = {
            0x02, 0x00, 0x00, 0x0d, 0x07,
            0x02, 0x02,
            0x01, 0x01,
            0x05, 0x01,
            0x00, 0x0C
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordChangeSetRequest"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        public PasswordChangeSetRequest(IMessageBuilder messageBuilder, byte[] oldPassword, byte[] newPassword) : 
            base(messageBuilder)
        {
            _oldPassword = oldPassword;
            _newPassword = newPassword;
        }

        public override byte[] GetRawRequest()
        {
            // The parts are header, outer length, Oid, inner length, old password, its zero, new
            // password, its zero, and a trailing zero; with two 4-byte passwords this is
            // 4+1+13+1+4+1+4+1+1 = 30 bytes.
            int length = 4 + 1 + Oid.Length + 1 + _oldPassword.Length + 1 + _newPassword.Length + 1 + 1;
            byte[] data = new byte[length];
            // The outer length covers everything after it except the last zero byte, which is
            // 13+1+4+1+4+1 = 24 in the example; the byte cast wraps past 255.
            byte totalLength = (byte)(Oid.Length + 1 + _oldPassword.Length + 1 + _newPassword.Length + 1);
            System.Buffer.BlockCopy(Header, 0, data, 0, Header.Length);
            data[Header.Length] = totalLength;
            System.Buffer.BlockCopy(Oid, 0, data, Header.Length + 1, Oid.Length);
            // The inner length counts both passwords and their zero terminators, which is 4+1+4+1
            // = 10 in the example.
            data[Header.Length + 1 + Oid.Length] = (byte)(_oldPassword.Length + 1 + _newPassword.Length + 1);

            System.Buffer.BlockCopy(_oldPassword, 0, data, Header.Length + 1 + Oid.Length + 1, _oldPassword.Length);
            data[Header.Length + 1 + Oid.Length + 1 + _oldPassword.Length] = 0;
            // The new password starts right after the old password's zero, at index 24 when both
            // passwords are 4 bytes.
            System.Buffer.BlockCopy(_newPassword, 0, data, Header.Length + 1 + Oid.Length + 1 + _oldPassword.Length + 1, _newPassword.Length);
            data[data.Length - 2] = 0;
            data[data.Length - 1] = 0;
            return data;
        }

        public override IResponse CheckAndDecodeResponse() => new RawResponse(MessageBuilder, GetRawResponse());
    }
}
