// Stand-in for the ASN.1 library's entry point (org.bn.CoderFactory): hands out the DER encoder and
// decoder and the per-type metadata 010's generated classes keep in their PreparedData.
using org.bn.coders;
using org.bn.coders.der;

namespace org.bn
{
    public interface IEncoder
    {
        /// <summary>Writes the object's encoding to the stream.</summary>
        void encode<T>(T obj, Stream stream);
    }

    public interface IDecoder
    {
        /// <summary>Reads one encoded value from the stream into a new T.</summary>
        T decode<T>(Stream stream);
    }

    public class CoderFactory
    {
        private static readonly CoderFactory instance = new CoderFactory();

        public static CoderFactory getInstance() => instance;

        public IEncoder newEncoder(string encodingSchema) =>
            IsDer(encodingSchema) ? new DEREncoder() : throw new NotSupportedException("Encoding " + encodingSchema + " is not supported.");

        public IDecoder newDecoder(string encodingSchema) =>
            IsDer(encodingSchema) ? new DERDecoder() : throw new NotSupportedException("Encoding " + encodingSchema + " is not supported.");

        public IASN1PreparedElementData newPreparedElementData(Type type) => ASN1PreparedElementData.For(type);

        private static bool IsDer(string encodingSchema) => string.Equals(encodingSchema, "DER", StringComparison.OrdinalIgnoreCase);
    }
}
