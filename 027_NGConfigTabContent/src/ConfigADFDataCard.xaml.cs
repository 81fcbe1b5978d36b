/*
 * Backs a WPF card that edits one ADF rule. LoadADFRule wraps the inbound rule in a new
 * AdfRuleViewModel, sets it as DataContext and wires the navigate header's events. Every edit path
 * then ends in NotifyChanges, which refreshes memory figures, raises AdfChangeOccured and raises
 * ModifyDataRoutedEvent. Actions are added by double-clicking leaf nodes of the action tree,
 * edited in modal ConfigPopupDialogs and removed through delete or cut, and changes to the list's
 * items reach SelectedActions_CollectionChanged. Select, cut, copy, paste and delete-all share the
 * application-wide ClipBoard, and a default library rule viewed in the library is kept read-only
 * by early returns and a disabled context menu.
 */
using DorriLia;
using NGCompositeControls;
using NGConfigTabContent.Properties;
using ZalvoFen;
using NGHelp;
using MeltaLor;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NGScannerCommunication;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigAdfDataCard.xaml
    /// </summary>
    /// 
    public partial class ConfigAdfDataCard : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The rule shown on the card. It is null until LoadADFRule runs, which is why several
        /// handlers test it before use, and each load replaces it with a fresh view model around
        /// the inbound rule's Rule.
        /// </summary>
        public AdfRuleViewModel currentRule;
        /// <summary>
        /// Subscribes to the list box's ItemCollection rather than to the view model, so any change
        /// to what SelectedActionsList displays reaches SelectedActions_CollectionChanged.
        /// </summary>
        public ConfigAdfDataCard()
        {
            InitializeComponent();
            ((INotifyCollectionChanged)SelectedActionsList.Items).CollectionChanged += SelectedActions_CollectionChanged;
        }
        /// <summary>
        /// Signature of AdfChangeOccured; receives currentRule, which is null if NotifyChanges runs
        /// before a rule is loaded.
        /// </summary>
        public delegate void AdfChangeOccucredDelegate(AdfRuleViewModel currentView);

        public event AdfChangeOccucredDelegate AdfChangeOccured;

        /// <summary>
        /// Raised each time ClearContextMenuSavedLists runs, with this card as sender and empty
        /// EventArgs.
        /// </summary>
        public event EventHandler RevertAdfActionBorderSelection;
        public int Currentindex { get; set; } //contains the current rule number in rule library

        public delegate void DefaultRuleModifiedDelegate();

        /// <summary>
        /// Raised instead of a delete when the rule is a default library rule, leaving the action
        /// list untouched.
        /// </summary>
        public event DefaultRuleModifiedDelegate DefaultRuleModified;

        public void SetTotalADFMemory(double memory)
        {
        }

        /// <summary>
        /// A true argument paints the rule name black and false paints it red.
        /// </summary>
        public void IndicateInvalidRule(bool valid)
        {
            if (valid)
            {
                txtRuleName.Foreground = Brushes.Black;
            }
            else
            {
                txtRuleName.Foreground = Brushes.Red;
            }
        }

        public void HideHeader()
        {
            ucConfigModifyDataCardNavigate.HideHeaderControlsForLibrary();
        }

        /// <summary>
        /// Rebuilds the action tree menu from the sender's RootView whenever the rule opens its
        /// action edit view, so the menu mirrors that view model's roots. The sender must be an
        /// AdfRuleViewModel, since r is used without a null test.
        /// </summary>
        void Rule_ActionEditViewOpened(object sender, EventArgs e)
        {
            AdfRuleViewModel r = sender as AdfRuleViewModel;
            trvMenu.Items.Clear();
            foreach (AdfActionsTreeView tree in r.RootView)
            {
                trvMenu.Items.Add(tree);
            }
        }
        /// <summary>
        /// Binds the card to a rule and must run before any handler that touches currentRule. The
        /// view model is built, subscribed, set as DataContext, cleaned of semicolons and indexed,
        /// and only then handed to the header with the card number, hash and an ADF2 flag.
        /// NotifyChanges runs last so listeners see the loaded state.
        /// </summary>
        public void LoadADFRule(AdfRuleViewModel InboundRule, int CardNumber, AdfRuleViewModel.RuleModifiedDelegate ucConfigModifyDataCard_RuleModified)
        {
            currentRule = new AdfRuleViewModel(InboundRule.Rule);
            currentRule.ActionEditViewOpened += Rule_ActionEditViewOpened;
            // The caller's handler receives RuleModified; this card raises it through
            // RaiseRuleModified on focused name edits and on settings changes.
            currentRule.RuleModified += ucConfigModifyDataCard_RuleModified;
            DataContext = currentRule;

            //Handling duplicate '.' :- Just to ensure not to display ';' in actions version.
            if (currentRule.Rule.Version.Contains(";"))
            {
                // For example "2.1;" becomes "2.1", which Version.Parse accepts, while a semicolon
                // left in would make the parse below throw.
                currentRule.Rule.Version = currentRule.Rule.Version.Replace(";", "");
            }

            currentRule.UpdateIndexOnView();
            // Version.Parse throws for a string that is not two to four dot-separated numbers, so
            // a malformed version stops the load here. The major part sets the flag passed below:
            // "2.0" gives true, "1.9" gives false.
            Version version = Version.Parse(currentRule.Rule.Version);
            // The clipboard handlers compare ClipBoard.RuleHash with Rule.HashCode to tell whether
            // a recorded selection belongs to this rule.
            InboundRule.Rule.HashCode = InboundRule.Rule.GetHashCode();

            // Held in a local because SetRuleValues takes the rule by ref; reassigning that local
            // would not change currentRule.Rule.
            IAdfRule interfaceRule = currentRule.Rule;
            ucConfigModifyDataCardNavigate.SetRuleValues(CardNumber, InboundRule.Rule.GetHashCode(), ((version != null) && (version.Major >= 2)), ref interfaceRule);
            ucConfigModifyDataCardNavigate.AddToLibrary += UcConfigModifyDataCardNavigate_AddToLibrary;
            ucConfigModifyDataCardNavigate.UpdateToolTips += UcConfigModifyDataCardNavigate_UpdateToolTips;
            ucConfigModifyDataCardNavigate.UpdateMemoryFromGeneralSettings += UcConfigModifyDataCardNavigate_UpdateMemoryFromGeneralSettings;
            ucConfigModifyDataCardNavigate.NotesAddedEvent += UcConfigModifyDataCardNavigate_AddNotes;
            NotifyChanges();
        }

        /// <summary>
        /// Shows the notes editor modally, owned by the main window. The editor gets its own
        /// AdfRuleViewModel around the same Rule object and opens with the rule's notes, or an
        /// empty box when they are null or empty.
        /// </summary>
        private void UcConfigModifyDataCardNavigate_AddNotes()
        {
            ConfigPopupDialog dialog = new ConfigPopupDialog();
            AdfRuleNotes ruleNotesObject = new AdfRuleNotes();
            ruleNotesObject.RuleViewModel = new AdfRuleViewModel(currentRule.Rule);
            ruleNotesObject.AdfNoteSaved += RuleNotesObject_AdfNoteSaved;
            ruleNotesObject.txtRuleNotes.Text = !String.IsNullOrEmpty(currentRule.Rule.Notes) ? currentRule.Rule.Notes : string.Empty;
            dialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.AdfRuleNotes, ruleNotesObject);
            dialog.SetDialogTitle(ruleNotesObject.tbkMessageTitle.Text);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        private void RuleNotesObject_AdfNoteSaved(object sender, AdfRuleNotes.SaveButtonClickEventArgs e)
        {
            string notes = e.AdfNotes;
        }

        /// <summary>
        /// Refreshes the criteria tooltip and each action's tool strip. It copies each rule
        /// action's CurrentValue onto the SelectedActions entry at the same position, so the two
        /// lists are treated as parallel by index. Any exception, such as a position missing from
        /// SelectedActions, ends the refresh silently.
        /// </summary>
        private void UcConfigModifyDataCardNavigate_UpdateToolTips()
        {
            try
            {
                if (currentRule != null)
                {
                    currentRule.UpdateCriteriaToolTip();
                    int i = 0;
                    foreach (ADFAction action in currentRule.Rule.ADFActions)
                    {
                        action.UpdateActionToolStrip();
                        currentRule.SelectedActions[i].CurrentValue = action.CurrentValue;
                        currentRule.SelectedActions[i].UpdateActionToolStrip();
                        i++;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Puts every listed action back to the unselected look, a fixed brush and a 1.5 border,
        /// undoing the 3-wide border that Select and Select All apply.
        /// </summary>
        public void RevertSelectedActionsHighlight() //call only on rule change
        {
            for (int index = 0; index < SelectedActionsList.Items.Count; index++)
            {
                ADFAction a = SelectedActionsList.Items[index] as ADFAction;
                a.SelectedItemBorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF848484");
                a.SelectedItemBorderThickness = 1.5;
            }
        }

        /// <summary>
        /// True shows the drop-capture text block and false collapses it, so it takes no layout
        /// space.
        /// </summary>
        public void SetRuleCardDropCaptureControl(bool isEnable)
        {
            if (isEnable)
            {
                txtCaptureRulecardDrop.Visibility = Visibility.Visible;
            }
            else
            {
                txtCaptureRulecardDrop.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// A default library rule viewed in the library stays read-only, so a settings change
        /// neither refreshes it nor marks it modified. Otherwise listeners are refreshed first and
        /// RuleModified is raised after.
        /// </summary>
        private void UcConfigModifyDataCardNavigate_UpdateMemoryFromGeneralSettings()
        {
            if (this.currentRule.Rule.IsDefaultLibraryRule && this.currentRule.Rule.IsRuleViewedInLib)
            {
                return;
            }

            NotifyChanges();
            currentRule.RaiseRuleModified();
        }

        /// <summary>
        /// Saves the result of Clone() rather than the live rule. Only the two listed return codes
        /// produce an error dialog; any other code shows the saved-successfully message.
        /// </summary>
        void UcConfigModifyDataCardNavigate_AddToLibrary()
        {
            GlobalEnumerations.ADFReturnCodes retCode = ApplicationManager.GetManager().SaveRuleToLibrary(currentRule.Rule.Clone());
            if (retCode == GlobalEnumerations.ADFReturnCodes.NGC2_ADF_ERROR_RULE_ID_ALREADY_EXISTS)
            {
                MessageDialog dialog = new MessageDialog();
                dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.AdfRuleLibMaxLimitErrorMsg, currentRule.Rule.Name);
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dialog.ShowDialog();
                return;
            }
            else if (retCode == GlobalEnumerations.ADFReturnCodes.NGC2_ADF_ERROR_RULE_ID_IS_INVALID)
            {
                MessageDialog dialog = new MessageDialog();
                dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.AdfRuleLibMaxLimitErrorMsg1, currentRule.Rule.Name);
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dialog.ShowDialog();
                return;
            }
            else
            {
                MessageDialog dialog = new MessageDialog();
                dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.AdfRuleSavedSuccesMsg, null);
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dialog.ShowDialog();
            }
        }

        #region Event Handlers again

        void DataOutput_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }


        // Flag to set when Mouse Double click is triggered - this is used here to 
        //move controls to selected view data actions
        //This flag is checked in Mouse Up event of Label to fire the DragItem_OnPreviewMouseUp function
        bool isMouseDoubleClick = false;

        void Parameters_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // No action in double click..Suppress all events - if not set
            // A button in main menu will exit application !!
            isMouseDoubleClick = true;
            e.Handled = true;
        }

        /// <summary>
        /// This function is treated as Mouse Up event of Label for Data options.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DragItem_OnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {

                // A single click reaches here with the flag false and does nothing. Because the
                // flag is cleared at the end either way, each double click adds at most one
                // action.
                if (isMouseDoubleClick)
                {

                    Label l = sender as Label;
                    if ((l != null) && l.DataContext is AdfActionsTreeView)
                    {
                        //Move control , with the clicked item..
                        AdfActionsTreeView AdfAction = ((AdfActionsTreeView)l.DataContext);
                        // Only an action with no child actions is added. For any other node
                        // nothing is added, though the list still scrolls and NotifyChanges still
                        // runs.
                        if ((AdfAction != null) && (AdfAction.Action != null) && (AdfAction.Action.ChildADFAction.Count == 0))
                        {
                            ADFAction action = AdfAction.Action;

                            CurrentList.SelectedItem = action;

                            // The ShallowCopy result, not the tree's own action object, is what
                            // goes into SelectedActions.
                            ADFAction cloned = action.ShallowCopy();
                            currentRule.SelectedActions.Add(cloned);
                        }
                        // New actions are appended at the end, so scrolling to the bottom brings
                        // the added one into view.
                        Utilities.FindChild<ScrollViewer>(SelectedActionsList).ScrollToBottom();
                        NotifyChanges();
                    }
                }
            }
            catch (Exception)
            {
            }
            // Cleared even when an exception was caught, so a failed add cannot make the next
            // single click act as a double click.
            isMouseDoubleClick = false;
            e.Handled = true;
        }

        /// <summary>
        /// Marking the right-button release handled keeps it from reaching ancestor elements.
        /// </summary>
        private void ThreeDots_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// A ContextMenu is not part of the button's visual tree and does not inherit its
        /// DataContext. The button's item is therefore handed to the menu before it opens, and its
        /// MenuItems read the action from there.
        /// </summary>
        private void ThreeDots_PreviewMouseLeftUp(object sender, MouseButtonEventArgs e)
        {
            Button btn = sender as Button;

            if (btn != null)
            {
                btn.ContextMenu.DataContext = btn.DataContext;
                btn.ContextMenu.IsOpen = true;
            }
        }

        //This function removes the Data option from Actions list when the delete is clicked from Rules panel.
        void DeleteOutput_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                int selectedActionIndex = -1;
                // The row to remove comes from CurrentList's selected index, not from the menu
                // item's action. With no selection the index is -1, RemoveAt fails, and the catch
                // leaves the list unchanged.
                selectedActionIndex = CurrentList.SelectedListIndex;

                MenuItem mi = sender as MenuItem;
                if ((mi != null) && (mi.DataContext is ADFAction) && (mi.DataContext is ADFAction))
                {
                    // A default library rule is never edited here; DefaultRuleModified is raised
                    // instead and nothing is removed.
                    if (currentRule.Rule.IsDefaultLibraryRule)
                    {
                        DefaultRuleModified?.Invoke();
                    }
                    else
                    {
                        currentRule.SelectedActions.RemoveAt(selectedActionIndex);
                        NotifyChanges();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// SelectedActions collection Changed Event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SelectedActions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Set only for an addition, so the string-value check further down applies only to
            // newly added actions.
            ADFAction oldAction = null;
            if (currentRule != null)
            {
                // Only the first new or old item is handled, which fits single Add, Insert and
                // Remove changes. A Replace carries both kinds and runs both branches, and a Reset
                // carries neither.
                if (e.NewItems != null)

                {
                    ADFAction addedAction = (ADFAction)e.NewItems[0];
                    // NewStartingIndex is zero-based and Index is one-based. An action inserted at
                    // the top gets 1, and one appended to a list of three gets 4.
                    addedAction.Index = e.NewStartingIndex + 1;
                    addedAction.UpdateActionToolStrip();
                    currentRule.AddAdfAction(addedAction);
                    oldAction = addedAction;
                }
                if (e.OldItems != null)

                {
                    ADFAction removedAction = (ADFAction)e.OldItems[0];
                    currentRule.RemoveAdfAction(removedAction);
                }

                // Add-to-library stays off while viewing in the library. Elsewhere it needs at
                // least one action and a name that is not blank once spaces are removed, so "   "
                // counts as blank.
                if(currentRule.Rule.IsRuleViewedInLib)
                {
                    ucConfigModifyDataCardNavigate.btnAddToLibrary.IsEnabled = false;   
                }
                else if (currentRule.SelectedActions.Count > 0 && !string.IsNullOrEmpty(txtRuleName.Text.Replace(" ", "")))
                {
                    ucConfigModifyDataCardNavigate.EnableAddToLibrary();
                }
                else
                {
                    ucConfigModifyDataCardNavigate.DisableAddToLibrary();
                }

                // A newly added STRING or STRING-PAIR action with no values opens its edit dialog
                // straight away. BeginInvoke at SystemIdle defers the dialog until the list update
                // has been processed, and passing true makes ModifyAdfAction record -1 as the last
                // modified index.
                if (oldAction != null)
                {
                    if (oldAction.DataType == "STRING" || oldAction.DataType == "STRING-PAIR")
                    {
                        if (oldAction.CurrentStringValueList.Count == 0)
                        {
                            Dispatcher.BeginInvoke(new OnStringItemSelected(ModifyAdfAction), System.Windows.Threading.DispatcherPriority.SystemIdle, oldAction, true);
                        }
                    }
                }
                NotifyChanges();
            }
        }

        /// <summary>
        /// Applies the add-to-library rule without the library-view check. A blank name disables
        /// the button, a non-blank name enables it only when actions exist, and otherwise the
        /// button is left as it was.
        /// </summary>
        private void txtRuleName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtRuleName.Text.Replace(" ", "")))
            {
                ucConfigModifyDataCardNavigate.DisableAddToLibrary();
            }
            else if (currentRule != null && currentRule.SelectedActions.Count > 0)
            {
                ucConfigModifyDataCardNavigate.EnableAddToLibrary();
            }

            // RuleModified is raised only while the box has focus, so text set while it lacks
            // focus, such as by binding during load, does not mark the rule modified. currentRule
            // must already be loaded here.
            if (txtRuleName.IsFocused)
            {
                currentRule.RaiseRuleModified();
            }
            NotifyChanges();
        }

        /// <summary>
        /// Double-clicking the list asks the view model to add an action, except for a default
        /// library rule viewed in the library.
        /// </summary>
        private void SelectedActionsList_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(currentRule.Rule.IsDefaultLibraryRule && currentRule.Rule.IsRuleViewedInLib))
            {
                currentRule.AddActionLinkClicked();
            }
        }
        /// <summary>
        /// A plain press in the list hides the drop overlay. Unless the actions context menu is
        /// open, it also drops any pending select, cut or copy state.
        /// </summary>
        private void SelectedActionsList_PreviewMouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            SetRuleCardDropCaptureControl(false);
            if (!cmnuActions.IsOpen)
            {
                ClearContextMenuSavedLists();
            }
        }

        /// <summary>
        /// Resets the shared clipboard: selection indexes, copied actions and both flags, plus this
        /// card's highlights. ClipBoard.RuleHash is not reset here, so it keeps the hash of the
        /// last rule that recorded a selection.
        /// </summary>
        private void ClearContextMenuSavedLists()
        {
            RevertAdfActionBorderSelection?.Invoke(this, new EventArgs());
            ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes.Clear();
            ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions.Clear();
            ApplicationManager.GetManager().ClipBoard.ContextMenuCutPerformed = false;
            ApplicationManager.GetManager().ClipBoard.ContextMenuCopyPerformed = false;
            RevertSelectedActionsHighlight();
            NotifyChanges();
        }


        /// <summary>
        /// Expects CurrentCriteriaCollectionIndex to be set first, as the BtnCriteria handlers do.
        /// The index also appears in the title: 2 gives the filter title, a space, "2" and the
        /// details suffix.
        /// </summary>
        private void showCriteriaDialog()
        {
            ConfigPopupDialog dialog = new ConfigPopupDialog();
            dialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.ADFRuleDetails, currentRule);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.SetDialogTitle(NGConfigTabContentRes.FilterDialogTitle + " " + currentRule.Rule.CurrentCriteriaCollectionIndex + NGConfigTabContentRes.DetailsSuffix);
            dialog.ShowDialog();
        }

        /// <summary>
        /// The down-arrow background shows only when the list can scroll and is at the very top.
        /// For example, ScrollableHeight 120 with VerticalOffset 0 shows it, while offset 15 or a
        /// list that fits hides it.
        /// </summary>
        private void SelectedActionsList_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (Utilities.FindChild<ScrollViewer>(SelectedActionsList).ScrollableHeight > 0)
            {
                if (e.VerticalOffset == 0.0)
                {
                    rcDownArrowBackground.Visibility = Visibility.Visible;
                }
                else
                {
                    rcDownArrowBackground.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                rcDownArrowBackground.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Each criteria button selects slot 1 to 4, shows the modal dialog and notifies listeners
        /// once it closes.
        /// </summary>
        private void BtnCriteria1_Click(object sender, RoutedEventArgs e)
        {
            currentRule.Rule.CurrentCriteriaCollectionIndex = 1;
            showCriteriaDialog();
            NotifyChanges();
        }

        private void BtnCriteria2_Click(object sender, RoutedEventArgs e)
        {
            currentRule.Rule.CurrentCriteriaCollectionIndex = 2;
            showCriteriaDialog();
            NotifyChanges();
        }

        private void BtnCriteria3_Click(object sender, RoutedEventArgs e)
        {
            currentRule.Rule.CurrentCriteriaCollectionIndex = 3;
            showCriteriaDialog();
            NotifyChanges();
        }

        private void BtnCriteria4_Click(object sender, RoutedEventArgs e)
        {
            currentRule.Rule.CurrentCriteriaCollectionIndex = 4;
            showCriteriaDialog();
            NotifyChanges();
        }
        #endregion

        #region context menu functions

        /// <summary>
        /// Edits the menu item's action. Passing false records the action's own Index as the last
        /// modified index.
        /// </summary>
        private void ActionViewEdit_Click(object sender, RoutedEventArgs e)
        {
            ADFAction selectedItem = (sender as MenuItem).DataContext as ADFAction;
            ModifyAdfAction(selectedItem, false);
        }

        /// <summary>
        /// Edits a clone in a modal dialog and passes changes back only after it closes.
        /// originalSelectedAction is the fallback source, SelectedAction is the clone the dialog
        /// edits, and a further clone is kept as CurrentActionBackUp. The context menu calls this
        /// with false; for a new, empty string action it is queued from
        /// SelectedActions_CollectionChanged with true.
        /// </summary>
        private void ModifyAdfAction(ADFAction selectedAction, bool isEditOpenedAtAddition)
        {
            if (selectedAction == null)
            {
                return;
            }

            ADFAction originalSelectedAction = selectedAction.Clone();

            ADFAction SelectedAction = selectedAction.Clone();
            currentRule.CurrentActionBackUp = originalSelectedAction.Clone();
            if (!isEditOpenedAtAddition)
            {
                currentRule.Rule.LastModifiedActionIndex = SelectedAction.Index;
            }
            else
            {
                //Set to invalid index for lastly added action index
                currentRule.Rule.LastModifiedActionIndex = -1;
            }
            ConfigPopupDialog dialog = new ConfigPopupDialog();

            dialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.ModifyAdfActions, SelectedAction, currentRule.Rule);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.SetDialogTitle(SelectedAction.Name);
            dialog.ShowDialog();
            // For a default library rule viewed in the library nothing is passed back, and the
            // string check and notification are skipped.
            if (currentRule.Rule.IsDefaultLibraryRule && currentRule.Rule.IsRuleViewedInLib)
            {
                return;
            }
            // The rule's action is found by its one-based Index. A null ReturnDataObject means the
            // dialog returned nothing, so EditAdfAction gets the original as the source for both
            // the rule's action and the edited clone; otherwise the rule's action takes the
            // clone's values. If no Index matches, nothing is passed back.
            foreach (ADFAction action in currentRule.Rule.ADFActions)
            {
                if (action.Index.Equals(SelectedAction.Index))
                {
                    if (dialog.ReturnDataObject == null)
                    {
                        currentRule.EditAdfAction(action, originalSelectedAction);
                        currentRule.EditAdfAction(SelectedAction, originalSelectedAction);
                    }
                    else
                    {
                        currentRule.EditAdfAction(action, SelectedAction);
                    }
                    //Editing may change the string value for given action, So to update the Tool strip.
                    selectedAction.UpdateActionToolStrip();
                    break;
                }
            }
            // Runs even when no action matched. A string action left without values, such as a new
            // one opened at addition and closed with nothing entered, is then removed with an
            // error.
            StringActionOutput();
            NotifyChanges();
        }

        /// <summary>
        /// Removes each STRING or STRING-PAIR action in SelectedActions that has no values, showing
        /// one error dialog per removal. The index advances only when nothing is removed, because
        /// RemoveAt shifts the next item into slot i. With [S empty, R, S empty] it removes index
        /// 0, keeps R at 0, then removes the remaining S at 1.
        /// </summary>
        private void StringActionOutput()
        {
            try
            {
                int i = 0;
                i = 0;

                while (i < currentRule.SelectedActions.Count)
                {
                    if ((currentRule.SelectedActions[i].DataType == "STRING" || currentRule.SelectedActions[i].DataType == "STRING-PAIR")
                        && (currentRule.SelectedActions[i].CurrentStringValueList.Count == 0))
                    {
                        ShowErrorWhenClosed();
                        currentRule.SelectedActions.RemoveAt(i);
                        continue;
                    }
                    i++;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A modal error owned by the main window, always passed "STRING" whatever the removed
        /// action's type.
        /// </summary>
        private void ShowErrorWhenClosed()
        {
            MessageDialog messageDialog = new MessageDialog();

            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.StringActionWithoutValueError, "STRING");
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
        }

        /// <summary>
        /// Selecting a tree item toggles its expansion and then clears the selection, so clicking
        /// the same item again raises Selected again. OriginalSource is assumed to be a
        /// TreeViewItem.
        /// </summary>
        private void TrvMenu_Selected(object sender, RoutedEventArgs e)
        {
            var value = e.OriginalSource as TreeViewItem;
            value.IsExpanded = !value.IsExpanded;
            value.IsSelected = false;
        }
        #endregion


        /// <summary>
        /// The refresh that every edit path ends in. Memory figures are recalculated only when a
        /// rule is loaded, AdfChangeOccured fires even with a null rule, and exceptions from
        /// raising the routed event are swallowed.
        /// </summary>
        public void NotifyChanges()
        {
            if (currentRule != null)
            {
                ApplicationManager.GetManager().UpdateMemoryComponents(currentRule);
            }
            AdfChangeOccured?.Invoke(currentRule);
            try
            {
                RaiseDynamicRoutedEvent();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Raised from this control, so WPF routes ModifyDataRoutedEvent from this card according
        /// to that event's routing strategy.
        /// </summary>
        private void RaiseDynamicRoutedEvent()
        {
            NGDynamicRoutedEventArgs eventArgs = new NGDynamicRoutedEventArgs();
            eventArgs.RoutedEvent = MasterDynamicEvents.ModifyDataRoutedEvent;
            this.RaiseEvent(eventArgs);
        }

        /// <summary>
        /// Cut works on rows recorded by Select or Select All. A RuleHash of -1 or equal to this
        /// rule's HashCode lets it proceed; any other value means the selection came from another
        /// rule, and the clipboard is cleared instead. After confirmation the rows move into
        /// ContextMenuCopiedActions as clones, and only paste is offered next.
        /// </summary>
        private void cmnuCut_Click(object sender, RoutedEventArgs e)
        {
            if (ApplicationManager.GetManager().ClipBoard.RuleHash != -1 && ApplicationManager.GetManager().ClipBoard.RuleHash != currentRule.Rule.HashCode)
            {
                ClearContextMenuSavedLists();
                return;
            }

            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ContinuePerformingCutCopyPasteOptions, null);
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
            if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.Continue)
            {
                try
                {
                    // Indexes are turned into hash codes first because each removal shifts the
                    // rows that follow. With indexes 0 and 2 recorded, removing row 0 moves the
                    // old row 2 to index 1.
                    List<int> indexesToRemove = new List<int>();
                    foreach (int indexInSelectedActions in ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes)
                    {
                        indexesToRemove.Add((SelectedActionsList.Items[indexInSelectedActions] as ADFAction).GetHashCode());
                    }
                    foreach (int hashVal in indexesToRemove)
                    {
                        foreach (ADFAction adfAction in currentRule.SelectedActions)
                        {
                            // Only the first action with a matching hash is removed, and the break
                            // also ends the enumeration before the removal could disturb it.
                            if (adfAction.GetHashCode().Equals(hashVal))
                            {
                                currentRule.SelectedActions.Remove(adfAction);
                                ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions.Add(adfAction.Clone());
                                break;
                            }
                        }
                    }
                    ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes.Clear();
                    currentRule.IsPasteBelowOptionEnabled = true;
                    currentRule.IsPasteAboveOptionEnabled = true;
                    currentRule.IsCutOptionEnabled = false;
                    currentRule.IsCopyOptionEnabled = false;
                    ApplicationManager.GetManager().ClipBoard.ContextMenuCutPerformed = true;
                    NotifyChanges();
                }
                catch (Exception)
                {
                    // Any failure drops the whole clipboard state rather than leaving a partly
                    // completed cut.
                    ClearContextMenuSavedLists();
                }
            }
        }

        /// <summary>
        /// Adds the selected row to the shared selection and records this rule's hash as the
        /// clipboard owner. Selecting the same row twice records its index twice. The row keeps a
        /// 3-wide border until ClearContextMenuSavedLists reverts it.
        /// </summary>
        private void cmnuSelect_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedActionsList.SelectedIndex != -1)
            {
                ApplicationManager.GetManager().ClipBoard.RuleHash = currentRule.Rule.HashCode;
                ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes.Add(SelectedActionsList.SelectedIndex);
                ADFAction a = SelectedActionsList.SelectedItem as ADFAction;
                a.SelectedItemBorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#009E0D");
                a.SelectedItemBorderThickness = 3;
            }
            NotifyChanges();
        }

        /// <summary>
        /// Records every row's index in order, such as 0, 1, 2 for three rows, after any indexes
        /// already recorded, and highlights each row.
        /// </summary>
        private void cmnuSelectAll_Click(object sender, RoutedEventArgs e)
        {
            ApplicationManager.GetManager().ClipBoard.RuleHash = currentRule.Rule.HashCode;
            for (int i = 0; i < SelectedActionsList.Items.Count; i++)
            {
                ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes.Add(SelectedActionsList.Items.IndexOf(SelectedActionsList.Items[i]));
                ADFAction a = SelectedActionsList.Items[i] as ADFAction;
                a.SelectedItemBorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#009E0D");
                a.SelectedItemBorderThickness = 3;
            }
            NotifyChanges();
        }

        /// <summary>
        /// Uses the same owner check as cut. Distinct stops an index recorded twice from being
        /// copied twice. The rows stay in the list, and clones are appended to
        /// ContextMenuCopiedActions, which is not cleared first.
        /// </summary>
        private void cmnuCopy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ApplicationManager.GetManager().ClipBoard.RuleHash != -1 && ApplicationManager.GetManager().ClipBoard.RuleHash != currentRule.Rule.HashCode)
                {
                    ClearContextMenuSavedLists();
                    return;
                }
                foreach (int index in ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes.Distinct())
                {
                    ADFAction action = (SelectedActionsList.Items[index] as ADFAction).Clone();
                    ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions.Add(action);
                }
                currentRule.IsPasteBelowOptionEnabled = true;
                currentRule.IsPasteAboveOptionEnabled = true;
                currentRule.IsCutOptionEnabled = false;
                currentRule.IsCopyOptionEnabled = false;
                ApplicationManager.GetManager().ClipBoard.ContextMenuCopyPerformed = true;
                NotifyChanges();
            }
            catch (Exception)
            {
                ClearContextMenuSavedLists();
            }
        }

        /// <summary>
        /// Returns true as soon as any copied action may lose data. This is checked only for an
        /// ADF2 rule whose RulelengthConfiguration is "FB00"; otherwise, or with an empty
        /// clipboard, it returns false.
        /// </summary>
        private bool CheckForPossibleLossOfDataInActions()
        {
            foreach (ADFAction action in ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions)
            {
                if (currentRule.IsAdf2Rule && currentRule.Rule.RulelengthConfiguration == "FB00" && currentRule.Rule.IsPossibleLossOfDataInAction(action))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pastes the clipboard above the selected row. When data loss is possible the user is
        /// asked, and only CopyActionsAnyway turns on truncation; any other choice pastes unchanged
        /// values. With nothing selected, actions are pasted only into an empty list. Afterwards
        /// the clipboard is always cleared and cut and copy are offered again.
        /// </summary>
        private void cmnuPasteAbove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool shouldTruncateOutOfBoundActions = false;
                if (currentRule.IsAdf2Rule && currentRule.Rule.RulelengthConfiguration == "FB00" && CheckForPossibleLossOfDataInActions())
                {
                    MessageDialog messageDialog = new MessageDialog();
                    messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ProceedPastingActionsOperation, null);
                    messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    messageDialog.ShowDialog();
                    if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.CopyActionsAnyway)
                    {
                        shouldTruncateOutOfBoundActions = true;
                    }
                }


                // actionsToAddCount starts at the number of copied actions and drops by one before
                // each insert, so it is 0 when the last insert runs.
                if (SelectedActionsList.SelectedIndex != -1)
                {
                    ConfigModifyDataCardContent.actionsToAddCount = ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions.Count;
                    foreach (ADFAction action in ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions)
                    {
                        // The ShallowCopy result, not the clipboard entry, is what gets truncated
                        // and inserted.
                        ADFAction actionToAdd = action.ShallowCopy();
                        if (shouldTruncateOutOfBoundActions && currentRule.Rule.IsPossibleLossOfDataInAction(action))
                        {
                            actionToAdd = TruncateOutOfBoundActionValues(actionToAdd);
                        }
                        ConfigModifyDataCardContent.actionsToAddCount--;
                        Mouse.OverrideCursor = Cursors.Wait;
                        currentRule.SelectedActions.Insert(SelectedActionsList.SelectedIndex, actionToAdd);
                    }
                }
                else
                {
                    // In this branch truncation depends only on the rule and
                    // IsPossibleLossOfDataInAction, not on the user's dialog choice.
                    if (SelectedActionsList.Items.Count == 0)
                    {
                        foreach (ADFAction action in ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions)
                        {
                            ADFAction actionToAdd = action.ShallowCopy();
                            if (currentRule.IsAdf2Rule && currentRule.Rule.RulelengthConfiguration == "FB00" && currentRule.Rule.IsPossibleLossOfDataInAction(action))
                            {
                                actionToAdd = TruncateOutOfBoundActionValues(actionToAdd);
                            }
                            currentRule.SelectedActions.Add(actionToAdd);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Runs after the try block, so a paste that fails part way still ends with a cleared
            // clipboard and the menu back to cut and copy.
            ClearContextMenuSavedLists();
            currentRule.IsPasteBelowOptionEnabled = false;
            currentRule.IsPasteAboveOptionEnabled = false;
            currentRule.IsCutOptionEnabled = true;
            currentRule.IsCopyOptionEnabled = true;
            if (ApplicationManager.GetManager().ClipBoard.ContextMenuCutPerformed)
            {
                ApplicationManager.GetManager().ClipBoard.ContextMenuCutPerformed = false;
            }

            if (ApplicationManager.GetManager().ClipBoard.ContextMenuCopyPerformed)
            {
                ApplicationManager.GetManager().ClipBoard.ContextMenuCopyPerformed = false;
            }
            NotifyChanges();
        }

        /// <summary>
        /// Follows the paste-above flow, except that the insertion point starts one row below the
        /// selection and moves down with each insert.
        /// </summary>
        private void cmnuPasteBelow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool shouldTruncateOutOfBoundActions = false;
                if (currentRule.IsAdf2Rule && currentRule.Rule.RulelengthConfiguration == "FB00" && CheckForPossibleLossOfDataInActions())
                {
                    MessageDialog messageDialog = new MessageDialog();
                    messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ProceedPastingActionsOperation, null);
                    messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    messageDialog.ShowDialog();
                    if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.CopyActionsAnyway)
                    {
                        shouldTruncateOutOfBoundActions = true;
                    }
                }

                if (SelectedActionsList.SelectedIndex != -1)
                {
                    ConfigModifyDataCardContent.actionsToAddCount = ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions.Count;
                    int insertIndex = SelectedActionsList.SelectedIndex + 1;
                    foreach (ADFAction action in ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions)
                    {
                        ADFAction actionToAdd = action.ShallowCopy();
                        if (shouldTruncateOutOfBoundActions && currentRule.Rule.IsPossibleLossOfDataInAction(action))
                        {
                            actionToAdd = TruncateOutOfBoundActionValues(actionToAdd);
                        }
                        ConfigModifyDataCardContent.actionsToAddCount--;
                        Mouse.OverrideCursor = Cursors.Wait;
                        // Each action goes in one place below the previous one, starting just
                        // under the selection, so clipboard items A, B, C keep that order below it.
                        currentRule.SelectedActions.Insert(insertIndex++, actionToAdd);
                    }
                }
                else
                {
                    if (SelectedActionsList.Items.Count == 0)
                    {
                        foreach (ADFAction action in ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions)
                        {
                            ADFAction actionToAdd = action.ShallowCopy();
                            if (currentRule.IsAdf2Rule && currentRule.Rule.RulelengthConfiguration == "FB00" && currentRule.Rule.IsPossibleLossOfDataInAction(action))
                            {
                                actionToAdd = TruncateOutOfBoundActionValues(actionToAdd);
                            }
                            currentRule.SelectedActions.Add(actionToAdd);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            ClearContextMenuSavedLists();
            currentRule.IsPasteBelowOptionEnabled = false;
            currentRule.IsPasteAboveOptionEnabled = false;
            currentRule.IsCutOptionEnabled = true;
            currentRule.IsCopyOptionEnabled = true;
            if (ApplicationManager.GetManager().ClipBoard.ContextMenuCutPerformed)
            {
                ApplicationManager.GetManager().ClipBoard.ContextMenuCutPerformed = false;
            }

            if (ApplicationManager.GetManager().ClipBoard.ContextMenuCopyPerformed)
            {
                ApplicationManager.GetManager().ClipBoard.ContextMenuCopyPerformed = false;
            }
            NotifyChanges();
        }

        /// <summary>
        /// Clamps an action's values before pasting. STRING and STRING-PAIR entries are cut to
        /// MaxStringLengthByteFormat characters, and RANGE and RANGE-PAIR values above 252 become
        /// 252. Other types keep their values, and the tool strip is refreshed in every case.
        /// </summary>
        private ADFAction TruncateOutOfBoundActionValues(ADFAction actionToAdd)
        {
            switch (actionToAdd.DataType)
            {
                case "STRING":
                    // Strings longer than MaxStringLengthByteFormat are cut to that many
                    // characters of the raw string. For example, with a limit of 4, "ABCDEFG"
                    // becomes "ABCD".
                    if (actionToAdd.CurrentStringValueList.Count > 0 && actionToAdd.CurrentStringValueList[0].Length > actionToAdd.MaxStringLengthByteFormat)
                    {
                        actionToAdd.CurrentStringValueList[0] = actionToAdd.CurrentStringValueList[0].Substring(0, actionToAdd.MaxStringLengthByteFormat);
                    }
                    break;
                // Only a pair with at least two entries is checked, each side separately. With a
                // limit of 4, ("ABCDEF", "XY") becomes ("ABCD", "XY").
                case "STRING-PAIR":
                    if (actionToAdd.CurrentStringValueList.Count > 1)
                    {
                        if (actionToAdd.CurrentStringValueList[0].Length > actionToAdd.MaxStringLengthByteFormat)
                        {
                            actionToAdd.CurrentStringValueList[0] = actionToAdd.CurrentStringValueList[0].Substring(0, actionToAdd.MaxStringLengthByteFormat);
                        }
                        if (actionToAdd.CurrentStringValueList[1].Length > actionToAdd.MaxStringLengthByteFormat)
                        {
                            actionToAdd.CurrentStringValueList[1] = actionToAdd.CurrentStringValueList[1].Substring(0, actionToAdd.MaxStringLengthByteFormat);
                        }
                    }
                    break;
                // For example 300 becomes 252, while 252 and lower values are kept.
                case "RANGE":
                    if (actionToAdd.CurrentValue > 252)
                    {
                        actionToAdd.CurrentValue = 252;
                    }
                    break;
                // Pair values are stored as strings. Convert.ToInt32 throws on non-numeric text,
                // which the paste handlers' catch absorbs. For example ("10", "400") becomes
                // ("10", "252").
                case "RANGE-PAIR":
                    if (actionToAdd.CurrentStringValueList.Count > 1)
                    {
                        if (Convert.ToInt32(actionToAdd.CurrentStringValueList[0]) > 252)
                        {
                            actionToAdd.CurrentStringValueList[0] = (252).ToString();
                        }
                        if (Convert.ToInt32(actionToAdd.CurrentStringValueList[1]) > 252)
                        {
                            actionToAdd.CurrentStringValueList[1] = (252).ToString();
                        }
                    }
                    break;
            }
            actionToAdd.UpdateActionToolStrip();
            return actionToAdd;
        }

        /// <summary>
        /// Builds display text by encoding each character with code page 1252 and looking up the
        /// rule's SpecialKeys by that byte. A match is replaced by the key's Caption only for code
        /// points below 32 or above 127, so a tab (9) with a matching key becomes its Caption,
        /// while 'A' (65) stays 'A'. An ArgumentOutOfRangeException returns an empty string.
        /// </summary>
        private string GetFormattedString(string inputData)
        {
            string OutputData = string.Empty;
            List<ADFActionValue> lstSpecialChars = currentRule.Rule.GlobalData.SpecialKeys;

            try
            {
                ADFActionValue currentAdfActionValue = null;
                foreach (var item in inputData)
                {
                    int unicodechar = item;
                    byte[] cbytes = Encoding.GetEncoding(1252).GetBytes(item.ToString());
                    currentAdfActionValue = lstSpecialChars.Where(x => x.Value == cbytes[0]).FirstOrDefault();

                    if (currentAdfActionValue != null)
                    {
                        if (unicodechar < 32 || unicodechar > 127)
                        {
                            OutputData += currentAdfActionValue.Caption;
                        }
                        else
                        {
                            OutputData += item.ToString();
                        }
                    }
                    else
                    {
                        OutputData += item.ToString();
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                OutputData = string.Empty;
            }
            return OutputData;
        }

        /// <summary>
        /// Deletes the rows recorded by Select or Select All after confirmation. It uses the same
        /// owner check and hash-based removal as cut but copies nothing. With no recorded indexes
        /// it does nothing; after a deletion the clipboard and highlights are reset.
        /// </summary>
        private void cmnuDeleteAll_Click(object sender, RoutedEventArgs e)
        {
            if (ApplicationManager.GetManager().ClipBoard.RuleHash != -1 && ApplicationManager.GetManager().ClipBoard.RuleHash != currentRule.Rule.HashCode)
            {
                ClearContextMenuSavedLists();
                return;
            }
            try
            {
                if (ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes.Count > 0)
                {
                    MessageDialog messageDialog = new MessageDialog();
                    messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ContinuePerformingCutCopyPasteOptions, null);
                    messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    messageDialog.ShowDialog();
                    if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.Continue)
                    {
                        List<int> indexesToRemove = new List<int>();
                        foreach (int indexInSelectedActions in ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes)
                        {
                            indexesToRemove.Add((SelectedActionsList.Items[indexInSelectedActions] as ADFAction).GetHashCode());
                        }
                        foreach (int hashVal in indexesToRemove)
                        {
                            foreach (ADFAction adfAction in currentRule.SelectedActions)
                            {
                                if (adfAction.GetHashCode().Equals(hashVal))
                                {
                                    currentRule.SelectedActions.Remove(adfAction);
                                    break;
                                }
                            }
                        }
                        ClearContextMenuSavedLists();
                        NotifyChanges();
                    }
                }
            }
            catch (Exception)
            {
                ClearContextMenuSavedLists();
            }
        }

        /// <summary>
        /// Sets which commands are enabled each time the menu opens. A default library rule viewed
        /// in the library gets none. Otherwise Select and Select All are on, and with nothing
        /// recorded or copied everything else is off, Select too when the rule has no actions. Once
        /// something is recorded or copied, Delete All and both pastes are on, and cut or copy stay
        /// on unless already performed.
        /// </summary>
        private void CmnuActions_Opened(object sender, RoutedEventArgs e)
        {
            if (currentRule.Rule.IsDefaultLibraryRule && currentRule.Rule.IsRuleViewedInLib)
            {
                currentRule.IsSelectOptionEnabled = false;
                currentRule.IsSelectAllOptionEnabled = false;
                currentRule.IsDeleteAllOptionEnabled = false;
                currentRule.IsCutOptionEnabled = false;
                currentRule.IsCopyOptionEnabled = false;
                currentRule.IsPasteBelowOptionEnabled = false;
                currentRule.IsPasteAboveOptionEnabled = false;
                return;
            }
            currentRule.IsSelectOptionEnabled = true;
            currentRule.IsSelectAllOptionEnabled = true;
            if (ApplicationManager.GetManager().ClipBoard.ContextMenuSelectionIndexes.Count == 0 && ApplicationManager.GetManager().ClipBoard.ContextMenuCopiedActions.Count == 0)
            {
                currentRule.IsDeleteAllOptionEnabled = false;
                currentRule.IsCutOptionEnabled = false;
                currentRule.IsCopyOptionEnabled = false;
                currentRule.IsPasteBelowOptionEnabled = false;
                currentRule.IsPasteAboveOptionEnabled = false;
                if (currentRule.Rule.ADFActions.Count == 0)
                {
                    currentRule.IsSelectOptionEnabled = false;
                    currentRule.IsSelectAllOptionEnabled = false;
                }
            }
            else
            {
                currentRule.IsDeleteAllOptionEnabled = true;
                if (!ApplicationManager.GetManager().ClipBoard.ContextMenuCutPerformed)
                {
                    currentRule.IsCutOptionEnabled = true;
                }

                if (!ApplicationManager.GetManager().ClipBoard.ContextMenuCopyPerformed)
                {
                    currentRule.IsCopyOptionEnabled = true;
                }
                currentRule.IsPasteBelowOptionEnabled = true;
                currentRule.IsPasteAboveOptionEnabled = true;
            }
        }

        #region delegates
        /// <summary>
        /// Matches ModifyAdfAction's signature so SelectedActions_CollectionChanged can queue it
        /// through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void OnStringItemSelected(ADFAction action, bool isEditFromAddition);
        #endregion
    }
}
