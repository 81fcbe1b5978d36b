/*
 * Asks the user to confirm deleting one MDF group and puts the group number into the title and
 * message text when the control is built. A confirm checkbox turns the Yes button on and off. Yes,
 * No and Copy are handled here, and the user's answer is reported by raising the shared NG message
 * routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using MeltaLor;
using System.Windows.Controls.Primitives;
using DorriLia;

namespace ZalvoFen
{
    public partial class MessageDeleteMDFGroup : UserControl
    {

        public MessageDeleteMDFGroup(int GroupToDel)
        {
            InitializeComponent();
            // Replace swaps every "X" in the text, so any other capital X in the wording would
            // change too. For example, with GroupToDel 7 each X becomes "7".
            tbkUserMessage.Text = tbkUserMessage.Text.Replace("X", Convert.ToString(GroupToDel));
            tbkMessageTitle.Text = tbkMessageTitle.Text.Replace("X", Convert.ToString(GroupToDel));
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);
        }


        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The two message blocks are joined with one blank line between them.
            System.Windows.Clipboard.SetText(tbkUserMessage.Text + Environment.NewLine + Environment.NewLine + tbkUserMessage2.Text);
        }

        /// <summary>
        /// Yes stays usable only while the box is ticked. Its starting state comes from the markup.
        /// </summary>
        private void cbConfirm_Checked(object sender, RoutedEventArgs e)
        {
            btnYes.IsEnabled = true;
        }

        private void cbConfirm_Unchecked(object sender, RoutedEventArgs e)
        {
            btnYes.IsEnabled = false;
        }


        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {

            NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
            eventArg.Action = action;
            eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(eventArg);
        }

    }
}
