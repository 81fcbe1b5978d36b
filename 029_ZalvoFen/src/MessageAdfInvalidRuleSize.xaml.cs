/*
 * Error dialog with a single cancel button that always closes it negatively through the shared
 * message routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageADFInvalidRuleSize.xaml
    /// </summary>
    public partial class MessageAdfInvalidRuleSize : UserControl
    {
        public MessageAdfInvalidRuleSize()
        {
            this.InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative);
        }

        /// <summary>
        /// The listener tells dialogs apart by their Action; this one can only send
        /// MessageClosedNegative.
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
