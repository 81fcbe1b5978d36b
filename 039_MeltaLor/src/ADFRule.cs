/*
 * Implements a version-1 rule on top of AdfRuleBase. Its constructors take the shared global data
 * and copy its version, and one of them can seed the rule with a single library action. The
 * configuration members store what callers set, the data-loss checks always answer false, and
 * PreambleMemory reports the global per-rule maximum that RefreshMemory compares preamble usage
 * with. Clone builds a fresh rule on the same global data and copies actions, memory counters,
 * names, flags and criteria into it.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class ADFRule : AdfRuleBase, IAdfRule
    {
        public override IAdfGlobalData GlobalData { get; set; }

        // ADF rules have no preamble, rule length, failure or character set options of their own:
        // the members below only keep what is set, and as there is no compact length no data can
        // be lost.
        public string PreambleCriteriaLengthSelection { get; set; } = string.Empty;
        public AdfAdvancedSettings ActionFailureConfiguration { get; set; } = new AdfAdvancedSettings();
        public bool UndoChangesFailureConfiguration { get; set; } = true;
        public AdfAdvancedSettings CustomCharacterSet { get; set; } = new AdfAdvancedSettings();
        public string RulelengthConfiguration { get; set; } = "FB01";
        public double PreambleMemoryUtilized { get; set; }
        /// <summary>
        /// Read through GlobalData on each access, so it throws while GlobalData is null and
        /// follows later changes to it.
        /// </summary>
        public double PreambleMemory => GlobalData.PreambleMemoryPerRuleMax;

        /// <summary>
        /// A null argument is ignored, keeping the earlier setting; SetCustomCharacterSet behaves
        /// the same way.
        /// </summary>
        public void SetActionFailureSelection(AdfAdvancedSettings actionFailureSelection)
        {
            if (actionFailureSelection != null)
                this.ActionFailureConfiguration = actionFailureSelection;
        }

        public void SetLengthConfiguration(AdfAdvancedSettings lengthSelection)
        {
            // lengthSelection must not be null; only its Value string is kept.
            this.RulelengthConfiguration = lengthSelection.Value;
        }

        public void SetCustomCharacterSet(AdfAdvancedSettings customCharacterSetting)
        {
            if (customCharacterSetting != null)
                this.CustomCharacterSet = customCharacterSetting;
        }

        public bool CheckForPossibleLossOfData()
        {
            return false;
        }

        public bool IsPossibleLossOfDataInAction(ADFAction action)
        {
            return false;
        }
        public ADFRule(ref IAdfGlobalData GlobalData)
        {
            this.GlobalData = GlobalData;
            this.Version = GlobalData.Version;
        }

        public ADFRule(ref IAdfGlobalData GlobalData, bool WithFirstRule)
        {
            this.GlobalData = GlobalData;
            this.Version = GlobalData.Version;
            
            // Adds a clone of the first library action whose ADFValue is 224, then stops; with no
            // match the rule starts with no actions.
            if(WithFirstRule)
            {
                foreach (ADFAction action in this.GlobalData.ActionLibrary.ActionListUngrouped)
                {
                    if (action.ADFValue == 224)
                    {
                        this.AddAction(action.Clone());
                        return;
                    }
                }
           }
        }

        /// <summary>
        /// Actions and the criteria lists in the collection are copied, but criteria objects are
        /// shared with the source.
        /// </summary>
        public IAdfRule Clone()
        {
            // The new rule shares this rule's global data reference.
            IAdfGlobalData TempGlobalData = GlobalData;
            ADFRule NewRuleSet = new ADFRule(ref TempGlobalData);

            foreach (ADFAction Action in this.ADFActions)
            {
                NewRuleSet.ADFActions.Add(Action.Clone());
            }

            NewRuleSet.ActionMemoryUtilized = this.ActionMemoryUtilized;
            NewRuleSet.ActionMemoryUtilizedPercentage = this.ActionMemoryUtilizedPercentage;
            NewRuleSet.CriteriaMemoryUtilized = this.CriteriaMemoryUtilized;
            NewRuleSet.CriteriaMemoryUtilizedPercentage = this.CriteriaMemoryUtilizedPercentage;
            // string.Clone returns the same instance, and Name and Notes must be non-null here or
            // this throws.
            NewRuleSet.Name = this.Name.Clone() as string;
            NewRuleSet.Notes = this.Notes.Clone() as string;
            NewRuleSet.IsSavedToLibrary = this.IsSavedToLibrary;
            NewRuleSet.IsRuleSetProgrammed = this.IsRuleSetProgrammed;
            NewRuleSet.Version = this.Version;
            NewRuleSet.CurrentCriteriaCollectionIndex = this.CurrentCriteriaCollectionIndex;
            NewRuleSet.HashCode = this.HashCode;
            NewRuleSet.AdfBufferInvalid = this.AdfBufferInvalid;

            // The new rule's lists hold the same criteria objects as this rule's.
            foreach (object o in this.CriteriaList)
            {
                NewRuleSet.CriteriaList.Add(o);
            }

            foreach (KeyValuePair<int, List<object>> pair in this.AdfCriteriaCollection)
            {
                NewRuleSet.AdfCriteriaCollection.Add(pair.Key, CopyCriteriaList(pair.Value));
            }

            foreach (object o in this.CriteriaListBackUp)
            {
                NewRuleSet.CriteriaListBackUp.Add(o);
            }

            return NewRuleSet;
        }
    }
}
