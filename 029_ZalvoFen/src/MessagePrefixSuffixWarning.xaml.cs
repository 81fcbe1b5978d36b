/*
 * Asks a yes or no question whose wording is fixed in the markup. It reports the answer by raising
 * the shared message routed event with YES or NO as its action, and whatever handles that event
 * decides what follows.
 */
using System.Windows;
using System.Windows.Controls;

using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessagePrefixSuffixWarning.xaml
    /// </summary>
    public partial class MessagePrefixSuffixWarning : UserControl
    {

        public MessagePrefixSuffixWarning()
        {
            this.InitializeComponent();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            // Raise no clicked event
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NO);
        }
        
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Raise yes clicked event
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.YES);
        }
        
        /// <summary>
        /// RoutedEvent is set before RaiseEvent because WPF requires the args to name the event
        /// being raised.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // Raise NG Message dialog's routed event
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
