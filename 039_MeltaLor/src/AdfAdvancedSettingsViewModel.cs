/*
 * Backs the advanced settings dialog for one rule: a failure recovery option, a string length
 * mode, and a custom character set of at most 16 items. The constructor copies the rule's current
 * settings into bindable properties. The setters keep failureRecoveryValueSelected in step and
 * record the last rule operation on the rule. The add and remove commands edit
 * SelectedCharacterItems and switch AddButtonEnabledState around the 16-item limit. The save
 * command writes everything back to the rule, then raises GeneralSettingsUpdated.
 */
using MeltaLor.Properties;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace MeltaLor
{
    public class AdfAdvancedSettingsViewModel : INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Each option setter changes only its own flag; none of them clears the other two.
        /// </summary>
        private bool failureRecoveryOption1 = true;
        private bool failureRecoveryOption2;
        private bool failureRecoveryOption3;
        private bool undoChanges=false;

        private bool fullStringLength = true;
        private bool compactStringLength =false ;

        private bool useCustomSet = true;
        /// <summary>
        /// The code of the chosen option, which SaveSettings looks up in FailureRecoveryGroup:
        /// "FC01" for option 1, "FC00" for option 2 and "FC02" for option 3.
        /// </summary>
        String failureRecoveryValueSelected = "FC01";

        private ObservableCollection<AdfComboListItem> selectedCharacterSet = new ObservableCollection<AdfComboListItem>();
        private bool addButtonEnabledState = true;
        private bool customSettingsEnabledState = true;

        ICommand saveAdvancedSettingsClicked;
        ICommand addCharacterSetClicked;
        ICommand removeCharacterSetClicked;

        public string DialogTitle { get; set; } = MeltaLorRes.AdfAdvancedDialogTitle;

        public AdfAdvancedSettingsGroup FailureRecoveryGroup { get; set; } = new AdfAdvancedSettingsGroup();

        public AdfAdvancedSettingsGroup StringLengthGroup { get; set; } = new AdfAdvancedSettingsGroup();

        public AdfAdvancedSettingsGroup CustomCharacterSet { get; set; } = new AdfAdvancedSettingsGroup();


        public event EventHandler GeneralSettingsUpdated;

        public IAdfRule Rule { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Data Binding Properties
        public bool FailureRecoveryOption1
        {
            get { return failureRecoveryOption1; }
            // Unlike options 2 and 3, choosing option 1 neither records a rule operation nor
            // resets UndoChanges. Setting it false leaves the selected code as it was.
            set
            {
                failureRecoveryOption1 = value;

                if (value)
                {
                    failureRecoveryValueSelected = "FC01";
                }

                NotifyPropertyChanges(nameof(FailureRecoveryOption1));
            }
        }

        public bool FailureRecoveryOption2
        {
            get { return failureRecoveryOption2; }
            set
            {
                // Setting this true reads Rule.LastRuleOperation, so Rule must not be null at that
                // point.
                failureRecoveryOption2 = value;
                if (value)
                {
                    failureRecoveryValueSelected = "FC00";
                    Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.FailureRecoveryModified;
                }
                NotifyPropertyChanges(nameof(FailureRecoveryOption2));
                // Any set of option 2 or 3, true or false, turns UndoChanges off and notifies the
                // UI, so the undo flag stays on only while option 1 is chosen.
                undoChanges = false;
                NotifyPropertyChanges(nameof(UndoChanges));
            }
        }

        public bool FailureRecoveryOption3
        {
            get { return failureRecoveryOption3; }
            set
            {
                failureRecoveryOption3 = value;
                if (value)
                {
                    failureRecoveryValueSelected = "FC02";
                    Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.FailureRecoveryModified;
                }
                NotifyPropertyChanges(nameof(FailureRecoveryOption3));
                undoChanges = false;
                NotifyPropertyChanges(nameof(UndoChanges));
            }
        }

        public bool UndoChanges
        {
            get { return undoChanges; }
            set { undoChanges = value; NotifyPropertyChanges(nameof(UndoChanges)); }
        }

        public bool FullStringLength
        {
            get { return fullStringLength; }
            set { fullStringLength = value; NotifyPropertyChanges("FulleStringLength"); }
        }

        public bool CompactStringLength
        {
            get { return compactStringLength; }
            set
            {
                // Only setting this true records RuleLengthModified; FullStringLength records
                // nothing.
                compactStringLength = value; 
                if (value)
                {
                    Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleLengthModified;
                }
                NotifyPropertyChanges(nameof(CompactStringLength));
            }
        }

        public bool UseCustomSet
        {
            get { return useCustomSet; }
            // Turning the set off disables the settings area and the Add button and empties the
            // selection. Turning it on enables the area, and enables Add only below 16 items; for
            // example, with 16 items selected Add stays disabled.
            set
            {
                useCustomSet = value;
                if (!value)
                {
                    CustomSettingsEnabledState = AddButtonEnabledState = false;
                    SelectedCharacterItems.Clear();
                }
                else
                {
                    CustomSettingsEnabledState = true;
                    AddButtonEnabledState = SelectedCharacterItems.Count < 16;
                    // This also runs when the constructor loads a rule that already has a custom
                    // set, so loading such a rule records AdvancedSettingsAdded.
                    Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.AdvancedSettingsAdded;
                }
                NotifyPropertyChanges("UseCustomSet");
            }
        }

        public ObservableCollection<AdfComboListItem> SelectedCharacterItems
        {
            get
            {
                return selectedCharacterSet;
            }

            set
            {
                selectedCharacterSet = value;

                NotifyPropertyChanges(nameof(SelectedCharacterItems));
            }
        }

        public bool AddButtonEnabledState
        {
            get
            {
                return addButtonEnabledState;
            }
            set
            {
                addButtonEnabledState = value;
                NotifyPropertyChanges(nameof(AddButtonEnabledState));
            }
        }

        public bool CustomSettingsEnabledState
        {
            get
            {
                return customSettingsEnabledState;
            }
            set
            {
                customSettingsEnabledState = value;
                NotifyPropertyChanges(nameof(CustomSettingsEnabledState));
            }
        }

        public ICommand SaveAdvancedSettingsClicked
        {
            get
            {
                // Each command is created on first read, and the same instance is returned after
                // that.
                return saveAdvancedSettingsClicked 
                    ?? (saveAdvancedSettingsClicked = new CommandHandler(x => { SaveSettings(); }, true));
            }
        }

        public ICommand AddCharacterSetClicked
        {
            get
            {
                return addCharacterSetClicked ?? (addCharacterSetClicked = new CommandHandler(x => { AddCharacterItem(x); }, true));
            }
        }

        public ICommand RemoveCharacterSetClicked
        {
            get
            {
                return removeCharacterSetClicked ?? (removeCharacterSetClicked = new CommandHandler(x => { RemoveCharacterItem(x); }, true));
            }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// With a null rule, the groups stay as empty new objects and every flag keeps its field
        /// default.
        /// </summary>
        public AdfAdvancedSettingsViewModel(IAdfRule rule)
        {
            Rule = rule;
            if (rule != null)
            {
                // Groups 100, 200 and 300 must exist in the library; a missing key throws
                // KeyNotFoundException.
                FailureRecoveryGroup = Rule.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[100];
                StringLengthGroup = Rule.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[200];
                CustomCharacterSet = Rule.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[300];


                // Finds the failure recovery item whose Value equals the rule's stored failure
                // configuration. With no match, none of the three options is set here, so option 1
                // keeps its default of true.
                AdfAdvancedSettings setting = FailureRecoveryGroup.AdfAdvancedSettingsItems.Where(
                                        x => x.Value == Rule.ActionFailureConfiguration.Value).FirstOrDefault()
                                        ?.Clone();

                if (setting != null && string.IsNullOrEmpty(setting.Value) == false)
                {
                    // Only "FC01" loads the rule's stored undo flag; the other codes leave
                    // UndoChanges false, and an unknown code changes nothing.
                    switch (setting.Value)
                    {
                        case "FC01":
                            FailureRecoveryOption1 = true;
                            UndoChanges = Rule.UndoChangesFailureConfiguration;
                            break;
                        case "FC00":
                            FailureRecoveryOption2 = true;
                            break;
                        case "FC02":
                            FailureRecoveryOption3 = true;
                            break;
                        default:
                            break;
                    }
                }

                // Only "FB00" means compact; any other value, including null, selects full length.
                // Setting CompactStringLength true here also records RuleLengthModified.
                if (Rule.RulelengthConfiguration == "FB00")
                {
                    FullStringLength = false;
                    CompactStringLength = true;
                }
                else
                {
                    FullStringLength = true;
                    CompactStringLength = false;
                }

                SelectedCharacterItems.Clear();

                // Each stored value is matched to the rule's combo item with the same Value; a
                // value with no match adds null to the selection.
                if (Rule.CustomCharacterSet != null && Rule.CustomCharacterSet.ValueList.Count > 0)
                {
                    foreach (var val in Rule.CustomCharacterSet.ValueList)
                    {
                        var comboItem = Rule.CustomCharacterSet.ComboList.Where(x => x.Value.Equals(val)).FirstOrDefault();
                        SelectedCharacterItems.Add(comboItem);
                    }
                    UseCustomSet = true;
                }
                else
                {
                    UseCustomSet = false;
                }
            }
            
        }

        #endregion Constructor

        /// <summary>
        /// Adds the argument cast to AdfComboListItem, which is null if it is another type, and
        /// ignores a null argument. The method has no limit check of its own: the limit is kept by
        /// disabling Add once the count reaches 16.
        /// </summary>
        private void AddCharacterItem(object item)
        {
            if (item != null)
            {
                SelectedCharacterItems.Add(
                    item as AdfComboListItem);
                if (SelectedCharacterItems.Count >= 16)
                {
                    AddButtonEnabledState = false;
                }
            }
        }

        /// <summary>
        /// The command parameter is converted to an index, and a null parameter converts to 0.
        /// Indexes that are negative or past the end are ignored; after any removal the count is
        /// below 16, so Add is enabled again.
        /// </summary>
        private void RemoveCharacterItem(object selectedIndex)
        {
            int selectedItemIndex = Convert.ToInt32(selectedIndex);
            if (selectedItemIndex >= 0 && SelectedCharacterItems.Count > selectedItemIndex)
            {
                SelectedCharacterItems.RemoveAt(selectedItemIndex);
                if (SelectedCharacterItems.Count < 16)
                {
                    AddButtonEnabledState = true;
                }
            }
        }

        /// <summary>
        /// In case of default library rule we allow setting only in case of use for new rule
        /// </summary>
        private void SaveSettings()
        {
            if (Rule != null)
            {
                // Saving does nothing for a default library rule while it is being viewed in the
                // library.
                if (Rule.IsDefaultLibraryRule == true
                    && Rule.IsRuleViewedInLib==true
                    )
                {
                    return;
                }

                //Save Failure Recovery Settings

                AdfAdvancedSettings failureSetting = FailureRecoveryGroup.AdfAdvancedSettingsItems.Where(x => x.Value.Equals(failureRecoveryValueSelected))
                    .FirstOrDefault().Clone();
                // failureSetting is a clone of the group item whose Value equals the selected
                // code, so group 100 needs an item for each of FC00, FC01 and FC02.
                Rule.UndoChangesFailureConfiguration = UndoChanges;
                Rule.SetActionFailureSelection(failureSetting);

                //Save Code Length Settings
                if (CompactStringLength)
                {
                    // "FB00" is the compact value the constructor reads back; every other state
                    // saves "FB01".
                    Rule.RulelengthConfiguration = "FB00";

                }
                else
                {
                    Rule.RulelengthConfiguration = "FB01";
                }

                //Save Custom Character Set
                AdfAdvancedSettings characterSetSetting = CustomCharacterSet.AdfAdvancedSettingsItems.First().Clone();
                // The item comes from the first entry of group 300 (First throws if the group is
                // empty). Because the clone is shallow, its ValueList is that library item's own
                // list, so clearing and refilling it changes the library item too.
                characterSetSetting.ValueList.Clear();

                // Values are saved in selection order. An empty selection saves an empty list,
                // which the constructor treats as having no custom set.
                foreach (AdfComboListItem item in SelectedCharacterItems)
                {
                    characterSetSetting.ValueList.Add(item.Value);
                }                

                Rule.SetCustomCharacterSet(characterSetSetting);              

                // Listeners receive null event args.
                GeneralSettingsUpdated?.Invoke(this, null);
            }
        }

        /// <summary>
        /// No check is made that PropertyName names a real property; bound views refresh only for a
        /// name they bind to.
        /// </summary>
        public void NotifyPropertyChanges(string PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName: PropertyName));
        }
    }
}
