/*
 * Code-behind for a scan tone error control whose title and message come from the constructor.
 * Cancel raises NO through the shared routed message event. Copy puts the message on the clipboard
 * without the title.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageScanToneError : UserControl
    {
        /// <summary>
        /// Both strings are written unchanged into the text blocks, so callers must pass the final
        /// display text.
        /// </summary>
        public MessageScanToneError(string title, string message)
        {
            InitializeComponent();
            SetTitleAndMessage(title, message);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel maps to NO, not CLOSE, for the host handling the event.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NO);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Clipboard.SetText(tbkUserMessage.Text);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newArgs = new NGMessageRoutedEventArgs();
            newArgs.Action = action;
            newArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            base.RaiseEvent(newArgs);
        }

        private void SetTitleAndMessage(string title , string message)
        {
            tbkMessageTitle.Text = title;
            tbkUserMessage.Text = message;
        }
    }
}
