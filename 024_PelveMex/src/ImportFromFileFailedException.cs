/*
 * Exception carrying a message and the underlying cause of an import failure.
 */
using System;

namespace PelveMex
{
	[Serializable]
	public class ImportFromFileFailedException : Exception
	{
		public ImportFromFileFailedException(string errorMessage,
								 Exception innerEx) :
			base(errorMessage, innerEx)
		{
		}
	}
}
