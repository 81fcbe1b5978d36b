/*
 * Reads a plugin configuration XML file and turns its plugin elements into ScannerPlugIn,
 * ScannerPlugInVersion and ScannerFamily objects for callers that look plugins up by firmware, by
 * model, by a pair of models or by family. The query methods load the file in one of two ways: the
 * LINQ ones load it whole with LoadConfigXml, and the GetLocalPluginList overloads stream it
 * through PluginXMLReader. Each selected plugin element is handed to ReadPluginVersion as its own
 * reader, which maps known child tags to version fields and file paths and loads capabilities from
 * the scanner definition file if that file exists. Versions that share a plugin name, or a name
 * and family, are grouped into one ScannerPlugIn. A single shared instance is obtained through
 * GetPlugInList, whose private constructor resolves the plugin root directory; most queries take
 * the XML path as an argument instead of reading it from that instance.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using MeltaLor;
using System.Collections.Generic;

namespace BelveDex
{
    /************************************************
     * PlugIn related classes
     ************************************************/
    /**
    * \class     PluginList
    * \brief     This class will provide all local plug ins in pluginroot folder
    * 
    * \par       
    *   It will provide plug in and version list for scanner.
    * 
    */

    /***********************************************
     * PlugInList contain a series "PlugIn" element and "PlugIn.Name" attribute
     * as follows:
     * 
     *   <PlugInList>
     *      <PlugIn Name="{name}">
     *          ... ...
     *      </PlugIn>
     *      <PlugIn Name="{name}">
     *          ... ...
     *      </PlugIn>
     *          ... ...
     *   </PlugInList>
     * **********************************************/

    //For easy maintenance of the fields in BelveDex config xml
    internal class PluginList
    {
        //<plugin> element in BelveDexConfig.xml
        private const string build = "build";
        /// <summary>
        /// Tags are compared with reader.Name after ToLower, so every value here must stay
        /// lower-case to match. The value "name" is used for the plugin's name element and also for
        /// the name attribute of combined-firmware and component.
        /// </summary>
        private const string description = "description";
        private const string family = "family";
        private const string firmware = "firmware";
        private const string firmwarenamingstyle = "firmware-naming-style";
        private const string name = "name";
        private const string revision = "revision";
        private const string pluginschemaversion = "plugin-schema-version";
        private const string metafilepath = "metafilepath";
        private const string scannerdef = "scannerdef";
        private const string scannerplg = "scannerplg";
        private const string scannerimage = "scannerimage";
        private const string firmwarefile = "firmwarefile";
        private const string releasenotes = "releasenotes";
        /// <summary>
        /// The value is the singular "model", so the models case in ReadPluginVersion is entered on
        /// a model element.
        /// </summary>
        private const string models = "model";
        private const string rsmversion = "rsm-version";
        private const string releasetype = "release-type";
        private const string combinedfirmware = "combined-firmware";
        private const string combinedfirmwarename = "name";
        private const string component = "component";
        private const string componentname = "name";
        private const string releasedate = "release-date";
        // <releasetype>
        private const string custom = "custom";
        private const string standard = "standard";
        private const string beta = "beta";
        private const string unknown = "unknown";
        private const string x_custom_beta = "x_custom_beta";
        private const string none = "none";

        private string pluginsRootPath = null;
        /// <summary>
        /// Set once, in the private constructor, from PluginRootDirectory.GetPluginRoot, and
        /// exposed read-only through PluginRoot.
        /// </summary>
        private PluginRootDirectory pluginRoot = null;
        /// <summary>
        /// Both GetLocalPluginList overloads write this before they open the file, so it holds the
        /// path of the last file read through them.
        /// </summary>
        private string pluginListConfigXmlPath = null;
        public string PluginListConfigFilePath { get; set; }
        public bool IsXMLConfigValid { get; set; }
        public Dictionary<string, string> PluginListDictionary { get; set; }

        public string PluginsRootPath
        {
            get { return pluginsRootPath; }
            set { pluginsRootPath = value; }
        }

        public PluginRootDirectory PluginRoot
        {
            get { return pluginRoot; }
        }

        public string PluginListConfigXmlPath
        {
            get { return pluginListConfigXmlPath; }
            set { pluginListConfigXmlPath = value; }
        }

        /// <summary>
        /// Loads the whole file into memory as an XElement. The reader is disposed on return, which
        /// does not affect the result because XElement.Load has already read every node. A missing
        /// file or malformed XML throws from XmlReader.Create or XElement.Load, and the caller gets
        /// that exception.
        /// </summary>
        private static XElement LoadConfigXml(string xmlpath)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // The DTD is ignored and the resolver is cleared, so the reader does not fetch
            // external declarations or entities named in the file.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            // Whitespace-only text nodes between elements are dropped, so they do not appear in
            // the tree or in readers later made from it with CreateReader.
            settings.IgnoreWhitespace = true;
            using (XmlReader reader = XmlReader.Create(xmlpath, settings))
            {
                return XElement.Load(reader);
            }
        }

        //This method will return the plugins in the given xml file whose firmware matches
        internal List<ScannerPlugIn> GetLocalPluginListByFirmware(string xmlpath, string firmware)
        {
            try
            {
                var _xmlDocument = LoadConfigXml(xmlpath);

                List<XElement> _pluginlist = null;
                var pluginlist = new List<ScannerPlugIn>();

                // A plugin matches in three cases: the name attribute of any of its
                // combined-firmware children starts with firmware, the text of any component under
                // one of them does, or its own firmware element text does. Each test is
                // case-insensitive, so "ab12" matches a firmware of "AB12-003". An empty firmware
                // matches every plugin. A plugin element must have a firmware child unless a
                // combined-firmware entry already matched, because that Value is read directly.
                _pluginlist = (from plugin in _xmlDocument.Descendants(PluginManagerResource.CONFIGXML_PLUGIN)
                               where (from cf in plugin.Elements(PluginManagerResource.CONFIGXML_COMBINED_FIRMWARE)
                                      where (from component in cf.Elements(PluginManagerResource.CONFIGXML_COMPONENT)
                                             where component.Value.ToString().StartsWith(firmware, StringComparison.InvariantCultureIgnoreCase)
                                             select component).Any()
                                            || cf.Attribute(PluginManagerResource.CONFIGXML_NAME).Value.ToString().StartsWith(firmware, StringComparison.InvariantCultureIgnoreCase)
                                      select cf).Any()
                                     || plugin.Element(PluginManagerResource.CONFIGXML_FIRMWARE).Value.ToString().StartsWith(firmware, StringComparison.InvariantCultureIgnoreCase)
                               select plugin).ToList();

                if (_pluginlist == null)
                    return pluginlist;
                else
                {
                    // Each matched element becomes one version, grouped by the plugin's name
                    // attribute. Two matched elements both named X give one ScannerPlugIn holding
                    // two versions.
                    foreach (XElement xe in _pluginlist)
                    {
                        //A flag is to check whether the plugin is added in the list.
                        bool isAdded = false;
                        // CreateReader gives a reader over just this element, so ReadPluginVersion
                        // consumes only this plugin's subtree.
                        XmlReader xmlreader = xe.CreateReader();
                        ScannerPlugInVersion iPluginVersion = ReadPluginVersion(xmlreader);
                        // The group is found by a linear search on Name, so grouping costs one
                        // pass over the groups built so far for each matched element.
                        foreach (ScannerPlugIn plugin in pluginlist)
                        {
                            if (plugin.Name == xe.Attribute(PluginManagerResource.CONFIGXML_NAME).Value)
                            {
                                plugin.AddPluginVersion(iPluginVersion);
                                isAdded = true;
                                break;
                            }
                        }
                        if (!isAdded)
                        {
                            // The family comes from the first element seen with this name. Later
                            // elements with the same name but another family are merged into the
                            // same group here, unlike in the model queries, which group by name
                            // and family.
                            var iPlugIn = new ScannerPlugIn(xe.Element(PluginManagerResource.CONFIGXML_FAMILY).Value, xe.Attribute(PluginManagerResource.CONFIGXML_NAME).Value);
                            iPlugIn.AddPluginVersion(iPluginVersion);
                            pluginlist.Add(iPlugIn);
                        }
                    }

                    return pluginlist;
                }
            }
            catch (Exception inex)
            {
                throw inex;
            }
        }
        /// <summary>
        /// Returns the plugins whose model text starts with model. If none match, it tries model as
        /// a prefix of family text instead. Each result holds every version of the matching name
        /// and family pair, and results come back in descending Key order.
        /// </summary>
        internal List<ScannerPlugIn> GetLocalPluginListByModel(string xmlpath, string model)
        {
            XElement xmlDocument = LoadConfigXml(xmlpath);
            // Descendants finds model elements at any depth under the plugin. StartsWith(model,
            // true, null) is a case-insensitive prefix test that uses the current culture, so
            // "ds22" matches "DS2208".
            List<XElement> pluginlist = (from pl in xmlDocument.Descendants(PluginManagerResource.CONFIGXML_PLUGIN)
                let modelElements = pl.Descendants(PluginManagerResource.CONFIGXML_MODEL)
                let modelMatch = new
                         {
                             IsModel = (from m in modelElements
                                 let modelText = m.Value
                                         where modelText.StartsWith(model, true, null)
                                         select m).Count() > 0
                         }
                         where modelMatch.IsModel
                         select pl).ToList();

            // The same argument is only tried against family text when no model matched at all. A
            // caller can therefore pass a family name and still get results.
            if (!(pluginlist.Any()))
            {
                pluginlist = (from pl in xmlDocument.Descendants(PluginManagerResource.CONFIGXML_PLUGIN)
                    let familyElements = pl.Descendants(PluginManagerResource.CONFIGXML_FAMILY)
                    let familyMatch = new {
                                     IsFamily = (from f in familyElements
                                         let familyText = f.Value
                                                 where familyText.StartsWith(model, true, null)
                                                 select f).Count() > 0
                                 }
                              where familyMatch.IsFamily
                              select pl).ToList();
            }

            // Keyed by ScannerPlugIn.Key. The ContainsKey check below adds a group only the first
            // time its Key appears, so several matched elements of one plugin give one entry.
            var pluginDictionary = new SortedDictionary<string, ScannerPlugIn>();

            foreach (var xe in pluginlist)
            {
                // Collects every plugin element in the document with the same name and family as
                // xe, whether it matched the model or not. The group therefore holds all versions
                // of that plugin. The document is rescanned once per matched element.
                var tmpplugins = (from pl in xmlDocument.Descendants(PluginManagerResource.CONFIGXML_PLUGIN)
                                  where pl.Attribute(PluginManagerResource.CONFIGXML_NAME).Value.Equals(xe.Attribute(PluginManagerResource.CONFIGXML_NAME).Value)
                                        && pl.Element(PluginManagerResource.CONFIGXML_FAMILY).Value.Equals(xe.Element(PluginManagerResource.CONFIGXML_FAMILY).Value)
                                  select pl).ToList();

                if (tmpplugins.Any())
                {
                    // The group is rebuilt for every matched element, even when an earlier element
                    // of the same plugin has already produced it. The duplicate is then discarded
                    // by the key check.
                    var tmpplugin = new ScannerPlugIn(xe.Element(PluginManagerResource.CONFIGXML_FAMILY).Value, xe.Attribute(PluginManagerResource.CONFIGXML_NAME).Value);
                    foreach (var xe2 in tmpplugins)
                    {
                        var xmlreader = xe2.CreateReader();
                        var iPluginVersion = ReadPluginVersion(xmlreader);
                        tmpplugin.AddPluginVersion(iPluginVersion);
                    }

                    if (!pluginDictionary.ContainsKey(tmpplugin.Key))
                    {
                        pluginDictionary.Add(tmpplugin.Key, tmpplugin);
                    }
                }
            }

            // The SortedDictionary yields keys in ascending order, and Reverse turns this into
            // descending order. For example, keys A, B and C come back as C, B and A.
            var plist = pluginDictionary.Values.ToList<ScannerPlugIn>();
            plist.Reverse();
            return plist;
        }

        /// <summary>
        /// Returns plugins that support both model1 and model2. Versions are grouped by name and
        /// family as in GetLocalPluginListByModel, and a group is kept only if its latest version
        /// lists both models.
        /// </summary>
        internal List<ScannerPlugIn> GetLocalPluginListByModels(String xmlpath, String model1, String model2)
        {
            XElement _xmlDocument = LoadConfigXml(xmlpath);
          
            SortedDictionary<string, ScannerPlugIn> pluginDictionary = new SortedDictionary<string, ScannerPlugIn>();

            List<XElement> _pluginlist = new List<XElement>();
            List<XElement> tmpplugins;

            // The query first keeps plugins whose models container holds a model starting with
            // model1, and FindAll then keeps those that also hold one starting with model2. Both
            // tests are case-sensitive. One model element can satisfy both: "AB123" matches model1
            // "AB1" and model2 "AB". A plugin without the models container makes Element return
            // null here.
            _pluginlist = ((from c in _xmlDocument.Descendants(PluginManagerResource.CONFIGXML_PLUGIN).ToList()
                           let modelElements = c.Element(PluginManagerResource.CONFIGXML_MODELS).Elements(PluginManagerResource.CONFIGXML_MODEL)
                           let modelMatch = new
                           {
                               IsModel = (from d in modelElements
                                          let modelText = d.Value
                                           where modelText.StartsWith(model1)
                                           select d).Count() > 0
                           }
                         where modelMatch.IsModel
                         select c).ToList()).FindAll(c => (c.Element(PluginManagerResource.CONFIGXML_MODELS).Elements(PluginManagerResource.CONFIGXML_MODEL)).Any(d => d.Value.StartsWith(model2)));

            foreach (XElement xe in _pluginlist)
            {
                // Collects every plugin element in the document with the same name and family as
                // xe, including versions that do not list either model.
                tmpplugins = (from c in _xmlDocument.Descendants(PluginManagerResource.CONFIGXML_PLUGIN).ToList()
                         where (c.Attribute(PluginManagerResource.CONFIGXML_NAME).Value.Equals(xe.Attribute(PluginManagerResource.CONFIGXML_NAME).Value)
                               && c.Element(PluginManagerResource.CONFIGXML_FAMILY).Value.Equals(xe.Element(PluginManagerResource.CONFIGXML_FAMILY).Value))
                         select c).ToList();

                if (tmpplugins.Count > 0)
                {
                    ScannerPlugIn tmpplugin = new ScannerPlugIn(xe.Element(PluginManagerResource.CONFIGXML_FAMILY).Value, xe.Attribute(PluginManagerResource.CONFIGXML_NAME).Value);
                    foreach (XElement xe2 in tmpplugins)
                    {
                        XmlReader xmlreader = xe2.CreateReader();
                        ScannerPlugInVersion iPluginVersion = ReadPluginVersion(xmlreader);
                        tmpplugin.AddPluginVersion(iPluginVersion);
                    }
                    if (!pluginDictionary.ContainsKey(tmpplugin.Key))
                    {
                        // This check applies Contains to the full model1 and model2 values on the
                        // latest version's Models, rather than the prefix test used above. A
                        // plugin can pass the prefix test for "AB1" through a model "AB123" and
                        // still be dropped here. A rejected group is not recorded, so later
                        // matched elements of the same plugin rebuild it and check it again.
                        if (tmpplugin.LatestPlugIn.Models.Contains(model1) && tmpplugin.LatestPlugIn.Models.Contains(model2) )
                        {
                            pluginDictionary.Add(tmpplugin.Key, tmpplugin);
                        }
                    }
                }
            }
            // Returned in descending Key order, the same as GetLocalPluginListByModel.
            var pluginlistValue = pluginDictionary.Values.ToList<ScannerPlugIn>();
            pluginlistValue.Reverse();
            return pluginlistValue;
        }

        /// <summary>
        /// Returns plugins that list model exactly and whose versions carry firmware exactly.
        /// Results are grouped by name, and only the versions whose firmware matches are kept.
        /// </summary>
        internal List<ScannerPlugIn> GetLocalPluginListByModelFirmware(string xmlpath, string model, string firmware)
        {
            XElement _xmlDocument = LoadConfigXml(xmlpath);
            var pluginlist = new List<ScannerPlugIn>();
            List<XElement> tmpplugins = new List<XElement>();

            // Model text must equal model exactly, with case-sensitive ordinal comparison.
            // "DS2208" does not match "ds2208" or "DS22".
            foreach (XElement xe in (from c in _xmlDocument.Descendants(PluginManagerResource.CONFIGXML_PLUGIN).ToList()
                                                                               let modelElements = c.Element(PluginManagerResource.CONFIGXML_MODELS).Elements(PluginManagerResource.CONFIGXML_MODEL)
                                                                               let modelMatch = new
                                                                                        {
                                                                                            IsModel = (from d in modelElements
                                                                                                                where d.Value.Equals(model)
                                                                                                                select d).Count() > 0
                                                                                        }
                                                                                     where modelMatch.IsModel
                                                                                     select c).ToList())
            {
                // doesExist becomes true when any group already built has this element's name.
                // Such elements are skipped, even if their family differs from the group's.
                bool doesExist = false;

                foreach (var plugin in pluginlist)
                {
                    if (plugin.Name == xe.Attribute(PluginManagerResource.CONFIGXML_NAME).Value)
                    {
                        doesExist = true;
                        continue;
                    }
                }

                if (!doesExist)
                {
                    // This step gathers the elements with the same name and family, then keeps
                    // only those whose firmware element text, combined-firmware name attribute or
                    // component text equals firmware exactly, case-sensitive. A version that does
                    // not list the model is still included when its firmware matches. Only
                    // firmware filters the versions within a group.
                    tmpplugins = ((from c in _xmlDocument.Descendants(PluginManagerResource.CONFIGXML_PLUGIN).ToList()
                                   where (c.Attribute(PluginManagerResource.CONFIGXML_NAME).Value.Equals(xe.Attribute(PluginManagerResource.CONFIGXML_NAME).Value)
                                         && c.Element(PluginManagerResource.CONFIGXML_FAMILY).Value.Equals(xe.Element(PluginManagerResource.CONFIGXML_FAMILY).Value)) select c).ToList().DescendantsAndSelf(PluginManagerResource.CONFIGXML_PLUGIN)).ToList().FindAll(plugin => ((from cf in plugin.Elements(PluginManagerResource.CONFIGXML_COMBINED_FIRMWARE)
                                                                                where (from component in cf.Elements(PluginManagerResource.CONFIGXML_COMPONENT)
                                                                                       where component.Value.ToString() == firmware
                                                                                       select component).Any()
                                                                                      || (cf.Attribute(PluginManagerResource.CONFIGXML_NAME).Value.ToString() == firmware)
                                                                                select cf).Any())
                                     || (plugin.Element(PluginManagerResource.CONFIGXML_FIRMWARE).Value.ToString() == firmware));    

                    // A name with no firmware-matching version is left out and not marked as seen.
                    // A later element with that name repeats the same search and gets the same
                    // empty result.
                    if (tmpplugins.Count > 0)
                    {
                        var tmpplugin = new ScannerPlugIn(xe.Element(PluginManagerResource.CONFIGXML_FAMILY).Value, xe.Attribute(PluginManagerResource.CONFIGXML_NAME).Value);
                        foreach (var xe2 in tmpplugins)
                        {
                            var xmlreader = xe2.CreateReader();
                            var iPluginVersion = ReadPluginVersion(xmlreader);
                            tmpplugin.AddPluginVersion(iPluginVersion);
                        }

                        pluginlist.Add(tmpplugin);
                    }
                }
            }

            // The list is in document order of each plugin's first model match, with no sorting,
            // unlike the two by-model queries.
            return pluginlist;
        }

        //This method will return the families with their plugin versions in the given xml file
        internal List<ScannerFamily> GetLocalPluginList(string pluginlistconfigxmlpath)
        {
            // The path is stored first because PluginXMLReader is constructed from the
            // PluginListConfigXmlPath property, which returns this field.
            pluginListConfigXmlPath = pluginlistconfigxmlpath;

            var FamilyList = new List<ScannerFamily>();

            ScannerFamily aFamily = null;
            PluginXMLReader iPluginXmlReader = new PluginXMLReader(PluginListConfigXmlPath);

            try
            {
                // StartProcessingXMLFile is called before XMLReader is read, and
                // EndProcessingXMLFile after the loop. Any exception raised in between skips the
                // End call and is wrapped in PluginManagerException below.
                iPluginXmlReader.StartProcessingXMLFile();


                bool Xmlread = false;
                // Streams the file node by node instead of loading it whole. The family element
                // opens a ScannerFamily, each plugin element read while that family is current is
                // added to it, and the family end element adds it to the result. The node tests
                // also run once more after Read returns false.
                do
                {
                    Xmlread = iPluginXmlReader.XMLReader.Read();
                    if (iPluginXmlReader.XMLReader.NodeType == XmlNodeType.Element && PluginManagerResource.CONFIGXML_PLUGIN == iPluginXmlReader.XMLReader.Name)
                    {
                        // ReadSubtree limits ReadPluginVersion to this plugin element and its
                        // children.
                        XmlReader xmlreader = iPluginXmlReader.XMLReader.ReadSubtree();
                        ScannerPlugInVersion iPluginVersion = ReadPluginVersion(xmlreader);
                        // Plugins that appear before any family element are read but not kept.
                        if (aFamily != null)
                        {
                            aFamily.AddPluginVersion(iPluginVersion);
                        }
                    }
                    else if (iPluginXmlReader.XMLReader.NodeType == XmlNodeType.Element && PluginManagerResource.CONFIGXML_FAMILY == iPluginXmlReader.XMLReader.Name)
                    {
                        // The family's name comes from its name attribute, and the new
                        // ScannerFamily replaces the current one.
                        string name = iPluginXmlReader.XMLReader.GetAttribute(PluginManagerResource.CONFIGXML_NAME);
                        if (name != string.Empty)
                        {
                            aFamily = new ScannerFamily(name);
                        }
                    }
                    else if (iPluginXmlReader.XMLReader.NodeType == XmlNodeType.EndElement && PluginManagerResource.CONFIGXML_FAMILY == iPluginXmlReader.XMLReader.Name)
                    {
                        // The family is added only when its end element is reached, so all plugins
                        // nested inside it have been collected by then.
                        FamilyList.Add(aFamily);
                    }
                } while (Xmlread);

                iPluginXmlReader.EndProcessingXMLFile();
                return FamilyList;
            }
            catch (Exception ex)
            {
                // Read and parse errors, including int.Parse failures in ReadPluginVersion, reach
                // the caller as this exception with the original one inside it.
                throw new PluginManagerException(ExceptionType.LOCAL_PLUGIN_LIST_READ_ERROR, PluginManagerResource.LOCAL_PLUGIN_LIST_READ_ERROR, ex);
            }
        }
        /// <summary>
        /// Streams the file in the same way as the overload above, but adds a plugin version to its
        /// family only if one of its models equals Model and its firmware element equals Firmware.
        /// Both comparisons are exact and case-sensitive.
        /// </summary>
        internal List<ScannerFamily> GetLocalPluginList(string pluginlistconfigxmlpath, string Model, string Firmware)
        {
            pluginListConfigXmlPath = pluginlistconfigxmlpath;

            var FamilyList = new List<ScannerFamily>();

            ScannerFamily aFamily = null;
            PluginXMLReader iPluginXmlReader = new PluginXMLReader(PluginListConfigXmlPath);

            try
            {
                iPluginXmlReader.StartProcessingXMLFile();

                bool Xmlread = false;
                bool modelFlag = false;
                
                do
                {
                    Xmlread = iPluginXmlReader.XMLReader.Read();
                    if (iPluginXmlReader.XMLReader.NodeType == XmlNodeType.Element && PluginManagerResource.CONFIGXML_PLUGIN == iPluginXmlReader.XMLReader.Name)
                    {

                        XmlReader xmlreader = iPluginXmlReader.XMLReader.ReadSubtree();

                        ScannerPlugInVersion iPluginVersion = ReadPluginVersion(xmlreader);
                                               
                        // Any single model equal to Model sets the flag, so one matching entry
                        // among several models is enough.
                        foreach (var m in iPluginVersion.Models)
                        {
                            if(m == Model)
                            {
                                modelFlag = true;
                            }
                        }

                        // Only the firmware element is compared here, so combined-firmware names
                        // and components are not considered, unlike in
                        // GetLocalPluginListByModelFirmware.
                        if (iPluginVersion.Firmware == Firmware)
                        {

                            if (modelFlag)
                            {
                                if (aFamily != null)
                                {
                                    aFamily.AddPluginVersion(iPluginVersion);
                                }
                            }
                        }
                        // The flag is reset so the next plugin element starts unmatched.
                        modelFlag = false;
                    }
                    else if (iPluginXmlReader.XMLReader.NodeType == XmlNodeType.Element && PluginManagerResource.CONFIGXML_FAMILY == iPluginXmlReader.XMLReader.Name)
                    {
                        string name = iPluginXmlReader.XMLReader.GetAttribute(PluginManagerResource.CONFIGXML_NAME);
                        if (name != string.Empty)
                        {
                            aFamily = new ScannerFamily(name);
                        }
                    }
                    else if (iPluginXmlReader.XMLReader.NodeType == XmlNodeType.EndElement && PluginManagerResource.CONFIGXML_FAMILY == iPluginXmlReader.XMLReader.Name)
                    {
                        // Every family is added when its end element is reached, even if no plugin
                        // matched, so empty families appear in the result.
                        FamilyList.Add(aFamily);
                    }
                } while (Xmlread);

                iPluginXmlReader.EndProcessingXMLFile();
                return FamilyList;
            }
            catch (Exception ex)
            {
                throw new PluginManagerException(ExceptionType.LOCAL_PLUGIN_LIST_READ_ERROR, PluginManagerResource.LOCAL_PLUGIN_LIST_READ_ERROR, ex);
            }
        }

        /// <summary>
        /// Holds the one instance shared by every caller of GetPlugInList in the process. It is
        /// created without locking.
        /// </summary>
        private static PluginList singlePluginListInstance = null;
    
        //This method will return the PlugInList with the given plugin root path.
        internal static PluginList GetPlugInList(string pluginRootPath, string pluginTemp, bool isFirstRun)
        {
            // The arguments are used only on the call that creates the instance. Later calls
            // return that first instance whatever paths and flag they pass.
            if (singlePluginListInstance == null)
            {
                singlePluginListInstance = new PluginList(pluginRootPath, pluginTemp, isFirstRun);
            }
            
            return singlePluginListInstance;
        }

        /**
         * \brief:   Private constructor of the plugin list
         * \param   [in]  pluginRootPath   
         *          pluginRoot path on the client
         * \attention  This is a private method, denoted by "private".   
         */ 
    
        private PluginList(string pluginRootPath, string pluginTemp, bool isFirstRun)
        {
            // Resolves the plugin root once from the three arguments. This object does not keep
            // pluginRootPath, so PluginsRootPath stays null until it is set.
            pluginRoot = PluginRootDirectory.GetPluginRoot(pluginRootPath, pluginTemp, isFirstRun);
        }

        /**
      * \brief:   This method will read and create a PlugIn object for one plug in element.
      * \param    
      * \return     PlugIn object for one plugin element
     */
        private ScannerPlugInVersion ReadPluginVersion(XmlReader xmlreader)
        {
            XmlReader reader = xmlreader;
            ScannerPlugInVersion pluginVersion = new ScannerPlugInVersion();
            // paths is the same dictionary object assigned to FilePaths. Entries added through
            // FilePaths below are therefore visible to the scanner-definition lookup at the end.
            Dictionary<GlobalEnumerations.ScannerPluginFileTypes, string> paths = new Dictionary<GlobalEnumerations.ScannerPluginFileTypes, string>();

            pluginVersion.FilePaths = paths;
            // Reads the plugin subtree in order. Each recognised non-empty element is handled by
            // one more Read onto its first child, which is expected to be its text. Empty elements
            // such as <build/> are skipped and leave their field at its default. Unrecognised
            // elements are ignored, and the loop goes on into their children.
            while (reader.Read())
            {
                if ((reader.NodeType == XmlNodeType.Element) && (!reader.IsEmptyElement))
                {
                    // Lowering the tag makes element-name matching case-insensitive against the
                    // lower-case constants, so <Build> and <BUILD> both hit the build case.
                    string tag = reader.Name.ToLower();
                    switch (tag)
                    {
                        case build:
                            {
                                reader.Read();
                                string str = reader.Value.Trim();
                                if (string.Empty != str)
                                {
                                    // int.Parse throws FormatException on text such as "12a", and
                                    // the exception ends the whole read. Empty or whitespace-only
                                    // text leaves Build unchanged.
                                    pluginVersion.Build = int.Parse(str);
                                }
                                break;
                            }
                        case description:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.Description = str;
                                break;
                            }
                        case family:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.Family = str;
                                break;
                            }
                        case firmware:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.Firmware = str;
                                break;
                            }
                        case firmwarenamingstyle:
                            {
                                reader.Read();
                                string str = reader.Value.Trim();
                                if (string.Empty != str)
                                {
                                    pluginVersion.FirmwareNameStyleVersion = int.Parse(str);
                                }
                                break;
                            }
                        case name:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.Name = str;
                                break;
                            }
                        case rsmversion:
                            {
                                reader.Read();
                                string str = reader.Value;
                                double d = 0;
                                // Parsed with en-US number rules, so "2.5" reads as 2.5. Text that
                                // does not parse leaves d at 0, because TryParse sets its output
                                // to 0 on failure, and RSMVersion becomes 0.
                                System.Double.TryParse(str, System.Globalization.NumberStyles.Any, new System.Globalization.CultureInfo("en-US", false), out d);
                                pluginVersion.RSMVersion = d;
                                break;
                            }
                        case revision:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.Revision = str;
                                break;
                            }
                        case pluginschemaversion:
                            {
                                reader.Read();
                                string sscnVer = reader.Value.Trim();
                                if (string.Empty != sscnVer)
                                {
                                    // Like Build, non-numeric schema text throws, and blank text
                                    // leaves SchemaVersion unchanged.
                                    pluginVersion.SchemaVersion = int.Parse(sscnVer);
                                }
                                break;
                            }
                        case metafilepath:
                            {
                                reader.Read();
                                string str = reader.Value;
                                // Dictionary.Add throws ArgumentException if the same file type
                                // appears twice within one plugin element. The same applies to
                                // each of the path cases below.
                                pluginVersion.FilePaths.Add(GlobalEnumerations.ScannerPluginFileTypes.METAFILE, str);
                                break;
                            }
                        case scannerdef:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.FilePaths.Add(GlobalEnumerations.ScannerPluginFileTypes.SCANNERDEFITION, str);
                                break;
                            }
                        case scannerplg:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.FilePaths.Add(GlobalEnumerations.ScannerPluginFileTypes.SCANNERPLUGIN, str);
                                break;
                            }
                        case scannerimage:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.FilePaths.Add(GlobalEnumerations.ScannerPluginFileTypes.SCANNERIMAGE, str);
                                break;
                            }
                        case firmwarefile:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.FilePaths.Add(GlobalEnumerations.ScannerPluginFileTypes.FIRMWAREFILE, str);
                                break;
                            }
                        case releasenotes:
                            {
                                reader.Read();
                                string str = reader.Value;
                                pluginVersion.FilePaths.Add(GlobalEnumerations.ScannerPluginFileTypes.RELEASENOTES, str);
                                break;
                            }
                        case releasedate:
                            {
                                reader.Read();
                                string str = reader.Value;
                                DateTime result;
                                // The text must be month/day/four-digit-year in the invariant
                                // culture. Any other form leaves ReleaseDate at its default
                                // instead of throwing.
                                if (DateTime.TryParseExact(
                                    str,
                                    "M/d/yyyy",
                                    System.Globalization.CultureInfo.InvariantCulture,
                                    System.Globalization.DateTimeStyles.None,
                                    out result))
                                {
                                    pluginVersion.ReleaseDate = result;
                                }
                                break;
                            }
                        case releasetype:
                            {
                                reader.Read();
                                // The value is lowered before matching. Unrecognised text falls to
                                // the default branch and becomes NGUNKNOWN, the same as "unknown".
                                string str = reader.Value.ToLower();
                                switch (str)
                                {
                                    case beta:
                                        pluginVersion.Type = GlobalEnumerations.NGPluginTypes.NGBETA;
                                        break;
                                    case custom:
                                        pluginVersion.Type = GlobalEnumerations.NGPluginTypes.NGCUSTOM;
                                        break;
                                    case none:
                                        pluginVersion.Type = GlobalEnumerations.NGPluginTypes.NGNONE;
                                        break;
                                    case standard:
                                        pluginVersion.Type = GlobalEnumerations.NGPluginTypes.NGSTANDARD;
                                        break;
                                    case unknown:
                                        pluginVersion.Type = GlobalEnumerations.NGPluginTypes.NGUNKNOWN;
                                        break;
                                    case x_custom_beta:
                                        pluginVersion.Type = GlobalEnumerations.NGPluginTypes.NGCUSTOMBETA;
                                        break;
                                    default:
                                        pluginVersion.Type = GlobalEnumerations.NGPluginTypes.NGUNKNOWN;
                                        break;
                                }
                                break;
                            }
                        case models:
                            {
                                // A subtree reader is read to its end. For each element named
                                // CONFIGXML_MODEL, it reads one node further and adds that node's
                                // Value to Models.
                                XmlReader modelReader = reader.ReadSubtree();
                                bool modelRead = false;
                                do
                                {
                                    modelRead = modelReader.Read();
                                    if (modelReader.NodeType == XmlNodeType.Element && PluginManagerResource.CONFIGXML_MODEL == modelReader.Name)
                                    {
                                        modelRead = modelReader.Read();
                                        string str = modelReader.Value;
                                        pluginVersion.Models.Add(str);
                                    }
                                } while (modelRead);
                                break;
                            }
                        case combinedfirmware:
                            {
                                // The name attribute is read and trimmed before the subtree is
                                // opened, while the reader is still on the combined-firmware start
                                // tag.
                                string str = reader.GetAttribute(combinedfirmwarename).Trim();
                                pluginVersion.CombinedFirmware = str;
                                XmlReader componentReader = reader.ReadSubtree();
                                bool firmwareRead = false;
                                do
                                {
                                    firmwareRead = componentReader.Read();
                                    if (componentReader.NodeType == XmlNodeType.Element && component == componentReader.Name)
                                    {
                                        // Each component element is stored under its name
                                        // attribute, with the value of the node read right after
                                        // the start tag as its text.
                                        string componentKey = componentReader.GetAttribute(componentname);
                                        firmwareRead = componentReader.Read();
                                        str = componentReader.Value;
                                        pluginVersion.FirmwareComponents.Add(componentKey, str);
                                    }
                                } while (firmwareRead);
                                break;
                            }
                    }
                }       
            }
            // The version's capabilities (firmware download among them) come from its scanner definition.
            string scannerDefPath;
            // File.Exists resolves a relative path against the process's current directory. A
            // missing or absent scanner definition leaves Capabilities unset instead of failing.
            if (paths.TryGetValue(GlobalEnumerations.ScannerPluginFileTypes.SCANNERDEFITION, out scannerDefPath) && File.Exists(scannerDefPath))
                pluginVersion.Capabilities = new CapabilityList().ReadScandef(scannerDefPath);
            // Every version produced here is marked available, whichever fields were found.
            pluginVersion.IsAvailable = true;
            return pluginVersion;
        }

        private ArrayList ErrorList = new ArrayList();
    }
}
