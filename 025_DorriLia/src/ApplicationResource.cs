/*
 * Loads, queries and persists the application's XML configuration through one shared instance
 * obtained with GetManager. The private constructor makes sure a user AppConfig.xml exists under
 * Paths.ApplicationData. It loads that file beside an internal configuration read from an embedded
 * resource, replaces the user file when its version is older, and adds a check-for-update block if
 * one is missing. Setting reads look in the internal document first and fall back to the user
 * document. Writes touch only the user document and reach disk only through Save.
 * InitializePreferences must run before preferences can be saved or reset, and each change to the
 * recent-file list rewrites that list in full in the user document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Reflection;
using System.IO;
using NGVendor;
using BelveDex;
using System.Windows.Controls;
using MeltaLor;
using NLog.Config;
using NGSynapseCodec;
using NLog;
using System.Windows.Forms;
using DorriLia.Properties;
using AppRes = DorriLia.Properties.DorriLiaRes;

namespace DorriLia
{
    public class ApplicationResource
    {
        public static readonly Logger logger = LogManager.GetCurrentClassLogger();
        #region "Member Variables"
        /// <summary>
        /// User configuration loaded from and saved back to AppConfig.xml; every setter, the
        /// preference writer, the recent-file methods and Save work on this document.
        /// </summary>
        private XmlDocument _AppConfig = null;
        /// <summary>
        /// Internal configuration read only from the embedded resource at construction; nothing
        /// here writes it to disk, and its nodes win over the user document on every read.
        /// </summary>
        private XmlDocument _AppConfigInternal = null;
        /// <summary>
        /// Cached settings element of the user document; it is re-read whenever the document is
        /// reloaded or replaced so it never points at detached content.
        /// </summary>
        private XmlElement _Settings = null;
        private XmlElement _SettingsInternal = null;
        /// <summary>
        /// Shared instance created lazily by GetManager.
        /// </summary>
        private static ApplicationResource _AppResource;
        /// <summary>
        /// Built once in the constructor from the internal parameter-mods node and exposed through
        /// ParameterModifier.
        /// </summary>
        private ParaModifier _ParameterModifer;
        /// <summary>
        /// Preference tree returned by the plugin manager; it stays null until
        /// InitializePreferences runs, and PreferencesSave and PreferencesSetDefaults throw while
        /// it is null.
        /// </summary>
        private List<ParameterItem> _Preferences;
        public List<ParameterItem> Preferences
        {
            get { return _Preferences; }
            set { _Preferences = value; }
        }
        /// <summary>
        /// Directory substituted for the %DOCUMENTPATH% placeholder by the setting getters.
        /// </summary>
        private string documentPath;
        #endregion

        #region "Functions"
        /// <summary>
        /// Resets every flattened parameter to its default value in memory only; nothing reaches
        /// the file until PreferencesSave runs.
        /// </summary>
        public void PreferencesSetDefaults()
        {
            if (_Preferences == null)
                throw new Exception(AppRes.SettingsNotInitializ_Message);
            foreach (MeltaLor.Parameter singleParameter in _FlatParameterlist.Values)
                singleParameter.SetCurrentValue(singleParameter.DefaultValue.Value);
        }
        /// <summary>
        /// Exposes the live flat map keyed by parameter ID, so callers can change current values
        /// that PreferencesSave later writes out.
        /// </summary>
        public Dictionary<string, MeltaLor.Parameter> PreferencesDictionary { get { return _FlatParameterlist; } }
        /// <summary>
        /// Trims the id before the lookup, so " foo " finds "foo"; an unknown id yields an empty
        /// string and a null id throws.
        /// </summary>
        public string PreferenceGet(string id)
        {
            if (_FlatParameterlist.ContainsKey(id.Trim()))
                return _FlatParameterlist[id.Trim()].CurrentValue.Value;
            else
                return "";
        }
        /// <summary>
        /// Rebuilds the app-preferences element from the flat parameter map, one parameter element
        /// per entry with an id attribute and the current value as text, then writes the whole user
        /// file through Save. Any exception in that work, including a missing app-preferences node,
        /// is logged and gives false.
        /// </summary>
        public bool PreferencesSave()
        {
            if (_Preferences == null)
            {
                logger.Error(GetFunctionName(GetType().Name, AppRes.PreferencesSave) + AppRes.Exception + AppRes.Colon + AppRes.SettingsNotInitializ_Message);
                throw new Exception(AppRes.SettingsNotInitializ_Message);
            }
            try
            {
                XmlNode preferenceSettingNode = _AppConfig.SelectSingleNode("/appconfig/settings/app-preferences");
                // RemoveAll clears both the children and the attributes of the node, so saved
                // entries for parameters that are no longer in the map are dropped.
                preferenceSettingNode.RemoveAll();
                foreach (MeltaLor.Parameter singleParameter in _FlatParameterlist.Values)
                {
                    XmlElement paraNode = _AppConfig.CreateElement("parameter");
                    XmlAttribute idAttribute = _AppConfig.CreateAttribute("id");
                    paraNode.InnerText = singleParameter.CurrentValue.Value;
                    idAttribute.Value = singleParameter.ID;
                    paraNode.Attributes.Append(idAttribute);
                    preferenceSettingNode.AppendChild(paraNode);
                }

                logger.Info(GetFunctionName(GetType().Name, AppRes.PreferencesSave) + AppRes.SavedPreferences);
                return Save();
            }
            catch (Exception Ex)
            {
                logger.Error(GetFunctionName(GetType().Name, AppRes.PreferencesSave) + AppRes.Exception + AppRes.Colon + Ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Creates the instance on the first call and returns that same instance afterwards; the
        /// constructor does all the file loading, so the first call bears that cost and any error
        /// dialog.
        /// </summary>
        static public ApplicationResource GetManager()
        {
            if (_AppResource == null)
                _AppResource = new ApplicationResource();
            return _AppResource;
        }

        #endregion



        #region "Constructor"
        /// <summary>
        /// Used by the constructor to detect and add the check-for-update block.
        /// </summary>
        private ApplicationSettings appSettings = new ApplicationSettings();
        /// <summary>
        /// Flat map from parameter ID to parameter, filled by readParametersToList from the nested
        /// preference tree; it is empty until InitializePreferences runs.
        /// </summary>
        Dictionary<String, MeltaLor.Parameter> _FlatParameterlist = new Dictionary<string, MeltaLor.Parameter>();

        private ApplicationResource()
        {
            MeltaLor.GlobalUtilities.CheckLogFolderAvailability();
#region "Initialize configuration files"
            // With an OS major version of 5 the documents path is built from ALLUSERSPROFILE;
            // otherwise it is built from PUBLIC. Either way Documents is appended.
            documentPath = (Environment.OSVersion.Version.Major == 5 ?
                                        Environment.GetEnvironmentVariable("ALLUSERSPROFILE") + @"\" + "Documents" :
                                        Environment.GetEnvironmentVariable("PUBLIC") + @"\" + "Documents");

            Assembly that = Assembly.GetExecutingAssembly();

            // On first run the default user configuration is copied out of the embedded
            // AppConfig.xml resource, whose name is prefixed with the assembly name.
            if (!File.Exists(Paths.ApplicationData + @"\" + "AppConfig.xml"))
            {
                using (FileStream destination = File.Create(Paths.ApplicationData + @"\" + "AppConfig.xml"))
                {
                    using (Stream source = that.GetManifestResourceStream(that.GetName().Name + ".AppConfig" + ".xml"))
                    {
                        source.CopyTo(destination);
                    }
                }

                logger.Info(GetFunctionName(GetType().Name, AppRes.ApplicationResource) + AppRes.AppConfigFileDoesNotExist);
            }

            try
            {
                XmlReader AppConfigReader = XmlReader.Create(Paths.ApplicationData + @"\" + "AppConfig.xml");
                // The internal configuration always comes from the embedded resource and never
                // from disk.
                using (Stream stream = that.GetManifestResourceStream(that.GetName().Name + ".AppConfigInternal" + ".xml"))
                {
                    XmlReader AppConfigInternalReader = XmlReader.Create(stream);
                    _AppConfigInternal = new XmlDocument();
                    // Clearing XmlResolver keeps the load from fetching any external DTD or
                    // entity.
                    _AppConfigInternal.XmlResolver = null;
                    _AppConfigInternal.Load(AppConfigInternalReader);
                }
                _AppConfig = new XmlDocument();
                _AppConfig.XmlResolver = null;
                _AppConfig.Load(AppConfigReader);
                // The reader is closed before the compatibility check, so the file is no longer
                // held open when it may be recreated below.
                AppConfigReader.Close();

                // A user file whose version is lower than the internal one is overwritten with the
                // embedded default and reloaded into the same document, which discards the user's
                // earlier settings.
                if (!isConfigFileCompatible())
                {
                    MessageBox.Show("Configuration file format have changed. Some user settings may reset to defaults", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    using (FileStream destination = File.Create(Paths.ApplicationData + @"\" + "AppConfig.xml"))
                    {
                        using (Stream source = that.GetManifestResourceStream(that.GetName().Name + ".AppConfig" + ".xml"))
                        {
                            source.CopyTo(destination);
                        }
                    }
                    AppConfigReader = XmlReader.Create(Paths.ApplicationData + @"\" + "AppConfig.xml");
                    _AppConfig.Load(AppConfigReader);
                    AppConfigReader.Close();
                }

                // This must come after the possible reload above, because Load replaces the
                // document's content.
                _Settings = _AppConfig.DocumentElement["settings"];

                // A file without the check-for-update element gets one appended and is saved at
                // once, so the addition persists even if nothing else is saved.
                if (!appSettings.IsCheckForUpdateSettingsAvailable(_Settings))
                {
                    _AppConfig = appSettings.CreateCheckForUpdateSettings(_AppConfig);
                    _Settings = _AppConfig.DocumentElement["settings"];
                    Save();
                }

                _SettingsInternal = _AppConfigInternal.DocumentElement["settings"];
                XmlNode modNodes = _AppConfigInternal.SelectSingleNode("/appconfig/settings/preference/parameter-mods");
            
                _ParameterModifer = new ParaModifier(modNodes);
                logger.Info(GetFunctionName(GetType().Name,AppRes.ApplicationResource)+ AppRes.UpdatedAppConfigFileWithCheckForUpdateInformation);
            
            }

            catch (Exception Ex)
            {
                // Any failure while loading shows a stop dialog and calls Application.Exit.
                // Application.Exit returns normally, so the constructor still completes and
                // GetManager hands back an instance whose documents may be null.
                logger.Error(GetFunctionName(GetType().Name, AppRes.ApplicationResource) + AppRes.Exception + AppRes.Colon + Ex.Message);

                MessageBox.Show(AppRes.ApplicationConfigura1_Message2 + VendorInfo.GetString(VendorInfo.StringKey.ProductNameShortFormWithSpace) + AppRes.ApplicationConfigura2_Message2 +
                               VendorInfo.GetString(VendorInfo.StringKey.ProductNameShortFormWithSpace) + AppRes.ApplicationConfigura3_Message2, AppRes.ApplicationConfigura_Message1, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Application.Exit();
            }
            #endregion
        }
        private bool isConfigFileCompatible()
        {
            try
            {
                string appConfigIntVersion = _AppConfigInternal["appconfig"].Attributes["version"].Value;
                string appConfigUserVersion = "";
                if (_AppConfig["appconfig"].Attributes.Count == 0)
                {
                    appConfigUserVersion = "1.0.0.0";
                }
                else
                { appConfigUserVersion = _AppConfig["appconfig"].Attributes["version"].Value; }

                if (string.IsNullOrEmpty(appConfigIntVersion) || string.IsNullOrEmpty(appConfigUserVersion))
                { return false; }
                Version appConfigIntVersionInfo;
                if (!Version.TryParse(appConfigIntVersion, out appConfigIntVersionInfo))
                { return false; }
                Version appConfigUserVersionInfo;
                if (!Version.TryParse(appConfigUserVersion, out appConfigUserVersionInfo))
                { return false; }

                logger.Info(GetFunctionName(GetType().Name,AppRes.isConfigFileCompatible) +(appConfigUserVersionInfo >= appConfigIntVersionInfo).ToString()); 
                return (appConfigUserVersionInfo >= appConfigIntVersionInfo);
            }
            catch(Exception Ex)
            {
                logger.Error(GetFunctionName(GetType().Name,AppRes.isConfigFileCompatible)+AppRes.Exception+AppRes.Colon +Ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Builds the preference tree from the children of the internal app-preferences-master
        /// element through the plugin manager, flattens it, and then overlays the values saved in
        /// the user file. Saved entries whose id is not in the map are ignored. Parameters without
        /// a saved entry keep the value ReadParameters gave them. Call it only once: the flat map
        /// is never cleared, so repeated IDs would make Add throw.
        /// </summary>
        public void InitializePreferences(PluginManager pluginManager)
        {
            XmlNodeList preferenceMasterNodes = _AppConfigInternal.SelectNodes("child::appconfig/child::settings/child::app-preferences-master/child::*");
            _Preferences = pluginManager.ReadParameters(preferenceMasterNodes);

            readParametersToList(_Preferences);
            foreach (XmlNode preferenceNode in _AppConfig.SelectNodes("/appconfig/settings/app-preferences/child::*"))
            {
                // Every saved parameter element needs an id attribute; an element without one
                // throws here.
                if (_FlatParameterlist.ContainsKey(preferenceNode.Attributes["id"].Value))
                    _FlatParameterlist[preferenceNode.Attributes["id"].Value].SetCurrentValue(preferenceNode.InnerXml);
            }
        }

        /// <summary>
        /// Walks the tree depth-first, adding plain parameters and recursing into groups; items of
        /// any other type are skipped, and Dictionary.Add throws when two parameters share an ID.
        /// </summary>
        private void readParametersToList(List<ParameterItem> preferenceItemTree)
        {
            foreach (ParameterItem item in preferenceItemTree)
            {
                if (item.Item is MeltaLor.Parameter)
                    _FlatParameterlist.Add((item.Item as MeltaLor.Parameter).ID, item.Item as MeltaLor.Parameter);
                else if (item.Item is MeltaLor.ParameterGroup)
                    readParametersToList((item.Item as MeltaLor.ParameterGroup).Items);
            }
        }

        public ParaModifier ParameterModifier
        {
            get { return _ParameterModifer; }
        }
        public MeltaLor.NGOptions GetOptionsSettings()
        {
            return new MeltaLor.NGOptions();
        }
        public bool SaveOptionsSettings(MeltaLor.NGOptions OptionsSettings)
        {
            return true;
        }
        /// <summary>
        /// Returns the text of the first child of the node that XPath selects relative to a
        /// settings element, using the internal document's node when it exists and the user
        /// document's node otherwise. A missing node gives an empty string, and a node with no
        /// child gives null.
        /// </summary>
        public string GetSettingNode(string XPath)
        {
            string TargetValue = "";
            try
            {
                if (_SettingsInternal.SelectSingleNode(XPath) != null)
                    TargetValue = _SettingsInternal.SelectSingleNode(XPath).FirstChild?.Value;
                else if (_Settings.SelectSingleNode(XPath) != null)
                    TargetValue = _Settings.SelectSingleNode(XPath).FirstChild?.Value;
            }
            catch
            {
                // After an exception, such as a malformed XPath, the value is returned as it
                // stood, normally empty, with no substitution.
                logger.Error(GetFunctionName(GetType().Name, AppRes.GetSettingNode) + AppRes.Exception + AppRes.Colon + TargetValue);
                return TargetValue;
            }
            // %ProductFolderName% is replaced only when %DOCUMENTPATH% is also present. Example:
            // "%DOCUMENTPATH%\%ProductFolderName%\Logs" becomes documentPath, a backslash, the
            // product folder name, then \Logs.
            if (!string.IsNullOrEmpty(TargetValue))
                if (TargetValue.Contains("%DOCUMENTPATH%"))
                    TargetValue = TargetValue.Replace("%DOCUMENTPATH%", documentPath).Replace("%ProductFolderName%", VendorInfo.GetString(VendorInfo.StringKey.ProductFolderName));

            logger.Info(GetFunctionName(GetType().Name, AppRes.GetSettingNode) + AppRes.ReadTheValueOfaGivenNodeInTheAppConfigFile);
            return TargetValue;
        }
        /// <summary>
        /// Works like GetSettingNode, with the same internal-first lookup and placeholder
        /// substitution, but returns the node's full markup; any exception gives an empty string.
        /// </summary>
        public string GetSettingXML(string XPath)
        {
            string value = "";
            try
            {
                if (_SettingsInternal.SelectSingleNode(XPath) != null)
                    value = _SettingsInternal.SelectSingleNode(XPath).OuterXml;
                else if (_Settings.SelectSingleNode(XPath) != null)
                    value = _Settings.SelectSingleNode(XPath).OuterXml;
            }
            catch (Exception Ex)
            {
                logger.Error(GetFunctionName(GetType().Name, AppRes.GetSettingXML) + AppRes.Exception + AppRes.Colon + Ex.Message);
                return "";
            }
            if(value.Contains("%DOCUMENTPATH%"))
                value = value.Replace("%DOCUMENTPATH%", documentPath).Replace("%ProductFolderName%", VendorInfo.GetString(VendorInfo.StringKey.ProductFolderName));

            logger.Info(GetFunctionName(GetType().Name, AppRes.GetSettingXML) + AppRes.ReadTheValueOfaGivenNodeInTheAppConfigFile);
            return value;
        }
        /// <summary>
        /// Returns every node matching XPath from the first document with at least one match,
        /// checking the internal document first. It returns null when neither document matches or
        /// when the query throws.
        /// </summary>
        public XmlNodeList GetSettingXMLNodeList(string XPath)
        {
            XmlNodeList nodeList=null;
            try
            {
                if (_SettingsInternal.SelectSingleNode(XPath) != null)
                    nodeList = _SettingsInternal.SelectNodes(XPath);
                else if (_Settings.SelectSingleNode(XPath) != null)
                    nodeList = _Settings.SelectNodes(XPath);

            }
            catch
            {
                logger.Error(GetFunctionName(GetType().Name, AppRes.GetSettingXMLNodeList) + AppRes.Exception + AppRes.Colon);
                return null;
            }

            if (nodeList == null)return null;
            // The substitution is written into the returned nodes, which belong to the loaded
            // documents, so the expanded text stays in memory. When those nodes come from the user
            // document, a later Save writes the expanded text to the file.
            foreach (XmlNode node in nodeList)
            {
                if(node.InnerText.Contains("%DOCUMENTPATH%"))
                    node.InnerText= node.InnerText.Replace("%DOCUMENTPATH%", documentPath).Replace("%ProductFolderName%", VendorInfo.GetString(VendorInfo.StringKey.ProductFolderName));
            }
            logger.Info(GetFunctionName(GetType().Name, AppRes.GetSettingXMLNodeList) + AppRes.ReadTheValueOfaGivenNodeInTheAppConfigFile);
            return nodeList;
        }
        /// <summary>
        /// Reads a named attribute with the same internal-first lookup; a missing node or attribute
        /// ends in an exception that the catch turns into an empty string.
        /// </summary>
        public string GetSettingAttribute(string XPath, string Attribute)
        {
            string TargetValue = "";
            try
            {

                if (_SettingsInternal.SelectSingleNode(XPath) != null)
                    TargetValue = _SettingsInternal.SelectSingleNode(XPath).Attributes.GetNamedItem(Attribute).Value;
                else
                {
                    TargetValue = _Settings.SelectSingleNode(XPath).Attributes.GetNamedItem(Attribute).Value;
                    if (TargetValue == null)
                        TargetValue = "";
                }
            }
            catch 
            {
                logger.Error(GetFunctionName(GetType().Name,AppRes.GetSettingAttribute));
                return "";
            }

            logger.Info(GetFunctionName(GetType().Name, AppRes.GetSettingAttribute) + AppRes.GetaValueOfaAttributeInTheAppconfigFileSettingsSection);
            return TargetValue;
        }
        /// <summary>
        /// Changes only an attribute that already exists on a node of the user document and never
        /// touches the internal document. The change stays in memory until Save, and a missing node
        /// or attribute gives false.
        /// </summary>
        public bool SetSettingAttribute(string XPath, string TargetAttribute, string TargetValue)
        {
            if (XPath == null || TargetAttribute == null || TargetValue == null)
                return false;
            try
            {
                _Settings.SelectSingleNode(XPath).Attributes.GetNamedItem(TargetAttribute).Value = TargetValue;
                logger.Info(GetFunctionName(GetType().Name, AppRes.SetSettingAttribute) + AppRes.SetaAttributeValueInTheAppconfigFile);
                return true;
            }
            catch (Exception Ex)
            {
                logger.Error(GetFunctionName(GetType().Name, AppRes.SetSettingAttribute) + AppRes.Exception + AppRes.Colon + Ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Replaces the value of the node's first child, so the node must already have a text
        /// child; an empty element or a missing node gives false. As with the attribute setter, the
        /// change needs a later Save.
        /// </summary>
        public bool SetSettingNode(string XPath, string TargetValue)
        {
            if (XPath == null || TargetValue == null)
                return false;
            try
            {
                _Settings.SelectSingleNode(XPath).FirstChild.Value = TargetValue;
                logger.Info(GetFunctionName(GetType().Name, AppRes.SetSettingNode) + AppRes.SetTheValueOfTheNodeInTheAppconfigFile);
                return true;
            }
            catch (Exception Ex)
            {
                logger.Error(GetFunctionName(GetType().Name, AppRes.SetSettingNode) + AppRes.Exception + AppRes.Colon + Ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Writes the entire user document over AppConfig.xml as indented UTF-8 and returns false
        /// instead of throwing when that fails.
        /// </summary>
        public bool Save()
        {
            try
            {
                XmlTextWriter xmlTxtWriter = new XmlTextWriter(Paths.ApplicationData + @"\" + "AppConfig.xml", Encoding.UTF8);
                xmlTxtWriter.Formatting = Formatting.Indented;
                _AppConfig.WriteTo(xmlTxtWriter);
                xmlTxtWriter.Flush();
                xmlTxtWriter.Close();
                logger.Info(GetFunctionName(GetType().Name, AppRes.Save),AppRes.SaveTheAppconfigSettingsToThePhysicalFile);
                return true;
            }
            catch (Exception Ex)
            {
                logger.Error(GetFunctionName(GetType().Name, AppRes.Save) + AppRes.Exception + AppRes.Colon + Ex.Message);
                return false;
            }
        }
        #region "Recent file list management"

        /// <summary>
        /// Puts the given file at the head of the recent-file list, keeps at most ten entries,
        /// rebuilds the list element and saves. Nothing changes when the file is not on disk or
        /// lies in a temporary folder.
        /// </summary>
        internal void UpdateRecentFileList(FileItem newFileItem)
        {
            //Dont update if it is a temp folder
            Dictionary<int, FileItem> recentFiles = GetRecentFileList();
            if (!File.Exists(newFileItem.FilenameWithPath)) { return; }
            string directory = new FileInfo(newFileItem.FilenameWithPath).Directory.ToString().ToUpper();
            if (directory == Paths.SystemTemp.ToUpper()
                || directory == Paths.Temp.ToUpper()
                || directory.Contains(Path.GetTempPath()))
            { return; }

            // Holds the key to drop: the matching entry when the file is already listed, otherwise
            // the last key the loop visited.
            int LossThePosition = -1;

            bool isAlreadyExist = false;
            foreach (int i in recentFiles.Keys)
            {
                LossThePosition = i;
                if (recentFiles[i].FilenameWithPath.ToUpper() == newFileItem.FilenameWithPath.ToUpper())
                {
                    isAlreadyExist = true;
                    break;
                }
            }

            // Example: with ten entries and a new file, the last visited entry is removed, so the
            // new file plus nine old ones keep the list at ten. With the file already at key 3,
            // key 3 is removed so the file is not listed twice. With fewer than ten entries and no
            // match, nothing is removed.
            if (recentFiles.Count >= 10 || isAlreadyExist)
            { recentFiles.Remove(LossThePosition); }
            // The list element is emptied and rebuilt rather than edited in place, so the order in
            // the file is exactly the order written below.
            _Settings["session"]["recent-file-list"].RemoveAll();

            XmlElement fileItemNode = _AppConfig.CreateElement("file");

            XmlElement titleNode = _AppConfig.CreateElement("name");
            XmlText titleText = _AppConfig.CreateTextNode(newFileItem.Name);
            titleNode.AppendChild(titleText);

            XmlElement versionNode = _AppConfig.CreateElement("version");
            XmlText versionText = _AppConfig.CreateTextNode(newFileItem.Version);
            versionNode.AppendChild(versionText);

            XmlElement filenameNode = _AppConfig.CreateElement("filename");
            XmlText filenameText = _AppConfig.CreateTextNode(newFileItem.FilenameWithPath);
            filenameNode.AppendChild(filenameText);

            XmlElement typeNode = _AppConfig.CreateElement("type");
            XmlText typeText = _AppConfig.CreateTextNode(newFileItem.FileTypeCode.ToString());
            typeNode.AppendChild(typeText);

            XmlElement modelNode = _AppConfig.CreateElement("model");
            XmlText modelText = _AppConfig.CreateTextNode(newFileItem.Model);
            modelNode.AppendChild(modelText);

            XmlElement dateNode = _AppConfig.CreateElement("date");
            // Dates are stored as Windows file times, which GetRecentFileList reads back with
            // DateTime.FromFileTime.
            XmlText dateText = _AppConfig.CreateTextNode(newFileItem.ModifiedDate.ToFileTime().ToString());
            dateNode.AppendChild(dateText);

            fileItemNode.AppendChild(titleNode);
            fileItemNode.AppendChild(versionNode);
            fileItemNode.AppendChild(filenameNode);
            fileItemNode.AppendChild(typeNode);
            fileItemNode.AppendChild(modelNode);
            fileItemNode.AppendChild(dateNode);

            // The new entry is appended first so it heads the list; the remaining entries follow
            // in their previous order.
            _Settings["session"]["recent-file-list"].AppendChild(fileItemNode);

            foreach (FileItem fileItem in recentFiles.Values)
            {
                fileItemNode = _AppConfig.CreateElement("file");

                titleNode = _AppConfig.CreateElement("name");
                titleText = _AppConfig.CreateTextNode(fileItem.Name);
                titleNode.AppendChild(titleText);

                versionNode = _AppConfig.CreateElement("version");
                versionText = _AppConfig.CreateTextNode(fileItem.Version);
                versionNode.AppendChild(versionText);

                filenameNode = _AppConfig.CreateElement("filename");
                filenameText = _AppConfig.CreateTextNode(fileItem.FilenameWithPath);
                filenameNode.AppendChild(filenameText);

                typeNode = _AppConfig.CreateElement("type");
                typeText = _AppConfig.CreateTextNode(fileItem.FileTypeCode.ToString());
                typeNode.AppendChild(typeText);

                modelNode = _AppConfig.CreateElement("model");
                modelText = _AppConfig.CreateTextNode(fileItem.Model);
                modelNode.AppendChild(modelText);

                dateNode = _AppConfig.CreateElement("date");
                dateText = _AppConfig.CreateTextNode(fileItem.ModifiedDate.ToFileTime().ToString());
                dateNode.AppendChild(dateText);

                fileItemNode.AppendChild(titleNode);
                fileItemNode.AppendChild(versionNode);
                fileItemNode.AppendChild(filenameNode);
                fileItemNode.AppendChild(typeNode);
                fileItemNode.AppendChild(modelNode);
                fileItemNode.AppendChild(dateNode);

                _Settings["session"]["recent-file-list"].AppendChild(fileItemNode);
            }
            Save();
        }
        /// <summary>
        /// Removes the first entry whose path matches exactly, comparing case-sensitively unlike
        /// UpdateRecentFileList, then rebuilds the list element and saves. When nothing matches,
        /// the document is left as it was and nothing is saved.
        /// </summary>
        internal void DeleteFromRecentFileList(FileItem fileItem)
        {
            bool found = false;
            Dictionary<int, FileItem> recentFiles = GetRecentFileList();
            for (int index = 0; index < recentFiles.Count; index++)
            {
                if (recentFiles[index].FilenameWithPath == fileItem.FilenameWithPath)
                {
                    recentFiles.Remove(index);
                    found = true;
                    break;
                }
            }
            if (!found) { return; }
            _Settings["session"]["recent-file-list"].RemoveAll();

            foreach (FileItem newfileItem in recentFiles.Values)
            {
                XmlElement fileItemNode = _AppConfig.CreateElement("file");

                XmlElement titleNode = _AppConfig.CreateElement("name");
                XmlText titleText = _AppConfig.CreateTextNode(newfileItem.Name);
                titleNode.AppendChild(titleText);

                XmlElement versionNode = _AppConfig.CreateElement("version");
                XmlText versionText = _AppConfig.CreateTextNode(newfileItem.Version);
                versionNode.AppendChild(versionText);

                XmlElement filenameNode = _AppConfig.CreateElement("filename");
                XmlText filenameText = _AppConfig.CreateTextNode(newfileItem.FilenameWithPath);
                filenameNode.AppendChild(filenameText);

                XmlElement typeNode = _AppConfig.CreateElement("type");
                XmlText typeText = _AppConfig.CreateTextNode(newfileItem.FileTypeCode.ToString());
                typeNode.AppendChild(typeText);

                XmlElement modelNode = _AppConfig.CreateElement("model");
                XmlText modelText = _AppConfig.CreateTextNode(newfileItem.Model);
                modelNode.AppendChild(modelText);

                XmlElement dateNode = _AppConfig.CreateElement("date");
                XmlText dateText = _AppConfig.CreateTextNode(newfileItem.ModifiedDate.ToFileTime().ToString());
                dateNode.AppendChild(dateText);

                fileItemNode.AppendChild(titleNode);
                fileItemNode.AppendChild(versionNode);
                fileItemNode.AppendChild(filenameNode);
                fileItemNode.AppendChild(typeNode);
                fileItemNode.AppendChild(modelNode);
                fileItemNode.AppendChild(dateNode);

                _Settings["session"]["recent-file-list"].AppendChild(fileItemNode);
            }
            Save();
        }

        /// <summary>
        /// Reads the recent-file entries into a dictionary keyed 0, 1, 2 and so on in document
        /// order. Each entry needs name, version, filename, model and date children, and a missing
        /// child throws. A date that does not parse becomes file time zero.
        /// </summary>
        internal Dictionary<int, FileItem> GetRecentFileList()
        {
            Dictionary<int, FileItem> recentFileList = new Dictionary<int, FileItem>();
            int Counter = 0;
            XmlElement recentFileNodes = _Settings["session"]["recent-file-list"];
            // When any entry contains a plugin element, every entry gets the VSF file type and its
            // type child is not read.
            if (recentFileNodes.InnerXml.Contains("<plugin>"))
            {
                foreach (XmlElement singleFileNode in recentFileNodes)
                {
                    long temp = 0;
                    long.TryParse(singleFileNode["date"].InnerText, out temp);
                    recentFileList.Add(Counter,
                                       new FileItem(GlobalEnumerations.FileTypes.VSF,
                                                    singleFileNode["name"].InnerText,
                                                    singleFileNode["version"].InnerText,
                                                    singleFileNode["filename"].InnerText,
                                                    singleFileNode["model"].InnerText,
                                                    DateTime.FromFileTime(temp)));
                    Counter++;
                }
            }
            else
            {
                foreach (XmlElement singleFileNode in recentFileNodes)
                {
                    // Type names are parsed case-insensitively; an unknown name throws and aborts
                    // the whole read.
                    GlobalEnumerations.FileTypes fileType = (GlobalEnumerations.FileTypes)Enum.Parse(typeof(GlobalEnumerations.FileTypes), singleFileNode["type"].InnerText, true);
                    long temp = 0;
                    long.TryParse(singleFileNode["date"].InnerText, out temp);
                    recentFileList.Add(Counter,
                                       new FileItem(fileType,
                                                    singleFileNode["name"].InnerText,
                                                    singleFileNode["version"].InnerText,
                                                    singleFileNode["filename"].InnerText,
                                                    singleFileNode["model"].InnerText,
                                                    DateTime.FromFileTime(temp)));
                    Counter++;
                }
            }
            return recentFileList;
        }
        #endregion
        /// <summary>
        /// Builds the log prefix; for example, ("ApplicationResource", "Save") gives
        /// "[ApplicationResource.Save] ".
        /// </summary>
        public string GetFunctionName(string className, string FuncName) { return "[" + className + "." + FuncName + "] "; }


        #endregion
    }

}
