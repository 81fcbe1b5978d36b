/*
 * Shows a report message whose only button is Cancel. Clicking it raises NGMessageRoutedEvent
 * carrying Cancel on this control, so an element higher in the tree that handles that event
 * receives the result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorriLia;
using static MeltaLor.GlobalEnumerations;
using NGReportGen;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class UpdateHistoryReport_NoUpdates : UserControl
    {
        public UpdateHistoryReport_NoUpdates()
        {
            InitializeComponent();
        }

        #region Events Functions

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MessageActionType.Cancel);
        }
        #endregion

        #region Helper Functions

        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            // The action and the routed event identity must both be set before RaiseEvent.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

        #endregion
    }
}
