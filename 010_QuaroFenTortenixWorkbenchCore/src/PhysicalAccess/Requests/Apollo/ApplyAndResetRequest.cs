/*
 * Sends a fixed command and classifies the reply by comparing its bytes exactly with a fixed
 * two-byte expected response.
 */
using System.Collections.Generic;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    internal class ApplyAndResetRequest: Request
    {
        /// <summary>
        /// Both byte sequences are exposed as read-only collections. GetRawRequest returns a new
        /// array from ToArray on each call, so edits to the result do not reach these static bytes.
        /// </summary>
        private static readonly IReadOnlyCollection<byte> Apdu = new byte[] { 0xFF, 0x68, 0x00, 0x01, 0x01, 0x09 };
        private static readonly IReadOnlyCollection<byte>  ExpectedResponse = new byte[] { 0x90, 0x00 };

        public ApplyAndResetRequest(IMessageBuilder messageBuilder) : base(messageBuilder)
        {
        }

        public override byte[] GetRawRequest()
        {
            return Apdu.ToArray();
        }

        public override IResponse CheckAndDecodeResponse()
        {
            var rawResponse = GetRawResponse();
            // Any difference in length or content, including an empty reply, gives a RawResponse
            // flagged true; only an exact match gives false. No exception is thrown either way.
            if (!rawResponse.SequenceEqual(ExpectedResponse))
            {
                return new RawResponse(MessageBuilder,rawResponse, true);
            }

            return new RawResponse(MessageBuilder,rawResponse, false);
        }
    }
}
