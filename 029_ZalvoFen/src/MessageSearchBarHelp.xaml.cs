/*
 * Code-behind for a search bar help control. OK raises the shared routed message event with OK,
 * and Copy puts both help text blocks on the clipboard.
 */
using System.Windows;
using System.Windows.Controls;
using System;

namespace ZalvoFen
{
    public partial class MessageSearchBarHelp : UserControl
    {
        public MessageSearchBarHelp()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.OK);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The two newlines keep a blank line between the first and second help paragraphs in
            // the copied text.
            System.Windows.Clipboard.SetText(tbkUserMessage.Text + System.Environment.NewLine + System.Environment.NewLine + tbkUserMessage2.Text);
        }

        /// <summary>
        /// The host tells these controls apart only by the Action in the args, which here is always
        /// OK.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newArgs = new NGMessageRoutedEventArgs();
            newArgs.Action = action;
            newArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            base.RaiseEvent(newArgs);
        }
    }
}
