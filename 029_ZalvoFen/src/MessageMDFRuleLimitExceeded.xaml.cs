/*
 * A message body shown when the rule limit has been reached. The constructor sets its text from a
 * resource string, and its Cancel button sends the Cancel action outward as a routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
    public partial class MessageMDFRuleLimitExceeded : UserControl
    {
        #region Constructors

        public MessageMDFRuleLimitExceeded() {
            InitializeComponent();

            // Assigned after InitializeComponent, so this resource string replaces any text set in
            // the markup.
            tbkUserMessage.Text = ZalvoFen.Properties.ZalvoFenRes.OnlyNoOfRules_Message1006;
        }

        #endregion Constructors

        #region Event Handlers

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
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
