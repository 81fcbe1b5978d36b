/*
 * Exception type with the same shape as Exception itself; all four constructors pass straight
 * through to base, keeping message and inner-exception handling identical.
 */
using System;
using System.Runtime.Serialization;

namespace PelveMex
{
    [Serializable]
    public class ExportLibraryToFileFailedException : Exception
    {
        public ExportLibraryToFileFailedException()
            : base()
        {

        }

        public ExportLibraryToFileFailedException(string errorMessage)
            : base(errorMessage)
        {

        }

        public ExportLibraryToFileFailedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {

        }

        /// <summary>
        /// Called when a serialized instance is rebuilt; it relies entirely on the base constructor
        /// because the class declares no fields.
        /// </summary>
        protected ExportLibraryToFileFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}
