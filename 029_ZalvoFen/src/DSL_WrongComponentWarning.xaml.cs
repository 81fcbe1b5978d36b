/*
 * Presents a warning with one handled button, cancel, which raises the shared NGMessage routed
 * event with the Cancel action from this control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using MeltaLor;

namespace ZalvoFen
{
    public partial class DSL_WrongComponentWarning : UserControl
    {

        public DSL_WrongComponentWarning()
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
            // Must precede RaiseEvent, because the args need a routed event identifier before they
            // can be raised.
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }
    }
}
