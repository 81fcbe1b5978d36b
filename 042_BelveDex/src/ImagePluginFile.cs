/*
 * Tags a scanner image file and sets it valid only when the hash of its full contents equals the
 * hash recorded in metadata.
 */
using System;
using System.IO;

namespace BelveDex
{
    internal class ImagePluginFile : PluginFile
    {
        internal ImagePluginFile(FileInfo fileinfo, string hashFromMetadata)
        {
            String hash = HashComputer.GetHash(File.ReadAllBytes(fileinfo.FullName));
            base.isValid = hash.Equals(hashFromMetadata);
            base.type = PluginFileTypeEnum.ScannerImage;
            base.pluginFileInfo = fileinfo;
        }
    }
}
