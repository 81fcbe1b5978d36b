using System;
using System.Runtime.Serialization;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update
{
  /// <summary>
  /// Exception thrown because of a reader firmware update
  /// </summary>
  [Serializable]
  public class ReaderUpdateException : Exception
  {
    public ReaderUpdateException() { }
    public ReaderUpdateException(string message) : base(message) { }
    public ReaderUpdateException(string message, Exception inner) : base(message, inner) { }

    protected ReaderUpdateException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { }
  }

  /// <summary>
  /// Exception thrown when trying to downgrade the firmware of an reader
  /// </summary>
  [Serializable]
  public class ReaderDowngradeException : ReaderUpdateException
  {
    public ReaderDowngradeException(string message) : base(message)
    {
    }

    public ReaderDowngradeException() : base()
    {
    }

    public ReaderDowngradeException(string message, Exception innerException) : base(message, innerException)
    {
    }

    protected ReaderDowngradeException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
    {
    }
  }
}
