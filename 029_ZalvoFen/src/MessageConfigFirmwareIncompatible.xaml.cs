/*
 * WPF user control offering Yes and Cancel, with no No option. Both click handlers feed their
 * MessageActionType into one helper, which builds a message routed event and raises it from this
 * control, so the receiving code must expect Yes or Cancel here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageConfigFirmwareIncompatible : UserControl
    {
        public MessageConfigFirmwareIncompatible()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Yes);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            // The helper is private, so buttons are the only way this control raises the event.
            NGMessageRoutedEventArgs newNGMessageRoutedEventArgs = new NGMessageRoutedEventArgs();
            newNGMessageRoutedEventArgs.Action = action;
            newNGMessageRoutedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newNGMessageRoutedEventArgs);
        }
    }
}
