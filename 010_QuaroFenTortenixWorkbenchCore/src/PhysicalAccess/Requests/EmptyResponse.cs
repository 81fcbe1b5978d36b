/*
 * Response whose value is always a new empty array, whatever the payload; the base constructor
 * still requires at least two raw bytes.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    using Encoding = System.Text.Encoding;

    internal class EmptyResponse : Response
    {
        public EmptyResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse) { }

        public override byte[] GetValue()
        {
            return new byte[0];
        }
    }
}
