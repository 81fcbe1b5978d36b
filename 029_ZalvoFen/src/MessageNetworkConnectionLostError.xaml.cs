/*
 * Displays a network-connection-lost error whose only action is Cancel. The control reports it by
 * raising NGMessageRoutedEvent from itself.
 */
using NGHelp;
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageNetworkConnectionLostError : UserControl
    {
        public MessageNetworkConnectionLostError()
        {
            this.InitializeComponent();
            
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// Wraps the action in NGMessageRoutedEventArgs and raises it on this control, so a
        /// listener for NGMessageRoutedEvent higher in the element tree receives it.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

    }
}
