using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System;
using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Defines a set of helper methods for use with PC/SC API.
    /// </summary>
    internal static class PcScApiHelper
    {
        /// <summary>
        /// Gets the error description for a given PC/SC error code.
        /// </summary>
        /// <param name="error">The error code.</param>
        public static string GetErrorDescription(this PcScError error)
        {
            // SCARD_E_UNEXPECTED outside Windows and ERROR_NOT_SUPPORTED on Windows are both
            // reported as SCARD_E_UNSUPPORTED_FEATURE.
            if ((!RuntimeInformation.IsOSPlatform(OSPlatform.Windows) && error == PcScError.ScardEUnexpected) ||
                (RuntimeInformation.IsOSPlatform(OSPlatform.Windows) && ((uint)error) == 0x80070032))
            {
                // Remapping happens before the lookup, so both codes share the unsupported-feature
                // description.
                error = PcScError.ScardEUnsupportedFeature;
            }

            // A code not in the enum still gets a message: for example, value 0x8010FFFF formats
            // as "System error code: 0x8010FFFF".
            if (!Enum.IsDefined(typeof(PcScError), error))
            {
                return $"System error code: 0x{(int)error:X8}";
            }
            else
            {
                return error.GetDescription();
            }
        }
    }
}
