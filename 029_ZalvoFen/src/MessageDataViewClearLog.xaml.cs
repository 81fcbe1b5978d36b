/*
 * Confirmation shown before the data view log is cleared. The Yes and No buttons raise the shared
 * NGMessageRoutedEvent from this control with YES or NO, and the element handling that event acts
 * on the answer.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageDataViewClearLog.xaml
    /// </summary>

    public partial class MessageDataViewClearLog: UserControl
    {
        public MessageDataViewClearLog()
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
            // RaiseEvent throws without a routed event, so it is set first.
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(arg);
        }
    }
}
