/*
 * Opens one xml file as a forward-only XmlReader: StartProcessingXMLFile creates it, callers read
 * through XMLReader, and EndProcessingXMLFile closes it. XMLReader stays null until the first
 * start.
 */
using System.Xml;

namespace BelveDex
{
    /// <summary>
    /// Opens an xml file of the plug-in store for forward-only reading and closes it again.
    /// </summary>
    internal class PluginXMLReader
    {
        private readonly string path;
        private XmlReader xmlReader;

        internal PluginXMLReader(string path)
        {
            this.path = path;
        }

        internal XmlReader XMLReader
        {
            get { return this.xmlReader; }
        }

        internal void StartProcessingXMLFile()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // A DOCTYPE is skipped rather than rejected, and with no resolver no external entity
            // is fetched.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            this.xmlReader = XmlReader.Create(this.path, settings);
        }

        internal void EndProcessingXMLFile()
        {
            // Ending before any start does nothing, because the reader is still null.
            if (this.xmlReader != null)
            {
                this.xmlReader.Close();
            }
        }
    }
}
