/*
 * Keeps a scanner's list of ADF rules in step with a panel of rule cards and a numbered rule combo
 * box, and handles memory failures after a rule is edited. Rules arrive through the create-new and
 * add-from-library routed events. They are added to GlobalScanner.ADFParameterCat with AddRule and
 * then shown as cards in the organiser; closing a card comes back through RemoveADFRule, and card
 * order flows back to the catalog through ReOrderADFRules. After an edit, the organiser raises
 * UpdateRuleMemoryAdded. That handler refreshes catalog memory, undoes the operation last recorded
 * on the rule while the catalog still reports a failure code, shows a warning and tells the
 * matching card to refresh. The paths share GlobalScanner, CardCount and the static
 * actionsToAddCount, and SetGlobalScanner must have supplied a scanner before Loaded fires,
 * because the handlers dereference GlobalScanner without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Timers;

using DorriLia;
using MeltaLor;
using NGConfigTabContent.Properties;
using System.Windows.Input;


namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigModifyDataCardContent.xaml
    /// </summary>
    public partial class ConfigModifyDataCardContent : System.Windows.Controls.UserControl
    {
        #region Private and Public Properties
        /// <summary>
        /// Static, so every instance of this control sees one value; this class only reads it.
        /// While it is above zero, the memory handler keeps the wait cursor and skips some dialogs
        /// and early returns, so a batch of added actions is not interrupted after each one.
        /// </summary>
        public static int actionsToAddCount = 0;

        /// <summary>
        /// Global Scanner Dependancy Property
        /// </summary>
        public static readonly DependencyProperty GlobalScannerProperty =
          DependencyProperty.Register(
            "GlobalScanner",
            typeof(Scanner),
            typeof(ConfigModifyDataCardContent),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(GlobalScannerPropertyChanged)));

        /// <summary>
        /// Backs the dependency property; almost every method dereferences
        /// GlobalScanner.ADFParameterCat, so this is normally assigned through SetGlobalScanner
        /// before the control is loaded.
        /// </summary>
        public Scanner GlobalScanner
        {
            get
            {
                return (Scanner)GetValue(GlobalScannerProperty);
            }
            set
            {
                SetValue(GlobalScannerProperty, value);
            }
        }

        /// <summary>
        /// Guards the Loaded handler so the result-set combo is filled only once, since WPF raises
        /// Loaded again whenever the control re-enters the visual tree.
        /// </summary>
        private bool _IsInitialized;
        /// <summary>
        /// Number the next card will take; it starts at 1, rises with each card created and falls
        /// when RemoveADFRule finds its rule. With three cards it is 4, and ResetRuleList then
        /// lists "1" to "3".
        /// </summary>
        private int CardCount = 1;
        /// <summary>
        /// Holds -1 until SetDefaultRuleSet stores a value.
        /// </summary>
        private int DefaultRuleSet = -1;
        #endregion

        #region Events

        /// <summary>
        /// Dependancy Properties handlers
        /// </summary>
        private static void GlobalScannerPropertyChanged(DependencyObject depObj,
            DependencyPropertyChangedEventArgs e)
        {
            // The callback is static, so the instance is recovered from the sender; a null cast
            // means the property changed on some other type and nothing is done.
            ConfigModifyDataCardContent sourceObject = depObj as ConfigModifyDataCardContent;
            if (sourceObject != null)
            {
                ADFParaCat parameterCat = sourceObject.GlobalScanner.ADFParameterCat;
            }
        }

        /// <summary>
        /// Registered with bubbling routing, so handlers attached on any ancestor of this control
        /// receive it when it is raised from within.
        /// </summary>
        public static readonly RoutedEvent AddRuleEvent =
            EventManager.RegisterRoutedEvent("AddRule", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(ConfigModifyDataCardContent));

        /// <summary>
        /// Handler that will bubble up to the parent dialog
        /// </summary>
        public event RoutedEventHandler AddRule
        {
            add { AddHandler(AddRuleEvent, value); }
            remove { RemoveHandler(AddRuleEvent, value); }
        }

         #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigModifyDataCardContent()
        {
            // Must run first: GenerateEventHandlers subscribes to events of the organiser, which
            // exists only after the XAML has been loaded.
            InitializeComponent();

            // Rule loading waits for Loaded because GlobalScanner is usually assigned after the
            // constructor has run.
            this.Loaded += new RoutedEventHandler(ConfigModifyDataCardContent_Loaded);
            GenerateEventHandlers();
        }

        private void GenerateEventHandlers()
        {
            // Handlers attached on this control catch the create-new, add-from-library and card
            // routed events as they bubble up from the child controls.
            this.AddHandler(ConfigModifyDataNavigation.CreateNewRuleEvent, new RoutedEventHandler(OnCreateNewRuleEvent));
            this.AddHandler(ConfigModifyDataNavigation.AddRuleFromLibraryEvent, new RoutedEventHandler(OnAddRuleFromLibraryEvent));
            this.AddHandler(ConfigModifyDataCardNavigate.ADFRuleCardEvent, new RoutedEventHandler(OnADFRuleCardEvent));

            // Reordering cards rewrites the catalog's rule list in card order, so the catalog
            // follows what the user sees.
            ucConfigModifyDataCardOrganiser.OnReorderRules += new ConfigModifyDataCardOrganiser.ReorderRulesDelegate(UcConfigModifyDataCardOrganiser_OnReorderRules);
            ucConfigModifyDataCardOrganiser.UpdateRuleMemory += ucConfigModifyDataCardOrganiser_OnadfChangeOccured;
            // This one drives all memory checking after a rule edit; the two button events below
            // switch the whole navigation menu on and off.
            ucConfigModifyDataCardOrganiser.UpdateRuleMemoryAdded += new ConfigModifyDataCardOrganiser.UpdateRuleMemoryAddedDelegate(UcConfigModifyDataCardOrganiser_UpdateRuleMemoryAdded);
            ucConfigModifyDataCardOrganiser.EnableNewRuleButtons += new EventHandler(UcConfigModifyDataCardOrganiser_EnableNewRuleButtons);
            ucConfigModifyDataCardOrganiser.DisableNewRuleButtons += new EventHandler(UcConfigModifyDataCardOrganiser_DisableNewRuleButtons);   
        }

       
        private void UcConfigModifyDataCardOrganiser_OnReorderRules()
        {
            // Rebuilds ADFParameterCat.RuleList from the current card order.
            ReOrderADFRules();
        }


        /// <summary>
        /// Refreshes catalog memory after a rule edit, then chooses between two paths. If the rule
        /// flags its buffer invalid, the last recorded operation is undone and a changes-failed
        /// dialog is shown; otherwise the RefreshMemory result code picks the undo and warning. Any
        /// exception thrown on the way is caught and ends the method without notifying the card.
        /// </summary>
        private void UcConfigModifyDataCardOrganiser_UpdateRuleMemoryAdded(AdfRuleViewModel currentView)
        {
            try
            {
                // The code is used only in the path where the buffer is valid; the invalid-buffer
                // path ignores it.
                GlobalEnumerations.ADFReturnCodes resultCode = GlobalScanner.ADFParameterCat.RefreshMemory();
                AdfRuleViewModel viewModel = currentView as AdfRuleViewModel;
                // The buffer-invalid path undoes by LastRuleOperation without consulting the
                // result code.
                if (viewModel.Rule.AdfBufferInvalid)
                {
                    // Each pass undoes one step for the recorded operation, clears the flag and
                    // calls UpdateMemoryComponents; the loop repeats only if the flag is true
                    // again after that call.
                    do
                    {
                        switch (viewModel.Rule.LastRuleOperation)
                        {
                            case GlobalEnumerations.LastRuleOperationType.ActionEditAdded:
                                List<ADFAction> actionlist = viewModel.Rule.ADFActions;
                                // Action indexes are 1-based and -1 marks no pending edit. With
                                // LastModifiedActionIndex 3 and three actions, 3 > 2 holds and
                                // SelectedActions[2] is restored from CurrentActionBackUp.
                                if (viewModel.Rule.LastModifiedActionIndex != -1 && actionlist.Count > viewModel.Rule.LastModifiedActionIndex - 1)
                                {
                                    viewModel.EditAdfAction(viewModel.SelectedActions[viewModel.Rule.LastModifiedActionIndex - 1], viewModel.CurrentActionBackUp);
                                    viewModel.Rule.LastModifiedActionIndex = -1;
                                }
                                else if (actionlist.Count > viewModel.Rule.LastAddedActionIndex - 1)
                                {
                                    // With LastAddedActionIndex 2 this removes SelectedActions[1],
                                    // the newly added action.
                                    viewModel.SelectedActions.RemoveAt(viewModel.Rule.LastAddedActionIndex - 1);
                                }
                                break;

                            case GlobalEnumerations.LastRuleOperationType.PreambleChanged:
                                // A preamble change is undone by dropping the last custom
                                // character, if there is one.
                                if (viewModel.Rule.CustomCharacterSet.ValueList.Count > 0)
                                {
                                    viewModel.Rule.CustomCharacterSet.ValueList.RemoveAt(viewModel.Rule.CustomCharacterSet.ValueList.Count - 1);
                                }
                                break;

                            case GlobalEnumerations.LastRuleOperationType.CriteriaChanged:
                                // The criteria undo removes the last item of the current section
                                // and writes the section back. Sections are keyed from 1, but the
                                // utilisation array is 0-based, so section 2 clears
                                // AdfCriteriaSectionsMemoryUtilized[1].
                                Dictionary<int, List<object>> criteriaList = viewModel.Rule.AdfCriteriaCollection;
                                List<object> tempDic;

                                // TryGetValue leaves tempDic null for a missing section, which the
                                // null check below covers.
                                criteriaList.TryGetValue(viewModel.Rule.CurrentCriteriaCollectionIndex, out tempDic);
                                if (tempDic != null && tempDic.Count > 0)
                                {
                                    tempDic.RemoveAt(tempDic.Count - 1);
                                    viewModel.OnCriteriaEditFinished();
                                    criteriaList[viewModel.Rule.CurrentCriteriaCollectionIndex] = tempDic;
                                    if (tempDic.Count == 0)
                                    {
                                        viewModel.Rule.AdfCriteriaSectionsMemoryUtilized[viewModel.Rule.CurrentCriteriaCollectionIndex - 1] = 0;
                                    }
                                }
                                // The dictionary is assigned back through the property even when
                                // nothing was removed, and the tooltip is then refreshed.
                                viewModel.Rule.AdfCriteriaCollection = criteriaList;
                                viewModel.UpdateCriteriaToolTip();
                                break;

                            case GlobalEnumerations.LastRuleOperationType.AdvancedSettings:
                                // Advanced settings are reset to the first item of the group
                                // stored under key 100, and the rule is marked as having undone
                                // its failure configuration.
                                AdfAdvancedSettingsGroup advancedSettingsLibrary = viewModel.Rule.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[100];
                                viewModel.Rule.ActionFailureConfiguration = advancedSettingsLibrary.AdfAdvancedSettingsItems.First().Clone();
                                viewModel.Rule.UndoChangesFailureConfiguration = true;
                                break;

                            case GlobalEnumerations.LastRuleOperationType.RuleLengthChanged:
                                // This path always sets the length to "FB01"; the criteria-size
                                // loop further down toggles between the two values instead.
                                viewModel.Rule.RulelengthConfiguration   = "FB01";
                                break;

                            case GlobalEnumerations.LastRuleOperationType.NewRuleAdded:
                                // An added rule is undone by removing it entirely, card and
                                // catalog entry, through RemoveADFRule.
                                this.RemoveADFRule(viewModel.Rule.GetHashCode());
                                break;

                            // An added action is undone by switching the rule length and the
                            // per-rule action and criteria maxima together. For example, "FB01"
                            // becomes "FB00" with the compact-length limits, and anything else
                            // becomes "FB01" with the full-length limits.
                            case GlobalEnumerations.LastRuleOperationType.AddNewAction:
                                if (viewModel.Rule.LastRuleOperation == GlobalEnumerations.LastRuleOperationType.AddNewAction)
                                {
                                    if (viewModel.Rule.RulelengthConfiguration == "FB01")
                                    {
                                        viewModel.Rule.RulelengthConfiguration = "FB00";
                                        viewModel.Rule.GlobalData.ActionMemoryPerRuleMax = viewModel.Rule.GlobalData.CompactLengthActionsMemoryPerRuleMax;
                                        viewModel.Rule.GlobalData.CriteriaMemoryPerRuleMax = viewModel.Rule.GlobalData.CompactLengthCriteriaMemoryPerRuleMax;

                                    }
                                    else
                                    {
                                        viewModel.Rule.RulelengthConfiguration = "FB01";
                                        viewModel.Rule.GlobalData.ActionMemoryPerRuleMax = viewModel.Rule.GlobalData.FullLengthActionsMemoryPerRuleMax;
                                        viewModel.Rule.GlobalData.CriteriaMemoryPerRuleMax = viewModel.Rule.GlobalData.FullLengthCriteriaMemoryPerRuleMax;
                                    }

                                }
                                break;
                        }
                        // Cleared before UpdateMemoryComponents so that the loop ends unless that
                        // call marks the buffer invalid again.
                        viewModel.Rule.AdfBufferInvalid = false;
                        ApplicationManager.GetManager().UpdateMemoryComponents(viewModel);

                    } while (viewModel.Rule.AdfBufferInvalid); 

                    // While a batch of actions is still being added, an action edit returns here,
                    // leaving the wait cursor and LastRuleOperation as they are and showing no
                    // dialog.
                    if (actionsToAddCount > 0 && viewModel.Rule.LastRuleOperation == GlobalEnumerations.LastRuleOperationType.ActionEditAdded)
                    {
                        return;
                    }
                    else
                    {

                        // The wait cursor is dropped before the modal dialog.
                        // RuleParametersModified matches no undo case, so a later pass will not
                        // undo this operation a second time.
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        viewModel.Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleParametersModified;
                        ZalvoFen.MessageDialog dlg = new ZalvoFen.MessageDialog();
                        dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ADF_RULE_CHANGESFAILED, null);
                        dlg.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                        dlg.ShowDialog();
                        // Memory is recomputed after the undo so that the card refreshed next
                        // shows the reduced figures.
                        GlobalScanner.ADFParameterCat.RefreshMemory();
                        RaiseNotifyChangesToRuleCard(viewModel);
                    }
                }
                else
                {
                    // For a rule whose VersionPrefix is "1" and with no batch pending, the cursor
                    // is released even when a failure code follows.
                    if((viewModel.Rule.VersionPrefix.Equals("1") && actionsToAddCount == 0))
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                    // On success the cursor is released only when no batch is pending. Both
                    // success branches return before the refresh and card notification at the end
                    // of the method.
                    if (resultCode == GlobalEnumerations.ADFReturnCodes.ADF_SUCCESSS && actionsToAddCount == 0)
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;
                        return;
                    }
                    else if (resultCode == GlobalEnumerations.ADFReturnCodes.ADF_SUCCESSS)
                    {
                        return;
                    }
                    // An overall memory overflow either switches the rule length, when the last
                    // operation added an action, or trims criteria one at a time.
                    if (resultCode == GlobalEnumerations.ADFReturnCodes.ADF_MEMORY_OVERFLOW)
                    {
                        // Created once so that the warning is shown a single time, after the
                        // trimming loop finishes.
                        ZalvoFen.MessageDialog dlg1 = new ZalvoFen.MessageDialog();
                        do
                        {
                            // For an added action, the length and maxima are switched as in the
                            // buffer path and the operation is marked RuleParametersModified. The
                            // criteria warning is then shown, memory refreshed and the card
                            // notified, and the method returns early.
                            if (viewModel.Rule.LastRuleOperation == GlobalEnumerations.LastRuleOperationType.AddNewAction)
                            {
                                if (viewModel.Rule.RulelengthConfiguration == "FB01")
                                {
                                    viewModel.Rule.RulelengthConfiguration = "FB00";
                                    viewModel.Rule.GlobalData.ActionMemoryPerRuleMax = viewModel.Rule.GlobalData.CompactLengthActionsMemoryPerRuleMax;
                                    viewModel.Rule.GlobalData.CriteriaMemoryPerRuleMax = viewModel.Rule.GlobalData.CompactLengthCriteriaMemoryPerRuleMax;
                                    viewModel.Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleParametersModified;
                                }
                                else
                                {
                                    viewModel.Rule.RulelengthConfiguration = "FB01";
                                    viewModel.Rule.GlobalData.ActionMemoryPerRuleMax = viewModel.Rule.GlobalData.FullLengthActionsMemoryPerRuleMax;
                                    viewModel.Rule.GlobalData.CriteriaMemoryPerRuleMax = viewModel.Rule.GlobalData.FullLengthCriteriaMemoryPerRuleMax;
                                    viewModel.Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleParametersModified;

                                }
                                dlg1.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CRITERIA_MEMORY_WARNING, viewModel.Rule.CriteriaMemory.ToString());
                                dlg1.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                                dlg1.ShowDialog();

                                GlobalScanner.ADFParameterCat.RefreshMemory();
                                RaiseNotifyChangesToRuleCard(viewModel);
                                return;
                            }
                            Dictionary<int, List<object>> criteriaList = viewModel.Rule.AdfCriteriaCollection;
                            List<object> tempDic;
                            criteriaList.TryGetValue(viewModel.Rule.CurrentCriteriaCollectionIndex, out tempDic);
                            // Each pass removes at most one criterion. The loop stops when
                            // RefreshMemory returns another code or the section is empty or missing.
                            if (tempDic != null && tempDic.Count > 0)
                            {
                                tempDic.RemoveAt(tempDic.Count - 1);
                                viewModel.OnCriteriaEditFinished();
                                criteriaList[viewModel.Rule.CurrentCriteriaCollectionIndex] = tempDic;
                                // The trimmed section is written back through the property, as in
                                // the buffer path, before the emptied-section check.
                                viewModel.Rule.AdfCriteriaCollection = criteriaList;
                                if (tempDic.Count == 0)
                                {
                                    viewModel.Rule.AdfCriteriaSectionsMemoryUtilized[viewModel.Rule.CurrentCriteriaCollectionIndex - 1] = 0;
                                }
                                viewModel.UpdateCriteriaToolTip();
                            }
                            else
                            {
                                break;
                            }
                            resultCode = GlobalScanner.ADFParameterCat.RefreshMemory();


                        }
                        while (resultCode == GlobalEnumerations.ADFReturnCodes.ADF_MEMORY_OVERFLOW);

                        // The criteria warning shows the rule's CriteriaMemory once, whether or
                        // not trimming cleared the overflow.
                        dlg1.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CRITERIA_MEMORY_WARNING, viewModel.Rule.CriteriaMemory.ToString());
                        dlg1.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                        dlg1.ShowDialog();
                    }
                    else if (resultCode == GlobalEnumerations.ADFReturnCodes.ADF_MEMORY_OVERFLOW_PER_RULE)
                    {
                        // A per-rule overflow uses the same length switch for an added action, but
                        // it warns with CHANGE_ADF_RULE_SIZE and the rule's ActionMemory.
                        ZalvoFen.MessageDialog dlg1 = new ZalvoFen.MessageDialog();
                        if (viewModel.Rule.LastRuleOperation == GlobalEnumerations.LastRuleOperationType.AddNewAction)
                        {
                            if (viewModel.Rule.RulelengthConfiguration == "FB01")
                            {
                                viewModel.Rule.RulelengthConfiguration = "FB00";
                                viewModel.Rule.GlobalData.ActionMemoryPerRuleMax = viewModel.Rule.GlobalData.CompactLengthActionsMemoryPerRuleMax;
                                viewModel.Rule.GlobalData.CriteriaMemoryPerRuleMax = viewModel.Rule.GlobalData.CompactLengthCriteriaMemoryPerRuleMax;
                                viewModel.Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleParametersModified;

                            }
                            else
                            {
                                viewModel.Rule.RulelengthConfiguration = "FB01";
                                viewModel.Rule.GlobalData.ActionMemoryPerRuleMax = viewModel.Rule.GlobalData.FullLengthActionsMemoryPerRuleMax;
                                viewModel.Rule.GlobalData.CriteriaMemoryPerRuleMax = viewModel.Rule.GlobalData.FullLengthCriteriaMemoryPerRuleMax;
                                viewModel.Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleParametersModified;

                            }
                            dlg1.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CHANGE_ADF_RULE_SIZE, viewModel.Rule.ActionMemory.ToString());
                            dlg1.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                            dlg1.ShowDialog();

                            GlobalScanner.ADFParameterCat.RefreshMemory();
                            RaiseNotifyChangesToRuleCard(viewModel);
                            return;
                        }


                        // Any other operation undoes the last action edit or addition, using the
                        // same 1-based indexing and the same checks as the buffer path.
                        List<ADFAction> actionlist = viewModel.Rule.ADFActions;
                        if (viewModel.Rule.LastModifiedActionIndex != -1 && actionlist.Count > viewModel.Rule.LastModifiedActionIndex - 1)
                        {
                            viewModel.EditAdfAction(viewModel.SelectedActions[viewModel.Rule.LastModifiedActionIndex - 1], viewModel.CurrentActionBackUp);
                            viewModel.Rule.LastModifiedActionIndex = -1;
                        }
                            
                        else if (actionlist.Count > viewModel.Rule.LastAddedActionIndex - 1)
                        {
                            viewModel.SelectedActions.RemoveAt(viewModel.Rule.LastAddedActionIndex - 1);

                        }

                        // The size dialog is held back while a batch is pending. Either way,
                        // control falls through to the refresh and card notification at the end.
                        if (actionsToAddCount == 0)
                        {
                            System.Windows.Input.Mouse.OverrideCursor = null;
                            dlg1.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CHANGE_ADF_RULE_SIZE, viewModel.Rule.ActionMemory.ToString());
                            dlg1.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                            dlg1.ShowDialog();
                        }

                    }
                    else if (resultCode == GlobalEnumerations.ADFReturnCodes.ADF_PREAMBLE_SIZE_EXCEEDED)
                    {
                        // When the preamble size is exceeded, the last custom character is dropped
                        // whatever LastRuleOperation says, and the dialog shows PreambleMemory.
                        if (viewModel.Rule.CustomCharacterSet.ValueList.Count > 0)
                        {
                            viewModel.Rule.CustomCharacterSet.ValueList.RemoveAt(viewModel.Rule.CustomCharacterSet.ValueList.Count - 1);
                        }
                        ZalvoFen.MessageDialog dlg1 = new ZalvoFen.MessageDialog();
                        dlg1.SetMessageDialogType(GlobalEnumerations.MessageDialogType.PREAMBLE_MEMORY_WARNING, viewModel.Rule.PreambleMemory);
                        dlg1.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                        dlg1.ShowDialog();
                    }
                    else if (resultCode == GlobalEnumerations.ADFReturnCodes.ADF_CRITERIA_SIZE_EXCEEDED)
                    {
                        // When criteria exceed their size, the last operation is undone repeatedly
                        // until RefreshMemory reports another code. The loop also stops when the
                        // operation has no undo or there is nothing left for it to remove.
                        bool ruleShrunk;
                        do
                        {
                            // Reset on every pass. Only cases that find nothing to undo, or the
                            // default case, clear it, so the cases that always change something
                            // keep looping while RefreshMemory still reports criteria size
                            // exceeded.
                            ruleShrunk = true;
                            switch (viewModel.Rule.LastRuleOperation)
                            {
                                case GlobalEnumerations.LastRuleOperationType.ActionEditAdded:
                                    List<ADFAction> actionlist = viewModel.Rule.ADFActions;
                                    // The same 1-based action undo as above; with no edit pending
                                    // and LastAddedActionIndex beyond the list, nothing can be
                                    // undone and the loop stops.
                                    if (viewModel.Rule.LastModifiedActionIndex != -1 && actionlist.Count > viewModel.Rule.LastModifiedActionIndex - 1)
                                    {
                                        viewModel.EditAdfAction(viewModel.SelectedActions[viewModel.Rule.LastModifiedActionIndex - 1], viewModel.CurrentActionBackUp);
                                        viewModel.Rule.LastModifiedActionIndex = -1;
                                    }
                                    else if (actionlist.Count > viewModel.Rule.LastAddedActionIndex - 1)
                                    {
                                        viewModel.SelectedActions.RemoveAt(viewModel.Rule.LastAddedActionIndex - 1);

                                    }
                                    else
                                    {
                                        ruleShrunk = false;
                                    }
                                    break;

                                case GlobalEnumerations.LastRuleOperationType.PreambleChanged:
                                    if (viewModel.Rule.CustomCharacterSet.ValueList.Count > 0)
                                    {
                                        viewModel.Rule.CustomCharacterSet.ValueList.RemoveAt(viewModel.Rule.CustomCharacterSet.ValueList.Count - 1);
                                    }
                                    else
                                    {
                                        ruleShrunk = false;
                                    }
                                    break;

                                case GlobalEnumerations.LastRuleOperationType.CriteriaChanged:

                                    Dictionary<int, List<object>> criteriaList = viewModel.Rule.AdfCriteriaCollection;
                                    List<object> tempDic;
                                    criteriaList.TryGetValue(viewModel.Rule.CurrentCriteriaCollectionIndex, out tempDic);
                                    // Removes the last criterion of the current section; an empty
                                    // or missing section stops the loop.
                                    if (tempDic != null && tempDic.Count > 0)
                                    {
                                        tempDic.RemoveAt(tempDic.Count - 1);
                                        criteriaList[viewModel.Rule.CurrentCriteriaCollectionIndex] = tempDic;
                                        viewModel.Rule.AdfCriteriaCollection = criteriaList;
                                        if (tempDic.Count == 0)
                                        {
                                            viewModel.Rule.AdfCriteriaSectionsMemoryUtilized[viewModel.Rule.CurrentCriteriaCollectionIndex - 1] = 0;
                                        }
                                    }
                                    else
                                    {
                                        ruleShrunk = false;
                                    }
                                    break;

                                case GlobalEnumerations.LastRuleOperationType.AdvancedSettings:
                                    // Resets the failure configuration from the group under key
                                    // 100, as in the buffer path; this case always counts as a
                                    // change.
                                    AdfAdvancedSettingsGroup advancedSettingsLibrary = viewModel.Rule.GlobalData.AdvancedSettingsLibrary.AdfAdvancedSettingsGroupList[100];
                                    viewModel.Rule.ActionFailureConfiguration = advancedSettingsLibrary.AdfAdvancedSettingsItems.First().Clone();
                                    viewModel.Rule.UndoChangesFailureConfiguration = true;

                                    break;

                                case GlobalEnumerations.LastRuleOperationType.RuleLengthChanged:
                                    // Toggles between the two length values on each pass, where
                                    // the buffer path always sets "FB01".
                                    if (viewModel.Rule.RulelengthConfiguration == "FB01")
                                    {
                                        viewModel.Rule.RulelengthConfiguration = "FB00";
                                    }
                                    else
                                    {
                                        viewModel.Rule.RulelengthConfiguration = "FB01";
                                    }
                                    break;

                                case GlobalEnumerations.LastRuleOperationType.NewRuleAdded:
                                    // Removes the newly added rule and its card; this case also
                                    // counts as a change.
                                    this.RemoveADFRule(viewModel.Rule.GetHashCode());
                                    break;

                                default:
                                    // Any other operation, including RuleParametersModified, gets
                                    // one refresh and no retry.
                                    ruleShrunk = false;
                                    break;

                            }
                            resultCode = GlobalScanner.ADFParameterCat.RefreshMemory();
                        } while (ruleShrunk && resultCode == GlobalEnumerations.ADFReturnCodes.ADF_CRITERIA_SIZE_EXCEEDED);
                        // Marked so that a later call does not undo the same operation again. The
                        // warning shows the catalog's total Memory, not a per-rule figure.
                        viewModel.Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleParametersModified;
                        ZalvoFen.MessageDialog dlg1 = new ZalvoFen.MessageDialog();
                        dlg1.SetMessageDialogType(GlobalEnumerations.MessageDialogType.RULE_SIZE_WARNING, GlobalScanner.ADFParameterCat.Memory.ToString());
                        dlg1.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                        dlg1.ShowDialog();
                    }
                    // Reached by every failure path that did not return early: memory is
                    // recomputed after the undo and the matching card is told to refresh.
                    GlobalScanner.ADFParameterCat.RefreshMemory();
                    RaiseNotifyChangesToRuleCard(viewModel);
                }
            }
            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Walks the organiser's card panel in order and calls NotifyChanges on the first card
        /// whose view model's Rule hash equals the given rule's; if none matches, nothing happens.
        /// Every child is assumed to be a ConfigAdfDataCard whose DataContext is an
        /// AdfRuleViewModel, since the cast results are dereferenced without a check.
        /// </summary>
        private void RaiseNotifyChangesToRuleCard(AdfRuleViewModel viewModel)
        {
            AdfRuleViewModel newViewModel = new AdfRuleViewModel();
            foreach (object child in ucConfigModifyDataCardOrganiser.spMDCardArranger.Children)
            {
                ConfigAdfDataCard card = child as ConfigAdfDataCard;

                if ((card.DataContext as AdfRuleViewModel).Rule.GetHashCode().Equals(viewModel.Rule.GetHashCode()))
                {
                    card.NotifyChanges();
                    break;
                }
            }
        }

        private void UcConfigModifyDataCardOrganiser_DisableNewRuleButtons(object sender, EventArgs e)
        {
            // The whole navigation menu is disabled, not only its new-rule buttons.
            ucNavigationMenu.IsEnabled = false;
        }


        private void UcConfigModifyDataCardOrganiser_EnableNewRuleButtons(object sender, EventArgs e)
        {
            // Re-enables the whole navigation menu, undoing the disable handler above.
            ucNavigationMenu.IsEnabled = true;
        }
        /// <summary>
        /// Call the button click from the controller for create new rule
        /// </summary>
        private void ucConfigModifyDataCardOrganiser_OnCreateNewRule()
        {
            CreateANewRule();
        }


        /// <summary>
        /// Call the button click from the controller for add Library Rule
        /// </summary>
        private void ucConfigModifyDataCardOrganiser_OnAddLibraryRule()
        {
            AddARuleFromLirary();
        }

        private void ucConfigModifyDataCardOrganiser_OnadfChangeOccured(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Load up the default ADF data with 1 rule
        /// </summary>
        void ConfigModifyDataCardContent_Loaded(object sender, RoutedEventArgs e)
        {
            // The first load fills the result-set combo from the catalog's rules and gives the
            // organiser the catalog's total memory; later loads do nothing.
            if (!_IsInitialized)
            {
                _IsInitialized = true;
                // GlobalScanner must already be set here, or this line throws; a scanner without a
                // catalog skips the setup.
                if (GlobalScanner.ADFParameterCat != null)
                {
                    BuildRuleList(GlobalScanner.ADFParameterCat.RuleList);
                    ucConfigModifyDataCardOrganiser.SetTotalADFMemory(GlobalScanner.ADFParameterCat.Memory);
                }
            }
        }

        /// <summary>
        /// Hides the rule info, memory display and card scroller; RemoveADFRule calls this when the
        /// last card is removed.
        /// </summary>
        public void ShowIntroMenu()
        {
            ucNavigationMenu.HideADFControls();
            dkRuleInfo.Visibility = System.Windows.Visibility.Collapsed;
            ucMemory.Visibility = System.Windows.Visibility.Collapsed;
            ucConfigModifyDataCardOrganiser.svMDCardArranger.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Reverses ShowIntroMenu; each successful card creation calls it.
        /// </summary>
        public void ShowADFMenu()
        {
            ucNavigationMenu.ShowADFControls();
            dkRuleInfo.Visibility = System.Windows.Visibility.Visible;
            ucMemory.Visibility = System.Windows.Visibility.Visible;
            ucConfigModifyDataCardOrganiser.svMDCardArranger.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Accepts only a scanner that has a catalog; otherwise the control is left unchanged.
        /// LayoutRoot's DataContext becomes the catalog, so XAML bindings under it read catalog
        /// values. A default catalog immediately gets a first rule, and scanners without suffix and
        /// prefix support lose that link in the menu.
        /// </summary>
        public void SetGlobalScanner(ref Scanner GlobalScanner)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                this.GlobalScanner = GlobalScanner;
                this.LayoutRoot.DataContext = this.GlobalScanner.ADFParameterCat;

                ucNavigationMenu.SetADFRuleCount(GlobalScanner.ADFParameterCat);

                if (this.GlobalScanner.ADFParameterCat.IsDefault)
                {
                    CreateANewRule();
                }

                if(!this.GlobalScanner.IsSuffixPrefixSupported)
                {
                    ucNavigationMenu.HidePrefixSuffixLink();
                }
            }
        }

        public void SetDefaultRuleSet(int RuleSetToShow)
        {
            // Stores the value only.
            DefaultRuleSet = RuleSetToShow;
        }

        /// <summary>
        /// Fills the result-set combo with the Rule objects; an empty list leaves the combo,
        /// including any earlier items, untouched.
        /// </summary>
        private void BuildRuleList(List<AdfRuleViewModel> RuleList)
        {
            if (RuleList.Count > 0)
            {
                comboResultSet.Items.Clear();
                foreach (AdfRuleViewModel newRule in RuleList)
                {
                    comboResultSet.Items.Add(newRule.Rule);
                }
            }
        }

        /// <summary>
        /// Rebuilds every card from the catalog and renumbers from 1; selection changes before the
        /// control is loaded are ignored. With three rules, cards 1 to 3 are created, CardCount
        /// ends at 4 and ResetRuleList then lists "1" to "3".
        /// </summary>
        private void comboResultSet_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!IsLoaded)
            {
                return;
            }
            ucConfigModifyDataCardOrganiser.ClearAllCards();
            CardCount = 1;
            if (GlobalScanner.ADFParameterCat != null && GlobalScanner.ADFParameterCat.RuleList.Count > 0)
            {
                for (int x = 0; x <  GlobalScanner.ADFParameterCat.RuleList.Count; x++)
                {
                    AdfRuleViewModel ruleToAdd = GlobalScanner.ADFParameterCat.RuleList[x];
                    ucConfigModifyDataCardOrganiser.CreateNewDataCard(ruleToAdd, CardCount);
                    CardCount++;
                }
            }
            ResetRuleList();
        }

        private void ResetRuleList()
        {
            // The old item count decides which entry is selected after the rebuild.
            int oldCount = comboRuleList.Items.Count;
            comboRuleList.Items.Clear();
            // Lists "1" to CardCount-1 and selects the last entry when the list grew, so a new
            // card is selected, or else the first. For example, with two old items and CardCount 4
            // there are three items and index 2 is selected. With no cards, a single disabled "1"
            // is shown.
            if (CardCount > 1)
            {
                for (int x = 1; x < CardCount; x++)
                {
                    comboRuleList.Items.Add(x.ToString());
                }
                if (oldCount < comboRuleList.Items.Count)
                {
                    comboRuleList.SelectedIndex = comboRuleList.Items.Count - 1;
                }
                else
                {
                    comboRuleList.SelectedIndex = 0;
                }
                comboRuleList.IsEnabled = true;
            }
            else
            {
                comboRuleList.Items.Add("1");
                comboRuleList.SelectedIndex = 0;
                comboRuleList.IsEnabled = false;
            }
        }

        private delegate void OnBringToViewDelegate(int arg);

        private void comboRuleList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                if (IsLoaded)
                {
                    if (comboRuleList.SelectedIndex >= 0)
                    {
                        // Invoke blocks until the call has run; at SystemIdle priority, work
                        // already queued at higher priority on this dispatcher, such as layout,
                        // runs before the card is scrolled into view.
                        System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(
                            System.Windows.Threading.DispatcherPriority.SystemIdle,
                            new OnBringToViewDelegate(ucConfigModifyDataCardOrganiser.BringCardToView),
                            comboRuleList.SelectedIndex);

                    }
                }
              
            }
            catch(System.Exception ex)
            {
                
            }
            // Runs after every selection change. CreateNewCard disables the button and then moves
            // the selection to the new entry, which re-enables it here; if the index does not
            // change, the button stays disabled.
            ucNavigationMenu.btnCreateNewRule.IsEnabled = true;
        }

        public void RemoveRuleCardFromEnd()
        {
            try
            {
                // Drops the last card. With no cards, RemoveAt(-1) throws, the catch absorbs it
                // and nothing changes.
                ucConfigModifyDataCardOrganiser.spMDCardArranger.Children.RemoveAt(ucConfigModifyDataCardOrganiser.spMDCardArranger.Children.Count - 1);
            }
            catch(Exception ex)
            {
                
            }
        }

        public void ShowBusyIndicator(bool isBusy)
        {
            // Busy mode shows the wait cursor, locks the navigation menu and dims the cards to
            // half opacity; passing false restores all three.
            System.Windows.Input.Mouse.OverrideCursor = isBusy ? System.Windows.Input.Cursors.Wait : null;
            ucNavigationMenu.IsEnabled = !isBusy;
            ucConfigModifyDataCardOrganiser.Opacity = isBusy ? 0.5 : 1;
        }

        /// <summary>
        /// Looks up the rule by its Rule.HashCode property in catalog order and removes both the
        /// catalog entry and its card. If nothing matches, the last rule and the last card are
        /// removed instead. The finally block always clears the busy indicator, even when the catch
        /// has absorbed an exception, such as indexing an empty list in the fallback path.
        /// </summary>
        private void RemoveADFRule(int RuleHashCode)
        {
            try
            {
                if (GlobalScanner.ADFParameterCat != null)
                {
                    ShowBusyIndicator(true);
                    bool deleteInMiddle = false;
                    // Counts positions so that RemoveRule receives the index of the match; the
                    // break right after removal stops the enumeration there.
                    int ruleIndex = 0;
                    foreach (AdfRuleViewModel rule in GlobalScanner.ADFParameterCat.RuleList)
                    {
                        if (rule.Rule.HashCode == RuleHashCode)
                        {
                            GlobalScanner.ADFParameterCat.RemoveRule(ruleIndex);
                            ucConfigModifyDataCardOrganiser.ClearRuleBlackout();
                            ucConfigModifyDataCardOrganiser.RemoveRuleCard(RuleHashCode);
                            // When the last card is gone, the intro view replaces the empty card
                            // area.
                            if (ucConfigModifyDataCardOrganiser.spMDCardArranger.Children.Count == 0)
                            {
                                ShowIntroMenu();
                            }

                            ucNavigationMenu.SetADFRuleCount(GlobalScanner.ADFParameterCat);
                            CardCount -= 1;
                            deleteInMiddle = true;
                            break;
                        }
                        ruleIndex += 1;
                    }
                    // Rebuilt after CardCount changes so the numbers in the combo match the
                    // remaining cards.
                    ResetRuleList();
                    if (!deleteInMiddle)
                    {
                        ShowBusyIndicator(true);
                        AdfRuleViewModel viewMode = GlobalScanner.ADFParameterCat.RuleList[GlobalScanner.ADFParameterCat.RuleList.Count - 1];
                        GlobalScanner.ADFParameterCat.RemoveRule(GlobalScanner.ADFParameterCat.RuleList.Count - 1);
                        ucConfigModifyDataCardOrganiser.ClearRuleBlackout();
                        this.RemoveRuleCardFromEnd();
                        ucNavigationMenu.SetADFRuleCount(GlobalScanner.ADFParameterCat);
                    }
                    // Renumbers the remaining cards after either removal path.
                    UpdateADFRuleCardsOnScreen();
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                ShowBusyIndicator(false);
            }
        }

        /// <summary>
        /// Gives each card its 1-based position in catalog order, matched through the rule's
        /// GetHashCode. After the second of three rules is removed, the remaining two become 1 and
        /// 2.
        /// </summary>
        private void UpdateADFRuleCardsOnScreen()
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                int newOrder = 1;
                foreach (AdfRuleViewModel adfRule in GlobalScanner.ADFParameterCat.RuleList)
                {
                    ucConfigModifyDataCardOrganiser.UpdateRuleNumber(adfRule.Rule.GetHashCode(), newOrder);
                    newOrder += 1;
                }
            }
        }

        /// <summary>
        /// The cards are the source of order here: the catalog list is replaced by the cards' view
        /// models in panel order. Clear empties the old list object itself, so anything still
        /// holding that list also sees it emptied.
        /// </summary>
        private void ReOrderADFRules()
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                GlobalScanner.ADFParameterCat.RuleList.Clear();
                GlobalScanner.ADFParameterCat.RuleList = new List<AdfRuleViewModel>();
                foreach (ConfigAdfDataCard digMDcard in ucConfigModifyDataCardOrganiser.spMDCardArranger.Children)
                {
                    GlobalScanner.ADFParameterCat.RuleList.Add(digMDcard.DataContext as AdfRuleViewModel);
                }
            }
        }

        /// <summary>
        /// Returns the zero-based catalog index of the rule with this hash, or -1 when nothing
        /// matches or there is no catalog.
        /// </summary>
        private int GetRulePosition(int RuleHashCode)
        {

            if (GlobalScanner.ADFParameterCat != null)
            {
                int position = 0;
                foreach (AdfRuleViewModel rule in GlobalScanner.ADFParameterCat.RuleList)
                {
                    if (rule.Rule.GetHashCode() == RuleHashCode)
                    {
                        return position;
                    }
                    position += 1;
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Removes the first rule with this hash from the catalog list and returns it, or returns
        /// null. The break follows the removal at once, so the changed list is not enumerated
        /// further.
        /// </summary>
        private IAdfRule ExtractRule(int RuleHashCode)
        {
            IAdfRule returnRule = null;
            if (GlobalScanner.ADFParameterCat != null)
            {
                foreach (AdfRuleViewModel rule in GlobalScanner.ADFParameterCat.RuleList)
                {
                    if (rule.Rule.GetHashCode() == RuleHashCode)
                    {
                        returnRule = rule.Rule;
                        GlobalScanner.ADFParameterCat.RuleList.Remove(rule);
                        break;
                    }
                }
            }
            return returnRule;
        }

        private void OnCreateNewRuleEvent(object sender, RoutedEventArgs e)
        {
            CreateANewRule();
        }

        private void CreateANewRule()
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                // Version.Parse needs at least a major and minor part. "2.0" gives major 2 and an
                // Adf2Rule, while "1.5" gives an ADFRule, and a missing or malformed version
                // throws.
                Version version = Version.Parse(GlobalScanner.ADFParameterCat.GlobalData.Version);
                IAdfRule newRule = null;
                IAdfGlobalData data = GlobalScanner.ADFParameterCat.GlobalData;
                if (version != null && version.Major >= 2)
                {
                    newRule = new Adf2Rule(ref data);
                }
                else
                {
                    newRule = new ADFRule(ref data, false);
                }
                

                AdfRuleViewModel viewMode = new AdfRuleViewModel(newRule);

                // Passed by ref, so the card is built from whatever viewMode holds after the
                // catalog has added it.
                GlobalEnumerations.ADFReturnCodes rt = GlobalScanner.ADFParameterCat.AddRule(ref viewMode);
                if (rt == GlobalEnumerations.ADFReturnCodes.ADF_SUCCESSS)
                {
                    // The card is created through the dispatcher at SystemIdle priority;
                    // CreateNewCard takes its number from the rule combo's item count.
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(
                            System.Windows.Threading.DispatcherPriority.SystemIdle,
                            new OnCreateRuleCardDelegate(CreateNewCard), viewMode,
                      CardCount);

                    
                }
                else if (rt == GlobalEnumerations.ADFReturnCodes.ADF_MEMORY_OVERFLOW || rt == GlobalEnumerations.ADFReturnCodes.ADF_CRITERIA_SIZE_EXCEEDED)
                {
                    // Overall memory overflow and criteria size exceeded share one warning with
                    // the catalog's Memory; any other failure code shows the unknown-failure
                    // dialog.
                    ZalvoFen.MessageDialog dlg = new ZalvoFen.MessageDialog();
                    dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.RULE_SIZE_WARNING, GlobalScanner.ADFParameterCat.Memory.ToString());
                    dlg.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                    dlg.ShowDialog();
                }
                else
                {
                    ZalvoFen.MessageDialog dlg = new ZalvoFen.MessageDialog();
                    dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ADF_UNKNOWN_FAILURE, null);
                    dlg.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                    dlg.ShowDialog();
                }
            }
        }

        private delegate void OnCreateRuleCardDelegate(AdfRuleViewModel arg1, int arg2);
        /// <summary>
        /// Adds one number to the rule combo and a matching card. With two cards, CardCount is 3:
        /// ResetRuleList lists "1" and "2", "3" is appended, the rule is named with the resource
        /// prefix and 3, card 3 is created, CardCount becomes 4 and index 2 is selected. With no
        /// cards, the disabled "1" is replaced by an enabled "1".
        /// </summary>
        private void CreateNewCard(AdfRuleViewModel rule, int cardCount)
        {
            ResetRuleList();
            if (!comboRuleList.IsEnabled)
            {
                comboRuleList.Items.Clear();
                comboRuleList.Items.Add("1");
                comboRuleList.IsEnabled = true;
            }
            else
            {
                comboRuleList.Items.Add((comboRuleList.Items.Count + 1).ToString());
            }
            // The default name pairs the resource prefix with the card's number in the combo.
            rule.Rule.Name = NGConfigTabContentRes.UnknownRule + " " +
                comboRuleList.Items.Count.ToString();
            ShowADFMenu();
            ucConfigModifyDataCardOrganiser.CreateNewDataCard(rule, comboRuleList.Items.Count);
            CardCount++;
            // Stays disabled until a change of selection in the rule combo re-enables it.
            ucNavigationMenu.btnCreateNewRule.IsEnabled = false;
            comboRuleList.SelectedIndex = comboRuleList.Items.Count - 1;
            ucNavigationMenu.SetADFRuleCount(GlobalScanner.ADFParameterCat);
        }

       
        private void ShowRuleMemoryExceedError()
        {
        }

        private void OnAddRuleFromLibraryEvent(object sender, RoutedEventArgs e)
        {
            AddARuleFromLirary();
        }


        /// <summary>
        /// Opens a modal library dialog built for the catalog's version. ShowDialog blocks until
        /// the dialog closes, so the add handler is attached only while it is open and rules chosen
        /// there are added during that time. ADFParameterCat is read here without a null check.
        /// </summary>
        private void AddARuleFromLirary()
        {
            ZalvoFen.ConfigPopupDialog dlgLibraryRule = new ZalvoFen.ConfigPopupDialog();
            DataFormattingLibraryPopup libraryPopup = new DataFormattingLibraryPopup(GlobalScanner.ADFParameterCat.GlobalData.Version);
            dlgLibraryRule.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.LOAD_DIALOG_TYPE_LIBRARIEADFRULES, libraryPopup);
            dlgLibraryRule.SetDialogTitle(libraryPopup.tbkDialogTitle.Text);
            dlgLibraryRule.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
            dlgLibraryRule.AddRuleFromLibary += DialogShowing_AddRuleFromLibary;
            dlgLibraryRule.ShowDialog();
            dlgLibraryRule.AddRuleFromLibary -= DialogShowing_AddRuleFromLibary;
        }

        /// <summary>
        /// Narrows the rule's barcode table to the types the scanner supports, keyed by ADFValue.
        /// It then deletes each criteria entry that refers to a barcode no longer in that table and
        /// returns the same view model object it was given. A duplicate ADFValue makes Add throw;
        /// the catch then returns the rule with its original table and criteria.
        /// </summary>
        private AdfRuleViewModel UpdateSupportedBarcodeList(AdfRuleViewModel adfRuleViewModel)
        {
            try
            {
                Dictionary<int, ADFBarcode> BarcodeTypes = new Dictionary<int, ADFBarcode>();
                foreach (ADFBarcode barcode in adfRuleViewModel.Rule.GlobalData.BarcodeTypes.Values)
                {
                    if (GlobalScanner.SupportedBarcodes.Contains(barcode.CodeType))
                    {
                        BarcodeTypes.Add(barcode.ADFValue, barcode);
                    }
                }
                adfRuleViewModel.Rule.GlobalData.BarcodeTypes = BarcodeTypes;

                foreach (KeyValuePair<int, List<object>> pair in adfRuleViewModel.Rule.AdfCriteriaCollection)
                {
                    List<object> objectsToRemove = new List<object>();
                    // Each section holds lists of items; a list containing any unsupported barcode
                    // is removed as a whole.
                    foreach (List<object> value in pair.Value)
                    {
                        foreach (object item in value)
                        {
                            if ((item is ADFBarcode) && adfRuleViewModel.Rule.GlobalData.BarcodeTypes.Values.Where(x => x.ADFValue == (item as ADFBarcode).ADFValue).FirstOrDefault() == null)
                            {
                                // Removals are collected and applied after the loop, because
                                // changing a list while a foreach is enumerating it throws.
                                objectsToRemove.Add(value);
                                break;
                            }
                        }
                    }
                    foreach (object objToDelete in objectsToRemove)
                    {
                        pair.Value.Remove(objToDelete);
                    }
                }

            }
            catch (Exception ex)
            {

            }

            return adfRuleViewModel;

        }

        /// <summary>
        /// Applies the same pattern to host modes. Items of the criteria group stored under key 300
        /// are kept only if the scanner supports their HostModeMap, and criteria entries holding an
        /// unsupported group-300 item are removed. A GroupId that Convert.ToInt32 cannot read
        /// throws after the library list has already been replaced, and the criteria already
        /// visited keep their deletions.
        /// </summary>
        private AdfRuleViewModel UpdateSupportedHostModeList(AdfRuleViewModel adfRuleViewModel)
        {
            try
            {
                List<AdfCriteriaItem> criteriaItems = new List<AdfCriteriaItem>();
                foreach (AdfCriteriaItem criteriaItem in adfRuleViewModel.Rule.GlobalData.CriteriaLibrary.CriteriaGroupList[300].AdfCriteriaItems)
                {
                    if (GlobalScanner.SupportedHostModesForAdf.Contains(criteriaItem.HostModeMap))
                    {
                        criteriaItems.Add(criteriaItem);
                    }
                }
                adfRuleViewModel.Rule.GlobalData.CriteriaLibrary.CriteriaGroupList[300].AdfCriteriaItems = criteriaItems;

                foreach (KeyValuePair<int, List<object>> pair in adfRuleViewModel.Rule.AdfCriteriaCollection)
                {
                    List<object> objectsToRemove = new List<object>();
                    foreach (List<object> value in pair.Value)
                    {
                        foreach (object item in value)
                        {
                            if ((item is AdfCriteriaItem) && Convert.ToInt32((item as AdfCriteriaItem).GroupId) == 300)
                            {
                                if (!GlobalScanner.SupportedHostModesForAdf.Contains((item as AdfCriteriaItem).HostModeMap))
                                {
                                    objectsToRemove.Add(value);
                                    break;
                                }

                            }
                        }
                    }
                    foreach (object objToDelete in objectsToRemove)
                    {
                        pair.Value.Remove(objToDelete);
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return adfRuleViewModel;

        }

        /// <summary>
        /// Adds each rule chosen in the library dialog. The rule is first narrowed to supported
        /// barcodes and host modes; an older rule is converted to an Adf2Rule when the catalog
        /// version is exactly "2.0". It is then added to the catalog and, on success, given a card
        /// at once, without the dispatcher, the default name or the button disable that
        /// CreateNewCard uses.
        /// </summary>
        private void DialogShowing_AddRuleFromLibary(List<AdfRuleViewModel> RulesToAdd)
        {
            if (GlobalScanner.ADFParameterCat != null)
            {
                if (comboRuleList != null)
                {
                    foreach(AdfRuleViewModel addedRule in RulesToAdd)
                    {
                        // Both filters return the object they receive, so adfRule and addedRule
                        // are the same view model until a conversion replaces adfRule.
                        AdfRuleViewModel adfRule = UpdateSupportedBarcodeList(addedRule);
                        adfRule = UpdateSupportedHostModeList(adfRule);
                        // Only the exact string "2.0" triggers conversion, whereas CreateANewRule
                        // accepts any major version from 2 upward.
                        if (!addedRule.IsAdf2Rule && GlobalScanner.ADFParameterCat.GlobalData.Version == "2.0")
                        {
                            IAdfGlobalData data = GlobalScanner.ADFParameterCat.GlobalData;
                            IAdfRule newRule = new Adf2Rule(ref data);

                            // Each action is rebuilt from the catalog's ungrouped action library
                            // entry with the same ADFValue and Name; an action with no such entry
                            // is left out of the converted rule.
                            List<ADFAction> adfActionFiltered = GlobalScanner.ADFParameterCat.GlobalData.ActionLibrary.ActionListUngrouped;

                            foreach (ADFAction action in addedRule.Rule.ADFActions)
                            {
                                if(action.DataType=="RANGE")
                                {
                                    ADFAction actionToAdd = (adfActionFiltered.Where
                                        (c => c.ADFValue == action.ADFValue && c.Name.Equals(action.Name))).FirstOrDefault();
                                    if(actionToAdd!=null)
                                    {
                                        // The value is set on a clone of the library entry, not on
                                        // the entry in ActionListUngrouped, and a further clone is
                                        // what enters the new rule.
                                        actionToAdd = actionToAdd.Clone();
                                        actionToAdd.CurrentValue = action.CurrentValue;
                                        newRule.ADFActions.Add(actionToAdd.Clone());
                                    }
                                    
                                }
                                else if(action.DataType == "STRING-PAIR" || action.DataType == "STRING")
                                {
                                    ADFAction actionToAdd = (adfActionFiltered.Where
                                        (c => c.ADFValue == action.ADFValue && c.Name.Equals(action.Name))).FirstOrDefault();
                                    if (actionToAdd != null)
                                    {
                                        actionToAdd = actionToAdd.Clone();
                                        actionToAdd.CurrentValue = action.CurrentValue;
                                        // String actions also carry across their list of string
                                        // values; range and constant actions carry only
                                        // CurrentValue.
                                        actionToAdd.CurrentStringValueList = action.CurrentStringValueList;
                                        newRule.ADFActions.Add(actionToAdd.Clone());
                                    }
                                }
                                else if(action.DataType=="CONST")
                                {
                                    ADFAction actionToAdd = (adfActionFiltered.
                                        Where(c => c.ADFValue == action.ADFValue && c.Name.Equals(action.Name))).FirstOrDefault();
                                    if (actionToAdd != null)
                                    {
                                        actionToAdd = actionToAdd.Clone();
                                        actionToAdd.CurrentValue = action.CurrentValue;
                                        newRule.ADFActions.Add(actionToAdd.Clone());
                                    }
                                }
                                else
                                {
                                    // Actions of any other data type are cloned as they are,
                                    // without a library lookup.
                                    newRule.ADFActions.Add(action.Clone());
                                }
                            }
                            // Criteria and name come from the library rule unchanged.
                            newRule.AdfCriteriaCollection = addedRule.Rule.AdfCriteriaCollection;
                            newRule.Name = addedRule.Rule.Name;
                            adfRule = new AdfRuleViewModel(newRule); 
                        }
                        // Semicolons are stripped from the rule's version before it is added.
                        if(adfRule.Rule.Version.Contains(";"))
                        {
                            adfRule.Rule.Version = adfRule.Rule.Version.Replace(";", "");
                        }

                        // Passed by ref, so the card below uses whatever adfRule holds after the
                        // catalog has added it.
                        GlobalEnumerations.ADFReturnCodes rt = GlobalScanner.ADFParameterCat.AddRule(ref adfRule);
                        if(rt==GlobalEnumerations.ADFReturnCodes.ADF_SUCCESSS)
                        {
                             // Uses the same combo numbering steps as CreateNewCard, so the new
                             // card takes the next number and is selected.
                             ResetRuleList();
                        if (!comboRuleList.IsEnabled)
                        {
                            comboRuleList.Items.Clear();
                            comboRuleList.Items.Add("1");
                            comboRuleList.IsEnabled = true;
                        }
                        else
                        {
                            comboRuleList.Items.Add((comboRuleList.Items.Count + 1).ToString());
                        }
                        ShowADFMenu();
                        ucConfigModifyDataCardOrganiser.CreateNewDataCard(adfRule, comboRuleList.Items.Count);
                        CardCount++;
                        comboRuleList.SelectedIndex = comboRuleList.Items.Count - 1;
                        }
                        else if(rt==GlobalEnumerations.ADFReturnCodes.ADF_RULE_ALREADY_EXIST)
                        {
                            // A rule the catalog already holds gives a warning naming it; the
                            // rules after it in the batch are still processed.
                            ZalvoFen.MessageDialog dlg = new ZalvoFen.MessageDialog();
                            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.RULEALREADYEXIST_WARNING, adfRule.Rule.Name);
                            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                            dlg.ShowDialog();
                        }
                        else if(rt == GlobalEnumerations.ADFReturnCodes.ADF_MEMORY_OVERFLOW || rt==GlobalEnumerations.ADFReturnCodes.ADF_CRITERIA_SIZE_EXCEEDED)
                        {
                            // The size warning shows the catalog's total Memory, as in
                            // CreateANewRule.
                            ZalvoFen.MessageDialog dlg = new ZalvoFen.MessageDialog();
                            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.RULE_SIZE_WARNING, GlobalScanner.ADFParameterCat.Memory.ToString());
                            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                            dlg.ShowDialog();
                        }
                        else
                        {
                            ZalvoFen.MessageDialog dlg = new ZalvoFen.MessageDialog();
                            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ADF_UNKNOWN_FAILURE, null);
                            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as System.Windows.Window;
                            dlg.ShowDialog();
                        }
                    }
                }
            }
        }
                

        private void OnAddBarcodeTypeEvent(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Add barcode type Handler (CLEAN)");
        }

        private void DialogShowing_AddBarcodeTypes()
        {
            MessageBox.Show("ADF Barcode Type List Handling");
        }

        private void OnAddActionEvent(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Add action event handler (CLEAN)");
        }

        private void DialogShowing_AddAction(List<ADFAction> ActionList)
        {
        }

        private void OnADFRuleCardEvent(object sender, RoutedEventArgs e)
        {
            // Only the CloseRule action carried in NGDynamicRoutedEventArgs is handled;
            // ControlHash identifies the rule to remove, and any other card event is ignored.
            NGDynamicRoutedEventArgs customEventArgs = e as NGDynamicRoutedEventArgs;
            if (customEventArgs != null && (GlobalEnumerations.InCardRuleActions)customEventArgs.EnumeratedValue == GlobalEnumerations.InCardRuleActions.CloseRule)
            {
                this.RemoveADFRule(customEventArgs.ControlHash);
            }
        }

        private void btnAdfWhatIsThis_Click(object sender, RoutedEventArgs e)
        {
            // Opens the organiser's ADF overview popup.
            this.ucConfigModifyDataCardOrganiser.ShowAdfOverviewPopup(false);
        }
    }
}
