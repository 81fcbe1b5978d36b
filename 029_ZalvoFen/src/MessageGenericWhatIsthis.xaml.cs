/*
 * Code-behind for a generic message control that shows a heading, a body and an optional link
 * line. Alongside the display it builds copyMessage, a plain-text copy of what is shown, which the
 * Copy button places on the clipboard. A help link opens a URL supplied by VendorInfo, and any
 * failure to launch it may be reported in a message box. Cancel raises the shared NGMessage routed
 * event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics;

using static MeltaLor.GlobalEnumerations;
using NGCompositeControls;
using System.Windows.Threading;
using NGVendor;

namespace ZalvoFen
{
    #region MessageGenericWhatIsthis

    public partial class MessageGenericWhatIsthis : UserControl
    {
        /// <summary>
        /// This text grows in step with the displayed content. For example, heading "A" and body
        /// "B" give "A" + NewLine + NewLine + "B".
        /// </summary>
        private string copyMessage = "";

        public MessageGenericWhatIsthis(string Heading, string Body)
        {
            InitializeComponent();
            // A null heading fails this check and takes the else branch, where string
            // concatenation treats null as empty, so the copied text starts with two newlines.
            if (Heading == "")
            {
                spnMsgHeadingAll.Text = "";
            }
            else
            {
                spnMsgHeading.Text = Heading;
                copyMessage += Heading + Environment.NewLine + Environment.NewLine;
            }
            copyMessage += Body;
            spnMsgBody.Text = String.Empty;
            spnMsgBody.Text = Body;
        }

        /// <summary>
        /// The displayed link text is replaced on each call, but copyMessage is appended to each
        /// time. Calling this twice therefore puts both link lines into the copied text, and text
        /// and link are joined with no separator.
        /// </summary>
        public void SetHyperlink(string text, string link)
        {
            spLinkText.Inlines.Clear();
            spLinkText.Inlines.Add(text);
            hyperlinkText.Text = link;
            txtHyperlinkMessage.Visibility = Visibility.Visible;
            copyMessage += Environment.NewLine + Environment.NewLine + text + link;
        }

        public void IncreaseTextWidth()
        {
            // This sets a fixed width for long messages and is not undone anywhere in this class.
            tbkUserMessage.Width = 600;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs eventargs = new NGMessageRoutedEventArgs();
            eventargs.Action = action;
            eventargs.RoutedEvent = ZalvoFen.NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(eventargs);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // copyMessage is never null, because it starts as an empty string and only grows by
            // concatenation.
            Clipboard.SetText(copyMessage);
        }

        private void HypLinkHelp_Click(object sender, RoutedEventArgs e)
        {
            showWebPage(VendorInfo.GetString(VendorInfo.StringKey.HyperLinkWhatIsThis));
        }

        private void showWebPage(String URL)
        {
            try
            {
                Process.Start(URL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                // Only a Win32Exception with this exact ErrorCode shows its message. Other
                // Win32Exceptions are caught and nothing is shown.
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                // Any other launch failure shows its message to the user instead of escaping the
                // click handler.
                MessageBox.Show(other.Message);
            }
        }
    }
    #endregion  
}
