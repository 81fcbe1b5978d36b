/*
 * Serializes an ASN.1 prepared element to a DER byte array: it encodes into a fresh memory stream
 * and copies out the stream's contents.
 */
using System.IO;
using org.bn;
using org.bn.coders;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils
{
    public class Encoder
    {
        public static byte[] EncodeAsByteArray<T>(T t) where T : IASN1PreparedElement
        {
            var encoder = CoderFactory.getInstance().newEncoder("DER");

            using var m = new MemoryStream();
            encoder.encode(t, m);
            m.Position = 0L;
            return m.ToArray();
        }
    }
}
