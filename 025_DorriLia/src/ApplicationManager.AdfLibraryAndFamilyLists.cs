using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using MeltaLor;
using NGVendor;
using PelveMex;
using DorriLia.Properties;
using static MeltaLor.GlobalEnumerations;

namespace DorriLia
{
    // The ADF rule library (over PelveMex's rule machine) and the scanner family lists of the
    // configuration, SMS and SFD wizards (over the plug-in store and the application settings).
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        #region ADF rule library

        /// <summary>Library files are kept at this rule count at most.</summary>
        private const int ADFLibraryMaxRules = 1024;

        /// <summary>
        /// Encodes the rule alone, which fills its memory figures (and AdfBufferInvalid when it no
        /// longer fits), and hands the percentages to the view.
        /// </summary>
        public void UpdateMemoryComponents(AdfRuleViewModel rule)
        {
            if (rule == null || rule.Rule == null)
                return;
            ADFRuleMachine.Instance.GetADFBuffer(new List<IAdfRule> { rule.Rule }, ADFBufferType.HEX_REPRESENT_FULL);
            rule.ActionMemoryUtilizedPercentage = rule.Rule.ActionMemoryUtilizedPercentage;
            rule.CriteriaMemoryUtilizedPercentage = rule.Rule.CriteriaMemoryUtilizedPercentage;
        }

        /// <summary>The stored library, keyed by position. A missing library file is created empty.</summary>
        public IOReturnCodes GetADFLibrary(out Dictionary<int, AdfRuleViewModel> library)
        {
            library = new Dictionary<int, AdfRuleViewModel>();
            try
            {
                foreach (IAdfRule rule in LoadADFLibrary())
                {
                    rule.IsSavedToLibrary = true;
                    library.Add(library.Count, new AdfRuleViewModel(rule));
                }
                return IOReturnCodes.Success;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, "GetADFLibrary") + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return ADFIOResult(ex);
            }
        }

        /// <summary>Replaces the stored library with the given rules.</summary>
        public IOReturnCodes SaveADFLibrary(IEnumerable<AdfRuleViewModel> library)
        {
            try
            {
                List<IAdfRule> rules = library.Select(o => o.Rule).ToList();
                Directory.CreateDirectory(Path.GetDirectoryName(ADFRuleMachine.Instance.ADFLibraryPath));
                ADFRuleMachine.Instance.SaveRuleToLibrary(rules);
                rules.ForEach(o => o.IsSavedToLibrary = true);
                return IOReturnCodes.Success;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, "SaveADFLibrary") + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return ADFIOResult(ex);
            }
        }

        /// <summary>
        /// Adds a rule of a configuration to the library. A rule whose name is taken is refused
        /// (RULE_ID_ALREADY_EXISTS); an invalid rule or a full library gives RULE_ID_IS_INVALID.
        /// </summary>
        public ADFReturnCodes SaveRuleToLibrary(IAdfRule rule)
        {
            try
            {
                List<IAdfRule> rules = LoadADFLibrary();
                if (rules.Any(o => o.Name == rule.Name))
                    return ADFReturnCodes.NGC2_ADF_ERROR_RULE_ID_ALREADY_EXISTS;
                if (!rule.IsValid || rules.Count >= ADFLibraryMaxRules)
                    return ADFReturnCodes.NGC2_ADF_ERROR_RULE_ID_IS_INVALID;
                rule.IsDefaultLibraryRule = false;
                rules.Add(rule);
                ADFRuleMachine.Instance.SaveRuleToLibrary(rules);
                rule.IsSavedToLibrary = true;
                return ADFReturnCodes.SUCCESS;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, "SaveRuleToLibrary") + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return ADFReturnCodes.IMPORT_TO_LIBRARY_FAIL;
            }
        }

        /// <summary>A blank rule of the newest ADF version the codec definition holds, null when none loads.</summary>
        public IAdfRule GetNewRule()
        {
            foreach (string version in new[] { "2.0", "1.0" })
            {
                try
                {
                    IAdfGlobalData data = ADFRuleMachine.Instance.InitialiseADF(version);
                    // Library rules are not bound to a scanner's memory: the same limits the
                    // library loader uses.
                    data.TotalMemory = int.MaxValue;
                    data.TotalAdfMemoryLeft = int.MaxValue;
                    if (version == "2.0")
                    {
                        data.ActionMemoryPerRuleMax = 300d;
                        data.FullLengthActionsMemoryPerRuleMax = 300d;
                        return new Adf2Rule(ref data);
                    }
                    return new ADFRule(ref data, false);
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(GetType().Name, "GetNewRule") + version + DorriLiaRes.Colon + ex.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Merges a rule file into the library (Overwrite replaces rules of the same name, otherwise
        /// imported rules are renamed). Returns IOC_ERROR_NONE with the rules added, Success when
        /// the file brought no new rule name, IMPORT_FAIL when it could not be read.
        /// </summary>
        public IOReturnCodes ImportADFRule(string FileName, bool Overwrite, out Dictionary<int, IAdfRule> ImportedRules)
        {
            ImportedRules = new Dictionary<int, IAdfRule>();
            try
            {
                List<string> before = LoadADFLibrary().Select(o => o.Name).ToList();
                ADFRuleMachine.Instance.ImportFromFile(FileName, Overwrite);
                // New are the rules whose names the library did not hold (renamed copies included).
                foreach (IAdfRule rule in ADFRuleMachine.Instance.GetADFRuleLibrary().Where(o => !before.Remove(o.Name)))
                    ImportedRules.Add(ImportedRules.Count, rule);
                return ImportedRules.Count > 0 ? IOReturnCodes.IOC_ERROR_NONE : IOReturnCodes.Success;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, "ImportADFRule") + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return IOReturnCodes.IMPORT_FAIL;
            }
        }

        public IOReturnCodes ExportADFLibrary(IEnumerable<AdfRuleViewModel> Library, string FilePath)
        {
            return ExportADFRules(Library.Select(o => o.Rule).ToList(), FilePath);
        }

        public IOReturnCodes ExportADFRule(IAdfRule Rule, string FilePath)
        {
            return ExportADFRules(new List<IAdfRule> { Rule }, FilePath);
        }

        /// <summary>Writes the rules as a self-hashed library file; a read-only file already there is not overwritten.</summary>
        private IOReturnCodes ExportADFRules(List<IAdfRule> rules, string filePath)
        {
            try
            {
                if (File.Exists(filePath) && (File.GetAttributes(filePath) & FileAttributes.ReadOnly) != 0)
                    return IOReturnCodes.OverWriteRefused;
                ADFRuleMachine.Instance.ExportToFile(rules, filePath);
                return IOReturnCodes.Success;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, "ExportADFRules") + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return ADFIOResult(ex);
            }
        }

        /// <summary>The library rules; the library file is created empty on first use.</summary>
        private List<IAdfRule> LoadADFLibrary()
        {
            string libraryPath = ADFRuleMachine.Instance.ADFLibraryPath;
            if (!File.Exists(libraryPath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(libraryPath));
                ADFRuleMachine.Instance.SaveRuleToLibrary(new List<IAdfRule>());
            }
            return ADFRuleMachine.Instance.GetADFRuleLibrary();
        }

        /// <summary>The file error behind a library failure (the rule library wraps the IO exceptions it meets).</summary>
        private static IOReturnCodes ADFIOResult(Exception ex)
        {
            while (ex.InnerException != null && !(ex is IOException) && !(ex is UnauthorizedAccessException))
                ex = ex.InnerException;
            if (ex is UnauthorizedAccessException)
                return IOReturnCodes.FILE_IS_LOCKED;
            if (ex is DriveNotFoundException)
                return IOReturnCodes.DRIVE_NOT_READY;
            if (ex is DirectoryNotFoundException || ex is FileNotFoundException)
                return IOReturnCodes.FILE_DOES_NOT_EXIST;
            if (ex is IOException)
                return IOReturnCodes.FILE_SHARING_VIOLATION;
            return IOReturnCodes.FILE_IS_CORRUPT;
        }

        #endregion

        #region Scanner family lists

        /// <summary>Recently used families are kept for this many entries, newest first.</summary>
        private const int RecentScannerFamiliesMax = 5;

        private List<ScannerFamily> GetSortedLocalFamilies()
        {
            List<ScannerFamily> families = pluginManager.GetLocalPluginList().Where(o => o != null).ToList();
            families.Sort();
            return families;
        }

        /// <summary>Local families, without the legacy ones named in the settings.</summary>
        public List<ScannerFamily> GetScannerFamilyList()
        {
            List<string> legacy = LegacyScannersList;
            return GetSortedLocalFamilies().Where(o => !legacy.Contains(o.Name)).ToList();
        }

        /// <summary>The local families the settings name as legacy scanners.</summary>
        public List<ScannerFamily> GetLegacyScannerFamilyList()
        {
            List<string> legacy = LegacyScannersList;
            return GetSortedLocalFamilies().Where(o => legacy.Contains(o.Name)).ToList();
        }

        /// <summary>Every local family, by name, for the SMS package wizard.</summary>
        public Dictionary<string, ScannerFamily> GetOfflineSMSScannerList()
        {
            Dictionary<string, ScannerFamily> families = new Dictionary<string, ScannerFamily>();
            foreach (ScannerFamily family in GetSortedLocalFamilies())
                families[family.Name] = family;
            return families;
        }

        public List<ScannerFamily> GetSFDSupportedActiveScannerFamilyList()
        {
            List<string> legacy = LegacyScannersList;
            return GetOfflineSFDSupportedScannerList().Values.Where(o => !legacy.Contains(o.Name)).ToList();
        }

        public List<ScannerFamily> GetSFDSupportedLegacyScannerFamilyList()
        {
            List<string> legacy = LegacyScannersList;
            return GetOfflineSFDSupportedScannerList().Values.Where(o => legacy.Contains(o.Name)).ToList();
        }

        /// <summary>Families a device group may be added for (all but the SFD exceptions), without legacy ones.</summary>
        public List<ScannerFamily> GetSFDActiveScannerFamilyList()
        {
            List<string> legacy = LegacyScannersList;
            return GetOfflineSFDUnsupportedScannerList().Values.Where(o => !legacy.Contains(o.Name)).ToList();
        }

        public List<ScannerFamily> GetSFDLegacyScannerList()
        {
            List<string> legacy = LegacyScannersList;
            return GetOfflineSFDUnsupportedScannerList().Values.Where(o => legacy.Contains(o.Name)).ToList();
        }

        public List<ScannerFamily> GetRecentScannerFamilyList()
        {
            return GetRecentFamilies("recent-scanner-families", GetSortedLocalFamilies());
        }

        public List<ScannerFamily> GetRecentScannerFamilyListSMS()
        {
            return GetRecentFamilies("recent-scanner-families-sms", GetOfflineSMSScannerList().Values);
        }

        public List<ScannerFamily> GetRecentScannerFamilyListSFD()
        {
            return GetRecentFamilies("recent-scanner-families-sfd", GetOfflineSFDUnsupportedScannerList().Values);
        }

        public void UpdateRecentlyUsedScannerFamilyList(string Family)
        {
            UpdateRecentFamilies("recent-scanner-families", Family);
        }

        public void UpdateRecentlyUsedScannerFamilyListSMS(string Family)
        {
            UpdateRecentFamilies("recent-scanner-families-sms", Family);
        }

        public void UpdateRecentlyUsedScannerFamilyListSFD(string Family)
        {
            UpdateRecentFamilies("recent-scanner-families-sfd", Family);
        }

        /// <summary>Family names of a session setting (comma separated, newest first).</summary>
        private List<string> ReadRecentFamilies(string node)
        {
            string value = Resources.GetSettingNode("/appconfig/settings/session/" + node);
            return string.IsNullOrEmpty(value) ? new List<string>() : value.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }

        /// <summary>The recent families still available, in the order they were last used.</summary>
        private List<ScannerFamily> GetRecentFamilies(string node, IEnumerable<ScannerFamily> available)
        {
            List<ScannerFamily> families = available.ToList();
            return ReadRecentFamilies(node).Select(name => families.FirstOrDefault(o => o.Name == name)).Where(o => o != null).ToList();
        }

        /// <summary>Moves the family to the front of the session setting and saves the settings.</summary>
        private void UpdateRecentFamilies(string node, string family)
        {
            if (string.IsNullOrEmpty(family))
                return;
            try
            {
                List<string> names = ReadRecentFamilies(node);
                names.Remove(family);
                names.Insert(0, family);
                string value = string.Join(",", names.Take(RecentScannerFamiliesMax));
                if (!Resources.SetSettingNode("/appconfig/settings/session/" + node, value))
                {
                    // Settings files written before this list existed have no node for it yet.
                    XmlNodeList session = Resources.GetSettingXMLNodeList("/appconfig/settings/session");
                    if (session == null || session.Count == 0)
                        return;
                    XmlNode target = session[0].SelectSingleNode(node) ?? session[0].AppendChild(session[0].OwnerDocument.CreateElement(node));
                    target.InnerText = value;
                }
                Resources.Save();
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, "UpdateRecentFamilies") + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
            }
        }

        /// <summary>
        /// The LS2208 plug-ins by variant, one family per LS2208ScannerTypes key (every key is
        /// present). A plug-in goes to the variant its name carries (e.g. "LS2208 Multicable");
        /// plug-ins naming none go to the default variants (TAHOE, Default, Standard, TYPE0).
        /// </summary>
        public Dictionary<LS2208ScannerTypes, ScannerFamily> GetLS2208ScannerByGroup()
        {
            Dictionary<LS2208ScannerTypes, ScannerFamily> groups = new Dictionary<LS2208ScannerTypes, ScannerFamily>();
            LS2208ScannerTypes[] types = (LS2208ScannerTypes[])Enum.GetValues(typeof(LS2208ScannerTypes));
            LS2208ScannerTypes[] defaults = { LS2208ScannerTypes.TAHOE, LS2208ScannerTypes.Default, LS2208ScannerTypes.Standard, LS2208ScannerTypes.Zebra_Scanner_LS2208_TYPE0 };
            foreach (LS2208ScannerTypes type in types)
                groups[type] = new ScannerFamily("LS2208", type.ToString());
            try
            {
                foreach (ScannerPlugIn plugin in GetSortedLocalFamilies().Where(o => o.Name.Contains("LS2208")).SelectMany(o => o.ScannerPlugInList))
                {
                    string name = new string(plugin.Name.ToUpperInvariant().Where(char.IsLetterOrDigit).ToArray());
                    List<LS2208ScannerTypes> matched = types.Where(t => name.Contains(t.ToString().Split('_').Last().ToUpperInvariant())).ToList();
                    foreach (LS2208ScannerTypes type in (matched.Count > 0 ? matched.ToArray() : defaults))
                        groups[type].ScannerPlugInList.Add(plugin);
                }
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, "GetLS2208ScannerByGroup") + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
            }
            return groups;
        }

        /// <summary>The plug-ins of the scanners connected now, one entry per plug-in.</summary>
        public Dictionary<string, ScannerPlugIn> GetOnlineScannerList()
        {
            Dictionary<string, ScannerPlugIn> plugins = new Dictionary<string, ScannerPlugIn>();
            if (rsmControl == null)
                return plugins;
            foreach (RSMScanner scanner in rsmControl.GetLocalScannerListRaw())
            {
                ScannerPlugIn plugin = GetSupportedPlugin(scanner);
                if (plugin != null && plugin.IsAvailable)
                    plugins[plugin.Key] = plugin;
            }
            return plugins;
        }

        /// <summary>
        /// Writes the list of supported scanners (family, plug-in, firmware versions) of the local
        /// plug-in store to a text file in the temp folder and opens it.
        /// </summary>
        public IOReturnCodes ShowPluginList()
        {
            string fileName = Path.Combine(Paths.Temp, "SupportedScannersList.txt");
            try
            {
                StringBuilder text = new StringBuilder();
                foreach (ScannerFamily family in GetSortedLocalFamilies())
                {
                    text.AppendLine(family.Name);
                    foreach (ScannerPlugIn plugin in family.ScannerPlugInList.Where(o => o.IsAvailable))
                    {
                        text.AppendLine("    " + plugin.Name + " (" + string.Join(", ", plugin.Models ?? new List<string>()) + ")");
                        foreach (ScannerPlugInVersion version in plugin.ScannerPlugInVersionList.Values)
                            text.AppendLine("        " + version.FullName + "    " + version.FirmwareDisplayName);
                    }
                }
                File.WriteAllText(fileName, text.ToString());
                Process.Start("notepad.exe", fileName);
                return IOReturnCodes.Success;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, "ShowPluginList") + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return ex is IOException || ex is UnauthorizedAccessException ? IOReturnCodes.FileWriteFailed : IOReturnCodes.FailedToOpen;
            }
        }

        #endregion
    }
}
