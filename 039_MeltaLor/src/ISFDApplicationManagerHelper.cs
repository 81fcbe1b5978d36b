/*
 * Declares two plugin helpers: reading MetadataInformation from a plugin path, and checking a
 * firmware file against a metadata hash.
 */
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace MeltaLor
{
   public interface ISFDApplicationManagerHelper
    {
        MetadataInformation ReadMetadataDatInfo(string PluginPath);
        bool IsFirmwareFileValid(FileInfo fileinfo, string hashFromMetadata);
    }
}
