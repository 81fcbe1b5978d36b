using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Iso14443A Enable Get Request
    /// </summary>
    class Iso14443AEnableGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public Iso14443AEnableGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Pairs this get with the response reading Iso14443aEnableSet; several requests share
            // the 14443A response type.
            return new Iso14443AEnableGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Iso14443A Enable Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Builds the path to Iso14443aConfigGet before the leaf is attached.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToIso14443AConfigGetObject();
            // An empty get element selects the enable setting; other 14443A elements stay unset.
            request.ReaderInformationAPI.ContactlessSlotConfigurationGet.ContactlessSlotConfigurationPayloadGet.Iso14443aConfigGet.Iso14443aEnableGet = new Iso14443aEnableGet();
            return request;
        }
    }
}
