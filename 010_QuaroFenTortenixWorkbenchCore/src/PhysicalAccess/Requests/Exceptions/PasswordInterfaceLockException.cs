using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions
{
    /// <summary>
    /// PasswordInterfaceLockException
    /// </summary>
    public class PasswordInterfaceLockException : PasswordRelatedException
    {
        /// <summary>
        /// PasswordInterfaceLockException
        /// </summary>
        /// <param name="message">message</param>
        public PasswordInterfaceLockException(string message) : base(message)
        {
        }

        /// <summary>
        /// PasswordInterfaceLockException
        /// </summary>
        public PasswordInterfaceLockException()
        {
        }

        /// <summary>
        /// PasswordInterfaceLockException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public PasswordInterfaceLockException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
