/*
 * WPF user control with a single Cancel button. A click builds a message routed event with
 * MessageActionType.Cancel and raises it from this control, so the handling element can dismiss
 * the message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageCheckForUpdatesInstallError : UserControl
    {
        public MessageCheckForUpdatesInstallError()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newNGMessageRoutedEventArgs = new NGMessageRoutedEventArgs();
            newNGMessageRoutedEventArgs.Action = action;
            // Setting RoutedEvent to the shared message event is what lets a handler registered
            // for it catch this instance.
            newNGMessageRoutedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newNGMessageRoutedEventArgs);
        }

    }
}
