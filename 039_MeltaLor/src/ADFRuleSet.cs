/*
 * Keeps an ordered, named list of ADF rules tied to one global data object. That object supplies
 * barcode types, string position options, the action library, key code groups and the remaining
 * memory budget. Rules enter through AddRule, which keeps a rule built on the same global data as
 * it is and otherwise rebuilds it against this set's global data. AddRule refuses the rule when a
 * setting cannot be carried over or the memory budget would be exceeded. Rules can then be swapped
 * by position, removed one at a time or pruned by validity, and each removal signals the global
 * data that memory changed.
 */
using System;
using System.Collections.Generic;
using NGVendor;

namespace MeltaLor
{
    public class ADFRuleSet
    {
        private List<ADFRule> _Rules = new List<ADFRule>();
        private int _Index;
        private string _Name;
        /// <summary>
        /// Shared with every rule built here; AddRule compares an incoming rule's global data to
        /// this exact reference to decide whether the rule needs rebuilding.
        /// </summary>
        private IAdfGlobalData _GlobalData;

        public ADFRuleSet(int Index, string Name, ref ADFGlobalData GlobalData)
        {
            _Index = Index;
            _GlobalData = GlobalData;
            _Name = Name;
        }

        public bool SwitchRule(int FirstRuleIndex, int SecondRuleIndex)
        {
            // Both indexes must lie in [0, Count). Equal indexes pass, leave the list unchanged
            // and still return true.
            if (FirstRuleIndex < this._Rules.Count && SecondRuleIndex < this._Rules.Count && FirstRuleIndex >= 0 && SecondRuleIndex >= 0)
            {
                ADFRule tempADFRule = this._Rules[FirstRuleIndex];
                this._Rules[FirstRuleIndex] = this._Rules[SecondRuleIndex];
                this._Rules[SecondRuleIndex] = tempADFRule;
                tempADFRule = null;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// On SUCCESS the caller's reference is replaced by the rule actually stored, which is a
        /// new object when the input used different global data. On any other result the reference
        /// is left as passed and nothing is added.
        /// </summary>
        public GlobalEnumerations.ADFReturnCodes AddRule(ref ADFRule ADFRuleIn)
        {
            ADFRule RuleToAdd;

            // A rule built on this very global data needs no translation and only goes through the
            // memory check.
            if (object.ReferenceEquals(this._GlobalData, ADFRuleIn.GlobalData))
            {
                RuleToAdd = ADFRuleIn;
            }
            else 
            {
                RuleToAdd = new ADFRule(ref _GlobalData);

                // Barcodes are matched by their ADFValue key; ones this global data does not know
                // are dropped without failing the add.
                foreach (ADFBarcode OldBarcode in ADFRuleIn.SelectedBarcodes)
                {
                    if (this._GlobalData.BarcodeTypes.ContainsKey(OldBarcode.ADFValue))
                    {
                        RuleToAdd.SelectedBarcodes.Add(this._GlobalData.BarcodeTypes[OldBarcode.ADFValue]);
                    }
                }

                if (ADFRuleIn.StringToMatch.Trim() != "")
                {
                    // The add is refused when the source offers several position options, the
                    // target offers just one, and the source rule uses option 0.
                    if (ADFRuleIn.GlobalData.StringAtPositionOptions.Count > 1 && RuleToAdd.GlobalData.StringAtPositionOptions.Count == 1 && ADFRuleIn.StringToMatchPositionOption == 0)
                    {
                        return GlobalEnumerations.ADFReturnCodes.INCOMPATIBLE;
                    }
                    else
                    { 
                        RuleToAdd.SetStringToMatch(ADFRuleIn.StringToMatch);

                        // A source with one option maps to 0 if the target also has one, else to
                        // 1: source count 1 and target count 3 gives 1. A source with several
                        // options keeps its choice when the target also has several, and otherwise
                        // falls back to 0.
                        if (ADFRuleIn.GlobalData.StringAtPositionOptions.Count == 1)
                        {
                            if (RuleToAdd.GlobalData.StringAtPositionOptions.Count == 1)
                            {
                                RuleToAdd.StringToMatchPositionOption = 0;
                            }
                            else
                            {
                                RuleToAdd.StringToMatchPositionOption = 1;
                            }
                        }
                        else if (RuleToAdd.GlobalData.StringAtPositionOptions.Count > 1)
                        {
                            RuleToAdd.StringToMatchPositionOption = ADFRuleIn.StringToMatchPositionOption;
                        }
                        else
                        {
                            RuleToAdd.StringToMatchPositionOption = 0;
                        }

                        RuleToAdd.StringToMatchPosition = ADFRuleIn.StringToMatchPosition;
                    }
                }

                RuleToAdd.Name = ADFRuleIn.Name;
                RuleToAdd.CodeLengthSelection = ADFRuleIn.CodeLengthSelection;
                RuleToAdd.BarcodeLength = ADFRuleIn.BarcodeLength;

                foreach (ADFAction OldAction in ADFRuleIn.ADFActions)
                {
                    int Index = 0;
                    ADFAction Action;
                    bool ValidAction = false;

                    // Searches the target action library for a match starting at Index. When a
                    // match's value cannot be carried over, the search resumes one past it. A
                    // negative result ends the loop: -1 becomes 0 after the increment, fails the
                    // while test and leaves ValidAction false.
                    do
                    {
                        Index = RuleToAdd.GlobalData.ActionLibrary.GetIndexOf(OldAction, Index);
                        if (Index >= 0)
                        {
                            // The entry at the found index is cloned and then given the old
                            // action's value according to its data type.
                            Action = _GlobalData.ActionLibrary.ActionListUngrouped[Index].Clone();
                            string FirstValue = "";
                            string SecondValue = "";
                            int IntValue = 0;
                            bool KeyCodeFound = false;

                            switch (OldAction.DataType)
                            {
                                case "STRING-PAIR":
                                    OldAction.GetCurrentValueAsObject(out FirstValue, out SecondValue);
                                    Action.SetCurrentValue(FirstValue, SecondValue);
                                    ValidAction = true;
                                    break;
                                case "STRING":
                                case "CHAR":
                                    OldAction.GetCurrentValueAsObject(out FirstValue);
                                    Action.SetCurrentValue(FirstValue);
                                    ValidAction = true;
                                    break;
                                case "RANGE":
                                    OldAction.GetCurrentValueAsObject(out IntValue);
                                    Action.SetCurrentValue(IntValue);
                                    ValidAction = true;
                                    break;
                                // An enum value is kept only if the matched action lists it among
                                // its values; otherwise this candidate is rejected and the search
                                // moves on.
                                case "ENUM":
                                    if (Action.ActionValues.ContainsKey(OldAction.CurrentValue))
                                    {
                                        Action.CurrentValue = OldAction.CurrentValue;
                                        ValidAction = true;
                                    }
                                    break;
                                // A key code is accepted only if some key code group of the target
                                // global data contains it; the flag also breaks the outer group
                                // loop once it is found.
                                case "KEYCODE":
                                    foreach (ADFKeyCodeGroup KeyGroup in RuleToAdd.GlobalData.KeyCodeGroups.Values)
                                    {
                                        foreach (int KeyValue in KeyGroup.KeyCodes.Keys)
                                        {
                                            if (OldAction.CurrentValue == KeyValue)
                                            {
                                                KeyCodeFound = true;
                                                Action.CurrentValue = KeyValue;
                                                ValidAction = true;
                                                break;
                                            }
                                        }
                                        if (KeyCodeFound)
                                        {
                                            break;
                                        }
                                    }
                                    break;
                                // Other data types carry no value over and are accepted as
                                // matched.
                                default:
                                    ValidAction = true;
                                    break;
                            }
                        }
                        else
                        {
                            Action = new ADFAction();
                        }

                        if (ValidAction)
                        {
                            break;
                        }

                        Index++;

                    } while (Index > 0);

                    if (ValidAction && Action != null)
                    {
                        RuleToAdd.AddAction(Action);
                        Action = null;
                    }
                    else
                    {
                        // One action that cannot be translated aborts the whole add, and the
                        // partly built rule is never stored.
                        return GlobalEnumerations.ADFReturnCodes.INCOMPATIBLE;
                    }
                }
            }

            RuleToAdd.RefreshMemory();

            // The rule fits only if its usage plus one stays within the remaining memory: with 10
            // left, a rule using 9 is added and one using 10 is refused.
            if (RuleToAdd.RuleMemoryUtilized + 1 > _GlobalData.TotalADFMemoryLeft)
            {
                return GlobalEnumerations.ADFReturnCodes.TOTAL_MEMORY_EXCEED;
            }
            else
            {
                _Rules.Add(RuleToAdd);
                // Memory is refreshed again once the rule is in the list.
                RuleToAdd.RefreshMemory();
                ADFRuleIn = RuleToAdd;

                return GlobalEnumerations.ADFReturnCodes.SUCCESS;
            }
        }

        public GlobalEnumerations.ADFReturnCodes AddRule()
        {
            // An empty rule built on this set's global data passes the reference check, so only
            // the memory check can refuse it.
            ADFRule RuleToAdd = new ADFRule(ref _GlobalData);
            return this.AddRule(ref RuleToAdd);
        }

        public bool RemoveRule(int RuleIndex)
        {
            if (_Rules.Count > RuleIndex && RuleIndex >= 0)
            {
                _Rules.RemoveAt(RuleIndex);
                // Signals the global data that memory changed; out-of-range indexes return false
                // without signalling.
                this._GlobalData.MemoryChangedEventRaiser();
                return true;
            }
            else
            {
                return false;
            }
        }

        public void CleanInvalidRules()
        {
            int i = 0;
            // The index advances only when a rule is kept, because RemoveAt shifts later rules
            // down. For [invalid, invalid, valid], position 0 is checked three times and two rules
            // are removed before i reaches 1 and the loop ends.
            while (this._Rules.Count > i)
            {
                if (this._Rules[i].IsValid == false)
                {
                    this.RemoveRule(i);
                }
                else
                {
                    i++;
                }
            }
        }

        public override string ToString()
        {
            return this._Name;
        }

        #region Accessors

        public string Name
        {
            get
            {
                return this._Name;
            }
        }

        /// <summary>
        /// Exposes the live list. Changes made through it, or a replacement list, skip the
        /// memory-changed signal that RemoveRule sends.
        /// </summary>
        public List<ADFRule> Rules
        {
            get
            {
                return this._Rules;
            }
            set
            {
                this._Rules = value;
            }
        }

        public int Index
        {
            get
            {
                return this._Index;
            }
        }
        #endregion
    }
}
