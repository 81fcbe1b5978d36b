/*
 * Turns staging files and scanner configuration files on disk into in-memory objects for the
 * staging-package workflow, and writes packages back. It lists the offline plugin families allowed
 * by the settings, and rebuilds a Scanner from an XML config file. It also builds a parent/child
 * tree of staging configs found in a folder or on a flash drive, and opens a package while
 * resolving or importing the plugin of each rule. Loading a config follows a fixed order: find the
 * plugin, build a Scanner from it, write the file's values over its defaults, then decode the
 * buffers that depend on those values. pluginManager, sfdManager, smsPackageManager and the
 * Resources settings are the shared collaborators.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using System.IO;
using System.Windows;
using System.Linq;
using System.Net;
using System.Xml;
using MeltaLor;
using NGSynapseCodec;
using NGDLParsingCodec;
using NLog;
using Resource = DorriLia.Properties.DorriLiaRes;


namespace DorriLia
{
    #region ApplicationManager Class

    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
       /// <summary>
       /// Creates a string parameter with the same current and default value, and registers it in
       /// two places on the scanner: the raw group for Category and the raw ID dictionary. The
       /// returned ParameterItem wraps that same Parameter object.
       /// </summary>
       private ParameterItem GetNewSMSItem(string Name, string Value, Scanner targetScanner, Categories Category, string Path)
       {
           ParameterItem newItem = new ParameterItem();
           newItem.ItemType = GlobalEnumerations.NGItemTypes.Parameter;
           Parameter newParameter = new Parameter();
           // The ID is one more than the current dictionary size, e.g. 40 entries give "41". That
           // key must not already exist, because Dictionary.Add below throws on a duplicate.
           newParameter.ID = (targetScanner.RawParameterDictionary.Count + 1).ToString();
           newParameter.Title = Name;
           newParameter.AbsolutePath = Path;
           newParameter.CurrentValue = new ParameterValue(Value, Value);
           newParameter.DefaultValue = new ParameterValue(Value, Value);
           newParameter.IsRealParameter = true;
           newParameter.UIType = "STRING";
           newParameter.Permission = "R W P";
           newParameter.ValueType = "STRING";
           // A group keyed by the category name must already exist; otherwise the indexer throws
           // before anything is added to the dictionary.
           targetScanner.RawParameterGroups[Category.ToString()].Parameters.Add(newParameter);
           targetScanner.RawParameterDictionary.Add(newParameter.ID, newParameter);
           newItem.Item = newParameter;
           return newItem;
       }

        #region Public Method

        /// <summary>
        /// Returns the local plugin families whose Name appears in the comma-separated
        /// scanners-for-sfd setting, keyed by family name. Matching is exact and case-sensitive
        /// through string[].Contains. On any exception it logs and returns the families added so
        /// far.
        /// </summary>
        public Dictionary<string, ScannerFamily> GetOfflineSFDSupportedScannerList()
        {
            List<ScannerFamily> localPluginList = pluginManager.GetLocalPluginList();
            localPluginList.Sort();
            Dictionary<string, ScannerFamily> dictionary = new Dictionary<string, ScannerFamily>();
            try
            {
                string settingNode = Resources.GetSettingNode("/appconfig/settings/scanners/scanners-for-sfd");

                string[] sfdFamilyList;
                // A value such as "A, B ,C" becomes ["A","B","C"]; without a comma the whole
                // trimmed value is the only entry.
                if (settingNode.Contains(","))
                {
                    sfdFamilyList = settingNode.Split(',').Select(s => s.Trim()).ToArray();


                }
                else
                {
                    sfdFamilyList = new string[] { settingNode.Trim() };
                }

                // select only the SFD supported scanners
                foreach (ScannerFamily family in localPluginList.Where(o => sfdFamilyList.Contains(o.Name)).ToList())
                {
                    // Dictionary.Add throws if two families share a Name; the catch below then
                    // returns only the families added before that point.
                    dictionary.Add(family.Name, family);

                    // Before the family is returned, each version already held in a plugin's
                    // ScannerPlugInVersionList is passed back to that plugin's AddPluginVersion.
                    foreach (ScannerPlugIn plugIn in family.ScannerPlugInList)
                    {
                        foreach (ScannerPlugInVersion version in plugIn.ScannerPlugInVersionList.Values)
                        {
                            plugIn.AddPluginVersion(version);
                        }
                    }
                }
                logger.Info(GetFunctionName(GetType().Name, Resource.GetOfflineSFDSupportedScannerList) + dictionary.ToString());
                return dictionary;
            }
            catch (Exception ex)
            {
                // Returns the partial dictionary instead of rethrowing, so callers get an empty or
                // shorter list rather than an exception.
                logger.Error(GetFunctionName(GetType().Name, Resource.GetOfflineSFDSupportedScannerList) + Resource.Exception + Resource.Colon + ex.Message + dictionary);
                return dictionary;
            }
        }

        /// <summary>
        /// Returns every local plugin family except those named in the exception-scanners-for-sfd
        /// setting. A registry switch can override this so that the excluded families are listed
        /// too. The catch behaves as in the supported-list method and returns what was collected.
        /// </summary>
        public Dictionary<string, ScannerFamily> GetOfflineSFDUnsupportedScannerList()
        {
            List<ScannerFamily> localPluginList = pluginManager.GetLocalPluginList();
            localPluginList.Sort();
            Dictionary<string, ScannerFamily> dictionary = new Dictionary<string, ScannerFamily>();
            try
            {
                string registryLocation = Resources.GetSettingNode("/appconfig/settings/scanners/registry-location");

                string applyExceptionScanners = Resources.GetSettingNode("/appconfig/settings/scanners/show-exception-scanners-for-sfd");
                
                string unsupportedScanners = Resources.GetSettingNode("/appconfig/settings/scanners/exception-scanners-for-sfd");

                // Registry.GetValue returns null when the key itself is missing, and returns the
                // supplied default when only the value is missing. So the flag is true only when
                // the value exists and reads "1"; a missing key or value, or any other content,
                // leaves it false.
                bool isHiddenRegAvaiable = false;
                // no hidden registry
                if (Microsoft.Win32.Registry.GetValue(registryLocation, applyExceptionScanners, "0.0.0.0") == null)
                {
                    // False
                    isHiddenRegAvaiable = false;
                }
                else if(Microsoft.Win32.Registry.GetValue(registryLocation, applyExceptionScanners, "0").ToString() == "1")
                {   
                    // apply exception scanners -> True
                    isHiddenRegAvaiable = true;
                }

                string[] exceptionScanners;
                // The setting is split and trimmed the same way as the supported list, e.g. "X, Y"
                // gives ["X","Y"].
                if (unsupportedScanners.Contains(","))
                {
                    exceptionScanners = unsupportedScanners.Split(',').Select(s => s.Trim()).ToArray();


                }
                else
                {
                    exceptionScanners = new string[] { unsupportedScanners.Trim() };
                }

                foreach (ScannerFamily family in localPluginList)
                {
                    // A family is kept when its name is not in the exception list, or when the
                    // registry flag is set; with the flag set, every family is kept.
                    if (exceptionScanners == null || !exceptionScanners.Contains(family.Name) || isHiddenRegAvaiable)
                    {
                        dictionary.Add(family.Name, family);

                        foreach (ScannerPlugIn plugIn in family.ScannerPlugInList)
                        {
                            foreach (ScannerPlugInVersion version in plugIn.ScannerPlugInVersionList.Values)
                            {
                                plugIn.AddPluginVersion(version);
                            }
                        }
                    }
                }
                logger.Info(GetFunctionName(GetType().Name, Resource.GetOfflineSFDUnsupportedScannerList) + dictionary.ToString());
                return dictionary;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, Resource.GetOfflineSFDUnsupportedScannerList) + Resource.Exception + Resource.Colon + ex.Message + dictionary);
                return dictionary;
            }
        }


        /// <summary>
        /// Rebuilds a Scanner from an XML config file. The plugin version comes from the model and
        /// firmware read by Get123Scan2FileInfo. The file's attrib_list values overwrite the plugin
        /// defaults, and then the optional feature sections are decoded. Failures never throw to
        /// the caller: the result carries a State such as NotSupportType, NotSupportPlugin or
        /// SynapseDecodeFail instead.
        /// </summary>
        public Scanner GetScannerFromSFDConfig(string FilePath, bool UpdateRecentFilelist)
        {
            try
            {
                // A null result means the file was not recognised as a config. The returned
                // scanner keeps the path in ConfigFileName, so the caller can report which file
                // was rejected.
                ScannerFileItem configFileInfoFor123Scan2 = Get123Scan2FileInfo(FilePath, GlobalEnumerations.FileTypes.Config);

                if (configFileInfoFor123Scan2 == null)
                {
                    return new Scanner(string.Empty, string.Empty, string.Empty)
                    {
                        ConfigFileName = FilePath,
                        State = GlobalEnumerations.ScannerObjectStates.NotSupportType
                    };
                }

                // With XmlResolver set to null, external resources such as DTDs are not fetched
                // while the document loads.
                XmlDocument doc = new XmlDocument() { XmlResolver = null };
                doc.Load(FilePath);

                Scanner scanner;
                GlobalEnumerations.PluginStates state = GlobalEnumerations.PluginStates.Deleted;

                XmlElement rootElement = doc.DocumentElement;

                // An exact model/firmware match gives PluginState Found. Otherwise the latest
                // matching version is used and the state becomes BetterVersion. If that also
                // fails, the load stops with NotSupportPlugin.
                ScannerPlugInVersion version = GetScannerPluginVersion(configFileInfoFor123Scan2.Model, configFileInfoFor123Scan2.Firmware);

                if (!version.IsAvailable)
                {
                    version = GetLatestScannerPluginVersion(configFileInfoFor123Scan2.Model, configFileInfoFor123Scan2.Firmware, string.Empty, string.Empty);
                    if (!version.IsAvailable)
                    {
                        return new Scanner()
                        {
                            State = GlobalEnumerations.ScannerObjectStates.NotSupportPlugin
                        };
                    }
                    state = GlobalEnumerations.PluginStates.BetterVersion;
                }
                else
                {
                    state = GlobalEnumerations.PluginStates.Found;
                }

                // The scanner and its raw parameter dictionary come from the plugin. The file loop
                // below can only set values for IDs that this plugin defines.
                scanner = GetScanner(version,
                            null);
                scanner.PluginState = state;

                
                try
                {
                    scanner.ConfigFileModifiedDate = new FileInfo(FilePath).LastWriteTime;
                    logger.Info(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig));
                }
                catch(Exception ex)
                {

                    logger.Error(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig) + Resource.Exception + Resource.Colon + ex.Message);

                    // A timestamp that cannot be read does not abort the load; DateTime.MinValue
                    // marks the date as unknown.
                    scanner.ConfigFileModifiedDate = DateTime.MinValue;
                }
                
                // Each child of attrib_list must have "id" and "value" children. If one is
                // missing, SelectSingleNode returns null, and the NullReferenceException sends the
                // whole load to the NotSupportType catch. IDs the plugin does not define are
                // skipped silently.
                XmlNodeList parameterNodes = rootElement.SelectNodes("attrib_list/*");
                foreach (XmlNode parameterNode in parameterNodes)
                {
                    string parameterId = parameterNode.SelectSingleNode("id").InnerText;
                    if (scanner.RawParameterDictionary.ContainsKey(parameterId))
                    {
                        // For flag-type parameters, "true" in any letter case is stored as "1";
                        // every other text, including "false" or an empty value, is stored as "0".
                        if (scanner.RawParameterDictionary[parameterId].ValueType == "F")
                        {
                            scanner.RawParameterDictionary[parameterId].SetCurrentValue(parameterNode.SelectSingleNode("value").InnerText.ToLower() == "true" ? "1" : "0");
                        }
                        else
                        {
                            scanner.RawParameterDictionary[parameterId].SetCurrentValue(parameterNode.SelectSingleNode("value").InnerText);
                        }
                    }
                    if (parameterId == "616") //Config name
                    {
                        string name = parameterNode.SelectSingleNode("value").InnerText;
                        // Padding to 16 before Substring keeps short names from throwing. For
                        // example, "Dock" becomes "Dock" again after Trim, while a 20-character
                        // name keeps only its first 16 characters.
                        scanner.ConfigName = name.PadRight(16, ' ').Substring(0, 16).Trim(); //Max 16 characters allowed
                    }
                }

                //Populate the clickable parameter
                if (scanner.RawParameterDictionary.ContainsKey("135"))  //SYNAPSE
                {
                    // This call is not inside its own try. A BufferDecodingFailedException here
                    // ends the whole load with a SynapseDecodeFail scanner, and any other
                    // exception ends it with NotSupportType.
                    DecodeSynapseBuffer(scanner, scanner.RawParameterDictionary["135"].CurrentValue.Value);
                }

                // Each optional section below has its own try, so a failure is only logged. The
                // scanner is still returned, without that section filled in.
                try
                {
                    if (scanner.RawParameterDictionary.ContainsKey("392") || scanner.RawParameterDictionary.ContainsKey("235"))    //ADF Rules and ADF Parameters.
                    {
                        processADF(scanner);
                        if (scanner.RawParameterDictionary.ContainsKey("392"))
                        {
                            foreach (AdfRuleViewModel adfRuleModel in scanner.ADFParameterCat.RuleList)
                            {
                                // Rule names are reset to Untitled after processADF, but only when
                                // the rule parameter is present, not when only the ADF parameter
                                // ID exists.
                                adfRuleModel.Rule.Name = Resource.Untitled;
                            }
                        }
                                                    
                    }

                    logger.Info(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig));
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig) + Resource.Exception + Resource.Colon + ex.Message);
                }

                // After processDLP, every parsing rule is renamed to Untitled, in the same way as
                // the ADF rules above.
                try
                {
                    if (scanner.RawParameterDictionary.ContainsKey("646"))   //DLP32
                    {                        
                        processDLP(scanner);
                        foreach (DLParsingRule DLParsingRuleModel in scanner.DLParsingParameterCat.Rules)
                        {
                            DLParsingRuleModel.RuleName = Resource.Untitled;
                        }
                    }
                    logger.Info(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig));
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig) + Resource.Exception + Resource.Colon + ex.Message);
                }

                try
                {
                    // The multicode element takes priority. The udi element is looked at only when
                    // multicode is absent, so a file with multicode on a scanner without MDF
                    // support gets no UDI/MDF data at all.
                    XmlNode udinode = rootElement.SelectSingleNode("multicode");    //UDI and MDF(1D/2D)
                    if (udinode != null)
                    {                        
                        if (scanner.IsMDFSupported)    //UDI does not support on some V3
                            ExtractMulticodeFromFile(udinode, ref scanner);
                    }
                    else
                    {
                        // UDI data is extracted only when the element exists and the scanner
                        // reports UDI support.
                        udinode = rootElement.SelectSingleNode("udi");    //UDI and MDF(1D/2D)

                        if (udinode != null && scanner.IsUDISupported)
                            ExtractUdiFromFile(udinode, ref scanner);

                    }
                    logger.Info(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig) + Resource.MDF);
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig) + Resource.Exception + Resource.Colon + ex.Message);
                }

                try
                {
                    // The buffer must be turned into the DOM before UpdatePLVariationFromDefault
                    // runs, because the second call works on the scanner the first one filled.
                    if (scanner.IsPLISupported)      //Programmable Label
                    {
                        ProgrammableLabelCodec.PLIBufferToPLIDom(ref scanner);
                        ProgrammableLabelCodec.UpdatePLVariationFromDefault(ref scanner);
                    }
                    logger.Info(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig));
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig) + Resource.Exception + Resource.Colon + ex.Message);

                    System.Diagnostics.Trace.WriteLine("123Scan: " + ex.ToString());
                }
                // The flag is cleared last, so the loaded scanner starts with it unset whatever
                // the steps above did.
                scanner.IsCableSettingChanged = false;
                logger.Info(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig) + scanner?.ToString());
                return scanner;
            }
            catch (BufferDecodingFailedException ex)
            {
                // This scanner is built with the parameterless constructor and has no
                // ConfigFileName; only its State reports the decode failure.
                Scanner scanner = new Scanner();
                scanner.State = GlobalEnumerations.ScannerObjectStates.SynapseDecodeFail;
                logger.Error(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig) + Resource.Exception + Resource.Colon + ex.Message + scanner);
                return scanner;
            }

            catch (Exception ex)
            {
                // Any other failure, such as malformed XML or a missing id/value node, is reported
                // as an unsupported file with the path attached.
                Scanner scanner = new Scanner(string.Empty, string.Empty, string.Empty);
                scanner.ConfigFileName = FilePath;
                scanner.State = GlobalEnumerations.ScannerObjectStates.NotSupportType;

                logger.Error(GetFunctionName(GetType().Name, Resource.GetScannerFromSFDConfig) + Resource.Exception + Resource.Colon + ex.Message + scanner);
                return scanner;
            }
        }

        /// <summary>
        /// Builds a map from root config entries to lists that start with the root, followed by its
        /// child configs. Three layouts are accepted. The path can be one staging folder; it can be
        /// a folder of loose .STGCFG files, where each file becomes its own root; or it can be a
        /// folder, or a flash drive, holding "Staging_Files-*" subfolders. On an exception the
        /// entries collected so far are returned.
        /// </summary>
        public Dictionary<RSMScanner, List<RSMScanner>> GetSFDScannerTreeFromPath(string Filepath)
        {
            Dictionary<RSMScanner, List<RSMScanner>> dictionary = new Dictionary<RSMScanner, List<RSMScanner>>();

             
            try
            {
                List<string> filepathList = new List<string>();
                // A path that does not exist yields an empty map rather than an exception.
                if (!Directory.Exists(Filepath))
                {
                    return dictionary;
                }
                // A folder name longer than 14 characters is treated as "Staging_Files-<name>":
                // Substring(14) strips that 14-character prefix. For example, "Staging_Files-Dock"
                // gives "Dock". The folder counts as a staging folder only if Dock.STGCFG sits
                // inside it.
                if (Directory.GetFiles(Filepath, "*.STGCFG").Count() > 0)
                {
                    string directoryName = Path.GetFileName(Filepath);
                    if (directoryName.Length > 14)
                    {
                        string name = Path.GetFileName(directoryName).Substring(14);
                        if (File.Exists(Filepath + @"\" + name + ".STGCFG"))
                        {
                            filepathList.Add(Filepath);
                        }
                    }
                    if (filepathList.Count == 0)
                    {
                        // Loose files: each recognised .STGCFG becomes a root whose list contains
                        // itself. If an equal key already exists, the item is appended to that
                        // key's list.
                        string[] files = Directory.GetFiles(Filepath, "*.STGCFG");
                        foreach (string file in files)
                        {
                            RSMScanner item = getSFDScannerTreeItem(file);
                            if (item == null)
                            {
                                continue;
                            }
                            if (!dictionary.ContainsKey(item))
                            {
                                dictionary.Add(item, new List<RSMScanner>());
                            }
                            dictionary[item].Add(item);
                        }
                        return dictionary;
                    }
                }
                // This is reached when the path holds no .STGCFG files, or holds a staging folder
                // that was already matched. In the second case the search below is skipped.
                if (filepathList.Count == 0)
                {
                    // When there are no staging subfolders directly under the path, the two
                    // flash-drive sub-paths are tried in turn. The first one that exists replaces
                    // the search root.
                    if (Directory.GetDirectories(Filepath, "Staging_Files-*.*").ToList().Count == 0)
                    {
                        // trying usb flash drive staging 
                        if(Directory.Exists(Filepath + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH))
                        {
                            Filepath = Filepath + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH;
                        }
                        // try old location
                        else if(Directory.Exists(Filepath + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH_OLD))
                        {
                            Filepath = Filepath + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH_OLD;
                        }

                    }
                    filepathList.AddRange(Directory.GetDirectories(Filepath, "Staging_Files-*.*"));
                }
                foreach (string configpath in filepathList)
                {
                    // The same 14-character prefix strip as above gives the expected parent file
                    // name, e.g. "Staging_Files-Dock\Dock.STGCFG".
                    string configname = Path.GetFileName(configpath).Substring(14);
                    List<RSMScanner> scannerList = new List<RSMScanner>(); ;

                    string parentConfig = configpath + @"\" + configname + ".STGCFG";
                    // A staging folder whose parent config is missing or unrecognised is skipped
                    // entirely, including all of its other files.
                    RSMScanner parentItem = getSFDScannerTreeItem(parentConfig);

                    if (parentItem == null)
                    {
                        continue;
                    }
                    scannerList.Add(parentItem);
                    // The parent always has Id 1, so children are numbered 2, 3, … in the order
                    // GetFiles returns them, with ParentScannerID 1.
                    int Id = 2;

                    string[] activities = Directory.GetFiles(configpath, "*.STGCFG");

                    foreach (string filename in activities)
                    {
                        // The parent file is skipped by comparing full paths without regard to
                        // case, so it is not also listed as its own child.
                        if (filename.ToUpper() == parentItem.Activity.ToUpper())
                        {
                            continue;
                        }
                        ScannerFileItem fileItem = Get123Scan2FileInfo(filename, GlobalEnumerations.FileTypes.Config);
                        if (fileItem == null)
                        {
                            continue;
                        }
                        RSMScanner subItem = new RSMScanner(fileItem.SerialNumber, fileItem.Model, IPAddress.Loopback);
                        subItem.PlugIn = fileItem.Plugin;
                        subItem.Id = Id++;
                        subItem.ConfigName = fileItem.ConfigName;
                        subItem.ParentScannerID = 1;

                        subItem.Activity = filename;
                        scannerList.Add(subItem);

                        subItem = null;
                    }
                    // Dictionary.Add throws if two folders produce equal parent keys; the catch
                    // then returns the map built up to that folder.
                    dictionary.Add(parentItem, scannerList);
                }
                logger.Info(GetFunctionName(GetType().Name, Resource.GetSFDScannerTreeFromPath), Resource.GetsTheSFDScannerTreeFromPath);
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, Resource.GetSFDScannerTreeFromPath) + Resource.Exception + Resource.Colon + ex.Message);
            }
            return dictionary;
        }

        /// <summary>
        /// Returns a root tree entry (Id 1, ParentScannerID 0) whose Activity is the config path.
        /// Returns null when the file is missing or Get123Scan2FileInfo does not recognise it, and
        /// callers skip those entries.
        /// </summary>
        private RSMScanner getSFDScannerTreeItem(string configPath)
        {
            if (!File.Exists(configPath))
            {
                return null;
            }
            ScannerFileItem info = Get123Scan2FileInfo(configPath, GlobalEnumerations.FileTypes.Config);
            if (info == null)
            {
                return null;
            }

            return new RSMScanner(info.SerialNumber, info.Model, IPAddress.Loopback)
            {
                PlugIn = info.Plugin,
                ParentScannerID = 0,
                Id = 1,
                ConfigName = info.ConfigName,
                Activity = configPath
            };
        }

        /// <summary>
        /// Returns the manager's current package, marked as saved so that it opens with no pending
        /// changes.
        /// </summary>
        public SMSPackage GetSFDPackage()
        {
            SMSPackage package = smsPackageManager.GetSMSPackage();
            package.GlobalData.IsSaved = true;
            return package;
        }

        /// <summary>
        /// Opens a package and makes sure each rule has a usable plugin; plugins that are missing,
        /// deleted or only available in a better version are imported from the rule's
        /// PluginFilename. Some outcomes return at once with a failure Status. Others, such as a
        /// missing plugin file, set a Status but let the loop go on. An empty package gets one
        /// default rule, and the recent-file list is updated when requested.
        /// </summary>
        public SMSPackage GetSFDPackage(string Filepath, bool UpdateRecentFileList)
        {
            string md5CheckSum;            
            SMSPackage sDFPackage = sfdManager.GetSDFPackage(Filepath);
            if (sDFPackage.Status != GlobalEnumerations.SMSPackageStates.OpenSuccess)
            {                
                return sDFPackage;
            }
            foreach (SMSRule rule in sDFPackage.Rules)
            {
                ScannerPlugInVersion version;
                // GetPlugin reports the match state and gives the matching version through the out
                // parameter. That version is what ends up in rule.Plugin.
                GlobalEnumerations.PluginStates plugin = GetPlugin(rule.PluginFullname, out version);
                switch (plugin)
                {
                    case GlobalEnumerations.PluginStates.BetterVersion:
                    case GlobalEnumerations.PluginStates.NotFound:
                    case GlobalEnumerations.PluginStates.Deleted:
                        // Exceptions during import are swallowed. The rule then keeps the state
                        // and version from the first lookup, and processing moves on to the
                        // firmware check.
                        try
                        {
                            if (File.Exists(rule.PluginFilename))
                            {
                                GlobalEnumerations.IOReturnCodes codes = ImportPlugin(rule.PluginFilename, out md5CheckSum);
                                // The rule is looked up again after the import, so the state and
                                // version stored on the rule reflect the newly imported plugin.
                                plugin = GetPlugin(rule.PluginFullname, out version);
                                if (codes == GlobalEnumerations.IOReturnCodes.PluginNoLongerSupported)
                                {                                    
                                    sDFPackage.Status = GlobalEnumerations.SMSPackageStates.PACKAGE_DISCONTINUED_PLUGIN;
                                    sDFPackage.PkgDiscontinuedPlugin = rule.PluginFullname;
                                    return sDFPackage;
                                }
                                if (codes == GlobalEnumerations.IOReturnCodes.InvalidPlugin)
                                {
                                    sDFPackage.Status = GlobalEnumerations.SMSPackageStates.SMS_UNSUPPORTED_TYPE;
                                    return sDFPackage;
                                }

                                logger.Info(GetFunctionName(GetType().Name, Resource.GetSFDPackage) + rule.PluginFilename + Resource.FileExists);
                            }
                            else
                            {
                                // A missing plugin file marks the package SMS_INSTALL_FAIL but
                                // does not stop the loop. A later return can replace that status,
                                // and otherwise it is what the caller receives.
                                sDFPackage.Status = GlobalEnumerations.SMSPackageStates.SMS_INSTALL_FAIL;
                                logger.Error(GetFunctionName(GetType().Name, "GetSFDPackage") + sDFPackage.Status.ToString());

                            }

                            logger.Info(GetFunctionName(GetType().Name, Resource.GetSFDPackage) + Resource.Checked + rule.PluginFilename + Resource.FileExists);

                            break;
                        }
                        catch
                        {
                            break;
                        }
                    // Failed and NotSupported are only logged; the rule still gets the version and
                    // state that were found.
                    case GlobalEnumerations.PluginStates.Failed:
                        logger.Error(GetFunctionName(GetType().Name, Resource.GetSFDPackage) + Resource.Exception + Resource.Colon + GlobalEnumerations.PluginStates.Failed.ToString());
                        break;
                    case GlobalEnumerations.PluginStates.NotSupported:
                        logger.Error(GetFunctionName(GetType().Name, Resource.GetSFDPackage) + Resource.Exception + Resource.Colon + GlobalEnumerations.PluginStates.NotSupported.ToString());
                        break;
                    // An unsupported plugin type ends the load and reports the rule's plugin as
                    // discontinued.
                    case GlobalEnumerations.PluginStates.NotSupportType:
                        logger.Error(GetFunctionName(GetType().Name, Resource.GetSFDPackage) + Resource.Exception + Resource.Colon + sDFPackage + GlobalEnumerations.PluginStates.NotSupportType.ToString());
                        sDFPackage.Status = GlobalEnumerations.SMSPackageStates.PACKAGE_DISCONTINUED_PLUGIN;
                        sDFPackage.PkgDiscontinuedPlugin = rule.PluginFullname;
                        return sDFPackage;
                    case GlobalEnumerations.PluginStates.Found:
                        break;
                }
                // A plugin whose type is Firmware cannot back a configuration rule, so the package
                // is rejected with SMS_INSTALL_FAIL.
                if (version != null && version.Type == GlobalEnumerations.NGPluginTypes.Firmware)
                {
                    sDFPackage.Status = GlobalEnumerations.SMSPackageStates.SMS_INSTALL_FAIL;
                    logger.Error(GetFunctionName(GetType().Name, Resource.GetSFDPackage) + Resource.Exception + Resource.Colon + sDFPackage + GlobalEnumerations.SMSPackageStates.SMS_INSTALL_FAIL.ToString());
                    return sDFPackage;
                }
                rule.Plugin = version;
                rule.PluginState = plugin;
            }
            // A package with no rules gets one new rule with firmware download enabled, so the
            // caller always receives at least one rule when AddNewRule produces one.
            if (sDFPackage.Rules.Count == 0)
            {
                SMSRule newRule;
                sDFPackage.AddNewRule(out newRule);
                if (newRule != null)
                {
                    newRule.EnableFirmwareDownload = true;
                }
            }            
            sDFPackage.GlobalData.IsSaved = true;
            // The recent-file entry is labelled Multiple for more than one rule, Undefined for a
            // single rule without a plugin, or with the plugin family otherwise. A failure here is
            // only logged.
            if (UpdateRecentFileList)
            {
                try
                {
                    if (sDFPackage.Rules.Count != 0)
                    {
                        if (sDFPackage.Rules.Count > 1)
                        {
                            Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.SFD, sDFPackage.Name, sDFPackage.Version, Filepath, Resource.Multiple, File.GetLastAccessTime(Filepath)));
                        }
                        else if (sDFPackage.Rules[0].Plugin == null)
                        {
                            Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.SFD, sDFPackage.Name, sDFPackage.Version, Filepath, Resource.Undefined, File.GetLastAccessTime(Filepath)));
                        }
                        else
                        {
                            Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.SFD, sDFPackage.Name, sDFPackage.Version, Filepath, sDFPackage.Rules[0].Plugin.Family, File.GetLastAccessTime(Filepath)));
                        }

                    }

                    logger.Info(GetFunctionName(GetType().Name, Resource.GetSFDPackage) + Resource.UpdateRecentFileList);
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(GetType().Name, Resource.GetSFDPackage) + Resource.Exception + Resource.Colon + ex.Message);
                }
            }
            return sDFPackage;
        }

        /// <summary>
        /// Returns the root names, such as "E:\", of every drive that DriveInfo reports as
        /// removable.
        /// </summary>
        public List<string> GetRemovableFlashDriveList()
        {
            List<string> removableDrives = new List<string>();
            foreach (DriveInfo info in DriveInfo.GetDrives())
            {
                if (info.DriveType == DriveType.Removable)
                {
                    removableDrives.Add(info.Name);
                }
            }
            return removableDrives;
        }

        /// <summary>
        /// Delegates to the static SFDManager check and returns its code unchanged.
        /// </summary>
        public GlobalEnumerations.IOReturnCodes IsSDFFolderExist(SMSPackage Package, string FolderPath)
        {
            return NGSFDManager.SFDManager.IsSDFFolderExist(Package,FolderPath);
        }

        /// <summary>
        /// Saves a package. First, every rule that has a plugin but does not configure the scanner
        /// gets a default configuration file. The rule Id → file path map is then handed to
        /// sfdManager, so rule Ids must be distinct for Dictionary.Add.
        /// </summary>
        public GlobalEnumerations.IOReturnCodes SaveSFDPackage(SMSPackage Package, string Foldername)
        {
            Dictionary<int, string> scannerFilepathDictionary = new Dictionary<int, string>();


            foreach (SMSRule rule in Package.Rules)
            {
                // Rules without a plugin, and rules that configure the scanner themselves, get no
                // generated file.
                if (!rule.EnableConfigureScanner && rule.Plugin != null ) // added condition for firmware only
                {
                    Scanner tempScanner = GetScanner(rule.Plugin, null);

                    // The first rule whose scanner cannot be built stops the save with
                    // SFDCreationFailed. Files already written for earlier rules stay on disk, and
                    // sfdManager is not called.
                    if (!tempScanner.State.Equals(GlobalEnumerations.ScannerObjectStates.Success))
                    {
                        return GlobalEnumerations.IOReturnCodes.SFDCreationFailed;
                    }
                    tempScanner.ConfigName = Resource.Defaults;
                    // The generated configuration is named Defaults, and the path returned by
                    // SaveScannerConfiguration is recorded under the rule's Id.
                    scannerFilepathDictionary.Add(rule.Id, SaveScannerConfiguration(tempScanner));
                }
            }
            return sfdManager.SaveSFDPackage(Package, Foldername, scannerFilepathDictionary);
        }
        #endregion
    }

    #endregion
}
