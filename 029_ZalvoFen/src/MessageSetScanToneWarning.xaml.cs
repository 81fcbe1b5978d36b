/*
 * Code-behind for a warning control that asks whether to change the scan tone. The constructor's
 * message is folded into two resource sentences. Cancel raises NO and Yes raises YES through the
 * shared routed message event.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageSetScanToneWarning : UserControl
    {
        public MessageSetScanToneWarning(string title , string message)
        {
            InitializeComponent();
            SetTitleAndMessage(title, message);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NO);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newArgs = new NGMessageRoutedEventArgs();
            newArgs.Action = action;
            newArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            base.RaiseEvent(newArgs);
        }

        /// <summary>
        /// The message argument is appended to each resource string, with a period after the first
        /// and a question mark after the second. For message "Beep", the second line is the
        /// ChangeScanToneTo325 text followed by "Beep?".
        /// </summary>
        private void SetTitleAndMessage(string title, string message)
        {
            //set the title
            tbkMessageTitle.Text = title;
            //set the message.
            tbkUserMessage.Text = ZalvoFenRes.ToSelectACustomAudio_Message861 + message + ".";
            tbkUserMessage2.Text = ZalvoFenRes.ChangeScanToneTo325 + message + "?";
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.YES);
        }
    }
}
