/*
 * Tags the metadata XML file, with validity taken from GarnoBex.Validator.CheckValidity run on its
 * full path.
 */
using System.IO;

namespace BelveDex
{
    internal class MetadataPluginFile : PluginFile
    {
        internal MetadataPluginFile(FileInfo fileinfo)
        {
            base.type = PluginFileTypeEnum.MetadataXml;
            base.isValid = GarnoBex.Validator.CheckValidity(fileinfo.FullName);
            base.pluginFileInfo = fileinfo;
        }
    }
}
