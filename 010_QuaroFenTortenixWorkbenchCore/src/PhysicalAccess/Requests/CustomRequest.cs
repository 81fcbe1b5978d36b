/*
 * Request whose bytes are given as they are rather than built, and whose reply is judged only by
 * whether it equals an expected byte sequence exactly.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using System;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

using Encoding = System.Text.Encoding;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    internal class CustomRequest : Request
    {
        private readonly IEnumerable<byte> _request;
        private readonly IEnumerable<byte> _expectedResponse;
        
        public CustomRequest(IMessageBuilder messageBuilder, IEnumerable<byte> request, IEnumerable<byte> expectedResponse) 
            : base(messageBuilder)
        {
            _request = request;
            _expectedResponse = expectedResponse;
        }

        public override byte[] GetRawRequest()
        {
            // Enumerates _request again on each call and returns a new array; the message builder
            // is not used to produce the bytes.
            return _request.ToArray();
        }

        public override IResponse CheckAndDecodeResponse()
        {
            var rawResponse = GetRawResponse();

            // SetRawResponse must run first. A mismatch comes back as an error-flagged response
            // rather than an exception, and a reply shorter than two bytes still throws in the
            // Response constructor.
            if (!rawResponse.SequenceEqual(_expectedResponse))
            {
                return new RawResponse(MessageBuilder, rawResponse, isErrorResponse: true);
            }

            return new RawResponse(MessageBuilder, rawResponse);
        }
    }
}
