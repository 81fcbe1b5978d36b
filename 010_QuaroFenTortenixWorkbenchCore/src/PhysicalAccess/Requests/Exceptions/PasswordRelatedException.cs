using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions
{
    /// <summary>
    /// PasswordRelatedException
    /// </summary>
    public class PasswordRelatedException : Exception
    {
        /// <summary>
        /// PasswordRelatedException
        /// </summary>
        /// <param name="message">message</param>
        public PasswordRelatedException(string message) : base(message)
        {
        }

        /// <summary>
        /// PasswordRelatedException
        /// </summary>
        public PasswordRelatedException()
        {
        }

        /// <summary>
        /// PasswordRelatedException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public PasswordRelatedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
