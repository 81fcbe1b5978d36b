/*
 * Tells the user the scanner is busy. Its one cancel button raises the shared NG message routed
 * event with eCancel, and this control keeps no state of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;



namespace ZalvoFen
{
   public partial class MessageDataViewScannerBusy : UserControl
   {
      public MessageDataViewScannerBusy()
      {
         InitializeComponent();
      }

      private void btnCancel_Click(object sender, RoutedEventArgs e)
      {
         RaiseNGMessageDialogRoutedEvent(MessageActionType.eCancel);
      }

      private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
      {
         NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
         // The action is the payload a listener reads to learn which button dismissed the message.
         eventArg.Action = action;
         eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
         this.RaiseEvent(eventArg);
      }
   }
}
