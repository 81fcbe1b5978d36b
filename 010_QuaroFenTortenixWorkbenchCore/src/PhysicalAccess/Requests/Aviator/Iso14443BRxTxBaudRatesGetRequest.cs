using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso14443B RxTxBaudRates Get Request
    /// </summary>
    class Iso14443BRxTxBaudRatesGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public Iso14443BRxTxBaudRatesGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Pairs this get with the response reading Iso14bRxTxBaudRateSet from the shared
            // 14443B response type.
            return new Iso14443BRxTxBaudRatesGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso14443B RxTxBaudRates Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Same factory path as the 14443B enable get; only the attached element differs.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443BConfigGetObject();
            // The property is named Iso14bRxTxBaudRateGet while its type uses Iso14443b; an empty
            // element marks the setting to read.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.Iso14443bConfigGet.Iso14bRxTxBaudRateGet = new Iso14443bRxTxBaudRateGet();
            return request;
        }
    }
}
