/*
 * Keeps the data formatting state behind the GUI: numbered rule sets of formatting rules,
 * preferred symbol options, the decode time step and a memory budget. Rule sets report memory
 * changes to RefreshMemory. RefreshMemory raises MemoryChangeDelegateEvent, then compares the
 * public TotalMemoryUsed value with the buffer size given to the constructor and returns SUCCESS
 * or TOTAL_MEMORY_EXCEED. RemoveEmptyRules drops invalid rules, renumbers the rest, pulls later
 * sets' rules forward into empty sets and recomputes visibility and the group move buttons.
 * BackupMDFDataState saves the setting and, in MDF mode, clones of every rule;
 * RestoreModifyDataState puts them back. Several setters raise change events, and memory
 * utilization drives a critical flag at 75 percent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MeltaLor
{
    /// <summary>
    /// MDFParaCat is data model interface for GUI and other project. It handles MDF Rules management and variable window building except GUI operation.
    /// </summary>
    public class MDFParaCat
    {
        /// <summary>
        /// Rule sets keyed by number; EnableRuleSet and UpdateRuleSetVisibility reach sets both by
        /// key and by their Index property, so the two are expected to agree.
        /// </summary>
        private Dictionary<int, MDFRuleSet> _ruleSets = new Dictionary<int, MDFRuleSet>();
        private MDFGlobalData _globalData;
        private PreferredSymbolData _prefSymbol = new PreferredSymbolData();
        /// <summary>
        /// Static, so every instance shares one flag: the most recently constructed instance
        /// decides what IsValid returns for all of them.
        /// </summary>
        private static bool _isValid = false;
        /// <summary>
        /// Buffer size, in the same units as the rule memory figures; written once by the
        /// constructor.
        /// </summary>
        private double _memory = 0;
        private double _memoryAvailable = 0;
        private double _memoryUtilized = 0;
        private double _totalMemoryUsed = 0;
        private bool _discardBarcodeNotWithinPatMatch = false;
        private GlobalEnumerations.DataFormattingSettings _mdfSetting;
        private double _decodeTimeMDF;
        private bool _undecodableRulesPresent = false;
        private bool isMdfRulesPresent;
        private double _memoryUtilizedPercentage = 0;

        /// <summary>
        /// Snapshot written by BackupMDFDataState and read by RestoreModifyDataState.
        /// </summary>
        private GlobalEnumerations.DataFormattingSettings _mdfSettingRestorePoint;
        /// <summary>
        /// Restore-point sets are created once per key and then reused; each backup replaces their
        /// rules with fresh clones.
        /// </summary>
        private Dictionary<int, MDFRuleSet> _ruleSetsRestorePoint = new Dictionary<int, MDFRuleSet>();

        private bool _isCriticalPoint = false;
        /// <summary>
        /// Utilization percentage at or above which IsCriticalPoint turns true, so a floored 75
        /// already counts as critical.
        /// </summary>
        private int _critialPoint = 75;
        /// <summary>
        /// Direction of the last real change to DecodeTimeMDF; it decides which end of a decode
        /// time range is inclusive.
        /// </summary>
        private bool IsIncreasing = true;

        /// <summary>
        /// Index of the rule set shown in the GUI; RemoveEmptyRules moves it to the first set that
        /// still has rules.
        /// </summary>
        private int _visibleRuleSetIndex = 0;

        private double _prevDecodeTimeMDF;


        public event EventHandler MDFSettingChanged;
        public event EventHandler MemoryChanged;
        public event EventHandler MemoryAvailableChanged;
        public event EventHandler MemoryUtilizedChanged;
        public event EventHandler IsCriticalPointChanged;
        public event EventHandler VisibleRuleSetIndexChanged;

        public bool IsRulesPresentInHexBuffer
        {
            get
            {
                return isMdfRulesPresent;
            }

            set
            {
                isMdfRulesPresent = value;
            }
        }

        public bool IsAllBarcodesWithInSingleFrame { get; set; }

        public bool DiscardBarcodeNotWithInPatternMatch
        {
            get { return _discardBarcodeNotWithinPatMatch; }
            set { _discardBarcodeNotWithinPatMatch = value; }
        }

        public double DecodeTimeMDF
        {
            get { return _decodeTimeMDF; }
            set
            {
                // The previous value is overwritten even when the new one is equal, and an
                // unchanged value returns early, leaving IsIncreasing and the range settings from
                // the last real change.
                _prevDecodeTimeMDF = _decodeTimeMDF;
                _decodeTimeMDF = value;
                if (_prevDecodeTimeMDF == _decodeTimeMDF)
                    return;

                // Rising values match ranges as [min, max) and falling values as (min, max], so a
                // boundary value belongs to the range being entered. Example with ranges 0 to 100
                // step 5 and 100 to 1000 step 50: rising from 95 to 100 picks step 50 and lower
                // bound 100, falling from 150 to 100 picks step 5 and lower bound 0.
                IsIncreasing = _prevDecodeTimeMDF < _decodeTimeMDF;
                
                // GlobalData is set only by a constructor given valid global data; the first
                // matching range in enumeration order wins, and a value outside every range keeps
                // the previous increment and lower bound.
                if (GlobalData.DecodeTimeRanges != null)
                {
                    foreach (var rangeItem in GlobalData.DecodeTimeRanges.Values)
                    {
                        if (IsIncreasing)
                        {
                            if (_decodeTimeMDF >= rangeItem.RangeMin && _decodeTimeMDF < rangeItem.RangeMax)
                            {
                                GlobalData.DecodeTimeIncrement = rangeItem.RangeIncrement;
                                GlobalData.DecodeTimeLowerRange = rangeItem.RangeMin;
                                break;
                            }
                        }
                        else
                        {
                            if (_decodeTimeMDF <= rangeItem.RangeMax && _decodeTimeMDF > rangeItem.RangeMin)
                            {
                                GlobalData.DecodeTimeIncrement = rangeItem.RangeIncrement;
                                GlobalData.DecodeTimeLowerRange = rangeItem.RangeMin;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public int VisibleRuleSetIndex
        {
            get { return _visibleRuleSetIndex; }
            set
            {
                _visibleRuleSetIndex = value;
                // Raised on every assignment, even when the index does not change.
                if (VisibleRuleSetIndexChanged != null)
                {
                    VisibleRuleSetIndexChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool IsCriticalPoint
        {
            get { return _isCriticalPoint; }
            set
            {
                _isCriticalPoint = value;
                // Raised on every assignment, so each MemoryUtilizedPercentage update notifies
                // listeners even when the flag keeps its value.
                if (IsCriticalPointChanged != null)
                {
                    IsCriticalPointChanged(this, EventArgs.Empty);
                }
            }
        }

        public MDFGlobalData GlobalData
        {
            get { return _globalData; }
            private set { _globalData = value; }
        }

        public bool UndecodableRulesPresent
        {
            get { return _undecodableRulesPresent; }
            set { _undecodableRulesPresent = value; }
        }

        public PreferredSymbolData PreferredSymbol
        {
            get { return _prefSymbol; }
            set { _prefSymbol = value; } 
        }

        public bool IsValid
        {
            get { return _isValid; }
        }

        /// <summary>
        /// Gets or sets current MDF type setting
        /// </summary>
        public GlobalEnumerations.DataFormattingSettings MDFSetting
        {
            get { return _mdfSetting; }
            set
            {
                // The event fires before the new value is stored, so handlers reading MDFSetting
                // still see the old setting; assigning the same value raises nothing.
                if (_mdfSetting != value)
                {
                    if (MDFSettingChanged != null)
                        MDFSettingChanged(this, EventArgs.Empty);
                }
                _mdfSetting = value;
            }
        }

        public double Memory
        {
            get { return _memory; }
            private set
            {
                // The constructor writes _memory directly, so no MemoryChanged event is raised for
                // the initial buffer size.
                _memory = value;
                if (MemoryChanged != null)
                {
                    MemoryChanged(this, EventArgs.Empty);
                }
            }
        }

        public double MemoryAvailable
        {
            get
            {
                // Recomputed from Memory and MemoryUtilized on every read, so a value given to the
                // setter lasts only until the next read; the setter's lasting effect is raising
                // MemoryAvailableChanged.
                _memoryAvailable = Memory - MemoryUtilized;
                return _memoryAvailable;
            }
            set
            {
                _memoryAvailable = value;
                if (MemoryAvailableChanged != null)
                {
                    MemoryAvailableChanged(this, EventArgs.Empty);
                }
            }
        }

        public double MemoryUtilized
        {
            get { return _memoryUtilized; }
            set
            {
                _memoryUtilized = value;
                if (MemoryUtilizedChanged != null)
                {
                    MemoryUtilizedChanged(this, EventArgs.Empty);
                }
                // Example: Memory 2048 and utilized 1536 give Floor(75.0) = 75, which reaches the
                // threshold and sets IsCriticalPoint; 1535 gives 74.95, floored to 74, which
                // clears it. With Memory 0 or a negative utilization the percentage is 0 and all
                // of Memory counts as available.
                if ((Memory > 0) && (MemoryUtilized >= 0))
                {
                    MemoryUtilizedPercentage = Math.Floor((MemoryUtilized / Memory) * 100);
                    MemoryAvailable = Memory - MemoryUtilized;
                }
                else
                {
                    MemoryUtilizedPercentage = 0;
                    MemoryAvailable = Memory;
                }
            }
        }

        public double MemoryUtilizedPercentage
        {
            get { return _memoryUtilizedPercentage; }
            set
            {
                _memoryUtilizedPercentage = value;
                IsCriticalPoint = (_memoryUtilizedPercentage >= _critialPoint);
            }
        }

        /// <summary>
        /// Set only from outside in this class; RefreshMemory compares it with Memory after raising
        /// MemoryChangeDelegateEvent.
        /// </summary>
        public double TotalMemoryUsed { get { return _totalMemoryUsed; } set { _totalMemoryUsed = value; } }

        public Dictionary<int, MDFRuleSet> RuleSets
        {
            get
            {
                return _ruleSets;
            }
            private set
            {
                // Each rule set's memory change is routed to RefreshMemory and every rule gets
                // this instance's GlobalData, so GlobalData must already be assigned when this
                // runs; a null dictionary throws in the loop.
                _ruleSets = value;
                foreach (MDFRuleSet ruleSet in _ruleSets.Values)
                {
                    ruleSet.MemoryChangedEvent += RuleSet_MemoryChangedEvent;
                    foreach (MDFRule rule in ruleSet.Rules)
                    {
                        rule.GlobalData = GlobalData;
                    }
                }

            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="globalData">object of MDFGlobalData class</param>
        /// <param name="ruleSets">object of Dictionary List of MDFRuleSet</param>
        /// <param name="bufferSize">Buffer size of NGL or NGLA</param>
        public MDFParaCat(MDFGlobalData globalData, Dictionary<int, MDFRuleSet> ruleSets, int bufferSize)
        {
            // Null or invalid global data leaves the empty default dictionary, zero memory and a
            // null GlobalData in place.
            if ((globalData != null) && (globalData.IsValid))
            {
                _globalData = globalData;
                _memory = bufferSize;
                // Must follow the GlobalData assignment because the RuleSets setter copies
                // GlobalData into every rule.
                RuleSets = ruleSets;
                _decodeTimeMDF = _globalData.DecodeTimeDefault;
                _isValid = true;
            }
            else
            {
                _isValid = false;
            }
        }
        
        /// <summary>
        /// check if the settings are in default state
        /// </summary>
        /// <returns>Returns true of settings are at default</returns>
        public bool IsPSDefault()
        {
            // Same checks as IsPSOptionsDefault plus the enabled flag, which must also be off.
            if (IsPSSettingChanged() || IsPSCodeTypeChanged() || IsPSCriteriaChanged() || IsMDFOverrideChanged() 
                || PreferredSymbol.PriorotizationTime != PreferredSymbol.DefaultPrioritizationTime)
                return false;

            return true;
        }

        /// <summary>
        /// Checks if the Preferred Symbol options are in their default state
        /// </summary>
        /// <returns>Returns true if the options are set to their default state.</returns>
        public bool IsPSOptionsDefault()
        {
            if (IsPSCodeTypeChanged() || IsPSCriteriaChanged() || IsMDFOverrideChanged() ||
                PreferredSymbol.PriorotizationTime != PreferredSymbol.DefaultPrioritizationTime)
                return false;

            return true;

        }



        /// <summary>
        /// Sets the preferred symbol setting to their default values.
        /// </summary>
        public void RevertPreferredSymbolSettingsToDefault()
        {
            if (PreferredSymbol != null)
            {
                PreferredSymbol.IsEnabled = false;
                // The default time goes through a string because SetPSPrioritizationTime parses
                // its input.
                SetPSPrioritizationTime(PreferredSymbol.DefaultPrioritizationTime.ToString());
                SetMulticodeOverrideSelection("0");
                // Clearing goes through SetPreferredSymbolBarcodes, which runs RefreshMemory and
                // reinstates the previous selection if that reports TOTAL_MEMORY_EXCEED; the
                // returned code is not checked here.
                SetPreferredSymbolBarcodes(new List<string>());
                // These arguments match what IsPSCriteriaChanged treats as default: code length 0,
                // match selection 0, position 1 and three empty strings.
                UpdatePSCriteria(new List<int> { 0, 0, 0 }, 0, new List<string> { "", "", "" }, 1, 0);

            }
        }

        public void EnableRuleSet(int index)
        {
            // The set is found by its Index property but neighbours are reached by dictionary key,
            // so index must name an existing set whose key equals its Index; with no match ruleSet
            // stays null and the next line throws.
            MDFRuleSet ruleSet = RuleSets.Values.Where(tempSet => tempSet.Index == index).FirstOrDefault();
            // Only the set whose Index is Count - 1 hides its link.
            ruleSet.RuleLinkVisibility = ruleSet.Index + 1 == RuleSets.Count ? Visibility.Collapsed : Visibility.Visible;
            ruleSet.RuleSetVisibility = Visibility.Visible;
            ruleSet.IsEnabled = true;
            ruleSet.ActivateGroupDownButton = false;
            ruleSet.ReSetAdvancedSettings();
            // Enabling set n takes the link from n - 1 and gives it a down button, and gives n an
            // up button; set 0 never gets an up button.
            if (index > 0)
            {
                RuleSets[index - 1].RuleLinkVisibility = Visibility.Collapsed;
                RuleSets[index - 1].ActivateGroupDownButton = true;
                RuleSets[index].ActivateGroupUpButton = true;
            }
            if (index == 0)
            {
                RuleSets[index].ActivateGroupUpButton = false;
            }
        }

        public bool IsDefault
        {
            get
            {
                // Undecodable rules always make the state non-default. In the MDF modes and
                // COMPLEX_DATA it is default only while every rule set is empty; every other
                // setting counts as default.
                if (UndecodableRulesPresent)
                {
                    return false;
                }

                if (MDFSetting == GlobalEnumerations.DataFormattingSettings.MDF || MDFSetting == GlobalEnumerations.DataFormattingSettings.MDF_INTRO
                    || MDFSetting == GlobalEnumerations.DataFormattingSettings.MDF_BASIC || MDFSetting == GlobalEnumerations.DataFormattingSettings.COMPLEX_DATA)
                {
                    return RuleSets.Values.All(o => o.Rules.Count <= 0); ;
                }
                return true;
            }
        }

        /// <summary>
        /// Clears all the mdf rules.
        /// </summary>
        public void ClearMDFRules()
        {
            // Each list is cleared directly, then memory is refreshed once for all sets.
            foreach (MDFRuleSet ruleSet in RuleSets.Values)
                ruleSet.Rules.Clear();

            RefreshMemory();
        }

        /// <summary>
        /// Remove empty mdf rules
        /// </summary>
        public void RemoveEmptyRules()
        {
            foreach (MDFRuleSet ruleSet in RuleSets.Values)
            {
                if (ruleSet.HasRules)
                {
                    // Iterates over a copy because RemoveRule changes the set's list; rules are
                    // removed by their current Index, before any renumbering.
                    List<MDFRule> rules = ruleSet.Rules.GetRange(0, ruleSet.Rules.Count);

                    foreach (MDFRule rule in rules)
                    {
                        if (!rule.IsValid)
                        {
                            ruleSet.RemoveRule(rule.Index);
                        }
                    }
                }
            }
            // Renumbering comes before compaction; the visible set then becomes the first, in
            // dictionary order, that still has rules, or 0 when none do.
            ReorderRuleIndexes();
            ReorderRuleSets();

            MDFRuleSet firstRuleSet = RuleSets.Values.FirstOrDefault(o => o.Rules.Count > 0);
            VisibleRuleSetIndex = firstRuleSet == null ? 0 : firstRuleSet.Index;
        }

        

        public void ReorderRuleSets()
        {
            // Each empty set takes the rules, custom name, prefix and suffix of the first later
            // set with rules, which is left empty; other properties such as IsEnabled stay with
            // their set. Example: sets 0 empty, 1 holding A and 2 holding B become 0 A, 1 B, 2
            // empty, because set 1 is refilled from set 2 on its own turn.
            foreach (MDFRuleSet ruleSet in RuleSets.Values)
            {
                if (!ruleSet.HasRules)
                {
                    foreach (MDFRuleSet tempRuleSet in RuleSets.Values)
                    {
                        if(tempRuleSet.Index > ruleSet.Index && tempRuleSet.HasRules)
                        {
                            foreach(MDFRule rule in tempRuleSet.Rules)
                            {
                                // Rules are added straight to the list rather than through
                                // AddRule, and keep their existing Index values.
                                ruleSet.Rules.Add(rule);
                            }
                            ruleSet.CustomName          = tempRuleSet.CustomName;
                            ruleSet.Prefix              = tempRuleSet.Prefix;
                            ruleSet.Suffix              = tempRuleSet.Suffix;

                            tempRuleSet.Rules.Clear();
                            tempRuleSet.CustomName          = "";
                            tempRuleSet.Prefix              = "";
                            tempRuleSet.Suffix              = "";
                            break;
                        }
                    }
                }
            }
            UpdateRuleSetVisibility();
        }

        public void UpdateRuleSetVisibility()
        {
            // lastruleSetIndex tracks the Index of the most recent visible set; before one is seen
            // it stays 0, so a leading hidden set touches set 0's down button.
            MDFRuleSet lastRuleSet = null;
            int lastruleSetIndex = 0;
            foreach (MDFRuleSet ruleSet in RuleSets.Values)
            {
                if (ruleSet.HasRules)
                {
                    ruleSet.RuleSetVisibility = Visibility.Visible;
                    if (ruleSet.Index + 1 != RuleSets.Count)//Last rule doesn't have link
                        ruleSet.RuleLinkVisibility = Visibility.Visible;

                    // When a later set with rules is found, the previously seen one loses its
                    // link, so after the loop at most the last set with rules shows a link, and
                    // only if its Index is not Count - 1.
                    if (lastRuleSet != null && lastRuleSet.HasRules)
                        lastRuleSet.RuleLinkVisibility = Visibility.Collapsed;

                    lastRuleSet = ruleSet;
                }
                else
                {
                    // Empty sets are disabled and hidden together with their link.
                    ruleSet.IsEnabled = false;
                    ruleSet.RuleSetVisibility = Visibility.Collapsed;
                    ruleSet.RuleLinkVisibility = Visibility.Collapsed;
                }

                if( ruleSet.RuleSetVisibility == Visibility.Visible)
                {
                    // Up is on for every visible set except Index 0. Down is off when the Index
                    // equals the number of sets with rules minus one, which marks the last one
                    // once ReorderRuleSets has packed rules to the front. Example: with rules in
                    // sets 0, 1 and 2, only set 2 loses its down button.
                    lastruleSetIndex = ruleSet.Index;                    
                    RuleSets[lastruleSetIndex].ActivateGroupUpButton = (lastruleSetIndex != 0);
                    RuleSets[lastruleSetIndex].ActivateGroupDownButton = (lastruleSetIndex != RuleSets.Values.Where(r => r.HasRules == true).Count() - 1);
                }
                else
                {
                    // A hidden set turns off the down button of the nearest visible set before it.
                    RuleSets[lastruleSetIndex].ActivateGroupDownButton = false;
                }
            }
        }

        public void UpdatePSCriteria(List<int> barcodeTypes, int codeLengthSelection, List<string> stringVals, int strToMatchPos, int strToMatchSel)
        {
            PreferredSymbol.UpdateCriteria(barcodeTypes, codeLengthSelection, stringVals, strToMatchPos, strToMatchSel);   
        }

        public GlobalEnumerations.MDFReturnCodes SetPreferredSymbolBarcodes(List<string> selectedBarcodes)
        {            
            // A copy of the current selection is kept so it can be put back if the new one does
            // not fit in memory.
            List<BarcodeList> prevList = new List<BarcodeList>();
            prevList.AddRange(PreferredSymbol.SelectedBarcodes);

            PreferredSymbol.SelectedBarcodes.Clear();
            foreach (string barcodeName in selectedBarcodes)
            {
                // Names are compared with string Equals against each barcode type's Name, so
                // matching is exact and case-sensitive; unknown names are skipped and a repeated
                // name is added again.
                foreach(KeyValuePair<string, BarcodeList> barcode in GlobalData.BarcodeTypes)
                {
                    if (barcodeName.Equals(barcode.Value.Name))
                    {
                        PreferredSymbol.SelectedBarcodes.Add(barcode.Value);
                        break;
                    }
                }
            }


            // Memory is checked with the new selection in place; on TOTAL_MEMORY_EXCEED the
            // previous list is installed again, and the code is returned either way so the caller
            // can report it.
            GlobalEnumerations.MDFReturnCodes temp = RefreshMemory();
            if (temp == GlobalEnumerations.MDFReturnCodes.TOTAL_MEMORY_EXCEED)
            {
                PreferredSymbol.SelectedBarcodes.Clear();
                PreferredSymbol.SelectedBarcodes = prevList;
            }

            return temp;
        }

        /// <summary>
        /// Sets the Preferred Symbol Prioritization time.
        /// </summary>
        /// <param name="prioriTime">Input time from GUI</param>
        /// <returns>MDFReturnCodes</returns>
        public GlobalEnumerations.MDFReturnCodes SetPSPrioritizationTime(string prioriTime)
        {
            try
            {
                // Convert.ToInt32 turns null into 0 and throws on text that is not a number or
                // does not fit an int; such input is caught and leaves the stored time unchanged.
                PreferredSymbol.PriorotizationTime = Convert.ToInt32(prioriTime);                
                return GlobalEnumerations.MDFReturnCodes.SUCCESS;
            }
            catch (Exception)
            {
                return GlobalEnumerations.MDFReturnCodes.SUCCESS;
            }

        }

        /// <summary>
        /// Sets the preferred symbol override selection.
        /// </summary>
               
        /// <param name="boolval">Input either 0 or 1 </param>
        public void SetMulticodeOverrideSelection(string boolval)
        {
            try
            {                
                // The string is parsed as an integer first, so "0" gives false and any other
                // integer, such as "2", gives true; text like "true" fails parsing and is ignored.
                PreferredSymbol.IsOverridenByMDF = Convert.ToBoolean(Convert.ToInt32(boolval));

            }
            catch (Exception)
            {
               //Do Nothing.
            }

        }
        
        /// <summary>
        /// Sets the preferred symbol prioritization max value
        /// </summary>
        /// <param name="prioriMaxVal">cmd string value of prioritization max value</param>
        public void SetPSPrioritizationMaxVal(string prioriMaxVal)
        {
            try
            {
                // Same parsing rule as the other setters here: null becomes 0 and unparsable input
                // leaves the stored value as it was.
                PreferredSymbol.MaxPrioritizationTime = Convert.ToInt32(prioriMaxVal);                
            }
            catch (Exception)
            {
                //Do Nothing.
            }
        }

        /// <summary>
        /// Sets the preferred symbol prioritization min value
        /// </summary>
        /// <param name="prioriMinVal">cmd string value of prioritization min value</param>
        public void SetPSPrioritizationMinVal(string prioriMinVal)
        {
            try
            {
                PreferredSymbol.MinPrioritizationTime = Convert.ToInt32(prioriMinVal);
            }
            catch (Exception)
            {
                //Do Nothing.
            }
        }

        /// <summary>
        /// Sets the preferred symbol prioritization increment value
        /// </summary>
        /// <param name="prioriIncrement">cmd string value of prioritization increment value</param>
        public void SetPSPrioritizationIncrement(string prioriIncrement)
        {
            try
            {
                PreferredSymbol.IncrementPrioritizationTime = Convert.ToInt32(prioriIncrement);
            }
            catch (Exception)
            {
                //Do Nothing.
            }
        }

        /// <summary>
        /// Sets the preferred symbol Maximum Acceptable Codes
        /// </summary>
        /// <param name="maxCodeTypes">cmd string value of max acceptable codes</param>
        public void SetPSMaxCodeTypes(string maxCodeTypes)
        {
            try
            {
                PreferredSymbol.MaxAllowedCodeTypes = Convert.ToInt32(maxCodeTypes);
            }
            catch (Exception)
            {
                //Do Nothing.
            }
        }

        /// <summary>
        /// Sets the preferred symbol prioritization default value
        /// </summary>
        /// <param name="prioriDefault">cmd string value of prioritization default value</param>
        public void SetPSPrioritizationDefault(string prioriDefault)
        {
            try
            {
                PreferredSymbol.DefaultPrioritizationTime = Convert.ToInt32(prioriDefault);
            }
            catch (Exception)
            {
                //Do Nothing.
            }
        }

        /// <summary>
        /// Sets the preferred symbol value. 
        /// </summary>
        /// <param name="boolval">0 or 1</param>
        public void SetPreferredSymbol(string boolval)
        {
            try
            {
                // Uses the same zero or non-zero mapping as SetMulticodeOverrideSelection.
                PreferredSymbol.IsEnabled = Convert.ToBoolean(Convert.ToInt32(boolval));                
            }
            catch (Exception)
            {
                //Do Nothing.
            }
        }

        /// <summary>
        /// Stores MDF data
        /// </summary>
        public void BackupMDFDataState()
        {
            // The setting is saved in every mode, but rules are copied only in MDF mode; the
            // listed modes and any unlisted value save nothing else.
            _mdfSettingRestorePoint = MDFSetting;//Save current state            
            switch (MDFSetting)
            {
                case GlobalEnumerations.DataFormattingSettings.DEFAULT:
                case GlobalEnumerations.DataFormattingSettings.APPEND_TAB:
                case GlobalEnumerations.DataFormattingSettings.APPEND_ENTER:
                case GlobalEnumerations.DataFormattingSettings.COMPLEX_DATA:
                case GlobalEnumerations.DataFormattingSettings.PREFIX_SUFFIX:
                case GlobalEnumerations.DataFormattingSettings.PREFIX_SUFFIX_BASIC:
                case GlobalEnumerations.DataFormattingSettings.ADF:
                case GlobalEnumerations.DataFormattingSettings.ADF_BASIC:
                case GlobalEnumerations.DataFormattingSettings.MDF_INTRO:
                case GlobalEnumerations.DataFormattingSettings.MDF_BASIC:
                    break;
                case GlobalEnumerations.DataFormattingSettings.MDF:
                    foreach (int key in RuleSets.Keys)
                    {
                        // A restore-point set is created the first time its key is backed up and
                        // reused afterwards; GlobalData goes through a local because a property
                        // cannot be passed by ref.
                        if (!_ruleSetsRestorePoint.ContainsKey(key))
                        {
                            MDFGlobalData globalData = GlobalData;                            
                            _ruleSetsRestorePoint.Add(key, new MDFRuleSet(RuleSets[key].IsEnabled, key, RuleSets[key].Name, ref globalData,
                                RuleSets[key].AttributeID));
                        }
                        MDFRuleSet ruleSet =  _ruleSetsRestorePoint[key];
                        // Old copies are dropped and every rule is cloned, so later edits to the
                        // live rules do not reach the backup.
                        ruleSet.Rules.Clear();
                        foreach (MDFRule rule in RuleSets[key].Rules)
                        {
                            MDFRule newRule = rule.Clone();
                            ruleSet.Rules.Add(newRule);
                        }
                    }
                    RefreshMemory();
                    break;
            }
        }

        /// <summary>
        /// Restores MDF data
        /// </summary>
        public void RestoreModifyDataState()
        {
           // Most saved modes restore only the setting; MDF also replaces the live rules. The
           // setting is assigned before the rules change, so MDFSettingChanged handlers run while
           // the old rules are still present.
           switch(_mdfSettingRestorePoint)
           {
               case GlobalEnumerations.DataFormattingSettings.DEFAULT:
                   MDFSetting = GlobalEnumerations.DataFormattingSettings.DEFAULT;
                   break;
               case GlobalEnumerations.DataFormattingSettings.APPEND_TAB:
                   MDFSetting = GlobalEnumerations.DataFormattingSettings.APPEND_TAB;
                   break;
               case GlobalEnumerations.DataFormattingSettings.APPEND_ENTER:
                   MDFSetting = GlobalEnumerations.DataFormattingSettings.APPEND_ENTER;
                   break;
               case GlobalEnumerations.DataFormattingSettings.MDF_BASIC:
                   MDFSetting = GlobalEnumerations.DataFormattingSettings.MDF_BASIC;
                   break;
               case GlobalEnumerations.DataFormattingSettings.MDF_INTRO:
                   MDFSetting = GlobalEnumerations.DataFormattingSettings.MDF_INTRO;
                   break;
               case GlobalEnumerations.DataFormattingSettings.MDF:
                   MDFSetting = GlobalEnumerations.DataFormattingSettings.MDF;
                   // Clearing first leaves the live sets holding exactly the backed-up rules;
                   // every key in the restore point must exist in RuleSets or the indexer throws.
                   ClearMDFRules();

                   foreach (int ruleSetKey in _ruleSetsRestorePoint.Keys)
                   {
                       foreach (MDFRule rule in _ruleSetsRestorePoint[ruleSetKey].Rules)
                       {
                           // Clones are added, so the backup stays usable for another restore.
                           MDFRule newRule = rule.Clone();
                           RuleSets[ruleSetKey].AddRule(ref newRule);
                       }
                   }                                  
                   RefreshMemory();
                   break;
               // Any other saved setting is restored as it was saved.
               default:
                   MDFSetting = _mdfSettingRestorePoint;
                   break;
           } 
        }

        public string SetPreferredSymbolSelection()
        {
            if (PreferredSymbol.SelectedBarcodes != null)
            {
                // Text for the selection control: the Multiple resource for two or more codes, the
                // code's name for one, and the SelectCodes resource for none or a null list.
                if (PreferredSymbol.SelectedBarcodes.Count > 1)
                {
                    return Properties.MeltaLorRes.Multiple;
                }
                else if (PreferredSymbol.SelectedBarcodes.Count == 1)
                {
                    return PreferredSymbol.SelectedBarcodes[0].Name;
                }
                else
                {
                    return Properties.MeltaLorRes.SelectCodes;
                }
            }
            else
            {
                return Properties.MeltaLorRes.SelectCodes;
            }
        }

        /// <summary>
        /// Checks if Preferred Symbol Code types have been changed from the default.
        /// </summary>
        /// <returns>True if Preferred symbol Code Types have been changed from default ,False otherwise</returns>
        public bool IsPSCodeTypeChanged()
        {
            // Any selected code counts as a change because the default selection is empty.
            if (PreferredSymbol.SelectedBarcodes.Count >= 1)
                return true;
            
            return false;
        }       

        /// <summary>
        /// Checks if Preferred Symbol criteria has been changed from the default.
        /// </summary>
        /// <returns>True if Preferred symbol criteria has been changed from default, False otherwise</returns>
        public bool IsPSCriteriaChanged()
        {
            // Default criteria are code length 0, match selection 0, position 1 and three empty
            // match strings; StringToMatch must hold at least three entries.
            if (PreferredSymbol.CodeLengthSelection != 0 || PreferredSymbol.StringToMatchSelection != 0 ||
                PreferredSymbol.StringToMatchPosition != 1 || !String.IsNullOrEmpty(PreferredSymbol.StringToMatch[0]) ||
                !String.IsNullOrEmpty(PreferredSymbol.StringToMatch[1]) || !String.IsNullOrEmpty(PreferredSymbol.StringToMatch[2]))
                return true;

            return false;
        }

        /// <summary>
        /// Checks if Preferred Symbol setting has been changed from the default.
        /// </summary>
        /// <returns>True if Preferred symbol setting has been changed from default , False otherwise</returns>
        public bool IsPSSettingChanged()
        {
            return PreferredSymbol.IsEnabled;
        }

        /// <summary>
        /// Checks if MDF override has been changed from the default.
        /// </summary>
        /// <returns>True if MDF override has been changed from default, False otherwise</returns>
        public bool IsMDFOverrideChanged()
        {
            // The override counts as changed only while at least one code is selected.
            return (PreferredSymbol.SelectedBarcodes.Any() && PreferredSymbol.IsOverridenByMDF);
        }

        /// <summary>
        /// Hands RefreshMemory's result back to the rule set that raised the change.
        /// </summary>
        private GlobalEnumerations.MDFReturnCodes RuleSet_MemoryChangedEvent()
        {
            return RefreshMemory();
        }
        
        /// <summary>
        /// Checks and validates if total memory usage is within its limits.
        /// </summary>
        /// <returns>MDFReturnCodes</returns>
        public GlobalEnumerations.MDFReturnCodes RefreshMemory()
        {
            // this cannot be passed by ref, so a local copy of the reference is handed over; a
            // handler that replaces it does not affect this instance.
            MDFParaCat tempMDFParaCat = this;
            MemoryChangedDelegateEventRaiser(ref tempMDFParaCat);


            // Read after the event handlers have run. Example: Memory 4096 with TotalMemoryUsed
            // 4096 returns SUCCESS, and 4097 returns TOTAL_MEMORY_EXCEED.
            if (Memory - TotalMemoryUsed >= 0)
                return GlobalEnumerations.MDFReturnCodes.SUCCESS;
            else
                return GlobalEnumerations.MDFReturnCodes.TOTAL_MEMORY_EXCEED;
        }


       

        /// <summary>
        /// Reoder indexes of mdf rules. Initially indexes are not in order.
        /// </summary>
        private void ReorderRuleIndexes()
        {
            // Numbers each set's rules 0, 1, 2 and so on in list order, separately for each set.
            foreach (MDFRuleSet ruleSet in RuleSets.Values)
            {
                int index = 0;
                foreach(MDFRule rule in ruleSet.Rules)
                {
                    rule.Index = index;
                    index++;
                }
            }
        }
        
        /// <summary>
        /// Handlers receive the instance by ref, so they can read and update its memory figures
        /// before RefreshMemory checks them.
        /// </summary>
        public delegate void MemoryChangeDelegate(ref MDFParaCat mdfParaCat);
        public event MemoryChangeDelegate MemoryChangeDelegateEvent;

        public void MemoryChangedDelegateEventRaiser(ref MDFParaCat mdfParaCat)
        {
            // Handlers run only when the preferred symbol data is valid or the setting is MDF,
            // MDF_BASIC or MDF_INTRO; otherwise RefreshMemory compares whatever TotalMemoryUsed
            // already holds.
            if (mdfParaCat.PreferredSymbol.IsValid ||
                     MDFSetting == GlobalEnumerations.DataFormattingSettings.MDF ||
                     MDFSetting == GlobalEnumerations.DataFormattingSettings.MDF_BASIC ||
                     MDFSetting == GlobalEnumerations.DataFormattingSettings.MDF_INTRO)
            {
                // Copying the event to a local first stops an unsubscribe between the null check
                // and the call from causing a null invocation.
                MemoryChangeDelegate handler = MemoryChangeDelegateEvent;
                if (handler != null)
                {
                    handler(ref mdfParaCat);
                }
            }
        }
    }
}
