/*
 * Decodes the reply to an Answer to Reset request, exposing the payload after its first 12 bytes
 * as the value.
 */
#pragma warning disable 1591
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace WorkbenchCore.PhysicalAccess.Requests.Apollo
{
    /// <summary>
    /// Defines response holding Answer to Reset
    /// </summary>
    internal class AtrResponse : Response
    {
        public AtrResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
        }

        public override byte[] GetValue() => PayloadBytes.Skip(12).ToArray();

        /// <summary>
        /// Payloads under 24 bytes are errors; a 24-byte payload yields a 12-byte value.
        /// </summary>
        public override bool IsError => PayloadBytes.Length < 24;
    }
}
#pragma warning restore 1591
