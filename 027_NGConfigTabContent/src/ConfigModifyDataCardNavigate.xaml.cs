using DorriLia;
using ZalvoFen;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using MeltaLor;
using NGVendor.Properties;

namespace NGConfigTabContent
{
    /// <summary>
    /// Controls the ADF rule card header and general navigation actions.
    /// </summary>
    public partial class ConfigModifyDataCardNavigate : UserControl
    {
        /// <summary>
        /// Bubbles up so an ancestor card control can handle remove actions without a direct
        /// reference to this header.
        /// </summary>
        public static readonly RoutedEvent ADFRuleCardEvent =
            EventManager.RegisterRoutedEvent("ADFRuleCard", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConfigModifyDataCardNavigate));

        private IAdfRule rule = null;
        private int RuleHash = -1;

        public ConfigModifyDataCardNavigate()
        {
            InitializeComponent();

        }

        #region Events

        /// <summary>
        /// Hides controls that are not applicable while editing a library rule.
        /// </summary>
        public void HideHeaderControlsForLibrary()
        {
            // Hidden rather than collapsed, so the header keeps its column widths.
            imgInvalidRuleWarning.Visibility = Visibility.Hidden;
            tbkMDCardNumber.Visibility = Visibility.Hidden;

            btnAddToLibrary.IsEnabled = false;
            ToolTipService.SetIsEnabled(btnAddToLibrary, false);

            btnRemove.IsEnabled = false;

            btnAddNotes.IsEnabled = false;

            // Settings stay available in the library only for a stored rule whose Version is
            // exactly "2.0"; a null rule disables them.
            if (rule != null && rule.Version == "2.0")
                btnGeneralSettings.IsEnabled = true;
            else
                btnGeneralSettings.IsEnabled = false;
        }

        /// <summary>
        /// Enables the add to library button.
        /// </summary>
        public void EnableAddToLibrary()
        {
            btnAddToLibrary.IsEnabled = true;
            // The warning icon follows the button state: a rule that can be saved is treated as
            // valid.
            imgInvalidRuleWarning.Visibility = Visibility.Collapsed;
            btnAddToLibrary.ToolTip = Properties.NGConfigTabContentRes.SaveThisRuleToLibrar_Message;
        }

        /// <summary>
        /// Disables the add to library button.
        /// </summary>
        public void DisableAddToLibrary()
        {
            btnAddToLibrary.IsEnabled = false;
            // Disabling marks the rule invalid by showing the warning icon.
            imgInvalidRuleWarning.Visibility = Visibility.Visible;
            btnAddToLibrary.ToolTip = Properties.NGConfigTabContentRes.SaveThisRuleToLibraryDisabled_Message;
        }

        /// <summary>
        /// Stores the current rule context and updates the header display.
        /// </summary>
        public void SetRuleValues(int DisplayNumber, int RuleHashCode, bool isAdf2Rule, ref IAdfRule currentRule)
        {
            // Kept so the settings dialog and library mode can read the rule later; the ref
            // parameter is never reassigned here.
            rule = currentRule;
            RuleHash = RuleHashCode;
            // For example, DisplayNumber 3 shows the Rule resource text, a space, then "3".
            tbkMDCardNumber.Text =  Properties.NGConfigTabContentRes.Rule + " " + DisplayNumber.ToString();
            if (!isAdf2Rule)
            {
                btnGeneralSettings.IsEnabled = false;
                // The tooltip is set only when disabling and never cleared, so a card switched
                // back to an ADF2 rule keeps the warning text.
                btnGeneralSettings.ToolTip = Properties.NGConfigTabContentRes.GeneralSettingsWarning_Message;
            }
            else
            {
                btnGeneralSettings.IsEnabled = true;
            }
        }

        /// <summary>
        /// Updates the displayed rule number for the current card.
        /// </summary>
        public void UpdateRuleNumber(int DisplayNumber)
        {
            tbkMDCardNumber.Text = Properties.NGConfigTabContentRes.Rule + " " + DisplayNumber.ToString();
        }

        /// <summary>
        /// Raises AddToLibrary event.
        /// </summary>
        public event AddToLibraryDelegate AddToLibrary;

        /// <summary>
        /// Notifies the parent that the general settings were changed.
        /// </summary>
        public event UpdateGeneralSettingsMemoryDelegate UpdateMemoryFromGeneralSettings;

        /// <summary>
        /// Notifies the parent that the criteria and action tool tips need refreshing.
        /// </summary>
        public event UpdateCriteriaActionsToolTips UpdateToolTips;

        /// <summary>
        /// Invokes an event for the ADF card to take action
        /// </summary>
        public event RoutedEventHandler ADFRuleCard
        {
            add { AddHandler(ADFRuleCardEvent, value); }
            remove { RemoveHandler(ADFRuleCardEvent, value); }
        }

        #endregion

        #region Delegates

        public delegate void AddToLibraryDelegate();
        public delegate void UpdateGeneralSettingsMemoryDelegate();
        public delegate void AddNotesDelegate();
        public delegate void UpdateCriteriaActionsToolTips();

        /// <summary>
        /// Raises the add notes event for the parent to handle.
        /// </summary>
        public event AddNotesDelegate NotesAddedEvent;

        #endregion

        #region Control Events

        private void btnAddToLibrary_Click(object sender, RoutedEventArgs e)
        {
            // Raised with no null check; a card with no AddToLibrary subscriber throws on click.
            AddToLibrary();
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog md = new MessageDialog();
            md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.RemoveRule, null);
            md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();
            // Removal only happens on Yes; any other dialog result leaves the rule in place.
            if (md.ActionType == GlobalEnumerations.MessageActionType.Yes)
            {
                // The wait cursor covers the synchronous removal handlers; it is reset afterwards,
                // but an exception from a handler would leave it set.
                Mouse.OverrideCursor = Cursors.Wait;
                BuildADFCardEvent(GlobalEnumerations.InCardRuleActions.RemoveRule);
                Mouse.OverrideCursor = null;
            }

        }

        /// <summary>
        /// Builds the event that will be passed to the card control to take action.
        /// </summary>
        void BuildADFCardEvent(GlobalEnumerations.InCardRuleActions ActionType)
        {
            // The rule hash lets the card that catches the bubbled event tell which rule sent it,
            // so SetRuleValues must run first or it stays -1.
            NGDynamicRoutedEventArgs args = new NGDynamicRoutedEventArgs();
            args.ControlHash = RuleHash;
            args.EnumeratedValue = ActionType;
            args.RoutedEvent = ConfigModifyDataCardNavigate.ADFRuleCardEvent;
            args.Source = this;
            RaiseEvent(args);

        }

                
        /// <summary>
        /// Assumes SetRuleValues has already stored a rule; a null rule here throws on the first
        /// line.
        /// </summary>
        private void btnSettings_Click(object sender, RoutedEventArgs e)
        {
            string tmCare = this.rule.RulelengthConfiguration;
            AdfAdvancedSettingsViewModel advancedSettings = new AdfAdvancedSettingsViewModel(rule);

            MessageDialog md = new MessageDialog();
            md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.AdfAdvancedSettings, advancedSettings);
            md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;

            md.ShowDialog();
            // Both events are raised however the dialog closed, and without null checks, so the
            // parent must subscribe to both before settings can be opened.
            UpdateToolTips();
            UpdateMemoryFromGeneralSettings();
        }

        /// <summary>
        /// Notifies subscribers that notes need to be added.
        /// </summary>
        private void btnAddNotes_Click(object sender, RoutedEventArgs e)
        {
            if (NotesAddedEvent != null)
                NotesAddedEvent();
        }

        #endregion


    }
}
