using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions
{
    /// <summary>
    /// RequestNotSupportedException
    /// </summary>
    internal class RequestNotSupportedException : Exception
    {
        /// <summary>
        /// RequestNotSupportedException
        /// </summary>
        public RequestNotSupportedException() : base("Request not supported")
        {
        }

        /// <summary>
        /// RequestNotSupportedException
        /// </summary>
        /// <param name="message"></param>
        public RequestNotSupportedException(string message) : base(message)
        {
        }
    }
}
