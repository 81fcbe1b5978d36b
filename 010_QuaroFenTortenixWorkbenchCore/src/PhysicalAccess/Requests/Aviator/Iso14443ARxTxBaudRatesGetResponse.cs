using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Iso14443A RxTxBaudRates Get Response
    /// </summary>
    class Iso14443ARxTxBaudRatesGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Shared 14443A response type; this class reads only the baud rate field.
        /// </summary>
        private readonly ResponseIso14443aConfigGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the answer</param>
        public Iso14443ARxTxBaudRatesGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Uses the parameter rather than the inherited builder; both come from the same
            // argument.
            _response = messageBuilder.Decode<ResponseIso14443aConfigGet>(PayloadBytes);
        }
        #region IResponse inherited method

        /// <summary>
        /// Method to retrieve the setting value
        /// </summary>
        /// <returns>Setting Value</returns>
        public override byte[] GetValue()
        {
            // The reader returns the current baud rates in a Set element.
            return _response.Value.Iso14443aRxTxBaudRateSet.Value;
        }
        #endregion
    }
}
