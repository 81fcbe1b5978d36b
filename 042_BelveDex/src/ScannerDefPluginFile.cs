/*
 * Tags the scanner definition file; its validity comes from PluginHashVerifier.HashValidateFile,
 * with no metadata hash given.
 */
using System.IO;

namespace BelveDex
{
    internal class ScannerDefPluginFile : PluginFile
    {
        internal ScannerDefPluginFile(FileInfo fileinfo)
        {
            base.type = PluginFileTypeEnum.ScannerDef;
            base.isValid = PluginHashVerifier.HashValidateFile(fileinfo.FullName);
            base.pluginFileInfo = fileinfo;
        }
    }
}
