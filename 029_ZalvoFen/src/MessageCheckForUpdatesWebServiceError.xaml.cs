/*
 * WPF user control with only a Cancel button. Clicking it sends MessageActionType.Cancel through
 * the same message routed event that the other message controls raise, so one listener can handle
 * them all.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageCheckForUpdatesWebServiceError : UserControl
    {
        public MessageCheckForUpdatesWebServiceError()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            // A new args object is built on each click, so no action value carries over between
            // raises.
            NGMessageRoutedEventArgs newNGMessageRoutedEventArgs = new NGMessageRoutedEventArgs();
            newNGMessageRoutedEventArgs.Action = action;
            newNGMessageRoutedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newNGMessageRoutedEventArgs);
        }
    }
}
