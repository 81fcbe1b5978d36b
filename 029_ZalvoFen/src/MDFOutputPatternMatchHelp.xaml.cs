/*
 * Help panel explaining the output-if-pattern-match options. The constructor picks the title and
 * first message from IsOutputIfMatch and shows the fourth message only for advanced settings. It
 * also builds the plain text that the Copy button puts on the clipboard, so the screen and the
 * copied text are chosen by the same two flags.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MDFOutputPatternMatchHelp.xaml
    /// </summary>
    public partial class MDFOutputPatternMatchHelp : UserControl
    {
        /// <summary>
        /// Holds the clipboard text. It is filled once in the constructor and is not rebuilt
        /// afterwards.
        /// </summary>
        string CopyString = "";
        /// <summary>
        /// Field initializers run before the constructor body, so this text is ready when
        /// CopyString is built. Each of the transmit and discard lines ends with a blank line.
        /// </summary>
        string CommonContent = ZalvoFen.Properties.ZalvoFenRes.TransmitBarCode320 + ZalvoFen.Properties.ZalvoFenRes.ThisBarCodeWillBeTra_Message879 + Environment.NewLine + Environment.NewLine +
                                ZalvoFen.Properties.ZalvoFenRes.DiscardBarCode274 + ZalvoFen.Properties.ZalvoFenRes.ThisBarCodeWillBeDis_Message869 + Environment.NewLine + Environment.NewLine;
        string AdvSettingsContent = ZalvoFen.Properties.ZalvoFenRes.TransmitBarCodeOnly_Message1033 + ZalvoFen.Properties.ZalvoFenRes.IfThePatternMatchCri_Message1032;
       

        public MDFOutputPatternMatchHelp(bool IsOutputIfMatch, bool IsAdvSettings)
        {
            InitializeComponent();

            if (IsOutputIfMatch)
            {
                tbkMessageTitle.Text = ZalvoFen.Properties.ZalvoFenRes.OutputIfPatternMatch_Message443;
                tbkUserMessage1.Text = ZalvoFen.Properties.ZalvoFenRes.OutputIfPatternMatch_Message888;
            }
            else
            {
                tbkMessageTitle.Text = ZalvoFen.Properties.ZalvoFenRes.OutputIfNoPatternMat_Message477;
                // With no first message, the copied text starts with the two line breaks added
                // below.
                tbkUserMessage1.Text = "";
            }

            // The title is never part of the copied text. For example, with IsOutputIfMatch false
            // and IsAdvSettings true the result is two line breaks, then CommonContent, then
            // AdvSettingsContent.
            CopyString = tbkUserMessage1.Text + Environment.NewLine + Environment.NewLine + CommonContent;
            if (IsAdvSettings)
            {
                tbkUserMessage4.Visibility = Visibility.Visible;
                CopyString = CopyString + AdvSettingsContent;
            }
            else
            {
                tbkUserMessage4.Visibility = Visibility.Collapsed;

            }
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(CopyString);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.OK);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
            eventArg.Action = action;
            eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(eventArg);
        }
    }
}
