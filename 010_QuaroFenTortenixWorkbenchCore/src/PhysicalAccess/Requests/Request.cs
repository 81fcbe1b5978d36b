/*
 * Base for requests: it holds a message builder that is checked for null at construction, leaves
 * encoding and decoding abstract, and keeps a slot for the reply bytes.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    internal abstract class Request : IRequest
    {
        protected readonly IMessageBuilder MessageBuilder;

        private byte[]          _rawResponse;

        protected Request(IMessageBuilder messageBuilder)
        {
            ThrowIf.ArgumentIsNull(messageBuilder, nameof(messageBuilder));

            MessageBuilder = messageBuilder;
        }

        public abstract byte[] GetRawRequest();

        public abstract IResponse CheckAndDecodeResponse();

        public byte[] GetRawResponse()
        {
            return _rawResponse;
        }

        /// <summary>
        /// Must be called before CheckAndDecodeResponse, which reads this value in CustomRequest;
        /// until then GetRawResponse returns null.
        /// </summary>
        public void SetRawResponse(byte[] responseBytes)
        {
            _rawResponse = responseBytes;
        }
    }
}
