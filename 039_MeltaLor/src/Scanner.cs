/*
 * Holds one scanner's configuration model: raw parameters keyed by number strings, a tree of
 * parameter groups, optional category objects for several formatting and parsing features,
 * capability data, cable tables and file metadata. Setters and reset methods write through to
 * entries in RawParameterDictionary, so most feature checks and resets depend on which keys that
 * dictionary holds. Properties derived from capabilities walk the CAP_PROGRAMMING or CAP_FORMATING
 * entries of Capabilities and fall back to defaults when an entry is absent. The raw dictionary
 * and the group dictionaries accept a replacement only while they are empty, so they are filled
 * once and then edited in place.
 */
using System ;
using System . Collections . Generic ;
using System . Linq ;
using System . Windows ;
using System . Xml ;
using MeltaLor . Properties ;
using System . Windows . Media ;
using System . IO ;
using System . Text ;
using System . Globalization ;
using System . Windows . Input ;
using System . Management ;
using System . Reflection ;
using System . Diagnostics ;
using System . ComponentModel ;
using System . Drawing ;

namespace MeltaLor
{
    /// <summary>
    /// Category objects stay null until their setter is called, so the members that use them check
    /// for null first; most other members read or write entries of RawParameterDictionary by key.
    /// </summary>
    public class Scanner
    {
        #region Constructor

        /// <summary>
        /// Seeds both cable tables with slots 0 to 3, where slot 0 holds "XUA" and the rest are
        /// empty; SortedDictionary.Add throws on a duplicate key, so this must run only once per
        /// instance.
        /// </summary>
        private void Init()
        {
            _configuredCables.Add(0, "XUA");
            _configuredCables.Add(1, String.Empty);
            _configuredCables.Add(2, String.Empty);
            _configuredCables.Add(3, String.Empty);
            _defaultCables.Add(0, "XUA");
            _defaultCables.Add(1, String.Empty);
            _defaultCables.Add(2, String.Empty);
            _defaultCables.Add(3, String.Empty);
        }

        /// <summary>
        /// Leaves IsValid false and the family empty, so the Family setter can still assign a
        /// family once.
        /// </summary>
        public Scanner()
        {
            Init();
        }
        public Scanner(string model, string pluginRevision, string family)
            : this(0, model, pluginRevision, family)
        {
        }
        /// <summary>
        /// When any argument is null the constructor returns before Init, leaving IsValid false and
        /// both cable tables empty.
        /// </summary>
        public Scanner(int id, string model, string pluginRevision, string family)
        {
            if (model == null || pluginRevision == null || family == null)
            {
                _isValid = false;
                return;
            }

            _id = id;
            _family = family;
            // The model goes into the private supported-model list; the public Model property is
            // separate and is not set here.
            _supportedModels.Add(model);
            _pluginRevision = pluginRevision;
            _isValid = true;

            Init();
        }
        #endregion

        #region    SetAdfParaCat

        /// <summary>
        /// Replaces the ADF category, and passing null clears it. Members that check for the
        /// category then skip ADF work.
        /// </summary>
        public void SetAdfParaCat(ADFParaCat adfParaCat)
        {
            _adfParameterCat = adfParaCat ?? null;
        }

        #endregion

        #region AddDLParsingRules

        /// <summary>
        /// Unlike the other category setters, rejects null and keeps the previous category,
        /// reporting false in that case.
        /// </summary>
        public bool AddDLParsingRules(DLParsingParaCat dlParsingParameterCat)
        {
            if (dlParsingParameterCat != null)
            {
                _dlParsingParameterCat = dlParsingParameterCat;
                return true;
            }
            return false;
        }
        #endregion

        #region SetMDFParaCat

        /// <summary>
        /// Replaces or clears the MDF category, which ClearScriptingCapabilities and the MDF checks
        /// read.
        /// </summary>
        public void SetMDFParaCat(MDFParaCat mdfCat)
        {
            _mdfParameterCat = mdfCat ?? null;
        }
        #endregion

        #region SetUDIParaCat

        /// <summary>
        /// A null argument clears the UDI category, which ClearScriptingCapabilities then skips.
        /// </summary>
        public void SetUDIParaCat(UDIParsingParaCat udiParaCat)
        {
            udiParameterCat = udiParaCat ?? null;
        }

        #endregion

        #region SetPLIParaCat

        /// <summary>
        /// The category is only stored; IsPLISupported checks raw key "2115" instead of this
        /// object.
        /// </summary>
        public void SetPLIParaCat(ProgrammableLabelParaCat pliParaCat)
        {
            pliParameterCat = pliParaCat ?? null;
        }

        #endregion
        #region   Properties

        public List<string> SupportedBarcodes = new List<string>();
        public List<string> SupportedHostModesForAdf = new List<string>();
        public string Model { get; set; }
        /// <summary>
        /// Returns the RSM-BATCH-SIZE attribute of the first SCN-PARAM-PROG capability found on a
        /// CAP_PROGRAMMING protocol, or "5". A missing CAP_PROGRAMMING key raises
        /// KeyNotFoundException, and the catch turns that into "5" as well.
        /// </summary>
        public string RSMBatchSize
        {
            get
            {
                var defaultValue = "5";
                try
                {
                    foreach (var item in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                    {
                        var p = (Protocol)item;
                        // Only protocols whose ID starts with XUA or BTR are consulted. A cast
                        // failure on an item of another type is also absorbed by the catch.
                        if (p.ID.StartsWith("XUA") || p.ID.StartsWith("BTR"))
                        {
                            foreach (Capability capability in p.CapabilityList)
                            {
                                if (capability.ID == "SCN-PARAM-PROG")
                                {
                                    foreach (var attribute in capability.Attributes)
                                    {
                                        var p1 = (Attribute)attribute;
                                        if (p1.ID == "RSM-BATCH-SIZE")
                                        {
                                            return p1.Value;
                                        }
                                    }
                                    // The search stops at the first SCN-PARAM-PROG capability even
                                    // if that capability lacks the attribute, so later protocols
                                    // are not tried.
                                    return defaultValue;
                                }
                            }
                        }
                    }
                    return defaultValue;
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }
        }

        /// <summary>
        /// Delegates rule cleanup to the ADF category and does nothing without one.
        /// </summary>
        public void CleanADF()
        {
            if (ADFParameterCat != null)
            {
                ADFParameterCat.CleanInvalidRules();
            }
        }

        /// <summary>
        /// Returns prefix and suffix formatting to defaults in both the raw keys and the ADF
        /// category. Nothing runs without an ADF category, even if the raw keys exist.
        /// </summary>
        public void ClearPrefixSuffixSettings()
        {
            if (ADFParameterCat != null)
            {
                if (RawParameterDictionary.ContainsKey("235"))
                {
                    // Key "235" is forced to "0" here and then reset to its default in the loop
                    // below, so its final value is the default. For example, a default of "1" ends
                    // as "1", not "0".
                    RawParameterDictionary["235"].SetCurrentValue("0");
                }
                ADFParameterCat.PrefixSuffixSetting = GlobalEnumerations.PrefixSuffixSettings.NONE;
                string[] rawNumbers = { "99", "105", "98", "104", "100", "106", "235" };
                foreach (var rawNumber in rawNumbers)
                {
                    if (RawParameterDictionary.ContainsKey(rawNumber))
                    {
                        // Keys missing from the dictionary are skipped, so a scanner that has only
                        // some of these keys resets only those.
                        RawParameterDictionary[rawNumber].SetCurrentValue(RawParameterDictionary[rawNumber].DefaultValue.Value);
                    }
                }
                // A null default leaves the current prefix or suffix untouched.
                if (ADFParameterCat.PrefixDefault != null)
                {
                    ADFParameterCat.Prefix = ADFParameterCat.PrefixDefault;
                }
                if (ADFParameterCat.Suffix1Default != null)
                {
                    ADFParameterCat.Suffix1 = ADFParameterCat.Suffix1Default;
                }
                if (ADFParameterCat.Suffix2Default != null)
                {
                    ADFParameterCat.Suffix2 = ADFParameterCat.Suffix2Default;
                }
            }
        }

        /// <summary>
        /// Key "392" and the ADF rules are cleared only when an ADF category exists. The scripting
        /// reset and the DL disable run regardless of that.
        /// </summary>
        public void ClearAdvancedFormattingSettings()
        {
            if (ADFParameterCat != null)
            {
                if (RawParameterDictionary.ContainsKey("392"))
                {
                    // The value is written with a trailing space, in the same form used for key
                    // "834" in ClearScriptingCapabilities.
                    RawParameterDictionary["392"].SetCurrentValue("0x00 ");
                }
                ADFParameterCat.ClearADFRules();
            }
            // MODIFY_DATA matches none of the exclusions in ClearScriptingCapabilities, so this
            // resets key "834", the MDF state and the UDI state together.
            ClearScriptingCapabilities(GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA);

            if (DLParsingParameterCat!=null && DLParsingParameterCat.IsSupported)
                DLParsingParameterCat.DisableDL();

        }

        /// <summary>
        /// Classifies the stored defaults rather than the current values. It returns APPEND_TAB
        /// when key "235" defaults to "1", "98" to 0x07 and "104" to 0x09, and APPEND_ENTER for the
        /// same case with "104" at 0x0d. Anything else, including missing keys, gives DEFAULT.
        /// </summary>
        public GlobalEnumerations.DataFormattingSettings GetSimpleFormattingDefaultValue()
        {
            if (RawParameterDictionary.ContainsKey("235"))
            {
                if (RawParameterDictionary["235"].DefaultValue.Value != "1")
                {
                    return GlobalEnumerations.DataFormattingSettings.DEFAULT;
                }
                if (RawParameterDictionary.ContainsKey("98") && RawParameterDictionary.ContainsKey("104"))
                {
                    // Both defaults are trimmed and lowercased before the comparison, so defaults
                    // " 0X07 " and "0x0D" compare as 0x07 and 0x0d and give APPEND_ENTER.
                    if (RawParameterDictionary["98"].DefaultValue.Value.Trim().ToLower() == "0x07" && RawParameterDictionary["104"].DefaultValue.Value.Trim().ToLower() == "0x09")
                    {
                        return GlobalEnumerations.DataFormattingSettings.APPEND_TAB;
                    }
                    if (RawParameterDictionary["98"].DefaultValue.Value.Trim().ToLower() == "0x07" && RawParameterDictionary["104"].DefaultValue.Value.Trim().ToLower() == "0x0d")
                    {
                        return GlobalEnumerations.DataFormattingSettings.APPEND_ENTER;
                    }
                }
            }

            return GlobalEnumerations.DataFormattingSettings.DEFAULT;
        }

        /// <summary>
        /// The action names the feature being edited, and that feature's state is kept while the
        /// others are reset. Only MODIFY_DATA resets key "834".
        /// </summary>
        public void ClearScriptingCapabilities(GlobalEnumerations.ConfigurationGenericActions action)
        {
            if (action == GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA && RawParameterDictionary.ContainsKey("834"))
            {
                RawParameterDictionary["834"].SetCurrentValue("0x00 ");
            }
            // Every action except MODIFY_DATA_MDF_RULE resets MDF state: the discard flag, decode
            // time back to the category's global default, the rules and the undecodable-rule flag.
            if (action != GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_MDF_RULE && MDFParameterCat != null)
            {
                MDFParameterCat.DiscardBarcodeNotWithInPatternMatch = false;
                MDFParameterCat.DecodeTimeMDF = MDFParameterCat.GlobalData.DecodeTimeDefault;
                MDFParameterCat.ClearMDFRules();
                MDFParameterCat.UndecodableRulesPresent = false;
            }
            // Every action other than the UDI, GS1, BBP and DIGITAL_LINK ones, including
            // MODIFY_DATA_MDF_RULE, resets the UDI category and both of its undecodable-rule
            // flags.
            if (action != GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_UDI && action != GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_GS1 && action != GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_BBP && action != GlobalEnumerations.ConfigurationGenericActions.MODIFY_DATA_DIGITAL_LINK && UdiParameterCat != null)
            {
                UdiParameterCat.ResetUdiParsingParaCat();
                UdiParameterCat.UndecodableRulesPresent = false;
                UdiParameterCat.UndecodableDigitalLinkRulesPresent = false;
            }
        }

        
        private void _ADFParameterCat_ADFSettingChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Null arguments become empty strings. An empty file name makes ConfigFileName generate a
        /// name.
        /// </summary>
        public void SetFileInfo(string configFilename, string configFileVersion)
        {
            _configFilename = configFilename ?? String.Empty;

            _configFileVersion = configFileVersion ?? String.Empty;
        }


        /// <summary>
        /// Sets every raw parameter whose UIType is "TICK" to "0", whatever group it belongs to.
        /// </summary>
        public void DisableAllBarcodes()
        {
            foreach (Parameter barcode in RawParameterDictionary.Values)
            {
                if (barcode.UIType == "TICK")
                {
                    barcode.SetCurrentValue("0");
                }
            }
        }
        #region Fields


        private bool _isValid;
        /// <summary>
        /// Several properties index this directly by CAP_PROGRAMMING. Those without a try/catch
        /// throw KeyNotFoundException when that entry is absent.
        /// </summary>
        private Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> _capabilities = new Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory>();
        public bool IsValid
        {
            get { return _isValid; }
        }
        public Dictionary<GlobalEnumerations.NGScannerCapabilities, CapabilityCategory> Capabilities
        {
            get { return _capabilities; }
            set { _capabilities = value; }
        }


        private DLParsingParaCat _dlParsingParameterCat;
        public DLParsingParaCat DLParsingParameterCat
        {
            get { return _dlParsingParameterCat; }
        }

        private ADFParaCat _adfParameterCat;
        public ADFParaCat ADFParameterCat
        {
            get { return _adfParameterCat; }
        }

        private MDFParaCat _mdfParameterCat;
        public MDFParaCat MDFParameterCat
        {
            get { return _mdfParameterCat; }
        }

        private UDIParsingParaCat udiParameterCat;
        public UDIParsingParaCat UdiParameterCat
        {
            get { return udiParameterCat; }
        }

        private ProgrammableLabelParaCat pliParameterCat;
        public ProgrammableLabelParaCat PliParameterCat
        {
            get { return pliParameterCat; }
        }

        public DecodeImageConfig DecodeImageConfiguration
        {
            get { return _sdiConfigStatParameterCat; }
            set { _sdiConfigStatParameterCat = value; }
        }

        private DecodeImageConfig _sdiConfigStatParameterCat;
        private string _pluginRevision = "";
        private List<ParameterItem> _configOptions = new List<ParameterItem>();
        public List<ParameterItem> ConfigOptions
        {
            get { return _configOptions; }
            set { _configOptions = value; }
        }
        private Dictionary<string, Parameter> _configOptionsDictionary = new Dictionary<string, Parameter>();
        public Dictionary<string, Parameter> ConfigOptionsDictionary
        {
            get { return _configOptionsDictionary; }
            set { _configOptionsDictionary = value; }
        }

        private string _configFilename = "";
        /// <summary>
        /// With no stored file name, builds one from the resource prefix, the family, the config
        /// name or "Untitled", today's date as yyyy.MM.dd and the resource extension. For example,
        /// family F with an empty config name gives prefix_F_Untitled_, then the date, then the
        /// extension. The generated value changes with the day until a name is stored.
        /// </summary>
        public string ConfigFileName
        {
            get
            {
                if (_configFilename == "")
                {
                    if (_configName == "")
                        return Properties.MeltaLorRes.ConfigFile + "_" + _family + "_Untitled_" + System.DateTime.Now.ToString("yyyy.MM.dd") + Properties.MeltaLorRes.Scncfg;
                    else
                        return Properties.MeltaLorRes.ConfigFile + "_" + _family + "_" + _configName + "_" + System.DateTime.Now.ToString("yyyy.MM.dd") + Properties.MeltaLorRes.Scncfg;
                }
                else
                {
                    return _configFilename;
                }
            }
            set { _configFilename = value; }
        }
        /// <summary>
        /// "001" applies until SetFileInfo or the setter replaces it.
        /// </summary>
        private string _configFileVersion = "001";
        public string ConfigFileVersion
        {
            get { return _configFileVersion; }
            set { _configFileVersion = value; }
        }

        private int _id;
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _family = "";
        /// <summary>
        /// The family can be written once: a value is accepted only while the family is empty, so a
        /// family set by the constructor cannot be replaced. Assigning an empty string keeps it
        /// open.
        /// </summary>
        public string Family
        {
            get { return _family; }
            set
            {
                if (_family == "")
                {
                    _family = value;
                }
            }
        }

        private string _notes = "";
        private List<ParameterItem> _scannerParameters = new List<ParameterItem>();
        private List<string> _supportedModels = new List<string>();
        private Dictionary<string, RawParameterGroup> _rawParameterGroups = new Dictionary<string, RawParameterGroup>();
        private Dictionary<string, ParameterCategorySet> _deviceParameterGroups = new Dictionary<string, ParameterCategorySet>();
        private bool _isCableSettingChanged;
        private Dictionary<string, Parameter> _rawParameterDictionary = new Dictionary<string, Parameter>();
        private bool _isRetrived;

        public List<ParameterItem> ScannerParameters
        {
            get { return _scannerParameters; }
            set { _scannerParameters = value; }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        /// <summary>
        /// A replacement is accepted only while the current dictionary is empty. Later assignments
        /// are ignored without error, so callers must change the existing dictionary instead.
        /// </summary>
        public Dictionary<string, RawParameterGroup> RawParameterGroups
        {
            get { return _rawParameterGroups; }
            set { _rawParameterGroups = _rawParameterGroups.Count == 0 ? value : _rawParameterGroups; }
        }

        public Dictionary<string, ParameterCategorySet> DeviceParameterGroups
        {
            get { return _deviceParameterGroups; }
            set { _deviceParameterGroups = _deviceParameterGroups.Count == 0 ? value : _deviceParameterGroups; }
        }

        /// <summary>
        /// True only when the group exists and its variation count is zero. An unknown group name
        /// gives false.
        /// </summary>
        public bool IsFactoryDefault(string paraGroup)
        {
            return _rawParameterGroups.ContainsKey(paraGroup) && _rawParameterGroups[paraGroup].VariationFromDefault == 0;
        }

        /// <summary>
        /// Keys are raw parameter numbers held as strings and looked up throughout this class. The
        /// setter follows the same fill-once rule as RawParameterGroups.
        /// </summary>
        public Dictionary<string, Parameter> RawParameterDictionary
        {
            get { return _rawParameterDictionary; }
            set
            {
                _rawParameterDictionary = _rawParameterDictionary.Count == 0 ? value : _rawParameterDictionary;
            }
        }
        private GlobalEnumerations.ScannerObjectStates _state = GlobalEnumerations.ScannerObjectStates.UNKNOWN;
        public GlobalEnumerations.ScannerObjectStates State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Sets the plugin state to EXACT_MATCH when the new plugin is available, but never lowers
        /// it. Assigning null or an unavailable plugin keeps the previous state.
        /// </summary>
        private ScannerPlugInVersion _plugin = new ScannerPlugInVersion();
        public ScannerPlugInVersion Plugin
        {
            get { return _plugin; }
            set
            {
                _plugin = value;
                if (value != null && _plugin.IsAvailable)
                {
                    _pluginState = GlobalEnumerations.PluginStates.EXACT_MATCH;
                }
            }
        }
        private GlobalEnumerations.PluginStates _pluginState = GlobalEnumerations.PluginStates.NOT_FOUND;
        public GlobalEnumerations.PluginStates PluginState
        {
            get { return _pluginState; }
            set { _pluginState = value; }
        }
        private string _configName = "";
        /// <summary>
        /// Also writes the name into raw key "616", padded with spaces to 16 characters, so "Lab"
        /// is followed by 13 spaces. Longer names are kept whole. PadRight requires a non-null
        /// value.
        /// </summary>
        public string ConfigName
        {
            get { return _configName; }
            set
            {
                _configName = value;
                if (RawParameterDictionary.ContainsKey("616"))
                {
                    RawParameterDictionary["616"].CurrentValue.Value = _configName.PadRight(16, ' ');
                }
            }
        }
        /// <summary>
        /// Keyed by cable slot, holding slots 0 to 3 after Init.
        /// </summary>
        private SortedDictionary<int, string> _configuredCables = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> _defaultCables = new SortedDictionary<int, string>();
        public SortedDictionary<int, string> ConfiguredCables
        {
            get { return _configuredCables; }
            set { _configuredCables = value; }
        }
        public SortedDictionary<int, string> DefaultCables
        {
            get { return _defaultCables; }
            set { _defaultCables = value; }
        }
        private string _rebootDefaultCable = "";
        /// <summary>
        /// When key "383" exists and the chosen host name is both a configured cable and a value in
        /// HostTypeMapping, the first mapping key with that name goes into "383"; otherwise "383"
        /// reverts to its default. For example, "XUA" sits in slot 0 by default, so if the mapping
        /// has some key k for "XUA", "383" becomes k as text. The name itself is stored in every
        /// case.
        /// </summary>
        public string RebootDefaultCable
        {
            get { return _rebootDefaultCable; }
            set
            {
                var selectedHost = value;
                if (RawParameterDictionary.ContainsKey("383"))
                {
                    var hostMode = GlobalEnumerations.HostTypeMapping();
                    if ((ConfiguredCables.ContainsValue(selectedHost) && hostMode.ContainsValue(selectedHost)))
                    {
                        foreach (var Key in hostMode.Keys)
                        {
                            if (hostMode[Key] == selectedHost)
                            {
                                RawParameterDictionary["383"].CurrentValue.Value = Key.ToString();
                                break;
                            }
                        }
                    }
                    else
                    {
                        RawParameterDictionary["383"].CurrentValue.Value =
                            RawParameterDictionary["383"].DefaultValue.Value;
                    }
                }

                _rebootDefaultCable = value;
            }
        }
        public bool IsCableSettingChanged
        {
            get { return _isCableSettingChanged; }
            set { _isCableSettingChanged = value; }
        }

        public bool IsSuffixPrefixSupported
        {
            get
            {
                return RawParameterDictionary.ContainsKey("235");
            }
        }

        /// <summary>
        /// Checks raw key "392", then the category, then its IsValid flag. A missing key
        /// short-circuits the rest, so a null category is never dereferenced.
        /// </summary>
        public bool IsADFSupported
        {
            get
            {
                return RawParameterDictionary.ContainsKey("392") && ADFParameterCat != null && ADFParameterCat.IsValid;
            }
        }
        public bool IsDLSupported
        {
            get
            {
                return RawParameterDictionary.ContainsKey("646") && DLParsingParameterCat != null && DLParsingParameterCat.IsSupported;
            }
        }
        /// <summary>
        /// True when any CAP_FORMATING capability ID contains "MDF" and raw key "834" exists. Items
        /// that are not Capability are skipped, and a missing CAP_FORMATING entry gives false
        /// rather than an exception.
        /// </summary>
        public bool IsMDFSupported
        {
            get
            {
                if (Capabilities.ContainsKey(GlobalEnumerations.NGScannerCapabilities.CAP_FORMATING))
                {
                    foreach (var item in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_FORMATING].Capabilities)
                    {
                        if (item is Capability)
                        {
                            var capabilityList = (Capability)item;
                            if (capabilityList.ID.Contains("MDF"))
                            {
                                if (RawParameterDictionary.ContainsKey("834"))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Same search as IsMDFSupported with "UDI" in the ID. Both features depend on the same raw
        /// key "834".
        /// </summary>
        public bool IsUDISupported
        {
            get
            {
                if (Capabilities.ContainsKey(GlobalEnumerations.NGScannerCapabilities.CAP_FORMATING))
                {
                    foreach (var item in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_FORMATING].Capabilities)
                    {
                        if (item is Capability)
                        {
                            var capabilityList = (Capability)item;
                            if (capabilityList.ID.Contains("UDI"))
                            {
                                if (RawParameterDictionary.ContainsKey("834"))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
        }

        public bool IsPLISupported
        {
            get
            {
                return RawParameterDictionary.ContainsKey("2115");
            }
        }

        /// <summary>
        /// Examines only the top-level items of ScannerParameters, not nested groups, for a group
        /// name containing "BLUETOOTH". The match is case-sensitive.
        /// </summary>
        public bool IsBluetoothScanner
        {
            get
            {
                if (ScannerParameters == null || ScannerParameters.Count == 0)
                {
                    return false;
                }
                foreach (ParameterItem scannerItem in ScannerParameters)
                {
                    if (scannerItem.ItemType == GlobalEnumerations.NGItemTypes.GROUP)
                    {
                        var parameterGroup = (ParameterGroup)scannerItem.Item;
                        if (parameterGroup.Name.Contains("BLUETOOTH"))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True as soon as an XUA or BTR protocol lists SCN-SYNP-PROG-1.0. Otherwise it is true
        /// only when some protocol starts with XSA and none starts with XUA or BTR. For example,
        /// XSA-45078-0 together with XUA-45001-9 lacking that capability gives false, while XSA
        /// alone gives true. Any exception, including a missing CAP_PROGRAMMING entry, gives false.
        /// </summary>
        public bool IsCableProgrammable
        {
            get {
                try
                {
                    bool hasXUABTR = false;
                    bool hasXSA = false;
                    foreach (var item in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                    {
                        var protocol = (Protocol)item;
                        if (protocol.ID.StartsWith("XSA"))
                        {
                            hasXSA = true;
                        }
                        if (protocol.ID.StartsWith("XUA") || protocol.ID.StartsWith("BTR"))
                        {
                            hasXUABTR = true;
                            foreach (Capability capability in protocol.CapabilityList)
                            {
                                if (capability.ID == "SCN-SYNP-PROG-1.0")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return hasXSA && !hasXUABTR;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Searches every protocol, not only XUA or BTR ones, and takes the last three characters
        /// of the matching ID. "SCN-SYNP-PROG-1.0" yields "1.0", and absence or failure also yields
        /// "1.0".
        /// </summary>
        public string SynapseVersion
        {
            get {
                try
                {
                    foreach (var item in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                    {
                        var protocol = (Protocol)item;
                        foreach (Capability capability in protocol.CapabilityList)
                        {
                            if (capability.ID == "SCN-SYNP-PROG-1.0")
                            {
                                return capability.ID.Substring(capability.ID.Length-3);
                            }
                        }
                    }
                    return "1.0";//Default
                }
                catch (Exception)
                {
                    return "1.0";
                }
            }
        }

        /// <summary>
        /// Resets the first group with this name found depth-first anywhere in the tree, together
        /// with all its nested groups. Returns false when no group matches.
        /// </summary>
        public bool SetGroupSettingsToDefault(string groupName)
        {
            var parameterGroup = SearchScannerParaGroup(ScannerParameters, groupName);
            if (parameterGroup == null)
            {
                return false;
            }
            SetGroupToDefault(parameterGroup);
            return true;
        }
        /// <summary>
        /// For each item, the default value goes through SetCurrentValue, and the caption and
        /// caption text ID are then copied directly. Nested groups recurse.
        /// </summary>
        private void SetGroupToDefault(ParameterGroup selectedNode)
        {
            foreach (ParameterItem item in selectedNode.Items)
            {
                if (item.ItemType == GlobalEnumerations.NGItemTypes.ITEM)
                {
                    var parameter = (Parameter)item.Item;
                    parameter.SetCurrentValue(parameter.DefaultValue.Value);
                    parameter.CurrentValue.Caption = parameter.DefaultValue.Caption;
                    parameter.CurrentValue.CaptionTextID = parameter.DefaultValue.CaptionTextID;
                }
                if (item.ItemType == GlobalEnumerations.NGItemTypes.GROUP)
                {
                    SetGroupToDefault((ParameterGroup)item.Item);
                }
            }
        }

        /// <summary>
        /// A null parent gives null instead of throwing.
        /// </summary>
        public ParameterGroup SearchScannerParaGroup(ParameterGroup parentGroup, string groupName)
        {
            if (parentGroup == null)
            {
                return null;
            }
            return SearchScannerParaGroup(parentGroup.Items, groupName);
        }

        /// <summary>
        /// Depth-first pre-order: a group's own name is tested before its children, and each
        /// sibling's subtree is searched before the next sibling. The list must not be null.
        /// </summary>
        public ParameterGroup SearchScannerParaGroup(List<ParameterItem> scannerParameterList, string groupName)
        {
            foreach (var scannerItem in scannerParameterList)
            {
                if (scannerItem.ItemType == GlobalEnumerations.NGItemTypes.GROUP)
                {
                    var foundGroup = ((ParameterGroup)scannerItem.Item);
                    if (foundGroup.Name == groupName)
                        return foundGroup;
                    else
                    {
                        var result = SearchScannerParaGroup(foundGroup.Items, groupName);
                        if (result != null) return result;
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Builds a new list on each read from protocols whose ID starts with PBC, dropping those
        /// whose BarcodeID is "Invalid". There is no catch, so a missing CAP_PROGRAMMING entry
        /// throws.
        /// </summary>
        public List<ProgrammingBarcodeType> SupportedProgrammingBarcodeTypes
        {
            get
            {
                var ProgrammingBarcode = new List<ProgrammingBarcodeType>();
                foreach (var item in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                {
                    var protocol = (Protocol)item;
                    if (protocol.ID.StartsWith("PBC"))
                    {
                        var pbc = new ProgrammingBarcodeType(protocol);
                        if (pbc.BarcodeID != "Invalid")
                        {
                            ProgrammingBarcode.Add(pbc);
                        }
                    }
                }
                return ProgrammingBarcode;
            }
        }

        /// <summary>
        /// Maps protocols that are not PBC and carry SCN-PARAM-PROG to enum values by exact ID,
        /// skipping IDs not listed. The list can hold duplicates: XUA-45001-9 and XUA-45001-10 both
        /// add USB_SNAPI. A missing CAP_PROGRAMMING entry throws.
        /// </summary>
        public List<GlobalEnumerations.EConfigurationProtocols> SupportedEProgrammingProtocols
        {
            get
            {
                var eConfigProtocols = new List<GlobalEnumerations.EConfigurationProtocols>();
                foreach (var item in Capabilities[GlobalEnumerations.NGScannerCapabilities.CAP_PROGRAMMING].Protocols)
                {
                    var protocol = (Protocol)item;
                    if (!protocol.ID.StartsWith("PBC"))
                    {
                        var count = protocol.CapabilityList.Count(cap => cap.ID == "SCN-PARAM-PROG");
                        if (count > 0)
                        {
                            switch (protocol.ID)
                            {
                                case "XUA-45001-1":
                                    eConfigProtocols.Add(GlobalEnumerations.EConfigurationProtocols.USB_IBM_OPOS);
                                    break;
                                case "XUA-45001-9":
                                case "XUA-45001-10":
                                    eConfigProtocols.Add(GlobalEnumerations.EConfigurationProtocols.USB_SNAPI);
                                    break;
                                case "XSA-45078-0":
                                case "XSA-45078-1":
                                    eConfigProtocols.Add(GlobalEnumerations.EConfigurationProtocols.RS232_SPCI);
                                    break;
                                case "SSI-383-9":
                                    eConfigProtocols.Add(GlobalEnumerations.EConfigurationProtocols.RS232_SSI);
                                    break;
                            }
                        }
                    }
                }

                return eConfigProtocols;
            }
        }
        /// <summary>
        /// Returns an empty list unless IsRSM2 holds and raw key "45001" exists; each listed value
        /// of that key then adds modes. For example, values "3", "9" and "10" give DATA_USB_HID,
        /// IMAGE_USB_SNAPI and DATA_USB_SNAPI.
        /// </summary>
        public List<GlobalEnumerations.ScannerCommunicationMode> SupportedCommunicationModes
        {
            get
            {
                var list = new List<GlobalEnumerations.ScannerCommunicationMode>();
                if (IsRSM2 && RawParameterDictionary.ContainsKey("45001"))
                {
                    var hostMode = RawParameterDictionary["45001"];
                    foreach (var paraValue in hostMode.ParaValues.Values)
                    {
                        switch (paraValue.Value)
                        {
                            case "1":
                                list.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_OPOS);
                                break;
                            case "3":
                                list.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_HID);
                                break;
                            case "9":
                                list.Add(GlobalEnumerations.ScannerCommunicationMode.IMAGE_USB_SNAPI);
                                // The Contains checks keep DATA_USB_SNAPI from appearing twice
                                // when both "9" and "10" are listed.
                                if (!list.Contains(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_SNAPI))
                                {
                                    list.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_SNAPI);
                                }
                                break;
                            case "10":
                                if (!list.Contains(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_SNAPI))
                                {
                                    list.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_SNAPI);
                                }
                                break;
                        }
                    }
                    // A plugin whose first model starts with MP6 replaces everything gathered
                    // above with DATA_USB_OPOS alone.
                    if (Plugin != null && Plugin.Models.Count > 0 && Plugin.Models[0].StartsWith("MP6"))
                    {
                        list.Clear();
                        list.Add(GlobalEnumerations.ScannerCommunicationMode.DATA_USB_OPOS);
                    }
                }
               
                return list;
            }
        }

        public bool SupportDisableScanningParameterBarcodes
        {
            get
            {
                return RawParameterDictionary.ContainsKey("236");
            }
        }

        /// <summary>
        /// Reads Plugin without a null check, so Plugin must be non-null when this runs.
        /// </summary>
        public bool IsRSM2
        {
            get { return Plugin.RSMVersion >= 2; }
        }

        /// <summary>
        /// Holds the construction time until a value is assigned.
        /// </summary>
        private DateTime _configFileModifiedDate = DateTime.Now;
        public DateTime ConfigFileModifiedDate
        {
            get { return _configFileModifiedDate; }
            set { _configFileModifiedDate = value; }
        }

        public bool IsCofigRetrivedFromScanner
        {
            get { return _isRetrived; }
            set { _isRetrived = value; }
        }

        public string TriggerParameterVersion { get; set; }

        #endregion
    }    
}
