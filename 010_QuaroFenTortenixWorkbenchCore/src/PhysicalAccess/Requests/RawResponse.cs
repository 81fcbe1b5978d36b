/*
 * Response that returns its payload, the raw bytes minus the trailing two-byte status word, as its
 * value. IsError reports the flag given at construction, which defaults to false.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    using Encoding = System.Text.Encoding;

    internal class RawResponse : Response
    {
        private bool _isErrorResponse;

        public RawResponse(IMessageBuilder messageBuilder, byte[] rawResponse, bool isErrorResponse = false)
            : base(messageBuilder, rawResponse)
        {
            _isErrorResponse = isErrorResponse;
        }

        public override byte[] GetValue()
        {
            return PayloadBytes;
        }

        public override bool IsError => _isErrorResponse;
    }
}
