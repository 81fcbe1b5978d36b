/*
 * A message control with an Ok button and a copy button. Ok raises NGMessageRoutedEvent with the
 * Ok action for a handler further up the tree. Copy gathers the texts of five text blocks into one
 * clipboard string.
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
    public partial class MessageStatsNoDecodesAvailable : UserControl
    {
        public MessageStatsNoDecodesAvailable()
        {
            InitializeComponent();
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

        // copy to clipboard
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The first block is followed by a blank line, and the next four follow on their own
            // lines. For example, texts A to E give "A", blank line, "B", "C", "D", "E".
            Clipboard.SetText(tbkUserMessage.Text + Environment.NewLine + Environment.NewLine + tbkUserMessage1.Text + Environment.NewLine + tbkUserMessage2.Text + Environment.NewLine + tbkUserMessage3.Text + Environment.NewLine + tbkUserMessage4.Text);
        }

    }
}
