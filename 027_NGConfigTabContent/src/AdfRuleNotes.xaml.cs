using System;
using System.Windows;
using System.Windows.Controls;
using ZalvoFen;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    ///   ADF Rule notes dialog.
    /// </summary>
    public partial class AdfRuleNotes : UserControl
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="AdfRuleNotes" /> class.
        /// </summary>
        public AdfRuleNotes()
        {
            InitializeComponent();
        }

        #region Variable-Declarations

        public string _adfRuleNote = null;
        #endregion Variable-Declarations

        /// <summary>
        /// Gets or sets the rule view model holding the reference to
        /// Adf rule model object.
        /// </summary>
        /// <value>The rule view model.</value>
        public AdfRuleViewModel RuleViewModel { get; set; }

        // The Data Card object, used to update the note to Adf datacard
        public ConfigAdfDataCard ConfigAdfDataCard { get; set; }


        #region Events
        public event AdfNotesSaveButtonClickHandler AdfNoteSaved;


        #endregion Events

        #region Widget-Event-Handlers

        /// <summary>
        ///   Called when [click] event occurs on 'btnAddRuleNotesCancel' button.
        ///   Raises NGMessageRoutedEvent to request its parent dialog box to
        ///   close this ADF rule notes dialog box.
        ///   Takes no action.
        /// </summary>
        /// <param name = "sender">The sender.</param>
        /// <param name = "e">The <see cref = "System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void btnAddRuleNotesCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel reports OK_CLICKED rather than SAVE_CLICKED, so the parent can tell it apart
            // from Save. No notes are written.
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK_CLICKED);
        }

        /// <summary>
        ///   Raises the NG MessageDialog routed event to notify its parent that
        ///   an action has been taken and the dialog box should be closed.
        /// </summary>
        /// <param name = "action">The action.</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            var messageDialogEventArgs = new NGMessageRoutedEventArgs();
            messageDialogEventArgs.Action = action;
            messageDialogEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            // RaiseEvent routes the event up the element tree, which is how the parent dialog
            // receives it.
            this.RaiseEvent(messageDialogEventArgs);
        }

        /// <summary>
        /// Notes the change handler. Get the note and update the UI Data (used in Save Configuration)
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.TextChangedEventArgs"/> instance containing the event data.</param>
        private void RuleNotes_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A new card is created only when none was assigned to the property, so
            // NotifyChanges runs on the assigned card when there is one.
            if (this.ConfigAdfDataCard == null)
                this.ConfigAdfDataCard = new ConfigAdfDataCard();
            if (this.RuleViewModel != null)
            {
                // If the rule's notes are null, Equals returns false and the text is stored. The
                // field keeps the last text that differed from the notes and is not cleared when
                // the text goes back to the original.
                if (!txtRuleNotes.Text.Equals(RuleViewModel.Rule.Notes))
                {
                     _adfRuleNote = txtRuleNotes.Text;
                }
                // Loaded assigns the text in code, which also raises TextChanged. Only text that
                // changes while the box has focus counts as a user edit, so opening the dialog
                // does not mark the rule modified.
                if (txtRuleNotes.IsFocused)
                {
                    this.RuleViewModel.RaiseRuleModified();
                }
                this.ConfigAdfDataCard.NotifyChanges();
            }
        }

        /// <summary>
        ///   Called when [click] event occurs on 'btnAddRuleNotesSave' save button.
        ///   Raises NGMessageRoutedEvent to request its parent dialog box to
        ///   accept the notes entered in this dialog and closed.
        ///   Call method OnSaveButtonClick 
        ///   to notify its containing tab about the event.
        /// </summary>
        /// <param name = "sender">The sender.</param>
        /// <param name = "e">The <see cref = "System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void btnAddRuleNotesSave_Click(object sender, RoutedEventArgs e)
        {
            //no check of isDirty here because Adf tab in configTabContent set button state as with other buttons
            //but its parent calls DataObject.Save ( Adf tab).

            RuleViewModel.Rule.Notes = txtRuleNotes.Text;
            // Rule.Notes is set before subscribers are told, so they see the new value. The close
            // request goes last, so handlers run while the dialog is still open.
            OnSaveButtonClick(txtRuleNotes.Text);

            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.SAVE_CLICKED);
        }

        /// <summary>
        /// Method to notify it containing tab about the event
        /// </summary>
        /// <param name="note">new rule notes</param>
        protected virtual void OnSaveButtonClick(string note)
        {
            // Copying the handler to a local keeps it from becoming null if the last subscriber
            // detaches between the check and the call.
            var handler = AdfNoteSaved;
            if (handler != null)
            {
                handler(this, new SaveButtonClickEventArgs(note));
            }
        }

        #region Delegate and Event Argument Class
        public delegate void AdfNotesSaveButtonClickHandler(object sender, SaveButtonClickEventArgs e);

        /// <summary>
        /// Carries the note text exactly as passed to OnSaveButtonClick.
        /// </summary>
        public class SaveButtonClickEventArgs : EventArgs
        {
            public SaveButtonClickEventArgs(string adfNotes)
            {
                AdfNotes = adfNotes;
            }

            public string AdfNotes { get; set; }
        }

        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a view model the box stays empty.
            if (this.RuleViewModel != null)
                txtRuleNotes.Text = this.RuleViewModel.Rule.Notes;
        }

        #endregion
    }
}
