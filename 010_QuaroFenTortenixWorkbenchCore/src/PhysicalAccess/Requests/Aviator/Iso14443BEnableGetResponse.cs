using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Iso14443B Enable Get Response
    /// </summary>
    class Iso14443BEnableGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Shared with the 14443B baud rate response; GetValue selects the field.
        /// </summary>
        private readonly ResponseIso14443bConfigGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the answer</param>
        public Iso14443BEnableGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoded eagerly so a malformed payload fails at construction.
            _response = MessageBuilder.Decode<ResponseIso14443bConfigGet>(PayloadBytes);
        }

        /// <summary>
        /// Method to retrieve the setting value
        /// </summary>
        /// <returns>Setting Value</returns>
        public override byte[] GetValue()
        {
            // The current setting is returned in the Set element.
            return _response.Value.Iso14443bEnableSet.Value;
        }
    }
}
