/*
 * Reads and writes an XML update manifest: a root with a version attribute holding one File
 * element per updatable file. Each File element carries source and target URIs with prefix
 * attributes, a size, file attributes and a checksum. LoadManifest first requires the validator to
 * accept the path, then parses each File into an ApplicationUpdate and keeps only entries for the
 * running OS architecture. SaveManifest writes the same layout and afterwards passes the written
 * file to the validator's AddSelfHash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Windows;
using System.IO;

namespace MeltaLor
{
    public class NGAppUpdateManifest
    {
        private XmlTextWriter writer;
        private List<ApplicationUpdate> _FileUpdates = new List<ApplicationUpdate>();

        public NGAppUpdateManifest()
        { 
        
        }
        public string Version
        {
            get;
            set;
        }
        public List<ApplicationUpdate> FileUpdates
        {
            get
            {
                return _FileUpdates;
            }
            set
            {
                _FileUpdates = value;
            }
        }
        /// <summary>
        /// Returns false when the validator rejects the path or when parsing throws, for example on
        /// a missing attribute or child element. FileUpdates is cleared first, so after a failure
        /// it holds only the entries parsed before the error.
        /// </summary>
        public bool LoadManifest(string filePath)
        {
            if (GarnoBex.Validator.CheckValidity(filePath))
            {

                FileUpdates.Clear();
                try
                {
                    XDocument doc;
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // DTDs are refused and no resolver is set, so nothing outside the file itself
                    // is fetched while parsing.
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    readerSettings.IgnoreWhitespace = true;
                    using (XmlReader reader = XmlReader.Create(filePath, readerSettings))
                    {
                        doc = XDocument.Load(reader);
                    }

                    XElement root = doc.Root;
                    Version = root.Attribute("version").Value;

                    IEnumerable<XElement> files = root.Elements("File");

                    foreach (XElement elem in files)
                    {
                        ApplicationUpdate appUpdt = new ApplicationUpdate();

                        appUpdt.Name = elem.Attribute("name").Value;
                        appUpdt.Version = elem.Attribute("version").Value;
                        appUpdt.Type = elem.Attribute("type").Value;

                        // fileType is recognised only as the element's last attribute. Anywhere
                        // else, or absent, the entry defaults to Common, which every OS keeps.
                        appUpdt.FileType = (elem.LastAttribute.Name == "fileType") ? elem.Attribute("fileType").Value : "Common";

                        XElement sourceUriElm = elem.Element("SourceURI");
                        XElement targetUriElm = elem.Element("TargetURI");
                        XElement fileSizeElm = elem.Element("FileSize");
                        XElement fileAttribElm = elem.Element("FileAttributes");
                        XElement checkSumElm = elem.Element("CheckSum");

                        appUpdt.SourceURI = sourceUriElm.Value;
                        appUpdt.SourceURIPrefix = sourceUriElm.Attribute("prefix").Value;
                        appUpdt.TargetURI = targetUriElm.Value;
                        appUpdt.TargetURIPrefix = targetUriElm.Attribute("prefix").Value;
                        long fileSize = 0;
                        // A size that does not parse becomes 0; one that does parse is parsed a
                        // second time with en-US culture.
                        appUpdt.SizeInBytes = (Int64.TryParse(fileSizeElm.Value, out fileSize)) ? Int64.Parse(fileSizeElm.Value, new System.Globalization.CultureInfo("en-us", false)) : 0;
                        appUpdt.FileAttributes = fileAttribElm.Value;
                        appUpdt.CheckSum = checkSumElm.Value;

                        FileUpdates.Add(appUpdt);
                    }
                    filterFilesForOS();
                }
                catch { return false; }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Keeps entries whose FileType contains Common or the current architecture tag, matched by
        /// case-sensitive substring. On a 64-bit OS, Common and x64 entries stay and x86 entries
        /// are dropped.
        /// </summary>
        private void filterFilesForOS()
        {
            string osType = (GlobalUtilities.Is64BitOperatingSystem()) ? "x64" : "x86";

            List<ApplicationUpdate> filtFileUpd = FileUpdates.FindAll(s => (s.FileType.Contains("Common")) || s.FileType.Contains(osType));
            FileUpdates = filtFileUpd;
        }

        /// <summary>
        /// The method returns true whenever it finishes; failures while writing surface as
        /// exceptions to the caller.
        /// </summary>
        public bool SaveManifest(string filePath)
        {
            writer = new XmlTextWriter(filePath, System.Text.Encoding.UTF8);
             
            writer.WriteStartDocument();
          
            writer.Formatting = Formatting.Indented;

            writer.WriteStartElement("NGUpdateMeta");
            writer.WriteAttributeString("version", Version);
            
            fileTagWrite(FileUpdates);
           
            writer.WriteEndElement();

            writer.Close();

            // Runs only after Close, so the hash step works on the completed file.
            GarnoBex.Validator.AddSelfHash(filePath);

            return true;
        }

        private void fileTagWrite(List<ApplicationUpdate> FileUpdates)
        {
            foreach (ApplicationUpdate updt in FileUpdates)
            {
                writer.WriteStartElement("File");
                writer.WriteAttributeString("name", updt.Name);
                writer.WriteAttributeString("version", updt.Version);
                writer.WriteAttributeString("type", updt.Type);
                // Written as the last of the four attributes, which is the only position where
                // LoadManifest reads fileType back.
                writer.WriteAttributeString("fileType", updt.FileType);

                writer.WriteStartElement("SourceURI");
                writer.WriteAttributeString("prefix", updt.SourceURIPrefix);
                writer.WriteString(updt.SourceURI);
                writer.WriteEndElement();

                writer.WriteStartElement("TargetURI");
                writer.WriteAttributeString("prefix", updt.TargetURIPrefix);
                writer.WriteString(updt.TargetURI);
                writer.WriteEndElement();
                writer.WriteElementString("FileSize", updt.SizeInBytes.ToString());
                writer.WriteElementString("FileAttributes", updt.FileAttributes);
                writer.WriteElementString("CheckSum", updt.CheckSum);
                writer.WriteEndElement();
            }
        }

    }
}
