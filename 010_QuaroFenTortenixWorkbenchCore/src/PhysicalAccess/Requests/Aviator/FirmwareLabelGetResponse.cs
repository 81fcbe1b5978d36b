using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Firmware Label Get Response
    /// </summary>
    class FirmwareLabelGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Shared capabilities response type; which field is read depends on the request sent.
        /// </summary>
        private readonly ResponseReaderCapabilitiesGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the answer</param>
        public FirmwareLabelGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoding happens eagerly, so construction fails on a payload that is not a
            // capabilities response.
            _response = MessageBuilder.Decode<ResponseReaderCapabilitiesGet>(PayloadBytes);
        }

        /// <summary>
        /// Method to retrieve the tag value
        /// </summary>
        /// <returns>Firmware Label value</returns>
        public override byte[] GetValue()
        {
            // The reply holds the label in a Set element, even though a get was sent.
            return _response.Value.FirmwareLabelSet.Value;
        }
    }
}
