using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    ///     This class contains the decoded data from an SDAPDU response.
    /// </summary>
    internal class Int32Response : BaseOIDResponse
    {
        private IntegerValue _response;

        public Int32Response(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoding checks that the payload is a valid integer, but GetValue ignores the result
            // and reads the raw payload.
            _response = MessageBuilder.Decode<IntegerValue>(ValuePayload);
        }

        /// <summary>
        /// Gets the decoded value from the SDAPDU response.
        /// </summary>
        /// <returns>Decoded value from the SDAPDU.</returns>
        public override byte[] GetValue()
        {
            // The first two bytes will be the encoding length (two bytes) and the rest is the true value.
            return ValuePayload.Skip(2).ToArray();
        }
    }
}
