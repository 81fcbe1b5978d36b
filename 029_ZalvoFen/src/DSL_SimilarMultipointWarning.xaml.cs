/*
 * Displays a warning with a cancel button; a click is turned into the shared NGMessage routed
 * event carrying the Cancel action, raised from this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using MeltaLor;

namespace ZalvoFen
{
    public partial class DSL_SimilarMultipointWarning : UserControl
    {
        public DSL_SimilarMultipointWarning()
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
            // RaiseEvent requires the args to carry a routed event, so this assignment has to come
            // first.
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }
    }
}
