/*
 * Shows a warning that names a rule and turns each of its three buttons into one routed event,
 * raised from this control, whose Action tells an ancestor which choice was made. Callers set the
 * rule name after construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    public partial class MessageADFSaveRuleWarning : UserControl
    {
        public MessageADFSaveRuleWarning()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A trailing space is appended, and a null name gives just that space, because C#
        /// concatenation treats null as empty.
        /// </summary>
        public void SetRuleName(string RuleName)
        {
            spnRuleName.Text = RuleName + " ";
        }

        /// <summary>
        /// The No button reports Yes and the Yes button reports OK, so handlers must match on those
        /// values.
        /// </summary>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Yes);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.OK);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(MessageActionType.Cancel);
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
