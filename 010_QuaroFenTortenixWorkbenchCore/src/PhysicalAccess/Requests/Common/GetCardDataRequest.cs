/*
 * Sends a fixed APDU and hands the raw reply to GetCardDataResponse, which drops the reply's last
 * two status bytes.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Common
{
    internal class GetCardDataRequest : Request
    {
        /// <summary>
        /// GetRawRequest returns this same array on every call, without copying it.
        /// </summary>
        private readonly byte[] _apdu = new byte[] { 0xFF, 0xCA, 0x00, 0x00, 0x00 };

        public GetCardDataRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        public override byte[] GetRawRequest()
        {
            return _apdu;
        }

        public override IResponse CheckAndDecodeResponse()
        {
            return new GetCardDataResponse(MessageBuilder, GetRawResponse());
        }
    }
}
