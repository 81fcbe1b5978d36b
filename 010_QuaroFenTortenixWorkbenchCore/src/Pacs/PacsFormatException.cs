using System;
using System.Runtime.Serialization;

namespace QuaroFen.Tortenix.Workbench.Core.Pacs;

/// <summary>
/// Thrown when a bit stream has the wrong length or fails a parity check while being read.
/// </summary>
[Serializable]
public class PacsFormatException : Exception
{
    public PacsFormatException()
    {
    }

    public PacsFormatException(string message) : base(message)
    {
    }

    public PacsFormatException(string message, Exception inner) : base(message, inner)
    {
    }

    protected PacsFormatException(
        SerializationInfo info,
        StreamingContext context) : base(info, context)
    {
    }
}
