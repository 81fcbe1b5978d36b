/*
 * Serializable exception that hands a message, and optionally a cause, to the base Exception
 * constructors.
 */
using System;

namespace PelveMex
{
    [Serializable]
    public class ADFRuleLibraryLoadingFailedException : Exception
    {
        public ADFRuleLibraryLoadingFailedException(string errorMessage)
            : base(errorMessage)
        { }

        /// <summary>
        /// Keeps the causing exception available as InnerException.
        /// </summary>
        public ADFRuleLibraryLoadingFailedException(string errorMessage, Exception innerEx)
            : base(errorMessage, innerEx)
        { }
    }

}
