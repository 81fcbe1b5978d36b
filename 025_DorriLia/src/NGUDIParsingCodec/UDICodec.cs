using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Linq;
using FlexiScriptBuilder;
using MeltaLor;

namespace NGUDIParsingCodec
{
    /// <summary>
    /// Static codec between the UDI parsing FlexiScript held in the scanner's 834 buffer and the
    /// UDIParsingParaCat object model, built on the shared UDI script builder the same way the MDF
    /// codec is built on its builder.
    /// </summary>
    public static class UDICodec
    {
        private static readonly UDIScriptBuilder FSBuilder = new UDIScriptBuilder();

        public static bool EnableSavingFlexiScript { get; set; }

        /// <summary>
        /// Checks if the buffer holds a UDI parsing FlexiScript.
        /// </summary>
        public static bool IsUdiProgrammed(UDIParsingParaCat paraCat, string buffer)
        {
            FSBuilder.ObjParaCat = paraCat;
            return FSBuilder.IsValidCode(buffer);
        }

        /// <summary>
        /// Checks if the buffer holds a GS1 Digital Link FlexiScript.
        /// </summary>
        public static bool IsGS1DigitalLinkProgrammed(UDIParsingParaCat paraCat, string buffer)
        {
            FSBuilder.ObjParaCat = paraCat;
            return FSBuilder.IsValidDigitalLinkCode(buffer);
        }

        /// <summary>
        /// Takes the scanner's buffer into the object model. The script is kept as read from the
        /// scanner (the builder re-emits it while undecodable rules are flagged), and the memory
        /// figures are set from its size. A buffer starting with the "0x00 " empty marker is ignored.
        /// </summary>
        public static void UdiBufferToUdiDom(ref UDIParsingParaCat paraCat, string buffer)
        {
            try
            {
                if (paraCat == null || string.IsNullOrEmpty(buffer) || buffer.StartsWith("0x00 ")) return;

                FSBuilder.ObjParaCat = paraCat;
                FSBuilder.SetTokBufferFromHexString(buffer);
                if (FSBuilder.TokBuffer != null)
                    UpdateMemory(ref paraCat, FSBuilder.TokBuffer.Length);
                if (!paraCat.UndecodableDigitalLinkRulesPresent)
                    paraCat.UndecodableRulesPresent = true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Recomputes the memory the tokenized script of paraCat takes.
        /// </summary>
        public static void RefreshMemory(ref UDIParsingParaCat paraCat)
        {
            int memUsed = 0;
            try
            {
                FSBuilder.ObjParaCat = paraCat;
                byte[] tokenbuff = FSBuilder.TokenizeFlexiScript(EnableSavingFlexiScript);
                memUsed = tokenbuff == null ? 0 : tokenbuff.Length;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            UpdateMemory(ref paraCat, memUsed);
        }

        /// <summary>
        /// Reads the UDI codec definition file: one entry per UDIVersion element, keyed by its
        /// version, FlexiScript and building block versions. A missing or unreadable file gives an
        /// empty dictionary.
        /// </summary>
        public static Dictionary<string, IUDIParsingGlobalData> LoadUDIDataSetVersions(string codecFile)
        {
            Dictionary<string, IUDIParsingGlobalData> versions = new Dictionary<string, IUDIParsingGlobalData>();
            try
            {
                if (!File.Exists(codecFile)) return versions;
                foreach (XElement versionNode in XElement.Load(codecFile).Elements("UDIVersion"))
                {
                    UDIVersion version = new UDIVersion((string)versionNode.Attribute("version"),
                        (string)versionNode.Attribute("flexiScriptVersion"), (string)versionNode.Attribute("buildBlocksVersion"));
                    string key = version.Version + "_" + version.FlexiScriptVersion + "_" + version.BuildBlocksVersion;
                    versions[key] = new UDIParsingGlobalData(version);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            return versions;
        }

        private static void UpdateMemory(ref UDIParsingParaCat paraCat, int memoryUsed)
        {
            // A 0 or 1 byte result means the tokenize failed and leaves the figures as they are.
            if (memoryUsed > 1)
            {
                paraCat.TotalMemoryUsed = memoryUsed;
                if (paraCat.Memory - memoryUsed >= 0)
                {
                    paraCat.MemoryUtilized = memoryUsed;
                }
            }
        }
    }

    /// <summary>
    /// The data set of one UDI codec version as read from the definition file.
    /// </summary>
    public class UDIParsingGlobalData : IUDIParsingGlobalData
    {
        public UDIParsingGlobalData(UDIVersion versionInfo)
        {
            UDIVersionInfo = versionInfo;
        }

        public UDIVersion UDIVersionInfo { get; }
        public UDIGlobalSettings GlobalSettings { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<UDIStandard> UDIStandards { get; } = new System.Collections.ObjectModel.ObservableCollection<UDIStandard>();
        public UDIGS1DigitalLinkGlobalSettings DigitalLinkSettings { get; set; }
        public bool IsDateFormattingSupported { get; set; }
        public bool IsDateSeperatorsSupported { get; set; }
        public bool IsGRAIFormattingSupported { get; set; }
        public UDICommonFormats CommonFormats { get; set; }
    }
}
