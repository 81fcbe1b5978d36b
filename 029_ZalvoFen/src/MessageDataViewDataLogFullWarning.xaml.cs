/*
 * Shows a data-log-full warning whose only button is cancel. Clicking it raises the shared NG
 * message routed event with eCancel, so a listener on that event's route decides what follows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;



namespace ZalvoFen
{
   public partial class MessageDataViewDataLogFullWarning : UserControl
   {
      public MessageDataViewDataLogFullWarning()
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
         eventArg.Action = action;
         // RoutedEvent must be set before RaiseEvent; WPF throws if the args carry no routed
         // event.
         eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
         this.RaiseEvent(eventArg);
      }
   }
}
