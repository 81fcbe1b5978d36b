/*
 * Warning dialog with two buttons, where OK closes it positively and Cancel closes it negatively.
 * Both report back through the shared message routed event, so the listener decides what to do
 * from the Action alone.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageADFRemoveCriteriaWarning.xaml
    /// </summary>
    public partial class MessageADFRemoveCriteriaWarning : UserControl
    {
        public MessageADFRemoveCriteriaWarning()
        {
            this.InitializeComponent();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedPositively);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative);
        }

        /// <summary>
        /// Every close of this dialog goes through here, and only the Action value differs between
        /// the two buttons.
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
