/*
 * Confirmation dialog: checking the confirmation control enables ClearOkButton and unchecking
 * disables it again. Cancel and OK each raise NGMessageRoutedEvent carrying the matching
 * MessageActionType, so whichever element handles that event learns the choice.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for SMSConfirmDisableParamBarcodes.xaml
    /// </summary>
    public partial class SMSConfirmDisableParamBarcodes
    {
        public SMSConfirmDisableParamBarcodes()
        {
            InitializeComponent();
        }

        #region Event Handlers

        private void Confirmation_Checked(object sender, RoutedEventArgs e)
        {
            // OK stays usable only while the confirmation is checked.
            ClearOkButton.IsEnabled = true;
        }

        private void Confirmation_Unchecked(object sender, RoutedEventArgs e)
        {
            ClearOkButton.IsEnabled = false;
        }

        private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.OK);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            // The chosen action and the routed event identity must both be set before RaiseEvent
            // starts the route at this control.
            arg.Action = action;
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(arg);
        }
        #endregion
    }
}
