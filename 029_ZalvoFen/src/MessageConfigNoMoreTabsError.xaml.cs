/*
 * Code-behind for a message control that offers only a Cancel action. Clicking Cancel raises the
 * shared NGMessage routed event with MessageActionType.Cancel, so whatever element hosts the
 * control can read the result and close the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageConfigNoMoreTabsError : UserControl
    {
        public MessageConfigNoMoreTabsError()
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
            newNGMessageRoutedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            // RaiseEvent starts the event at this control and routes it through the element tree,
            // which is how a host outside this control receives the chosen action.
            this.RaiseEvent(newNGMessageRoutedEventArgs);
        }

    }
}
