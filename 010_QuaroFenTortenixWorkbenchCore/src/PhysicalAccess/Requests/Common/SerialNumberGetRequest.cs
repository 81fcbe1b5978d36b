/*
 * Asks the reader for its serial number: GenerateASN1Request builds a reader capabilities get
 * request carrying an empty SerialNumberGet, and CheckAndDecodeResponse wraps the raw reply in
 * SerialNumberGetResponse, which extracts the number.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Common
{
    internal class SerialNumberGetRequest : BaseASN1Request
    {
        public SerialNumberGetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        public override IResponse CheckAndDecodeResponse()
        {
            return new SerialNumberGetResponse(MessageBuilder, GetRawResponse());
        }

        protected override ASN1.Request GenerateASN1Request()
        {
            ASN1.Request asn1Request = Asn1ObjectsFactory.GenerateRequestUpToReaderCapabilitiesPayloadGetObject();
            // The factory builds the path down to the payload get object; setting SerialNumberGet
            // there selects the item being asked for.
            asn1Request.ReaderInformationAPI.ReaderCapabilitiesGet.ReaderCapabilitiesPayloadGet.SerialNumberGet = new SerialNumberGet();
            return asn1Request;
        }
    }
}
