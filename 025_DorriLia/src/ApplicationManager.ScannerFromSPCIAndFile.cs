using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;
using NLog;
using NLog.Config;
using NLog.Targets;
using DorriLia.Properties;
using NGScannerCommunication;
using MeltaLor;
using NGStatistics;
using NGSFDManager;
using NGSynapseCodec;
using System.Diagnostics;
using System.Windows.Forms;

namespace DorriLia
{
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        #region Members

        /// <summary>
        /// Method to Get the Scanner from Onboard or File.
        /// </summary>
        public Scanner GetScanner(SPCIScanner ConnectedScanner)
        {
            //Check if PluginVersion null, then Scanner was not found completely is database.
            if (ConnectedScanner.PlugIn == null)
                return new Scanner { State = GlobalEnumerations.ScannerObjectStates.ScannerNotSupported };

            // Builds the base Scanner with its parameter definitions for the device's plug-in; any
            // state other than Ok is handed straight back, before the device configuration is
            // read.
            Scanner scanner = GetScanner(ConnectedScanner.PlugIn, null);
            if (scanner.State != GlobalEnumerations.ScannerObjectStates.Ok)
                return scanner;

            try
            {
                // Receives the configuration text from the device; this text is parsed below and
                // is also searched again later for the Synapse attribute.
                string configContent = string.Empty;

                // The returned status decides the scanner state in the switch below, and
                // configContent is used only when the status is OK.
                SPCIStatus cfgStatus = spciControl.GetConfiguration(ConnectedScanner, true, out configContent);

                // Maps the SPCI status to a scanner state: the three incompatible-config statuses
                // become NotAScannerConfigFile, ConfigNotSupported becomes ScannerNotSupported, OK
                // keeps the Ok state from the plug-in, and every other value becomes DeviceError.
                switch (cfgStatus)
                {
                    case SPCIStatus.IncompatibleConfigFromWPCIL:
                    case SPCIStatus.IncompatibleConfigFromSPCI:                        
                    case SPCIStatus.IncompatibleConfig:
                        scanner.State = GlobalEnumerations.ScannerObjectStates.NotAScannerConfigFile;
                        break;
                    case SPCIStatus.ConfigNotSupported:
                        scanner.State = GlobalEnumerations.ScannerObjectStates.ScannerNotSupported;
                        break;
                    case SPCIStatus.ErrorReadingConfig:
                    case SPCIStatus.DataTooLong:
                    case SPCIStatus.CRCError:
                    case SPCIStatus.RunTimeError:
                    case SPCIStatus.PacketTimeout:
                    case SPCIStatus.BadPacket:
                    case SPCIStatus.UnknownError:
                    // The named error statuses share the default branch, so any status not listed
                    // elsewhere, including values added to SPCIStatus later, is also reported as
                    // DeviceError.
                    default:
                        scanner.State = GlobalEnumerations.ScannerObjectStates.DeviceError;
                        break;
                    case SPCIStatus.OK:
                        break;
                }

                // Parsing into the scanner's parameters happens only after an OK read, so a failed
                // read never overwrites defaults with partial text.
                if (scanner.State != GlobalEnumerations.ScannerObjectStates.Ok)
                    return scanner;
                else
                    readAttribList(scanner, configContent, false);

                // A configuration read from a device has no file to name it, so it gets the fixed
                // untitled name from the resources.
                scanner.ConfigName = DorriLiaRes.UntitledRs232;

                #region ADF
                // ADF processing runs when either parameter id 392 or 235 is defined for this
                // scanner; its catch sets ADF_DeviceError but does not return, so the DL parsing,
                // FlexiScript, PLI and Synapse steps still run.
                if (scanner.RawParameterDictionary.ContainsKey("392") || scanner.RawParameterDictionary.ContainsKey("235"))
                {
                    
                    try
                    {
                        // The scanner object is added to the log text through string
                        // concatenation, so what is logged is its string form.
                        logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + scanner);
                        processADF(scanner);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception +
                                    DorriLiaRes.Colon + GlobalEnumerations.ScannerObjectStates.ADF_DeviceError.ToString());
                        scanner.State = GlobalEnumerations.ScannerObjectStates.ADF_DeviceError;
                    }
                }
                #endregion

                //DataLogicParsingRules
                #region DLParsing
                if (scanner.RawParameterDictionary.ContainsKey("646"))
                {
                    // DL parsing runs only when parameter 646 exists; a failure here is recorded
                    // with the same ADF_DeviceError state that the ADF step uses, and processing
                    // continues.
                    try
                    {
                        logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + scanner);
                        processDLP(scanner);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception +
                                   DorriLiaRes.Colon + GlobalEnumerations.ScannerObjectStates.ADF_DeviceError.ToString());
                        scanner.State = GlobalEnumerations.ScannerObjectStates.ADF_DeviceError;
                    }
                }
                #endregion

                #region FlexiScript

                // FlexiScript handling runs only when parameter 834 exists; any exception inside
                // it sets FlexiScriptsError and processing moves on to PLI and Synapse decoding.
                if (scanner.RawParameterDictionary.ContainsKey("834"))
                {
                    try
                    {
                        // Set before Process is called, so the flag is already in place while the
                        // FlexiScript manager works on this scanner.
                        scanner.IsCofigRetrivedFromScanner = true;
                        GetManager().FlexiScriptManagerInstance.Process(scanner);

                        // When the manager reports that the FlexiScript buffer changed, each MDF
                        // or UDI category that found rules in its hex buffer is marked as holding
                        // undecodable rules and its setting is switched to the matching
                        // Undecodable value.
                        if (GetManager().FlexiScriptManagerInstance.IsFlexiScriptBufferChanged(scanner))
                        {
                            if (scanner.MDFParameterCat != null && scanner.MDFParameterCat.IsRulesPresentInHexBuffer)
                            {
                                scanner.MDFParameterCat.UndecodableRulesPresent = true;
                                scanner.MDFParameterCat.MDFSetting = GlobalEnumerations.DataFormattingSettings.MDFUndecodable;
                            }

                            if (scanner.UdiParameterCat != null && scanner.UdiParameterCat.IsRulesPresentInHexBuffer)
                            {
                                scanner.UdiParameterCat.UndecodableRulesPresent = true;
                                scanner.UdiParameterCat.UDISetting = GlobalEnumerations.DataFormattingSettings.UDIUndecodable;
                            }
                        }

                        // The SYMBOLOGIES group counts one extra variation only when all of these
                        // hold: an MDF category exists, it has rules in its hex buffer, a
                        // preferred symbol is set and that symbol is not the default.
                        if (scanner.MDFParameterCat != null)
                        {
                            if (scanner.MDFParameterCat.IsRulesPresentInHexBuffer)
                            {
                                if (scanner.MDFParameterCat.PreferredSymbol != null)
                                {
                                    if (!scanner.MDFParameterCat.IsPSDefault())
                                    {
                                        if (scanner.RawParameterGroups.ContainsKey("SYMBOLOGIES"))
                                        {
                                            RawParameterGroup rpgroup = scanner.RawParameterGroups["SYMBOLOGIES"];
                                            if (rpgroup != null)
                                            {
                                                // Adds exactly one to the group's count, for example
                                                // 3 becomes 4, and ChangedByPS records that the
                                                // preferred symbol caused the change.
                                                rpgroup.VariationFromDefault++;
                                                rpgroup.ChangedByPS = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner));

                    }
                    catch (Exception ex)
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception +
                                    DorriLiaRes.Colon + GlobalEnumerations.ScannerObjectStates.FlexiScriptsError.ToString());
                        scanner.State = GlobalEnumerations.ScannerObjectStates.FlexiScriptsError;
                    }
                }
                #endregion

                #region // Process PLI xml //
               
                    // PLI decoding here has no catch of its own, so an exception goes to the outer
                    // handlers: a BufferDecodingFailedException yields DecodeBufferError and
                    // anything else yields ScannerNotSupported.
                    if (scanner.IsPLISupported)
                    {
                        ProgrammableLabelCodec.PLIBufferToPLIDom(ref scanner);
                        ProgrammableLabelCodec.UpdatePLVariationFromDefault(ref scanner);
                    }
                #endregion

                // When 135 is a known parameter, the Synapse buffer is decoded from the value
                // already stored in the scanner, signalled by the empty string argument; otherwise
                // attribute 135 is looked up in the raw device text and decoded only if a
                // non-empty value is found.
                if (scanner.RawParameterDictionary.ContainsKey("135"))
                {                 
                    DecodeSynapseBuffer(scanner, string.Empty);
                }
                else
                {
                    string synapseBufferHexString = getAttributeValue(configContent, "135");
                    if (synapseBufferHexString != string.Empty)
                    {                     
                        DecodeSynapseBuffer(scanner, synapseBufferHexString);
                    }
                }

                // Cleared just before the successful return, so a scanner handed back by this path
                // starts with no pending cable setting change.
                scanner.IsCableSettingChanged = false;
                return scanner;
            }
            catch (BufferDecodingFailedException decodeException)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception +
                                   DorriLiaRes.Colon + decodeException.Message);

                return new Scanner { State = GlobalEnumerations.ScannerObjectStates.DecodeBufferError };
            }
            catch (Exception ex)
            {
                // Any other exception is reported to the caller as ScannerNotSupported, with the
                // message only in the log.
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception +
                                   DorriLiaRes.Colon + ex.Message);

                return new Scanner { State = GlobalEnumerations.ScannerObjectStates.ScannerNotSupported };
            }
            finally
            {
                //Release scanner after getting everything from Onboard
                try
                {
                    // The finally block runs after every exit from the try, both returns and
                    // exceptions, so the device is released once its configuration has been read
                    // or reading has failed.
                    logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + ConnectedScanner);
                    SPCIControl.ReleaseScanner(ConnectedScanner);
                }
                catch (Exception ex)
                {
                    // Release errors are logged and traced but not rethrown, so they never replace
                    // the scanner the try or catch already chose to return.
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception +
                                DorriLiaRes.Colon + ex.Message);
                    Trace.WriteLine("123Scan: " + ex);
                }
            }
        }

        /// <summary>
        /// Shortcut that updates the recent file list and skips the version compatibility check.
        /// </summary>
        public Scanner GetScanner(string filePath)
        {
            return GetScanner(filePath, true);
        }
        
        /// <summary>
        /// Shortcut that keeps the caller's recent-list choice and skips the version compatibility
        /// check.
        /// </summary>
        public Scanner GetScanner(string filePath, bool updateRecentFilelist)
        {
            return GetScanner(filePath, updateRecentFilelist, false);
        }

        /// <summary>
        /// Checks run in a fixed order (existence, extension, file validity, optional version
        /// check) and each failure returns an empty Scanner("", "", "") that keeps the path in
        /// ConfigFileName and carries the reason in State.
        /// </summary>
        public Scanner GetScanner(string filePath, bool updateRecentFilelist, bool validateConfigVersion)
        {
            if (File.Exists(filePath) == false)
            {
                return new Scanner("", "", "") { ConfigFileName = filePath, State = GlobalEnumerations.ScannerObjectStates.FileNotFound };
            }
            else
            {
                string ext = Path.GetExtension(filePath);
                // A path whose file name has no extension gives an empty string, not null, so it
                // goes on and is validated as an ordinary configuration file.
                if (ext == null)
                {
                    return new Scanner("", "", "") { ConfigFileName = filePath, State = GlobalEnumerations.ScannerObjectStates.NotAScannerConfigFile };
                }

                // The extension is upper-cased before comparing, so ".stgcfg" and ".StgCfg" are
                // both taken as SFD configurations.
                bool isStgConfig = (ext.ToUpper() == ".STGCFG");

                // The two formats are validated against different file types: SFD files as
                // ConfigurationFile, all others as Configuration.
                if (IsValidFile(filePath, isStgConfig ? GlobalEnumerations.FileTypes.ConfigurationFile : GlobalEnumerations.FileTypes.Configuration) == GlobalEnumerations.IOReturnCodes.Valid)
                {
                    if (validateConfigVersion == true)
                    {
                        // Only the IncompatibleConfigVersion return code stops loading; every
                        // other code from the compatibility check lets the file be read.
                        if (GetManager().CheckConfigurationCompatibility(filePath) == GlobalEnumerations.IOReturnCodes.IncompatibleConfigVersion)
                        {
                            return new Scanner("", "", "") { ConfigFileName = filePath, State = GlobalEnumerations.ScannerObjectStates.ConfigVersionIncompatibleWithApplication };
                        }
                    }

                    // Non-SFD files go to the XML reader below; SFD files go to the SFD
                    // configuration reader.
                    if (!isStgConfig)
                        return GetScannerFromConfigurationFile(filePath, updateRecentFilelist);

                    return GetScannerFromSFDConfig(filePath, updateRecentFilelist);
                }
                else
                {
                    return new Scanner("", "", "") { ConfigFileName = filePath, State = GlobalEnumerations.ScannerObjectStates.NotAScannerConfigFile };
                }
            }

            
        }        

        /// <summary>
        /// Collects plug-in, firmware and multicode details from a configuration file; returns null
        /// when the file does not exist, an empty dictionary when the file is not a valid
        /// configuration, and a possibly partial dictionary when reading fails part way through.
        /// </summary>
        public Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> GetIncompatibleMDFData(string FilePath)
        {
            Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> IncompatibleMDFInfo = new Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string>();
            try
            {
                if (File.Exists(FilePath) == false)
                {
                    return null;
                }

                if (IsValidFile(FilePath, GlobalEnumerations.FileTypes.Configuration) == GlobalEnumerations.IOReturnCodes.Valid)
                {
                    // With XmlResolver set to null, Load does not fetch external resources such as
                    // DTDs referenced by the file.
                    XmlDocument xmlconfigfile = new XmlDocument { XmlResolver = null };
                    xmlconfigfile.Load(FilePath);

                    XmlElement root = xmlconfigfile.DocumentElement;

                    // SelectSingleNode returns null for a missing element, so a file without
                    // metadata/plug-in or metadata/firmware throws here; the catch then returns
                    // whatever entries were added before the failure.
                    IncompatibleMDFInfo.Add(GlobalEnumerations.IncompatibleMDFInfo.PluginName, root.SelectSingleNode("metadata/plug-in").InnerText);
                    IncompatibleMDFInfo.Add(GlobalEnumerations.IncompatibleMDFInfo.Firmware, root.SelectSingleNode("metadata/firmware").InnerText);

                    XmlNode nodemulticode = root.SelectSingleNode("multicode");
                    if (nodemulticode != null)
                    {
                        if (nodemulticode.Attributes != null)
                        {
                            // Multicode entries are added only when a multicode element exists;
                            // each of the version, engine and code attributes must be present,
                            // otherwise the exception ends collection with the earlier keys kept.
                            IncompatibleMDFInfo.Add(GlobalEnumerations.IncompatibleMDFInfo.MulticodeVersion, nodemulticode.Attributes["version"].Value);
                            IncompatibleMDFInfo.Add(GlobalEnumerations.IncompatibleMDFInfo.MulticondeEngine, nodemulticode.Attributes["engine"].Value);
                            IncompatibleMDFInfo.Add(GlobalEnumerations.IncompatibleMDFInfo.MulticodeCode, nodemulticode.Attributes["code"].Value);
                        }
                    }
                }
                logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetIncompatibleMDFData) + IncompatibleMDFInfo);
                return IncompatibleMDFInfo;
            }
            catch (Exception)
            {
                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetIncompatibleMDFData) + DorriLiaRes.Exception +
                             DorriLiaRes.Colon + IncompatibleMDFInfo);

                return IncompatibleMDFInfo;

            }
        }
        /// <summary>
        /// Reads an XML configuration file into a Scanner built from the plug-in named in its
        /// metadata, then applies attribute values, decodes the buffers and restores names from the
        /// file; plug-in problems return early with a state and a model, and required metadata that
        /// is missing leads to the NotAScannerConfigFile result in the catch.
        /// </summary>
        private Scanner GetScannerFromConfigurationFile(string filePath, Boolean updateRecentFilelist)
        {
            try
            {
                XmlDocument xmlconfigfile = new XmlDocument { XmlResolver = null };
                xmlconfigfile.Load(filePath);

                XmlElement root = xmlconfigfile.DocumentElement;
                ScannerPlugInVersion plugVersion;

                // GetPlugin supplies both the plug-in state and its version object; the version
                // object decides the early returns below and the state decides whether a full
                // scanner is built.
                GlobalEnumerations.PluginStates pluginState = GetPlugin(root.SelectSingleNode("metadata/plug-in").InnerText, out plugVersion);

                string pluginName = root.SelectSingleNode("metadata/plug-in").InnerText;
                // The family is the text before the first hyphen, for example "ABC-123" gives
                // "ABC"; a name with no hyphen makes IndexOf return -1, Substring throws, and the
                // outer catch returns NotAScannerConfigFile.
                string scannerFamily = pluginName.Substring(0, pluginName.IndexOf('-'));

                // An unknown plug-in returns a Scanner that carries only a model and
                // PluginNotAvailable, so the caller can still name the device.
                if (plugVersion == null)
                {
                    Scanner Pluginscanner = new Scanner();

                    // The first model that starts with the family wins; with models "XY10" and
                    // "ABC20" and family "ABC", the model is "ABC20".
                    foreach (XmlElement model in root.SelectNodes("metadata/models/model"))
                    {
                        if (model.InnerText.StartsWith(scannerFamily))
                        {
                            Pluginscanner.Model = model.InnerText;
                            break;
                        }
                    }
                    // When no model matches the family, the first model element is used; a file
                    // with no model elements throws here and ends up as NotAScannerConfigFile.
                    if (Pluginscanner.Model == null)
                    {
                        Pluginscanner.Model = root.SelectSingleNode("metadata/models/model").InnerText;
                    }

                    Pluginscanner.State = GlobalEnumerations.ScannerObjectStates.PluginNotAvailable;

                    return Pluginscanner;
                }
                else if (plugVersion.IsAvailable == false)
                {
                    Scanner Pluginscanner = new Scanner();

                    if (pluginState == GlobalEnumerations.PluginStates.PluginDeactivated)
                    {
                        foreach (XmlElement model in root.SelectNodes("metadata/models/model"))
                        {
                            if (model.InnerText.StartsWith(scannerFamily))
                            {
                                Pluginscanner.Model = model.InnerText;
                                break;
                            }
                        }
                        if (Pluginscanner.Model == null)
                        {
                            Pluginscanner.Model = root.SelectSingleNode("metadata/models/model").InnerText;
                        }

                        Pluginscanner.State = GlobalEnumerations.ScannerObjectStates.PluginDeactivated;
                        return Pluginscanner;
                    }

                    foreach (XmlElement model in root.SelectNodes("metadata/models/model"))
                    {
                        if (model.InnerText.StartsWith(scannerFamily))
                        {
                            Pluginscanner.Model = model.InnerText;
                            break;
                        }
                    }
                    if (Pluginscanner.Model == null)
                    {
                        Pluginscanner.Model = root.SelectSingleNode("metadata/models/model").InnerText;
                    }

                    Pluginscanner.State = GlobalEnumerations.ScannerObjectStates.PluginNotAvailable;
                    return Pluginscanner;
                }

                Scanner scanner;
                // A full scanner is built only for Activated or NewEntry plug-ins, and the plug-in
                // state is recorded on it.
                if (pluginState == GlobalEnumerations.PluginStates.Activated || pluginState == GlobalEnumerations.PluginStates.NewEntry)
                {
                    scanner = GetScanner(plugVersion, null);
                    scanner.PluginState = pluginState;
                }
                else if (pluginState == GlobalEnumerations.PluginStates.PluginDeactivated)
                    return new Scanner { State = GlobalEnumerations.ScannerObjectStates.PluginDeactivated };
                else
                    return new Scanner { State = GlobalEnumerations.ScannerObjectStates.PluginNotAvailable };

                // Config name, version and notes must all exist in the metadata; a missing element
                // throws and the file is reported as NotAScannerConfigFile.
                scanner.ConfigName = root.SelectSingleNode("metadata/config-name").InnerText;
                scanner.ConfigFileVersion = root.SelectSingleNode("metadata/config-version").InnerText;
                scanner.Notes = root.SelectSingleNode("metadata/config-notes").InnerText;

                foreach (XmlElement model in root.SelectNodes("metadata/models/model"))
                {
                    if (model.InnerText.StartsWith(scannerFamily))
                    {
                        scanner.Model = model.InnerText;
                        break;
                    }
                }
                if (scanner.Model == null)
                {
                    scanner.Model = root.SelectSingleNode("metadata/models/model").InnerText;
                }
                scanner.ConfigFileName = filePath;

                try
                {
                    // A failure to read the file time is logged and the date is set to
                    // DateTime.MinValue so loading carries on.
                    scanner.ConfigFileModifiedDate = new FileInfo(filePath).LastWriteTime;
                    logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.ConfigFile_ModifiedDate + scanner.ConfigFileModifiedDate.ToString());
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + ex.Message);
                    scanner.ConfigFileModifiedDate = DateTime.MinValue;
                }

                scanner.ConfigFileVersion = root.SelectSingleNode("metadata/config-version").InnerText;


                #region ExtractBasicAttributeList
                // Each attrib_list child must have id and value elements; only ids that the
                // plug-in defines are applied and the rest are ignored.
                foreach (XmlNode xmlNode in root.SelectNodes("attrib_list/*"))
                {
                    if (scanner.RawParameterDictionary.ContainsKey(xmlNode.SelectSingleNode("id").InnerText))
                    {
                        // Flag parameters (value type "F") store "1" when the text is "true" in
                        // any letter case and "0" for anything else, so "TRUE" gives "1" and "yes"
                        // gives "0".
                        if (scanner.RawParameterDictionary[xmlNode.SelectSingleNode("id").InnerText].ValueType == "F")
                            scanner.RawParameterDictionary[xmlNode.SelectSingleNode("id").InnerText].SetCurrentValue(xmlNode.SelectSingleNode("value").InnerText.ToLower() == "true" ? "1" : "0");
                        else
                        {
                            scanner.RawParameterDictionary[xmlNode.SelectSingleNode("id").InnerText].SetCurrentValue(xmlNode.SelectSingleNode("value").InnerText);

                            // SS-2989-update the CurrentIndex using hexvalue
                            if (xmlNode.SelectSingleNode("id").InnerText == "1755")
                            {
                                // For id 1755 the raw hex text is passed on as well as stored.
                                string hexString = xmlNode.SelectSingleNode("value").InnerText;
                                SetSDISelectedCodes(scanner, hexString);
                            }
                        }
                    }
                }
                #endregion

                #region Extract_Attrib_List
                // The display-adf-buffer element sets parameter 392 before the extended list is
                // read, so an entry for 392 in extended_attrib_list would overwrite it.
                if (root.SelectSingleNode("display-adf-buffer") != null)
                {
                    if (scanner.RawParameterDictionary.ContainsKey("392"))
                    {
                        scanner.RawParameterDictionary["392"].SetCurrentValue(root.SelectSingleNode("display-adf-buffer").InnerText);
                    }
                }

                // Extended attributes follow the same rules as the basic list: unknown ids are
                // ignored and flag values become "1" or "0".
                foreach (XmlNode xmlNode in root.SelectNodes("extended_attrib_list/*"))
                {
                    if (scanner.RawParameterDictionary.ContainsKey(xmlNode.SelectSingleNode("id").InnerText))
                    {
                        if (scanner.RawParameterDictionary[xmlNode.SelectSingleNode("id").InnerText].ValueType == "F")
                            scanner.RawParameterDictionary[xmlNode.SelectSingleNode("id").InnerText].SetCurrentValue(xmlNode.SelectSingleNode("value").InnerText.ToLower() == "true" ? "1" : "0");
                        else
                            scanner.RawParameterDictionary[xmlNode.SelectSingleNode("id").InnerText].SetCurrentValue(xmlNode.SelectSingleNode("value").InnerText);
                    }
                }
                #endregion

                // Here the Synapse buffer is decoded only from the stored value of 135, before ADF
                // processing; a decoding exception is not caught locally and makes the method
                // return DecodeBufferError.
                if (scanner.RawParameterDictionary.ContainsKey("135"))
                {
                    DecodeSynapseBuffer(scanner, string.Empty);
                }


                // ADF processing and rule naming share one try; a failure is logged and traced,
                // the scanner state is left unchanged and loading continues.
                try
                {
                    if (scanner.RawParameterDictionary.ContainsKey("392") || scanner.RawParameterDictionary.ContainsKey("235"))
                    {
                        processADF(scanner);

                        if (scanner.RawParameterDictionary.ContainsKey("392"))
                        {
                            // Rule names and notes are matched to rules by position, so the order
                            // of this list must match the order of the rule-names and notes
                            // elements in the file.
                            List<IAdfRule> adfRuleList = scanner.ADFParameterCat.RuleList.Select(d => d.Rule).ToList();

                            // SS-3187-reading from xml file
                            XmlNodeList adfruleNnameNodeList = root.SelectNodes("rule-names/*");
                            XmlNodeList adfNotesNodeList = root.SelectNodes("notes/*");

                            // The i-th rule-names child names the i-th rule and the i-th notes
                            // child gives its notes; rules past the end of rule-names become
                            // Untitled with empty notes.
                            int ruleListNameIndex = 0;
                            foreach (IAdfRule adfRule in adfRuleList)
                            {
                                if (ruleListNameIndex < adfruleNnameNodeList.Count)
                                {
                                    adfRule.Name = adfruleNnameNodeList[ruleListNameIndex].InnerText;
                                    // If notes has fewer children than rule-names, the indexer
                                    // returns null, the exception ends the ADF naming for the
                                    // remaining rules and the catch logs it.
                                    adfRule.Notes = adfNotesNodeList[ruleListNameIndex].InnerText;
                                    ruleListNameIndex++;
                                }
                                else
                                {
                                    adfRule.Name = DorriLiaRes.Untitled;
                                    adfRule.Notes = string.Empty;
                                }
                                // SS-3187-reading from xml file

                                XmlNodeList nodeListRuleSetDetails = root.SelectNodes(DorriLiaRes.RuleSetsTag + "/*");
                                // Every criteria item under every criteria key is checked against
                                // every rule-set element, so the work grows with rules times items
                                // times rule-set elements.
                                foreach (int keyCriteria in adfRule.AdfCriteriaCollection.Keys)
                                {
                                    foreach (object criteriaItem in adfRule.AdfCriteriaCollection[keyCriteria])
                                    {
                                        for (int index = 0; index < nodeListRuleSetDetails.Count; index++)
                                        {
                                            // Each rule-set element must carry all four
                                            // attributes; a missing one throws and ends ADF naming
                                            // through the surrounding catch.
                                            string xmlRuleValue = nodeListRuleSetDetails[index].Attributes[DorriLiaRes.RuleNameAttribute].Value;
                                            string xmlRuleSetCriteria = nodeListRuleSetDetails[index].Attributes[DorriLiaRes.CriteriaKeyAttribute].Value;
                                            string xmlRuleSetHexValue = nodeListRuleSetDetails[index].Attributes[DorriLiaRes.RuleSetAttribute].Value;
                                            string xmlRuleSetCustomName = nodeListRuleSetDetails[index].Attributes[DorriLiaRes.RuleSetCustomNameAttribute].Value;
                                           
                                            // A rule-set element applies only when its rule name
                                            // equals this rule's name, its criteria key equals the
                                            // key as text, and its value is not the "-1" marker.
                                            if (xmlRuleValue == adfRule.Name && xmlRuleSetCriteria == keyCriteria.ToString() && xmlRuleSetHexValue != "-1")
                                            {
                                                foreach (object criteriaItems in (criteriaItem as List<object>))
                                                {
                                                    // ADFBarcode entries are skipped; every other entry
                                                    // is treated as an AdfCriteriaItem.
                                                    if (!(criteriaItems is ADFBarcode))
                                                    {
                                                        AdfCriteriaItem aci = criteriaItems as AdfCriteriaItem;
                                                        // The first group 700 item with no custom name whose
                                                        // title is "ADF Rule Set " plus the element's value
                                                        // receives the custom name; a value of "3" matches
                                                        // the title "ADF Rule Set 3".
                                                        if ((aci.GroupId == "700") && (aci.CustomRuleSetName == string.Empty) && (aci.Title == "ADF Rule Set " + xmlRuleSetHexValue))
                                                        {
                                                            aci.CustomRuleSetName = xmlRuleSetCustomName;
                                                            // Setting the value to "-1" in the loaded document
                                                            // marks the element as used, so it cannot name a
                                                            // second item later; break leaves only the loop over
                                                            // this list.
                                                            nodeListRuleSetDetails[index].Attributes[DorriLiaRes.RuleSetAttribute].Value = "-1";
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.ProcessADFMethodDoesADFPlusPrefixSuffixProcessing);

                }
                catch (Exception x)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.Exception +
                                    DorriLiaRes.Colon + x.Message);
                    Trace.WriteLine("123Scan: " + x);
                }


                #region // Reading DL Parameter Rule Name from xml file //

                // DL parsing and rule naming have their own try, so a failure here does not stop
                // the multicode, UDI or PLI steps.
                try
                {
                    if (scanner.RawParameterDictionary.ContainsKey("646"))
                    {
                        processDLP(scanner);

                        XmlNodeList dlruleNameNodeList = root.SelectNodes("dlp-rule-names/*");
                        int ruleListNameIndex = 0;

                        // DL rules take names by position from dlp-rule-names; rules past the end
                        // of that list become Untitled.
                        foreach (DLParsingRule dlRule in scanner.DLParsingParameterCat.Rules)
                        {
                            if (ruleListNameIndex < dlruleNameNodeList.Count)
                            {
                                dlRule.RuleName = dlruleNameNodeList[ruleListNameIndex].InnerText;
                                ruleListNameIndex++;
                            }
                            else
                            {
                                dlRule.RuleName = DorriLiaRes.Untitled;
                            }
                        }
                    }

                    logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile));
                }
                catch (Exception x)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.Exception +
                                    DorriLiaRes.Colon + x.Message);
                    Trace.WriteLine("123Scan: " + x);
                }

                #endregion // Reading DL Parameter Rule Name from xml file //

                // Multicode and UDI data are read from the file only when parameter 834 exists;
                // any failure is logged and loading continues.
                try
                {
                    if (scanner.RawParameterDictionary.ContainsKey("834"))
                    {
                        // When MDF is supported and a multicode element exists, it is extracted,
                        // and the FlexiScript manager runs again only if extraction left
                        // undecodable rules.
                        if (scanner.IsMDFSupported)
                        {
                        XmlNode multicode = root.SelectSingleNode("multicode");
                        if (multicode != null)
                        {
                            ExtractMulticodeFromFile(multicode, ref scanner);

                            if ((scanner.MDFParameterCat != null) && (scanner.MDFParameterCat.UndecodableRulesPresent))
                                GetManager().FlexiScriptManagerInstance.Process(scanner);
                            }
                        }

                        // When UDI is supported and a udi element exists, it is extracted, and
                        // FlexiScript processing runs again if undecodable rules or undecodable
                        // digital link rules are present.
                        if (scanner.IsUDISupported)
                        {
                        XmlNode udi = root.SelectSingleNode("udi");
                        if (udi != null)
                        {
                            ExtractUdiFromFile(udi, ref scanner);
                            if ((scanner.UdiParameterCat != null) && (scanner.UdiParameterCat.UndecodableRulesPresent || scanner.UdiParameterCat.UndecodableDigitalLinkRulesPresent))
                                GetManager().FlexiScriptManagerInstance.Process(scanner);
                        }
                    }
                    }
                    logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile));
                }
                catch (Exception x)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.Exception +
                                    DorriLiaRes.Colon + x.Message);
                    Trace.WriteLine("123Scan: " + x);
                }

                // Process PLI xml
                try
                {
                    // Unlike the device path, PLI decoding here has its own catch, so a PLI
                    // failure is logged and the scanner is still returned.
                    if (scanner.IsPLISupported)
                    {
                        ProgrammableLabelCodec.PLIBufferToPLIDom(ref scanner);
                        ProgrammableLabelCodec.UpdatePLVariationFromDefault(ref scanner);
                    }
                    logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile));
                }
                catch (Exception x)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.Exception +
                                    DorriLiaRes.Colon + x.Message);
                    Trace.WriteLine("123Scan: " + x);
                }

                // Config options are read from an absolute path under the scannerconfig root
                // element; each child must have an id attribute, and known ids take the child's
                // inner XML as their value.
                if (root.SelectSingleNode("/scannerconfig/metadata/config-options") != null)
                {
                    foreach (XmlNode xmlNode in root.SelectNodes("/scannerconfig/metadata/config-options/child::*"))
                    {
                        if (scanner.ConfigOptionsDictionary.ContainsKey(xmlNode.Attributes["id"].Value))
                        {
                            scanner.ConfigOptionsDictionary[xmlNode.Attributes["id"].Value].SetCurrentValue(xmlNode.InnerXml);
                        }
                        // SS-2362-Bluetooth configuration is now a drop-down 
                        else if (xmlNode.Attributes["id"].Value == "100305" && scanner.ConfigOptionsDictionary.ContainsKey("100306"))
                        {
                            // An id 100305 entry is mapped onto option 100306 only when 100305 is
                            // not itself a known option: "0" gives "0", any other value gives "1"
                            // for a Bluetooth scanner and "2" otherwise.
                            if (xmlNode.InnerXml == "0")
                            {
                                scanner.ConfigOptionsDictionary["100306"].SetCurrentValue("0");
                            }
                            else if (scanner.IsBluetoothScanner)
                            {
                                scanner.ConfigOptionsDictionary["100306"].SetCurrentValue("1");
                            }
                            else
                            {
                                scanner.ConfigOptionsDictionary["100306"].SetCurrentValue("2");
                            }
                        }
                    }
                }

                if (updateRecentFilelist)
                {
                    #region Update Recent file List

                    // The recent-list entry uses the file's last access time; failures are logged
                    // only and do not affect the returned scanner.
                    try
                    {
                        // Update the RecentFileList
                        Resources.UpdateRecentFileList(new FileItem(GlobalEnumerations.FileTypes.Configuration, scanner.ConfigName,
                            scanner.ConfigFileVersion, filePath, scanner.Family, File.GetLastAccessTime(filePath)));

                        logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.Update_RecentFileList);

                    }
                    catch (Exception x)
                    {
                        logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.Exception +
                                        DorriLiaRes.Colon + x.Message);
                    }
                    #endregion
                }
                // Cleared on successful loading, so a scanner read from a file starts with no
                // pending cable setting change.
                scanner.IsCableSettingChanged = false;
                return scanner;
            }
            catch (BufferDecodingFailedException decodeException)
            {
                 // A decoding failure returns a bare Scanner holding only DecodeBufferError;
                 // unlike the general catch, ConfigFileName is not set.
                 Scanner Cnfgscanner = new Scanner();
                 Cnfgscanner.State = GlobalEnumerations.ScannerObjectStates.DecodeBufferError;
                 logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.Exception +
                               DorriLiaRes.Colon + decodeException.Message + Cnfgscanner);

                 return Cnfgscanner;
            }
            catch (Exception ex)
            {
                // Every other exception, such as a load error, a missing required element or a
                // plug-in name without a hyphen, makes the file count as NotAScannerConfigFile,
                // with its path kept in ConfigFileName.
                Scanner Cnfgscanner = new Scanner("", "", "");

                Cnfgscanner.ConfigFileName = filePath;
                Cnfgscanner.State = GlobalEnumerations.ScannerObjectStates.NotAScannerConfigFile;

                logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScannerFromConfigurationFile) + DorriLiaRes.Exception +
                               DorriLiaRes.Colon + ex.Message + Cnfgscanner);

                return Cnfgscanner;
            }
        }
        
        #endregion
    }
}
