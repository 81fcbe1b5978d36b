using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso14443B Enable Get Request
    /// </summary>
    class Iso14443BEnableGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public Iso14443BEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Pairs this get with the response reading Iso14443bEnableSet from the shared 14443B
            // response type.
            return new Iso14443BEnableGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso14443B Enable Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Builds the path to Iso14443bConfigGet so the leaf below has a parent.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443BConfigGetObject();
            // An empty element selects the enable setting of the 14443B slot.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.Iso14443bConfigGet.Iso14443bEnableGet = new Iso14443bEnableGet();
            return request;
        }
    }
}
