using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Microsoft.Win32;
using MeltaLor;
using NGDLParsingCodec;
using NGMDFCodec;
using NGUDIParsingCodec;
using NGScannerCommunication;
using NGVendor;
using NGWebServiceManager;
using EvraLin;
using PelveMex;
using DorriLia.Properties;
using static MeltaLor.GlobalEnumerations;

namespace DorriLia
{
    // Plug-in lookup for the scanner data provider, configuration file writing, the 2D barcode
    // report dialog and the helpers of GetScanner.
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        /// <summary>ADF version the connected scanner's firmware reports, read in GetScanner(RSMScanner).</summary>
        private string ADFVersionInFirmware = string.Empty;

        public static string GetFunctionName(string className, string FuncName)
        {
            // GetFunctionName("A", "B") gives "[A.B] ". The trailing space lets a log message be
            // appended directly.
            return "[" + className + "." + FuncName + "] ";
        }

        private static string GetFuncName(string className, string FuncName)
        {
            return GetFunctionName(className, FuncName);
        }

        public Scanner GetScanner(ScannerPlugInVersion SelectedScannerVersion)
        {
            return GetScanner(SelectedScannerVersion, null);
        }

        #region Plug-in lookup (IScannerDataProvider)

        private IEnumerable<ScannerPlugInVersion> LocalPluginVersions()
        {
            // Families that are null are skipped. The query is re-run on each enumeration, so
            // every call sees the current local list.
            return pluginManager.GetLocalPluginList().Where(f => f != null)
                .SelectMany(f => f.ScannerPlugInList).SelectMany(p => p.ScannerPlugInVersionList.Values);
        }

        private static bool ModelMatches(ScannerPlugInVersion version, string model)
        {
            // Both sides are trimmed and case is ignored, so " ab12 " matches "AB12".
            return !string.IsNullOrEmpty(model) && version.Models.Any(m => string.Equals(m.Trim(), model.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public ScannerModel GetScannerModel(string Model)
        {
            ScannerPlugInVersion version = LocalPluginVersions().FirstOrDefault(v => ModelMatches(v, Model));
            // The model name is stored trimmed; the family and description come from the first
            // matching version.
            return version == null ? null : new ScannerModel(version.Family, Model.Trim(), version.Description);
        }

        public ScannerPlugInVersion GetScannerPluginVersion(string Model, string Firmware)
        {
            return GetScannerPluginVersion(Model, Firmware, string.Empty, string.Empty);
        }

        /// <summary>
        /// The local plug-in made for this model and firmware (or combined firmware), null when
        /// there is none.
        /// </summary>
        public ScannerPlugInVersion GetScannerPluginVersion(string Model, string Firmware, string CombinedFirmware, string deviceClass)
        {
            try
            {
                // An empty or null model never matches, so the result is null.
                foreach (ScannerPlugInVersion version in LocalPluginVersions().Where(v => ModelMatches(v, Model)))
                {
                    if (SameFirmware(version.Firmware, Firmware) || (!string.IsNullOrEmpty(CombinedFirmware) && SameFirmware(version.Firmware, CombinedFirmware)))
                    {
                        // The match is flagged available on the shared version object, as well as
                        // being returned.
                        version.IsAvailable = true;
                        return version;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScannerPluginVersion) + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// For a cradle/imager pair the plug-in must list both models; the imager's firmware picks
        /// the version.
        /// </summary>
        public ScannerPlugInVersion GetCombinedScannerPluginVersion(string Model, string Firmware, string CombinedFirmware, string SecondaryModel, string SecondaryFirmware, int BluetoothState)
        {
            try
            {
                foreach (ScannerPlugInVersion version in LocalPluginVersions().Where(v => ModelMatches(v, Model) && ModelMatches(v, SecondaryModel)))
                {
                    // Any of the primary, secondary or combined firmware picks the version; the
                    // first listed version that matches wins.
                    if (SameFirmware(version.Firmware, Firmware) || SameFirmware(version.Firmware, SecondaryFirmware) || (!string.IsNullOrEmpty(CombinedFirmware) && SameFirmware(version.Firmware, CombinedFirmware)))
                    {
                        version.IsAvailable = true;
                        return version;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetCombinedScannerPluginVersion) + ex.Message);
            }
            return null;
        }

        public ScannerPlugInVersion GetLatestCombinedScannerPluginVersion(string Model, string SecondaryModel)
        {
            try
            {
                List<ScannerPlugIn> plugins = pluginManager.GetLocalPluginListByModels(Model, SecondaryModel);
                // The result is null when no local plug-in lists both models, or on an error.
                return plugins.Count > 0 ? plugins[0].LatestPlugIn : null;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetLatestCombinedScannerPluginVersion) + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The newest local plug-in for the model. The versions of a plug-in are sorted newest
        /// first (see ScannerPlugInVersion.Key), so that is the first one.
        /// </summary>
        public ScannerPlugInVersion GetLatestScannerPluginVersion(string Model, string Firmware, string Empty, string deviceClass)
        {
            try
            {
                List<ScannerPlugIn> plugins = pluginManager.GetLocalPluginListByModel(Model);
                return plugins.Count > 0 ? plugins[0].LatestPlugIn : null;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetLatestScannerPluginVersion) + ex.Message);
                return null;
            }
        }

        /// <summary>Called with a plug-in's family, firmware and name (ApplicationManager.2.cs).</summary>
        public ScannerPlugInVersion GetLatestScannerPluginVersion(string Family, string Firmware, string PluginName)
        {
            ScannerPlugInVersion latest = null;
            // This keeps the version whose Key sorts first ordinally; on equal keys the first one
            // met stays. It returns null when no local version has this family and name.
            foreach (ScannerPlugInVersion version in LocalPluginVersions().Where(v => v.Family == Family && v.Name == PluginName))
            {
                if (latest == null || string.CompareOrdinal(version.Key, latest.Key) < 0)
                    latest = version;
            }
            return latest;
        }

        public ScannerPlugInVersion GetScannerPluginVersionForDirectBTScanner(string Model, string Firmware, string CombinedFirmware)
        {
            return GetScannerPluginVersion(Model, Firmware, CombinedFirmware, string.Empty);
        }

        public ScannerPlugInVersion GetLatestScannerPluginVersionForDirectBTScanner(string Model, string Firmware)
        {
            return GetLatestScannerPluginVersion(Model, Firmware, string.Empty, string.Empty);
        }

        /// <summary>
        /// The installed plug-in holding the version for this model and firmware (the latest when
        /// none matches the firmware), or null.
        /// </summary>
        public ScannerPlugIn GetPlugin(string Model, string Firmware)
        {
            // When no version matches the firmware, the newest version for the model is used.
            return PluginOf(GetScannerPluginVersion(Model, Firmware) ?? GetLatestScannerPluginVersion(Model, Firmware, string.Empty, string.Empty));
        }

        public ScannerPlugIn GetPlugin(string Model, string Firmware, string Key)
        {
            // A key match must also list the model; otherwise the lookup falls back to model and
            // firmware.
            ScannerPlugInVersion version = LocalPluginVersions().FirstOrDefault(v => v.Key == Key && ModelMatches(v, Model));
            return version == null ? GetPlugin(Model, Firmware) : PluginOf(version);
        }

        private ScannerPlugIn PluginOf(ScannerPlugInVersion version)
        {
            // The result is null for a null version or one no local plug-in lists.
            return version == null ? null : pluginManager.GetLocalPluginList().Where(f => f != null).SelectMany(f => f.ScannerPlugInList)
                .FirstOrDefault(p => p.ScannerPlugInVersionList.Values.Contains(version));
        }

        /// <summary>
        /// Classifies a file chosen as a rule's configuration: IO_CONFIG_FILE for a valid scanner
        /// configuration (.scncfg), else the code of the check (InvalidFile for another valid file).
        /// </summary>
        public GlobalEnumerations.IOReturnCodes IsValidFile(string Filename)
        {
            // Any failed check is returned as it is. Only a passing file is then told apart by its
            // extension.
            GlobalEnumerations.IOReturnCodes code = IsValidFile(Filename, GlobalEnumerations.FileTypes.ScannerConfig);
            if (code != GlobalEnumerations.IOReturnCodes.Success)
                return code;
            return string.Equals(Path.GetExtension(Filename), ".scncfg", StringComparison.OrdinalIgnoreCase)
                ? GlobalEnumerations.IOReturnCodes.IO_CONFIG_FILE : GlobalEnumerations.IOReturnCodes.InvalidFile;
        }

        /// <summary>
        /// State of the plug-in a configuration or package names ("Family-Name-Revision"):
        /// Activated when installed, Outdated when only an older revision is, BetterVersion when
        /// only a newer one is, PluginDeactivated when discontinued, else NotInstalled.
        /// </summary>
        public PluginStates GetPlugin(string PluginFullName, out ScannerPlugInVersion PluginVersion)
        {
            PluginVersion = null;
            if (string.IsNullOrEmpty(PluginFullName))
                return PluginStates.NotInstalled;
            string fullName = PluginFullName.Trim();
            try
            {
                List<ScannerPlugInVersion> versions = LocalPluginVersions().ToList();
                PluginVersion = versions.FirstOrDefault(v => string.Equals(v.FullName, fullName, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(v.FullNameEx, fullName, StringComparison.OrdinalIgnoreCase));
                // An exact name match wins before the discontinued check, so an installed plug-in
                // reports Activated even when it is listed as discontinued.
                if (PluginVersion != null)
                    return PluginStates.Activated;
                if (_discontinuedPlugins != null && _discontinuedPlugins.Contains(fullName))
                    return PluginStates.PluginDeactivated;

                // "Fam-Name-12" splits into name "Fam-Name" and revision 12. An installed
                // "Fam-Name" at revision 14 gives BetterVersion, and at revision 11 gives
                // Outdated. A name whose last part is not a number falls through to NotInstalled.
                int cut = fullName.LastIndexOf('-');
                int revision;
                if (cut > 0 && int.TryParse(fullName.Substring(cut + 1), out revision))
                {
                    string name = fullName.Substring(0, cut);
                    ScannerPlugInVersion sameName = versions.Where(v => string.Equals(v.PluginNameEx, name, StringComparison.OrdinalIgnoreCase))
                        .OrderByDescending(v => int.Parse(v.Revision)).FirstOrDefault();
                    if (sameName != null)
                    {
                        PluginVersion = sameName;
                        return int.Parse(sameName.Revision) > revision ? PluginStates.BetterVersion : PluginStates.Outdated;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetPlugin) + ex.Message);
                return PluginStates.InternalError;
            }
            return PluginStates.NotInstalled;
        }

        /// <summary>
        /// Installs a plug-in package (a zip of the package's files) through the plug-in manager,
        /// which moves it into the plug-in store and adds it to the store's list file.
        /// Md5CheckSum is the MD5 of the package file.
        /// </summary>
        public IOReturnCodes ImportPlugin(string PluginFile, out string Md5CheckSum)
        {
            Md5CheckSum = string.Empty;
            if (string.IsNullOrEmpty(PluginFile) || !File.Exists(PluginFile))
                return IOReturnCodes.FILE_NOT_FOUND;
            // Discontinued packages are recognized by file name without extension, before the file
            // is opened.
            if (_discontinuedPlugins != null && _discontinuedPlugins.Contains(Path.GetFileNameWithoutExtension(PluginFile)))
                return IOReturnCodes.PluginNoLongerSupported;
            try
            {
                // The checksum is computed before the import, so Md5CheckSum is filled even when
                // the import then reports InvalidPlugin.
                using (MD5 md5 = MD5.Create())
                using (FileStream stream = File.OpenRead(PluginFile))
                {
                    Md5CheckSum = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLowerInvariant();
                }
                if (!pluginManager.ImportPlugin(PluginFile))
                    return IOReturnCodes.InvalidPlugin;
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.ImportPlugin) + PluginFile);
                return IOReturnCodes.Completed;
            }
            catch (InvalidDataException)
            {
                return IOReturnCodes.InvalidPlugin;
            }
            catch (BelveDex.PluginManagerException ex) when (ex.Type == BelveDex.ExceptionType.PLUGIN_ALREADY_EXISTS)
            {
                return IOReturnCodes.ALREADY_EXIST;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.ImportPlugin) + ex.Message);
                return IOReturnCodes.IMPORT_FAIL;
            }
        }

        /// <summary>
        /// Imports a plug-in package for the main window: FileName is the package's name, Firmware
        /// the firmware of the imported (or already installed) plug-in version; Success once
        /// imported, else the code of the main window's message for it: ALREADY_EXIST for a build
        /// installed already, InvalidParameters for a package that is no zip or fails its seal,
        /// UnknownError for another failure.
        /// </summary>
        public IOReturnCodes ImportPlugin(string PluginFile, ref string FileName, ref string Firmware)
        {
            string md5;
            string name = Path.GetFileNameWithoutExtension(PluginFile);
            FileName = name;
            IOReturnCodes code = ImportPlugin(PluginFile, out md5);
            if (code == IOReturnCodes.InvalidPlugin)
                return IOReturnCodes.InvalidParameters;
            if (code == IOReturnCodes.IMPORT_FAIL)
                return IOReturnCodes.UnknownError;
            // Codes other than the two mapped above, such as FILE_NOT_FOUND or
            // PluginNoLongerSupported, are passed through unchanged.
            if (code != IOReturnCodes.Completed && code != IOReturnCodes.ALREADY_EXIST)
                return code;
            // Firmware is found only when the package file is named after the plug-in's full name;
            // otherwise it is "". An ALREADY_EXIST result still reports the installed version's
            // firmware.
            ScannerPlugInVersion version = LocalPluginVersions().FirstOrDefault(v => string.Equals(v.FullName, name, StringComparison.OrdinalIgnoreCase));
            Firmware = version != null ? version.Firmware : string.Empty;
            return code == IOReturnCodes.Completed ? IOReturnCodes.Success : code;
        }

        /// <summary>The plug-in family the connected scanner's plug-in belongs to, null when none is local.</summary>
        public ScannerPlugIn GetSupportedPlugin(RSMScanner Scanner)
        {
            if (Scanner == null)
                return null;
            List<ScannerPlugIn> plugins = string.IsNullOrEmpty(Scanner.SecondaryModel)
                ? pluginManager.GetLocalPluginListByModel(Scanner.Model.Trim())
                : pluginManager.GetLocalPluginListByModels(Scanner.Model.Trim(), Scanner.SecondaryModel.Trim());
            if (Scanner.PlugIn != null)
            {
                // The family holding the scanner's own plug-in version is preferred over the first
                // one the manager lists.
                ScannerPlugIn own = plugins.FirstOrDefault(p => p.ScannerPlugInVersionList.Values.Any(v => v.Key == Scanner.PlugIn.Key));
                if (own != null)
                    return own;
            }
            return plugins.FirstOrDefault();
        }

        #endregion

        #region Firmware and configuration compatibility

        private static bool SameFirmware(string a, string b)
        {
            // Empty or null firmware never matches, not even another empty one.
            return !string.IsNullOrEmpty(a) && !string.IsNullOrEmpty(b) && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Firmware names carry a fixed base and a version part: 8-character names end in one
        /// version letter, longer names ("XXXXXXXXX-NNN-RNN") keep their first 9 characters as base.
        /// A different base gives MajorVersionsDifferent; otherwise the version parts are compared.
        /// </summary>
        public FirmwareCompareReturnCodes CompareFirmware(string CurrentFirmware, string SourceFirmware)
        {
            // An empty name on either side gives InvalidFirmware before any comparison.
            if (string.IsNullOrEmpty(CurrentFirmware) || string.IsNullOrEmpty(SourceFirmware))
                return FirmwareCompareReturnCodes.InvalidFirmware;
            string current = CurrentFirmware.Trim().ToUpperInvariant();
            string source = SourceFirmware.Trim().ToUpperInvariant();
            if (current == source)
                return FirmwareCompareReturnCodes.EQUAL;
            // The base is 7 characters only when both names have 8. For example, "ABCDEFGH"
            // against "ABCDEFGK" compares the last letter. Any other pair uses a 9-character base,
            // so an 8-character name against a longer one is always MajorVersionsDifferent.
            int baseLength = (current.Length == 8 && source.Length == 8) ? 7 : 9;
            if (current.Length < baseLength || source.Length < baseLength || current.Substring(0, baseLength) != source.Substring(0, baseLength))
                return FirmwareCompareReturnCodes.MajorVersionsDifferent;
            // The version parts are compared ordinally after upper-casing. Equal parts cannot
            // reach this line because equal names return EQUAL above, so a result of 0 never
            // happens here.
            return string.CompareOrdinal(current.Substring(baseLength), source.Substring(baseLength)) > 0
                ? FirmwareCompareReturnCodes.CurrentFirmwareIsNewer : FirmwareCompareReturnCodes.CurrentFirmwareIsOlder;
        }

        /// <summary>
        /// Whether a configuration fits a connected scanner: its plug-in must list the scanner's
        /// model (and secondary model); the same firmware base is fully compatible, another base
        /// partially.
        /// </summary>
        public ConfigurationCompatibilities RSMScannerCompatibility(RSMScanner Scanner, Scanner Configuration)
        {
            if (Scanner == null || Configuration == null || Configuration.Plugin == null)
                return ConfigurationCompatibilities.INCOMPATIBLE;
            if (!ModelMatches(Configuration.Plugin, Scanner.Model))
                return ConfigurationCompatibilities.INCOMPATIBLE;
            if (!string.IsNullOrEmpty(Scanner.SecondaryModel) && !ModelMatches(Configuration.Plugin, Scanner.SecondaryModel))
                return ConfigurationCompatibilities.INCOMPATIBLE;
            // Only MajorVersionsDifferent lowers the result. An empty firmware on either side
            // (InvalidFirmware) still counts as fully compatible.
            return CompareFirmware(Scanner.Firmware, Configuration.Plugin.Firmware) == FirmwareCompareReturnCodes.MajorVersionsDifferent
                ? ConfigurationCompatibilities.PARTIAL_COMPATIBLE : ConfigurationCompatibilities.FULLY_COMPATIBLE;
        }

        /// <summary>
        /// True when a configuration's ADF rules need a newer ADF version than the connected
        /// scanner (the one whose Id the configuration carries) reports.
        /// </summary>
        public bool IsAdfVersionMismatched(Scanner Configuration)
        {
            if (Configuration == null || Configuration.ADFParameterCat == null || Configuration.ADFParameterCat.RuleList.Count == 0)
                return false;
            RSMScanner connected = rsmControl.GetLocalScanners().FirstOrDefault(o => o.Id == Configuration.ID);
            // Without a connected scanner of that Id, or with an ADF version that does not parse,
            // there is nothing to compare and the result is false.
            string scannerVersion = connected == null ? null : GetScannerAdfVersion(connected);
            Version scannerAdf;
            if (!Version.TryParse(scannerVersion ?? string.Empty, out scannerAdf))
                return false;
            foreach (AdfRuleViewModel rule in Configuration.ADFParameterCat.RuleList)
            {
                Version ruleVersion;
                // The ";" is dropped before parsing. Rule versions that do not parse are ignored.
                // For example, scanner "2.1" against rule "2.3;" gives true.
                if (Version.TryParse((rule.Rule.Version ?? string.Empty).Replace(";", ""), out ruleVersion) && ruleVersion > scannerAdf)
                    return true;
            }
            return false;
        }

        #endregion

        #region DSL binding

        /// <summary>The main window, set by the program's start; dialogs use it as their owner.</summary>
        public object MainWindowObject
        {
            get { return mainWindowObject; }
            set { mainWindowObject = value; }
        }

        public bool IsDSLTabOpen
        {
            get { return isDSLTabOpen; }
            set { isDSLTabOpen = value; }
        }

        public NGClipBoard ClipBoard
        {
            get { return ngClipBoard; }
        }

        private static bool SameScanner(ScannerEx a, ScannerEx b)
        {
            // Scanners are the same when their Ids match. A null wrapper or scanner on either side
            // is never the same.
            return a != null && b != null && a.Scanner != null && b.Scanner != null && a.Scanner.Id == b.Scanner.Id;
        }

        public bool IsSelectedInDataView(ScannerEx Scanner)
        {
            return SameScanner(dataViewScanner, Scanner);
        }

        public bool IsSelectedInStatsView(ScannerEx Scanner)
        {
            return statsViewScanner.Any(o => SameScanner(o, Scanner));
        }

        public void ReleaseDataViewScanner()
        {
            dataViewScanner = null;
        }

        /// <summary>
        /// Whether a configuration can go to scanners of another plug-in: the same plug-in is
        /// fully compatible, one of the same family sharing a model partially.
        /// </summary>
        public ConfigurationCompatibilities PluginScannerCompatibility(ScannerPlugInVersion Plugin, Scanner Configuration)
        {
            if (Plugin == null || Configuration == null || Configuration.Plugin == null)
                return ConfigurationCompatibilities.INCOMPATIBLE;
            // A matching Key means the same plug-in version.
            if (Plugin.Key == Configuration.Plugin.Key)
                return ConfigurationCompatibilities.FULLY_COMPATIBLE;
            // Partial compatibility needs the same family and at least one of Plugin's models
            // listed by the configuration's plug-in.
            if (Plugin.Family == Configuration.Plugin.Family && Plugin.Models.Any(m => ModelMatches(Configuration.Plugin, m)))
                return ConfigurationCompatibilities.PARTIAL_COMPATIBLE;
            return ConfigurationCompatibilities.INCOMPATIBLE;
        }

        public void SetDSLData(DSLManager DslManager)
        {
            dslDataBinder = DslManager;
        }

        public void ClearDSLData()
        {
            dslDataBinder = null;
        }

        #endregion

        #region Configuration files

        /// <summary>Saves the scanner to a new file in the temp folder and returns its path ("" on failure).</summary>
        public string SaveScannerConfiguration(Scanner ScannerObject)
        {
            return SaveScannerConfiguration(ScannerObject, EConfigurationProtocols.TempFile);
        }

        /// <summary>TempFile: a new file in the temp folder; its path is returned ("" on failure).</summary>
        public string SaveScannerConfiguration(Scanner ScannerObject, EConfigurationProtocols Protocol)
        {
            // The "N" format gives 32 hex digits with no dashes, so every save makes a new file
            // name.
            string fileName = Path.Combine(Paths.Temp, Guid.NewGuid().ToString("N") + ".scncfg");
            return SaveScannerConfiguration(ScannerObject, fileName) == IOReturnCodes.Completed ? fileName : string.Empty;
        }

        /// <summary>
        /// Writes the configuration file GetScanner(string) reads: metadata (plug-in, firmware,
        /// models, name, version, notes, config options), attrib_list with every raw parameter,
        /// the ADF/DLP rule names, and the scripting buffer (834) as its UDI or MDF node.
        /// </summary>
        public IOReturnCodes SaveScannerConfiguration(Scanner ScannerObject, string FileName)
        {
            try
            {
                // This must run before attrib_list is written, so the raw buffers (135, 392, 646,
                // 834) carry the current rule objects and not the values last read.
                RefreshScannerHexBuffers(ScannerObject);
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                XmlElement root = doc.CreateElement("scannerconfig");
                // Without a default configuration version the file is marked "1.0.0".
                root.SetAttribute("version", _defaultConfigVersion == null ? "1.0.0" : _defaultConfigVersion.ToString());
                doc.AppendChild(root);

                XmlElement metadata = AddNode(root, "metadata", null);
                AddNode(metadata, "plug-in", ScannerObject.Plugin.FullName);
                AddNode(metadata, "firmware", ScannerObject.Plugin.Firmware);
                XmlElement models = AddNode(metadata, "models", null);
                foreach (string model in ScannerObject.Plugin.Models)
                    AddNode(models, "model", model);
                // A null value still writes the element, left empty.
                AddNode(metadata, "config-name", ScannerObject.ConfigName);
                AddNode(metadata, "config-version", ScannerObject.ConfigFileVersion);
                AddNode(metadata, "config-notes", ScannerObject.Notes);
                XmlElement options = AddNode(metadata, "config-options", null);
                foreach (Parameter option in ScannerObject.ConfigOptionsDictionary.Values)
                    AddNode(options, "option", option.CurrentValue.Value).SetAttribute("id", option.ID);

                XmlElement attribs = AddNode(root, "attrib_list", null);
                foreach (Parameter parameter in ScannerObject.RawParameterDictionary.Values)
                {
                    XmlElement attribute = AddNode(attribs, "attribute", null);
                    AddNode(attribute, "id", parameter.ID);
                    AddNode(attribute, "value", parameter.CurrentValue.Value);
                }

                if (ScannerObject.ADFParameterCat != null)
                {
                    // Names and notes are written in the same rule order, one each per rule.
                    XmlElement ruleNames = AddNode(root, "rule-names", null);
                    XmlElement notes = AddNode(root, "notes", null);
                    foreach (AdfRuleViewModel rule in ScannerObject.ADFParameterCat.RuleList)
                    {
                        AddNode(ruleNames, "name", rule.Rule.Name);
                        AddNode(notes, "note", rule.Rule.Notes);
                    }
                }
                if (ScannerObject.DLParsingParameterCat != null)
                {
                    XmlElement dlpNames = AddNode(root, "dlp-rule-names", null);
                    foreach (DLParsingRule rule in ScannerObject.DLParsingParameterCat.Rules)
                        AddNode(dlpNames, "name", rule.RuleName);
                }
                // The scripting buffer again under the node its reader takes it from: the UDI
                // configuration where RefreshScannerHexBuffers wrote it, else the MDF rules.
                if (ScannerObject.RawParameterDictionary.ContainsKey("834"))
                {
                    string script = ScannerObject.RawParameterDictionary["834"].CurrentValue.Value;
                    if (ScannerObject.UdiParameterCat != null && ScannerObject.UdiParameterCat.IsSupported && !ScannerObject.UdiParameterCat.IsDefault)
                        AddNode(root, "udi", script);
                    else if (ScannerObject.MDFParameterCat != null)
                        AddNode(root, "multicode", script);
                }

                // OuterXml.Length counts characters; the 20% margin makes the check ask for more
                // bytes than that. For example, 50,000 characters need 60,000 bytes free.
                IOReturnCodes status = GetFileStatus(FileName, true, doc.OuterXml.Length * 1.2);
                if (status != IOReturnCodes.SUCCESS)
                    return status;
                // A failed status from GetFileStatus is returned as it is. Exceptions from here on
                // give FileSaveFailed.
                doc.Save(FileName);
                // This runs on the file after Save, so it covers the written content.
                GarnoBex.Validator.AddSelfHash(FileName);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.SaveScannerConfiguration) + FileName);
                return IOReturnCodes.Completed;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.SaveScannerConfiguration) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                return IOReturnCodes.FileSaveFailed;
            }
        }

        private static XmlElement AddNode(XmlElement parent, string name, string text)
        {
            XmlElement node = parent.OwnerDocument.CreateElement(name);
            if (text != null)
                node.InnerText = text;
            parent.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Whether a file can be written: its folder must exist (it is created when
        /// CreateFolder), an existing file must not be read-only, and the drive must have room for
        /// the estimated size in bytes.
        /// </summary>
        private IOReturnCodes GetFileStatus(string FileName, bool CreateFolder, double EstimatedSize)
        {
            try
            {
                // The full path resolves a relative name against the current directory. A path
                // with no folder part makes the folder null; that throws and gives INVALID_PATH.
                string folder = Path.GetDirectoryName(Path.GetFullPath(FileName));
                if (!Directory.Exists(folder))
                {
                    if (!CreateFolder)
                        return IOReturnCodes.IO_DIRECTORY_NOT_EXIST;
                    Directory.CreateDirectory(folder);
                }
                if (File.Exists(FileName) && (File.GetAttributes(FileName) & FileAttributes.ReadOnly) != 0)
                    return IOReturnCodes.READ_ONLY;
                string driveRoot = Path.GetPathRoot(folder);
                // Without a drive root the space check is skipped.
                if (!string.IsNullOrEmpty(driveRoot) && new DriveInfo(driveRoot).AvailableFreeSpace < EstimatedSize)
                    return IOReturnCodes.NO_DISK_SPACE;
                return IOReturnCodes.SUCCESS;
            }
            catch (UnauthorizedAccessException)
            {
                // Access errors are reported apart from other path errors, which give
                // INVALID_PATH.
                return IOReturnCodes.PermissionDenied;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetFileStatus) + ex.Message);
                return IOReturnCodes.INVALID_PATH;
            }
        }

        /// <summary>The multicode node of a configuration holds the flexi script buffer (834) text.</summary>
        private void ExtractMulticodeFromFile(XmlNode MulticodeNode, ref Scanner scanner)
        {
            // A blank node leaves the 834 value read from attrib_list as it was.
            if (scanner.RawParameterDictionary.ContainsKey("834") && !string.IsNullOrEmpty(MulticodeNode.InnerText.Trim()))
                scanner.RawParameterDictionary["834"].SetCurrentValue(MulticodeNode.InnerText.Trim());
            if (scanner.MDFParameterCat != null)
            {
                MDFParaCat paraCat = scanner.MDFParameterCat;
                // Decoding happens even when the node was blank, in which case the buffer already
                // held in 834 is used.
                MDFCodec.MDFBufferToMDFDom(ref paraCat, scanner.RawParameterDictionary["834"].CurrentValue.Value);
                // The builder reads back the settings only: the rules are kept as the script, as
                // they are when read from a scanner.
                paraCat.UndecodableRulesPresent = fsm.IsFlexiScriptBufferChanged(scanner);
            }
        }

        private void ExtractUdiFromFile(XmlNode UdiNode, ref Scanner scanner)
        {
            if (scanner.RawParameterDictionary.ContainsKey("834") && !string.IsNullOrEmpty(UdiNode.InnerText.Trim()))
                scanner.RawParameterDictionary["834"].SetCurrentValue(UdiNode.InnerText.Trim());
            // Processing runs after 834 takes the file's script, so it works on the file's rules.
            fsm.Process(scanner);
        }

        /// <summary>Value of one attribute in an attrib_list reply or configuration, "" when absent.</summary>
        private string getAttributeValue(string AttribListXml, string AttributeId)
        {
            try
            {
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                doc.LoadXml(AttribListXml);
                // The first attribute whose trimmed id matches wins. Its value is returned
                // untrimmed.
                foreach (XmlNode node in doc.SelectNodes("//attribute"))
                {
                    XmlNode id = node.SelectSingleNode("id");
                    XmlNode value = node.SelectSingleNode("value");
                    if (id != null && value != null && id.InnerText.Trim() == AttributeId)
                        return value.InnerText;
                }
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.getAttributeValue) + ex.Message);
            }
            return string.Empty;
        }

        #endregion

        #region Scanner attributes

        /// <summary>
        /// Copies the values of an attrib_list reply into the scanner's raw parameters. Flag
        /// values ("True"/"False") become "1"/"0". With UpdateRawOnly false the parameter is also
        /// made the default value.
        /// </summary>
        private void readAttribList(Scanner scanner, string AttribListXml, bool UpdateRawOnly)
        {
            if (string.IsNullOrEmpty(AttribListXml))
                return;
            XmlDocument doc = new XmlDocument { XmlResolver = null };
            // LoadXml parses the whole reply before the loop, so malformed XML throws to the
            // caller before any parameter changes.
            doc.LoadXml(AttribListXml);
            foreach (XmlNode node in doc.SelectNodes("//attribute"))
            {
                XmlNode id = node.SelectSingleNode("id");
                XmlNode value = node.SelectSingleNode("value");
                // Ids the scanner has no parameter for are skipped.
                if (id == null || value == null || !scanner.RawParameterDictionary.ContainsKey(id.InnerText.Trim()))
                    continue;
                Parameter parameter = scanner.RawParameterDictionary[id.InnerText.Trim()];
                string text = value.InnerText;
                if (parameter.ValueType == "F")
                    text = text.Trim().ToLower() == "true" || text.Trim() == "1" ? "1" : "0";
                parameter.SetCurrentValue(text);
                if (!UpdateRawOnly)
                    parameter.DefaultValue.Value = text;
            }
        }

        /// <summary>
        /// Reads the attributes again, up to three times, while the reply is empty or fails.
        /// </summary>
        private RSMStatus ReCheckGetAttributes(RSMScanner Scanner, string AttributeIds, bool PrivilegeMode, out string Result)
        {
            RSMStatus status = RSMStatus.CommunicationFailure;
            Result = string.Empty;
            for (int attempt = 0; attempt < 3; attempt++)
            {
                // This setting stays on the shared control after return. It is set again on every
                // attempt, before every read.
                rsmControl.EnterPrivilegeModeWhenProgramming = PrivilegeMode;
                status = rsmControl.GetScannerAttributes(Scanner, "<attrib_list>" + AttributeIds + "</attrib_list>", out Result);
                // A reply holding only one empty attribute counts as a failure, the same as an
                // empty reply.
                if (status == RSMStatus.OK && !string.IsNullOrEmpty(Result.Trim())
                    && string.Compare(Result.Trim(), @"<attrib_list><attribute></attribute></attrib_list>") != 0)
                    return status;
            }
            logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.ReCheckGetAttributes) + status);
            // After three empty replies an OK status is reported as CommunicationFailure, so
            // callers never treat an empty reply as success. Result holds the last reply.
            return status == RSMStatus.OK ? RSMStatus.CommunicationFailure : status;
        }

        private static int compareStringAsInt(string x, string y)
        {
            long a, b;
            // Both strings must parse as long to be compared as numbers, so "9" sorts before "10".
            // Otherwise the comparison is ordinal, where "10" sorts before "9".
            if (long.TryParse(x, out a) && long.TryParse(y, out b))
                return a.CompareTo(b);
            return string.CompareOrdinal(x, y);
        }

        /// <summary>
        /// Loads the attribute dictionary (attribute elements with id, name, datatype) the
        /// reports use to name attributes.
        /// </summary>
        private void LoadDeviceAttributes(string FilePath)
        {
            try
            {
                // The dictionary is replaced before the file check, so a missing or unreadable
                // file leaves it empty.
                deviceAttributes = new Dictionary<string, string>();
                if (!File.Exists(FilePath))
                    return;
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                doc.Load(FilePath);
                foreach (XmlNode node in doc.SelectNodes("//attribute"))
                {
                    // The id and name may be child elements or XML attributes. A later duplicate
                    // id overwrites the earlier name.
                    XmlNode id = node.SelectSingleNode("id") ?? node.Attributes["id"];
                    XmlNode name = node.SelectSingleNode("name") ?? node.Attributes["name"];
                    if (id != null && name != null)
                        deviceAttributes[id.InnerText.Trim()] = name.InnerText.Trim();
                }
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.LoadDeviceAttributes) + ex.Message);
            }
        }

        private Dictionary<string, string> deviceAttributes = new Dictionary<string, string>();

        #endregion

        #region Data formatting categories

        /// <summary>Config options of a scanner: a copy of the preference parameters with their current values.</summary>
        private void CreateConfigOptions(Scanner scanner)
        {
            XmlNodeList masterNodes = Resources.GetSettingXMLNodeList("/appconfig/settings/app-preferences-master/child::*");
            // Without the master preference nodes, ConfigOptions and its dictionary are left as
            // they were.
            if (masterNodes == null)
                return;
            scanner.ConfigOptions = pluginManager.ReadParameters(masterNodes);
            scanner.ConfigOptionsDictionary = new Dictionary<string, Parameter>();
            AddConfigOptions(scanner.ConfigOptions, scanner.ConfigOptionsDictionary);
        }

        private void AddConfigOptions(List<ParameterItem> items, Dictionary<string, Parameter> options)
        {
            foreach (ParameterItem item in items)
            {
                if (item.Item is Parameter)
                {
                    Parameter parameter = (Parameter)item.Item;
                    string value = Resources.PreferenceGet(parameter.ID);
                    // An empty stored preference keeps the default value from the plug-in
                    // definition.
                    if (value != string.Empty)
                        parameter.SetCurrentValue(value);
                    // Groups are flattened recursively. A repeated ID keeps the last parameter
                    // met.
                    options[parameter.ID] = parameter;
                }
                else if (item.Item is ParameterGroup)
                {
                    AddConfigOptions(((ParameterGroup)item.Item).Items, options);
                }
            }
        }

        /// <summary>Power-user ADF actions are shown when the hidden registry value is "1".</summary>
        private void UpdateAdfPowerUserSettings()
        {
            try
            {
                string registryLocation = Resources.GetSettingNode("/appconfig/settings/scanners/registry-location");
                // GetValue returns null when the key is missing, and the "0" default when only the
                // value is missing. Either way the actions stay hidden.
                object value = Registry.GetValue(registryLocation, "ShowPowerUserADFActions", "0");
                ADFRuleMachine.Instance.IsPowerUserSettingsEnabled = value != null && value.ToString() == "1";
            }
            catch (Exception ex)
            {
                // On any failure the power-user actions are hidden.
                ADFRuleMachine.Instance.IsPowerUserSettingsEnabled = false;
                logger.Error(GetFunctionName(GetType().Name, "UpdateAdfPowerUserSettings") + ex.Message);
            }
        }

        /// <summary>Rebuilds the ADF rules of the scanner from its rule buffer (392).</summary>
        private void processADF(Scanner scanner)
        {
            if (scanner.ADFParameterCat == null || !scanner.RawParameterDictionary.ContainsKey("392"))
                return;
            IAdfGlobalData globalData = scanner.ADFParameterCat.GlobalData;
            // ADFVersionInFirmware comes from the last GetScanner(RSMScanner). The rules are
            // decoded against that scanner's ADF version, so this must run after it.
            List<IAdfRule> rules = ADFRuleMachine.Instance.GetADFRules(scanner.RawParameterDictionary["392"].CurrentValue.Value, ADFVersionInFirmware, ref globalData);
            // The rule list is replaced as a whole, not merged.
            scanner.ADFParameterCat.RuleList = rules.Select(rule => new AdfRuleViewModel(rule)).ToList();
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.processADF) + rules.Count);
        }

        /// <summary>Decodes the driver license parsing buffer (646) into the scanner's DL parsing rules.</summary>
        private void processDLP(Scanner scanner)
        {
            DLParsingParaCat paraCat = scanner.DLParsingParameterCat;
            if (paraCat == null || !scanner.RawParameterDictionary.ContainsKey("646"))
                return;
            DLParsingCodec.DLPBufferToDLPDom(ref paraCat, scanner.RawParameterDictionary["646"].CurrentValue.Value);
            logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.processDLP));
        }

        /// <summary>The UDI standards of the global data whose attribute the scanner holds, by index.</summary>
        private Dictionary<int, UDIStandard> GetUDIStanderds(Scanner scanner, IUDIParsingGlobalData globalData)
        {
            Dictionary<int, UDIStandard> standards = new Dictionary<int, UDIStandard>();
            foreach (UDIStandard standard in globalData.UDIStandards)
            {
                // Standards with no attribute id are always kept. A repeated index keeps the last
                // standard.
                if (string.IsNullOrEmpty(standard.AttributeID) || scanner.RawParameterDictionary.ContainsKey(standard.AttributeID))
                    standards[standard.Index] = standard;
            }
            return standards;
        }

        /// <summary>Rule memory figures are filled in by encoding the rules.</summary>
        private void AdfMemoryChangeDelegateEventRaiser(ref ADFParaCat adfParaCat)
        {
            ADFRuleMachine.Instance.GetADFBuffer(adfParaCat.RuleList.Select(o => o.Rule).ToList(), ADFBufferType.HEX_REPRESENT_FULL);
        }

        private void MemoryChangeDelegateEventRaiser(ref MDFParaCat mdfParaCat)
        {
            fsm.RefreshMemory(ref mdfParaCat);
        }

        private void UdiParaCat_MemoryChangeDelegateEvent(ref UDIParsingParaCat udiParaCat)
        {
            fsm.RefreshMemory(ref udiParaCat);
        }

        /// <summary>
        /// Writes the scanner's rule and setting objects back into their hex buffers: Synapse
        /// (135), ADF rules (392), DL parsing (646) and the scripting buffer (834): the UDI rules where
        /// the UDI configuration is not the default one, else the MDF rules.
        /// </summary>
        public void RefreshScannerHexBuffers(Scanner scanner)
        {
            try
            {
                if (scanner.RawParameterDictionary.ContainsKey("135"))
                {
                    string synapse = EncodeSynapseBuffer(scanner);
                    if (!string.IsNullOrEmpty(synapse))
                        scanner.RawParameterDictionary["135"].SetCurrentValue(synapse);
                }
                if (scanner.ADFParameterCat != null && scanner.RawParameterDictionary.ContainsKey("392"))
                    scanner.RawParameterDictionary["392"].SetCurrentValue(ADFRuleMachine.Instance.GetADFBuffer(scanner.ADFParameterCat.RuleList.Select(o => o.Rule).ToList(), ADFBufferType.HEX_REPRESENT_FULL));
                string dlpBuffer;
                if (scanner.DLParsingParameterCat != null && scanner.RawParameterDictionary.ContainsKey("646") && DLParsingCodec.DLPDomToDLPBuffer(scanner.DLParsingParameterCat, out dlpBuffer))
                    scanner.RawParameterDictionary["646"].SetCurrentValue(dlpBuffer);
                // The scripting buffer gets either the UDI rules or the MDF rules, never both.
                // This condition must stay the same as the one in SaveScannerConfiguration, which
                // decides whether 834 is written under "udi" or "multicode".
                if (scanner.UdiParameterCat != null && scanner.UdiParameterCat.IsSupported && !scanner.UdiParameterCat.IsDefault && scanner.RawParameterDictionary.ContainsKey("834"))
                    scanner.RawParameterDictionary["834"].SetCurrentValue(UDICodec.UdiDomToUdiBuffer(scanner.UdiParameterCat));
                else if (scanner.MDFParameterCat != null && scanner.RawParameterDictionary.ContainsKey("834"))
                    scanner.RawParameterDictionary["834"].SetCurrentValue(MDFCodec.MDFDomToMDFBuffer(scanner.MDFParameterCat));
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.RefreshScannerHexBuffers) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
            }
        }

        /// <summary>Reduces a scanner to its IMAGING parameter group.</summary>
        public void GetImageSettingsOnly(Scanner scanner)
        {
            // Without an IMAGING group the scanner is left untouched.
            if (!scanner.RawParameterGroups.ContainsKey("IMAGING"))
                return;
            RawParameterGroup imaging = scanner.RawParameterGroups["IMAGING"];
            scanner.RawParameterGroups = new Dictionary<string, RawParameterGroup> { { "IMAGING", imaging } };
            // A repeated ID within the group keeps its first parameter. The scanner's other groups
            // and parameters are dropped for good.
            scanner.RawParameterDictionary = imaging.Parameters.GroupBy(p => p.ID).ToDictionary(g => g.Key, g => g.First());
        }

        #endregion

        #region Background jobs and events

        /// <summary>
        /// Memory manager thread: once a minute, when the process holds more than 500 MB, asks
        /// the runtime to give back what is no longer used.
        /// </summary>
        private void memoryManager()
        {
            while (!isClosed)
            {
                // isClosed is checked only after each sleep, so the thread may run for up to a
                // minute after closing.
                System.Threading.Thread.Sleep(60000);
                if (System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64 > 500 * megaByte)
                {
                    GC.Collect();
                    // Waiting lets the finalizers that the collection queued run before the next
                    // check.
                    GC.WaitForPendingFinalizers();
                }
            }
        }

        private Dictionary<string, string> availableLanguages = new Dictionary<string, string>();

        private void webServiceManager_LanguageListAvailableEvent(object sender, LanguageListAvailableEventArgs a)
        {
            // A null list becomes an empty one, so readers never check for null.
            availableLanguages = a.LanguageList ?? new Dictionary<string, string>();
            logger.Info(GetFunctionName(GetType().Name, "LanguageListAvailableEvent") + availableLanguages.Count);
        }

        #endregion

        #region 2D barcode report dialog

        /// <summary>
        /// Prepares the 2D barcode configuration report and fills the print dialog: barcode
        /// types, sizes, barcodes per page, paper sizes, orientation and margins from the
        /// scanner's config options.
        /// </summary>
        public bool InitializePrintDialog(Scanner ScannerObj, ref NGPrint PrintObject, bool AddAsAttachment)
        {
            try
            {
                // The buffers are refreshed first so the report encodes the current rule objects.
                GetManager().RefreshScannerHexBuffers(ScannerObj);
                BarcodeReportObj.InitBarcodeReport();
                ResourceInfo resourceInfo = BarcodeReportObj.GetResourceInfo();
                resourceInfo.Hyperlink = GetManager()._AppResource.GetSettingNode("/appconfig/settings/reporter/hyperlink");
                resourceInfo.LogoBitmap = VendorInfo.GetImage("PrintLogo");
                BarcodeReportObj.SetResourceInfo(resourceInfo);

                PrintObject.ConfigName = ScannerObj.ConfigName;
                PrintObject.BarcodeTypeList = BarcodeReportObj.GetBarcodeTypes();
                Dictionary<string, object> milSizes = BarcodeReportObj.GetBarcodeFormats();
                PrintObject.MilSizeList = new List<string>();
                // The formats are keyed "0", "1" and so on up to Count-1. A missing key throws,
                // and the dialog then reports false.
                for (int i = 0; i < milSizes.Count; i++)
                    PrintObject.MilSizeList.Add(((milSizeInfo)milSizes[i.ToString()]).desc);
                PrintObject.MilSizeListIndex = 0;
                PrintObject.BarcodesPerPageList = BarcodeReportObj.GetBarcodesPerPageList().Values.ToList();
                PrintObject.PageSizeList = new List<string>();
                foreach (KeyValuePair<string, PaperType> item in BarcodeReportObj.GetPaperSizeList())
                    PrintObject.PageSizeList.Add(item.Value.PaperName);

                int orientation;
                // Only "1" means landscape; an empty or unparsable option gives portrait.
                int.TryParse(OptionValue(ScannerObj, "100105"), out orientation);
                PrintObject.Landscape = orientation == 1;
                double margin;
                // TryParse sets margin to 0 when it fails, so a bad option never carries the
                // previous margin over. Options hold hundredths: "50" becomes 0.5.
                double.TryParse(OptionValue(ScannerObj, "100103"), out margin); PrintObject.LeftMargin = margin / 100;
                double.TryParse(OptionValue(ScannerObj, "100104"), out margin); PrintObject.RightMargin = margin / 100;
                double.TryParse(OptionValue(ScannerObj, "100101"), out margin); PrintObject.TopMargin = margin / 100;
                double.TryParse(OptionValue(ScannerObj, "100102"), out margin); PrintObject.BottomMargin = margin / 100;
                byte paperSize;
                // A non-numeric value, or one outside 0–255, leaves index 0.
                byte.TryParse(OptionValue(ScannerObj, "100100"), out paperSize);
                PrintObject.PageSizeListIndex = paperSize;
                if (!AddAsAttachment)
                    PrintObject.BarcodeLayoutAllParameters = OptionValue(ScannerObj, "100304") == "0";

                SummaryReportInfo info = new SummaryReportInfo();
                info.ScannerName = ScannerObj.Family;
                info.ConfigFileName = ScannerObj.ConfigName;
                info.FileVersion = ScannerObj.ConfigFileVersion;
                info.FilePrintDate = DateTime.Now.ToString();
                // The format is a two-digit day, an abbreviated month name and a two-digit year.
                // The print date above uses the current culture's default format.
                info.FileModifyDate = ScannerObj.ConfigFileModifiedDate.ToString("dd-MMM-yy");
                info.PlugInName = ScannerObj.Plugin.FullName;
                info.Notes = ScannerObj.Notes;
                BarcodeReportObj.SetSummaryInfo(info);
                BarcodeReportObj.SetBarcodeInfo(ScannerObj, PrintObject.BarcodeTypeListIndex);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.InitializePrintDialog));
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.InitializePrintDialog) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }

        /// <summary>Copies the dialog choices onto the 2D barcode report and builds the preview document.</summary>
        public bool RefreshPrintDialog(Scanner ScannerObj, ref NGPrint PrintObject, bool AddAsAttachment)
        {
            try
            {
                // This is the reverse of the division in InitializePrintDialog, truncated to an
                // int: 0.505 becomes 50.
                BarcodeReportObj.LeftMargin = (int)(PrintObject.LeftMargin * 100);
                BarcodeReportObj.RightMargin = (int)(PrintObject.RightMargin * 100);
                BarcodeReportObj.TopMargin = (int)(PrintObject.TopMargin * 100);
                BarcodeReportObj.BottomMargin = (int)(PrintObject.BottomMargin * 100);
                BarcodeReportObj.PageOrientation = PrintObject.Landscape ? (int)PaperType.orientationType.Landscape : (int)PaperType.orientationType.Portrait;
                BarcodeReportObj.PaperSizeIndex = PrintObject.PageSizeListIndex;
                int perPage;
                // An index past the end of the list gives 0 barcodes per page.
                int.TryParse(PrintObject.BarcodesPerPageListIndex < PrintObject.BarcodesPerPageList.Count ? PrintObject.BarcodesPerPageList[PrintObject.BarcodesPerPageListIndex] : "0", out perPage);
                BarcodeReportObj.SetBarcodeLayout(PrintObject.BarcodeLayoutCaptions, PrintObject.BarcodeLayoutDefaultParameters, perPage, PrintObject.BarcodeLayoutResetToDefaults);
                BarcodeReportObj.SetMilSize(PrintObject.MilSizeListIndex);
                BarcodeReportObj.SetBarcodeInfo(ScannerObj, PrintObject.BarcodeTypeListIndex);
                // The preview is cleared first, so a failed generation leaves no stale document
                // behind.
                PrintObject.Document = null;
                PrintObject.Document = BarcodeReportObj.GenerateFixedDocumentReport(ScannerObj);
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.RefreshPrintDialog));
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.RefreshPrintDialog) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message);
                ReporterUtil.LogError(ex.ToString(), ex);
                return false;
            }
            return true;
        }

        private static string OptionValue(Scanner scanner, string id)
        {
            return scanner.ConfigOptionsDictionary.ContainsKey(id) ? scanner.ConfigOptionsDictionary[id].CurrentValue.Value : string.Empty;
        }

        #endregion
    }
}
