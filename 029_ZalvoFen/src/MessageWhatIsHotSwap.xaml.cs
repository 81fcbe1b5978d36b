/*
 * Shows a fixed help message as a user control and offers two actions on it. Cancel raises the
 * bubbling NGMessageRouted event with a CANCEL action so that an ancestor can close the message.
 * Copy puts the text of the message's text blocks on the clipboard as one plain-text block.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageWhatIsHotSwap : UserControl
    {
        public MessageWhatIsHotSwap()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CANCEL);
        }
        /// <summary>
        /// Wraps the action in NGMessageRoutedEventArgs. RoutedEvent has to be set before
        /// RaiseEvent, which rejects args without one. The event then bubbles from this control to
        /// its ancestors.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Joins the blocks in reading order, not by number. The 5b, 5c and 5d pieces form one
            // line, with 5a on the next line. Each LED row joins its label block with its
            // description blocks. The last three points get a "- " prefix, but their heading does
            // not. Blank lines separate the groups.
            Clipboard.SetText(tbkUserMessage.Text + Environment.NewLine + Environment.NewLine +
                              tblLineMain1.Text + tblLineMain2.Text + tblLineMain3.Text + tblLineMain4.Text + tblLineMain5.Text + Environment.NewLine +               
                              Environment.NewLine + tblItem1.Text +Environment.NewLine +
                              tblItem2.Text + Environment.NewLine +
                              tblItem3.Text + Environment.NewLine +
                              tblItem4.Text + Environment.NewLine +
                              tblItem5b.Text + tblItem5c.Text + tblItem5d.Text + Environment.NewLine + tblItem5a.Text + Environment.NewLine + Environment.NewLine +
                              tblItemLEDHeading.Text+Environment.NewLine +
                              tblItemLEDText.Text+Environment.NewLine + Environment.NewLine +
                              tblItemLED1.Text + tblItemLED11a.Text + tblItemLED11b.Text + Environment.NewLine +
                              tblItemLED2.Text + tblItemLED21.Text + Environment.NewLine +
                              tblItemLED3.Text + tblItemLED31.Text + Environment.NewLine +
                              tblItemLED4.Text + tblItemLED41.Text + Environment.NewLine + Environment.NewLine +
                              tblItem6.Text + Environment.NewLine +
                              Environment.NewLine + tblItem7.Text + Environment.NewLine +
                              tblItem8.Text + Environment.NewLine +
                              tblItem9.Text + Environment.NewLine +
                              tblItem10.Text + Environment.NewLine + Environment.NewLine +
                              tblItem11Heading.Text + Environment.NewLine + "- " +
                              tblItem11a.Text + Environment.NewLine + "- " +
                              tblItem11b.Text + Environment.NewLine + "- " +
                              tblItem11.Text              
              );
        }
    }
}
