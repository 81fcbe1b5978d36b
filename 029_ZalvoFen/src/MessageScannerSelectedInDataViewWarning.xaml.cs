/*
 * Shows a warning about a scanner selected in the data view; its one handled button, Cancel,
 * raises a routed event with Action set to Cancel for an ancestor to act on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    public partial class MessageScannerSelectedInDataViewWarning : UserControl
    {
        public MessageScannerSelectedInDataViewWarning()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Cancel);
        }

        /// <summary>
        /// RoutedEvent must be set before RaiseEvent, because WPF throws when the args carry no
        /// routed event.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
