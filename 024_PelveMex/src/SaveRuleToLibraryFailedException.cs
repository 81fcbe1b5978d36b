/*
 * Exception wrapping any non-IO failure while writing the rule library XML, with its message and
 * cause.
 */
using System;

namespace PelveMex
{
    [Serializable]
    public class SaveRuleToLibraryFailedException : Exception
	{
		public SaveRuleToLibraryFailedException(string errorMessage,
                                 Exception innerEx) :
			base(errorMessage, innerEx)
		{
		}
	}
}
