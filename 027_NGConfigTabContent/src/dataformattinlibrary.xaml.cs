/*
 * Hosts the library tab for ADF rules: a list bound to an observable collection, a card that edits
 * the selected rule, a notes box, and menu and button commands to create, copy, import, export,
 * refresh, save and delete rules. Rules are loaded from ApplicationManager, and each save writes
 * the whole collection back through SaveADFLibrary. The list selection decides which rule the card
 * edits, and moving away from a rule runs SaveChanges, which prompts about unsaved edits and can
 * restore the rule from a clone taken when it was selected. When the card reports a change, the
 * rule's memory use is checked against its limits, and the last operation is rolled back with an
 * error dialog if a limit is exceeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using DorriLia;
using ZalvoFen;
using NGConfigTabContent.Properties;
using System.Windows.Input;


namespace NGConfigTabContent
{
    public partial class DataFormattinLibrary : UserControl
    {

        #region Data members

        /// <summary>
        /// Source for the rule list, set as LayoutRoot's DataContext. CreateBinder and
        /// RefreshADFLibrary refill it in place, and every save passes it whole to SaveADFLibrary.
        /// Code indexes it with lsRules.SelectedIndex, so list order and collection order are
        /// expected to agree.
        /// </summary>
        private ObservableCollection<AdfRuleViewModel> _RuleLibraryData = new ObservableCollection<AdfRuleViewModel>();
        /// <summary>
        /// The rule currently loaded in the card, which is the one left when the selection moves.
        /// It is null before the first selection and after a delete. SaveChanges, SaveRule and
        /// RuleModified act on it.
        /// </summary>
        private AdfRuleViewModel _RuleLeaving                           = null;
        /// <summary>
        /// Clone of _RuleLeaving.Rule taken when that rule was selected. SaveChanges and
        /// btnSave_Click restore the name from it, and the discard path rebuilds the whole row from
        /// it.
        /// </summary>
        private IAdfRule _RuleUndoBackup                                = null;

        /// <summary>
        /// Collection index of _RuleLeaving, or -1 when there is none. SelectionChanged compares it
        /// with the new index to tell a real switch from a reselect, and
        /// IsRuleNameDuplicatedOrEmpty skips this index so a rule never clashes with itself.
        /// </summary>
        private int _IndexLeaving = -1;
        /// <summary>
        /// Set by CreateNewRule just before it selects the new row, so the next SelectionChanged
        /// skips the unsaved-changes prompt; that handler then clears it. While it is set,
        /// RuleModified does not run the duplicate-name check.
        /// </summary>
        private bool _IsNewRule = false;
        /// <summary>
        /// Tracks whether ucConfigModifyDataCard_RuleModified is subscribed to the selected row's
        /// RuleModified event, so the focus handlers attach and detach it at most once each.
        /// </summary>
        private bool _IsModifyHandlerActive = false;
        private int _NewRuleCount = 1;
        /// <summary>
        /// Notes text last shown or typed for the current rule. SaveChanges writes it into
        /// Rule.Notes when the user chooses to save.
        /// </summary>
        private string _PrevRuleNote = "";
        /// <summary>
        /// Upper bound on the numeric suffixes GetNewRuleName tries.
        /// </summary>
        private const int MAX_RULE_COUNT = 1024;

        /// <summary>
        /// Its _adfRuleNote field is the value TxtNotes_TextChanged copies into the rule's Notes.
        /// </summary>
        AdfRuleNotes adfRuleNotes = new AdfRuleNotes();

        #endregion Data members

        #region Construction
        /// <summary>
        /// The wait cursor covers InitializeComponent and the initial load in CreateBinder, and is
        /// cleared afterwards. GenerateEventHandlers runs first, so the menu and Loaded handlers
        /// are wired before any data arrives.
        /// </summary>
        public DataFormattinLibrary()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            InitializeComponent();
            GenerateEventHandlers();
            CreateBinder();
            Mouse.OverrideCursor = null;
        }

        #endregion Construction

        #region Private methods

        /// <summary>
        /// Loads the library from ApplicationManager, passes each rule to UpdateMemoryComponents,
        /// appends the rules to _RuleLibraryData in dictionary value order, and binds the
        /// collection. It also subscribes to the collection and card events. It runs at
        /// construction, and again after an import, which clears the collection first.
        /// </summary>
        private void CreateBinder()
        {
            Dictionary<Int32, AdfRuleViewModel> adfLibrary = new Dictionary<Int32, AdfRuleViewModel>();

            ApplicationManager.GetManager().GetADFLibrary(out adfLibrary);

            // DataContext is detached while rows are added and reattached afterwards, so the
            // bindings pick up the finished collection at once instead of following each Add.
            LayoutRoot.DataContext = null;

            foreach (AdfRuleViewModel nextADFRule in adfLibrary.Values)
            {
                ApplicationManager.GetManager().UpdateMemoryComponents(nextADFRule);
                _RuleLibraryData.Add(nextADFRule);
            }

            LayoutRoot.DataContext = _RuleLibraryData;
            // Attached after the fill, so the adds above do not run the menu-enabling handler.
            // Later adds, removes and clears do.
            _RuleLibraryData.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_RuleLibraryData_CollectionChanged);
            ucConfigModifyDataCard.AdfChangeOccured += new ConfigAdfDataCard.AdfChangeOccucredDelegate(UcConfigModifyDataCard_AdfChangeOccured);
            ucConfigModifyDataCard.DefaultRuleModified += new ConfigAdfDataCard.DefaultRuleModifiedDelegate(UcConfigModifyDataCard_showModifyErrorDialog);

        }
        /// <summary>
        /// Raised by the card when a default library rule is edited. It takes the rule name from
        /// _RuleLeaving, so it expects a rule to be loaded.
        /// </summary>
        private void UcConfigModifyDataCard_showModifyErrorDialog()
        {
            // The application cannot save default ADF Library rules.
            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(MessageDialogType.t103_ModifyDefaultRuleError, _RuleLeaving.Rule.Name);
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
        }
        /// <summary>
        /// Runs after each edit the card reports. It checks the rule's memory use against its
        /// limits and, when one is exceeded, rolls back the last operation recorded in
        /// LastRuleOperation and shows the matching overflow dialog. There are two paths: when the
        /// rule's AdfBufferInvalid flag is set, a loop undoes the last operation until the flag
        /// stays clear; otherwise the RefreshMemory status selects the criteria, action or preamble
        /// branch. Any exception ends the handler with no message.
        /// </summary>
        private void UcConfigModifyDataCard_AdfChangeOccured(AdfRuleViewModel currentView)
        {
            try
            {
                if (currentView == null)
                {
                    return;
                }
                // The status is taken before any rollback, and the branches below recompute it
                // when they need a fresh value.
                ADFReturnCodes currentMemoryStatus = RefreshMemory(currentView);

                if (currentView.Rule.AdfBufferInvalid)
                {
                    // Each pass undoes the last recorded operation, clears the flag and calls
                    // UpdateMemoryComponents. If the flag is set again after that call, another
                    // pass runs.
                    do
                    {

                        switch (currentView.Rule.LastRuleOperation)
                        {
                            case LastRuleOperationType.Action:
                                List<ADFAction> actions = currentView.Rule.ADFActions;

                                // LastModifiedActionIndex is one-based, and -1 means no action was
                                // edited. For index 3, the action at SelectedActions[2] is reset
                                // from CurrentActionBackUp. Otherwise the action at the one-based
                                // LastAddedActionIndex is removed.
                                if (currentView.Rule.LastModifiedActionIndex != -1 && actions.Count > currentView.Rule.LastModifiedActionIndex - 1)
                                {
                                    currentView.EditAdfAction(currentView.SelectedActions[currentView.Rule.LastModifiedActionIndex - 1], currentView.CurrentActionBackUp);
                                    currentView.Rule.LastModifiedActionIndex = -1;
                                }
                                else if (actions.Count > currentView.Rule.LastAddedActionIndex - 1)
                                    currentView.SelectedActions.RemoveAt(currentView.Rule.LastAddedActionIndex - 1);
                                break;
                            case LastRuleOperationType.CharacterSet:

                                // Drops the most recently appended custom character set value. An
                                // empty list is left as it is.
                                if (currentView.Rule.CustomCharacterSet.ValueList.Count > 0)
                                {
                                    currentView.Rule.CustomCharacterSet.ValueList.RemoveAt(currentView.Rule.CustomCharacterSet.ValueList.Count - 1);
                                }
                                break;
                            case LastRuleOperationType.UndoFailedActions:
                                // For the undo-failed-actions case, the failure configuration is
                                // replaced by a clone of the first item in advanced settings entry
                                // 100, and UndoChangesFailureConfiguration is set.
                                AdfAdvancedSettingsGroup advSettings = currentView.Rule.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[100];
                                //Reset to default on buffer overflow (Destroy Changes)
                                currentView.Rule.ActionFailureConfiguration = advSettings.AdfAdvancedSettingsItems.First<AdfAdvancedSettings>().Clone();
                                currentView.Rule.UndoChangesFailureConfiguration = true;
                                break;
                            case LastRuleOperationType.MatchingOffset:
                                currentView.Rule.RulelengthConfiguration = "FB01"; // Only Case Otherwise its Preset correctly
                                break;
                            case LastRuleOperationType.Criteria:
                                // Removes the last criterion of the current section and zeroes
                                // that section's memory entry once the section is empty. The
                                // memory dictionary is keyed one lower than the criteria
                                // collection: section key 2 uses memory key 1.
                                Dictionary<Int32, List<Object>> criteriaCollection = currentView.Rule.AdfCriteriaCollection;
                                List<Object> criteria;
                                criteriaCollection.TryGetValue(currentView.Rule.CurrentCriteriaCollectionIndex, out criteria);
                                if (criteria != null && criteria.Count > 0)
                                {
                                    criteria.RemoveAt(criteria.Count - 1);
                                    currentView.OnCriteriaEditFinished();
                                                                        
                                    criteriaCollection[currentView.Rule.CurrentCriteriaCollectionIndex] = criteria;
                                    if (criteria.Count == 0)
                                        currentView.Rule.AdfCriteriaSectionsMemoryUtilized[currentView.Rule.CurrentCriteriaCollectionIndex - 1] = 0;
                                }
                                currentView.Rule.AdfCriteriaCollection = criteriaCollection;
                                break;
                            case LastRuleOperationType.FullLength:
                                // Toggles the length configuration: FB01 becomes FB00 with the
                                // compact action and criteria maxima, and any other value becomes
                                // FB01 with the full-length maxima.
                                if (currentView.Rule.LastRuleOperation == LastRuleOperationType.FullLength)
                                {
                                    if (currentView.Rule.RulelengthConfiguration == "FB01")
                                    {
                                        currentView.Rule.RulelengthConfiguration = "FB00";
                                        currentView.Rule.GlobalData.ActionMemoryPerRuleMax = currentView.Rule.GlobalData.CompactLengthActionsMemoryPerRuleMax;
                                        currentView.Rule.GlobalData.CriteriaMemoryPerRuleMax = currentView.Rule.GlobalData.CompactLengthCriteriaMemoryPerRuleMax;
                                    }
                                    else
                                    {
                                        currentView.Rule.RulelengthConfiguration = "FB01";
                                        currentView.Rule.GlobalData.ActionMemoryPerRuleMax = currentView.Rule.GlobalData.FullLengthActionsMemoryPerRuleMax;
                                        currentView.Rule.GlobalData.CriteriaMemoryPerRuleMax = currentView.Rule.GlobalData.FullLengthCriteriaMemoryPerRuleMax;
                                    }
                                }

                                break;
                        }
                        currentView.Rule.AdfBufferInvalid = false;
                        ApplicationManager.GetManager().UpdateMemoryComponents(currentView);
                    } while (currentView.Rule.AdfBufferInvalid);
                    // While more actions are queued (actionsToAddCount above zero) and the last
                    // operation was an action, the handler returns here without touching
                    // Mouse.OverrideCursor or showing a dialog.
                    if (ConfigModifyDataCardContent.actionsToAddCount > 0 && currentView.Rule.LastRuleOperation == LastRuleOperationType.Action)
                        return;
                    Mouse.OverrideCursor = null;
                    // LastRuleOperation is reset to Default before the dialog, so the next change
                    // report starts from Default.
                    currentView.Rule.LastRuleOperation = LastRuleOperationType.Default;
                    MessageDialog errorDialog2 = new MessageDialog(); //the maximum length of selected actions is 12,289 bytes
                    errorDialog2.SetMessageDialogType(MessageDialogType.t106_OverflowMaximumALLActionLength, null);
                    errorDialog2.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog2.ShowDialog();
                    RefreshMemory(currentView);
                    RaiseNotifyChangesToRuleCard();
                    return;

                }
                // For VersionPrefix "1" with no queued actions, the cursor override is cleared
                // whatever the status; the checks below still run.
                if (currentView.Rule.VersionPrefix.Equals("1") && ConfigModifyDataCardContent.actionsToAddCount == 0)
                {
                    Mouse.OverrideCursor = null;
                }
                // An Ok status ends the handler. The cursor override is cleared only when no
                // actions are queued, so during a batch add it stays set until the last action.
                if (currentMemoryStatus == ADFReturnCodes.Ok && ConfigModifyDataCardContent.actionsToAddCount == 0)
                {
                    Mouse.OverrideCursor = null;
                    return;

                }
                if (currentMemoryStatus == ADFReturnCodes.Ok)
                {
                    return;
                }
                // Criteria overflow. A full-length toggle is undone directly; otherwise trailing
                // criteria of the current section are removed one at a time. Example: with
                // CriteriaMemory 100 and the section at 120 after a criterion was added, removing
                // that criterion brings the section back to 100 or below, RefreshMemory returns a
                // different status, and the loop ends.
                if (currentMemoryStatus == ADFReturnCodes.CriteriaTooBig)
                {
                    MessageDialog errorDialog = new MessageDialog();
                    do
                    {

                        if (currentView.Rule.LastRuleOperation == LastRuleOperationType.FullLength)
                        {
                            if (currentView.Rule.RulelengthConfiguration == "FB01")
                            {
                                currentView.Rule.RulelengthConfiguration = "FB00";
                                currentView.Rule.GlobalData.ActionMemoryPerRuleMax = currentView.Rule.GlobalData.CompactLengthActionsMemoryPerRuleMax;
                                currentView.Rule.GlobalData.CriteriaMemoryPerRuleMax = currentView.Rule.GlobalData.CompactLengthCriteriaMemoryPerRuleMax;
                                currentView.Rule.LastRuleOperation = LastRuleOperationType.Default;

                            }
                            else
                            {
                                currentView.Rule.RulelengthConfiguration = "FB01";
                                currentView.Rule.GlobalData.ActionMemoryPerRuleMax = currentView.Rule.GlobalData.FullLengthActionsMemoryPerRuleMax;
                                currentView.Rule.GlobalData.CriteriaMemoryPerRuleMax = currentView.Rule.GlobalData.FullLengthCriteriaMemoryPerRuleMax;
                                currentView.Rule.LastRuleOperation = LastRuleOperationType.Default;
                            }
                            // The dialog argument is the criteria limit in force after the toggle.
                            // The handler then returns, skipping the shared notify and refresh at
                            // the end.
                            errorDialog.SetMessageDialogType(MessageDialogType.t96, currentView.Rule.CriteriaMemory.ToString());
                            errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            errorDialog.ShowDialog();
                            RefreshMemory(currentView);
                            RaiseNotifyChangesToRuleCard();
                            return;
                        }
                        else
                        {
                            Dictionary<Int32, List<Object>> criteriaCollection = currentView.Rule.AdfCriteriaCollection;
                            List<Object> criteria;
                            // A missing section key leaves criteria null, and nothing is removed.
                            criteriaCollection.TryGetValue(currentView.Rule.CurrentCriteriaCollectionIndex, out criteria);
                            if (criteria != null && criteria.Count > 0)
                            {
                                criteria.RemoveAt(criteria.Count - 1);
                                currentView.OnCriteriaEditFinished();
                                
                                criteriaCollection[currentView.Rule.CurrentCriteriaCollectionIndex] = criteria;
                                currentView.Rule.AdfCriteriaCollection = criteriaCollection;
                                if(criteria.Count == 0)
                                    currentView.Rule.AdfCriteriaSectionsMemoryUtilized[currentView.Rule.CurrentCriteriaCollectionIndex - 1] = 0;
                            }
                            else
                            {
                                break;
                            }
                            // The status is recomputed after each removal. If the section still
                            // exceeds CriteriaMemory, another trailing criterion is removed on the
                            // next pass. If nothing could be removed, the loop has already ended.
                            currentMemoryStatus = RefreshMemory(currentView);
                        }

                    } while (currentMemoryStatus == ADFReturnCodes.CriteriaTooBig);
                    // Reached both when the section fits again and when the loop stopped because
                    // no criterion was left to remove; in both cases the dialog reports
                    // CriteriaMemory.
                    errorDialog.SetMessageDialogType(MessageDialogType.t96, currentView.Rule.CriteriaMemory.ToString());
                    errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog.ShowDialog();

                }
                else if (currentMemoryStatus == ADFReturnCodes.ActionTooBig)
                {
                    MessageDialog errorDialog = new MessageDialog();
                    if (currentView.Rule.LastRuleOperation == LastRuleOperationType.FullLength)
                    {
                        if (currentView.Rule.RulelengthConfiguration == "FB01")
                        {
                            currentView.Rule.RulelengthConfiguration = "FB00";
                            currentView.Rule.GlobalData.ActionMemoryPerRuleMax = currentView.Rule.GlobalData.CompactLengthActionsMemoryPerRuleMax;
                            currentView.Rule.GlobalData.CriteriaMemoryPerRuleMax = currentView.Rule.GlobalData.CompactLengthCriteriaMemoryPerRuleMax;
                            currentView.Rule.LastRuleOperation = LastRuleOperationType.Default;
                        }
                        else
                        {
                            currentView.Rule.RulelengthConfiguration = "FB01";
                            currentView.Rule.GlobalData.ActionMemoryPerRuleMax = currentView.Rule.GlobalData.FullLengthActionsMemoryPerRuleMax;
                            currentView.Rule.GlobalData.CriteriaMemoryPerRuleMax = currentView.Rule.GlobalData.FullLengthCriteriaMemoryPerRuleMax;
                            currentView.Rule.LastRuleOperation = LastRuleOperationType.Default;
                        }
                        errorDialog.SetMessageDialogType(MessageDialogType.t93, currentView.Rule.ActionMemory.ToString());
                        errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        errorDialog.ShowDialog();
                        RefreshMemory(currentView);
                        RaiseNotifyChangesToRuleCard();
                        return;
                    }
                    List<ADFAction> actionscollection = currentView.Rule.ADFActions;

                    if (currentView.Rule.LastModifiedActionIndex != -1 && actionscollection.Count > currentView.Rule.LastModifiedActionIndex - 1)
                    {
                        currentView.EditAdfAction(currentView.SelectedActions[currentView.Rule.LastModifiedActionIndex - 1], currentView.CurrentActionBackUp);
                        currentView.Rule.LastModifiedActionIndex = -1;
                    }
                    else if (actionscollection.Count > currentView.Rule.LastAddedActionIndex - 1)
                        currentView.SelectedActions.RemoveAt(currentView.Rule.LastAddedActionIndex - 1);
                    // The dialog is shown only when no more actions are queued for adding.
                    if (ConfigModifyDataCardContent.actionsToAddCount == 0)
                    {
                        errorDialog.SetMessageDialogType(MessageDialogType.t93, currentView.Rule.ActionMemory.ToString());
                        errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        errorDialog.ShowDialog();
                    }
                }
                else if (currentMemoryStatus == ADFReturnCodes.PreambleTooBig)
                {
                    if (currentView.Rule.CustomCharacterSet.ValueList.Count > 0)
                    {
                        currentView.Rule.CustomCharacterSet.ValueList.RemoveAt(currentView.Rule.CustomCharacterSet.ValueList.Count - 1);
                    }
                    // The custom character set preamble is too big. The maximum preamble memory size allowed is {0}. 
                    MessageDialog messageDialog = new MessageDialog();
                    messageDialog.SetMessageDialogType(MessageDialogType.t94_PreambleTooBigError, currentView.Rule.PreambleMemory);
                    messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    messageDialog.ShowDialog();
                }
                // The criteria, action and preamble branches end here: the card is notified, then
                // the memory status is recomputed and the result discarded.
                RaiseNotifyChangesToRuleCard();
                RefreshMemory(currentView);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Forwards to the card's NotifyChanges after a change or rollback of the rule it shows.
        /// </summary>
        private void RaiseNotifyChangesToRuleCard()
        {
            ucConfigModifyDataCard.NotifyChanges();
        }
        /// <summary>
        /// Compares utilized memory with each limit in a fixed order and returns the first overflow
        /// it finds: preamble (major version 2 or higher only), then each criteria section, then
        /// actions. Example: for Version "2.1" with the preamble within its limit and one section
        /// at 130 against a CriteriaMemory of 128, it returns CriteriaTooBig without checking
        /// actions. It only reads values. Any exception yields Ok, including a single-part version
        /// such as "2", which Version.Parse rejects.
        /// </summary>
        private ADFReturnCodes RefreshMemory(AdfRuleViewModel currentView)
        {
            try
            {
                bool isRuleVersion2 = false;
                //Memory re-compute
                Version ruleVersion = Version.Parse(currentView.Rule.Version);

                if (ruleVersion != null && ruleVersion.Major >= 2)
                {
                    isRuleVersion2 = true;
                }
                //Error Check
                if (isRuleVersion2 && currentView.Rule.PreambleMemoryUtilized > currentView.Rule.PreambleMemory)
                {
                    return ADFReturnCodes.PreambleTooBig;
                }
                else
                {
                    foreach (KeyValuePair<int, double> adfcriteriaMemory in currentView.Rule.AdfCriteriaSectionsMemoryUtilized)
                    {
                        if (adfcriteriaMemory.Value > currentView.Rule.CriteriaMemory)
                        {
                            return ADFReturnCodes.CriteriaTooBig;
                        }
                    }

                    if (currentView.Rule.ActionMemoryUtilized > currentView.Rule.ActionMemory)
                    {
                        return ADFReturnCodes.ActionTooBig;
                    }
                }

                return ADFReturnCodes.Ok;
            }
            catch (Exception)
            {
                return ADFReturnCodes.Ok;
            }
        }
        /// <summary>
        /// Export Library and Refresh Library are enabled only while the collection holds at least
        /// one rule. A Clear during import or refresh disables them until rows are added back.
        /// </summary>
        void _RuleLibraryData_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (_RuleLibraryData.Count == 0)
            {
                ucConfigTabMenu.mniExportLibrary.IsEnabled = false;
                ucConfigTabMenu.mniRefreshLibrary.IsEnabled = false;
            }
            else
            {
                ucConfigTabMenu.mniExportLibrary.IsEnabled = true;
                ucConfigTabMenu.mniRefreshLibrary.IsEnabled = true;
            }
        }
        /// <summary>
        /// Wires the menu commands and the Loaded event. It is called from the constructor before
        /// CreateBinder.
        /// </summary>
        private void GenerateEventHandlers()
        {
            ucConfigTabMenu.CreateNewRule += new ConfigTabMenu.CreateNewRuleDelegate(ucConfigTabMenu_CreateNewRule);
            ucConfigTabMenu.ImportRules += new ConfigTabMenu.ImportRulesDelegate(ucConfigTabMenu_ImportRules);
            ucConfigTabMenu.ExportLibrary += new ConfigTabMenu.ExportLibraryDelegate(ucConfigTabMenu_ExportLibrary);
            ucConfigTabMenu.RefreshLibrary += new ConfigTabMenu.RefreshLibraryDelegate(ucConfigTabMenu_RefreshLibrary);

            this.Loaded += new RoutedEventHandler(DataFormattinLibrary_Loaded);
        }
        /// <summary>
        /// Returns the first name of the form prefix_n, with n from 1 to 1024, that no rule already
        /// has, comparing names upper-cased and trimmed. Example: with "Rule_1" and "rule_2 "
        /// present, prefix "Rule" gives "Rule_3". If all 1024 names are taken, it returns
        /// prefix_1025 without checking it.
        /// </summary>
        private string GetNewRuleName(string nameprefix)
        {
            string NewName = string.Empty;

            for (int index = 0; index < MAX_RULE_COUNT; index++)
            {
                NewName = nameprefix + "_" + (index + 1).ToString();

                if (!_RuleLibraryData.Any<AdfRuleViewModel>(rule => rule.Rule.Name.ToUpper().Trim().Equals(NewName.ToUpper().Trim())))
                {
                    return NewName;
                }
            }

            return nameprefix + "_" + (MAX_RULE_COUNT + 1).ToString();
        }
        /// <summary>
        /// Handed to the card through LoadADFRule and the focus handlers, and run on each edit. It
        /// flags the rule unsaved, enables Save for non-default rules, then checks the card's name.
        /// A duplicate, which also shows the duplicate dialog, marks the card invalid and disables
        /// Save. The list is refreshed so the edit shows in its row.
        /// </summary>
        void ucConfigModifyDataCard_RuleModified()
        {
            if (_RuleLeaving != null)
            {
                if (!_RuleLeaving.Rule.IsDefaultLibraryRule)
                {
                    btnSave.IsEnabled = true;
                }
                _RuleLeaving.Rule.IsSavedToLibrary = false;

                if (!_IsNewRule && IsRuleNameDuplicatedOrEmpty(ucConfigModifyDataCard.txtRuleName.Text))
                {
                    ucConfigModifyDataCard.IndicateInvalidRule(false);
                    btnSave.IsEnabled = false;
                }
                else
                {
                    ucConfigModifyDataCard.IndicateInvalidRule(true);
                }
            }

            lsRules.Items.Refresh();
        }
        /// <summary>
        /// Rule names cannot be edited in the library view. SetShowOnDisabled lets the disabled box
        /// still show its hint tooltip.
        /// </summary>
        void DataFormattinLibrary_Loaded(object sender, RoutedEventArgs e)
        {
            ucConfigModifyDataCard.HideHeader();
            ucConfigModifyDataCard.txtRuleName.IsEnabled = false;
            ToolTipService.SetShowOnDisabled(ucConfigModifyDataCard.txtRuleName, true);
            ucConfigModifyDataCard.txtRuleName.ToolTip = NGConfigTabContentRes.InsertRuleToConfigToRenameRuleCardName;
        }

        /// <summary>
        /// Proceeds only when SaveChanges allows leaving the current rule. The new rule is named
        /// from tbkNewRuleName's text through GetNewRuleName, appended, selected, and saved with
        /// the rest of the library.
        /// </summary>
        private void ucConfigTabMenu_CreateNewRule()
        {
            if (SaveChanges())
            {
                IAdfRule newRule = ApplicationManager.GetManager().GetNewRule();
                if (newRule != null)
                {
                    newRule.Name = GetNewRuleName(tbkNewRuleName.Text);
                    newRule.IsSavedToLibrary = false;
                    _RuleLibraryData.Add(new AdfRuleViewModel(newRule));
                    // Must be set before SelectedIndex changes. SelectionChanged reads it to skip
                    // the save prompt for the rule being left, since SaveChanges has already run
                    // above.
                    _IsNewRule = true;
                    lsRules.SelectedIndex = lsRules.Items.Count - 1;
                    // SaveLibrary writes the whole collection including the new row, which is then
                    // flagged saved with Save disabled.
                    SaveLibrary();
                    (lsRules.Items[lsRules.SelectedIndex] as AdfRuleViewModel).Rule.IsSavedToLibrary = true;
                    btnSave.IsEnabled = false;
                    _NewRuleCount++;
                }
            }
        }
        /// <summary>
        /// Imports one or more rule files chosen in the dialog, shows one result dialog per file,
        /// then rebuilds the list from ApplicationManager through CreateBinder. A null result from
        /// the dialog returns at once. An empty array skips the loop but still reloads the list.
        /// </summary>
        private void ucConfigTabMenu_ImportRules()
        {
            if (SaveChanges())
            {
                string rulePath = string.Empty;
                string[] importFileNames = null;
                Dictionary<Int32, IAdfRule> importedADFLibrary = new Dictionary<Int32, IAdfRule>();
                importFileNames = NGCommonDialogs.ImportRule(ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-rule-import/location"),
                                                             ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-rule-import/filter"),
                                                             true);
                if (importFileNames == null)
                {
                    return;
                }
                if (importFileNames.Length != 0)
                {
                    SaveLibrary();
                    for (int index = 0; index < importFileNames.Length; index++)
                    {
                        string[] names;
                        string importedFileName = string.Empty;
                        // The file name shown in the dialogs is the text after the last backslash;
                        // a path with no backslash is used whole.
                        names = importFileNames[index].Split('\\');
                        if (names.Length != 0)
                        {
                            importedFileName = names[names.Length - 1];
                        }
                        // Only IOC_ERROR_NONE (rules added) is shown with the "imported successfully"
                        // message; Success (no new rules) and a failed import get the "no new rules" one.
                        if (ApplicationManager.GetManager().ImportADFRule(importFileNames[index], false, out importedADFLibrary) != IOReturnCodes.IOC_ERROR_NONE)
                        {
                            //The file "{0}" does not contain any new rules.
                            MessageDialog messageDialog = new MessageDialog();
                            messageDialog.SetMessageDialogType(MessageDialogType.t71_FileImportedHasNoNewRules, importedFileName);
                            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            messageDialog.ShowDialog();

                        }
                        else
                        {
                            //The file "{0}" was imported successfully.
                            MessageDialog messageDialog = new MessageDialog();
                            messageDialog.SetMessageDialogType(MessageDialogType.t72_ADFLibraryImportComplete, importedFileName);
                            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            messageDialog.ShowDialog();
                        }

                    }
                }
                // The list is rebuilt from ApplicationManager's library rather than from the
                // per-file results.
                _RuleLibraryData.Clear();
                CreateBinder();
            }
        }
        /// <summary>
        /// Exports the whole collection to a file chosen in the dialog, after SaveChanges allows
        /// it. Success and a refused overwrite each show their own dialog with the file name. Other
        /// codes go to ShowFileIOError, which shows nothing for codes it does not list. A null path
        /// means nothing is exported.
        /// </summary>
        private void ucConfigTabMenu_ExportLibrary()
        {
            if (SaveChanges())
            {
                string ExportPath = string.Empty;
                string ExportFileName = string.Empty;
                string[] names;
                IOReturnCodes returnCode = IOReturnCodes.Success;
                ExportPath = NGCommonDialogs.ExportRule(ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-library/location"),
                                                        @"*" + ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-library/extension"),
                                                        ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-library/extension"),
                                                        ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-library/filter"),
                                                        true);
                if (ExportPath != null)
                {

                    returnCode = ApplicationManager.GetManager().ExportADFLibrary(_RuleLibraryData, ExportPath);
                    names = ExportPath.Split('\\');
                    if (names.Length != 0)
                    {
                        ExportFileName = names[names.Length - 1];
                    }

                    if (returnCode == IOReturnCodes.Success)
                    {
                        // The ADF library was exported successfully to "{0}". 
                        MessageDialog messageDialog = new MessageDialog();
                        messageDialog.SetMessageDialogType(MessageDialogType.t73_ExportLibraryEntireComplete, ExportFileName);
                        messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        messageDialog.ShowDialog();
                        return;

                    }
                    else if (returnCode == IOReturnCodes.OverWriteRefused)
                    {
                        //The ADF library was not exported to "{0}" because the file already exists. 
                        MessageDialog messageDialog = new MessageDialog();
                        messageDialog.SetMessageDialogType(MessageDialogType.t74_ExportLibraryEntireFailed, ExportFileName);
                        messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        messageDialog.ShowDialog();
                        return;

                    }
                    else
                    {
                        ShowFileIOError(returnCode, IOCategory.ADF_Library);
                    }

                }
            }
        }
        private void ucConfigTabMenu_RefreshLibrary()
        {
            RefreshADFLibrary();
        }
        /// <summary>
        /// Gate run before any action that leaves the current rule; it returns true when the caller
        /// may continue. If the card's name is blank while a rule is selected, it shows the
        /// invalid-name error, restores the name from _RuleUndoBackup and returns false. An unsaved
        /// rule brings up the save prompt. A saved rule, or no rule at all, returns true.
        /// </summary>
        private bool SaveChanges()
        {
            if (ucConfigModifyDataCard.txtRuleName.Text.Trim() == "" && _IndexLeaving >= 0)
            {
                ShowRuleNameInvalidError();
                if (_RuleUndoBackup != null && _RuleLeaving != null)
                {
                    ucConfigModifyDataCard.txtRuleName.Text = _RuleUndoBackup.Name;
                    _RuleLeaving.Rule.Name = _RuleUndoBackup.Name.Clone() as string;
                    lsRules.Items.Refresh();
                }
                return false;
            }
            else if (_RuleLeaving != null)
            {
                if (!_RuleLeaving.Rule.IsSavedToLibrary)
                {
                    MessageDialog messageDialog = new MessageDialog();
                    messageDialog.SetMessageDialogType(MessageDialogType.t102_SaveChangesMessage, _RuleLeaving.Rule.Name);
                    messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    messageDialog.ShowDialog();
                    switch (messageDialog.ActionType)
                    {
                        case MessageActionType.SaveChangesSaveAction:

                            // A duplicate name shows its dialog inside IsRuleNameDuplicatedOrEmpty
                            // and keeps the user on this rule.
                            if (!IsRuleNameDuplicatedOrEmpty(_RuleLeaving.Rule.Name))
                            {
                                // _PrevRuleNote holds the notes text shown for this rule, updated
                                // on each notes edit.
                                _RuleLeaving.Rule.Notes = _PrevRuleNote;

                                // Saving an edited default rule turns it into an ordinary library
                                // rule: the default flag and its training report name are cleared
                                // before the save.
                                if (_RuleLeaving.Rule.IsDefaultLibraryRule)
                                {
                                    _RuleLeaving.Rule.IsDefaultLibraryRule = false;
                                    _RuleLeaving.Rule.DefaultAdfLibraryReportName = string.Empty;
                                }
                                SaveRule();
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        // Discard: the row is replaced by a new view model holding a clone of the
                        // backup, so later edits leave _RuleUndoBackup itself untouched. The card
                        // is reloaded with it, then RefreshADFLibrary reloads the list. That
                        // method's own SaveChanges call returns true, because the row is now
                        // flagged saved and the card holds the backup's name.
                        case MessageActionType.SaveChangesDestroyAction:
                            _RuleLibraryData[_IndexLeaving] = new AdfRuleViewModel();
                            _RuleLibraryData[_IndexLeaving].Rule = _RuleUndoBackup.Clone();
                            _RuleLeaving = _RuleLibraryData[_IndexLeaving];
                            ucConfigModifyDataCard.LoadADFRule(_RuleLeaving, _IndexLeaving, new AdfRuleViewModel.RuleModifiedDelegate(ucConfigModifyDataCard_RuleModified));
                            _RuleLeaving.Rule.IsSavedToLibrary = true;
                            btnSave.IsEnabled = false;

                            lsRules.Items.Refresh();
                            RefreshADFLibrary();
                            return true;
                        // Cancel stays on the current rule and leaves Save enabled so the edits
                        // can still be saved.
                        case MessageActionType.CancelSaving:
                            btnSave.IsEnabled = true;
                            return false;
                        // Any other dialog result lets the caller proceed without saving.
                        default:
                            return true;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true only when a row at an index other than _IndexLeaving has the same name,
        /// compared upper-cased without trimming; it shows the duplicate-name dialog before
        /// returning. Example: with "Alpha" at index 0, "ALPHA" is a duplicate when _IndexLeaving
        /// is 1 and not when it is 0. An empty name counts only if another row also has an empty
        /// name.
        /// </summary>
        private bool IsRuleNameDuplicatedOrEmpty(string name)
        {
            int index = 0;

            foreach (AdfRuleViewModel item in _RuleLibraryData)
            {
                if ((name.ToUpper().Equals(item.Rule.Name.ToUpper())) && (_IndexLeaving != index))
                {
                    ShowRuleNameDuplicateError(name);
                    return true;
                }
                index++;
            }

            return false;
        }

        private void ShowRuleNameDuplicateError(string name)
        {
            //"A rule named {0} already exists. Please provide a different name."
            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(MessageDialogType.t104_RuleNameAlreadyExists, name);
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
        }

        private void ShowRuleNameInvalidError()
        {
            //The rule name provided is invalid. Please re-enter a valid rule name.
            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(MessageDialogType.t105_InvalidRuleName, null);
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
        }

        /// <summary>
        /// Writes the whole collection through ApplicationManager. It shows an error only for the
        /// five listed failure codes; any other code, Success included, passes with no dialog.
        /// </summary>
        private void SaveLibrary()
        {
            IOReturnCodes returnCode = ApplicationManager.GetManager().SaveADFLibrary(_RuleLibraryData);

            if ((returnCode == IOReturnCodes.FailedToOpen) ||
                (returnCode == IOReturnCodes.FailedToSave) ||
                (returnCode == IOReturnCodes.DiskFull) ||
                (returnCode == IOReturnCodes.PermissionDenied) ||
                (returnCode == IOReturnCodes.OutOfMemory))
            {
                ShowFileIOError(returnCode, IOCategory.ADF_Library);
            }
        }
        /// <summary>
        /// Saves the whole collection, not just the current rule, and does nothing without a list
        /// selection. On Success, _RuleLeaving and the selected row are flagged saved and Save is
        /// disabled; these are the same object after a normal selection change. Any other code
        /// shows the file error and leaves Save enabled.
        /// </summary>
        private void SaveRule()
        {

            if (lsRules.SelectedIndex >= 0)
            {

                IOReturnCodes returnCode = ApplicationManager.GetManager().SaveADFLibrary(_RuleLibraryData);
                if (returnCode == IOReturnCodes.Success)
                {
                    _RuleLeaving.Rule.IsSavedToLibrary = true;
                    _RuleLibraryData[lsRules.SelectedIndex].Rule.IsSavedToLibrary = true;
                    btnSave.IsEnabled = false;
                }
                else
                {
                    ShowFileIOError(returnCode, IOCategory.ADF_Library);
                    btnSave.IsEnabled = true;
                }
            }
        }
        /// <summary>
        /// Maps a file I/O return code to its message type and passes Category as the message
        /// argument. Success and unlisted codes return without a dialog, so callers can pass any
        /// code.
        /// </summary>
        private void ShowFileIOError(IOReturnCodes ErrorCode, IOCategory Category)
        {
            MessageDialog errorDialoge = new MessageDialog();
            switch (ErrorCode)
            {
                case IOReturnCodes.DiskFull:
                    //t63 = "Failed to {0}. The disk or destination is full."
                    errorDialoge.SetMessageDialogType(MessageDialogType.t63_FileOperationFailedByDiskFull, Category);
                    break;
                case IOReturnCodes.PermissionDenied:
                    //t64 = "Failed to {0}. You do not have permission to access the file or location specified."
                    errorDialoge.SetMessageDialogType(MessageDialogType.t64_FileOperationFailedByPermission, Category);
                    break;
                case IOReturnCodes.OutOfMemory:
                    // "Failed to {0}. This operation requires more memory than is available."
                    errorDialoge.SetMessageDialogType(MessageDialogType.t65_FileOperationFailedByMemory, Category);
                    break;
                case IOReturnCodes.FailedToOpen:
                case IOReturnCodes.FailedToSave:
                    //"Failed to {0}. Unable to create the specified file."
                    errorDialoge.SetMessageDialogType(MessageDialogType.t66_FileOperationFailedByCreation, Category);
                    break;
                case IOReturnCodes.System:
                    //"Failed to {0}. Please contact technical support"
                    errorDialoge.SetMessageDialogType(MessageDialogType.t67_FileOperationFailedBySystemError, Category);
                    break;
                case IOReturnCodes.Success:
                    return;
                default:
                    return;
            }
            errorDialoge.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            errorDialoge.ShowDialog();
        }
        /// <summary>
        /// Shows the card for the selected row or, with no selection, the information text. Default
        /// library rules are read-only: Save, Delete and the add buttons are disabled and each
        /// action is flagged IsDefaultRuleActionInLib. For other rules the flags are cleared and
        /// Delete and the add buttons are enabled, while the Save state is left to the caller.
        /// </summary>
        private void ShowRuleCard()
        {
            if (lsRules.SelectedIndex >= 0)
            {
                if ((lsRules.SelectedItem as AdfRuleViewModel).Rule.IsDefaultLibraryRule)
                {
                    btnSave.IsEnabled = false;
                    btnDelete.IsEnabled = false;
                    ucConfigModifyDataCard.btnAddAction.IsEnabled = false;
                    ucConfigModifyDataCard.btnAddCriteria.IsEnabled = false;
                    foreach (ADFAction item in (lsRules.SelectedItem as AdfRuleViewModel).Rule.ADFActions)
                    {
                        item.IsDefaultRuleActionInLib = true;
                    }
                }
                else
                {
                    btnDelete.IsEnabled = true;
                    ucConfigModifyDataCard.btnAddAction.IsEnabled = true;
                    ucConfigModifyDataCard.btnAddCriteria.IsEnabled = true;
                    foreach (ADFAction item in (lsRules.SelectedItem as AdfRuleViewModel).Rule.ADFActions)
                    {
                        item.IsDefaultRuleActionInLib = false;
                    }

                }
                tbkInformation.Visibility = Visibility.Collapsed;
                svRuleCardAndButtons.Visibility = Visibility.Visible;
                svRuleCardAndButtons.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            }
            else
            {
                tbkInformation.Visibility = Visibility.Visible;
                svRuleCardAndButtons.Visibility = Visibility.Hidden;
                btnTrainingReport.Visibility = Visibility.Hidden;

            }
        }

        #endregion Private methods
        #region event handlers

        /// <summary>
        /// Both list handlers do nothing until the control has loaded, so selection changes made
        /// during construction do not open the card.
        /// </summary>
        private void lsRules_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.IsLoaded)
            {
                ShowRuleCard();
            }
        }

        /// <summary>
        /// Handles a change of list selection. The notes box, the training report button and the
        /// read-only state follow the new row first. When the index differs from _IndexLeaving, the
        /// rule being left gets the save prompt unless it was just created; if the prompt refuses,
        /// the selection is set back. Otherwise the new rule becomes _RuleLeaving with a fresh
        /// backup clone and is loaded into the card.
        /// </summary>
        private void lsRules_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded)
            {
                ShowRuleCard();

                if (lsRules.SelectedIndex >= 0)
                {
                    (lsRules.SelectedItem as AdfRuleViewModel).Rule.IsRuleViewedInLib = true;
                    btnTrainingReport.Visibility = (((lsRules.SelectedItem as AdfRuleViewModel).Rule.IsDefaultLibraryRule) && (!string.IsNullOrEmpty((lsRules.SelectedItem as AdfRuleViewModel).Rule.DefaultAdfLibraryReportName))) ? Visibility.Visible : Visibility.Hidden;
                    txtNotes.Text = (!string.IsNullOrEmpty((lsRules.SelectedItem as AdfRuleViewModel).Rule.Notes)) ? (lsRules.SelectedItem as AdfRuleViewModel).Rule.Notes : string.Empty;

                    if (!(lsRules.SelectedItem as AdfRuleViewModel).Rule.IsDefaultLibraryRule)
                    {
                        txtNotes.IsReadOnly = false;
                    }
                    else
                    {
                        txtNotes.IsReadOnly = true;
                    }

                    if (_IndexLeaving != lsRules.SelectedIndex)
                    {
                        if (!_IsNewRule)
                        {
                            if ((_RuleLeaving != null) && (!_RuleLeaving.Rule.IsSavedToLibrary))
                            {
                                if (!SaveChanges())
                                {
                                    // Setting the index back raises SelectionChanged again. That
                                    // call finds equal indices, takes the else branch below, and
                                    // reloads the old rule into the card.
                                    lsRules.SelectedIndex = _IndexLeaving;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            _IsNewRule = false;
                        }
                        _RuleLeaving = lsRules.SelectedItem as AdfRuleViewModel;
                        if (_RuleLeaving != null)
                        {
                            // The backup is cloned at selection time, so SaveChanges can restore
                            // the rule as it was when selected. The notes text shown for it is
                            // recorded alongside.
                            _RuleUndoBackup = _RuleLeaving.Rule.Clone();
                            _PrevRuleNote = txtNotes.Text;
                        }
                        _IndexLeaving = lsRules.SelectedIndex;
                        ucConfigModifyDataCard.LoadADFRule(lsRules.SelectedItem as AdfRuleViewModel, 0, new AdfRuleViewModel.RuleModifiedDelegate(ucConfigModifyDataCard_RuleModified));
                        ucConfigModifyDataCard.HideHeader();
                        if (!(lsRules.SelectedItem as AdfRuleViewModel).Rule.IsSavedToLibrary)
                        {
                            btnSave.IsEnabled = true;
                        }
                        else
                        {
                            btnSave.IsEnabled = false;
                        }
                    }
                    else
                    {
                        // The same index was selected again, for example after a revert or a
                        // refresh. The card is reloaded with a new view model around the same Rule
                        // object, and no new backup is taken.
                        _RuleLeaving = lsRules.SelectedItem as AdfRuleViewModel;
                        if (_RuleLeaving != null)
                        {
                            ucConfigModifyDataCard.LoadADFRule(new AdfRuleViewModel(_RuleLeaving.Rule), _IndexLeaving, new AdfRuleViewModel.RuleModifiedDelegate(ucConfigModifyDataCard_RuleModified));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the library from ApplicationManager once SaveChanges allows it, passing each
        /// rule to UpdateMemoryComponents, and reselects the rule whose name exactly matches the
        /// previous selection (case-sensitive). Example: if the previously selected "Alpha" arrives
        /// third, index 2 is selected. If no name matches, the selection is cleared and the notes
        /// box emptied.
        /// </summary>
        private void RefreshADFLibrary()
        {
            lsRules.Focus();
            if (SaveChanges())
            {
                Dictionary<Int32, AdfRuleViewModel> adfLibrary = new Dictionary<Int32, AdfRuleViewModel>();

                ApplicationManager.GetManager().GetADFLibrary(out adfLibrary);

                AdfRuleViewModel selectedItem = null;
                int indexToHighLight = -1;
                if (lsRules.SelectedIndex >= 0)
                {
                    selectedItem = lsRules.Items[lsRules.SelectedIndex] as AdfRuleViewModel;
                }
                _RuleLibraryData.Clear();
                foreach (AdfRuleViewModel nextADFRule in adfLibrary.Values)
                {
                    if (selectedItem != null && nextADFRule.Rule.Name.Equals(selectedItem.Rule.Name))
                    {
                        // The count before the Add is the position the matching rule is about to
                        // take.
                        indexToHighLight = _RuleLibraryData.Count;
                    }
                    ApplicationManager.GetManager().UpdateMemoryComponents(nextADFRule);
                    _RuleLibraryData.Add(nextADFRule);
                }
                // Setting SelectedIndex runs SelectionChanged, which loads the card for the
                // reselected rule.
                lsRules.SelectedIndex = indexToHighLight;
                if (indexToHighLight >= 0)
                {
                    txtNotes.Text = (lsRules.SelectedItem as AdfRuleViewModel).Rule.Notes;
                }
                else
                {
                    txtNotes.Text = "";
                }
            }
        }

        /// <summary>
        /// With a blank name, the backup name is restored after the error dialog and the rule is
        /// saved under it; this path expects _RuleUndoBackup and _RuleLeaving to be set. Otherwise
        /// the notes box text is copied into the selected rule before SaveRule writes the library.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (ucConfigModifyDataCard.txtRuleName.Text.Trim() == "")
            {
                ShowRuleNameInvalidError();
                ucConfigModifyDataCard.txtRuleName.Text = _RuleUndoBackup.Name;
                _RuleLeaving.Rule.Name = _RuleUndoBackup.Name.Clone() as string;
                SaveRule();
                lsRules.Items.Refresh();
            }
            else if (_RuleLeaving != null)
            {
                (lsRules.SelectedItem as AdfRuleViewModel).Rule.Notes = txtNotes.Text;
                SaveRule();
            }
        }

        /// <summary>
        /// Builds the base name for a copy from the resource strings Copy2 and Copy1. If the last
        /// occurrence of Copy2 is followed only by digits, the name is cut to end just before
        /// Copy2's last character, dropping those digits. If anything else follows, or Copy2 ends
        /// the name or is absent, Copy1 is appended. GetNewRuleName then adds the _n suffix.
        /// </summary>
        private string SplitCopiedRuleName(string name)
        {
            string copyoccurence = NGConfigTabContentRes.Copy2;
            int index = name.LastIndexOf(copyoccurence);

            if ((index >= 0) && (name.Length > index + copyoccurence.Length))
            {
                //Check for digits
                if (name.ToCharArray(index + copyoccurence.Length, name.Length - (index + copyoccurence.Length)).Any(c => c < '0' || c > '9'))
                {
                    name = name + NGConfigTabContentRes.Copy1;
                }
                else
                {
                    name = name.Substring(0, index + copyoccurence.Length - 1);
                }
            }
            else
            {
                name = name + NGConfigTabContentRes.Copy1;
            }
            return name;
        }
        /// <summary>
        /// Copies the selected rule under a new unique name, selects the copy and saves the
        /// library. GetNewRule only gates the copy: a null result skips it, and otherwise its
        /// object is replaced by a clone of the selected rule. Unlike CreateNewRule, SaveChanges is
        /// not called first and _IsNewRule stays false, so selecting the copy runs the usual
        /// unsaved-changes prompt for the rule being left.
        /// </summary>
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            if (lsRules.SelectedItem != null)
            {
                IAdfRule newRule = ApplicationManager.GetManager().GetNewRule();
                if (newRule != null)
                {
                    newRule = (lsRules.SelectedItem as AdfRuleViewModel).Rule.Clone();
                    newRule.Name = GetNewRuleName(SplitCopiedRuleName(newRule.Name));
                    _RuleLibraryData.Add(new AdfRuleViewModel(newRule));
                    lsRules.SelectedIndex = lsRules.Items.Count - 1;
                    SaveLibrary();
                    (lsRules.Items[lsRules.SelectedIndex] as AdfRuleViewModel).Rule.IsSavedToLibrary = true;
                    btnSave.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Exports only the selected rule, passing the rule name plus the configured extension as
        /// the dialog's second argument. Failures are reported with the ADF_Export category; a
        /// successful export shows no dialog. It expects a selection.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            string ExportPath = string.Empty;
            string ExportFileName = string.Empty;
            string[] names;
            IOReturnCodes returnCode = IOReturnCodes.Success;
            ExportPath = NGCommonDialogs.ExportRule(ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-rule-export/location"),
                                                    (lsRules.SelectedItem as AdfRuleViewModel).Rule.Name + ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-rule-export/extension"),
                                                    ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-rule-export/extension"),
                                                    ApplicationManager.GetManager().Resources.GetSettingNode(@"/appconfig/settings/file/adf-rule-export/filter"),
                                                    false);
            if (ExportPath != null)
            {

                returnCode = ApplicationManager.GetManager().ExportADFRule((lsRules.SelectedItem as AdfRuleViewModel).Rule, ExportPath);
                names = ExportPath.Split('\\');
                if (names.Length != 0)
                {
                    ExportFileName = names[names.Length - 1];
                }
                if (returnCode != IOReturnCodes.Success)
                {
                    ShowFileIOError(returnCode, IOCategory.ADF_Export);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes the selected row and resets all selection state so
        /// no later handler refers to the removed rule. Setting SelectedIndex to -1 first makes
        /// SelectionChanged hide the card. The menus are updated and the library saved whether or
        /// not the delete was confirmed.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(MessageDialogType.t92_DeleteConfirmationMessage, null);
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
            if (messageDialog.ActionType == MessageActionType.ConfirmChooseYes)
            {
                _RuleLibraryData.Remove(lsRules.SelectedItem as AdfRuleViewModel);
                lsRules.SelectedIndex = -1;
                _RuleLeaving = null;
                _RuleUndoBackup = null;
                _IndexLeaving = -1;
                txtNotes.Text = string.Empty;
                txtNotes.IsReadOnly = true;
            }
            if (_RuleLibraryData.Count == 0)
            {
                ucConfigTabMenu.mniExportLibrary.IsEnabled = false;
                ucConfigTabMenu.mniRefreshLibrary.IsEnabled = false;
            }
            SaveLibrary();
        }

        /// <summary>
        /// Detaches the modify handler from the selected row when focus leaves the card.
        /// _IsModifyHandlerActive keeps repeated focus events from removing it twice. Removing with
        /// a new delegate instance works because delegates compare by target and method.
        /// </summary>
        private void ucConfigModifyDataCard_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_IsModifyHandlerActive)
            {
                _RuleLibraryData[lsRules.SelectedIndex].RuleModified -= new AdfRuleViewModel.RuleModifiedDelegate(ucConfigModifyDataCard_RuleModified);
                _IsModifyHandlerActive = false;
            }
        }

        /// <summary>
        /// Attaches the modify handler to the selected row when the card gains focus. Both focus
        /// handlers expect a selection, because index -1 makes the collection indexer throw.
        /// </summary>
        private void ucConfigModifyDataCard_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!_IsModifyHandlerActive)
            {
                _RuleLibraryData[lsRules.SelectedIndex].RuleModified += new AdfRuleViewModel.RuleModifiedDelegate(ucConfigModifyDataCard_RuleModified);
                _IsModifyHandlerActive = true;
            }
        }

        /// <summary>
        /// Opens the training report named by the selected default rule. Any exception while
        /// opening it is caught, and nothing is shown.
        /// </summary>
        private void BtnTrainingReport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ZalvoFen.ConfigPopupDialog configPopup = new ZalvoFen.ConfigPopupDialog();
                configPopup.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                configPopup.SetReportDialogDisplayType(LoadDialogType.ShowDefaultLibraryRuleTrainingReport, (lsRules.SelectedItem as AdfRuleViewModel).Rule.DefaultAdfLibraryReportName);
                configPopup.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the upgrade-note message; it does not touch rule state.
        /// </summary>
        private void WhatIsNewInADF2_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(MessageDialogType.FieldTeachingADFUpgradeNote, null);
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
        }
        /// <summary>
        /// Runs on each notes edit. When the text differs from the stored Notes, the rule is
        /// flagged unsaved and the text is kept in _PrevRuleNote for SaveChanges. Only non-default
        /// rules get Save enabled and their Notes set from adfRuleNotes._adfRuleNote.
        /// SelectionChanged fills the box from a non-empty Notes, so the texts match and the rule
        /// is not flagged. With no selection, the box is forced empty.
        /// </summary>
        private void TxtNotes_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (lsRules.SelectedIndex >= 0)
            {
                if (!txtNotes.Text.Equals((lsRules.SelectedItem as AdfRuleViewModel).Rule.Notes))
                {
                    (lsRules.SelectedItem as AdfRuleViewModel).Rule.IsSavedToLibrary = false;
                    _PrevRuleNote = txtNotes.Text;
                    if (!(lsRules.SelectedItem as AdfRuleViewModel).Rule.IsDefaultLibraryRule)
                    {
                        btnSave.IsEnabled = true;
                        (lsRules.SelectedItem as AdfRuleViewModel).Rule.Notes = adfRuleNotes._adfRuleNote;
                    }
                }
            }
            else
            {
                txtNotes.Text = string.Empty;
            }
        }

        #endregion event handlers
    }
}
