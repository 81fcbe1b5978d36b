/*
 * Turns DER-encoded bytes into an object of the requested type using the org.bn decoder. The
 * whole-array overload calls the slice overload with offset 0 and the full array length.
 */
using System.IO;
using org.bn;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils
{
    public class Decoder
    {
        public static T Decode<T>(byte[] message)
        {
            return Decode<T>(message, 0, message.Length);
        }

        public static T Decode<T>(byte[] message, int offset, int length)
        {
            var decoder = CoderFactory.getInstance().newDecoder("DER");

            using var m = new MemoryStream(message, offset, length);
            return decoder.decode<T>(m);
        }
    }
}
