/*
 * Tags a release notes file and marks it valid only when the hash of its bytes equals the metadata
 * hash, compared case-sensitively.
 */
using System;
using System.IO;

namespace BelveDex
{
    internal class ReleaseNotesPluginFile : PluginFile
    {
        internal ReleaseNotesPluginFile(FileInfo fileinfo, string hashFromMetadata)
        {
            String hash = HashComputer.GetHash(File.ReadAllBytes(fileinfo.FullName));
            base.isValid = hash.Equals(hashFromMetadata);
            base.type = PluginFileTypeEnum.ReleaseNotes;
            base.pluginFileInfo = fileinfo;
        }
    }
}
