using System;
using System.Windows;
using System.Windows.Controls;


namespace ZalvoFen
{
    public partial class MessageSMSEventSelectionError : UserControl
    {
        /// <summary>
        /// Constructor for MessageSMSEventSelectionError Class
        /// </summary>
        public MessageSMSEventSelectionError()
        {
            // The dialog only tells the user to select an event and offers no choice to make.
            InitializeComponent();
        }

        #region Control Events

        /// <summary>
        /// Responds to a click by sending a cancel message to the MessageDialogServer for the current dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // OK has IsCancel set, so clicking it and pressing Escape both report Cancel to the
            // host.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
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
