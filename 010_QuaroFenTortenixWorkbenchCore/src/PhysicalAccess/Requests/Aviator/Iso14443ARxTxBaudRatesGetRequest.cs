using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso14443A RxTxBaudRates Get Request
    /// </summary>
    class Iso14443ARxTxBaudRatesGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public Iso14443ARxTxBaudRatesGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Pairs this get with the response reading Iso14443aRxTxBaudRateSet from the shared
            // 14443A response type.
            return new Iso14443ARxTxBaudRatesGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso14443A RxTxBaudRates Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Same factory path as the other 14443A gets; only the attached element differs.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443AConfigGetObject();
            // An empty element selects the receive and transmit baud rates; no value is sent.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.Iso14443aConfigGet.Iso14443aRxTxBaudRateGet = new Iso14443aRxTxBaudRateGet();
            return request;
        }
    }
}
