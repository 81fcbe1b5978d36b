using System;

namespace NGSynapseCodec
{
    /// <summary>
    /// A configuration buffer read from a scanner (the Synapse cable settings buffer) could not be
    /// decoded.
    /// </summary>
    public class BufferDecodingFailedException : Exception
    {
        public BufferDecodingFailedException(string message) : base(message)
        {
        }

        public BufferDecodingFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
