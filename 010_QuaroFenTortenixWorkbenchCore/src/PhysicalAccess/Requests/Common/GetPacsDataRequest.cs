/*
 * Sends a fixed 13-byte command and decodes the reply with GetPacsDataResponse, which reads one
 * length-prefixed value from it.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Common
{
    internal class GetPacsDataRequest : Request
    {
        /// <summary>
        /// GetRawRequest returns this same instance on every call, unchanged.
        /// </summary>
        private readonly byte[] _apdu = new byte[] { 0xFF, 0x70, 0x07, 0x6B, 0x07, 0xA0, 0x05, 0xA1, 0x03, 0x80, 0x01, 0x04, 0x00 };

        public GetPacsDataRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }
        public override byte[] GetRawRequest()
        {
            return _apdu;
        }

        public override IResponse CheckAndDecodeResponse()
        {
            return new GetPacsDataResponse(MessageBuilder, GetRawResponse());
        }
    }
}
