using System;
using System.Windows;
using System.Windows.Controls;


namespace ZalvoFen
{
    public partial class MessageSMSDeviceAlreadySelectedError : UserControl
    {
        /// <summary>
        /// Constructor for MessageSMSDeviceAlreadySelectedError Class
        /// </summary>
        public MessageSMSDeviceAlreadySelectedError()
        {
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
            // OK is the only button and also handles Escape, so this dialog always reports Cancel.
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
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// Shows one of the two messages and hides the other, so exactly one is ever visible. Pass
        /// true for the file-specific wording.
        /// </summary>
        public void SetMessage(bool IsSFD)
        {
            if (IsSFD)
            {
                tbkUserMessageSFD.Visibility = Visibility.Visible;
                tbkUserMessage.Visibility = Visibility.Collapsed;

            }
            else
            {
                tbkUserMessageSFD.Visibility = Visibility.Collapsed;
                tbkUserMessage.Visibility = Visibility.Visible;
            }

        }
        #endregion

        
        
    }
}
