/*
 * Message body for a configuration read error. Its only action is the cancel button, which raises
 * the shared NGMessageRoutedEvent from this control with a CANCEL action.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageConfigReadError.xaml
    /// </summary>

    public partial class MessageConfigReadError: UserControl
    {
        public MessageConfigReadError()
        {
            InitializeComponent();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CANCEL);
        }
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            arg.Action = action;
            // Set before RaiseEvent, which throws when no routed event is assigned.
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(arg);
        }

    }
}
