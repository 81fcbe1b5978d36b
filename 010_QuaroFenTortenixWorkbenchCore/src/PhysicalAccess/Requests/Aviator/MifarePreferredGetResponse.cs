using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Mifare Preferred Get Response
    /// </summary>
    class MifarePreferredGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Shared 14443A response type; this class reads only the preferred field.
        /// </summary>
        private readonly ResponseIso14443aConfigGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the response</param>
        public MifarePreferredGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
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
            // The current preferred value is returned in the Set element of the reply.
            return _response.Value.MifarePreferredSet.Value;
        }
    }
}
