using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     This class contains the decoded data from an SDAPDU response.
    /// </summary>
    internal class ByteResponse : BaseOIDResponse
    {
        private IntegerValue _response;

        /// <summary>
        /// Decoding the integer happens in the constructor, so a malformed value payload throws
        /// before the OID check runs.
        /// </summary>
        public ByteResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            _response = MessageBuilder.Decode<IntegerValue>(ValuePayload);
        }

        /// <summary>
        /// Gets the decoded value from the SDAPDU response.
        /// </summary>
        /// <returns>Decoded value from the SDAPDU.</returns>
        public override byte[] GetValue()
        {
            // Convert.ToByte throws an OverflowException if the decoded integer is outside 0 to
            // 255, for example 256.
            return new byte[] { Convert.ToByte(_response.Value) };
        }
    }
}
