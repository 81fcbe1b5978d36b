using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions
{
    /// <summary>
    /// PasswordNotRetrievedException
    /// </summary>
    public class PasswordNotRetrievedException : PasswordRelatedException
    {
        /// <summary>
        /// PasswordNotRetrievedException
        /// </summary>
        /// <param name="message">message</param>
        public PasswordNotRetrievedException(string message) : base(message)
        {
        }

        /// <summary>
        /// PasswordNotRetrievedException
        /// </summary>
        public PasswordNotRetrievedException()
        {
        }

        /// <summary>
        /// PasswordNotRetrievedException
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="innerException">innerException</param>
        public PasswordNotRetrievedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
