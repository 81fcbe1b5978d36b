/*
 * Returns a card reply minus its final two status bytes.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Common
{
    internal class GetCardDataResponse : MinimalValidResponse
    {
        public GetCardDataResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
        }

        /// <summary>
        /// Reversing, skipping two and reversing back drops the final two bytes; a 6-byte reply
        /// yields its first 4, and one of 2 bytes or fewer yields an empty array.
        /// </summary>
        public override byte[] GetValue()
        {
            //Remove Status Code (2 bytes)
            return RawResponse.Reverse().Skip(2).Reverse().ToArray();
        }
    }
}
