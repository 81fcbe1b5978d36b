using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageSavedUnsavedStagingDataWarning : UserControl
    {
        /// <summary>
        /// Warning shown for a named staging package; each button raises the shared
        /// NGMessageRoutedEvent carrying a different action, and the host decides what happens.
        /// </summary>
        public MessageSavedUnsavedStagingDataWarning()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        /// <summary>
        /// Sets the Incomplete Package Name in Warning Message
        /// </summary>
        /// <param name="Name"></param>
        public void SetPackageName(string Name)
        {
            // Clearing first keeps repeated calls from appending a second name after the first.
            this.spnFileName.Inlines.Clear();
            // The leading space separates the name from the message text before the span.
            this.spnFileName.Inlines.Add(" " + Name);
        }

        /// <summary>
        /// Event Handler for No Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);
        }

        /// <summary>
        /// Event Handler for Save to FHD button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSavetoFD_Click(object sender, RoutedEventArgs e)
        {
            // The Save to Flash Drive button reports SaveToFD, distinct from SaveToPC.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.SaveToFD);
        }

        /// <summary>
        /// Event handler for Cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// Method to Raise RoutedEvent
        /// </summary>
        /// <param name="action"></param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // The event bubbles from this control, so a handler must sit on an ancestor to receive
            // the chosen action.
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();
            newEventArgs.Action = action;
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Event Handler for Save To PC Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSavetoPC_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.SaveToPC);
        }
    }
}
