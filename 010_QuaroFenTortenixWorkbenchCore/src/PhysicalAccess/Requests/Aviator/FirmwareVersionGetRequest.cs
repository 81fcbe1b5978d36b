using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Firmware Version Get Request
    /// </summary>
    class FirmwareVersionGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public FirmwareVersionGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Pairs the version get with its response type; mismatching them reads the wrong field
            // of the shared capabilities response.
            return new FirmwareVersionGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Firmware Version Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // Builds the capabilities path first so the leaf assignment below has a parent object.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToReaderCapabilitiesPayloadGetObject();
            // An empty get element selects the firmware version; no value is sent.
            request.ReaderInformationAPI.ReaderCapabilitiesGet.ReaderCapabilitiesPayloadGet.FirmwareVersionGet = new FirmwareVersionGet();
            return request;
        }
    }
}
