/*
 * Presents a three-button question, mapping the Yes, No and Cancel buttons to the matching
 * MessageActionType values raised through NGMessageRoutedEvent.
 */
using NGHelp;
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessagePreferencesExit : UserControl
    {
        public MessagePreferencesExit()
        {
            this.InitializeComponent();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
        }

        /// <summary>
        /// No is a separate action from Cancel, so a listener can tell a negative answer apart from
        /// dismissing the question.
        /// </summary>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// Raises the chosen action from this control for a listener of NGMessageRoutedEvent to
        /// handle.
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
