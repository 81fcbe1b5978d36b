/*
 * Shows a dialog that lists scanner firmware marked unavailable for a plug-in and reports the
 * user's answer as a routed event. The constructor fills the plug-in name and the firmware list
 * from the dictionary it is given. The copy button then rebuilds the message for the clipboard
 * from those two text blocks, not from the dictionary. Yes and No clicks each raise
 * NGMessageRoutedEvent with the matching action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using ZalvoFen.Properties;
using System.Text;

namespace ZalvoFen
{
    public partial class MessageCheckForUpdatesScannerNotFoundInfo : UserControl
    {
        /// <summary>
        /// Constructor for MessageCheckForUpdatesScannerNotFoundInfo() Class
        /// </summary>
        /// <param name="scannerPluginList">Scanner plug-in versions; firmware that is not available is listed</param>
        public MessageCheckForUpdatesScannerNotFoundInfo(SortedDictionary<String, ScannerPlugInVersion> scannerPluginList)
        {
            InitializeComponent();

            // An empty dictionary leaves both text blocks untouched; the check also keeps First()
            // from throwing on empty input.
            if (scannerPluginList.Count != 0)
            {

                // SortedDictionary enumerates in key order, so the name shown comes from the entry
                // with the lowest-sorting key.
                tbkPlugin.Text = scannerPluginList.First().Value.PluginName;

                try
                {
                    foreach (ScannerPlugInVersion s in scannerPluginList.Values)
                    {
                        if (!s.IsAvailable)
                        {
                            // Each name gets its own trailing newline, so entries "A" and "B" give
                            // "A\nB\n".
                            tbkFirmware.Text += s.FirmwareDisplayName + Environment.NewLine;
                        }                       
                    }
                }
                catch (Exception e)
                {
                    // A failure here is only written to the console, and the dialog still opens
                    // with whatever text was appended so far.
                    Console.WriteLine(e.ToString());
                }
            }

        }

        /// <summary>
        /// Bubbles Dialog Generated Event (Yes/No/OK/Cancel/Info) to Dialog Server
        /// </summary>
        /// <param name="action"></param>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            // The args carry both the chosen action and the routed event identity that RaiseEvent
            // needs.
            this.RaiseEvent(args);
        }

        #region Events

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Yes);
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.No);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            StringBuilder messageBuilder = new StringBuilder();

            messageBuilder.Append(ZalvoFenRes.AnExactPlugInMatchF_Message877 + Environment.NewLine);
            messageBuilder.Append(Environment.NewLine);
            messageBuilder.Append(ZalvoFenRes.ScannerPlugIn301 + tbkPlugin.Text + Environment.NewLine);
            // Each newline gains trailing spaces so later names line up under the first; "A\nB\n"
            // becomes "A\n   B\n   ", leaving an indented empty last line.
            messageBuilder.Append("Firmware        : " + tbkFirmware.Text.Replace(Environment.NewLine, Environment.NewLine + "                  ")); // Plugin name occupies a correspondingly smaller space

            Clipboard.SetText(messageBuilder.ToString());
        }

        #endregion

        private void ucMessageConfigIncompatible_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
