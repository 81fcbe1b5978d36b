/*
 * Encodes ASN.1-prepared payloads, or a header and payload with an int le, into bytes, and decodes
 * bytes into a requested type.
 */
using org.bn.coders;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils
{
    internal interface IMessageBuilder
    {
        public byte[] Build<T>(T payload) where T : IASN1PreparedElement;
        public byte[] Build(byte[] header, byte[] payload, int le);
        public T Decode<T>(byte[] message);
    }
}
