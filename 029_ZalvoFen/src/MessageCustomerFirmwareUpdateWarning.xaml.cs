/*
 * Warning about a firmware update, with only Yes and No buttons. Each button raises the shared
 * NGMessageRoutedEvent from this control, carrying YES or NO, so there is no cancel outcome.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageCustomerFirmwareUpdateWarning.xaml
    /// </summary>

    public partial class MessageCustomerFirmwareUpdateWarning: UserControl
    {
        public MessageCustomerFirmwareUpdateWarning()
        {
            InitializeComponent();
        }
 
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.YES);
        }

       private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NO);
        }         

       private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            arg.Action = action;
            // The routed event must be assigned before RaiseEvent, which throws otherwise.
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(arg);
        }
    }
}
