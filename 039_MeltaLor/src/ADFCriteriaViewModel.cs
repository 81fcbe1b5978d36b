/*
 * Builds the dropdown data for one criteria group of a rule. It fetches the group by number from
 * the rule's criteria library, picks the two headings for that number, and fills DropDownItems
 * with the group's items, optionally led by an "ANY" entry. All of this happens in the
 * constructor; setting the properties later does not rebuild the list or the headings.
 */
using MeltaLor.Properties;
using System.Collections.Generic;
using System.Windows;

namespace MeltaLor
{
    /// <summary>
    /// Code length, host mode and character criteria view models
    /// </summary>
    public class ADFCriteriaViewModel
    {
        public List<AdfCriteriaItem> DropDownItems { get; set; } = new List<AdfCriteriaItem>();

        public ADFCriteriaViewModel(
                                    AdfRuleViewModel ruleForCriteria,                                     
                                    int criteriaGroupNumber,                                    
                                    bool AddFirstItem,
                                    bool isAdf2Rule,
                                    Visibility isHelpDialogVisible
                                    )
        {
            RuleForCriteria = ruleForCriteria;            
            // The group number is used directly as the dictionary key, so a number not in
            // CriteriaGroupList throws KeyNotFoundException.
            CriteriaGroup = RuleForCriteria.Rule.GlobalData.CriteriaLibrary.CriteriaGroupList[criteriaGroupNumber];
            SetSelectionListHeading(criteriaGroupNumber);

            // The "ANY" entry is added before the group's items so it heads the list; its Value is
            // the DisabledString resource.
            if (AddFirstItem)
            {
                var any_Item = new AdfCriteriaItem();
                any_Item.Title = "ANY";
                any_Item.Value = MeltaLorRes.DisabledString;
                DropDownItems.Add(any_Item);
            }

            // Adds the library's own item objects, not copies, so changes made through
            // DropDownItems show up in the criteria library.
            DropDownItems.AddRange(CriteriaGroup.AdfCriteriaItems);

            IsAdf2Rule = isAdf2Rule;

            IsHelpDialogVisible = isHelpDialogVisible;
        }

        private void SetSelectionListHeading(int criteriaGroupNumber)
        {
            // Maps group numbers 200, 300, 400, 500, 600 and 700 to resource strings; any other
            // number leaves both headings null.
            switch (criteriaGroupNumber)
            {
                case 200:
                    SelectedCriteriaHeading =MeltaLorRes.SelectedCodeLengths;
                    CriteriaDropDownHeading = MeltaLorRes.BarcodeLengthDropDown;
                    break;
                case 600:
                    SelectedCriteriaHeading = MeltaLorRes.SelectedTrigger;
                    CriteriaDropDownHeading = MeltaLorRes.TriggerModeDropDown;
                    break;
                case 500:
                    SelectedCriteriaHeading = MeltaLorRes.SelectedCharacterSets;
                    CriteriaDropDownHeading = MeltaLorRes.CharacterSetDropDown;
                    break;
                case 300:
                    SelectedCriteriaHeading = MeltaLorRes.SelectedHostModes;
                    CriteriaDropDownHeading = MeltaLorRes.HostCommDropDown;
                    break;
                case 700:
                    SelectedCriteriaHeading = MeltaLorRes.SelectedRuleSets;
                    CriteriaDropDownHeading = MeltaLorRes.RuleSetDropDown;
                    break;
                case 400:
                    SelectedCriteriaHeading = MeltaLorRes.SelectedStringMatch;
                    CriteriaDropDownHeading = MeltaLorRes.StringMatchDropDown;
                    break;
                default:
                    break;
            }
        }

        public AdfRuleViewModel RuleForCriteria { get; set; }

        public AdfCriteriaGroup CriteriaGroup { get; set; }
        
        public string CriteriaDropDownHeading { get; set; }

        public string SelectedCriteriaHeading { get; set; }

        public bool IsAdf2Rule { get; set; }

        /// <summary>
        /// This Collapsed default is always overwritten by the constructor argument.
        /// </summary>
        public Visibility IsHelpDialogVisible { get; set; } = Visibility.Collapsed;
    }
}
