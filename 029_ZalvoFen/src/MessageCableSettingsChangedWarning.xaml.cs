/*
 * WPF user control offering only a Cancel choice: its button handler turns the click into a
 * message routed event carrying MessageActionType.Cancel and raises it from this control, so a
 * listening element can act on it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageCableSettingsChangedWarning : UserControl
    {
        public MessageCableSettingsChangedWarning()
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
            // Without the RoutedEvent set, WPF has no event to route and rejects the RaiseEvent
            // call.
            newNGMessageRoutedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newNGMessageRoutedEventArgs);
        }
    }
}
