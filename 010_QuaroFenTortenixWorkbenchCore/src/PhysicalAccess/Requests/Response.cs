/*
 * Base for decoded replies. It keeps the raw bytes, reads the last two as a big-endian status word
 * and the rest as payload, and leaves GetValue and, optionally, IsError to subclasses.
 */
using System.Linq;
using System.Runtime.Serialization;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Utils;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
    using Encoding = System.Text.Encoding;

    internal abstract class Response : IResponse
    {
        protected readonly byte[] RawResponse;
        protected readonly IMessageBuilder MessageBuilder;

        private const int MinimalResponseLength = 2;
        
        protected Response(IMessageBuilder messageBuilder, byte[] rawResponse)
        {
            ThrowIf.ArgumentIsNull(messageBuilder, nameof(messageBuilder));

            MessageBuilder = messageBuilder;

            // Two bytes are the fewest that can hold the status word. rawResponse must be non-null
            // because its Length is read here.
            if (rawResponse.Length < MinimalResponseLength)
            {
                throw new SerializationException("Raw response contains too few items: "+ rawResponse.Length+ ", since at least "+ MinimalResponseLength+ " are expected.");
            }

            RawResponse = rawResponse;
        }

        public ushort StatusWord
        {
            get
            {
                // Example: raw {0x01, 0x12, 0x34} gives 0x12*256 + 0x34 = 0x1234, and its payload
                // is {0x01}.
                return (ushort)(RawResponse[RawResponse.Length - 2] * 256 + RawResponse[RawResponse.Length - 1]);
            }
        }

        public byte[] PayloadBytes
        {
            // Builds a new array on every read; a two-byte response yields an empty payload.
            get { return RawResponse.Take(RawResponse.Length - 2).ToArray(); }
        }

        public virtual bool IsError => false;

        public abstract byte[] GetValue();
    }
}
