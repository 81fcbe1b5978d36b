using System;
using System.Windows;
using System.Windows.Controls;

using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// This control holds the dialog message content displayed when a user attempts
    /// to save user default values to the scanner but the user has defined custom
    /// values.
    /// </summary>
    public partial class MessageDataViewCustomDefaultsWarning : UserControl
    {
        public MessageDataViewCustomDefaultsWarning()
        {
            this.InitializeComponent();
        }

        #region EVENTS

        /// <summary>
        /// Yes, No and Cancel each raise the shared message routed event with their own action, and
        /// the parent dialog decides what to do.
        /// </summary>
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Builds the routed event args with the given action and bubbles them from this control.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs ngMessageRoutedEvent = new NGMessageRoutedEventArgs();
            ngMessageRoutedEvent.Action = action;
            ngMessageRoutedEvent.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(ngMessageRoutedEvent);
        }

        #endregion
    }
}
