/*
 * Offers four choices when no USB scanner is found: print a barcode, click here, try again, or
 * cancel. Each button only raises NGMessageRoutedEvent with its matching action, and nothing else
 * is done in this control beyond reporting the choice.
 */
using NGHelp;
using ZalvoFen.Properties;
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageNoUSBScannersFound : UserControl
    {
        public MessageNoUSBScannersFound()
        {
            this.InitializeComponent();
        }

        private void btnPrintUSBBarcode_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Print);
        }

        private void btnClickHere_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.ClickHere);
        }

        /// <summary>
        /// Try Again is reported as MessageActionType.Yes rather than a dedicated action, so
        /// listeners see a retry as Yes.
        /// </summary>
        private void btnTryAgain_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// Builds the args with the action and raises them from this control, so a listener for
        /// NGMessageRoutedEvent above it receives the action.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
