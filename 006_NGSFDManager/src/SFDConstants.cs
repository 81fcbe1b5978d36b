/*
 * Shared path pieces for plug-in extraction: a temp folder under the system temp path and a vendor
 * subfolder, plus extension and separator strings used to build paths.
 */
using System.IO;
using NGVendor;

namespace NGSFDManager
{
    internal static class SFDConstants
    {
        internal static readonly string PluginDownloadTempFolder =
            string.Concat(Path.GetTempPath(), @"\", VendorInfo.GetString(VendorInfo.StringKey.COMPANY_SHORT_NO_SPACE), @"\Plug-in");

        internal static readonly string DatFileExtention = ".dat";
        internal static readonly string Backslash = @"\";
        internal static readonly string FullStop = ".";
        internal static readonly string MetaFileExtention = ".xml";
    }
}
