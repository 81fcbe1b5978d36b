using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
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
        /// figures are set from its size. A buffer starting with the "0x00 " empty marker is
        /// ignored; one that doesn't detokenize leaves the rules as they are.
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
                if (FSBuilder.DeTokenizeFlexiScript() == null) return;
                if (!paraCat.UndecodableDigitalLinkRulesPresent)
                    paraCat.UndecodableRulesPresent = true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// The UDI script of paraCat in the scanner's buffer form ("0x.. 0x.."); the "0x00 " empty
        /// marker when it can't be tokenized.
        /// </summary>
        public static string UdiDomToUdiBuffer(UDIParsingParaCat paraCat)
        {
            string udiBuffer = "0x00 ";
            try
            {
                FSBuilder.ObjParaCat = paraCat;
                byte[] tokenbuff = FSBuilder.TokenizeFlexiScript(EnableSavingFlexiScript);
                if (tokenbuff != null)
                    udiBuffer = string.Join(" ", tokenbuff.Select(b => "0x" + b.ToString("x2")));
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            return udiBuffer;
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
        /// version, FlexiScript and building block versions, with its settings, parsing standards
        /// and common formats. A missing or unreadable file gives an empty dictionary.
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
                    versions[key] = ReadGlobalData(version, versionNode);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            return versions;
        }

        private static UDIParsingGlobalData ReadGlobalData(UDIVersion version, XElement node)
        {
            UDIParsingGlobalData data = new UDIParsingGlobalData(version)
            {
                IsDateFormattingSupported = Flag(node, "dateFormatting"),
                IsDateSeperatorsSupported = Flag(node, "dateSeparators"),
                IsGRAIFormattingSupported = Flag(node, "graiFormatting"),
            };
            // A standard outputs nothing of its own until fields are chosen for it.
            foreach (XElement standard in node.Elements("Standards").Elements("Standard"))
                data.UDIStandards.Add(new UDIStandard(false, true, (string)standard.Attribute("name"), (string)standard.Attribute("display"),
                    (string)standard.Attribute("attribute"), (int)standard.Attribute("index"), (int)standard.Attribute("group"),
                    (string)standard.Attribute("groupName"), null, standard.Elements("Field").Select(ReadField).ToList()));

            XElement settings = node.Element("Settings");
            if (settings != null)
            {
                XElement prioritization = settings.Element("PrioritizationTime");
                XElement fieldFormat = settings.Element("FieldFormat");
                XElement hyperLink = settings.Element("HyperLink");
                XElement discard = settings.Element("DiscardBarcodes");
                XElement digitalLink = settings.Element("DigitalLink");
                data.DigitalLinkSettings = digitalLink == null ? null : new UDIGS1DigitalLinkGlobalSettings(
                    digitalLink.Elements("Mode").Select(o => o.Value).ToList(), (string)digitalLink.Attribute("heading"), (string)digitalLink.Attribute("help"));
                data.GlobalSettings = new UDIGlobalSettings(
                    settings.Elements("SessionTimeout").Select(o => new UDISessionTimeout((int)o.Attribute("standard"), Flag(o, "default"), (double)o.Attribute("value"),
                        o.Elements("Range").Select(r => new UDISessionTimeRange((double)r.Attribute("min"), (double)r.Attribute("max"), (double)r.Attribute("increment"))).ToList(),
                        (string)o.Attribute("heading"), (string)o.Attribute("description"))).ToList(),
                    prioritization == null ? null : new UDIPrioritizationTime((double)prioritization.Attribute("value"), (string)prioritization.Attribute("heading"), (string)prioritization.Attribute("description")),
                    fieldFormat == null ? null : ReadFieldFormat(fieldFormat),
                    hyperLink == null ? null : new UDIHyperLinkSettings(Flag(hyperLink, "default"), (string)hyperLink.Attribute("heading"), (string)hyperLink.Attribute("description")),
                    discard == null ? null : new UDIDiscardBarcodes((int)discard.Attribute("default"), (string)discard.Attribute("heading"), (string)discard.Attribute("description"),
                        ReadOptions(discard, "DiscardBarcodes"), (int)discard.Attribute("gs1DigitalLinkDefault")),
                    data.DigitalLinkSettings);
            }

            XElement formats = node.Element("CommonFormats");
            if (formats != null)
            {
                // Each list's entries marked default="1" are its defaults.
                Dictionary<string, List<UDIParsingField>> defaults = new Dictionary<string, List<UDIParsingField>>();
                ObservableCollection<UDIParsingField> List(string name)
                {
                    ObservableCollection<UDIParsingField> list = new ObservableCollection<UDIParsingField>();
                    defaults[name] = new List<UDIParsingField>();
                    foreach (XElement element in formats.Elements(name).Elements("Field"))
                    {
                        UDIParsingField field = ReadField(element);
                        list.Add(field);
                        if (Flag(element, "default")) defaults[name].Add(field);
                    }
                    return list;
                }
                UDIParsingField Default(string name)
                {
                    return defaults.ContainsKey(name) ? defaults[name].FirstOrDefault() : null;
                }
                data.CommonFormats = new UDICommonFormats(List("FieldSeparators"), List("DateFormats"), List("DateSeparators"), List("GRAIFormats"),
                    List("GRAISeparators"), List("DelimiterFormats"), List("MeasureFormats"), List("CurrencyFormats"), defaults["DateFormats"],
                    Default("DateSeparators"), Default("GRAIFormats"), Default("GRAISeparators"), Default("DelimiterFormats"), Default("CurrencyFormats"),
                    Default("TimeFormats"), Default("MeasureFormats"), List("LabelParsingSendAllDelimiters"), List("GS1DLSendAllDelimiters"),
                    Default("LabelParsingSendAllDelimiters"), Default("GS1DLSendAllDelimiters"));
            }
            return data;
        }

        private static UDIFieldFormat ReadFieldFormat(XElement fieldFormat)
        {
            XElement parenthesis = fieldFormat.Element("Parenthesis");
            XElement number = fieldFormat.Element("FieldNumber");
            XElement decimalPoint = fieldFormat.Element("DecimalPoint");
            return new UDIFieldFormat(Flag(parenthesis, "default"), (string)parenthesis.Attribute("heading"), (string)parenthesis.Attribute("description"),
                Flag(number, "default"), (string)number.Attribute("heading"), (string)number.Attribute("description"),
                (int)decimalPoint.Attribute("default"), (string)decimalPoint.Attribute("heading"), (string)decimalPoint.Attribute("description"),
                ReadOptions(decimalPoint, "DecimalPoint"), Flag(parenthesis, "gs1DigitalLinkDefault"), Flag(number, "gs1DigitalLinkDefault"));
        }

        /// <summary>
        /// The Option children of an option group; the one with the group's default value is
        /// selected.
        /// </summary>
        private static List<UDIOtherSettingsOption> ReadOptions(XElement group, string groupName)
        {
            int selected = (int)group.Attribute("default");
            return group.Elements("Option").Select(o => new UDIOtherSettingsOption((string)o.Attribute("name"), (int)o.Attribute("value"),
                groupName, (int)o.Attribute("value") == selected)).ToList();
        }

        private static UDIParsingField ReadField(XElement field)
        {
            return new UDIParsingField((string)field.Attribute("name"), (string)field.Attribute("value"), (string)field.Attribute("fs-value"),
                (string)field.Attribute("group"), GlobalEnumerations.UDIFieldCategories.DATA_FIELD, null, null, null, null,
                (string)field.Attribute("type"), null, null, (string)field.Attribute("description"), true, (string)field.Attribute("description"));
        }

        private static bool Flag(XElement element, string name)
        {
            return (string)element.Attribute(name) == "1";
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
