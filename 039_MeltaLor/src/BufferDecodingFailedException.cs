using System;

namespace MeltaLor
{
    /// <summary>
    /// A configuration buffer read from a scanner (e.g. the cable settings buffer) could not be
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
