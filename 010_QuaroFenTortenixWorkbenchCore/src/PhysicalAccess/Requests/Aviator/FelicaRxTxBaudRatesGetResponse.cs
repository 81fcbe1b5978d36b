using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    /// <summary>
    /// Class to handle the Felica RxTxBaudRates Get Response
    /// </summary>
    class FelicaRxTxBaudRatesGetResponse : MinimalValidResponse
    {
        /// <summary>
        /// Decoded once in the constructor, so a malformed payload fails here rather than when the
        /// value is read.
        /// </summary>
        private readonly ResponseFelicaConfigGet _response;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the decoding methods</param>
        /// <param name="rawResponse">Raw byte array containing the answer</param>
        public FelicaRxTxBaudRatesGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
            // Uses the parameter rather than the inherited builder; both come from the same
            // argument passed to the base constructor.
            _response = messageBuilder.Decode<ResponseFelicaConfigGet>(PayloadBytes);
        }
        #region IResponse inherited method

        /// <summary>
        /// Method to retrieve the setting value
        /// </summary>
        /// <returns>Setting Value</returns>
        public override byte[] GetValue()
        {
            // The reader answers a get with a Set element carrying the current value, so the value
            // is read from FelicaRxTxBaudRateSet.
            return _response.Value.FelicaRxTxBaudRateSet.Value;
        }
        #endregion
    }
}
