/*
 * Tells the user that MDF advanced settings are not supported. OK reports an OK action through the
 * shared NG message routed event, and Copy puts both message blocks on the clipboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using MeltaLor;
using System.Windows.Controls.Primitives;
using DorriLia;

namespace ZalvoFen
{
    public partial class MessageMDFAdvSettingsNotSupported : UserControl
    {

        public MessageMDFAdvSettingsNotSupported()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The two blocks are joined with one blank line between them.
            System.Windows.Clipboard.SetText(tbkUserMessage.Text + Environment.NewLine + Environment.NewLine + tbkUserMessage2.Text);
        }

        /// <summary>
        /// Raises NGMessageRoutedEvent with the given action so the hosting element can end the
        /// message.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {

            NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
            eventArg.Action = action;
            eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(eventArg);
        }

    }
}
