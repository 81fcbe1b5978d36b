using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Iso15693 Enable Get Response
    /// </summary>
    class Iso15693EnableGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Decoded as a 15693 configuration response; only the enable field is read.
        /// </summary>
        private readonly ResponseIso15693ConfigGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the answer</param>
        public Iso15693EnableGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoded once so a malformed payload fails at construction.
            _response = MessageBuilder.Decode<ResponseIso15693ConfigGet>(PayloadBytes);
        }

        /// <summary>
        /// Method to retrieve the setting value
        /// </summary>
        /// <returns>Setting Value</returns>
        public override byte[] GetValue()
        {
            // The current setting is returned in the Set element.
            return _response.Value.Iso15693EnableSet.Value;
        }
    }
}
