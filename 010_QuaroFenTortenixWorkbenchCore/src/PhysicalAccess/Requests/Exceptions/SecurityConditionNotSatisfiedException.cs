using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions
{
    /// <summary>
    /// SecurityConditionNotSatisfiedException
    /// </summary>
    public class SecurityConditionNotSatisfiedException : Exception
    {
        /// <summary>
        /// SecurityConditionNotSatisfiedException
        /// </summary>
        public SecurityConditionNotSatisfiedException() : base("Security Condition Not Satisfied")
        {
        }

        /// <summary>
        /// SecurityConditionNotSatisfiedException
        /// </summary>
        /// <param name="message">message</param>
        public SecurityConditionNotSatisfiedException(string message) : base(message)
        {
        }

        /// <summary>
        /// SecurityConditionNotSatisfiedException
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        public SecurityConditionNotSatisfiedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
