using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using GarnoBex;
using MeltaLor;

namespace BelveDex
{
    /// <summary>
    /// Entry point of the plug-in store: lists the local plug-ins from the plug-in list
    /// configuration file, builds scanner objects from their scanner definitions and reads
    /// parameter trees. One instance for the program.
    /// </summary>
    public class PluginManager
    {
        private static PluginManager pluginManager = null;

        private readonly PluginList pluginList;
        private readonly string logPath;
        private readonly List<string> discontinuedPlugins;

        /// <summary>
        /// Raised when the plug-in list configuration file was found corrupted and had to be rebuilt.
        /// </summary>
        public event EventHandler FileCorruptionErrorOccured;

        private PluginManager(string pluginRootPath, string pluginTemp, string logPath, bool isFirstRun, List<string> discontinuedPlugins)
        {
            this.logPath = logPath;
            this.discontinuedPlugins = discontinuedPlugins ?? new List<string>();
            this.pluginList = PluginList.GetPlugInList(pluginRootPath, pluginTemp, isFirstRun);
        }

        /// <summary>
        /// Creates the plug-in manager on the first call; later calls return it and ignore their arguments.
        /// </summary>
        public static PluginManager GetPluginManager(string pluginRootPath, string pluginTemp, string logPath, bool isFirstRun, List<string> discontinuedPlugins)
        {
            if (pluginManager == null)
            {
                pluginManager = new PluginManager(pluginRootPath, pluginTemp, logPath, isFirstRun, discontinuedPlugins);
            }
            return pluginManager;
        }

        public static PluginManager GetPluginManager()
        {
            if (pluginManager == null)
            {
                throw new PluginManagerException(ExceptionType.PLUGIN_MANAGER_NOT_INIT, PluginManagerResource.PLUGIN_MANAGER_NOT_INIT);
            }
            return pluginManager;
        }

        /// <summary>
        /// Path of the configuration file, after rebuilding it (and telling the listeners) when its
        /// self-hash no longer matches.
        /// </summary>
        private string CheckedConfigXmlPath()
        {
            PluginRootDirectory root = this.pluginList.PluginRoot;
            if (!root.IsConfigXmlValid())
            {
                try
                {
                    root.Search();
                    root.CreateConfigXml();
                }
                catch (Exception ex)
                {
                    throw new PluginManagerException(ExceptionType.REFRESH_PLUGINLIST_ERROR, PluginManagerResource.REFRESH_PLUGINLIST_ERROR, ex);
                }
                if (this.FileCorruptionErrorOccured != null)
                {
                    this.FileCorruptionErrorOccured(this, EventArgs.Empty);
                }
            }
            return root.ConfigXmlPath;
        }

        /// <summary>
        /// Installs a plug-in package (a zip of the package's files): read in the temp folder, it
        /// moves into the store with the package beside it, and its version joins the
        /// configuration file, sealed again with its self-hash. False when it holds no valid
        /// plug-in; a build not newer than the one installed throws PLUGIN_ALREADY_EXISTS.
        /// </summary>
        public bool ImportPlugin(string pluginFile)
        {
            PluginRootDirectory root = this.pluginList.PluginRoot;
            string configXmlPath = this.CheckedConfigXmlPath();
            string tempDir = Path.Combine(root.PluginTempDir, Path.GetFileNameWithoutExtension(pluginFile));
            string zipFile = tempDir + Path.GetExtension(pluginFile);
            try
            {
                if (Directory.Exists(tempDir))
                    Directory.Delete(tempDir, true);
                ZipFile.ExtractToDirectory(pluginFile, tempDir);
                File.Copy(pluginFile, zipFile, true);
                Plugin plugin = new Plugin(tempDir) { ZIPFile = zipFile };
                if (!plugin.IsValid)
                    return false;
                new PluginListConfig(configXmlPath).Insert(root.Insert(plugin));
                Validator.AddSelfHash(configXmlPath);
                return true;
            }
            finally
            {
                if (Directory.Exists(tempDir))
                    Directory.Delete(tempDir, true);
                File.Delete(zipFile);
            }
        }

        /// <summary>
        /// Families with their local plug-in versions; discontinued versions are left out.
        /// </summary>
        public List<ScannerFamily> GetLocalPluginList()
        {
            List<ScannerFamily> families = this.pluginList.GetLocalPluginList(this.CheckedConfigXmlPath());
            foreach (ScannerFamily family in families.Where(f => f != null))
            {
                foreach (ScannerPlugIn plugin in family.ScannerPlugInList)
                {
                    foreach (var entry in plugin.ScannerPlugInVersionList.Where(o => this.discontinuedPlugins.Contains(o.Value.FullNameEx)).ToList())
                    {
                        plugin.ScannerPlugInVersionList.Remove(entry.Key);
                    }
                }
                family.ScannerPlugInList.RemoveAll(p => p.ScannerPlugInVersionList.Count == 0);
            }
            return families;
        }

        public List<ScannerPlugIn> GetLocalPluginListByModel(string model)
        {
            return this.pluginList.GetLocalPluginListByModel(this.CheckedConfigXmlPath(), model);
        }

        public List<ScannerPlugIn> GetLocalPluginListByModels(string model1, string model2)
        {
            return this.pluginList.GetLocalPluginListByModels(this.CheckedConfigXmlPath(), model1, model2);
        }

        /// <summary>
        /// Builds the scanner of a plug-in version from its scanner definition file: capabilities
        /// and parameter tree. A missing file gives FILE_NOT_FOUND, a file failing its self-hash Invalid.
        /// </summary>
        public Scanner GetScanner(ScannerPlugInVersion pluginVersion)
        {
            string scannerDefPath;
            if (!pluginVersion.FilePaths.TryGetValue(GlobalEnumerations.ScannerPluginFileTypes.SCANNERDEFITION, out scannerDefPath)
                || string.IsNullOrEmpty(scannerDefPath) || !File.Exists(scannerDefPath))
            {
                return new Scanner { State = GlobalEnumerations.ScannerObjectStates.FILE_NOT_FOUND };
            }
            if (!PluginHashVerifier.HashValidateFile(scannerDefPath))
            {
                return new Scanner { State = GlobalEnumerations.ScannerObjectStates.Invalid };
            }
            try
            {
                string model = pluginVersion.Models.Count > 0 ? pluginVersion.Models[0] : pluginVersion.Name;
                Scanner scanner = new Scanner(model, pluginVersion.Revision, pluginVersion.Family);
                scanner.Capabilities = new CapabilityList().ReadScandef(scannerDefPath);

                XmlDocument scannerDef = new XmlDocument();
                scannerDef.XmlResolver = null;
                scannerDef.Load(scannerDefPath);
                Dictionary<string, RawParameterGroup> rawGroups = new Dictionary<string, RawParameterGroup>();
                scanner.ScannerParameters = this.ReadParameters(scannerDef.SelectNodes("//parameters/*"), rawGroups);
                scanner.RawParameterGroups = rawGroups;
                Dictionary<string, Parameter> rawParameters = new Dictionary<string, Parameter>();
                foreach (Parameter parameter in rawGroups.Values.SelectMany(g => g.Parameters))
                {
                    rawParameters[parameter.ID] = parameter;
                }
                scanner.RawParameterDictionary = rawParameters;
                scanner.State = GlobalEnumerations.ScannerObjectStates.NORMAL;
                return scanner;
            }
            catch (Exception ex)
            {
                throw new PluginManagerException(ExceptionType.GET_SCANNER_ERROR, PluginManagerResource.GET_SCANNER_ERROR, ex);
            }
        }

        /// <summary>
        /// Reads a parameter tree: "group" elements (name, title, description, id, ui-type) hold further
        /// groups and "parameter" elements (id, name, title, description, data-type, permission,
        /// ui-type, value-type, default) whose "value" children (caption attribute, value text)
        /// are the values offered. Every parameter belongs to the raw group of its top-level group.
        /// </summary>
        public List<ParameterItem> ReadParameters(XmlNodeList nodes)
        {
            return this.ReadParameters(nodes, new Dictionary<string, RawParameterGroup>());
        }

        private List<ParameterItem> ReadParameters(XmlNodeList nodes, Dictionary<string, RawParameterGroup> rawGroups)
        {
            List<ParameterItem> items = new List<ParameterItem>();
            foreach (XmlNode node in nodes)
            {
                ParameterItem item = this.ReadParameterItem(node, null, string.Empty, rawGroups);
                if (item != null)
                    items.Add(item);
            }
            return items;
        }

        private ParameterItem ReadParameterItem(XmlNode node, RawParameterGroup rawGroup, string path, Dictionary<string, RawParameterGroup> rawGroups)
        {
            if (node.NodeType != XmlNodeType.Element)
                return null;
            ParameterItem item = new ParameterItem();
            if (node.Name == "group")
            {
                ParameterGroup group = new ParameterGroup();
                group.Name = Attr(node, "name");
                group.Title = Attr(node, "title");
                group.Description = Attr(node, "description");
                group.ID = Attr(node, "id");
                if (node.Attributes["ui-type"] != null)
                    group.UIType = Attr(node, "ui-type");
                group.Path = path + "/" + group.Name;
                if (rawGroup == null)
                {
                    if (!rawGroups.TryGetValue(group.Name, out rawGroup))
                    {
                        rawGroup = new RawParameterGroup(group.Name, group.Title);
                        rawGroups.Add(group.Name, rawGroup);
                    }
                }
                foreach (XmlNode child in node.ChildNodes)
                {
                    ParameterItem childItem = this.ReadParameterItem(child, rawGroup, group.Path, rawGroups);
                    if (childItem != null)
                        group.Items.Add(childItem);
                }
                item.ItemType = GlobalEnumerations.NGItemTypes.GROUP;
                item.Item = group;
            }
            else if (node.Name == "parameter")
            {
                if (rawGroup == null)
                {
                    if (!rawGroups.TryGetValue(string.Empty, out rawGroup))
                    {
                        rawGroup = new RawParameterGroup(string.Empty, string.Empty);
                        rawGroups.Add(string.Empty, rawGroup);
                    }
                }
                Parameter parameter = new Parameter();
                parameter.ID = Attr(node, "id");
                parameter.Name = Attr(node, "name");
                parameter.Title = Attr(node, "title");
                parameter.Description = Attr(node, "description");
                parameter.DataType = Attr(node, "data-type");
                parameter.Permission = Attr(node, "permission");
                parameter.UIType = Attr(node, "ui-type");
                parameter.ValueType = Attr(node, "value-type");
                parameter.AbsolutePath = path + "/" + parameter.Name;
                parameter.IsRealParameter = true;
                Dictionary<string, ParameterValue> values = new Dictionary<string, ParameterValue>();
                foreach (XmlNode valueNode in node.SelectNodes("value"))
                {
                    values[valueNode.InnerText] = new ParameterValue(Attr(valueNode, "caption"), valueNode.InnerText);
                }
                parameter.ParaValues = values;
                string defaultValue = Attr(node, "default");
                string caption = values.ContainsKey(defaultValue) ? values[defaultValue].Caption : defaultValue;
                parameter.DefaultValue = new ParameterValue(caption, defaultValue);
                parameter.CurrentValue = new ParameterValue(caption, defaultValue);
                // Joined after the values are set, so the group counts only later changes.
                parameter.ScannerParameterGroup = rawGroup;
                rawGroup.Parameters.Add(parameter);
                item.ItemType = GlobalEnumerations.NGItemTypes.PARAMETER;
                item.Item = parameter;
            }
            else
            {
                return null;
            }
            foreach (XmlAttribute attribute in node.Attributes)
            {
                item.ItemAttributes[attribute.Name] = attribute.Value;
            }
            return item;
        }

        private static string Attr(XmlNode node, string name)
        {
            XmlAttribute attribute = node.Attributes[name];
            return attribute == null ? string.Empty : attribute.Value;
        }

        /// <summary>
        /// Firmware entries of a plug-in's metadata file.
        /// </summary>
        public MetadataInformation ReadMetadataDatInfo(string pluginPath)
        {
            return new Metadata().ReadMetadataDatInfo(pluginPath);
        }

        /// <summary>
        /// True when the file's hash equals the one its metadata records.
        /// </summary>
        public bool IsFirmwareValid(FileInfo fileinfo, string hashFromMetadata)
        {
            return new FirmwarePluginFile(fileinfo, hashFromMetadata).IsValid;
        }
    }
}
