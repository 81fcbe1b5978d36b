/*
 * Error dialog whose only exit is the close button, which always closes it negatively through the
 * shared message routed event.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageADFIncompatibilityError.xaml
    /// </summary>
    public partial class MessageAdfIncompatibilityError : UserControl
    {
        public MessageAdfIncompatibilityError()
        {
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative);
        }

        /// <summary>
        /// Fills the event arguments with the given action and the shared routed event, then raises
        /// them from this control.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // raise the RoutedEvent
            var args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
