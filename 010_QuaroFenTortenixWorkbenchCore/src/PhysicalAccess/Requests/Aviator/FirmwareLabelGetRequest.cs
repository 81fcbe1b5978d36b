using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Firmware Label Get Request
    /// </summary>
    class FirmwareLabelGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public FirmwareLabelGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // The response type must match the element requested below, or the decoded Set element
            // is not the one read.
            return new FirmwareLabelGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Firmware Label Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // The factory builds the capabilities path; only one get element is attached, so the
            // reply carries a single value.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToReaderCapabilitiesPayloadGetObject();
            // An empty element marks which capability is wanted; its presence is the whole
            // request.
            request.ReaderInformationAPI.ReaderCapabilitiesGet.ReaderCapabilitiesPayloadGet.FirmwareLabelGet = new FirmwareLabelGet();
            return request;
        }
    }
}
