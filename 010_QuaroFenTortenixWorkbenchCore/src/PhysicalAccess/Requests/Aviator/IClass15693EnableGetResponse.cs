using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the iClass 15693 Enable Get Response
    /// </summary>
    class IClass15693EnableGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Decoded as an iClass configuration response; only the 15693 enable field is read.
        /// </summary>
        private readonly ResponseIClassConfigGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the response</param>
        public IClass15693EnableGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoding in the constructor makes a malformed payload fail here.
            _response = MessageBuilder.Decode<ResponseIClassConfigGet>(PayloadBytes);
        }

        /// <summary>
        /// Method to retrieve the setting value
        /// </summary>
        /// <returns>Setting Value</returns>
        public override byte[] GetValue()
        {
            // The reader reports the current setting in a Set element.
            return _response.Value.IClass15693EnableSet.Value;
        }
    }
}
