/*
 * Unlike the fixed SE processor requests, the command bytes here come from the caller. The
 * expected success reply is constant and equals the one used for deleting assemblies.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor
{
    internal class UploadAssembliesDataRequest : CustomRequest
    {
        private static readonly byte[] SuccessResponse = new byte[] {
            0x0A, 0x44, 0x00, 0x00, 0x00, 0x00, 0xBD, 0x04, 0xB3, 0x02, 0x82, 0x00, 0x90, 0x00
        };

        public UploadAssembliesDataRequest(IMessageBuilder messageBuilder, IEnumerable<byte> uploadCommand) : base(messageBuilder, uploadCommand, SuccessResponse)
        {        
        }
    }
}
