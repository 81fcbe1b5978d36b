/*
 * Another no-USB-scanner message. Print, Refresh and Cancel are reported by raising
 * NGMessageRoutedEvent, while Learn More opens help directly.
 */
using NGHelp;
using ZalvoFen.Properties;
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageNoUSBScannersFoundDSL : UserControl
    {
        public MessageNoUSBScannersFoundDSL()
        {
            this.InitializeComponent();
        }

        private void btnPrintUSBBarcode_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Print);
        }

        /// <summary>
        /// This is the only button here that does not raise the routed event. It calls
        /// NGHelpProvider itself, so listeners get no action from it.
        /// </summary>
        private void btnLearnMore_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowAutoDetectRSMOverview();
        }

        /// <summary>
        /// Refresh is reported as Yes, the same action MessageNoUSBScannersFound uses for Try
        /// Again.
        /// </summary>
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// Packs the action into NGMessageRoutedEventArgs and raises it from this control for
        /// whatever listens above it.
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
