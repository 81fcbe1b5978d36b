/*
 * Bluetooth warning for the data view. Its single cancel button raises the shared
 * NGMessageRoutedEvent from this control with a CANCEL action.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageDataViewBluetoothWarning.xaml
    /// </summary>

    public partial class MessageDataViewBluetoothWarning: UserControl
    {
        public MessageDataViewBluetoothWarning()
        {
            InitializeComponent();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
             RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CANCEL);
        }
       private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            arg.Action = action;
            // Assigned before raising, because RaiseEvent throws when the event is unset.
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(arg);
        }

    }
}
