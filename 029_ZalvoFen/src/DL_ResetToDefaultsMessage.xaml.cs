/*
 * Asks the user to confirm resetting a scanner's parameters to their defaults. It reports the
 * choice as an NGMessage routed event raised from this control for an ancestor to handle:
 * ResetToDefaults for the reset button and Cancel for the cancel button.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// This control hold the dialog that's display when the user chooses to
    /// reset a scanner's parameter values back to the defaults.
    /// </summary>
    public partial class DL_ResetToDefaultsMessage : UserControl
    {
        #region CONSTRUCTOR

        public DL_ResetToDefaultsMessage()
        {
            InitializeComponent();
        }

        #endregion

        #region EVENTS
               
        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.ResetToDefaults);
        }

        /// <summary>
        /// Both buttons share this helper, so the host tells them apart only by the Action value
        /// set on the event arguments.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs ngMessageRoutedEvent = new NGMessageRoutedEventArgs();
            ngMessageRoutedEvent.Action = action;
            ngMessageRoutedEvent.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(ngMessageRoutedEvent);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        #endregion
    }
}
