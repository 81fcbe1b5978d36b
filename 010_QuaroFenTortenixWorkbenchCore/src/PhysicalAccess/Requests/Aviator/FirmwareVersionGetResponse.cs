using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Firmware Version Get Response
    /// </summary>
    class FirmwareVersionGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Same decoded type as the other capability responses; only GetValue differs.
        /// </summary>
        private readonly ResponseReaderCapabilitiesGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the answer</param>
        public FirmwareVersionGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Decoded once in the constructor so a bad payload surfaces at construction.
            _response = MessageBuilder.Decode<ResponseReaderCapabilitiesGet>(PayloadBytes);
        }

        /// <summary>
        /// Method to retrieve the Firmware Version value
        /// </summary>
        /// <returns>Firmware Version value</returns>
        public override byte[] GetValue()
        {
            // The current version comes back inside the Set element of the reply.
            return _response.Value.FirmwareVersionSet.Value;
        }
    }
}
