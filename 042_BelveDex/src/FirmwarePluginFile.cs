/*
 * Marks a firmware file valid when the HashComputer string for its whole contents equals the
 * metadata hash exactly; a null metadata hash fails.
 */
using System;
using System.IO;

namespace BelveDex
{
    internal class FirmwarePluginFile : PluginFile
    {
        internal FirmwarePluginFile(FileInfo fileinfo, string hashFromMetadata)
        {
            String hash = HashComputer.GetHash(File.ReadAllBytes(fileinfo.FullName));
            base.isValid = hash.Equals(hashFromMetadata);
            base.type = PluginFileTypeEnum.Firmware;
            base.pluginFileInfo = fileinfo;
        }
    }
}
