using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Iso14443B RxTxBaudRates Get Response
    /// </summary>
    class Iso14443BRxTxBaudRatesGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Shared 14443B response type; this class reads only the baud rate field.
        /// </summary>
        private readonly ResponseIso14443bConfigGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the answer</param>
        public Iso14443BRxTxBaudRatesGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Uses the parameter rather than the inherited builder; both are the same argument.
            _response = messageBuilder.Decode<ResponseIso14443bConfigGet>(PayloadBytes);
        }

        /// <summary>
        /// Method to retrieve the setting value
        /// </summary>
        /// <returns>Setting Value</returns>
        public override byte[] GetValue()
        {
            // The baud rates come back in the Set element, under the short Iso14b name.
            return _response.Value.Iso14bRxTxBaudRateSet.Value;
        }
    }
}
