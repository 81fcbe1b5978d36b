/*
 * Fixed SE processor request with a four-byte command and a two-byte success reply of 0x90 0x00.
 * Both are passed to CustomRequest with the message builder, so every instance sends the same
 * bytes.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor
{
    internal class PersistentInitializationRequest : CustomRequest
    {
        private static readonly IReadOnlyCollection<byte> RawRequest = new byte[] { 0xA0, 0xFE, 0x00, 0x00 };

        private static readonly IReadOnlyCollection<byte> SuccessResponse = new byte[] { 0x90, 0x00 };

        public PersistentInitializationRequest(IMessageBuilder messageBuilder) : base(messageBuilder, RawRequest, SuccessResponse)
        {
        }
    }
}
