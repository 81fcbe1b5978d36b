/*
 * Keeps an XML list of installed plugins on disk, with plugin elements grouped under family
 * elements beneath a plugin-list root. Create writes a fresh file that holds only the root, and
 * the constructor loads that file, if present, into an in-memory document. Insert builds a
 * candidate copy through CreateXmlDoc and merges the new plugin into an existing family of the
 * same name, or keeps it as a new family. It saves the copy and only then swaps it in as the
 * in-memory document. The file path lives in a static field, so every instance reads and writes
 * whichever path was set last.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Linq;

namespace BelveDex
{
    /// <summary>
    /// Wrapper for the Plugin List xml file
    /// </summary>
    class PluginListConfig
    {
        /// <summary>
        /// Static, so constructing a second instance, or setting the property on any instance,
        /// redirects every instance's later loads and saves to that new path.
        /// </summary>
        private static string pluginListConfigXML;
        public string PluginListConfigXML
        {
            get { return PluginListConfig.pluginListConfigXML; }
            set { PluginListConfig.pluginListConfigXML = value; }
        }

        /// <summary>
        /// The constructor sets this to true whether or not the file existed, and nothing in this
        /// class ever sets it to false.
        /// </summary>
        private bool isValid;
        public bool IsValid
        {
            get { return this.isValid; }
        }

        /// <summary>
        /// In-memory copy of the list file; Insert replaces it with the updated document only after
        /// that document has been saved successfully.
        /// </summary>
        private XmlDocument configXML = null;

        internal PluginListConfig(String pluginlistconfigxml)
        {
            PluginListConfig.pluginListConfigXML = pluginlistconfigxml;
            this.configXML = new XmlDocument();
            // A null resolver stops external resources such as DTDs or external entities from
            // being fetched while the file is loaded.
            this.configXML.XmlResolver = null;
            // If the file is missing, configXML stays an empty document with no root element;
            // CreateXmlDoc needs a root, so Insert would then end in an ERROR_UPDATING_CONFIGXML
            // exception. Calling Create beforehand gives the file its root.
            if (new FileInfo(this.PluginListConfigXML).Exists)
            {
                this.configXML.Load(this.PluginListConfigXML);
            }
            this.isValid = true;
        }

        internal static void Create(string pluginlistconfigxml)
        {
            FileInfo fi = new FileInfo(pluginlistconfigxml);
            // Any existing file is deleted and replaced, so all plugin entries previously listed
            // in it are lost.
            if (fi.Exists)
            {
                fi.Delete();
            }
            // The handle from the empty file is closed at once so it does not block the Save
            // below, which overwrites the file with the serialized document.
            fi.Create().Close();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            XmlElement root = doc.CreateElement("plugin-list");
            // Written open, as it reads back once its self-hash is taken out again.
            root.IsEmpty = false;
            doc.AppendChild(root);
            doc.Save(pluginlistconfigxml);
        }

        /// <summary>
        /// Returns false and leaves both the file and configXML untouched when the family already
        /// holds a plugin with the same name, revision, build and release type; otherwise it saves
        /// and returns true. Any failure, including an existing plugin that lacks one of the
        /// compared attributes or its release-type child, is rethrown as ERROR_UPDATING_CONFIGXML.
        /// </summary>
        internal bool Insert(Plugin plugin)
        {
            try
            {
                // All edits happen on a clone that already has the new family and plugin appended
                // as the root's last child, so configXML stays unchanged unless the save succeeds.
                XmlDocument updatedDoc = this.CreateXmlDoc(plugin);
                XmlDocument origDoc = this.configXML;

                string familyname = plugin.Metadata.Family;
                string revision = plugin.Metadata.Revision;
                string build = plugin.Metadata.Build;
                string name = plugin.Metadata.Name;
                string releasetype = plugin.Metadata.ReleaseType;
                bool existsrevision = false;
                bool existsname = false;
                bool existsbuild = false;
                bool existsreleasetype = false;

                ArrayList metadatainfo = new ArrayList();
                metadatainfo.Add(familyname);

                // The node list is live, so the removals in the first loop are visible to the
                // second loop over the same list.
                XmlNodeList nodelist = updatedDoc.DocumentElement.ChildNodes;
                foreach (XmlNode node in nodelist)
                {
                    // Self-hash children are dropped from the copy, and neither save below writes
                    // them back.
                    if("self-hash" == node.LocalName)
                    {
                        updatedDoc.DocumentElement.RemoveChild(node);
                    }
                }

                foreach (XmlNode node in nodelist)
                {
                    // Skips the family element that CreateXmlDoc just appended as the root's last
                    // child, so only families that existed before are searched for a name match.
                    if (node != updatedDoc.DocumentElement.LastChild)
                    {
                        XmlAttributeCollection atts = node.Attributes;

                        XmlNode nodetodelete = null;
                        foreach (XmlAttribute att in atts)
                        {
                            if (att.LocalName == "name" && att.Value == familyname)
                            {
                                XmlNodeList children = node.ChildNodes;
                                // Each existing plugin is compared on four values. Example: the
                                // family holds plugin A with revision 2, build 1 and release type
                                // R. Inserting A/2/1/R returns false, and inserting A/2/3/R marks
                                // the old entry so the new build replaces it. Inserting A/3/1/R
                                // keeps both entries.
                                foreach (XmlNode child in children)
                                {
                                    existsrevision = (child.Attributes["revision"].InnerText == revision);
                                    existsname = (child.Attributes["name"].InnerText == name);
                                    existsbuild = (child.Attributes["build"].InnerText == build);
                                    existsreleasetype = (child.SelectSingleNode("release-type").InnerText == releasetype);
                                    if (existsbuild && existsrevision && existsname && existsreleasetype)
                                    {
                                        return false;
                                    }
                                    else if (existsname && existsrevision && existsreleasetype && existsbuild == false)
                                    {
                                            nodetodelete = child;
                                    }
                                    // Clearing the flags ensures one plugin's matches never carry
                                    // over into the next plugin's comparison.
                                    existsbuild = false;
                                    existsrevision = false;
                                    existsname = false;
                                    existsreleasetype = false;
                                }

                                // Only the last older build that matched is removed if several
                                // plugins in the family matched.
                                if (nodetodelete != null)
                                {
                                    node.RemoveChild(nodetodelete);
                                }

                                // Root.LastChild.LastChild is the new plugin element. Moving it
                                // into the existing family leaves the appended family element
                                // empty, so that empty shell is removed before the document is
                                // saved.
                                node.AppendChild(updatedDoc.DocumentElement.LastChild.LastChild);
                                updatedDoc.DocumentElement.RemoveChild(updatedDoc.DocumentElement.LastChild);
                                updatedDoc.Save(this.PluginListConfigXML);
                                this.configXML = updatedDoc;
                                return true;
                            }
                        }

                    }
                }

                // No existing family had this name, so the appended family element stays in the
                // document as a new entry.
                this.configXML = updatedDoc;               
                this.configXML.Save(this.PluginListConfigXML);
                return true;
            }
            catch (Exception ex)
            {
                throw new PluginManagerException(ExceptionType.ERROR_UPDATING_CONFIGXML, "Error updating configxml", ex);
            }
        }

        /// <summary>
        /// Appends to a clone of configXML a family element named after the plugin's family,
        /// holding one plugin element, as the root's last child. Each DocumentElement.LastChild
        /// chain walks root, new family, new plugin, then the element just appended. Every element
        /// must therefore be appended before its text is attached, and the children are written in
        /// this fixed order.
        /// </summary>
        private XmlDocument CreateXmlDoc(Plugin plugin)
        {
            XmlDocument doc = (XmlDocument)this.configXML.Clone();

            XmlAttribute att = doc.CreateAttribute("name");
            att.Value = plugin.Metadata.Family;
            XmlElement familyElement = doc.CreateElement("family");
            familyElement.Attributes.Append(att);
            doc.DocumentElement.AppendChild(familyElement);

            XmlElement pluginElement = doc.CreateElement("plugin");
            att = doc.CreateAttribute("name");
            att.Value = plugin.Metadata.Name;
            pluginElement.Attributes.Append(att);
            att = doc.CreateAttribute("build");
            att.Value = plugin.Metadata.Build;
            pluginElement.Attributes.Append(att);
            att = doc.CreateAttribute("revision");
            att.Value = plugin.Metadata.Revision;
            pluginElement.Attributes.Append(att);
            doc.DocumentElement.LastChild.AppendChild(pluginElement);

            XmlElement elem;
            XmlText text;


            elem = doc.CreateElement("build");
            text = doc.CreateTextNode(plugin.Metadata.Build);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            elem = doc.CreateElement("release-type");
            text = doc.CreateTextNode(plugin.Metadata.ReleaseType);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            elem = doc.CreateElement("release-date");
            text = doc.CreateTextNode(plugin.Metadata.ReleaseDate);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            elem = doc.CreateElement("description");
            text = doc.CreateTextNode(plugin.Metadata.Description);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);
            
            elem = doc.CreateElement("family");
            text = doc.CreateTextNode(plugin.Metadata.Family);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            elem = doc.CreateElement("firmware");
            text = doc.CreateTextNode(plugin.Metadata.Firmware);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            elem = doc.CreateElement("firmware-naming-style");
            text = doc.CreateTextNode(plugin.Metadata.FirmwareNamingStyle);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            elem = doc.CreateElement("name");
            text = doc.CreateTextNode(plugin.Metadata.Name);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            elem = doc.CreateElement("revision");
            text = doc.CreateTextNode(plugin.Metadata.Revision);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            elem = doc.CreateElement("plugin-schema-version");
            text = doc.CreateTextNode(plugin.Metadata.PluginSchemaVersion);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            elem = doc.CreateElement("rsm-version");
            text = doc.CreateTextNode(plugin.Metadata.RsmVersion);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);

            // Path elements are always written, so the structure stays the same; each one stays
            // empty when the matching file object is null.
            elem = doc.CreateElement("metafilepath");
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            if (plugin.MetadataFile != null)
            {
                text = doc.CreateTextNode(plugin.MetadataFile.PluginFileInfo.FullName);
                doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);
            }

            elem = doc.CreateElement("scannerdef");
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            if (plugin.ScannerDefFile != null)
            {
                text = doc.CreateTextNode(plugin.ScannerDefFile.PluginFileInfo.FullName);
                doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);
            }

            elem = doc.CreateElement("scannerplg");
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            if (plugin.ScannerPlgFile != null)
            {
                text = doc.CreateTextNode(plugin.ScannerPlgFile.PluginFileInfo.FullName);
                doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);
            }

            elem = doc.CreateElement("scannerimage");
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            if (plugin.ImageFile != null)
            {
                text = doc.CreateTextNode(plugin.ImageFile.PluginFileInfo.FullName);
                doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);
            }

            elem = doc.CreateElement("firmwarefile");
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            // This element reuses the scanner plugin file's full path, and is filled only when the
            // metadata marks the plugin as a firmware file.
            if (plugin.Metadata.IsFirmwareFile && plugin.ScannerPlgFile != null)
            {
                text = doc.CreateTextNode(plugin.ScannerPlgFile.PluginFileInfo.FullName);
                doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);
            }

            elem = doc.CreateElement("releasenotes");
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            if (plugin.ReleaseNotesFile != null)
            {
                text = doc.CreateTextNode(plugin.ReleaseNotesFile.PluginFileInfo.FullName);
                doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(text);
            }

            elem = doc.CreateElement("models");
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);
            // One model element is written per entry, and an empty collection leaves the models
            // element with no children.
            foreach (string model in plugin.Metadata.Models)
            {
                elem = doc.CreateElement("model");
                text = doc.CreateTextNode(model);
                doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(elem);
                doc.DocumentElement.LastChild.LastChild.LastChild.LastChild.AppendChild(text);
            }

            // The element and attribute names come from PluginManagerResource, so the names
            // written to the file depend on those resource values.
            elem = doc.CreateElement(PluginManagerResource.combinedfirmware);
            att = doc.CreateAttribute(PluginManagerResource.combinedfirmwarename);
            att.Value = plugin.Metadata.CombinedFirmware;
            elem.Attributes.Append(att);
            doc.DocumentElement.LastChild.LastChild.AppendChild(elem);

            // Components are nested under the combined-firmware element, which is the plugin's
            // last child at this point. Each gets its key as the name attribute and its value as
            // text, in the collection's enumeration order.
            for (int i = 0; i < plugin.Metadata.FirmwareComponents.Count; i++)
            {
                elem = doc.CreateElement(PluginManagerResource.component);
                att = doc.CreateAttribute(PluginManagerResource.componentname);
                att.Value = plugin.Metadata.FirmwareComponents.ElementAt(i).Key;
                elem.Attributes.Append(att);
                doc.DocumentElement.LastChild.LastChild.LastChild.AppendChild(elem);
                text = doc.CreateTextNode(plugin.Metadata.FirmwareComponents.ElementAt(i).Value);
                doc.DocumentElement.LastChild.LastChild.LastChild.LastChild.AppendChild(text);
            }

            return doc;
        }
    }
}
