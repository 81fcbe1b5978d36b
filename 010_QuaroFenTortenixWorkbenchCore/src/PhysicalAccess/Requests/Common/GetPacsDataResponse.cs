/*
 * Reads one length-prefixed value from a reply: SkipResponseHeader consumes the first byte, plus
 * two more when that byte is 0x9D, and the next byte gives the value's length.
 */
using System;
using System.IO;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Common
{
    internal class GetPacsDataResponse : MinimalValidResponse
    {
        private const byte LfHeaderStart = 0x9D;

        public GetPacsDataResponse(IMessageBuilder messageBuilder, byte[] rawResponse) : base(messageBuilder, rawResponse)
        {
        }

        public override byte[] GetValue()
        {
            using (var ms = new MemoryStream(RawResponse))
            {
                using (var br = new BinaryReader(ms))
                {
                    SkipResponseHeader(br);
                    int length = br.ReadByte();
                    // For 9D a b 02 c d and for 05 02 c d alike the result is c d; length 0 gives
                    // an empty array, and a reply shorter than its length gives fewer bytes.
                    return length == 0 ? Array.Empty<byte>() : br.ReadBytes(length);
                }
            }
        }

        /// <summary>
        /// The first byte is always consumed, whether or not it is the 0x9D marker, so a reply
        /// without the header loses that byte.
        /// </summary>
        private void SkipResponseHeader(BinaryReader reader)
        {
            byte header = reader.ReadByte();
            if (header == LfHeaderStart)
            {
                reader.ReadBytes(2);
            }
        }
    }
}
