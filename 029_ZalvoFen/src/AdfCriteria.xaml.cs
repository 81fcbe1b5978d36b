/*
 * Edits the criteria list of one rule. SetRule binds an AdfRuleViewModel and loads the stored
 * criteria for the current collection index. It then builds one AdfCriteriaListComponent row per
 * CriteriaListViewItem in spCriteriaList, plus a coloured text summary in txtCriteriaTextView. The
 * panel rows and CriteriaListViewItemSource are kept in the same order, so the delete and move
 * handlers edit both at one position and then ask the view model to recompute its lists. Each
 * group tab has a numeric group id and is disabled while a row of its group exists. Save, Cancel
 * and Delete report their outcome through NGMessageRoutedEvent.
 */
namespace ZalvoFen
{
    using DorriLia;
    using NGCompositeControls;
    using ZalvoFen.Properties;
    using MeltaLor;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    public partial class AdfCriteria : UserControl, IComponentConnector
    {
        /// <summary>
        /// Builds the XAML tree. SetRule must run before any handler here, since every handler
        /// reads CurrentRule.
        /// </summary>
        public AdfCriteria()
        {
            this.InitializeComponent();
            new NGCriteriaItemViewCommon().PopUpHelpDialog += new NGCriteriaItemViewCommon.AdfHelpDialogEventHandler(this.PopUpHelpDialog);
        }

        /// <summary>
        /// The rule is passed by ref but never reassigned here. The cast with as gives null for any
        /// other type, and the next line would then throw. Both event subscriptions are added on
        /// each call, so calling it twice for the same view model adds each handler twice.
        /// </summary>
        public void SetRule(ref object rule)
        {
            this.CurrentRule = rule as AdfRuleViewModel;
            this.CurrentRule.CriteriaListChanged += new EventHandler(this.CurrentRule_CriteriaListChanged);
            // Empties SelectedBarcodes before the criteria list is reloaded.
            this.CurrentRule.SelectedBarcodes.Clear();
            // Stored criteria are used only when the collection has a key at
            // CurrentCriteriaCollectionIndex and that entry holds at least one element. A missing
            // key and an empty entry both give an empty list view with Save disabled.
            if (this.CurrentRule.Rule.AdfCriteriaCollection.ContainsKey(this.CurrentRule.Rule.CurrentCriteriaCollectionIndex) && (this.CurrentRule.Rule.AdfCriteriaCollection[this.CurrentRule.Rule.CurrentCriteriaCollectionIndex].Count > 0))
            {
                this.CurrentRule.SetCriteriaListViewContent(this.CurrentRule.Rule.AdfCriteriaCollection[this.CurrentRule.Rule.CurrentCriteriaCollectionIndex]);
                this.CurrentRule.SaveCriteriaButtonEnabled = true;
            }
            else
            {
                this.CurrentRule.SetCriteriaListViewContent(new List<object>());
                this.CurrentRule.SaveCriteriaButtonEnabled = false;
            }
            // RestoreCriteriaList runs after the content is set, and the rows and summary are
            // built afterwards from CriteriaListViewItemSource, so both views show whatever it
            // leaves there.
            this.CurrentRule.RestoreCriteriaList();
            this.UpdateCriteriaListView();
            this.SetTextView();
            // DataContext is assigned only after the rows and summary are built.
            base.DataContext = this.CurrentRule;
            // This subscription is removed again by Save, Cancel, Delete and
            // UnregisterFromTabDisableEvent.
            this.CurrentRule.criteriaTabDisabled += new AdfRuleViewModel.CriteriaTabDisabledDelegate(this.CurrentRule_criteriaTabDisabled);
        }

        /// <summary>
        /// Rebuilds all rows from scratch. The panel is cleared, then one new component per item is
        /// created, wired to the row handlers and bound to its item, so panel children match
        /// CriteriaListViewItemSource by position.
        /// </summary>
        private void UpdateCriteriaListView()
        {
            this.spCriteriaList.Children.Clear();
            foreach (CriteriaListViewItem item in this.CurrentRule.CriteriaListViewItemSource)
            {
                AdfCriteriaListComponent element = new AdfCriteriaListComponent();
                element.UpdateCriteriaTextView += new EventHandler(this.CriteriaListViewComponent_UpdateCriteriaTextView);
                element.UpArrowClicked += new EventHandler(this.CriteriaListViewComponent_UpArrowClicked);
                element.DownArrowClicked += new EventHandler(this.CriteriaListViewComponent_DownArrowClicked);
                element.DeleteItemClicked += new EventHandler(this.CriteriaListViewComponent_DeleteItemClicked);
                // Disables the tab of each item's group. An empty list disables nothing, and tabs
                // disabled earlier are not re-enabled here.
                this.DisableCriteriaTab(item.CriteriaComponentGroupId);
                element.DataContext = item;
                element.SetCriteriaString(item.CriteriaListComponents);
                this.spCriteriaList.Children.Add(element);
            }
        }

        /// <summary>
        /// Raised by the view model when its criteria list changes; redraws both the rows and the
        /// summary.
        /// </summary>
        private void CurrentRule_CriteriaListChanged(object sender, EventArgs e)
        {
            this.UpdateCriteriaListView();
            this.SetTextView();
        }

        /// <summary>
        /// Renders the list as text. Each item shows an optional bold green boolean operator, then
        /// its components inside parentheses, joined by bold blue OrText. For components A, B and
        /// C, writtenCount reaches 1, 2 and 3, so OrText follows A and B and ")" follows C. An item
        /// with no components contributes only its operator.
        /// </summary>
        private void SetTextView()
        {
            this.txtCriteriaTextView.Inlines.Clear();
            foreach (CriteriaListViewItem item in this.CurrentRule.CriteriaListViewItemSource)
            {
                // The operator is shown only when its index lies within BooleanOperatorList and
                // the chosen entry does not contain SelectText. An index of -1 or one past the end
                // skips it.
                if (((item.SelectedBooleanOperatorIndex >= 0) && (item.BooleanOperatorList.Count > item.SelectedBooleanOperatorIndex)) && !item.BooleanOperatorList[item.SelectedBooleanOperatorIndex].Contains(ZalvoFenRes.SelectText))
                {
                    Run run = new Run("  " + item.BooleanOperatorList[item.SelectedBooleanOperatorIndex] + "  ");
                    run.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#6EBA3B"));
                    run.FontWeight = FontWeights.Bold;
                    this.txtCriteriaTextView.Inlines.Add(run);
                }
                int writtenCount = 0;
                foreach (string str in item.CriteriaListComponents)
                {
                    writtenCount++;
                    // The opening " (" is chosen by string equality with the first component, so
                    // any later component equal to the first also gets the opening parenthesis.
                    if (item.CriteriaListComponents.First<string>() == str)
                    {
                        this.txtCriteriaTextView.Inlines.Add(" (" + str);
                    }
                    else
                    {
                        this.txtCriteriaTextView.Inlines.Add(str);
                    }
                    // writtenCount counts the strings written so far. The last one closes the group with
                    // ")", and every other one is followed by the OrText separator.
                    if (item.CriteriaListComponents.Count != writtenCount)
                    {
                        Run orRun = new Run(" " + ZalvoFenRes.OrText);
                        orRun.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4076CE"));
                        orRun.FontWeight = FontWeights.Bold;
                        this.txtCriteriaTextView.Inlines.Add(orRun);
                    }
                    else
                    {
                        this.txtCriteriaTextView.Inlines.Add(")");
                    }
                }
            }
        }

        /// <summary>
        /// Removes the clicked row from the panel, and its item from CriteriaListViewItemSource at
        /// the same position. The group's tab is re-enabled only when no remaining item shares the
        /// group id. Any exception is caught and dropped, leaving the lists as far as the edit got.
        /// </summary>
        private void CriteriaListViewComponent_DeleteItemClicked(object sender, EventArgs e)
        {
            try
            {
                AdfCriteriaListComponent component = sender as AdfCriteriaListComponent;
                if (component != null)
                {
                    int hashCode = component.GetHashCode();
                    int rowIndex = 0;
                    foreach (FrameworkElement element in this.spCriteriaList.Children)
                    {
                        // Components are matched by reference-based hash code, so the loop index
                        // rowIndex is also the row's position in CriteriaListViewItemSource; the panel
                        // and the list must stay in the same order for RemoveAt(rowIndex) to drop the
                        // matching item.
                        if (hashCode.Equals((element as AdfCriteriaListComponent).GetHashCode()))
                        {
                            this.spCriteriaList.Children.Remove(element);
                            this.CurrentRule.CriteriaListViewItemSource.RemoveAt(rowIndex);
                            // Checked after RemoveAt, so only other items of the same group count
                            // toward keeping the tab disabled.
                            bool groupStillUsed = false;
                            foreach (CriteriaListViewItem item in this.CurrentRule.CriteriaListViewItemSource)
                            {
                                if (item.CriteriaComponentGroupId.Equals(((element as AdfCriteriaListComponent).DataContext as CriteriaListViewItem).CriteriaComponentGroupId))
                                {
                                    groupStillUsed = true;
                                    break;
                                }
                            }
                            if (groupStillUsed)
                            {
                                // Each break ends the scan right after the panel has been changed.
                                break;
                            }
                            this.EnableCriteriaTab(((element as AdfCriteriaListComponent).DataContext as CriteriaListViewItem).CriteriaComponentGroupId);
                            break;
                        }
                        rowIndex++;
                    }
                    // Runs after the scan even when no row matched, so the view model recomputes
                    // its component and current lists from the edited source.
                    this.CurrentRule.UpdateCriteriaListComponents();
                    this.CurrentRule.UpdateCurrentCriteriaList();
                }
                // The summary is redrawn even when the sender is not a row component.
                this.SetTextView();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps a group id string to its tab: 200 length, 300 host mode, 400 match string, 500
        /// character set, 600 trigger mode, 700 rule set, and any other number the barcode-type
        /// tab. For rules of major version 2 or more, the length, rule set and match string tabs
        /// are left enabled. A null id converts to 0 and reaches the default case. A non-numeric
        /// id, or an unparseable rule version, throws and is ignored by the catch.
        /// </summary>
        private void DisableCriteriaTab(string Id)
        {
            try
            {
                switch (Convert.ToInt32(Id))
                {
                    case 200:
                        if (!this.IsAdf2())
                        {
                            this.ucAdfCriteriaGroupBarcodeLength.DisableTab();
                        }
                        break;

                    case 600:
                        this.ucAdfCriteriaGroupTriggerMode.DisableTab();
                        break;

                    case 500:
                        this.ucAdfCriteriaGroupCharacterSet.DisableTab();
                        break;

                    case 300:
                        this.ucAdfCriteriaGroupHostMode.DisableTab();
                        break;

                    case 700:
                        if (!this.IsAdf2())
                        {
                            this.ucAdfCriteriaGroupRuleSet.DisableTab();
                        }
                        break;

                    case 400:
                        if (!this.IsAdf2())
                        {
                            this.ucAdfCriteriaGroupMatchString.DisableTab();
                        }
                        break;

                    default:
                        this.ucAdf2CriteriaGroupBarcodeType.DisableTab();
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses the same id mapping as DisableCriteriaTab but has no version check, so the matched
        /// tab is enabled for every rule version. A non-numeric id is ignored by the catch.
        /// </summary>
        private void EnableCriteriaTab(string Id)
        {
            try
            {
                switch (Convert.ToInt32(Id))
                {
                    case 200:
                        this.ucAdfCriteriaGroupBarcodeLength.EnableTab();
                        break;

                    case 600:
                        this.ucAdfCriteriaGroupTriggerMode.EnableTab();
                        break;

                    case 500:
                        this.ucAdfCriteriaGroupCharacterSet.EnableTab();
                        break;

                    case 300:
                        this.ucAdfCriteriaGroupHostMode.EnableTab();
                        break;

                    case 700:
                        this.ucAdfCriteriaGroupRuleSet.EnableTab();
                        break;

                    case 400:
                        this.ucAdfCriteriaGroupMatchString.EnableTab();
                        break;

                    default:
                        this.ucAdf2CriteriaGroupBarcodeType.EnableTab();
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the clicked row one place down in both the panel and CriteriaListViewItemSource.
        /// For rows A, B, C, clicking A at rowIndex 0 removes it, giving B, C, and inserting at 1
        /// gives B, A, C.
        /// </summary>
        private void CriteriaListViewComponent_DownArrowClicked(object sender, EventArgs e)
        {
            AdfCriteriaListComponent component = sender as AdfCriteriaListComponent;
            if (component != null)
            {
                int hashCode = component.GetHashCode();
                int rowIndex = 0;
                foreach (FrameworkElement element in this.spCriteriaList.Children)
                {
                    if (hashCode.Equals((element as AdfCriteriaListComponent).GetHashCode()))
                    {
                        AdfCriteriaListComponent item = element as AdfCriteriaListComponent;
                        // Down moves the row to index rowIndex + 1. For the last row that index is
                        // past the end, and Insert throws. Nothing here catches it, so the caller
                        // must only raise DownArrowClicked when a row exists below.
                        int index = rowIndex + 1;
                        this.spCriteriaList.Children.Remove(element);
                        // Insert after Remove: once the row is removed, index rowIndex + 1 is the slot
                        // after the former next row, so the two rows swap.
                        this.spCriteriaList.Children.Insert(index, item);
                        this.CurrentRule.CriteriaListViewItemSource.RemoveAt(rowIndex);
                        // The same CriteriaListViewItem is reinserted, so the moved row keeps its
                        // existing DataContext.
                        this.CurrentRule.CriteriaListViewItemSource.Insert(index, item.DataContext as CriteriaListViewItem);
                        break;
                    }
                    rowIndex++;
                }
                this.CurrentRule.UpdateCriteriaListComponents();
                this.CurrentRule.UpdateCurrentCriteriaList();
            }
            this.SetTextView();
        }

        /// <summary>
        /// Moves the clicked row one place up. Unlike the down handler, it edits the source list
        /// before the panel. For rows A, B, C, clicking C at rowIndex 2 removes it, giving A, B,
        /// and inserting at 1 gives A, C, B.
        /// </summary>
        private void CriteriaListViewComponent_UpArrowClicked(object sender, EventArgs e)
        {
            AdfCriteriaListComponent component = sender as AdfCriteriaListComponent;
            if (component != null)
            {
                int hashCode = component.GetHashCode();
                int rowIndex = 0;
                foreach (FrameworkElement element in this.spCriteriaList.Children)
                {
                    if (hashCode.Equals((element as AdfCriteriaListComponent).GetHashCode()))
                    {
                        AdfCriteriaListComponent item = element as AdfCriteriaListComponent;
                        // Up moves the row to index rowIndex - 1. For the first row this is -1 and
                        // Insert throws, so UpArrowClicked must only be raised for rows after the
                        // first.
                        int index = rowIndex - 1;
                        this.CurrentRule.CriteriaListViewItemSource.RemoveAt(rowIndex);
                        this.CurrentRule.CriteriaListViewItemSource.Insert(index, item.DataContext as CriteriaListViewItem);
                        this.spCriteriaList.Children.Remove(element);
                        this.spCriteriaList.Children.Insert(index, item);
                        // The item now at index is the one just reinserted, so the row is rebound
                        // to the same item it held.
                        item.DataContext = this.CurrentRule.CriteriaListViewItemSource[index];
                        break;
                    }
                    rowIndex++;
                }
                this.CurrentRule.UpdateCriteriaListComponents();
                this.CurrentRule.UpdateCurrentCriteriaList();
            }
            this.SetTextView();
        }

        /// <summary>
        /// Raised by a row when its content changes; refreshes the view model's current list before
        /// redrawing the summary.
        /// </summary>
        private void CriteriaListViewComponent_UpdateCriteriaTextView(object sender, EventArgs e)
        {
            this.CurrentRule.UpdateCurrentCriteriaList();
            this.SetTextView();
        }

        /// <summary>
        /// Shows CriteriaListViewBlock while a tab edit is in progress; the finish handler
        /// collapses it again.
        /// </summary>
        private void CriterieListViewComponent_CriteiraEditOccured(object sender, EventArgs e)
        {
            this.CriteriaListViewBlock.Visibility = Visibility.Visible;
        }

        private void CriterieListViewComponent_CriteiraEditFinished(object sender, EventArgs e)
        {
            this.CriteriaListViewBlock.Visibility = Visibility.Collapsed;
            // Hands the rule to the application manager after each finished edit.
            ApplicationManager.GetManager().UpdateMemoryComponents(this.CurrentRule);
        }

        /// <summary>
        /// For a default library rule viewed in the library, nothing is deleted. The tab-disabled
        /// handler is unhooked, CriteriaListEdited is raised and a DeleteLibraryRule dialog with
        /// the rule's name is shown. Otherwise a confirmation dialog decides: only Yes, with a
        /// Button sender, removes the list. Any other answer leaves the handler subscribed.
        /// </summary>
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            if (this.CurrentRule.Rule.IsDefaultLibraryRule && this.CurrentRule.Rule.IsRuleViewedInLib)
            {
                this.CurrentRule.criteriaTabDisabled -= new AdfRuleViewModel.CriteriaTabDisabledDelegate(this.CurrentRule_criteriaTabDisabled);
                // The routed event is raised before the modal dialog opens, so ancestors react
                // first.
                this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CriteriaListEdited);
                MessageDialog dialog = new MessageDialog();
                dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DeleteLibraryRule, this.CurrentRule.Rule.Name);
                // When the main window object is not a Window, the dialog opens without an owner.
                if ((ApplicationManager.GetManager().MainWindowObject != null) && (ApplicationManager.GetManager().MainWindowObject is Window))
                {
                    dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                }
                dialog.ShowDialog();
            }
            else
            {
                MessageDialog confirmDialog = new MessageDialog();
                confirmDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DeleteCriteriaList, null);
                if ((ApplicationManager.GetManager().MainWindowObject != null) && (ApplicationManager.GetManager().MainWindowObject is Window))
                {
                    confirmDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                }
                confirmDialog.ShowDialog();
                if ((confirmDialog.ActionType == GlobalEnumerations.MessageActionType.YesOption) && (sender is Button))
                {
                    this.CurrentRule.criteriaTabDisabled -= new AdfRuleViewModel.CriteriaTabDisabledDelegate(this.CurrentRule_criteriaTabDisabled);
                    this.CurrentRule.RemoveCriteriaListClicked();
                    this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CriteriaListEdited);
                }
            }
        }

        /// <summary>
        /// Takes the same library-rule branch as Delete_Click. Otherwise it raises SaveCriteria
        /// instead of CriteriaListEdited, so saving is left to the handler of the routed event.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            if (this.CurrentRule.Rule.IsDefaultLibraryRule && this.CurrentRule.Rule.IsRuleViewedInLib)
            {
                this.CurrentRule.criteriaTabDisabled -= new AdfRuleViewModel.CriteriaTabDisabledDelegate(this.CurrentRule_criteriaTabDisabled);
                this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CriteriaListEdited);
                MessageDialog dialog = new MessageDialog();
                dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DeleteLibraryRule, this.CurrentRule.Rule.Name);
                if ((ApplicationManager.GetManager().MainWindowObject != null) && (ApplicationManager.GetManager().MainWindowObject is Window))
                {
                    dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                }
                dialog.ShowDialog();
            }
            else
            {
                this.CurrentRule.criteriaTabDisabled -= new AdfRuleViewModel.CriteriaTabDisabledDelegate(this.CurrentRule_criteriaTabDisabled);
                this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.SaveCriteria);
            }
        }

        /// <summary>
        /// Unhooks the tab-disabled handler and reports CriteriaListEdited with no change made
        /// here.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.CurrentRule.criteriaTabDisabled -= new AdfRuleViewModel.CriteriaTabDisabledDelegate(this.CurrentRule_criteriaTabDisabled);
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CriteriaListEdited);
        }

        /// <summary>
        /// Raises NGMessageRoutedEvent from this control with the given action; Save, Cancel and
        /// Delete all report through this method.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs
            {
                Action = action,
                RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent
            };
            base.RaiseEvent(args);
        }

        /// <summary>
        /// Set by SetRule and read by every handler in this control.
        /// </summary>
        public AdfRuleViewModel CurrentRule { get; set; }

        /// <summary>
        /// Opens a modal help dialog for the rule carried in the event args, titled with its
        /// criteria group's help heading. The owner is assigned with as, so it is null when the
        /// main object is not a Window.
        /// </summary>
        public void PopUpHelpDialog(object source, AdfHelpDialogEventArgs e)
        {
            ConfigPopupDialog dialog = new ConfigPopupDialog();
            dialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.LoadHelpDialog, e.adfRule);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.SetDialogTitle(e.adfRule.CriteriaGroup.HelpDialogHeading);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Handler for the rule set view's change event; stores the flag on the rule.
        /// </summary>
        private void AdfRulesetCustomNameChanged(bool value)
        {
            this.CurrentRule.Rule.IsRuleSetProgrammed = value;
        }

        /// <summary>
        /// Builds a new ADFCriteriaViewModel for the newly selected tab, using the same group ids
        /// as DisableCriteriaTab and 0 for barcode type. Version.Parse throws on a null or
        /// malformed version string, and this handler does not catch it.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool isAdf2Rule = false;
            Version version = Version.Parse(CurrentRule.Rule.GlobalData.Version);
            // isAdf2Rule is true for major version 2 and above, for example "2.0". It is passed to every
            // criteria view model and controls the word-format setting below.
            if (version != null && version.Major >= 2)
                isAdf2Rule = true;
            // SelectionChanged also bubbles up from selectors nested inside the tabs, so only
            // events whose Source is a TabControl are handled.
            if (e.Source is TabControl)
            {
                switch (this.criteriaGroupTabControl.SelectedIndex)
                {
                    case 0:
                        this.ucAdf2CriteriaGroupBarcodeType.DataContext =  this.CurrentRule;
                        // This tab gets the rule view model itself as DataContext, and the
                        // criteria view model is passed through SetAdfCriteriaViewMode.
                        this.ucAdf2CriteriaGroupBarcodeType.SetAdfCriteriaViewMode(new ADFCriteriaViewModel(this.CurrentRule,0,true, isAdf2Rule, Visibility.Visible));
                        break;

                    case 1:
                        this.ucAdfCriteriaGroupBarcodeLength.DataContext = new ADFCriteriaViewModel(this.CurrentRule, 200, true, isAdf2Rule, Visibility.Visible);
                        // Word format is set only for version 2 or later rules whose
                        // RulelengthConfiguration is exactly "FB01"; every other case sets false.
                        this.ucAdfCriteriaGroupBarcodeLength.IsWordFormatRule = isAdf2Rule ? (this.CurrentRule.Rule.RulelengthConfiguration == "FB01" ? true : false ): false;
                        break;

                    case 2:
                        this.ucAdfCriteriaGroupHostMode.DataContext = new ADFCriteriaViewModel(this.CurrentRule, 300, true, isAdf2Rule, Visibility.Visible);
                        break;

                    case 3:
                        this.ucAdfCriteriaGroupMatchString.DataContext = new ADFCriteriaViewModel(this.CurrentRule, 400, false, isAdf2Rule, Visibility.Visible);
                        this.ucAdfCriteriaGroupMatchString.SetTriggerBarcodeLinkStatus();
                        this.ucAdfCriteriaGroupMatchString.IsWordFormatRule = isAdf2Rule ? (this.CurrentRule.Rule.RulelengthConfiguration == "FB01" ? true : false) : false;
                       break;

                    case 4:
                        this.ucAdfCriteriaGroupTriggerMode.DataContext = new ADFCriteriaViewModel(this.CurrentRule, 600, true, isAdf2Rule, Visibility.Visible);
                        break;

                    case 5:
                        this.ucAdfCriteriaGroupCharacterSet.DataContext = new ADFCriteriaViewModel(this.CurrentRule, 500, false, isAdf2Rule, Visibility.Visible);
                        break;

                    case 6:
                        this.ucAdfCriteriaGroupRuleSet.DataContext = new ADFCriteriaViewModel(this.CurrentRule, 700, true, isAdf2Rule, Visibility.Visible);
                        break;
                }
                // Hooks the edit-start and edit-finish handlers on each handled tab change, then
                // collapses the overlay until an edit starts.
                this.CurrentRule.criteriaEditOccured += new AdfRuleViewModel.CriteriaTabsEditOccured(this.CriterieListViewComponent_CriteiraEditOccured);
                this.CurrentRule.criteriaEditFinished += new AdfRuleViewModel.CriteriaTabsEditFinished(this.CriterieListViewComponent_CriteiraEditFinished);
                this.CriteriaListViewBlock.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Returns true when the rule's GlobalData.Version has major 2 or higher: "2.1" gives true
        /// and "1.9" gives false. An unparseable version throws, and the catch in
        /// DisableCriteriaTab absorbs it.
        /// </summary>
        private bool IsAdf2()
        {
            bool isAdf2 = false;
            Version version = Version.Parse(this.CurrentRule.Rule.GlobalData.Version);
            if ((version != null) && (version.Major >= 2))
            {
                isAdf2 = true;
            }
            return isAdf2;
        }

        /// <summary>
        /// Lets an owner detach the tab-disabled handler from a given view model; a null argument
        /// does nothing. The parameter hides the CurrentRule property inside this method.
        /// </summary>
        public void UnregisterFromTabDisableEvent(AdfRuleViewModel CurrentRule)
        {
            if (CurrentRule != null)
            {
                CurrentRule.criteriaTabDisabled -= new AdfRuleViewModel.CriteriaTabDisabledDelegate(this.CurrentRule_criteriaTabDisabled);
            }
        }

        /// <summary>
        /// Shows the CompleteDlistMessages dialog, owned by the main window when it is a Window,
        /// each time the view model raises criteriaTabDisabled.
        /// </summary>
        private void CurrentRule_criteriaTabDisabled()
        {
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CompleteDlistMessages, null);
            if ((ApplicationManager.GetManager().MainWindowObject != null) && (ApplicationManager.GetManager().MainWindowObject is Window))
            {
                dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            }
            dialog.ShowDialog();
        }

        /// <summary>
        /// Passes the string raised by the match-string view to a trigger-barcode information
        /// dialog.
        /// </summary>
        private void UcAdfCriteriaGroupMatchString_TriggerBarcodeClicked(string args)
        {
            ConfigPopupDialog dialog = new ConfigPopupDialog();
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.LoadTriggerBarcodeAssociatedInformation, args);
            dialog.ShowDialog();
        }

        private void UcAdf2CriteriaGroupBarcodeType_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Wires each group view's help request to PopUpHelpDialog, the match-string view's
        /// trigger-barcode click to its dialog, and the rule set view's change to
        /// AdfRulesetCustomNameChanged.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.ucAdf2CriteriaGroupBarcodeType.PopUpHelpDialog += new NGAdfCriteriaItemBarcodeType.AdfHelpDialogEventHandler(this.PopUpHelpDialog);
            this.ucAdfCriteriaGroupMatchString.PopUpHelpDialog += new NGAdfStringMatchView.AdfHelpDialogEventHandler(this.PopUpHelpDialog);
            this.ucAdfCriteriaGroupBarcodeLength.PopUpHelpDialog += new NGCriteriaItemViewCommon.AdfHelpDialogEventHandler(this.PopUpHelpDialog);
            this.ucAdfCriteriaGroupHostMode.PopUpHelpDialog += new NGCriteriaItemViewCommon.AdfHelpDialogEventHandler(this.PopUpHelpDialog);
            this.ucAdfCriteriaGroupMatchString.TriggerBarcodeClicked += new NGAdfStringMatchView.TriggerBarcodeClickedHandler(this.UcAdfCriteriaGroupMatchString_TriggerBarcodeClicked);
            this.ucAdfCriteriaGroupTriggerMode.PopUpHelpDialog += new NGCriteriaItemViewCommon.AdfHelpDialogEventHandler(this.PopUpHelpDialog);
            this.ucAdfCriteriaGroupCharacterSet.PopUpHelpDialog += new NGCriteriaItemViewCommon.AdfHelpDialogEventHandler(this.PopUpHelpDialog);
            this.ucAdfCriteriaGroupRuleSet.PopUpHelpDialog += new NGCriteriaItemViewCommon.AdfHelpDialogEventHandler(this.PopUpHelpDialog);
            this.ucAdfCriteriaGroupRuleSet.adfRuleSetChanged += new NGCriteriaItemViewCommon.AdfRuleSetChangedDelegate(this.AdfRulesetCustomNameChanged);
        }
    }
}
