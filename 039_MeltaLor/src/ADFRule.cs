using System.Collections.Generic;

namespace MeltaLor
{
    public class ADFRule : AdfRuleBase, IAdfRule
    {
        public override IAdfGlobalData GlobalData { get; set; }
        /// <summary>
        /// Takes its version from the global data, so a null global data throws here.
        /// </summary>
        public ADFRule(ref IAdfGlobalData GlobalData)
        {
            this.GlobalData = GlobalData;
            this.Version = GlobalData.Version;
        }

        public ADFRule(ref IAdfGlobalData GlobalData, bool WithFirstRule)
        {
            this.GlobalData = GlobalData;
            this.Version = GlobalData.Version;
            
            // Adds a clone of only the first library action whose ADFValue is 224; if none
            // matches, the rule starts with no actions.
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
        /// Actions are cloned, but criteria objects and the criteria lists in the collection are
        /// shared with the source, so changing them in one rule also changes the clone.
        /// </summary>
        public IAdfRule Clone()
        {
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
            // Throws if Name or Notes is null.
            NewRuleSet.Name = this.Name.Clone() as string;
            NewRuleSet.Notes = this.Notes.Clone() as string;
            NewRuleSet.IsSavedToLibrary = this.IsSavedToLibrary;
            NewRuleSet.IsRuleSetProgrammed = this.IsRuleSetProgrammed;
            NewRuleSet.Version = this.Version;
            NewRuleSet.CurrentCriteriaCollectionIndex = this.CurrentCriteriaCollectionIndex;
            NewRuleSet.HashCode = this.HashCode;
            NewRuleSet.AdfBufferInvalid = this.AdfBufferInvalid;

            foreach (object o in this.CriteriaList)
            {
                NewRuleSet.CriteriaList.Add(o);
            }

            foreach (KeyValuePair<int, List<object>> pair in this.AdfCriteriaCollection)
            {
                NewRuleSet.AdfCriteriaCollection.Add(pair.Key, pair.Value);
            }

            foreach (object o in this.CriteriaListBackUp)
            {
                NewRuleSet.CriteriaListBackUp.Add(o);
            }

            return NewRuleSet;
        }
    }
}
