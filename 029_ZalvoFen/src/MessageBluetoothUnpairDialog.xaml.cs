/*
 * Notice dialog with a single OK button, which always closes it positively through the shared
 * message routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageBluetoothUnpairDialog.xaml
    /// </summary>
    public partial class MessageBluetoothUnpairDialog : UserControl
    {
        public MessageBluetoothUnpairDialog()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedPositively);
        }

        /// <summary>
        /// The listener sees MessageClosedPositively from this dialog, because no path here raises
        /// any other action.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // raise the RoutedEvent
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
