/*
 * Presents a two-button message: continue raises the shared NGMessage routed event with OK, cancel
 * raises it with Cancel, and GetMessageTitle lets a caller read the title text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using MeltaLor;


namespace ZalvoFen
{
    public partial class MessageFolderExistsError : UserControl
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageFolderExistsError()
        {
            InitializeComponent();
        }

        #endregion
    
        #region Public Methods

        /// <summary>
        /// Return the Message Title Text.
        /// </summary>
        public string GetMessageTitle()
        {            
            // Reads the title text block defined in the markup, so it returns whatever text that
            // element holds at the time of the call.
            return (this.tbkMessageTitle.Text);
        }
        #endregion

        #region Event Handlers

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            // OK is what separates continue from cancel, because both buttons raise the same
            // routed event and differ only in this action value.
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        #endregion

        #region Private Methods

         /// <summary>
        /// Raise an NGMessage Routed Event with the chosen action.
        /// </summary>
        /// <param name="action">GlobalEnumerations.MessageActionType action chosen by user</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();

            newEventArgs.Action = action;
            // Assigned before RaiseEvent, which requires the args to carry a routed event
            // identifier.
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newEventArgs);

        }

        #endregion
    }
    
}
