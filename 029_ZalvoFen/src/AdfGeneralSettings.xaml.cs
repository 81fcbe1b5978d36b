/*
 * Code-behind for the rule advanced-settings panel. It edits the rule held by the view model that
 * SetRule stores, and every handler reads that stored view model. Save and Cancel only raise an
 * NGMessage routed event carrying an action, so an ancestor control decides what happens to the
 * changes. The help buttons open modal ConfigPopupDialog windows owned by the main window. The two
 * bit-numbering radio buttons swap the rule's active memory limits, and choosing the compact
 * scheme can clamp existing criteria and action values to fit after the user agrees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DorriLia;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for AdfGeneralSettings.xaml
    /// </summary>
    public partial class AdfGeneralSettings : UserControl
    {
        /// <summary>
        /// View model shared by every handler. It stays null until SetRule runs, and each handler
        /// dereferences it without checking, so SetRule must be called before the control's events
        /// fire.
        /// </summary>
        private AdfAdvancedSettingsViewModel currentViewModel;

        /// <summary>
        ///   Basic constructor
        /// </summary>
        public AdfGeneralSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the view model of the rule whose advanced settings are shown
        /// </summary>
        /// <param name="advancedSettingsViewModel"></param>
        public void SetRule(ref AdfAdvancedSettingsViewModel advancedSettingsViewModel)
        {
            // Only the reference passed in is read, so this control and the caller work on the
            // same view model object, and edits made here show up there.
            currentViewModel = advancedSettingsViewModel;
            // Setting DataContext lets the XAML bindings resolve against the view model, for
            // example the radio buttons and the add button's enabled state.
            DataContext = currentViewModel;
        }

        #region Handlers

        /// <summary>
        /// If user try to save the change then close this dialog and apply the changes in parent dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // A default library rule that is only being viewed from the library cannot be saved.
            // Instead, the panel is cancelled and an information dialog names the rule.
            if (currentViewModel.Rule.IsDefaultLibraryRule &&  currentViewModel.Rule.IsRuleViewedInLib)
            {
                // The cancel action is raised before the modal dialog opens, so the ancestor
                // handles the cancel first and the user then reads the message.
                RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CancelViewRuleFromLibrary);
                MessageDialog messageDialog = new MessageDialog();
                messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.InfoWriteDefaultLibraryRule, currentViewModel.Rule.Name);
                messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                messageDialog.ShowDialog();
    
                // Returning here keeps RuleAdvancedSettingsSaved from also being raised for a rule
                // that cannot be written.
                return;
            }

            // No values are written here: the ancestor that handles this action applies the
            // changes the bindings have already made to the view model.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.RuleAdvancedSettingsSaved);
        }

        /// <summary>
        /// If user try to cancel or close the dialog just close the dialog by skipping to apply any changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalcelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel raises the same action that the read-only library case in SaveButton_Click
            // uses, so both paths close the panel the same way.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CancelViewRuleFromLibrary);
        }

        /// <summary>
        /// Based on click handle event for Failure help button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FailureHelp_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog configPopupDialog = new ConfigPopupDialog();

            // The false flag contrasts with UndoChangesHelp_Click, which passes true for the same
            // FailureRecoveryGroup to show its options help instead.
            configPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.AdvancedSettings,
                currentViewModel.FailureRecoveryGroup, false);
            configPopupDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            configPopupDialog.SetDialogTitle(currentViewModel.FailureRecoveryGroup.HelpDialogHeading);
            configPopupDialog.ShowDialog();
        }

        /// <summary>
        /// Based on click handle event for String length help button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStringLength_Help(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog configPopupDialog = new ConfigPopupDialog();

            configPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.AdvancedSettings,
                currentViewModel.StringLengthGroup, false);
            configPopupDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            configPopupDialog.SetDialogTitle(currentViewModel.StringLengthGroup.HelpDialogHeading);
            configPopupDialog.ShowDialog();
        }

        /// <summary>
        /// Based on click handle event for Custom character set help button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCustomSet_Help(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog configPopupDialog = new ConfigPopupDialog();

            configPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.AdvancedSettings,
                currentViewModel.CustomCharacterSet, false);
            configPopupDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            configPopupDialog.SetDialogTitle(currentViewModel.CustomCharacterSet.HelpDialogHeading);
            configPopupDialog.ShowDialog();
        }

        /// <summary>
        /// Based on click handle event for Failure undo changes help button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UndoChangesHelp_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog configPopupDialog = new ConfigPopupDialog();

            configPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.AdvancedSettings,
                currentViewModel.FailureRecoveryGroup, true);
            configPopupDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            
            // First() throws InvalidOperationException if the failure-recovery group has no items,
            // because the title comes from its first item's options heading.
            configPopupDialog.SetDialogTitle(currentViewModel.FailureRecoveryGroup.AdfAdvancedSettingsItems.First().OptionsHelpDialogHeading);
            configPopupDialog.ShowDialog();
        }

        /// <summary>
        /// Raise routed event to load message dialog content
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // Every save, cancel and read-only outcome in this control is reported through this
            // one method, so the ancestor listening for NGMessageRoutedEvent tells them apart only
            // by Action.
            NGMessageRoutedEventArgs ngMessageRoutedEventArgs = new NGMessageRoutedEventArgs();

            // Set the action
            ngMessageRoutedEventArgs.Action = action;

            // Set routed event
            ngMessageRoutedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            // RaiseEvent dispatches synchronously, so any ancestor handler has finished before the
            // calling click handler continues.
            RaiseEvent(ngMessageRoutedEventArgs);
        }

        /// <summary>
        /// Checks if the current rule has data values which would be lost upon switching the bit numbering scheme
        /// </summary>
        private bool CheckForPossibleLossOfData()
        {
            // Returns true at the first criteria or action value that breaks the compact limits,
            // and false if the rule is null or nothing breaks them. Criteria are checked before
            // actions, and the method writes nothing.
            if (currentViewModel.Rule != null)
            {
                //Check Criteria
                foreach (var kvp in currentViewModel.Rule.AdfCriteriaCollection)
                {
                    foreach (var currentGroup in kvp.Value)
                    {
                        // Each group is cast to List<object>, so a group of any other type throws
                        // InvalidCastException. Entries that are not AdfCriteriaItem are skipped.
                        foreach (var criteria in (List<object>)currentGroup)
                        {
                            if (criteria is AdfCriteriaItem)
                            {
                                var item = criteria as AdfCriteriaItem;

                                if (item != null && item.GroupId != string.Empty)
                                {
                                    //Check Bytes
                                    if (item.GroupId == 200.ToString())
                                    {
                                        // A value of 253 returns true and 252 does not. The list
                                        // is examined only when the single value is within the
                                        // limit, because the single value already answers the
                                        // question otherwise.
                                        if (item.CurrentValue > 252)
                                        {
                                            return true;
                                        }
                                        else if (item.CurrentValueList != null && item.CurrentValueList.Count > 0)
                                        {
                                            for (int ctr = 0; ctr < item.CurrentValueList.Count; ctr++)
                                            {
                                                if (item.CurrentValueList[ctr] > 252)
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                    else if (item.GroupId == 400.ToString())
                                    {
                                        // Match strings longer than ten characters count as loss.
                                        // For example, an 11-character string returns true and a
                                        // 10-character string does not.
                                        if (!string.IsNullOrEmpty(item.StringToMatch) && item.StringToMatch.Length > 10)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //Check Actions
                foreach (ADFAction action in currentViewModel.Rule.ADFActions)
                {
                    // DataType is matched case-sensitively against four exact strings, and actions
                    // of any other type are never reported.
                    switch (action.DataType)
                    {
                        case "STRING":
                            // Only the first string is compared with MaxStringLengthByteFormat,
                            // and an empty list is treated as no loss.
                            if (action.CurrentStringValueList.Count > 0 && action.CurrentStringValueList[0].Length > action.MaxStringLengthByteFormat)
                            {
                                return true;
                            }

                            break;
                        case "STRING-PAIR":
                            // A pair is checked only when at least two strings exist, so a list
                            // holding a single string passes without a check.
                            if (action.CurrentStringValueList.Count > 1)
                            {
                                if (action.CurrentStringValueList[0].Length > action.MaxStringLengthByteFormat)
                                {
                                    return true;
                                }
                                else if (action.CurrentStringValueList[1].Length > action.MaxStringLengthByteFormat)
                                {
                                    return true;
                                }
                            }

                            break;
                        case "RANGE":
                            if (action.CurrentValue > 252)
                            {
                                return true;
                            }

                            break;
                        case "RANGE-PAIR":
                            if (action.CurrentStringValueList.Count > 1)
                            {
                                // The pair values are stored as text. Convert.ToInt32 throws
                                // FormatException for non-numeric text and returns 0 for null, so
                                // "300" returns true and "252" does not.
                                if (Convert.ToInt32(action.CurrentStringValueList[0]) > 252)
                                {
                                    return true;
                                }
                                else if (Convert.ToInt32(action.CurrentStringValueList[1]) > 252)
                                {
                                    return true;
                                }
                            }

                            break;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Truncates out of bound values when new rule mode is re-applied
        /// </summary>
        private void TruncateOutOfBoundValues()
        {
            // Clamps every value that CheckForPossibleLossOfData would flag, using the same limits
            // and traversal, so a rule that has been clamped then passes that check.
            if (currentViewModel.Rule != null)
            {
                //Check Criteria
                foreach (var kvp in currentViewModel.Rule.AdfCriteriaCollection)
                {
                    foreach (var currentGroup in kvp.Value)
                    {
                        foreach (var criteria in (List<object>)currentGroup)
                        {
                            if (criteria is AdfCriteriaItem)
                            {
                                var item = criteria as AdfCriteriaItem;

                                if (item != null && item.GroupId != string.Empty)
                                {
                                    //Check Bytes
                                    if (item.GroupId == 200.ToString())
                                    {
                                        // Unlike the check, the single value and the list are both
                                        // clamped independently, so CurrentValue 300 with list
                                        // [10, 400] becomes 252 with list [10, 252].
                                        if (item.CurrentValue > 252)
                                        {
                                            item.CurrentValue = 252;
                                        }

                                        if (item.CurrentValueList != null && item.CurrentValueList.Count > 0)
                                        {
                                            for (int ctr = 0; ctr < item.CurrentValueList.Count; ctr++)
                                            {
                                                if (item.CurrentValueList[ctr] > 252)
                                                {
                                                    item.CurrentValueList[ctr] = 252;
                                                }
                                            }
                                        }
                                    }  //Check strings
                                    else if (item.GroupId == 400.ToString())
                                    {
                                        if (!string.IsNullOrEmpty(item.StringToMatch) && item.StringToMatch.Length > 10)
                                        {
                                            // Keeps the first ten characters, so "ABCDEFGHIJKL"
                                            // becomes "ABCDEFGHIJ". The display value is rebuilt
                                            // from the shortened string so the two stay
                                            // consistent.
                                            item.StringToMatch = item.StringToMatch.Substring(0, 10);
                                            item.StringToMatchDisplayValue = GetFormattedString(item.StringToMatch);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //Check Actions
                foreach (ADFAction action in currentViewModel.Rule.ADFActions)
                {
                    switch (action.DataType)
                    {
                        case "STRING":
                            if (action.CurrentStringValueList.Count > 0 && action.CurrentStringValueList[0].Length > action.MaxStringLengthByteFormat)
                            {
                                // The stored value keeps only the first MaxStringLengthByteFormat
                                // characters of the raw string.
                                action.CurrentStringValueList[0] = action.CurrentStringValueList[0].Substring(0, action.MaxStringLengthByteFormat);
                            }

                            break;
                        case "STRING-PAIR":
                            // Each half of a pair is cut on its own. With a limit of 4, ["ABCDEF",
                            // "XY"] becomes ["ABCD", "XY"].
                            if (action.CurrentStringValueList.Count > 1)
                            {
                                if (action.CurrentStringValueList[0].Length > action.MaxStringLengthByteFormat)
                                {
                                    action.CurrentStringValueList[0] = action.CurrentStringValueList[0].Substring(0, action.MaxStringLengthByteFormat);
                                }

                                if (action.CurrentStringValueList[1].Length > action.MaxStringLengthByteFormat)
                                {
                                    action.CurrentStringValueList[1] = action.CurrentStringValueList[1].Substring(0, action.MaxStringLengthByteFormat);
                                }
                            }
                            break;
                        case "RANGE":
                            if (action.CurrentValue > 252)
                            {
                                action.CurrentValue = 252;
                            }

                            break;
                        case "RANGE-PAIR":
                            if (action.CurrentStringValueList.Count > 1)
                            {
                                if (Convert.ToInt32(action.CurrentStringValueList[0]) > 252)
                                {
                                    // The clamped number is written back as the string "252",
                                    // which keeps the list's text form that Convert.ToInt32
                                    // parses.
                                    action.CurrentStringValueList[0] = 252.ToString();
                                }

                                if (Convert.ToInt32(action.CurrentStringValueList[1]) > 252)
                                {
                                    action.CurrentStringValueList[1] = 252.ToString();
                                }
                            }

                            break;
                    }

                    // Runs for every action, changed or not, so each action's tool strip is
                    // refreshed after clamping.
                    action.UpdateActionToolStrip();
                }
            }
        }

        /// <summary>
        /// Sets the bit number scheme when the full length radio button is checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbFullLength_Checked(object sender, RoutedEventArgs e)
        {
            // Copies the full-length maxima into the active maxima and marks the rule's last
            // operation as a scheme change. No value check is needed because this scheme is the
            // larger one, given that no truncation is ever applied on this path.
            if (currentViewModel.Rule != null)
            {
                currentViewModel.Rule.GlobalData.ActionMemoryPerRuleMax = currentViewModel.Rule.GlobalData.FullLengthActionsMemoryPerRuleMax;
                currentViewModel.Rule.GlobalData.CriteriaMemoryPerRuleMax = currentViewModel.Rule.GlobalData.FullLengthCriteriaMemoryPerRuleMax;
                currentViewModel.Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleBitNumberingSchemeChanged;
            }
        }

        /// <summary>
        /// Sets the bit number scheme when the compact length radio button is checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RbCompactLength_Checked(object sender, RoutedEventArgs e)
        {
            if (currentViewModel.Rule != null)
            {
                // The compact maxima become the active limits first, so the loss check below runs
                // after the limits have already been switched.
                currentViewModel.Rule.GlobalData.ActionMemoryPerRuleMax = currentViewModel.Rule.GlobalData.CompactLengthActionsMemoryPerRuleMax;
                currentViewModel.Rule.GlobalData.CriteriaMemoryPerRuleMax = currentViewModel.Rule.GlobalData.CompactLengthCriteriaMemoryPerRuleMax;
                currentViewModel.Rule.LastRuleOperation = GlobalEnumerations.LastRuleOperationType.RuleBitNumberingSchemeChanged;
            }

            if (currentViewModel.Rule != null)
            {
                // This check is the rule's own CheckForPossibleLossOfData method, not the private
                // one in this class.
                if (currentViewModel.Rule.CheckForPossibleLossOfData())
                {
                    MessageDialog messageDialog = new MessageDialog();
                    messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.InvalidActionPartValuesLost, null);
                    messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    messageDialog.ShowDialog();

                    // Only an OK answer clamps the values. Any other result of the dialog,
                    // including closing it, reverts the radio selection and leaves the values as
                    // they were.
                    if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.OK)
                    {
                        TruncateOutOfBoundValues();
                    }
                    else
                    {
                        if (currentViewModel != null)
                        {
                            // Both radio buttons are set explicitly, which puts the user's
                            // selection back to full length after a refused truncation.
                            rbFullLength.IsChecked = true;
                            rbCompactLength.IsChecked = false;
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Gets the formatted result of a string
        /// </summary>
        /// <param name="inputData"></param>
        /// <returns></returns>
        private string GetFormattedString(string inputData)
        {
            // Builds display text by replacing certain characters with the captions of matching
            // SpecialKeys. Each character is encoded alone with Windows code page 1252, and its
            // first byte is matched against each key's Value.
            string displayVal = string.Empty;
            List<ADFActionValue> specialKeys = currentViewModel.Rule.GlobalData.SpecialKeys;

            try
            {
                ADFActionValue item = null;

                foreach (char ch in inputData)
                {
                    int chAsciiValue = ch;

                    // Encoding one character at a time means every character yields its own
                    // code-page byte. Characters the code page cannot represent become its
                    // replacement byte.
                    Byte[] actsByte = System.Text.Encoding.GetEncoding(1252).GetBytes(ch.ToString());

                    // FirstOrDefault takes the first key whose Value equals the byte, so when
                    // Values are duplicated the earlier key's caption wins.
                    item = specialKeys.Where(x => x.Value == actsByte[0]).FirstOrDefault();

                    if (item != null)
                    {
                        // The range test uses the character's UTF-16 code, not the encoded byte. A
                        // tab (9) or the euro sign (8364) with a matching key shows the caption,
                        // while 'A' (65) always stays 'A'.
                        if (chAsciiValue < 32 || chAsciiValue > 127)
                        {
                            displayVal = displayVal + item.Caption;
                            continue;
                        }
                    }

                    displayVal = displayVal + ch;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                // The whole result is discarded, so the caller gets an empty display string rather
                // than a partial one.
                displayVal = string.Empty;
            }

            return displayVal;
        }

        /// <summary>
        /// Handling the loaded event for AdfGeneralSettingsDialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AdfGeneralSettingsDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Sixteen or more custom characters disable the add button, whatever the checkbox
            // state. Below that, the button is enabled only when the custom set is in use, and
            // otherwise AddButtonEnabledState is left as it was.
            if (currentViewModel.Rule.CustomCharacterSet.ValueList.Count >= 16)
            {
                currentViewModel.AddButtonEnabledState = false;
                return;
            }
            else if (cbUseCustomSet.IsChecked == true)
            {
                currentViewModel.AddButtonEnabledState = true;
                return;
            }
        }

        #endregion

    }
}
