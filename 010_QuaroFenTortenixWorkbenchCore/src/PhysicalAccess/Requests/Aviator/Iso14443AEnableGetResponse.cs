using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Iso14443A Enable Get Response
    /// </summary>
    class Iso14443AEnableGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Shared with the baud rate, key cache and preferred responses; GetValue picks the field.
        /// </summary>
        private readonly ResponseIso14443aConfigGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the response</param>
        public Iso14443AEnableGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoded once so a malformed payload fails at construction.
            _response = MessageBuilder.Decode<ResponseIso14443aConfigGet>(PayloadBytes);
        }

        /// <summary>
        /// Method to retrieve the setting value
        /// </summary>
        /// <returns>Setting Value</returns>
        public override byte[] GetValue()
        {
            // The current value comes back in the Set element.
            return _response.Value.Iso14443aEnableSet.Value;
        }
    }
}
