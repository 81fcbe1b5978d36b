/*
 * Tags a package file and starts it as valid without examining its contents, so its presence alone
 * counts.
 */
using System.IO;

namespace BelveDex
{
    internal class ScannerPlgPluginFile : PluginFile
    {
        internal ScannerPlgPluginFile(FileInfo fileinfo)
        {
            base.type = PluginFileTypeEnum.ScannerPlg;
            base.isValid = true; //Irrelevant vaolidation
            base.pluginFileInfo = fileinfo;
        }
    }
}
