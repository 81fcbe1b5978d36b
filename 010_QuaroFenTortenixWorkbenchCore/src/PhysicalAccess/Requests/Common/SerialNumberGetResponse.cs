/*
 * Decodes the reply payload as a ResponseReaderCapabilitiesGet once, in the constructor, and
 * GetValue returns the serial number bytes from it.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Common
{
    internal class SerialNumberGetResponse : MinimalValidResponse
    {
        private readonly ResponseReaderCapabilitiesGet _response;

        public SerialNumberGetResponse(IMessageBuilder messageBuilder, byte[] rawResponse) :
            base(messageBuilder, rawResponse)
        {
            // Because decoding runs at construction, any error from Decode surfaces when the
            // response is created, before GetValue is reached.
            _response = MessageBuilder.Decode<ResponseReaderCapabilitiesGet>(PayloadBytes);
        }

        public override byte[] GetValue()
        {
            return _response.Value.SerialNumberSet.Value;
        }
    }
}
