/*
 * Offers cable-settings follow-ups and reports the pick as one routed event: Cancel, firmware
 * update and barcode printing each map to their own action value. The control does nothing itself
 * beyond raising the event; the element that handles it decides what runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    public partial class MessageProgramCableSettingsPrompt : UserControl
    {
        public MessageProgramCableSettingsPrompt()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Cancel);
        }

        private void btnUpdateFirmware_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.UpdateFirmware);
        }

        private void btnPrintBarcodes_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.PrintBarcodes);
        }

        /// <summary>
        /// Each click builds fresh args, so no action value carries over from an earlier click.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
