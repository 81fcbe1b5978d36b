using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions
{
    /// <summary>
    /// PasswordChangeException
    /// </summary>
    public class PasswordChangeException : PasswordRelatedException
    {
        /// <summary>
        /// PasswordChangeException
        /// </summary>
        /// <param name="message">message</param>
        public PasswordChangeException(string message) : base(message)
        {
        }

        /// <summary>
        /// PasswordChangeException
        /// </summary>
        public PasswordChangeException()
        {
        }

        /// <summary>
        /// PasswordChangeException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public PasswordChangeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
