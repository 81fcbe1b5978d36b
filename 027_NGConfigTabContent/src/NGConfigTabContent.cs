/*
 * Hosts the code behind for a print-options panel, a popup that lists ADF library rules, and two
 * value converters used to display those rules. The popup loads the rule library from
 * ApplicationManager and keeps only rules whose version is not above the version it was opened
 * with. It binds that filtered collection to the layout root, and the selection handlers toggle
 * the rule card, the multi-select panel, the notes and the Select/Delete buttons. Delete confirms
 * with the user, removes the rules by name from a fresh copy of the library and saves it. Select
 * and Cancel end the popup by raising ZalvoFenRoutedEvent to a parent element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Automation;
using System.Security.Permissions;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using ZalvoFen;
using DorriLia;
using MeltaLor;
using System.Globalization;

namespace NGConfigTabContent
{
    public partial class ConfigPrintOptionsContent : UserControl
    {
        /// <summary>
        /// Only loads the XAML-defined layout; the print-options panel has no further behavior
        /// here.
        /// </summary>
        public ConfigPrintOptionsContent()
        {
            InitializeComponent();
        }
    } // End of class ConfigPrintOptionsContent

    public partial class DataFormattingLibraryPopup : UserControl
    {        
        /// <summary>
        /// Version string given to the constructor; it is parsed as an invariant-culture double to
        /// filter rules, so a value such as "2.1" is required.
        /// </summary>
        string ADFVersion;
        /// <summary>
        /// Set while handling a selection change when any selected rule is a default library rule,
        /// and cleared at the end of that handler; it decides whether Delete is enabled.
        /// </summary>
        bool isDefaulRule = false;
        /// <summary>
        /// Filtered rules shown in the list. It is the layout root's DataContext, so removing an
        /// item here updates the displayed list.
        /// </summary>
        ObservableCollection<AdfRuleViewModel> adfRuleLibraryData = new ObservableCollection<AdfRuleViewModel>();

        public DataFormattingLibraryPopup(string version)
        {
            this.ADFVersion = version;
            // InitializeComponent must run before CreateBinder, because CreateBinder and
            // DisableControls use the named elements it creates.
            InitializeComponent();
            GenerateEventHandlers();
            CreateBinder(ADFVersion);
        }
                     
        /// <summary>
        /// Fills adfRuleLibraryData from the full library and binds it. If no rule qualifies, it
        /// switches the popup to its "no rules" state.
        /// </summary>
        private void CreateBinder(string version)
        {
            Dictionary<int, AdfRuleViewModel> ruleLibrary = new Dictionary<int, AdfRuleViewModel>();
            ApplicationManager.GetManager().GetADFLibrary(out ruleLibrary);

            foreach (AdfRuleViewModel rule in ruleLibrary.Values)
            {
                // Runs for every library rule, including rules the version check below then skips.
                ApplicationManager.GetManager().UpdateMemoryComponents(rule);

                double ruleVersion = Convert.ToDouble(rule.Rule.Version, System.Globalization.CultureInfo.InvariantCulture);
                // Compares the versions as numbers, not as strings. If the popup version is "2.1",
                // a rule at "2.0" or "2.1" is listed and a rule at "2.2" is not. "2.10" parses as
                // 2.1.
                if (Convert.ToDouble(version, System.Globalization.CultureInfo.InvariantCulture) >= ruleVersion)
                {
                    adfRuleLibraryData.Add(rule);
                }
            }

            LayoutRoot.DataContext = this.adfRuleLibraryData;

            if (adfRuleLibraryData.Count == 0)
            {
                // With an empty list there is nothing to select, so the list, card, headers and
                // notes are collapsed and only the message text remains.
                DisableControls();
            }
        }

        private void DisableControls()
        {
            // Collapsed rather than Hidden, so these elements also give up their layout space.
            this.ucConfigModifyDataCard.Visibility = Visibility.Collapsed;
            this.spMultipleRulesSelected.Visibility = Visibility.Collapsed;
            this.rcDownArrowBackground.Visibility = Visibility.Collapsed;
            this.bdRuleListBorder.Visibility = Visibility.Collapsed;
            this.spColumnHeaders.Visibility = Visibility.Collapsed;
            this.txtNotes.Visibility = Visibility.Collapsed;
            this.txtNotesHeading.Visibility = Visibility.Collapsed;
            // The message is set only here; in every other state the text block keeps whatever the
            // XAML gives it.
            this.tbNoRulesAvailableMessage.Text = ZalvoFen.Properties.ZalvoFenRes.NoRulesAvailableInLibrary;
        }

        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(DataFormattinLibrary_Loaded);
        }

        /// <summary>
        /// Event handler performs actions when the content page is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataFormattinLibrary_Loaded(object sender, RoutedEventArgs e)
        {
            // The embedded modify-data card is used as a read-only preview. Its header is hidden,
            // its actions list is given a minimum height of 150, and the card is disabled so rules
            // cannot be edited from here.
            this.ucConfigModifyDataCard.HideHeader();
            this.ucConfigModifyDataCard.SelectedActionsList.MinHeight = 150; // Fix # SCD1-2358           
            this.ucConfigModifyDataCard.IsEnabled = false;
        }

        /// <summary>
        /// Maps an IO return code to the matching message dialog, owned by the main window and
        /// shown modally. Codes with no case here return at once and show nothing.
        /// </summary>
        private void ShowFileIOError(GlobalEnumerations.IOReturnCodes ErrorCode, MeltaLor.GlobalEnumerations.IOCategory Category)
        {
            MessageDialog dialog = new MessageDialog();

            switch (ErrorCode)
            {
                case MeltaLor.GlobalEnumerations.IOReturnCodes.FILE_IS_LOCKED:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.COULD_NOT_SAVE_FILE_LOCKED, Category);
                    break;
                case MeltaLor.GlobalEnumerations.IOReturnCodes.FILE_DOES_NOT_EXIST:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.COULD_NOT_LOAD_FILE_DOES_NOT_EXIST, Category);
                    break;
                case MeltaLor.GlobalEnumerations.IOReturnCodes.FILE_IS_CORRUPT:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.COULD_NOT_LOAD_FILE_IS_CORRUPT, Category);
                    break;
                case MeltaLor.GlobalEnumerations.IOReturnCodes.FILE_SHARING_VIOLATION:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.COULD_NOT_LOAD_FILE_SHARING_VIOLATION, Category);
                    break;
                case MeltaLor.GlobalEnumerations.IOReturnCodes.READ_NOT_PERMITTED:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.COULD_NOT_LOAD_FILE_READ_NOT_PERMITTED, Category);
                    break;
                default:
                    dialog = null;
                    return;
            }

            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();

            dialog = null;
        }

        /// <summary>
        /// Updates the UI for a single selection or for none. A selected index of -1 disables both
        /// buttons and hides the card and the multi-select panel. Otherwise Select is enabled,
        /// Delete follows isDefaulRule, the card is shown and the notes come from the selected
        /// rule.
        /// </summary>
        private void ShowRuleCard()
        {
            if (lsRules.SelectedIndex >= 0)
            {
                this.btnSelect.IsEnabled = true;

                if (!isDefaulRule)
                {
                    this.btnDelete.IsEnabled = true;
                }
                else
                {
                    this.btnDelete.IsEnabled = false;
                }

                this.ucConfigModifyDataCard.Visibility = Visibility.Visible;
                this.spMultipleRulesSelected.Visibility = Visibility.Hidden;
                // Assumes the selected item is an AdfRuleViewModel, which holds because the list
                // is bound to adfRuleLibraryData.
                this.txtNotes.Text = (lsRules.SelectedItem as AdfRuleViewModel).Rule.Notes;
            }
            else
            {
                this.btnSelect.IsEnabled = false;
                this.btnDelete.IsEnabled = false;
                this.ucConfigModifyDataCard.Visibility = Visibility.Hidden;
                this.spMultipleRulesSelected.Visibility = Visibility.Hidden;
                this.txtNotes.Text = null;
            }
        }

        /// <summary>
        /// Show the rule card content when a rule is selected from the list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lsRules_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Events raised before the control is loaded are ignored. This keeps the handlers from
            // changing the UI while the list is first being populated.
            if (this.IsLoaded)
            {
                ShowRuleCard();
            }
        }

        /// <summary>
        /// Handles the three selection states. With several rules, the card is replaced by the
        /// multi-select panel. With one, the card is shown and the rule is loaded into it. With
        /// none, everything is cleared through ShowRuleCard.
        /// </summary>
        private void lsRules_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded)
            {
                if (lsRules.SelectedItems.Count > 0)
                {
                    // A single default rule among the selection is enough to block Delete for the
                    // whole selection, because the flag is only ever set to true inside this loop.
                    foreach (Object obj in lsRules.SelectedItems)
                    {
                        if (((AdfRuleViewModel)obj).Rule.IsDefaultLibraryRule)
                        {
                            isDefaulRule = true;
                        }
                    }

                    if (lsRules.SelectedItems.Count > 1)
                    {
                        this.ucConfigModifyDataCard.Visibility = Visibility.Hidden;
                        this.spMultipleRulesSelected.Visibility = Visibility.Visible;
                        this.txtNotes.Text = null;
                        this.btnSelect.IsEnabled = true;                       

                        if (!isDefaulRule)
                        {
                            this.btnDelete.IsEnabled = true;
                        }
                        else
                        {
                            this.btnDelete.IsEnabled = false;
                        }
                    }
                    else
                    {
                        // ShowRuleCard reads isDefaulRule here, before the flag is reset below.
                        // That reset is why the flag does not carry over to the next selection
                        // change.
                        ShowRuleCard();

                        if (lsRules.SelectedIndex >= 0)
                        {
                            // Loads the single selected rule into the read-only card so its
                            // criteria and actions are shown.
                            ucConfigModifyDataCard.LoadADFRule(lsRules.SelectedItem as AdfRuleViewModel, 0, null);
                        }
                    }
                    isDefaulRule = false;
                }
                else
                {
                    ShowRuleCard();
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel carries no payload; the parent element only learns that the library dialog
            // was dismissed.
            RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.DataFormattingRuleLibrary, GlobalEnumerations.ConfigDialogAction.Cancel, null));
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            // Collects every selected rule in selection order and returns them with the Ok action.
            // The parent decides what to do with them.
            List<AdfRuleViewModel> rulesToMove = new List<AdfRuleViewModel>();

            foreach (Object obj in lsRules.SelectedItems)
            {
                rulesToMove.Add(obj as AdfRuleViewModel);
            }

            RaiseNGDialogRoutedEvent(new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.DataFormattingRuleLibrary, GlobalEnumerations.ConfigDialogAction.Ok, rulesToMove));
        }

        /// <summary>
        /// Create a routed event to raise to config content, from the data formatting library dialog
        /// </summary>
        private void RaiseNGDialogRoutedEvent(ZalvoFenRoutedEventSource EventSource)
        {
            // Create a routed event to raise to Config Tab Content
            ZalvoFenRoutedEventArgs NGUIAffirmationsEvent = new ZalvoFenRoutedEventArgs();
            // The receiving element reads the dialog type, action and rule list from
            // NGDialogReturnObject.
            NGUIAffirmationsEvent.NGDialogReturnObject = EventSource;
            NGUIAffirmationsEvent.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;

            // Raised from this control, so elements up the tree that listen for
            // ZalvoFenRoutedEvent can close the popup and act on the result.
            this.RaiseEvent(NGUIAffirmationsEvent);
        }

        /// <summary>
        /// Writes the given list back as the whole library. Only the listed failure codes lead to a
        /// call to ShowFileIOError; any other result is not reported.
        /// </summary>
        private void SaveLibrary(ObservableCollection<AdfRuleViewModel> ruleLibrary)
        {
            //save to library
            GlobalEnumerations.IOReturnCodes ioResult = ApplicationManager.GetManager().SaveADFLibrary(ruleLibrary);

            //inform user if save library fail.
            if (ioResult == GlobalEnumerations.IOReturnCodes.DRIVE_NOT_READY ||
                ioResult == GlobalEnumerations.IOReturnCodes.FILE_IS_CORRUPT ||
                ioResult == GlobalEnumerations.IOReturnCodes.FILE_SHARING_VIOLATION ||
                ioResult == GlobalEnumerations.IOReturnCodes.FILE_IS_LOCKED ||
                ioResult == GlobalEnumerations.IOReturnCodes.FILE_DOES_NOT_EXIST)
                ShowFileIOError(ioResult, GlobalEnumerations.IOCategory.Library);
        }

        /// <summary>
        /// Deletes the selected rules after a Yes in the confirmation dialog. Any exception in the
        /// process is caught and dropped, leaving the popup as it was at that point.
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The selection is copied first, so the loop below works on a fixed snapshot while
                // items are removed from the bound collection that drives the selection.
                ArrayList selected = new ArrayList(lsRules.SelectedItems);

                MessageDialog promptWindow = new MessageDialog();
                promptWindow.SetMessageDialogType(GlobalEnumerations.MessageDialogType.REMOVE_FROM_ADF_LIBRARY_CONFIRMATION, null);
                promptWindow.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                promptWindow.ShowDialog();

                if (promptWindow.ActionType == GlobalEnumerations.MessageActionType.Yes)
                {
                    //get library
                    Dictionary<int, AdfRuleViewModel> ruleLibrary = new Dictionary<int, AdfRuleViewModel>();
                    // The library is loaded again rather than taken from adfRuleLibraryData. The
                    // saved library therefore still holds the rules that the version filter hid
                    // from this list.
                    ApplicationManager.GetManager().GetADFLibrary(out ruleLibrary);

                    List<int> ruleKeysToRemove = new List<int>();
                    ObservableCollection<AdfRuleViewModel> newListToSave = new ObservableCollection<AdfRuleViewModel>();

                    //remove rule from list
                    foreach (Object obj in selected)
                    {
                        adfRuleLibraryData.Remove(obj as AdfRuleViewModel);

                        if (ruleLibrary.Count != 0)
                        {
                            //update library
                            foreach (KeyValuePair<int, AdfRuleViewModel> keyPair in ruleLibrary)
                            {
                                // Matches by rule name, not by object. If two library entries
                                // share a name, both are removed even when only one was shown or
                                // selected.
                                if (keyPair.Value.Rule.Name.Equals((obj as AdfRuleViewModel).Rule.Name))
                                {
                                    // Several selected rules can match the same key, so duplicates
                                    // are skipped. That way each key is removed once.
                                    if (!ruleKeysToRemove.Contains(keyPair.Key))
                                    {
                                        ruleKeysToRemove.Add(keyPair.Key);
                                    }
                                }
                            }
                            // Clears the selection once matching has run, which sends the card and
                            // buttons through the empty-selection path.
                            lsRules.SelectedIndex = -1;
                        }
                    }

                    //remove all rules from dictionary
                    if (ruleKeysToRemove.Count != 0)
                    {
                        // Keys are removed after the enumeration above has finished, because
                        // removing from a Dictionary while iterating over it would throw.
                        foreach (int key in ruleKeysToRemove)
                        {
                            if (ruleLibrary.ContainsKey(key))
                            {
                                ruleLibrary.Remove(key);
                            }
                        }
                    }

                    //convert rule dictionary to list
                    foreach (KeyValuePair<int, AdfRuleViewModel> keyPair in ruleLibrary)
                    {
                        // The dictionary's values become the list that replaces the saved library.
                        // The save runs even if no key matched.
                        newListToSave.Add(keyPair.Value);
                    }

                    //save library
                    SaveLibrary(newListToSave);

                    // Deleting the last listed rule switches the popup to the same "no rules"
                    // state used when it opens empty.
                    if (adfRuleLibraryData.Count == 0)
                    {
                        DisableControls();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the arrow over the records below it. Hides it once the list is scrolled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LsRules_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            //If there is more than one record to scroll, allow the arrow to show, if the record is not visible.
            if (Utilities.FindChild<ScrollViewer>(lsRules).ScrollableHeight > 0)
            {
                //only show the down arrow while the list is at the top.
                if (e.VerticalOffset == 0)
                {
                    // The arrow shows only when the list can scroll and is at its very top. For
                    // example, a scrollable height of 40 with an offset of 0 shows it, and any
                    // offset above 0 hides it.
                    rcDownArrowBackground.Visibility = Visibility.Visible;
                }
                else
                {
                    rcDownArrowBackground.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // With a scrollable height of zero all rows already fit, so there is nothing below
                // to point at.
                rcDownArrowBackground.Visibility = Visibility.Hidden;
            }

        }
    } // End of class DataFormattingLibraryPopup

    /// <summary>
    /// Builds the memory summary text for an AdfRuleViewModel. Conversion is one-way; ConvertBack
    /// always returns null.
    /// </summary>
    public class MemoryConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // The value is cast with "as" and then dereferenced, so the converter expects an
                // AdfRuleViewModel whenever the value is not null.
                IAdfRule v = (value as AdfRuleViewModel).Rule;

                if (v == null)
                {
                    return null;
                }

                string ruleNameField = "\n" + Properties.NGConfigTabContentRes.RuleName2 + v.Name;
                // The full name is appended on its own line only for names of 35 or more
                // characters. For a 20-character name this field stays empty.
                if (v.Name.Length < 35)
                {
                    ruleNameField = "";
                }

                // Three lines, each a label resource followed by a byte count: criteria, actions
                // and their sum. With criteria 120 and actions 80, the numbers shown are 120b, 80b
                // and 200b.
                return (Properties.NGConfigTabContentRes.Criteria1 + v.CriteriaMemoryUtilized.ToString() + "b\n" +
                    Properties.NGConfigTabContentRes.Actions1 + v.ActionMemoryUtilized.ToString() + "b\n" + 
                    NGConfigTabContent.Properties.NGConfigTabContentRes.Header + (v.CriteriaMemoryUtilized + v.ActionMemoryUtilized).ToString() + "b" + ruleNameField);

            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion        
    }

    /// <summary>
    /// Produces the visibility of a marker for a rule with no actions. It returns Visible only for
    /// an ADFRule whose action list is empty, and Collapsed for null, for any other type, and for
    /// rules that have actions.
    /// </summary>
    public class InvalidRuleIndicator : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ADFRule vm = value as ADFRule;
            if (vm != null &&
                ((vm as AdfRuleBase).ADFActions.Count <= 0)
                )
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion is one-way; ConvertBack always returns Collapsed whatever it is given.
            return Visibility.Collapsed;
        }
    }
} // End of namespace NGConfigTabContent
