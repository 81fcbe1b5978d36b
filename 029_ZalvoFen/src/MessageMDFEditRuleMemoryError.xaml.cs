/*
 * The counterpart error body for editing a rule beyond a memory limit. The caller sets the limit
 * text through SetMemoryLimit after construction, and the Cancel button sends the Cancel action
 * outward as a routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
    public partial class MessageMDFEditRuleMemoryError : UserControl
    {
        #region Constructors

        public MessageMDFEditRuleMemoryError() {
            InitializeComponent();
            
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The span's inlines are cleared first, so each call replaces the earlier text instead of
        /// adding to it. For example, passing "512" and then "1024" leaves only "1024".
        /// </summary>
        public void SetMemoryLimit(string limit) {
            spnMemoryLimit.Inlines.Clear();
            spnMemoryLimit.Inlines.Add(limit);
        }

        #endregion Public Methods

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
