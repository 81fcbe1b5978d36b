using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class AdfHelpDialog : UserControl
    {
        #region Local Variables
        AdfAdvancedSettingsGroup advancedSettingsGroup;
        ADFCriteriaViewModel currentCriteria;
        ADFAction currentAction;
        bool showUndoChangesContent;
        private IAdfRule _CurrentRule;
        #endregion

        #region constructor
        public AdfHelpDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the criteria reference is kept here; the ref is never written back. A rule that is
        /// not an ADFCriteriaViewModel leaves currentCriteria null, and the loaded handler then
        /// shows no criteria content.
        /// </summary>
        public void SetRule(ref object rule)
        {
            currentCriteria = (rule as ADFCriteriaViewModel);
            // Set the width of the control so loaded event can use this information to render content without scrolling
            this.Width = 600;
        }
        /// <summary>
        /// The version of this rule decides whether the General Settings button stays visible and
        /// whether its click opens anything. Only version "2.0" enables it.
        /// </summary>
        public void setCurrentRule(object Irule)
        {
            _CurrentRule = Irule as IAdfRule;
        }

        /// <summary>
        /// When isUndoChangesHelp is true, the loaded handler shows the options description of the
        /// first advanced settings item. That item must exist, or First() throws.
        /// </summary>
        public void SetAdvancedSettings(ref object rule, bool isUndoChangesHelp)
        {
            advancedSettingsGroup = (rule as AdfAdvancedSettingsGroup);
            // bool flag to differentiate normal help dialog and undo changes dialog content
            showUndoChangesContent = isUndoChangesHelp;
            // Set the width of the control so loaded event can use this information to render content without scrolling
            this.Width = 600;
        }

        /// <summary>
        /// Table content always takes the wide layout, so the return skips the length check.
        /// Otherwise a description over 500 characters also gets 1000, and anything shorter gets
        /// 600. HelpDialogDescription must not be null when no table is present.
        /// </summary>
        public void SetActionDefinitions(ref object rule)
        {
            currentAction = (rule as ADFAction);

            if (currentAction != null)
            {   
                if (currentAction.HasHelpTableContent || currentAction.HasErrorTableContent)
                {
                    // Set the width of the control so loaded event can use this information to render content without scrolling
                    this.Width = 1000;
                    return;
                }
            }
            if (currentAction != null && currentAction.HelpDialogDescription.Length > 500)
            {
                // Set the width of the control so loaded event can use this information to render content without scrolling
                this.Width = 1000;
            }
            else
            {
                // Set the width of the control so loaded event can use this information to render content without scrolling
                this.Width = 600;
            }
        }

        #endregion
        /// <summary>
        /// This is rebuilt on every load, so Copy only ever returns the text of the last load.
        /// </summary>
        string copyToClipboardContent=string.Empty;
        #region user control Load

        /// <summary>
        /// The branches are exclusive in the order criteria, then advanced settings, then action.
        /// If more than one setter was called, only the first non-null source is shown. The width
        /// set here overrides the width chosen by the setters.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //Make sure the copy text is blank
            copyToClipboardContent = string.Empty;

            // The error text block has no content outside the action branch, so it is collapsed to
            // avoid leaving an empty gap.
            if (currentAction == null) errorDescription.Visibility = Visibility.Collapsed;

            //Help dialog triggered from debit/credit criteria
            if (currentCriteria != null)
            {
                description.Text = currentCriteria.CriteriaGroup.HelpDialogDescription;
                copyToClipboardContent = copyToClipboardContent + description.Text + Environment.NewLine; 
                //Check criteria ID and display content
                switch (Convert.ToInt32(currentCriteria.CriteriaGroup.GroupId))
                {
                    case (int)(GlobalEnumerations.ADFPlugInCriteriaGroup.Debit):
                    case(int)(GlobalEnumerations.ADFPlugInCriteriaGroup.Credit):
                        #region Debit/Credit

                        // For debit/Credit criteria, copy tool tip content to a new class to display in content table
                        characterSetCol1Header.Header = currentCriteria.CriteriaGroup.HelpDialogTableContent[0][0];
                        characterSetCol2Header.Header = currentCriteria.CriteriaGroup.HelpDialogTableContent[1][0];

                        List<HelpTableItem> lstHelpItem = new List<HelpTableItem>();
                        // Rows start at 1 because index 0 is the header. For example, a column
                        // count of 4 gives 3 rows. Each row is also copied as header, value, blank
                        // line, once for each column.
                        for (int i = 1; i < currentCriteria.CriteriaGroup.HelpDialogTableContent[0].Count; i++)
                        {
                            copyToClipboardContent = copyToClipboardContent + currentCriteria.CriteriaGroup.HelpDialogTableContent[0][0] + Environment.NewLine + currentCriteria.CriteriaGroup.HelpDialogTableContent[0][i] + Environment.NewLine + Environment.NewLine;
                            copyToClipboardContent = copyToClipboardContent + currentCriteria.CriteriaGroup.HelpDialogTableContent[1][0] + Environment.NewLine + currentCriteria.CriteriaGroup.HelpDialogTableContent[1][i] + Environment.NewLine + Environment.NewLine;
                            lstHelpItem.Add(new HelpTableItem
                            {
                                HelpHeading = currentCriteria.CriteriaGroup.HelpDialogTableContent[0][i],
                                HelpDescription = currentCriteria.CriteriaGroup.HelpDialogTableContent[1][i]
                            });
                        }
                        helpTable.ItemsSource = lstHelpItem;
                        helpTable.Visibility = Visibility.Visible;

                        // Adjust and set the width of the control so loaded event can use this information to render content without Scroll bars
                        this.Width = 1000;
                        #endregion
                        break;
                    case (int)(GlobalEnumerations.ADFPlugInCriteriaGroup.FourGroups):
                        #region Character Set Selected
                        // For character set criteria, copy tool tip content to a new class to display in content table
                        lblCharacterTableCol1.Header = currentCriteria.CriteriaGroup.HelpDialogTableContent[0][0];
                        lblCharacterTableCol2.Header = currentCriteria.CriteriaGroup.HelpDialogTableContent[1][0];
                        List<CharacterSetHelpTableItem> lstCharacterHelpItem = new List<CharacterSetHelpTableItem>();
                        // The row count comes from column [0], but column [2] has no header, so
                        // row i reads [2][i - 1]. Column [2] needs at least Count - 1 entries.
                        for (int i = 1; i < currentCriteria.CriteriaGroup.HelpDialogTableContent[0].Count; i++)
                        {
                            // The stored text holds the escaped XML newline "&#xA;" literally, so
                            // it is replaced to break lines both in the grid and in the copied
                            // text.
                            string hexContent = currentCriteria.CriteriaGroup.HelpDialogTableContent[2][i - 1].Replace("&#xA;", Environment.NewLine);
                            copyToClipboardContent = copyToClipboardContent + currentCriteria.CriteriaGroup.HelpDialogTableContent[0][0] + Environment.NewLine + currentCriteria.CriteriaGroup.HelpDialogTableContent[0][i] + Environment.NewLine + Environment.NewLine;
                            copyToClipboardContent = copyToClipboardContent + currentCriteria.CriteriaGroup.HelpDialogTableContent[1][0] + Environment.NewLine + currentCriteria.CriteriaGroup.HelpDialogTableContent[1][i] + Environment.NewLine + Environment.NewLine +
                                hexContent + Environment.NewLine + Environment.NewLine;
                            lstCharacterHelpItem.Add(new CharacterSetHelpTableItem
                            {
                                HelpHeading = currentCriteria.CriteriaGroup.HelpDialogTableContent[0][i],
                                HelpDescription = currentCriteria.CriteriaGroup.HelpDialogTableContent[1][i],
                                HelpHeadingContent = hexContent
                            });
                        }
                        
                        CharacterSetHelpContent.ItemsSource = lstCharacterHelpItem;
                        CharacterSetHelpContent.Visibility = Visibility.Visible;

                        // Adjust and set the width of the control so loaded event can use this information to render content without Scroll bars
                        this.Width = 1000;
                        #endregion
                        break;
                }
            }
            else if (advancedSettingsGroup != null) // Help dialog triggered for Advanced Settings criteria
            {
                if (showUndoChangesContent)
                {
                    // Only the first item is used for undo-changes help. An empty
                    // AdfAdvancedSettingsItems throws here.
                    description.Text = advancedSettingsGroup.AdfAdvancedSettingsItems.First().OptionsHelpDialogDescription;
                    copyToClipboardContent = advancedSettingsGroup.AdfAdvancedSettingsItems.First().OptionsHelpDialogDescription;
                }
                else
                {
                    description.Text = advancedSettingsGroup.HelpDialogDescription;
                    copyToClipboardContent = advancedSettingsGroup.HelpDialogDescription;
                }
            }
            else if (currentAction != null)  //Help dialog triggered for Action
            {
                #region Setting Action help dialog
                // Show error recovery and Action help description on help dialog control
                if (currentAction.HasHelpContent)
                {
                    // A description containing "$$$" is split around the inline settings icon.
                    // Splitting on single '$' makes "a$$$b" give {"a","","","b"}, so index 3 is
                    // the text after the marker. A second "$" anywhere else shifts that index.
                    if (currentAction.HelpDialogDescription.Contains("$$$"))
                    {
                        string[] arrDescription = currentAction.HelpDialogDescription.Split('$');
                        descriptionSection1.Text = arrDescription[0];
                        GSImage.Visibility = Visibility.Visible;
                        descriptionSection2.Text = arrDescription[3];
                        btnGeneralSettings.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        description.Text = currentAction.HelpDialogDescription;
                        btnGeneralSettings.Visibility = Visibility.Collapsed;
                    }
                    // In the "$$$" case the text is written to Runs inside description. Reading
                    // description.Text afterwards still gives the combined inline text, which is
                    // why copy works for both branches.
                    copyToClipboardContent = copyToClipboardContent + description.Text + Environment.NewLine;
                    // Action help dialog doesn't have error dialog description, collapse the control to avoid spaces
                    if (!currentAction.HasErrorContent) errorDescription.Visibility = Visibility.Collapsed;

                    // Check action has any table values to display
                    if (currentAction.HasHelpTableContent)
                    {
                        characterSetCol1Header.Header = currentAction.HelpDialogTableContent[0][0];
                        characterSetCol2Header.Header = currentAction.HelpDialogTableContent[1][0];
                        List<HelpTableItem> lstHelpItem = new List<HelpTableItem>();
                        for (int i = 1; i < currentAction.HelpDialogTableContent[0].Count; i++)
                        {
                            copyToClipboardContent = copyToClipboardContent + currentAction.HelpDialogTableContent[0][0] + Environment.NewLine + currentAction.HelpDialogTableContent[0][i] + Environment.NewLine + Environment.NewLine;
                            copyToClipboardContent = copyToClipboardContent + currentAction.HelpDialogTableContent[1][0] + Environment.NewLine + currentAction.HelpDialogTableContent[1][i] + Environment.NewLine + Environment.NewLine;
                            lstHelpItem.Add(new HelpTableItem
                            {
                                HelpHeading = currentAction.HelpDialogTableContent[0][i],
                                HelpDescription = currentAction.HelpDialogTableContent[1][i]
                            });
                        }
                        helpTable.ItemsSource = lstHelpItem;
                        helpTable.Visibility = Visibility.Visible;
                    }
                }
                // Check erroro recovery and table available for the action to display
                if (currentAction.HasErrorContent)
                {
                    // If no help content available for the action, collapse the help content description 
                    if (!currentAction.HasHelpContent) description.Visibility = Visibility.Collapsed;

                    errorDescription.Text = currentAction.ErrorRecoveryDescription;
                    copyToClipboardContent = copyToClipboardContent + "Error Recovery:" + Environment.NewLine + errorDescription.Text + Environment.NewLine;
                    ErrorRecoveryHeading.Visibility = Visibility.Visible;
                    if (currentAction.HasErrorTableContent)
                    {
                        errorTableCol1Header.Header = currentAction.ErrorRecoveryTableContent[0][0];
                        errorTableCol2Header.Header = currentAction.ErrorRecoveryTableContent[1][0];
                        List<ErrorRecoveryTableItem> lstTablEntries = new List<ErrorRecoveryTableItem>();
                        // Dialog needs two content rows per each error recovery table entry from resource file

                        for (int i = 1; i < currentAction.ErrorRecoveryTableContent[0].Count; i++)
                        {
                            copyToClipboardContent = copyToClipboardContent + currentAction.ErrorRecoveryTableContent[0][0] + Environment.NewLine + currentAction.ErrorRecoveryTableContent[0][i] + Environment.NewLine + Environment.NewLine;
                            copyToClipboardContent = copyToClipboardContent + currentAction.ErrorRecoveryTableContent[1][0] + Environment.NewLine + currentAction.ErrorRecoveryTableContent[1][i] + Environment.NewLine + Environment.NewLine;
                            lstTablEntries.Add(new ErrorRecoveryTableItem
                            {
                                ErrorRecoveryHeading = currentAction.ErrorRecoveryTableContent[0][i],
                                ErrorRecoveryDescription = currentAction.ErrorRecoveryTableContent[1][i]
                            });
                        }
                        ErrorTable.ItemsSource = lstTablEntries;
                        ErrorTable.Visibility = Visibility.Visible;
                    }
               }
                #endregion
            }

            // This runs after every branch, so a loaded rule whose version is not "2.0" hides the
            // settings button even if the "$$$" branch showed it. When no rule was set, the
            // button's visibility is left as the branch set it.
            if ((_CurrentRule != null) && (_CurrentRule.Version != "2.0"))
            {
                ((Button)btnGeneralSettings).Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region Class to record criteria character set and it's status row

        private class HelpTableItem
        {
            public string HelpHeading { get; set; }
            public string HelpDescription { get; set; }
        }

        private class CharacterSetHelpTableItem
        {
            public string HelpHeading { get; set; }
            public string HelpHeadingContent { get; set; }
            public string HelpDescription { get; set; }
        }
        #endregion

        #region Class to record error recovery table items
        private class ErrorRecoveryTableItem
        {
            public string ErrorRecoveryHeading { get; set; }
            public string ErrorRecoveryDescription { get; set; }
        }
        #endregion Class to record error recovery table items

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Close);
        }
       
       private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The clipboard receives the text built during the last load. Clipboard.SetText throws
            // ArgumentNullException on null, which the initial string.Empty prevents.
            Clipboard.SetText(copyToClipboardContent);
        }

       #region Routed Events
       /// <summary>
       /// The event lets the hosting message dialog react, for example by closing.
       /// </summary>
       private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
       {
           NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
           arg.Action = action;
           arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
           this.RaiseEvent(arg);
       }
       #endregion

       private void btnGeneralSettings_Click(object sender, RoutedEventArgs e)
       {

           // This repeats the version check because the button can still be visible when no rule
           // was set.
           if ((_CurrentRule != null) && (_CurrentRule.Version == "2.0"))
           {
               string currentSetting = _CurrentRule.RulelengthConfiguration;
               AdfAdvancedSettingsViewModel adfAdvancedSettingsViewModel = new AdfAdvancedSettingsViewModel(_CurrentRule);
               MessageDialog msg = new MessageDialog();
               msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ADFAdvancedSettingsDialog, adfAdvancedSettingsViewModel);
               // The main window is set as owner so the modal settings dialog stays above the
               // application window.
               msg.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;

               msg.ShowDialog();
           }
       }

    }
}
