/*
 * WPF user control that reports a scanner error and offers Cancel and Copy buttons.
 * SetScannerDetails shows the model, firmware and serial in three spans and also stores them in
 * fields. btnCopy_Click later joins those fields with the message texts into one clipboard string.
 * Cancel raises a message routed event carrying MessageActionType.Cancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DorriLia;

namespace ZalvoFen
{
    public partial class MessageConfigGetScannerPlugInNotFoundError : UserControl
    {
        /// <summary>
        /// These fields are used only for the clipboard text. They stay null until
        /// SetScannerDetails runs, and in that case the concatenation writes nothing for them.
        /// </summary>
        private string Model;
        private string Serialnumber;
        private string Firmwareversion;

        public MessageConfigGetScannerPlugInNotFoundError()
        {
            InitializeComponent();
        }

        public void SetScannerDetails(string model, string firmware, string serail)
        {
            // Clearing each span before adding keeps a repeated call from appending the new value
            // after the old one.
            spnModel.Inlines.Clear();
            spnModel.Inlines.Add(model);
            spnFirmware.Inlines.Clear();
            spnFirmware.Inlines.Add(firmware);
            spnSerial.Inlines.Clear();
            spnSerial.Inlines.Add(serail);

            Model = model;
            Serialnumber = serail;
            Firmwareversion = firmware;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newNGMessageRoutedEventArgs = new NGMessageRoutedEventArgs();
            newNGMessageRoutedEventArgs.Action = action;
            newNGMessageRoutedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newNGMessageRoutedEventArgs);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The resulting layout is: message text, a blank line, three label-and-value lines, a
            // blank line, then the bottom line text.
            Clipboard.SetText(tbkUserMessage.Text + System.Environment.NewLine + System.Environment.NewLine +
                              Properties.ZalvoFenRes.ScannerModel239 + Model + System.Environment.NewLine +
                              Properties.ZalvoFenRes.SerialNumber240 + Serialnumber + System.Environment.NewLine +
                              Properties.ZalvoFenRes.FirmwareVersion330 + Firmwareversion + System.Environment.NewLine + System.Environment.NewLine +
                              txtBottomLine.Text);
        }
    }
}
