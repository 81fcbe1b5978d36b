/*
 * Serializable exception type that adds no state or behaviour to Exception; each constructor
 * forwards its arguments unchanged to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace PelveMex
{
    [Serializable]
    public class DeleteRuleFromLibraryFailedException : Exception
    {
        public DeleteRuleFromLibraryFailedException()
            : base()
        {

        }

        public DeleteRuleFromLibraryFailedException(string errorMessage)
            : base(errorMessage)
        {

        }

        public DeleteRuleFromLibraryFailedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        {

        }

        /// <summary>
        /// Deserialization constructor: the base restores the message and inner exception from
        /// info, so no extra fields need reading.
        /// </summary>
        protected DeleteRuleFromLibraryFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}
