/*
 * WPF user control for a Yes/No prompt. Its two button handlers each raise a message routed event
 * from this control, and the events differ only in the MessageActionType placed in Action. WPF
 * then delivers the event to whichever element handles that routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageCheckForUpdatesAvailable : UserControl
    {
        public MessageCheckForUpdatesAvailable()
        {
            InitializeComponent();
        }

        private void SetApplicationUpdatesStatus(bool IsAvailable)
		{
		}

		private void SetPlugInUpdateStatus(int UpdatesCount, int NewCount)
		{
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
            newNGMessageRoutedEventArgs.Action = action;
            newNGMessageRoutedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            // The event is raised on this control itself, so handlers attached here or on elements
            // along its route receive it.
            this.RaiseEvent(newNGMessageRoutedEventArgs);
        }

    }
}
