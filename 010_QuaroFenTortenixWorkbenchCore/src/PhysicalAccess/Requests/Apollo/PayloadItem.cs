using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using org.bn.coders;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Represents request/response single data item in Apollo protocol.
    /// </summary>
    internal class PayloadItem
    {
        /// <summary>
        /// Item name, identifier.
        /// </summary>
        public OIDValue Name;

        /// <summary>
        /// Item value.
        /// </summary>
        public IASN1PreparedElement Value;

        /// <summary>
        /// Encodes data to the byte array.
        /// </summary>
        /// <returns>Encoded byte array.</returns>
        public byte[] Encode() => Encoder.EncodeAsByteArray(Name).Concat(Encoder.EncodeAsByteArray(Value)).ToArray();
    }
}
