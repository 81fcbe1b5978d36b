/*
 * Groups MDF rules into a named, orderable set whose UI-facing state (enabled flag, visibility, up
 * and down button activation, full name) raises a change event for each bindable property. AddRule
 * subscribes the set to each rule's MemoryChangedEvent. A change inside a rule therefore flows
 * through rule_MemoryChangedEvent into the set's RefreshMemory, and from there to whatever handler
 * owns the set. The returned status lets both the rule and the set roll back on
 * TOTAL_MEMORY_EXCEED. The set also carries advanced-filter text and a FullName built from Name
 * and CustomName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MeltaLor.Properties;


namespace MeltaLor
{
    public class MDFRuleSet
    {
        #region Class pvt Vars
        private bool _isEnabled;
        private bool _hasRules;
        private int _index;
        private string _name;
        private MDFGlobalData _globalData;
        private List<MDFRule> _rules;
        private Visibility _ruleSetVisibility = Visibility.Collapsed;
        private Visibility _ruleLinkVisibility = Visibility.Collapsed;
        private string _attributeId;
        private bool _activateGroupUpButton;
        private bool _activateGroupDownButton;
        #endregion

        #region Class Events

        public event EventHandler IsEnabledChanged;
        public event EventHandler HasRulesChanged;
        public event EventHandler RuleSetVisibilityChanged;
        public event EventHandler ActivateGroupUpButtonChanged;
        public event EventHandler ActivateGroupDownButtonChanged;
        public event EventHandler RuleLinkVisibilityChanged;
        public event EventHandler FullNameChanged;
        #endregion

        #region Public Properties

        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                _isEnabled = value;
                if (this.IsEnabledChanged != null)
                {
                    this.IsEnabledChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// While Rules is not null, the getter recomputes the flag from the list count. A value
        /// assigned through the setter therefore sticks only when Rules is null; the setter mainly
        /// serves to raise HasRulesChanged.
        /// </summary>
        public bool HasRules
        {
            get
            {
                if (this.Rules != null)
                {
                    if (this.Rules.Count > 0)
                    {
                        _hasRules = true;
                    }
                    else if (this.Rules.Count == 0)
                    {
                        _hasRules = false;
                    }
                }
                return _hasRules;
            }
            set
            {
                _hasRules = value;
                if (this.HasRulesChanged != null)
                {
                    this.HasRulesChanged(this, EventArgs.Empty);
                }
            }

        }
        public Visibility RuleSetVisibility
        {
            get
            {
                return _ruleSetVisibility;
            }
            set
            {
                _ruleSetVisibility = value;
                if (this.RuleSetVisibilityChanged != null)
                {
                    this.RuleSetVisibilityChanged(this, EventArgs.Empty);
                }
            }
        }
        public bool ActivateGroupUpButton
        {
            get
            {
                return _activateGroupUpButton;
            }
            set
            {
                _activateGroupUpButton = value;
                if (this.ActivateGroupUpButtonChanged != null)
                {
                    this.ActivateGroupUpButtonChanged(this, EventArgs.Empty);
                }
            }
        }
        public bool ActivateGroupDownButton
        {
            get
            {
                return _activateGroupDownButton;
            }
            set
            {
                _activateGroupDownButton = value;
                if (this.ActivateGroupDownButtonChanged != null)
                {
                    this.ActivateGroupDownButtonChanged(this, EventArgs.Empty);
                }
            }
        }
        public Visibility RuleLinkVisibility
        {
            get
            {
                return _ruleLinkVisibility;
            }
            set
            {
                _ruleLinkVisibility = value;
                if (this.RuleLinkVisibilityChanged != null)
                {
                    this.RuleLinkVisibilityChanged(this, EventArgs.Empty);
                }
            }
        }
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                _fullName = value;
                if (this.FullNameChanged != null)
                {
                    this.FullNameChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Setting the custom name rebuilds FullName as Name, a spaced hyphen and the custom name:
        /// "Group 2" and "Boxes" give "Group 2 - Boxes", and FullNameChanged is raised. Changing
        /// Name alone leaves FullName as it was.
        /// </summary>
        public string CustomName
        {
            get
            {
                return _customName;
            }
            set
            {
                _customName = value;
                FullName = _name + " - " + _customName;
            }
        }
        public string Prefix
        {
            get
            {
                return _prefix;
            }
            set
            {
                _prefix = value;
            }
        }
        public string Suffix
        {
            get
            {
                return _suffix;
            }
            set
            {
                _suffix = value;
            }
        }
        public List<MDFRule> Rules
        {
            get
            {
                return _rules;
            }
            set
            {
                _rules = value;
            }
        }
        /// <summary>
        /// True when at least one rule is valid, while IsInValid below is true when at least one is
        /// not. A set with one valid and one invalid rule therefore reports both as true. An empty
        /// set reports both as false, and a null Rules list throws.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (this.Rules.Count > 0)
                {
                    return Rules.Any(o => o.IsValid == true);
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsInValid
        {
            get
            {
                if (this.Rules.Count > 0)
                {
                    return Rules.Any(o => o.IsValid != true);
                }
                else
                {
                    return false;
                }
            }
        }


        public string AttributeID
        {
            get
            {
                return _attributeId;
            }
            set
            {
                _attributeId = value;
            }
        }
        #endregion

        #region Advanced filter stuff #/!<JOBSTUFF>
        string _prefix = "";
        string _suffix = "";
        /// <summary>
        /// Starts as the localized placeholder text, which ReSetAdvancedSettings restores.
        /// </summary>
        string _customName = MeltaLorRes.AddName;
        string _fullName = "";

        #endregion
        /// <summary>
        /// Mirrors MDFRule's delegate so the set can forward a rule's quota status unchanged.
        /// </summary>
        public delegate GlobalEnumerations.MDFReturnCodes MemoryChangedDelegate();
        public event MemoryChangedDelegate MemoryChangedEvent;

        #region MDFRuleSet Constructor
        /// <summary>
        /// FullName is seeded straight into the field, so no FullNameChanged is raised during
        /// construction. The rule list starts empty, not null.
        /// </summary>
        public MDFRuleSet(bool enabled, int index, string name, ref MDFGlobalData globalData, string attribId)
        {
            _isEnabled = enabled;
            _index = index;
            _name = name;
            _globalData = globalData;
            _rules = new List<MDFRule>();
            _attributeId = attribId;
            _fullName = _name + " - " + _customName;
        }
        #endregion

        /// <summary>
        /// Goes through the property setters, so a reset raises FullNameChanged with the
        /// placeholder name.
        /// </summary>
        public void ReSetAdvancedSettings()
        {
            CustomName = MeltaLorRes.AddName;
            Prefix = "";
            Suffix = "";
        }

        #region Advanced Filters #/!<JOBSTUFF>

        /// <summary>
        /// Builds a display form of the input. Characters above 0x20 are kept; space and control
        /// characters are replaced by the SpecialKeyMap entry at their code plus 100, so a tab
        /// (0x09) is looked up under 109. A null input throws.
        /// </summary>
        public string ToEscapeString(string InString)
        {
            char[] ch = InString.ToCharArray();
            string outstr = "";
            foreach (char c in ch)
            {
                if (c > 0x20)
                {
                    outstr += c;
                }
                else
                {
                    outstr += _globalData.SpecialKeyMap()[c + 100];
                }
            }

            return outstr;
        }

        /// <summary>
        /// adding mdf rule
        /// </summary>
        public GlobalEnumerations.MDFReturnCodes AddRule(ref MDFRule mdfRuleIn)
        {
            // A null list reports SUCCESS without adding anything.
            if (Rules == null)
            {
                return GlobalEnumerations.MDFReturnCodes.SUCCESS;
            }
            // The limit comes from the incoming rule's GlobalData.MaxRulesPerRuleSet, and reaching
            // it returns RULES_LIMIT_EXCEEDED before anything changes.
            if (Rules.Count >= mdfRuleIn.GlobalData.MaxRulesPerRuleSet)
            {
                return GlobalEnumerations.MDFReturnCodes.RULES_LIMIT_EXCEEDED;
            }
            // The passed rule is added only when it holds this set's global data object (reference
            // equality). Otherwise a fresh, empty rule on the set's global data is added in its
            // place, and the caller's rule is not stored.
            MDFRule ruleToAdd = (_globalData == mdfRuleIn.GlobalData) ? mdfRuleIn : new MDFRule(ref _globalData);
            // Subscribing here means the new rule's later edits reach this set's RefreshMemory
            // and, through it, the set's own subscriber.
            ruleToAdd.MemoryChangedEvent += new MDFRule.MemoryChangedDelegate(rule_MemoryChangedEvent);

            // A separate copy of the list, so a quota failure can restore the exact previous
            // contents.
            List<MDFRule> backupRules = _rules.ToList();
            Rules.Add(ruleToAdd);

            GlobalEnumerations.MDFReturnCodes mdfQuotaStatus = this.RefreshMemory();
            if (mdfQuotaStatus == GlobalEnumerations.MDFReturnCodes.TOTAL_MEMORY_EXCEED)
            {
                Rules.Clear();
                Rules = backupRules;
            }
            else
            {
                // HasRules is set only on success, which raises HasRulesChanged for bindings.
                this.HasRules = true;
            }
            return mdfQuotaStatus;
        }

        private GlobalEnumerations.MDFReturnCodes rule_MemoryChangedEvent()
        {
            return RefreshMemory();
        }
        /// <summary>
        /// Finds the rule by its Index property, not its list position, and SingleOrDefault throws
        /// if two rules share that Index. The set unsubscribes from the rule and removes it, clears
        /// HasRules when the list empties, and refreshes the quota without returning its status. A
        /// negative or unknown index returns false.
        /// </summary>
        public bool RemoveRule(int ruleIndex)
        {
            if (ruleIndex >= 0)
            {
                MDFRule foundRule = this._rules.SingleOrDefault(o => (o.Index == ruleIndex));
                if (foundRule == null)
                {
                    return false;
                }
                // A new delegate for the same method and target compares equal, so this removes
                // the handler that AddRule attached.
                foundRule.MemoryChangedEvent -= new MDFRule.MemoryChangedDelegate(rule_MemoryChangedEvent);
                var ruleFoundIdx = _rules.IndexOf(foundRule);
                _rules.RemoveAt(ruleFoundIdx);
                if (_rules.Count == 0)
                {
                    HasRules = false;
                }
                this.RefreshMemory();
                return true;
            }
            return false;
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Same contract as MDFRule.RefreshMemory: the subscriber's status, or UNKNOWN_ERROR when
        /// nothing is subscribed.
        /// </summary>
        public GlobalEnumerations.MDFReturnCodes RefreshMemory()
        {
            if (this.MemoryChangedEvent != null)
            {
                return this.MemoryChangedEvent();
            }
            return GlobalEnumerations.MDFReturnCodes.UNKNOWN_ERROR;
        }

    }
}
