/*
 * Defines a fixed SE processor request. The complete command bytes and the exact reply expected on
 * success are held as static arrays. Both are passed unchanged to CustomRequest along with the
 * message builder, so nothing here varies from one instance to the next.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor
{
    internal class BackupInternalStoreRequest : CustomRequest
    {
        private static readonly IReadOnlyCollection<byte> RawRequest = new byte[] {
            0xA0, 0xDA, 0x02, 0x63, 0x00, 0x00, 0x0A, 0x44, 0x0A, 0x44, 0x00, 0x00, 0x00, 0xA0,
            0x02, 0x95, 0x00, 0x00, 0x00
        };

        private static readonly IReadOnlyCollection<byte> SuccessResponse = new byte[] {
            0x0A, 0x44, 0x00, 0x00, 0x00, 0x00, 0xBD, 0x02, 0x8A, 0x00, 0x90, 0x00
        };

        public BackupInternalStoreRequest(IMessageBuilder messageBuilder) : base(messageBuilder, RawRequest, SuccessResponse)
        {
        }
    }
}
