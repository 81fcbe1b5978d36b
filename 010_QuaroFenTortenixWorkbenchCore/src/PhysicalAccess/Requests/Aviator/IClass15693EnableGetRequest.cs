using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the iClass-15693 Enable Get Request
    /// </summary>
    class IClass15693EnableGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public IClass15693EnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Pairs this get with the iClass response type, whose GetValue reads the 15693 enable
            // field.
            return new IClass15693EnableGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for iClass-15693 Enable Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // The factory builds the path down to IClassConfigGet; the leaf below needs that
            // parent.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToiClassConfigGetObject();
            // The element type is spelled ICLASS15693EnableGet, unlike the property name; an empty
            // element marks the setting to read.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.IClassConfigGet.IClass15693EnableGet = new ICLASS15693EnableGet();
            return request;
        }
    }
}
