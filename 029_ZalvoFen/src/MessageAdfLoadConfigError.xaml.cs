/*
 * Error dialog that closes negatively through the shared message routed event. It also lets the
 * user copy the message text shown in tbkUserMessage to the clipboard without closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageADFLoadConfigError.xaml
    /// </summary>
    public partial class MessageAdfLoadConfigError : UserControl
    {

        public MessageAdfLoadConfigError()
        {
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // raise the RoutedEvent
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }

        /// <summary>
        /// A newline is appended to the copied text, so pasting it ends the line; the dialog stays
        /// open after copying.
        /// </summary>
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(tbkUserMessage.Text + Environment.NewLine);
        }
    }
}
