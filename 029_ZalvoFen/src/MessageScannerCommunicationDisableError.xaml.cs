/*
 * Error notice with a single OK button, which closes it positively through the shared message
 * routed event, even though it reports an error.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageScannerCommunicationDisableError.xaml
    /// </summary>
    public partial class MessageScannerCommunicationDisableError : UserControl
    {
        public MessageScannerCommunicationDisableError()
        {
            this.InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedPositively);
        }

        /// <summary>
        /// Only MessageClosedPositively is raised from here, so the listener cannot tell a
        /// dismissal from a confirmation.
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
