namespace MeltaLor
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class for devices that support ADF2 rules
    /// </summary>
    public class Adf2Rule : AdfRuleBase, IAdfRule
    {
        /// <summary>
        /// Gets or sets pointer to global data
        /// </summary>
        public override IAdfGlobalData GlobalData { get; set; }

        /// <inheritdoc/>
        public override double ruleLengthMemory { get; } = 2;

        /// <summary>
        /// Gets or sets length of preamble criteria selection
        /// </summary>
        public string PreambleCriteriaLengthSelection { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets action failure selection
        /// </summary>
        public AdfAdvancedSettings ActionFailureConfiguration { get; set; } = new AdfAdvancedSettings();

        /// <summary>
        /// Gets or sets a value indicating whether or not to undo changes after failure
        /// </summary>
        public bool UndoChangesFailureConfiguration { get; set; } = true;

        /// <summary>
        /// Gets or sets rule length selection
        /// </summary>
        public string RulelengthConfiguration { get; set; } = "FB01";

        /// <summary>
        /// Gets or sets custom charcter list
        /// </summary>
        public AdfAdvancedSettings CustomCharacterSet { get; set; } = new AdfAdvancedSettings();

        /// <summary>
        /// Gets or sets memory used only for preambles
        /// </summary>
        public double PreambleMemoryUtilized { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Adf2Rule"/> class.
        /// </summary>
        /// <param name="GlobalData">The global data that pertains to this rule.</param>
        public Adf2Rule(ref IAdfGlobalData GlobalData)
        {
            // The constructor needs advanced settings group 100 to exist and hold at least one
            // item; otherwise the indexer or First throws.
            this.GlobalData = GlobalData;
            this.Version = GlobalData.Version;
            AdfAdvancedSettingsGroup group = this.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[100];
            // The first item of group 100 is the default action failure choice, which
            // SetActionFailureSelection later compares against.
            this.ActionFailureConfiguration = group.AdfAdvancedSettingsItems.First();
        }

        /// <summary>
        /// Method to set the action failure list
        /// </summary>
        /// <param name="actionFailureSelection">Advance setting</param>
        public void SetActionFailureSelection(AdfAdvancedSettings actionFailureSelection)
        {
            if (actionFailureSelection != null)
            {
                AdfAdvancedSettingsGroup group = this.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[100];
                this.ActionFailureConfiguration = actionFailureSelection;
                // Only when the chosen setting matches the first item of group 100 is its option
                // value set from the undo flag: F901 when undo is on, F900 when it is off.
                if (group.AdfAdvancedSettingsItems.First().Value == this.ActionFailureConfiguration.Value)
                {
                    if (UndoChangesFailureConfiguration)
                    {
                        // The selection object passed in is changed in place, so callers that keep
                        // a reference to it see the new option value.
                        this.ActionFailureConfiguration.OptionsValue = "F901";
                    }
                    else
                    {
                        this.ActionFailureConfiguration.OptionsValue = "F900";
                    }
                    
                }
            }
        }

        /// <summary>
        /// Method to set the custom charcter set
        /// </summary>
        /// <param name="customCharacterSetting">Advance setting</param>
        public void SetCustomCharacterSet(AdfAdvancedSettings customCharacterSetting)
        {
            if (customCharacterSetting != null)
            {
                
                this.CustomCharacterSet = customCharacterSetting;
                // The value list is replaced with a new list holding the same items, so adding to
                // or removing from one list does not change the other. The settings object itself
                // stays shared with the caller.
                this.CustomCharacterSet.ValueList = new List<string>(customCharacterSetting.ValueList);
            }
        }

        /// <summary>
        /// Method to set rule length configuration
        /// </summary>
        /// <param name="lengthSelection">Rule length selection</param>
        public void SetLengthConfiguration(AdfAdvancedSettings lengthSelection)
        {
           // lengthSelection must not be null. Any value other than FB01 switches the memory
           // limits to the compact figures.
           this.RulelengthConfiguration = lengthSelection.Value;
        }

        /// <inheritdoc/>
        public double PreambleMemory => GlobalData.PreambleMemoryPerRuleMax;

        /// <inheritdoc/>
        public override double ActionMemory
        {
            get
            {
                // FB01, the default, selects full-length limits; every other configuration uses
                // the compact limits.
                if (this.RulelengthConfiguration == "FB01")
                {
                    return GlobalData.FullLengthActionsMemoryPerRuleMax;
                }
                else
                {
                    return GlobalData.CompactLengthActionsMemoryPerRuleMax;
                }
            }
        }

        /// <inheritdoc/>
        public override double CriteriaMemory
        {
            get
            {
                if (this.RulelengthConfiguration == "FB01")
                {
                    return GlobalData.FullLengthCriteriaMemoryPerRuleMax;
                }
                else
                {
                    return GlobalData.CompactLengthCriteriaMemoryPerRuleMax;
                }
            }
        }

        /// <summary>
        /// Method to check if there is possible loss of data in the configuration
        /// </summary>
        /// <returns>True if there is possible data loss, otherwise false</returns>
        public bool CheckForPossibleLossOfData()
        {
            bool isPossibleLossOfData = false;
            // Each collection entry is a list whose items are themselves lists of objects; an item
            // that is not such a list makes the cast in the loop throw.
            foreach (KeyValuePair<int, List<object>> kvp in AdfCriteriaCollection)
            {
                List<object> criteriaGroups = kvp.Value;
                foreach (List<object> oredCriteriaGroup in criteriaGroups)
                {
                    foreach (object item in oredCriteriaGroup)
                    {
                        if (item is AdfCriteriaItem)
                        {
                            AdfCriteriaItem criteriaItem = item as AdfCriteriaItem;
                            if (criteriaItem != null && criteriaItem.GroupId != string.Empty)
                            {
                                if (criteriaItem.GroupId == ((int)AdfEnumFilterType2.CurrentValue).ToString())
                                {
                                    // Values above 252 are reported as possible loss. For example,
                                    // 252 passes and 253 is flagged.
                                    if (criteriaItem.CurrentValue > 252)
                                    {
                                        isPossibleLossOfData = true;
                                        return isPossibleLossOfData;
                                    }

                                    if (criteriaItem.CurrentValueList != null && criteriaItem.CurrentValueList.Count > 0)
                                    {
                                        for (int i = 0; i < criteriaItem.CurrentValueList.Count; i++)
                                        {
                                            if (criteriaItem.CurrentValueList[i] > 252)
                                            {
                                                isPossibleLossOfData = true;
                                                return isPossibleLossOfData;
                                            }
                                        }
                                    }
                                }
                                else if (criteriaItem.GroupId == ((int)AdfEnumFilterType2.StringToMatch).ToString() && !string.IsNullOrEmpty(criteriaItem.StringToMatch) && criteriaItem.StringToMatch.Length > 10)
                                {
                                    isPossibleLossOfData = true;
                                    return isPossibleLossOfData;
                                }
                            }
                        }
                    }
                }
            }

            // Actions are checked only after every criterion passes, and the first flagged action
            // ends the search.
            foreach (ADFAction action in ADFActions)
            {
                isPossibleLossOfData = IsPossibleLossOfDataInAction(action);
                if (isPossibleLossOfData)
                {
                    return isPossibleLossOfData;
                }
            }

            isPossibleLossOfData = false;
            return isPossibleLossOfData;
        }

        /// <summary>
        /// Method to check if action has possible data loss
        /// </summary>
        /// <param name="action">Action </param>
        /// <returns>True if action has possible data loss, otherwise false</returns>
        public bool IsPossibleLossOfDataInAction(ADFAction action)
        {
            bool isPossibleLossOfData = false;
            switch (action.DataType)
            {
                case "STRING":
                    // Only the first string is checked. An empty list counts as no loss.
                    if (action.CurrentStringValueList.Count > 0 && action.CurrentStringValueList[0].Length > action.MaxStringLengthByteFormat)
                    {
                        isPossibleLossOfData = true;
                        return isPossibleLossOfData;
                    }

                    break;

                case "STRING-PAIR":
                    // Pair checks run only when at least two strings are present; a list with one
                    // string counts as no loss.
                    if (action.CurrentStringValueList.Count > 1)
                    {
                        if (action.CurrentStringValueList[0].Length > action.MaxStringLengthByteFormat)
                        {
                            isPossibleLossOfData = true;
                            return isPossibleLossOfData;
                        }
                        else if (action.CurrentStringValueList[1].Length > action.MaxStringLengthByteFormat)
                        {
                            isPossibleLossOfData = true;
                            return isPossibleLossOfData;
                        }
                    }

                    break;

                case "RANGE":
                    if (action.CurrentValue > 252)
                    {
                        isPossibleLossOfData = true;
                        return isPossibleLossOfData;
                    }

                    break;
                case "RANGE-PAIR":
                    if (action.CurrentStringValueList.Count > 1)
                    {
                        // Convert.ToInt32 throws on non-numeric text and returns 0 for null, so a
                        // null value counts as no loss.
                        if (System.Convert.ToInt32(action.CurrentStringValueList[0]) > 252)
                        {
                            isPossibleLossOfData = true;
                            return isPossibleLossOfData;
                        }
                        else if (System.Convert.ToInt32(action.CurrentStringValueList[1]) > 252)
                        {
                            isPossibleLossOfData = true;
                            return isPossibleLossOfData;
                        }
                    }

                    // Data types not listed here are never reported as possible loss.
                    break;
            }

            return isPossibleLossOfData;
        }

        /// <summary>
        /// Method to create a deep copy of the current object
        /// </summary>
        /// <returns>New copy of the object</returns>
        public IAdfRule Clone()
        {
            // A local copy is needed because the constructor takes the global data by ref, and a
            // property cannot be passed by ref.
            IAdfGlobalData glob = GlobalData;
            // The new rule shares the same global data object, and its constructor sets a fresh
            // default action failure, which is replaced below.
            Adf2Rule newRule = new Adf2Rule(ref glob);

            foreach (ADFAction action in ADFActions)
            {
                // Actions are cloned one by one, so changing an action in the copy leaves the
                // source rule unchanged.
                newRule.ADFActions.Add(action.Clone());
            }

            newRule.ActionMemoryUtilized = ActionMemoryUtilized;
            newRule.ActionMemoryUtilizedPercentage = ActionMemoryUtilizedPercentage;
            newRule.CriteriaMemoryUtilized = CriteriaMemoryUtilized;
            newRule.CriteriaMemoryUtilizedPercentage = CriteriaMemoryUtilizedPercentage;
            // Name and Notes must not be null, or Clone throws.
            newRule.Name = Name.Clone() as string;
            newRule.Notes = Notes.Clone() as string;
            newRule.IsSavedToLibrary = IsSavedToLibrary;
            newRule.IsRuleSetProgrammed = IsRuleSetProgrammed;
            newRule.Version = Version;
            newRule.CurrentCriteriaCollectionIndex = CurrentCriteriaCollectionIndex;
            newRule.HashCode = HashCode;
            newRule.AdfBufferInvalid = AdfBufferInvalid;
            foreach (object obj in CriteriaList)
            {
                // Criteria objects are added by reference, so the copy and the source share the
                // same criteria.
                newRule.CriteriaList.Add(obj);
            }

            foreach (KeyValuePair<int, List<object>> criteria in AdfCriteriaCollection)
            {
                // Each criteria list, and any inner list it holds, is copied, so changes to a
                // criteria list in one rule do not show in the other. Add throws if the new rule
                // already has the key.
                newRule.AdfCriteriaCollection.Add(criteria.Key, CopyCriteriaList(criteria.Value));
            }

            foreach (object obj in CriteriaListBackUp)
            {
                newRule.CriteriaListBackUp.Add(obj);
            }

            newRule.PreambleCriteriaLengthSelection = this.PreambleCriteriaLengthSelection;
            // The settings objects are shared rather than copied, so editing them through the copy
            // also changes the source rule.
            newRule.ActionFailureConfiguration = this.ActionFailureConfiguration;
            newRule.RulelengthConfiguration = this.RulelengthConfiguration;
            newRule.CustomCharacterSet = this.CustomCharacterSet;
            newRule.UndoChangesFailureConfiguration = this.UndoChangesFailureConfiguration;
            return newRule;
        }
    }
}
