/*
 * WPF user control asking a yes-or-no question. Each of the two button handlers passes its own
 * MessageActionType to one shared helper, which wraps it in a message routed event and raises it
 * from this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageCancelCheckForUpdatesWarning : UserControl
    {
        public MessageCancelCheckForUpdatesWarning()
        {
            InitializeComponent();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.No);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Yes);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newNGMessageRoutedEventArgs = new NGMessageRoutedEventArgs();
            // Action is the only payload, so the listener can tell Yes from No only by reading
            // this value.
            newNGMessageRoutedEventArgs.Action = action;
            newNGMessageRoutedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newNGMessageRoutedEventArgs);
        }
    }
}
