/*
 * A WPF user control whose OK and Cancel buttons each report the user's choice by raising one
 * shared routed event that carries the chosen action, so an element further up the tree can act on
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen {
    /// <summary>
    /// Interaction logic for MessageSwitchBetweenDigitalLinkModes.xaml
    /// </summary>
    public partial class MessageSwitchBetweenDigitalLinkModes : UserControl {

        public MessageSwitchBetweenDigitalLinkModes() {
            this.InitializeComponent();
        }

        #region RoutedEvent Handlers ------------------------------

        private void btnOk_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Ok);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        #endregion RoutedEvent Handlers

        #region NGMessageRoutedEvent ------------------------------

        /// <summary>
        /// Both button handlers go through here, so the two buttons differ only in the action value
        /// the event carries.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action) {
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();
            newEventArgs.Action = action;
            // RaiseEvent requires the RoutedEvent to be set on the args, and WPF throws if it is
            // missing.
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newEventArgs);
        }

        #endregion NGMessageRoutedEvent

    }

}
