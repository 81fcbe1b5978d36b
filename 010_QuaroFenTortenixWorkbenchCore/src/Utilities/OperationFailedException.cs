using System;
using System.Runtime.Serialization;

namespace QuaroFen.Tortenix.Workbench.Core.Utilities
{
    /// <summary>
    /// Thrown when general operation fail occurres
    /// </summary>
    [Serializable]
    public class OperationFailedException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OperationFailedException()
        {
        }

        /// <summary>
        /// Constructor with message
        /// </summary>
        /// <param name="message">message</param>
        public OperationFailedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor with message and inner exception
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="inner">inner exception</param>
        public OperationFailedException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="context">serialization context</param>
        protected OperationFailedException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
