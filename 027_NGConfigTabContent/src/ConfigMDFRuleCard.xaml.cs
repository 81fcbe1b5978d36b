/*
 * A card control that shows one MDF rule and lets the user edit its actions, its code selection
 * and its criteria. LoadMDFRule must run first, because it sets the scanner and rule that every
 * handler reads. Action edits go through modal dialogs, context-menu clipboard commands and delete
 * buttons. After each successful change, the action list is unbound, renumbered and rebound, and
 * NotifyChanges then refreshes the invalid-rule warning, fires RuleModified and raises a routed
 * modify event. When the rule rejects a change, a message showing the scanner's memory value is
 * displayed instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZalvoFen;
using MeltaLor;
using DorriLia;
using NGConfigTabContent.Properties;
using NGCompositeControls;
using GlobalEnumerations = MeltaLor.GlobalEnumerations;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for ConfigMDFRuleCard.xaml
    /// </summary>
    public partial class ConfigMDFRuleCard : UserControl
    {
        public delegate void RuleDeleteFromLibraryDelegate ();
        /// <summary>
        /// Signature of RuleModified; listeners get no arguments and must read the rule state
        /// themselves.
        /// </summary>
        public delegate void RuleModifiedDelegate ();

        /// <summary>
        /// Fired from NotifyChanges only once LoadMDFRule has finished, so binding a new rule does
        /// not count as a user edit.
        /// </summary>
        public event RuleModifiedDelegate RuleModified;

        /// <summary>
        /// Common post-change step for every edit path; any exception thrown inside is caught and
        /// discarded, so the calling handler carries on.
        /// </summary>
        private void NotifyChanges ()
        {
            try
            {
                // Runs even before loading completes, so the warning icon always matches the
                // current rule's IsValid.
                ucConfigMDFCardNavigate.imgInvalidRuleWarning.Visibility = _currectRule.IsValid ? Visibility.Collapsed : Visibility.Visible;

                // _isRuleLoaded is false while LoadMDFRule binds the rule, which suppresses
                // notifications caused by text changes during binding.
                if (RuleModified != null && _isRuleLoaded)
                {
                    RuleModified();
                }

                // Unlike RuleModified, the routed event is raised whether or not loading has
                // finished.
                RaiseDynamicRoutedEvent();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Raises ModifyDataRoutedEvent from this control so element-tree handlers for that event
        /// learn the data changed.
        /// </summary>
        private void RaiseDynamicRoutedEvent ()
        {
            var ev = new NGDynamicRoutedEventArgs {RoutedEvent = MasterDynamicEvents.ModifyDataRoutedEvent};
            RaiseEvent(ev);
        }

        private bool _isLastCard;
        /// <summary>
        /// Set by the owner of the cards; true disables the navigator's move-right button, false
        /// re-enables it.
        /// </summary>
        public bool IsLastCard
        {
            get { return _isLastCard; }
            set
            {
                _isLastCard = value;

                if (value)
                {
                    ucConfigMDFCardNavigate.DisableMoveRight();
                }
                else
                {
                    ucConfigMDFCardNavigate.EnableMoveRight();
                }
            }
        }

		private bool _isFirstCard;

		/// <summary>
		/// Mirrors IsLastCard for the left edge: true disables the navigator's move-left button.
		/// </summary>
		public bool IsFirstCard
        {
			get { return _isFirstCard; }
			set
            {
				_isFirstCard = value;

				if (value)
				{
					ucConfigMDFCardNavigate.DisableMoveLeft();
				}
				else
				{
					ucConfigMDFCardNavigate.EnableMoveLeft();
				}
			}
        }

        /// <summary>
        /// Scanner given in LoadMDFRule; passed to the criteria dialog and read for the memory
        /// value in the memory-exceeded message.
        /// </summary>
        private Scanner DOMScannerObj;
        /// <summary>
        /// Rule being edited; the criteria dialog can replace it.
        /// </summary>
        private MDFRule _currectRule;
        private bool _isRuleLoaded;

        /// <summary>
        /// A new card holds no rule until LoadMDFRule is called.
        /// </summary>
        public ConfigMDFRuleCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigns 1-based positions, so actions at list positions 0, 1, 2 get Index 1, 2, 3, and
        /// shows the count. Any insert or removal shifts positions, so this runs after each one. A
        /// null action list leaves the count text unchanged.
        /// </summary>
        private void CreateActionIndex()
        {
            if (_currectRule.MDFActions != null)
            {
                for (var x = 0; x < _currectRule.MDFActions.Count; x++)
                {
                    _currectRule.MDFActions[x].Index = x + 1;
                }

                tbkMDFCardActionsCount.Text = _currectRule.MDFActions.Count.ToString();
            }
        }

        /// <summary>
        /// Binds the whole layout to the rule and the list to its actions; the code summary text is
        /// updated only when SelectedBarcodes is not null.
        /// </summary>
        private void CreateBinder()
        {
            LayoutRoot.DataContext = _currectRule;
            lsActions.ItemsSource = _currectRule.MDFActions;

            if (_currectRule.SelectedBarcodes != null)
            {
                var selections = _currectRule.SelectedBarcodes.Select(item => item.Name).ToList();

                SetCodeTypeDisplay(selections);
            }
        }

        /// <summary>
        /// More than one name shows the Multiple resource, exactly one shows that name, and an
        /// empty list shows the SelectCodes prompt. For example, ["A","B"] shows Multiple. A null
        /// list leaves the text unchanged.
        /// </summary>
        private void SetCodeTypeDisplay(List<string> selectedCodes)
        {
            if (selectedCodes != null)
            {
                if (selectedCodes.Count > 1)
                {
                    txtDisplayValues.Text = NGConfigTabContentRes.Multiple;
                }
                else if (selectedCodes.Count == 1)
                {
                    txtDisplayValues.Text = selectedCodes[0];
                }
                else
                {
                    txtDisplayValues.Text = NGConfigTabContentRes.SelectCodes;
                }
            }
        }

        /// <summary>
        /// Detaches the layout and list from the current rule before another rule is assigned.
        /// </summary>
        private void RemoveDataBinding()
        {
            LayoutRoot.DataContext = null;
            lsActions.ItemsSource = null;
        }

        public void SetTotalMDFMemory(double memory)
        {
        }

        /// <summary>
        /// The order matters: unbind, store the scanner and rule, mark the rule as not loaded,
        /// renumber, bind, then mark it loaded. The rule's hash given to the navigator is the same
        /// value that BuildMDFCardEvent sends as ControlHash.
        /// </summary>
        public void LoadMDFRule(Scanner objScanner, MDFRule inboundRule, int cardNumber)
        {
            RemoveDataBinding();
            DOMScannerObj = objScanner;
            _isRuleLoaded = false;
            _currectRule = inboundRule;

            CreateActionIndex();
            CreateBinder();
            ucConfigMDFCardNavigate.SetRuleValues(cardNumber, _currectRule.GetHashCode());
            UpdateMemoryIndicator();
            _isRuleLoaded = true;
        }

        #region MDF actions
        /// <summary>
        /// A null action opens the library dialog for adding rather than editing.
        /// </summary>
        private void btnMCCardActionsAddMore_Click(object sender, RoutedEventArgs e)
        {
            ShowActionsDialog(null);
        }

        private void lstActions_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// The edit and add handlers are attached only while the modal dialog is open; the dialog
        /// calls them during ShowDialog, and they are detached once it closes.
        /// </summary>
        private void ShowActionsDialog(MDFAction action)
        {
           
            var objConfigPopupDialog = new ConfigPopupDialog();

            objConfigPopupDialog.EditMDFActionFromLibary += DialogShowing_EditActionFromLibary;
            objConfigPopupDialog.AddMDFActionFromLibary += DialogShowing_AddActionFromLibary;

            objConfigPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.MDFActionLibrary, action, _currectRule);
            objConfigPopupDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            // The title is the header text followed directly by the rule name.
            objConfigPopupDialog.SetDialogTitle(tbkActionSelectHeader.Text + _currectRule.Name);
            objConfigPopupDialog.ShowDialog();

            objConfigPopupDialog.EditMDFActionFromLibary -= DialogShowing_EditActionFromLibary;
            objConfigPopupDialog.AddMDFActionFromLibary -= DialogShowing_AddActionFromLibary;
        }

        /// <summary>
        /// Replaces the action at the list's current SelectedIndex, so the selection must still
        /// point at the action being edited. On success the list is unbound, renumbered and rebound
        /// so the new Index values appear, then the action is reselected. Any return code other
        /// than Success is reported as memory exceeded.
        /// </summary>
        private void DialogShowing_EditActionFromLibary(MDFAction actionToAdd)
        {
            actionToAdd.IsCurrent = false;

            if (_currectRule.EditAction(lsActions.SelectedIndex, actionToAdd) == GlobalEnumerations.MDFReturnCodes.Success)
            {
                lsActions.ItemsSource = null;
                CreateActionIndex();
                lsActions.ItemsSource = _currectRule.MDFActions;
                lsActions.SelectedItem = actionToAdd;
                NotifyChanges();
            }
            else
            {
                ShowEditRuleMemoryExceedDialog();
            }
        }

        /// <summary>
        /// Same flow as the edit handler, but the rule appends the action instead of replacing one.
        /// </summary>
        private void DialogShowing_AddActionFromLibary(MDFAction actionToAdd)
        {
            actionToAdd.IsCurrent = false;

            if (_currectRule.AddAction(actionToAdd) == GlobalEnumerations.MDFReturnCodes.Success)
            {
                lsActions.ItemsSource = null;
                CreateActionIndex();
                lsActions.ItemsSource = _currectRule.MDFActions;
                lsActions.SelectedItem = actionToAdd;
                NotifyChanges();
            }
            else
            {
                ShowEditRuleMemoryExceedDialog();
            }
        }

        /// <summary>
        /// Asks for confirmation first. The delete button's Tag carries the action's
        /// DisplayNameWithValue, which DeleteAction matches against.
        /// </summary>
        private void btnDeleteAction_Click(object sender, RoutedEventArgs e)
        {
            var messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfirmationNoCancel);
            messageDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();

            if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.Yes)
            {
                var b = sender as Button;

                if (b != null)
                {
                    var name = b.Tag.ToString();
                    DeleteAction(name);
                }

                // Runs on Yes even when the sender was not a Button.
                NotifyChanges();
            }
        }

        /// <summary>
        /// Finds actions by DisplayNameWithValue and removes each match through RemoveAction. The
        /// list is renumbered after each removal. The selection is cleared once the list is
        /// rebound.
        /// </summary>
        private void DeleteAction(string name)
        {
            lsActions.ItemsSource = null;

            for (var i = 0; i < _currectRule.MDFActions.Count; i++)
            {
                if (_currectRule.MDFActions[i].DisplayNameWithValue.Equals(name))
                {
                    _currectRule.RemoveAction(i);
                    CreateActionIndex();
                }
            }

            lsActions.ItemsSource = _currectRule.MDFActions;
            lsActions.SelectedIndex = -1;
        }
        #endregion
        #region codes
        /// <summary>
        /// Raises MDFRuleCardEvent from this card, carrying the requested action type and the
        /// rule's hash so receivers can tell which card sent it.
        /// </summary>
        private void BuildMDFCardEvent(GlobalEnumerations.InCardRuleActions actionType)
        {
            var myEvent =
                new NGDynamicRoutedEventArgs
                {
                    ControlHash = _currectRule.GetHashCode(),
                    EnumeratedValue = actionType,
                    RoutedEvent = ConfigMDFDataCardNavigate.MDFRuleCardEvent,
                    Source = this
                };

            RaiseEvent(myEvent);
        }

        #endregion

        private void UpdateMemoryIndicator()
        {
        }

        /// <summary>
        /// All five menu items are disabled first and then enabled by state. With a selection and a
        /// clipboard action, items 0 to 4 are all enabled. With a selection but an empty clipboard,
        /// items 0, 1 and 4 are enabled. With no selection but a clipboard action, only item 2 is
        /// enabled.
        /// </summary>
        private void cmnuActions_Opened(object sender, RoutedEventArgs e)
        {
            ((MenuItem)cmnuActions.Items[0]).IsEnabled = false;
            ((MenuItem)cmnuActions.Items[1]).IsEnabled = false;
            ((MenuItem)cmnuActions.Items[2]).IsEnabled = false;
            ((MenuItem)cmnuActions.Items[3]).IsEnabled = false;
            ((MenuItem)cmnuActions.Items[4]).IsEnabled = false;

            if (lsActions.SelectedIndex >= 0)
            {
                ((MenuItem) cmnuActions.Items[0]).IsEnabled = true;
                ((MenuItem) cmnuActions.Items[1]).IsEnabled = true;
                ((MenuItem) cmnuActions.Items[4]).IsEnabled = true;

                 if (DorriLia.ApplicationManager.GetManager().ClipBoard.MulticodeDataFormattingAction != null)
                {
                ((MenuItem)cmnuActions.Items[2]).IsEnabled = true;
                ((MenuItem) cmnuActions.Items[3]).IsEnabled = true;
                }
                 
                    cmnuActions.Visibility = Visibility.Visible;
            }
            else
            {
                if (DorriLia.ApplicationManager.GetManager().ClipBoard.MulticodeDataFormattingAction != null)
                {
                    ((MenuItem)cmnuActions.Items[2]).IsEnabled = true;
                    cmnuActions.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Clears IsCurrent on the selected action, then places its Clone() on the application-wide
        /// clipboard that the insert commands read.
        /// </summary>
        private void cmnuCopy_Click(object sender, RoutedEventArgs e)
        {
            if (lsActions.SelectedIndex != -1)
            {
                var objMdfAction = lsActions.SelectedItem as MDFAction;

                objMdfAction.IsCurrent = false;
                DorriLia.ApplicationManager.GetManager().ClipBoard.MulticodeDataFormattingAction =
                    objMdfAction.Clone();
            }
        }

        /// <summary>
        /// Confirms, copies the selection's Clone() to the clipboard, deletes the action by display
        /// name, then rebinds, renumbers and notifies.
        /// </summary>
        private void cmnuCut_Click(object sender, RoutedEventArgs e)
        {
            if (lsActions.SelectedIndex != -1)
            {
                var messageDialog = new MessageDialog();
                messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfirmationNoCancel);
                messageDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                messageDialog.ShowDialog();

                if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.Yes)
                {
                    var objMdfAction = lsActions.SelectedItem as MDFAction;

                    objMdfAction.IsCurrent = false;
                    DorriLia.ApplicationManager.GetManager().ClipBoard.MulticodeDataFormattingAction =
                        objMdfAction.Clone();

                    DeleteAction((lsActions.SelectedItem as MDFAction).DisplayNameWithValue);

                    lsActions.ItemsSource = null;
                    CreateActionIndex();
                    lsActions.ItemsSource = _currectRule.MDFActions;
                    lsActions.SelectedIndex = -1;
                    NotifyChanges();
                }
            }
        }

        /// <summary>
        /// Inserts the clipboard action's Clone() just after the selection. For example, if the
        /// selected index is 1, the action is inserted at 2 and gets Index 3 after renumbering.
        /// Nothing happens without a selection.
        /// </summary>
        private void cmnuInsertBelow_Click(object sender, RoutedEventArgs e)
        {
            if (lsActions.SelectedIndex != -1)
			{
                if (
                    _currectRule.InsertAction(lsActions.SelectedIndex + 1,
                                              DorriLia.ApplicationManager.GetManager()
                                                                .ClipBoard.MulticodeDataFormattingAction.Clone()) ==
                    GlobalEnumerations.MDFReturnCodes.Success)
                {
                    lsActions.ItemsSource = null;
                    CreateActionIndex();
                    lsActions.ItemsSource = _currectRule.MDFActions;

                    NotifyChanges();
                }
                else
                {
                    ShowEditRuleMemoryExceedDialog();
                }
            }
        }

        /// <summary>
        /// Inserts at the selected index, pushing the selected action down one place, or at 0 when
        /// nothing is selected, which puts the pasted action first. For example, if the selected
        /// index is 2, the action goes in at 2 and the old one moves to 3.
        /// </summary>
        private void cmnuInsertAbove_Click(object sender, RoutedEventArgs e)
        {
            if (
                _currectRule.InsertAction(lsActions.SelectedIndex != -1 ? lsActions.SelectedIndex : 0,
                                          DorriLia.ApplicationManager.GetManager()
                                                            .ClipBoard.MulticodeDataFormattingAction.Clone()) ==
                GlobalEnumerations.MDFReturnCodes.Success)
            {
                lsActions.ItemsSource = null;
                CreateActionIndex();
                lsActions.ItemsSource = _currectRule.MDFActions;

                NotifyChanges();
            }
            else
            {
                ShowEditRuleMemoryExceedDialog();
            }
        }

        /// <summary>
        /// Opens the editor on a Clone() of the selection; the result comes back through the edit
        /// handler, and NotifyChanges runs after the dialog closes whatever the user chose.
        /// </summary>
        private void cmnuEdit_Click(object sender, RoutedEventArgs e)
        {
            ShowActionsDialog((lsActions.SelectedItem as MDFAction).Clone());
            NotifyChanges();
        }

        /// <summary>
        /// On a double click, a selected action opens the editor on its Clone(); with no selection
        /// or an empty list, the add dialog opens instead.
        /// </summary>
        private void Grid_PreviewMouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount > 1)
            {
                if (lsActions.SelectedIndex >= 0 && lsActions.Items.Count > 0)
                {
                    var action = lsActions.SelectedItem as MDFAction;

                    if (action != null)
                    {
                        ShowActionsDialog(action.Clone());
                    }
                }
                else
                {
                    ShowActionsDialog(null);
                }
            }
        }

        #region Code types
        /// <summary>
        /// The dialog's ReturnDataObject is read as a list of code names. Here only MemoryExceeded
        /// is treated as a failure; otherwise a non-null list updates the summary text.
        /// </summary>
        private void btnEditLink_Click(object sender, RoutedEventArgs e)
        {
            var objConfigPopupDialog = new ConfigPopupDialog();
            objConfigPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.MDFCodeSelection,
                                                      _currectRule);
            objConfigPopupDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            objConfigPopupDialog.SetDialogTitle(tbkCodeSelectHeader.Text + " " + _currectRule.Name);
            objConfigPopupDialog.ShowDialog();

            if (objConfigPopupDialog.ReturnDataObject != null)
            {
                var tempBarcodeList = objConfigPopupDialog.ReturnDataObject as List<string>;
                if (_currectRule.SetSelectedBarcodes(tempBarcodeList) == GlobalEnumerations.MDFReturnCodes.MemoryExceeded)
                {
                    ShowEditRuleMemoryExceedDialog();
                }
                else
                {
                    if (tempBarcodeList != null)
                    {
                        SetCodeTypeDisplay(tempBarcodeList);
                        NotifyChanges();
                    }
                }

                objConfigPopupDialog = null;
            }

            // Runs after every dialog close, so a successful change notifies twice.
            NotifyChanges();
        }
        
        #endregion

        #region criteria

        /// <summary>
        /// The criteria dialog gets both the scanner and the rule. A returned object replaces
        /// _currectRule, but the DataContext and list source set by CreateBinder are left as they
        /// were.
        /// </summary>
        private void btnEditCriteriaLink_Click(object sender, RoutedEventArgs e)
        {
            var objConfigPopupDialog = new ConfigPopupDialog();

            objConfigPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.MDFCriteria,
                                                      DOMScannerObj, _currectRule);
            objConfigPopupDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            objConfigPopupDialog.ShowDialog();

            if (objConfigPopupDialog.ReturnDataObject != null)
            {
                _currectRule = objConfigPopupDialog.ReturnDataObject as MDFRule;
            }

            NotifyChanges();
        }
        #endregion

        #region memory warning

        /// <summary>
        /// Shows the scanner's MDFParameterCat.Memory as text in the message, so DOMScannerObj must
        /// have been set by LoadMDFRule.
        /// </summary>
        private void ShowEditRuleMemoryExceedDialog ()
        {
            var messageDialog = new MessageDialog();

            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MDFCardEditRuleMamoryExceed,
                                               DOMScannerObj.MDFParameterCat.Memory.ToString());
            messageDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Each edit of the rule name triggers NotifyChanges; during loading, the _isRuleLoaded
        /// guard keeps RuleModified from firing.
        /// </summary>
        private void TxtRuleName_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            NotifyChanges();
        }
    }
}
