/*
 * A dialog body that turns each of its three button clicks into one routed event carrying a
 * different action: Cancel, SelectSymbol or SelectNewLogo. The control closes nothing itself;
 * whatever element handles NGMessageRoutedEvent reads the Action to learn which button was
 * pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
 
    public partial class MessageDialogLS2208SelectScanner : UserControl
    {
        #region Constructors

        public MessageDialogLS2208SelectScanner() {
            InitializeComponent();
        }

        #endregion Constructors
        #region Event Handlers

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        #endregion Event Handlers
        #region Helper Methods

        /// <summary>
        /// Builds new event args for each click, then sets the action and the routed event
        /// identity. It raises the event from this control, so its route starts here.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action) {
            NGMessageRoutedEventArgs e = new NGMessageRoutedEventArgs();
            e.Action = action;
            e.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(e);
        }

        #endregion Helper Methods

        private void btnSymbol_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.SelectSymbol);
        }

        private void btnNewLogo_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.SelectNewLogo);
        }

    }
}
