using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Aviator
{
    using Request = QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1.Request;

    /// <summary>
    /// Class to handle the Hardware Version Get Request
    /// </summary>
    class HardwareVersionGetRequest : BaseASN1Request
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageBuilder">Object containing the encoding methods</param>
        public HardwareVersionGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder) { }

        /// <summary>
        /// Method to Check and Decode the Response
        /// </summary>
        /// <returns>The decoded response</returns>
        public override IResponse CheckAndDecodeResponse()
        {
            // Pairs this get with the response that reads HardwareVersionSet from the shared
            // capabilities response.
            return new HardwareVersionGetResponse(MessageBuilder, GetRawResponse());
        }

        /// <summary>
        /// Method to compose the ASN.1 object for Hardware Version Get request
        /// </summary>
        /// <returns>ASN.1 composed object</returns>
        protected override Request GenerateASN1Request()
        {
            // The factory creates the capabilities path so the element below can be attached.
            Request request = Asn1ObjectsFactory.GenerateRequestUpToReaderCapabilitiesPayloadGetObject();
            // An empty element selects the hardware version; it carries no data.
            request.ReaderInformationAPI.ReaderCapabilitiesGet.ReaderCapabilitiesPayloadGet.HardwareVersionGet = new HardwareVersionGet();
            return request;
        }
    }
}
