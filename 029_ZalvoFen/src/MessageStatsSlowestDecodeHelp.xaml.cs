/*
 * A help message control with an Ok button and a copy button. Ok raises NGMessageRoutedEvent with
 * the Ok action. Copy puts the displayed help text on the clipboard as one string.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageStatsSlowestDecodeHelp : UserControl
    {
        public MessageStatsSlowestDecodeHelp()
        {
            InitializeComponent();
        }

        // copy to clipboard
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Not every pair of blocks is separated: 2 and 3 are joined without a newline, and so
            // are 4 and 5. The clipboard text keeps those pairs on one line each, after a blank
            // line that follows the first block.
            Clipboard.SetText(tbkUserMessage.Text + Environment.NewLine + Environment.NewLine + tbkUserMessage1.Text + Environment.NewLine + tbkUserMessage1a.Text + Environment.NewLine + tbkUserMessage1b.Text + Environment.NewLine + tbkUserMessage2.Text + tbkUserMessage3.Text + Environment.NewLine + tbkUserMessage4.Text + tbkUserMessage5.Text);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Ok);
        }

        /// <summary>
        /// rise NGMessageDialogRoutedEvent
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs dialogResult = new NGMessageRoutedEventArgs();
            dialogResult.Action = action;
            dialogResult.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(dialogResult);
        }
    }
}
