using System;
using System.Windows;
using System.Windows.Controls;



namespace ZalvoFen
{
    public partial class MessageChangeModelInDeviceGroup : UserControl
    {
        /// <summary>
        /// Constructor for the MessageChangeModelInDeviceGroup() Class
        /// </summary>
        public MessageChangeModelInDeviceGroup()
        {
            // This dialog asks the user to confirm a model change that affects every device in the
            // group.
            InitializeComponent();
        }

        #region Control Events

        /// <summary>
        /// Responds to a No click by sending a Cancel message to the MessageDialogServer for the current dialog
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event Arguments</param>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            // No reports Cancel, not No, so the host handles declining the same way as dismissing
            // the dialog.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// Responds to a click by sending a Yes message to the MessageDialogServer for the current dialog
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Event Arguments</param>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Yes is the default button, so Enter also confirms the change.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Yes);
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Bubbles Dialog Generated Event (Yes/No/OK/Cancel/Info) to Dialog Server
        /// </summary>
        /// <param name="action"></param>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            // Raised on this control so the answer bubbles up to the dialog host.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

        #endregion



    }
}
