using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// OctetString specific <see cref="IResponse"/> implementation.
    /// </summary>
    internal class OctetStringResponse : BaseOIDResponse
    {
        private readonly OctetStringValue _response;

        /// <summary>
        /// Initializes a new instance of the <see cref="OctetStringResponse"/> class.
        /// </summary>
        /// <param name="messageBuilder">Device message builder.</param>
        /// <param name="rawResponse">Raw response byte array.</param>
        public OctetStringResponse(IMessageBuilder messageBuilder, byte[] rawResponse)
            : base(messageBuilder, rawResponse)
        {
            // The value payload is decoded once, at construction, so a malformed payload fails
            // here and not later when GetValue is called.
            _response = MessageBuilder.Decode<OctetStringValue>(ValuePayload);
        }

        /// <summary>
        /// Gets result value of the response.
        /// </summary>
        /// <returns>Response value.</returns>
        public override byte[] GetValue() => _response.Value;
    }
}
