/*
 * An error body for adding a rule beyond a memory limit. The caller fills in the limit text with
 * SetMemoryLimit after construction, and the Cancel button reports back through a routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
    public partial class MessageMDFAddRuleMemoryError : UserControl
    {
        #region Constructors

        public MessageMDFAddRuleMemoryError() {
            InitializeComponent();      
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Clears the span's inlines before adding the text, so a second call replaces the shown
        /// limit instead of appending to it. The string is shown exactly as given, with no
        /// formatting.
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
