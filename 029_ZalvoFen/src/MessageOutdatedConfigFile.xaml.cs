/*
 * Shows a fixed message about an outdated config file, built in the constructor by joining three
 * resource strings. Cancel raises the shared message routed event with a NO action, and the copy
 * handler puts the composed message on the clipboard.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using ZalvoFen.Properties;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageOutdatedConfigFile.xaml
    /// </summary>
    public partial class MessageOutdatedConfigFile : UserControl
    {
        public MessageOutdatedConfigFile()
        {
            this.InitializeComponent();
            // Each pair of newlines leaves one blank line between the three resource paragraphs.
            String temp = ZalvoFenRes.ConfigFileForTheSTB3678_Message + Environment.NewLine + Environment.NewLine +
                ZalvoFenRes.InsteadAddTheCableS_Message829 + Environment.NewLine + Environment.NewLine +
                ZalvoFenRes.ThenDeleteThisOutda_Message731;
            tbkUserMessage.Text = temp;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Raise cancel clicked event
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NO);
        }
        
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // Raise NG Message dialog's routed event
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }

        private void btnCopy(object sender, RoutedEventArgs e)
        {
            // Copies the displayed text, so the clipboard matches exactly what the constructor
            // composed.
            Clipboard.SetText(tbkUserMessage.Text);
        }
    }
}
