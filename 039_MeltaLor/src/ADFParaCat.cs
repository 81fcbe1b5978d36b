/*
 * Keeps one formatting configuration: the current data formatting mode, its prefix and suffix key
 * codes, and a list of rule view models checked against the memory limits of a shared global data
 * object. RefreshMemory checks each rule's preamble, criteria and action usage. It then totals
 * rule usage into MemoryUtilized, whose setter recomputes percentage and available memory and
 * raises a change event for each. BackupModifyDataState and RestoreModifyDataState work as a pair:
 * the first snapshots the mode plus the rules or prefix and suffix values that mode uses, and the
 * second puts them back. Rules enter through AddRule, which points rules from other global data at
 * this object's global data.
 */
using System;
using System.Collections.Generic;

namespace MeltaLor
{
    public class ADFParaCat
    {
        /// <summary>
        /// Handlers get the instance by reference, but RefreshMemory passes a local variable, so a
        /// handler that reassigns it leaves this object and its callers unchanged.
        /// </summary>
        public delegate void MemoryChangeDelegate(ref ADFParaCat adfParaCat);
        public event MemoryChangeDelegate MemoryChangeDelegateEvent;
        public event EventHandler MemoryAvailableChanged;
        public event EventHandler MemoryUtilizedChanged;
        public event EventHandler MemoryUtilizedPercentageChanged;

        /// <summary>
        /// The object is valid only with a non-null global data that reports itself valid.
        /// Otherwise _GlobalData stays null, and members that read it, such as Memory,
        /// MemoryUtilized's setter and AddRule, throw NullReferenceException.
        /// </summary>
        public ADFParaCat(IAdfGlobalData GlobalData)
        {
            if (GlobalData != null && GlobalData.IsValid == true)
            {
                _GlobalData = GlobalData;
                _IsValid = true;
            }
            else
            {
                _IsValid = false;
            }
        }

        /// <summary>
        /// Returns the first limit broken, checking rules in list order: preamble usage for version
        /// 2 and up, then each criteria section, then action memory. An early return skips the
        /// total, so MemoryUtilized keeps its earlier value. Only when every rule passes is
        /// MemoryUtilized rebuilt from a base of 1 plus each rule's length and rule usage, then
        /// compared with Memory.
        /// </summary>
        public GlobalEnumerations.ADFReturnCodes RefreshMemory()
        {
            ADFParaCat adfParaCat = this;
            MemoryChangedDelegateEventRaiser(ref adfParaCat);

            // Once any rule has major version 2 or higher, this flag stays set for the rest of
            // this loop and for the total loop below.
            bool adf2 = false;     
            foreach (AdfRuleViewModel adfRule in ruleList)
            {
                // System.Version.Parse throws on a null or malformed version string, so one bad
                // rule version aborts the whole refresh.
                System.Version ver = System.Version.Parse(adfRule.Rule.Version);
                if (ver != null && ver.Major >= 2)
                {
                    adf2 = true;
                }

             
                    if (adf2)
                    {
                        if (adfRule.Rule.PreambleMemoryUtilized > adfRule.Rule.PreambleMemory)
                        {
                            return GlobalEnumerations.ADFReturnCodes.PREAMBLE_MEMORY_EXCEED;
                        }
                    }

                // Check for critera exceed 
                foreach (KeyValuePair<int, double> adfCriteriaValue in adfRule.Rule.AdfCriteriaSectionsMemoryUtilized)
                {
                    // Each criteria section is compared on its own against the per-section
                    // CriteriaMemory limit; sections are not summed.
                    if (adfCriteriaValue.Value > adfRule.Rule.CriteriaMemory)
                    {
                        return GlobalEnumerations.ADFReturnCodes.CRITERIA_MEMORY_EXCEED;
                    }
                }

                // Check for action exceed 
                if (adfRule.Rule.ActionMemoryUtilized > adfRule.Rule.ActionMemory)
                {
                    return GlobalEnumerations.ADFReturnCodes.ACTION_MEMORY_EXCEED;
                }
            }

            // Example: Memory 100 and two rules, each with length 20 and rule usage 10, give 1 +
            // 30 + 30 = 61, so 61 percent used, 39 available and SUCCESS. This assignment and each
            // one in the loop raise MemoryUtilizedChanged and the percentage and available events.
            MemoryUtilized = 1;

            // Rules exceed and then throw rule memory utilized error 
            foreach (AdfRuleViewModel adfRule in ruleList)
            {
                if (adf2)
                {
                    MemoryUtilized += adfRule.Rule.ruleLengthMemory + adfRule.Rule.RuleMemoryUtilized;
                }
                else
                {
                    MemoryUtilized += adfRule.Rule.ruleLengthMemory + adfRule.Rule.RuleMemoryUtilized;
                }
            }

            // On overflow the value is clamped to Memory, which makes the setter report 100
            // percent and 0 available; RulesExceedBufferSize therefore reads false afterwards.
            if(MemoryUtilized > Memory)
            {
                // Reset memory utilized because this value is returned back to BufferSpaceForm.xaml.cs for display
                MemoryUtilized = Memory;
                return GlobalEnumerations.ADFReturnCodes.TOTAL_MEMORY_EXCEED;
            }

            return GlobalEnumerations.ADFReturnCodes.SUCCESS;

        }

        /// <summary>
        /// Raises MemoryChangeDelegateEvent only when a handler is attached; RefreshMemory calls
        /// this first, before any limit check.
        /// </summary>
        public void MemoryChangedDelegateEventRaiser(ref ADFParaCat adfParaCat)
        {
            if(MemoryChangeDelegateEvent != null)
            {
                MemoryChangeDelegateEvent(ref adfParaCat);
            }
        }

        /// <summary>
        /// Puts back the mode saved by BackupModifyDataState. Call that first, since the restore
        /// point fields otherwise hold their defaults. Assigning ADFSetting raises
        /// ADFSettingChanged only when the mode actually differs.
        /// </summary>
        public void RestoreModifyDataState()
        {

            switch(_ADFSettingRestorePoint)
            {

                case GlobalEnumerations.DataFormattingSettings.DEFAULT:
                    {
                        ADFSetting = GlobalEnumerations.DataFormattingSettings.DEFAULT;
                        break;
                    }

                case GlobalEnumerations.DataFormattingSettings.APPEND_TAB:
                    {
                        ADFSetting = GlobalEnumerations.DataFormattingSettings.APPEND_TAB;
                        break;
                    }

                case GlobalEnumerations.DataFormattingSettings.APPEND_ENTER:
                    {
                        ADFSetting = GlobalEnumerations.DataFormattingSettings.APPEND_ENTER;
                        break;
                    }

                // ADFSetting is assigned before the list is rebuilt, so ADFSettingChanged handlers
                // still see the rules that are about to be cleared.
                case GlobalEnumerations.DataFormattingSettings.ADF:
                    {
                        // Restore ADFSetting
                        ADFSetting = GlobalEnumerations.DataFormattingSettings.ADF;

                        // Clear ADF rules and restore using backup
                        ClearADFRules();
                        // Rules are cloned again from the backup, so the restored rules can be
                        // edited and the same snapshot can be restored more than once.
                        foreach (IAdfRule r in _RuleSetsRestorePoint)
                        {
                            IAdfRule ruleClone = r.Clone();
                            ruleList.Add(new AdfRuleViewModel(ruleClone));
                        }
                        break;
                    }

                case GlobalEnumerations.DataFormattingSettings.PREFIX_SUFFIX:
                    {
                        // Restore the prefix suffix setting values but only if
                        // previous state was prefix suffix setting selected with 
                        // atleast the prefix entered
                        if (_PrefixRestorePoint == null)
                        {
                            // Returning here leaves the mode, prefix and suffixes all unchanged.
                            return;
                        }

                        Prefix = _PrefixRestorePoint;
                        Suffix1 = _Suffix1RestorePoint;

                        // Suffix2 is restored only if SupportSuffix2 is true now; otherwise the
                        // live Suffix2 is kept.
                        if (SupportSuffix2)
                        {
                            Suffix2 = _Suffix2RestorePoint;
                        }

                        PrefixSuffixSetting = _PrefixSuffixSettingRestorePoint;
                        // The mode is set last, so ADFSettingChanged handlers read the restored
                        // prefix and suffix values.
                        ADFSetting = GlobalEnumerations.DataFormattingSettings.PREFIX_SUFFIX;
                        break;
                    }

                case GlobalEnumerations.DataFormattingSettings.COMPLEX_DATA:
                    {
                        ADFSetting = GlobalEnumerations.DataFormattingSettings.COMPLEX_DATA;
                        break;
                    }

                // Any other saved mode is restored as it was saved.
                default:
                    {
                        ADFSetting = _ADFSettingRestorePoint;
                        break;
                    }
            }
           
        }

        /// <summary>
        /// Saves the current mode, plus the rules in ADF mode or the prefix and suffix values in
        /// PREFIX_SUFFIX mode. For any other mode only the mode is saved, and earlier rule or
        /// prefix snapshots are kept as they were for a later restore.
        /// </summary>
        public void BackupModifyDataState()
        {
            // Save the current ADF setting
            _ADFSettingRestorePoint = ADFSetting;
            
            switch (ADFSetting)
            {
                case GlobalEnumerations.DataFormattingSettings.ADF:
                    {
                        // Save the rules
                        _RuleSetsRestorePoint.Clear();
                        foreach (AdfRuleViewModel r in ruleList)
                        {
                            // Clones are stored so later edits to the live rules do not reach the
                            // backup.
                            IAdfRule ruleClone = r.Rule.Clone();
                            _RuleSetsRestorePoint.Add(ruleClone);
                        }
                        break;
                    }

                case GlobalEnumerations.DataFormattingSettings.PREFIX_SUFFIX:
                    {
                        // Save the prefix suffix settings
                        _PrefixSuffixSettingRestorePoint = PrefixSuffixSetting;
                        _PrefixRestorePoint = Prefix;
                        _Suffix1RestorePoint = Suffix1;

                        if (SupportSuffix2)
                        {
                            // With SupportSuffix2 false, _Suffix2RestorePoint keeps whatever an
                            // earlier backup stored.
                            _Suffix2RestorePoint = Suffix2;
                        }

                        break;
                    }
            }
        }

        public bool IsValid
        {
            get
            {
                return _IsValid;
            }
        }

        public IAdfGlobalData GlobalData
        {
            get
            {
                return _GlobalData;
            }
        }

        /// <summary>
        /// The getter hands out the live list, so callers' changes feed directly into memory
        /// totals. The setter keeps the given list itself and points every rule in it at this
        /// object's global data; a null list throws in the loop.
        /// </summary>
        public List<AdfRuleViewModel> RuleList
        {
            get
            {
                return ruleList;
            }
            set
            {
                ruleList = value;
                foreach (AdfRuleViewModel adfRule in ruleList)
                {
                    adfRule.Rule.GlobalData = GlobalData;
                }
            }
        }

        public ADFKeyCode PrefixDefault
        {
            set;
            get;
        }

        public ADFKeyCode Suffix1Default
        {
            set;
            get;
        }

        public ADFKeyCode Suffix2Default
        {
            set;
            get;
        }
        
        public event EventHandler ADFSettingChanged;
        public GlobalEnumerations.DataFormattingSettings ADFSetting
        {
            get
            {
                return _ADFSetting;
            }
            // ADFSettingChanged fires after the new value is stored, so handlers reading
            // ADFSetting see the new mode.
            set
            {
                bool changed = _ADFSetting != value;
                _ADFSetting = value;
                if (changed)
                {
                    if (ADFSettingChanged != null)
                    {
                        ADFSettingChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the mode without raising ADFSettingChanged, unlike the ADFSetting setter.
        /// </summary>
        public void SetADFSettingsWithoutReset(GlobalEnumerations.DataFormattingSettings ADFSetting)
        {
           _ADFSetting = ADFSetting;
        }

        public bool SupportSuffix2 { set; get; }

        public ADFKeyCode Suffix1 { set; get; }

        public ADFKeyCode Suffix2 { set; get; }

        public ADFKeyCode Prefix { set; get; }

        public GlobalEnumerations.PrefixSuffixSettings PrefixSuffixSetting { set; get; }

        public bool IsPrefixSuffixRequired
        {
            get
            {
                return _IsPrefixSuffixRequired;
            }
            set
            {
                _IsPrefixSuffixRequired = value;
            }
        }

        /// <summary>
        /// Read live from the global data on each access, so it follows changes there.
        /// </summary>
        public double Memory
        {
            get 
            {
                return _GlobalData.TotalMemory;
            }
        }

        public double MemoryUtilized
        {
            get
            {
                return _MemoryUtilized;
            }
            // Stores the value, raises MemoryUtilizedChanged, then derives the other two values,
            // each of which raises its own event. Example: Memory 200 and 50 utilized give 25
            // percent and 150 available. A Memory of 0 gives a non-finite percentage, since this
            // is double division.
            set
            {
                _MemoryUtilized = value ;
                if(MemoryUtilizedChanged != null)
                {
                    MemoryUtilizedChanged(this, EventArgs.Empty);
                }
                MemoryUtilizedPercentage = (_MemoryUtilized/Memory) * 100;
                MemoryAvailable = Memory - _MemoryUtilized;
            }
            
        }

        public double MemoryAvailable
        {
            get
            {
                return _MemoryAvailable;
            }
            set
            {
                _MemoryAvailable = value;
                if (MemoryAvailableChanged != null)
                {
                    MemoryAvailableChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// True only while _MemoryUtilized exceeds Memory; it is computed from the field on each
        /// read and raises no event.
        /// </summary>
        public bool RulesExceedBufferSize
        {
            get
            {
                if (_MemoryUtilized > Memory)
                {
                    return true;
                }
                return false;
            }
        }

        public double MemoryUtilizedPercentage
        {
            get
            {
                return _MemoryUtilizedPercentage;
            }
            set
            {
                _MemoryUtilizedPercentage = value;
                if (MemoryUtilizedPercentageChanged != null)
                {
                    MemoryUtilizedPercentageChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// True exactly when the list holds no rules.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                if(ruleList.Count > 0)
                {
                    return false;
                }
                return true;
            }
        }

        public void ClearADFRules()
        {
            ruleList.Clear();
        }
        
        /// <summary>
        /// Swaps the rule objects between the two view models, not the view models themselves, so
        /// each list entry stays the same object. Both indices must be in range; equal indices
        /// succeed with no change. Memory is not refreshed here.
        /// </summary>
        public bool SwitchRule(int FirstRuleIndex, int SecondRuleIndex)
        {
            if (FirstRuleIndex >= RuleList.Count || SecondRuleIndex >= RuleList.Count || FirstRuleIndex < 0 || SecondRuleIndex < 0)
            {
                // Invalid Indices
                return (false);
            }
            IAdfRule temp = RuleList[FirstRuleIndex].Rule;
            RuleList[FirstRuleIndex].Rule = RuleList[SecondRuleIndex].Rule;
            RuleList[SecondRuleIndex].Rule = temp;
            temp = null;
            return true;
        }

        /// <summary>
        /// A rule that already uses this object's global data (the same reference) is added as is.
        /// Any other rule is cloned, and its clone is pointed at this global data, so the source
        /// rule is left untouched. The caller's ref is then replaced with a new view model over the
        /// added rule; it is separate from the list entry but shares its rule. Always returns
        /// SUCCESS and does not refresh memory, so limits are checked only by a later
        /// RefreshMemory.
        /// </summary>
        public GlobalEnumerations.ADFReturnCodes AddRule(ref AdfRuleViewModel ADFRuleIn)
        {
            // Check if this is default rule for this global data
            IAdfRule ruleTemp;
            if (_GlobalData == ADFRuleIn.Rule.GlobalData)
            {
                ruleTemp = ADFRuleIn.Rule;
            }
            else 
            {

                // Throws on a null or malformed version string before anything is added.
                System.Version ver = System.Version.Parse(ADFRuleIn.Rule.Version);


                if (ver.Major >= 2)
                {

                    // The rule built here is replaced at once by the clone, which keeps the source
                    // rule's version and is then pointed at this global data.
                    ruleTemp = new Adf2Rule(ref _GlobalData);
                    ruleTemp = ADFRuleIn.Rule.Clone();

                }
                else
                {
                    ruleTemp = new ADFRule(ref _GlobalData);
                    ruleTemp = ADFRuleIn.Rule.Clone();
                }
                ruleTemp.GlobalData = _GlobalData;
            }

            RuleList.Add(new AdfRuleViewModel(ruleTemp));
            ADFRuleIn = new AdfRuleViewModel(ruleTemp);
            // The mark goes on the shared rule, so the list entry sees RuleAdded too.
            ADFRuleIn.Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleAdded;
            return GlobalEnumerations.ADFReturnCodes.SUCCESS;
        }


        /// <summary>
        /// Builds an empty rule of the type matching the global data's major version and adds it
        /// through AddRule(ref). An ADFRule stores this global data in its constructor, so the
        /// reference check there matches and the rule is added without cloning.
        /// </summary>
        public GlobalEnumerations.ADFReturnCodes AddRule()
        {
            // Add default rule 
            System.Version ver = System.Version.Parse(_GlobalData.Version);
            if (ver != null && ver.Major >= 2)
            {
             
                IAdfRule ruleTemp = new Adf2Rule(ref _GlobalData);
                AdfRuleViewModel ADFRuleIn = new AdfRuleViewModel(ruleTemp);
                return(AddRule(ref ADFRuleIn));

            }
            else
            {
                IAdfRule ruleTemp = new ADFRule(ref _GlobalData);
                AdfRuleViewModel ADFRuleIn = new AdfRuleViewModel(ruleTemp);
                return(AddRule(ref ADFRuleIn));

            }
        }

        /// <summary>
        /// Removes the rule if the index is in range, then refreshes memory. The refresh's return
        /// code is dropped, so true means only that a rule was removed.
        /// </summary>
        public bool RemoveRule(int RuleIndex)
        {
            if (RuleList.Count > RuleIndex && RuleIndex >= 0)
            {
                RuleList.RemoveAt(RuleIndex);
                this.RefreshMemory();
                return true;
            }
            return false;
        }
        
        // In case the rules are invalid
        public void CleanInvalidRules()
        {
            // Removing shifts later rules down one place, so the index only advances past rules
            // that stay. Example: [valid, invalid, invalid, valid] removes at index 1 twice and
            // ends as [valid, valid]. Each removal triggers its own RefreshMemory.
            int index = 0;
            while (RuleList.Count > index)
            {
                if(RuleList[index].Rule.IsValid == false)
                {
                    RemoveRule(index);
                }
                else
                {
                    index++;   
                }
            }
            return;
        }

        private GlobalEnumerations.DataFormattingSettings _ADFSettingRestorePoint;
        /// <summary>
        /// Holds cloned rules from the last ADF backup; RestoreModifyDataState clones them again
        /// rather than handing these out.
        /// </summary>
        private List<IAdfRule> _RuleSetsRestorePoint = new List<IAdfRule>();
        private GlobalEnumerations.PrefixSuffixSettings _PrefixSuffixSettingRestorePoint = GlobalEnumerations.PrefixSuffixSettings.NONE;
        private ADFKeyCode _PrefixRestorePoint;
        private ADFKeyCode _Suffix1RestorePoint;
        private ADFKeyCode _Suffix2RestorePoint;
        /// <summary>
        /// The same list the RuleList property reads and replaces.
        /// </summary>
        private List<AdfRuleViewModel> ruleList { get; set; } = new List<AdfRuleViewModel>();
        /// <summary>
        /// Starts at 1, the same base RefreshMemory totals from. _MemoryAvailable and
        /// _MemoryUtilizedPercentage stay 0 until MemoryUtilized is first assigned.
        /// </summary>
        private double _MemoryUtilized = 1;
        private IAdfGlobalData _GlobalData;
        private bool _IsValid;
        private GlobalEnumerations.DataFormattingSettings _ADFSetting;
        private bool _IsPrefixSuffixRequired;
        private double _MemoryAvailable;
        private double _MemoryUtilizedPercentage;
    }


}
