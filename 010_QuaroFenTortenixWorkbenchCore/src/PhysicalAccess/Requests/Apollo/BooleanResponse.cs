using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     This class contains the decoded data from an SDAPDU response.
    /// </summary>
    internal class BooleanResponse : BaseOIDResponse
    {
        private BooleanValue _response;

        /// <summary>
        /// Decoding the boolean happens in the constructor, so a malformed value payload throws
        /// before the OID check runs.
        /// </summary>
        public BooleanResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            _response = MessageBuilder.Decode<BooleanValue>(ValuePayload);
        }

        /// <summary>
        /// Gets the decoded value from the SDAPDU response.
        /// </summary>
        /// <returns>Decoded value from the SDAPDU.</returns>
        public override byte[] GetValue()
        {
            // The boolean is returned as a single byte, 1 for true and 0 for false.
            return new byte[] { Convert.ToByte(_response.Value) };
        }
    }
}
