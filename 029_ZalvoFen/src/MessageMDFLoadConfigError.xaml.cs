/*
 * An error body for a configuration that failed to load. Its Close button raises the Cancel
 * action, and its Copy button puts the shown message and steps on the clipboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
    public partial class MessageMDFLoadConfigError : UserControl
    {
        #region Constructors

        public MessageMDFLoadConfigError() {
            InitializeComponent();
        }

        #endregion Constructors

        #region Event Handlers

        /// <summary>
        /// Sends Cancel rather than Close, even though the button is labelled Close in code.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e) {
            // Copies the message, then a blank line, then the two step texts on separate lines.
            // All of them are read from the displayed blocks at click time.
            Clipboard.SetText(tbkUserMessage.Text + System.Environment.NewLine + System.Environment.NewLine + tblStep1.Text + System.Environment.NewLine + tblStep2.Text);
        }

        #endregion Event Handlers

        #region Helper Methods

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action) {
            NGMessageRoutedEventArgs e = new NGMessageRoutedEventArgs();
            e.Action = action;
            e.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(e);
        }

        #endregion Helper Methods
    }
}
