using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Mifare KeyCache Get Response
    /// </summary>
    class MifareKeyCacheGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Shared 14443A response type; this class reads only the key cache field.
        /// </summary>
        private readonly ResponseIso14443aConfigGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the response</param>
        public MifareKeyCacheGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoded eagerly so a malformed payload fails at construction.
            _response = MessageBuilder.Decode<ResponseIso14443aConfigGet>(PayloadBytes);
        }

        /// <summary>
        /// Method to retrieve the setting value
        /// </summary>
        /// <returns>Setting Value</returns>
        public override byte[] GetValue()
        {
            // The current key cache value comes back in the Set element.
            return _response.Value.MifareKeyCacheSet.Value;
        }
    }
}
