/*
 * Builds command frames. The generic overloads DER-encode an ASN.1 element and then call the byte
 * overload, which writes the header, a length field, the payload and Le, in that order. The Decode
 * methods pass straight through to Decoder.
 */
using System.IO;
using org.bn.coders;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils
{
    public class MessageBuilder : IMessageBuilder
    {
        private static readonly byte[] DefaultHeader = { 0xFF, 0x70, 0x07, 0x6B };
        private static readonly int DefaultLe = 0x00;

        public byte[] Build<T>(T payload) where T : IASN1PreparedElement
        {
            return Build(payload, DefaultHeader, DefaultLe);
        }

        public byte[] Build<T>(T payload, byte[] header, int le) where T : IASN1PreparedElement
        {
            return Build(header, Encoder.EncodeAsByteArray(payload), le);
        }

        public byte[] Build(byte[] header, byte[] payload, int le)
        {
            using var stream = new MemoryStream();
            stream.Write(header, 0, header.Length);

            var dataLength = payload.Length;

            // Short form for payloads of up to 255 bytes: one length byte and one Le byte. For
            // example, a 10-byte payload with the default header gives FF 70 07 6B 0A, then the
            // payload, then 00, for 16 bytes in all.
            if (dataLength <= 0xFF)
            {
                stream.WriteByte((byte)dataLength);
                stream.Write(payload, 0, dataLength);
                stream.WriteByte((byte)(le & 0xFF));
            }
            else if (dataLength == 0x100)
            {
                // Extended form: a zero marker, a two-byte big-endian length and a two-byte Le.
                // For a 256-byte payload the length bytes are 01 00.
                stream.WriteByte(0);
                stream.WriteByte((byte)(dataLength >> 8));
                stream.WriteByte((byte)(dataLength & 0xFF));
                stream.Write(payload, 0, dataLength);
                stream.WriteByte((byte)(le >> 8));
                stream.WriteByte((byte)(le & 0xFF));
            }
            else
            {
                // Same layout for larger payloads. For example, a 300-byte payload is announced as
                // 00 01 2C.
                stream.WriteByte(0);
                stream.WriteByte((byte)(dataLength >> 8));
                stream.WriteByte((byte)(dataLength & 0xFF));
                stream.Write(payload, 0, payload.Length);
                stream.WriteByte((byte)(le >> 8));
                stream.WriteByte((byte)(le & 0xFF));
            }

            return stream.ToArray();
        }

        public T Decode<T>(byte[] message)
        {
            return Decoder.Decode<T>(message);
        }

        public T Decode<T>(byte[] message, int offset, int length)
        {
            return Decoder.Decode<T>(message, offset, length);
        }
    }
}
