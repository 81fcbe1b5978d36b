using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Handles error messages thrown by PC/SC API.
    /// </summary>
    /// <seealso cref="System.Runtime.InteropServices.ExternalException" />
    public class PcScException : ExternalException
    {
        /// <summary>
        /// Gets the PC/SC error.
        /// </summary>
        public PcScError PcScError { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PcScException"/> class.
        /// </summary>
        /// <param name="pcscError">The PC/SC error.</param>
        public PcScException(PcScError pcscError)
            : base(PcScApiHelper.GetErrorDescription(pcscError), (int)pcscError)
        {
            // The raw code is also passed as ErrorCode through the base class. This keeps the
            // original value even when the message was remapped.
            PcScError = pcscError;
        }
    }
}
