using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions
{
    /// <summary>
    /// PasswordReadoutLockException
    /// </summary>
    public class PasswordReadoutLockException : PasswordRelatedException
    {
        /// <summary>
        /// PasswordReadoutLockException
        /// </summary>
        /// <param name="message">message</param>
        public PasswordReadoutLockException(string message) : base(message)
        {
        }

        /// <summary>
        /// PasswordReadoutLockException
        /// </summary>
        public PasswordReadoutLockException()
        {
        }

        /// <summary>
        /// PasswordReadoutLockException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public PasswordReadoutLockException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
