using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Mifare KeyCache Get Request
    /// </summary>
    class MifareKeyCacheGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public MifareKeyCacheGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Pairs this get with the response reading MifareKeyCacheSet from the shared 14443A
            // response type.
            return new MifareKeyCacheGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Mifare KeyCache Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // The key cache setting lives under the 14443A configuration, so the 14443A path is
            // built.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443AConfigGetObject();
            // An empty element selects the key cache setting; no value is sent.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.Iso14443aConfigGet.MifareKeyCacheGet = new MifareKeyCacheGet();
            return request;
        }
    }
}
