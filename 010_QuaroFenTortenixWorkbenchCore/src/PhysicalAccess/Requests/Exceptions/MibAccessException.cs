/*
 * Exception for a failed MIB access that keeps the ErrorStatus and the byte error index, and
 * builds its message from the status description followed by the index.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions
{
    /// <summary>
    /// MibAccessException
    /// </summary>
    internal class MibAccessException : Exception
    {
        /// <summary>
        /// Status
        /// </summary>
        public ErrorStatus Status { get;}

        /// <summary>
        /// Index
        /// </summary>
        public byte Index { get;}

        /// <summary>
        /// MibAccessException
        /// </summary>
        /// <param name="errorStatus">errorStatus</param>
        /// <param name="errorIndex">errorIndex</param>
        public MibAccessException(ErrorStatus errorStatus, byte errorIndex) : base($"{errorStatus.GetDescription()}. Error index equal to {errorIndex}.")
        {
            // For index 3 the message ends with "Error index equal to 3."; the properties hold
            // both values, so callers can branch on them without parsing that text.
            Status = errorStatus;
            Index = errorIndex;
        }
    }
}
