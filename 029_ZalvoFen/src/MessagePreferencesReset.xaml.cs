/*
 * Asks whether to reset preferences and raises the answer as a routed event from this control, so
 * the ancestor that handles it reads the choice from Action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    public partial class MessagePreferencesReset : UserControl
    {
        public MessagePreferencesReset()
        {
            InitializeComponent();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.OK);
        }

        /// <summary>
        /// No is reported as Yes and Yes as OK, the same pairing the other prompts use, so a
        /// handler keyed on Yes is handling No.
        /// </summary>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Yes);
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
