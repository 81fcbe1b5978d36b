using System;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    public partial class MessageAddNewDeviceGroup : UserControl
    {
        /// <summary>
        /// Constructor for the MessageAddNewDeviceGroup() Class
        /// </summary>
        public MessageAddNewDeviceGroup()
        {
            // Yes is the default button, so Enter reports Yes. No has IsCancel set, so Escape
            // reports No, not Cancel.
            InitializeComponent();
        }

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

        #region Events

        /// <summary>
        /// Responds to a click by sending a Yes message to the MessageDialogServer for the Add New Device Group dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {

            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Yes);
        }

        /// <summary>
        /// Responds to a click by sending a No message to the MessageDialogServer for the Add New Device Group dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the change-model dialog, declining here sends No, so the host can tell it
            // apart from Cancel.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.No);
        }

        #endregion
    }
}
