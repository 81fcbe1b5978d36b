/*
 * A general information body. The constructor puts the caller's text into the message block
 * unchanged, and the OK button sends the Close action outward as a routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
    public partial class MessageMDFInfo : UserControl
    {
        #region Constructors

        public MessageMDFInfo(string MessageContent) {
            InitializeComponent();
            // Set after InitializeComponent, because the named text block exists only once the
            // markup has been loaded.
            tbkUserMessage.Text = MessageContent;
        }

        #endregion Constructors

        #region Event Handlers
        private void btnOk_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Close);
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
