using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso15693 Enable Get Request
    /// </summary>
    class Iso15693EnableGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public Iso15693EnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Pairs this get with the response reading Iso15693EnableSet.
            return new Iso15693EnableGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso15693 Enable Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Builds the path to Iso15693ConfigGet so the leaf below has a parent.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso15693ConfigGetObject();
            // An empty element selects the enable setting; no value is sent.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.Iso15693ConfigGet.Iso15693EnableGet = new Iso15693EnableGet();
            return request;
        }
    }
}
