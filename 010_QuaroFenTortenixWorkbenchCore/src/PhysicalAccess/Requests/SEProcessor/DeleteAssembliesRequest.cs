/*
 * Fixed request for deleting assemblies. Like the other constant SE processor requests, it passes
 * a fixed command and the exact success reply to CustomRequest, so every instance sends the same
 * bytes. The expected reply is byte for byte the one used when uploading assembly data.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor
{
    internal class DeleteAssembliesRequest : CustomRequest
    {
        private static readonly IReadOnlyCollection<byte> RawRequest = new byte[] {
            0xA0, 0xDA, 0x02, 0x63, 0x00, 0x00, 0x0E, 0x44, 0x0A, 0x44, 0x00, 0x00, 0x00,
            0xA0, 0x06, 0xB9, 0x04, 0x8B, 0x02, 0x07, 0x00
        };

        private static readonly IReadOnlyCollection<byte> SuccessResponse = new byte[] {
            0x0A, 0x44, 0x00, 0x00, 0x00, 0x00, 0xBD, 0x04, 0xB3, 0x02, 0x82, 0x00, 0x90, 0x00
        };

        public DeleteAssembliesRequest(IMessageBuilder messageBuilder) : base(messageBuilder, RawRequest, SuccessResponse)
        {
        }
    }
}
