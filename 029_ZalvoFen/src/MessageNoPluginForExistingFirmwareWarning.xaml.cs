/*
 * Shows a warning that no plugin exists for the existing firmware. Its single Close button reports
 * MessageActionType.Close by raising NGMessageRoutedEvent from this control.
 */
using NGHelp;
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageNoPluginForExistingFirmwareWarning : UserControl
    {
        public MessageNoPluginForExistingFirmwareWarning()
        {
            this.InitializeComponent();           
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Close);
        }

        /// <summary>
        /// The chosen action rides in the event args, and handling is left to whatever listens for
        /// the routed event.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
