using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Hardware Version Get Response
    /// </summary>
    class HardwareVersionGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Shared capabilities response type; the field read is chosen in GetValue.
        /// </summary>
        private readonly ResponseReaderCapabilitiesGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the answer</param>
        public HardwareVersionGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoded eagerly so a malformed payload fails at construction.
            _response = MessageBuilder.Decode<ResponseReaderCapabilitiesGet>(PayloadBytes);
        }

        /// <summary>
        /// Method to retrieve the Hardware Version value
        /// </summary>
        /// <returns>Hardware Version value</returns>
        public override byte[] GetValue()
        {
            // The value is returned from the Set element the reader uses in its reply.
            return _response.Value.HardwareVersionSet.Value;
        }
    }
}
