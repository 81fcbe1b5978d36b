/*
 * Turns a plugin-supplied scanner object into a fully configured one. GetScanner first reads the
 * scanner's capability categories to override default versions, buffer sizes and flags for ADF,
 * DLP, MDF and UDI. It then uses which raw parameters exist, and their values, to decide which
 * parameter categories to build and attach. Capability parsing must run first because it fills the
 * local versions, buffer sizes and barcode list that the later steps consume.
 * SetSDISupportedCodeList and GetDecimalID build the decode image type list, and GetMDFRuleSets
 * builds one MDF rule set per rule-set parameter found. Any exception inside GetScanner's try
 * block becomes a returned scanner in the Error state rather than being propagated.
 */
using System.ServiceProcess;
using NGMDFCodec;
using NGUDIParsingCodec;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using NLog;
using System.Windows.Forms;
#region USING

using MeltaLor;
using NGSFDManager;
using PelveMex;
using NGStatistics;
using BelveDex;
using NGPRGDefMachine;
using NGReportGen;
using NGWebServiceManager;
using NGScannerCommunication;
using RentaNex;
using NGVendor;
using DorriLia.Properties;
using Attribute = MeltaLor.Attribute;

#endregion USING

namespace DorriLia
{
    /// <summary>
    /// This is the Application Manager class..  
    /// </summary>
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        #region GET SCANNER
        /// <summary>
        /// Builds the scanner object for the selected plugin version and configures its ADF, DLP, MDF, UDI and PLI settings
        /// from the scanner capabilities and raw parameters.
        /// </summary>
        /// <returns>ScnrObj</returns>
        public Scanner GetScanner(ScannerPlugInVersion SelectedScannerVersion, Scanner tempScanner)
        {
            // An unavailable plugin short-circuits to a fresh Scanner in the Error state; nothing
            // is logged and the passed scanner is left untouched.
            if (SelectedScannerVersion.IsAvailable == false)
            {
                return new Scanner { State = GlobalEnumerations.ScannerObjectStates.Error };
            }

            // Everything below runs inside one try. Any throw, including the explicit ones for an
            // invalid scanner or missing MDF/UDI global data, lands in the final catch, which
            // returns a new Error-state scanner instead of a partly configured one.
            try
            {
                // A caller may pass an already built scanner to reconfigure it; only when none is
                // given is a new one requested from the plugin manager for the selected version.
                if (tempScanner == null)
                    tempScanner = pluginManager.GetScanner(SelectedScannerVersion);

                if (tempScanner.State == GlobalEnumerations.ScannerObjectStates.Invalid)
                {
                    // The Invalid state is treated as a failure: it is logged here and thrown so
                    // the shared catch produces the Error-state scanner.
                    logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception + DorriLiaRes.Colon + DorriLiaRes.ScannerValidationError);
                    throw new Exception("Scanner Validation Error");
                }

                // The selected plugin version is recorded on the scanner only after it has passed
                // the Invalid-state check.
                tempScanner.Plugin = SelectedScannerVersion;

                // Application data folder; the MDF, UDI and programmable label specification files
                // are read from subfolders of it further down.
                string AD = Paths.ApplicationData;
                CreateConfigOptions(tempScanner);

                #region ADF
                //Initialising Default values
                string ADFVersion = "1.0";
                // These defaults are kept when the scanner reports no ADF capability or omits an
                // attribute; maxRule can also be replaced later from the current value of raw
                // parameter 2370.
                int BuffSize = 200;
                int ActionBuffPerRule = 50;
                int CriteriaBuffPerRule = 50;
                int maxRule = 40;
                bool SimpleDataFormat = false;
                bool SupportedSuffix2 = false;
                List<string> BarcodesSupported = new List<string>();
                #endregion

                #region DLP
                // The DLP buffer size falls back to 100 again below if the reported value does not
                // parse.
                string DLPVersion = "1.8";
                int DLPBuffSize = 100;
                #endregion

                #region MDF UDI
                // The two Has...Capability flags stay false unless a matching capability is found,
                // and they decide whether the MDF and UDI categories are built later.
                string MdfVersion = "2.00";
                string FlexiScriptVersion = "1.00";
                string BuildBlocksVersion = "1.00";
                int MdfBuffSize = 100;
                bool HasMdfCapability = false;
                string UdiVersion = "1.00";
                string UdiFlexiScriptVersion = "1.00";
                string UdiBuildBlocksVersion = "1.00";
                int UdiBuffSize = 100;
                bool HasUdiCapability = false;
                #endregion

                // All capability-driven overrides, including the trigger parameter version, are
                // read only when the scanner reports an ADF capability category; otherwise every
                // default above is kept.
                if (tempScanner.Capabilities.ContainsKey(GlobalEnumerations.NGScannerCapabilities.ADF))
                {
                    #region ADF CAPABILITY
                    foreach (object subCapability in tempScanner.Capabilities[GlobalEnumerations.NGScannerCapabilities.ADF].Capabilities)
                    {
                        // Entries that are not Capability objects are skipped. The ID checks below
                        // compare against distinct IDs, so one capability feeds at most one
                        // feature.
                        if (subCapability is Capability)
                        {
                            Capability cap = (Capability)subCapability;

                            #region ADF
                            if (cap.ID == "ADF")
                            {
                                foreach (object subAttribute in cap.Attributes)
                                {
                                    if (subAttribute is Attribute)
                                    {
                                        Attribute attribute = (Attribute)subAttribute;
                                        switch (attribute.ID)
                                        {
                                            case "ADF-VERSION":
                                                // Only the first three characters are kept, so
                                                // "1.05" becomes "1.0". A value shorter than three
                                                // characters throws, which ends in the Error-state
                                                // scanner.
                                                ADFVersion = attribute.Value.Substring(0, 3);
                                                break;
                                            case "BUFF-SIZE":
                                                // Int32.TryParse writes 0 to its out argument when
                                                // parsing fails, so an unparsable value yields 0
                                                // rather than the default of 200. The same holds for
                                                // the two per-rule sizes below.
                                                Int32.TryParse(attribute.Value, out BuffSize);
                                                break;
                                            case "ACTION-BUFF-SIZE-PER-RULE":
                                                Int32.TryParse(attribute.Value, out ActionBuffPerRule);
                                                break;
                                            case "CRITERIA-BUFF-SIZE-PER-RULE":
                                                Int32.TryParse(attribute.Value, out CriteriaBuffPerRule);
                                                break;
                                            case "SIMPLE-DATA-FORMAT":
                                                // Only the exact lowercase string "true" turns the
                                                // flag on; any other value, including "True", turns
                                                // it off. SUPPORT-SUFFIX2 below follows the same
                                                // rule.
                                                SimpleDataFormat = attribute.Value == "true" ? true : false;
                                                break;
                                            case "SUPPORT-SUFFIX2":
                                                SupportedSuffix2 = attribute.Value == "true" ? true : false;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region DLP
                            if (cap.ID == "DLP")
                            {
                                foreach (object subAttribute in cap.Attributes)
                                {
                                    if (subAttribute is Attribute)
                                    {
                                        Attribute attribute = (Attribute)subAttribute;
                                        switch (attribute.ID)
                                        {
                                            case "DLP-VERSION":
                                                DLPVersion = attribute.Value;
                                                break;
                                            case "DLP-BUFF-SIZE":
                                                // Unlike the ADF sizes, a failed parse here restores
                                                // the default of 100, as it does for the MDF and UDI
                                                // buffer sizes below.
                                                if (!Int32.TryParse(attribute.Value, out DLPBuffSize))
                                                    DLPBuffSize = 100;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region MDF
                            if (cap.ID == "MDF")
                            {
                                foreach (object subAttribute in cap.Attributes)
                                {
                                    if (subAttribute is Attribute)
                                    {
                                        Attribute attribute = (Attribute)subAttribute;
                                        switch (attribute.ID)
                                        {
                                            case "MDF-VERSION":
                                                // Versions are cut to four characters, so "2.001"
                                                // becomes "2.00", before being passed to
                                                // MDFCodec.GetMDFGlobalData. A shorter value throws
                                                // and ends in the Error-state scanner.
                                                MdfVersion = attribute.Value.Substring(0, 4);
                                                break;
                                            case "FLEXISCRIPT-VERSION":
                                                FlexiScriptVersion = attribute.Value.Substring(0, 4);
                                                break;
                                            case "BUILDBLOCK-VERSION":
                                                BuildBlocksVersion = attribute.Value.Substring(0, 4);
                                                break;
                                            case "MDF-BUFF-SIZE":
                                                if (!Int32.TryParse(attribute.Value, out MdfBuffSize))
                                                    MdfBuffSize = 100;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }

                                // The flag is set whenever an MDF capability exists, even one with
                                // no attributes, in which case the default versions are used.
                                HasMdfCapability = true;
                            }
                            #endregion

                            #region UDI
                            if (cap.ID == "UDI")
                            {
                                foreach (object subAttribute in cap.Attributes)
                                {
                                    if (subAttribute is Attribute)
                                    {
                                        Attribute attribute = (Attribute)subAttribute;
                                        switch (attribute.ID)
                                        {
                                            case "UDI-VERSION":
                                                // The UDI capability reuses the FLEXISCRIPT-VERSION
                                                // and BUILDBLOCK-VERSION attribute IDs but stores
                                                // them in separate Udi variables, so MDF and UDI
                                                // versions do not overwrite each other.
                                                UdiVersion = attribute.Value.Substring(0, 4);
                                                break;
                                            case "FLEXISCRIPT-VERSION":
                                                UdiFlexiScriptVersion = attribute.Value.Substring(0, 4);
                                                break;
                                            case "BUILDBLOCK-VERSION":
                                                UdiBuildBlocksVersion = attribute.Value.Substring(0, 4);
                                                break;
                                            case "UDI-BUFF-SIZE":
                                                if (!Int32.TryParse(attribute.Value, out UdiBuffSize))
                                                    UdiBuffSize = 100;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }

                                // These three UDI versions must later match exactly one data set
                                // in the UDI specification file, or UDI setup throws.
                                HasUdiCapability = true;
                            }
                            #endregion
                        }
                    }
                    #endregion

                    #region Trigger Parameter Version
                    // The version is read only from a PARAMETER-TRIGGER capability. If several
                    // VERSION attributes appear the last one wins, and without any the scanner's
                    // property keeps its previous value.
                    if (tempScanner.Capabilities.ContainsKey(GlobalEnumerations.NGScannerCapabilities.Trigger))
                    {
                        foreach (object subCapability in tempScanner.Capabilities[GlobalEnumerations.NGScannerCapabilities.Trigger].Capabilities)
                        {
                            if (subCapability is Capability)
                            {
                                Capability cap = (Capability)subCapability;
                                if (cap.ID == "PARAMETER-TRIGGER")
                                {
                                    foreach (Attribute attribute in cap.Attributes)
                                    {
                                        if (attribute.ID == "VERSION")
                                        {
                                            tempScanner.TriggerParameterVersion = attribute.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }

                #region SDI Supported barcode types
                // Runs whether or not any capabilities were reported, since it depends only on raw
                // parameter 1755.
                SetSDISupportedCodeList(tempScanner);
                #endregion

                #region Barcode Symbologies
                // The barcode list must be filled before the ADF and MDF steps because both
                // receive BarcodesSupported. With no Barcode capability the list stays empty and
                // SupportedBarcodes is not assigned.
                if (tempScanner.Capabilities.ContainsKey(GlobalEnumerations.NGScannerCapabilities.Barcode))
                {
                    foreach (object subCapability in tempScanner.Capabilities[GlobalEnumerations.NGScannerCapabilities.Barcode].Capabilities)
                    {
                        if (subCapability is Capability)
                        {
                            Capability cap = (Capability)subCapability;
                            BarcodesSupported.Add(cap.ID);
                        }
                    }
                    tempScanner.SupportedBarcodes = BarcodesSupported;
                }
                #endregion

                #region ADF SETTINGS
                // Host modes are the keys of parameter 45001 taken as they are, followed by the
                // scaled keys of 383. The combined list is stored on the scanner and is also
                // passed to InitialiseADF below, even when empty.
                List<string> hostModes = new List<string>();
                if (tempScanner.RawParameterDictionary.ContainsKey("45001"))
                {
                    foreach (var paraValue in tempScanner.RawParameterDictionary["45001"].ParaValues)
                    {
                        hostModes.Add(paraValue.Key);
                    }
                }
                // Host mode values are scaled to actual numeric values instead of -1, -2 and 1 0 2 0 3
                if (tempScanner.RawParameterDictionary.ContainsKey("383"))
                {
                    foreach (var paraValue in tempScanner.RawParameterDictionary["383"].ParaValues)
                    {
                        // For example, key "2" becomes "200". A key that is not an integer makes
                        // Convert.ToInt32 throw, which ends in the Error-state scanner.
                        string newHostModeValue = (Convert.ToInt32(paraValue.Key) * 100).ToString();
                        hostModes.Add(newHostModeValue);
                    }
                }
                tempScanner.SupportedHostModesForAdf = hostModes;

                // ADF is set up when either 392 or 235 is present. The rule read below reads
                // "392" only when it is present, so a device that has only 235 gets no rules.
                if ((tempScanner.RawParameterDictionary.ContainsKey("392") || tempScanner.RawParameterDictionary.ContainsKey("235")))
                {
                    // The two key code buffer sizes default to 100 and are replaced by the current
                    // values of 2372 and 2371 when those exist. Those values are read with
                    // Convert.ToInt32, which throws on non-numeric text.
                    int keyCodeBufferForPrefix = 100;
                    int keyCodeBufferForSuffix1 = 100;

                    if (tempScanner.RawParameterDictionary.ContainsKey("2372"))
                    {
                        keyCodeBufferForPrefix = Convert.ToInt32(tempScanner.RawParameterDictionary["2372"].CurrentValue.Value);
                    }
                    if (tempScanner.RawParameterDictionary.ContainsKey("2371"))
                    {
                        keyCodeBufferForSuffix1 = Convert.ToInt32(tempScanner.RawParameterDictionary["2371"].CurrentValue.Value);
                    }

                    if (tempScanner.RawParameterDictionary.ContainsKey("2370"))
                    {
                        maxRule = Convert.ToInt32(tempScanner.RawParameterDictionary["2370"].CurrentValue.Value);
                    }

                    // The ADF global data is built from the capability values, the barcode list
                    // and the host modes. It is passed to the new ADFParaCat and by reference into
                    // GetADFRules, and its key code groups are searched below for prefix and
                    // suffix codes.
                    UpdateAdfPowerUserSettings();
                    IAdfGlobalData adfGlobalData = ADFRuleMachine.Instance.InitialiseADF(ADFVersion, BarcodesSupported, ActionBuffPerRule, CriteriaBuffPerRule, BuffSize, maxRule, hostModes, keyCodeBufferForPrefix, keyCodeBufferForSuffix1);
                    ADFParaCat ADFParaCat = new ADFParaCat(adfGlobalData);
                    tempScanner.SetAdfParaCat(ADFParaCat);

                    #region RAW parameter to class
                    // Rules are decoded from the current value of 392 using ADFVersionInFirmware.
                    // Each rule is wrapped in an AdfRuleViewModel, and the resulting list replaces
                    // the category's RuleList.
                    List<IAdfRule> adfRules = tempScanner.RawParameterDictionary.ContainsKey("392")
                        ? ADFRuleMachine.Instance.GetADFRules(tempScanner.RawParameterDictionary["392"].CurrentValue.Value, ADFVersionInFirmware, ref adfGlobalData)
                        : new List<IAdfRule>();
                    List<AdfRuleViewModel> adfRulesViewModel = new List<AdfRuleViewModel>();

                    foreach (IAdfRule rule in adfRules)
                    {
                        adfRulesViewModel.Add(new AdfRuleViewModel(rule));
                    }

                    tempScanner.ADFParameterCat.RuleList = adfRulesViewModel;
                    tempScanner.ADFParameterCat.MemoryChangeDelegateEvent += AdfMemoryChangeDelegateEventRaiser;
                    // Prefix and suffix handling is required only when the scanner reported
                    // SIMPLE-DATA-FORMAT as true and also has parameter 235.
                    tempScanner.ADFParameterCat.IsPrefixSuffixRequired = SimpleDataFormat && tempScanner.RawParameterDictionary.ContainsKey("235");
                    // The setting starts as Unknown and changes only through processADF, which
                    // runs when the current value of 235 differs from the text of the Unknown
                    // member.
                    tempScanner.ADFParameterCat.ADFSetting = GlobalEnumerations.DataFormattingSettings.Unknown;

                    if (tempScanner.RawParameterDictionary.ContainsKey("235"))
                    {
                        String Id = tempScanner.RawParameterDictionary["235"].CurrentValue.Value;
                        if (Id != GlobalEnumerations.DataFormattingSettings.Unknown.ToString())
                        {
                            processADF(tempScanner);
                        }
                    }
                    #endregion RAW parameter to class

                    // SupportSuffix2 must be assigned before the key code blocks below, because
                    // the third block checks it.
                    tempScanner.ADFParameterCat.SupportSuffix2 = SupportedSuffix2;
                    tempScanner.ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.AlphaNumeric;

                    // Each key code needs both parameters of its pair. As the blocks below assign
                    // them, 99 and 105 feed Prefix, 98 and 104 feed Suffix1, and 100 and 106 feed
                    // Suffix2.
                    bool hostEnableStatusPrefix = (tempScanner.RawParameterDictionary.ContainsKey("98") &&
                                       tempScanner.RawParameterDictionary.ContainsKey("104"));

                    bool hostEnableStatusSuffix1 = tempScanner.RawParameterDictionary.ContainsKey("100") &&
                                      tempScanner.RawParameterDictionary.ContainsKey("106");

                    // ADF Key code description for adapter
                    bool hostEnableStatusSuffix2 = tempScanner.RawParameterDictionary.ContainsKey("99") &&
                                   tempScanner.RawParameterDictionary.ContainsKey("105");

                    // The three searches share this flag, so it is reset after each of the first
                    // two. Otherwise an earlier match would stop the next search after its first
                    // group.
                    bool IsKeyCodeMatched = false;

                    if (hostEnableStatusSuffix2 == true)
                    {
                        int prefixValue;

                        try
                        {
                            // The key code is the digit at index 3 of the trimmed 99 value times
                            // 1000, plus the two hex digits at index 2 of the trimmed 105 value.
                            // For example, "0x01" and "0x0D" give 1*1000 + 13 = 1013.
                            prefixValue = int.Parse(tempScanner.RawParameterDictionary["99"].CurrentValue.Value.Trim().Substring(3, 1)) * 1000 + Convert.ToInt32(tempScanner.RawParameterDictionary["105"].CurrentValue.Value.Trim().Substring(2, 2), 16);
                            logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.KeyCode + prefixValue.ToString());
                        }
                        catch
                        {
                            // Any parse failure, such as a value too short for the substrings or a
                            // non-digit character, falls back to this value instead of aborting
                            // GetScanner.
                            prefixValue = 7013;//To map to AIM Symbology ID field for keycode 0
                            logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.KeyCode + prefixValue.ToString());
                        }

                        // Groups and codes are scanned in dictionary order. The first code whose
                        // KeyCodeASCII equals the computed value becomes both the current and the
                        // default value; with no match, the category keeps what it had.
                        foreach (var keyCodeGroup in tempScanner.ADFParameterCat.GlobalData.KeyCodeGroups.Values)
                        {
                            foreach (ADFKeyCode adfCode in keyCodeGroup.KeyCodes.Values)
                            {
                                if (adfCode.KeyCodeASCII == prefixValue)
                                {
                                    tempScanner.ADFParameterCat.Prefix = adfCode;
                                    tempScanner.ADFParameterCat.PrefixDefault = adfCode;
                                    IsKeyCodeMatched = true;
                                    break;
                                }
                            }
                            if (IsKeyCodeMatched == true)
                            {
                                break;
                            }
                        }

                        IsKeyCodeMatched = false;
                    }

                    if (hostEnableStatusPrefix == true)
                    {
                        int prefixValue;

                        try
                        {
                            // Same derivation as the block above, using 98 and 104, with the same
                            // fallback and search.
                            prefixValue = int.Parse(tempScanner.RawParameterDictionary["98"].CurrentValue.Value.Trim().Substring(3, 1)) * 1000 + Convert.ToInt32(tempScanner.RawParameterDictionary["104"].CurrentValue.Value.Trim().Substring(2, 2), 16);
                            logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.KeyCode + prefixValue.ToString());
                        }
                        catch
                        {
                            prefixValue = 7013;//To map to AIM Symbology ID field for keycode 0
                            logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.KeyCode + prefixValue.ToString());
                        }

                        foreach (var keyCodeGroup in tempScanner.ADFParameterCat.GlobalData.KeyCodeGroups.Values)
                        {
                            foreach (ADFKeyCode adfCode in keyCodeGroup.KeyCodes.Values)
                            {
                                if (adfCode.KeyCodeASCII == prefixValue)
                                {
                                    tempScanner.ADFParameterCat.Suffix1 = adfCode;
                                    tempScanner.ADFParameterCat.Suffix1Default = adfCode;
                                    IsKeyCodeMatched = true;
                                    break;
                                }
                            }
                            if (IsKeyCodeMatched == true)
                            {
                                break;
                            }
                        }

                        IsKeyCodeMatched = false;
                    }

                    // Suffix2 is read only when SUPPORT-SUFFIX2 was reported as true and both 100
                    // and 106 exist.
                    if (hostEnableStatusSuffix1 == true && tempScanner.ADFParameterCat.SupportSuffix2)
                    {
                        int prefixValue;

                        try
                        {
                            // Same derivation again, using 100 and 106.
                            prefixValue = int.Parse(tempScanner.RawParameterDictionary["100"].CurrentValue.Value.Trim().Substring(3, 1)) * 1000 + Convert.ToInt32(tempScanner.RawParameterDictionary["106"].CurrentValue.Value.Trim().Substring(2, 2), 16);
                            logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.KeyCode + prefixValue.ToString());
                        }
                        catch
                        {
                            prefixValue = 7013;//To map to AIM Symbology ID field for keycode 0
                            logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.KeyCode + prefixValue.ToString());
                        }

                        foreach (var keyCodeGroup in tempScanner.ADFParameterCat.GlobalData.KeyCodeGroups.Values)
                        {
                            foreach (ADFKeyCode adfCode in keyCodeGroup.KeyCodes.Values)
                            {
                                if (adfCode.KeyCodeASCII == prefixValue)
                                {
                                    tempScanner.ADFParameterCat.Suffix2 = adfCode;
                                    tempScanner.ADFParameterCat.Suffix2Default = adfCode;
                                    IsKeyCodeMatched = true;
                                    break;
                                }
                            }
                            if (IsKeyCodeMatched == true)
                            {
                                break;
                            }
                        }
                    }
                }
                #endregion

                #region DLP SETTINGS

                // DL parsing rules come from raw parameter 645 and the default from 646's default
                // value, so both must be present. Otherwise an empty category with no parameter or
                // global data, only the DLP buffer size, is attached, so the scanner gets a DL
                // parsing category either way.
                if (tempScanner.RawParameterDictionary.ContainsKey("646") && tempScanner.RawParameterDictionary.ContainsKey("645"))
                {
                    // DL Bridge
                    var dlParsingGlobalData = NGDLParsingCodec.DLParsingCodec.GetDLParsingGlobalData(DLPVersion);
                    var dlParsingParaCat = new DLParsingParaCat(tempScanner.RawParameterDictionary["645"], dlParsingGlobalData, DLPBuffSize);
                    tempScanner.AddDLParsingRules(dlParsingParaCat);

                    //sets the default
                    NGDLParsingCodec.DLParsingCodec.SetDefault(dlParsingParaCat, tempScanner.RawParameterDictionary["646"].DefaultValue.Value);
                }
                else
                {
                    tempScanner.AddDLParsingRules(new DLParsingParaCat(null, null, DLPBuffSize));
                }

                #endregion

                #region MDF & UDI
                // Parameter 834 gates both MDF and UDI; without it, both categories are set to
                // null. With it, a scanner lacking the MDF capability keeps whatever MDF category
                // it already had.
                if (tempScanner.RawParameterDictionary.ContainsKey("834"))
                {
                    if (HasMdfCapability)
                    {
                        // The codec is given the specification file, the scanner's barcode list
                        // and the manager's MDF barcode list before global data is requested for
                        // the three MDF versions. A null result throws and ends in the Error-state
                        // scanner.
                        MDFCodec.Init(AD + "\\Specifications\\MDF\\MDF_CODEC_DEF_1_0.xml", BarcodesSupported, GetManager().GetBarcodeListForMDF());
                        var mdfGlobalData = MDFCodec.GetMDFGlobalData(MdfVersion, FlexiScriptVersion, BuildBlocksVersion);
                        if (mdfGlobalData == null)
                        {
                            logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.MDFGlobalDataNotFound);
                            throw new ApplicationException("MDF Global data not found.");
                        }
                        // Rule sets come from whichever of parameters 882 to 890 the scanner has;
                        // see GetMDFRuleSets.
                        var ruleSets = GetMDFRuleSets(tempScanner, mdfGlobalData);
                        var paraCat = new MDFParaCat(mdfGlobalData, ruleSets, MdfBuffSize);
                        paraCat.MemoryChangeDelegateEvent += MemoryChangeDelegateEventRaiser;
                        tempScanner.SetMDFParaCat(paraCat);
                    }

                    // A scanner without a UDI capability but with parameter 2373 still gets UDI.
                    // UdiVersion and UdiBuildBlocksVersion are forced to 1.20, while
                    // UdiFlexiScriptVersion keeps its 1.00 default.
                    if (!HasUdiCapability && tempScanner.RawParameterDictionary.ContainsKey("2373"))
                    {
                        HasUdiCapability = true;
                        UdiBuildBlocksVersion = UdiVersion = "1.20";
                    }

                    if (HasUdiCapability)
                    {
                        // The UDI specification file must contain exactly one data set matching
                        // all three versions. None gives null and the exception below; more than
                        // one makes SingleOrDefault throw. Either way the Error-state scanner is
                        // returned.
                        var udiGlobalData = UDICodec.LoadUDIDataSetVersions(AD + "\\Specifications\\UDI\\UDI_CODEC_DEF_1_0.xml").Values.Where(o => o.UDIVersionInfo.Version == UdiVersion && o.UDIVersionInfo.FlexiScriptVersion == UdiFlexiScriptVersion && o.UDIVersionInfo.BuildBlocksVersion == UdiBuildBlocksVersion).SingleOrDefault();
                        if (udiGlobalData == null)
                        {
                            logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.UDIGlobalDataNotFound);
                            throw new ApplicationException("UDI Global data not found.");
                        }
                        // Standards are derived from the scanner and this global data, then
                        // combined with the UDI buffer size into the category attached below.
                        var udiStandards = GetUDIStanderds(tempScanner, udiGlobalData);
                        var udiParaCat = new UDIParsingParaCat(udiGlobalData, udiStandards, UdiBuffSize);
                        udiParaCat.MemoryChangeDelegateEvent += UdiParaCat_MemoryChangeDelegateEvent;
                        tempScanner.SetUDIParaCat(udiParaCat);
                    }

                }
                else
                {
                    tempScanner.SetMDFParaCat(null);
                    tempScanner.SetUDIParaCat(null);
                }
                #endregion

                #region PLI

                // The programmable label category is built only when parameter 2115 exists, from
                // the label specification file and the capabilities in the Barcode capability
                // category.
                if (tempScanner.RawParameterDictionary.ContainsKey("2115"))
                {
                    Dictionary<int, ProgrammableLabelField> pliGlobalData = ProgrammableLabelCodec.ReadProgrammableLabels(AD + "\\Specifications\\Barcodes\\ProgrammableLabels.xml");
                    CapabilityCategory capabilities = tempScanner.Capabilities[GlobalEnumerations.NGScannerCapabilities.Barcode];
                    var pliParaCat = new ProgrammableLabelParaCat(pliGlobalData, capabilities.Capabilities);
                    tempScanner.SetPLIParaCat(pliParaCat);
                }
                #endregion

                // Cleared last, so a freshly configured scanner reports no cable setting change.
                tempScanner.IsCableSettingChanged = false;

                logger.Info(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + tempScanner);

                return tempScanner;
            }
            catch (Exception ex)
            {
                // The scanner being configured is discarded and a new one in the Error state is
                // returned. The log line carries the exception message and the new scanner's text.
                Scanner tempSCNR = new Scanner();
                tempSCNR.State = GlobalEnumerations.ScannerObjectStates.Error;
                logger.Error(GetFunctionName(this.GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception + DorriLiaRes.Colon + ex.Message + tempSCNR);
                return tempSCNR;
            }
        }
        #endregion


        /// <summary>
        /// Sets the decode shot image configuration object.
        /// </summary>
        /// <param name="tempScanner">Scanner.</param>
        private static void SetSDISupportedCodeList(Scanner tempScanner)
        {
            // Only a scanner with parameter 1755 gets a decode image configuration. It is created
            // fresh, replacing any earlier one, with one DecodeImageType per value of that
            // parameter except the entry keyed by the code type count member.
            if (tempScanner.RawParameterDictionary.ContainsKey("1755"))
            {
                tempScanner.DecodeImageConfiguration = new DecodeImageConfig();

                foreach (var paraValue in tempScanner.RawParameterDictionary["1755"].ParaValues)
                {
                    if (paraValue.Key != GlobalEnumerations.SlowestDecodeImageConfigFileOptions.SLOWEST_DECODE_IMAGE_CODETYPE_COUNT)
                    {
                        // Display decimal format Id for supported barcode types which has two bytes.
                        DecodeImageType dit = new DecodeImageType()
                        {
                            ID = paraValue.Key,
                            BarcodeType = paraValue.Value.Caption,
                            Dec_ID = GetDecimalID(paraValue.Key)
                        };

                        // Dec_ID comes from GetDecimalID and is an empty string when the key
                        // cannot be read as space-separated hex bytes.
                        tempScanner.DecodeImageConfiguration.AddDecodeImage(dit);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Decimal value of the given string ID.
        /// </summary>    
        private static string GetDecimalID(string ID)
        {
            // Only IDs containing a space are converted. Any other ID, including null or empty,
            // logs an info message and returns an empty string.
            try
            {
                #region For Number String Values which are not semantically valid but which involve inner whitespace, StackOverflow.com was referred to parse the value.
                if (!string.IsNullOrEmpty(ID) && ID.Contains(' '))
                {
                    char[] splitter = { ' ' };
                    // The parts are reversed before joining, so the last byte becomes the most
                    // significant. For example, "0x01 0x02" becomes "0201", which parses to 513.
                    List<string> valueList = ID.Split(splitter).ToList();

                    if (valueList.Count > 0)
                    {
                        valueList.Reverse();
                    }

                    // Parts without "0x" are dropped. If none remain, the joined string is empty,
                    // the parse below fails, and String.Empty is returned.
                    string concatenatedHexvalue = valueList
                                                .Where(component => component.Contains("0x"))
                                                .Select(component => component.Replace("0x", ""))
                                                .Aggregate("", (current, temp) => current + temp);

                    if (concatenatedHexvalue != null)
                    {
                        // The parse uses the hex number style and the invariant culture. More than
                        // 16 hex digits exceeds Int64 and also fails, returning String.Empty.
                        if (!Int64.TryParse(concatenatedHexvalue, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out long concatenatedvalue))
                            return String.Empty;
                        else
                        {
                            long DEC_ID = Int64.Parse(concatenatedHexvalue, System.Globalization.NumberStyles.HexNumber);
                            return DEC_ID.ToString();
                        }
                    }
                    #endregion
                }
                logger.Info(GetFuncName(DorriLiaRes.ApplicationManager, DorriLiaRes.GetDecimalID) + DorriLiaRes.ReturnsTheStatisticCountValueOfTheGivenIDinDecimalFormat);
                return "";

            }
            catch (Exception e)
            {
                // Errors are logged and reported as an empty string, the same value callers get
                // for an ID that cannot be converted.
                logger.Error(GetFuncName(DorriLiaRes.ApplicationManager, DorriLiaRes.GetDecimalID) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message);
                return "";
            }

        }

        #region Private Methods

        /// <summary>
        /// Gets the MDF Rule Sets
        /// </summary>
        /// <param name="scnrObj"></param>
        /// <param name="mdfGlobalData"></param>
        /// <returns></returns>
        private Dictionary<int, MDFRuleSet> GetMDFRuleSets(Scanner scnrObj, MDFGlobalData mdfGlobalData)
        {
            // A null scanner yields null rather than an empty dictionary.
            if (scnrObj == null) return null;

            // Parameters 882 to 890 map in order to keys 0 to 8 and to group names numbered 1 to
            // 9, so 884 gives key 2 with the name suffix " 3". Missing parameters leave gaps, so
            // keys need not be consecutive and the dictionary may be empty.
            Dictionary<int, MDFRuleSet> ruleSets = new Dictionary<int, MDFRuleSet>();

            if (scnrObj.RawParameterDictionary.ContainsKey("882"))
                ruleSets.Add(0, new MDFRuleSet(false, 0, DorriLia.Properties.DorriLiaRes.MDFGroup + " 1", ref mdfGlobalData, "882"));

            if (scnrObj.RawParameterDictionary.ContainsKey("883"))
                ruleSets.Add(1, new MDFRuleSet(false, 1, DorriLia.Properties.DorriLiaRes.MDFGroup + " 2", ref mdfGlobalData, "883"));

            if (scnrObj.RawParameterDictionary.ContainsKey("884"))
                ruleSets.Add(2, new MDFRuleSet(false, 2, DorriLia.Properties.DorriLiaRes.MDFGroup + " 3", ref mdfGlobalData, "884"));

            if (scnrObj.RawParameterDictionary.ContainsKey("885"))
                ruleSets.Add(3, new MDFRuleSet(false, 3, DorriLia.Properties.DorriLiaRes.MDFGroup + " 4", ref mdfGlobalData, "885"));

            if (scnrObj.RawParameterDictionary.ContainsKey("886"))
                ruleSets.Add(4, new MDFRuleSet(false, 4, DorriLia.Properties.DorriLiaRes.MDFGroup + " 5", ref mdfGlobalData, "886"));

            if (scnrObj.RawParameterDictionary.ContainsKey("887"))
                ruleSets.Add(5, new MDFRuleSet(false, 5, DorriLia.Properties.DorriLiaRes.MDFGroup + " 6", ref mdfGlobalData, "887"));

            if (scnrObj.RawParameterDictionary.ContainsKey("888"))
                ruleSets.Add(6, new MDFRuleSet(false, 6, DorriLia.Properties.DorriLiaRes.MDFGroup + " 7", ref mdfGlobalData, "888"));

            if (scnrObj.RawParameterDictionary.ContainsKey("889"))
                ruleSets.Add(7, new MDFRuleSet(false, 7, DorriLia.Properties.DorriLiaRes.MDFGroup + " 8", ref mdfGlobalData, "889"));

            if (scnrObj.RawParameterDictionary.ContainsKey("890"))
                ruleSets.Add(8, new MDFRuleSet(false, 8, DorriLia.Properties.DorriLiaRes.MDFGroup + " 9", ref mdfGlobalData, "890"));

            // Each rule set was built with the same MDF global data passed by reference and the ID
            // of the parameter it came from.
            return ruleSets;
        }
        #endregion

    }

}
