/*
 * Shows a warning whose only handled input is the cancel button, which reports Cancel by raising
 * the shared NGMessage routed event from this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using MeltaLor;

namespace ZalvoFen
{
    public partial class DSL_NoScannerPairedWarning : UserControl
    {

        public DSL_NoScannerPairedWarning()
        {
            InitializeComponent();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();

            newEventArgs.Action = action;
            // Set before RaiseEvent, which needs the args to name a routed event; without it the
            // call fails.
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }
    }
}
