/*
 * Asks whether to restart the utility and raises a routed event carrying the answer in Action; any
 * restart happens in the element that handles the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    public partial class MessageRestartUtilityPrompt : UserControl
    {
        public MessageRestartUtilityPrompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No sends Yes, matching the pairing in the other prompts, so Yes here means the user
        /// declined.
        /// </summary>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Yes);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.OK);
        }

        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
