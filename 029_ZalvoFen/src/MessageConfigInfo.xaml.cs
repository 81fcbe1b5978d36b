/*
 * Shows details of a configuration and its plugin, optionally next to a connected scanner, and
 * lets the user copy them as text or close. The constructor picks one of two layouts from whether
 * scanner details were given and records that choice in IsConnectedScanner. It also builds a
 * newline-separated model list and binds the plugin as DataContext so the XAML fills the plugin
 * fields. The copy handler reads the displayed text blocks and notes back out, so it relies on
 * those fields already being filled. Close raises the shared NGMessage routed event with a Cancel
 * action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageConfigInfo.xaml
    /// </summary>
    public partial class MessageConfigInfo : UserControl
    {
        /// <summary>
        /// Added ConfigName(unique) to display and copy to clipboard - VCSPE-603 
        /// </summary>
        bool IsConnectedScanner;
        /// <summary>
        /// Holds one supported model per line, each followed by Environment.NewLine, so models A
        /// and B give A, newline, B, newline; it stays empty when the plugin has no model list.
        /// </summary>
        string ModelList = "";
        string ConfigName = "";

        /// <summary>
        /// PluginDetails and its Plugin must be non-null because both are dereferenced;
        /// scannerDetails may be null and selects the layout.
        /// </summary>
        public MessageConfigInfo(Scanner PluginDetails, RSMScanner scannerDetails)
        {
            this.InitializeComponent();
            this.ConfigName = PluginDetails.ConfigName;
            if (scannerDetails == null)
            {
                this.IsConnectedScanner = false;
                spConnectedScannerDetails.Visibility = Visibility.Collapsed;
                // Without the scanner panel the notes box takes the freed space: 280 here versus
                // 180 when the panel shows.
                txtNotes.Height = 280;
                txtHeading.Text = Properties.ZalvoFenRes.ConfigurationDetails_Message709;
            }

            else
            {
                this.IsConnectedScanner = true;
                spConnectedScannerDetails.Visibility = Visibility.Visible;
                tbkModel.Text = scannerDetails.Model;
                tbkScannerSN.Text = scannerDetails.SerialNumber;
                // The firmware line is a fixed release label and text, followed by the scanner's
                // reported firmware in parentheses.
                tbkScannerFW.Text = Properties.ZalvoFenRes.ReleaseSingle + " XXX - YYYY.MM.DD" + " (" + scannerDetails.Firmware + ")";

                txtNotes.Height = 180;
                
                txtHeading.Text = Properties.ZalvoFenRes.ConfigurationDetails_Message865;
            }

            if (PluginDetails.Plugin.Models != null)
            {
                foreach (string model in PluginDetails.Plugin.Models)
                {
                    ModelList = ModelList + model + Environment.NewLine;
                }
            }
            // Fields bound in XAML resolve against this plugin object, which is why tbkPlugin and
            // tbkFirmwareVal hold values when copying.
            this.DataContext = PluginDetails.Plugin;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Both branches build the same report; the connected branch adds a scanner section
            // with model, serial number and firmware between the plugin firmware and the supported
            // model list.
            if (IsConnectedScanner)
            {
                // Each label is a localized resource string followed directly by the on-screen
                // value, so the copied text mirrors what the dialog shows.
                Clipboard.SetText(Properties.ZalvoFenRes.ConfigurationFileDet_Message521 + ConfigName + Environment.NewLine + Environment.NewLine
                    + "---------------------" + Properties.ZalvoFenRes.PluginDetailsHeading + "---------------------" + Environment.NewLine + Environment.NewLine
                    + Properties.ZalvoFenRes.PlugIn108 + tbkPlugin.Text + Environment.NewLine
                    + Properties.ZalvoFenRes.Firmware126 + tbkFirmwareVal.Text + Environment.NewLine + Environment.NewLine
                    + Properties.ZalvoFenRes.CableC_Message843 + Environment.NewLine + Environment.NewLine
                    + Properties.ZalvoFenRes.Model51 + tbkModel.Text + Environment.NewLine
                    + Properties.ZalvoFenRes.SerialNumber231 + " " + tbkScannerSN.Text + Environment.NewLine
                   
                    + Properties.ZalvoFenRes.Firmware126 + tbkScannerFW.Text + Environment.NewLine + Environment.NewLine
                    + Properties.ZalvoFenRes.SupportedModelList376 + Environment.NewLine + this.ModelList + Environment.NewLine + Environment.NewLine
                    + Properties.ZalvoFenRes.K_Message860 + Environment.NewLine + Environment.NewLine
                    + txtNotes.Text);
            }

            else
            {
                Clipboard.SetText(Properties.ZalvoFenRes.ConfigurationFileDet_Message521 + ConfigName + Environment.NewLine + Environment.NewLine
                    + "---------------------" + Properties.ZalvoFenRes.PluginDetailsHeading + "---------------------" + Environment.NewLine + Environment.NewLine
                    + Properties.ZalvoFenRes.PlugIn108 + tbkPlugin.Text + Environment.NewLine
                    + Properties.ZalvoFenRes.Firmware126 + tbkFirmwareVal.Text + Environment.NewLine + Environment.NewLine
                    + Properties.ZalvoFenRes.SupportedModelList376 + Environment.NewLine + this.ModelList + Environment.NewLine + Environment.NewLine
                    + Properties.ZalvoFenRes.K_Message860 + Environment.NewLine + Environment.NewLine 
                    + txtNotes.Text);
            }
        }

        /// <summary>
        /// Passes the chosen action to the host through the shared routed event; RoutedEvent must
        /// be set before RaiseEvent.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs nGArgs = new NGMessageRoutedEventArgs();

            nGArgs.Action = action;
            nGArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(nGArgs);
        }
    }
}
