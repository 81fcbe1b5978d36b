/*
 * Warns before a reboot and lets the user cancel, continue or reboot, each choice raising one
 * routed event whose Action identifies it to the ancestor that handles it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    public partial class MessageRebootBarcodeWarning : UserControl
    {
        public MessageRebootBarcodeWarning()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Cancel);
        }

        /// <summary>
        /// Continue maps to OK and Reboot to Yes, so handlers tell the two proceeding choices apart
        /// by these values.
        /// </summary>
        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.OK);
        }

        private void btnReboot_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Yes);
        }

        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
