/*
 * Reports a plug-in mismatch with a single cancel button. Its click raises the shared NG message
 * routed event with eCancel, and no other action is offered to the listener.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;



namespace ZalvoFen
{
   public partial class MessageDataViewPlugInMissMatch : UserControl
   {
      public MessageDataViewPlugInMissMatch()
      {
         InitializeComponent();
      }

      private void btnCancel_Click(object sender, RoutedEventArgs e)
      {
         RaiseNGMessageDialogRoutedEvent(MessageActionType.eCancel);
      }


      private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
      {
         // Source is left unset, so WPF fills it with this control when the event is raised.
         NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
         eventArg.Action = action;
         eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
         this.RaiseEvent(eventArg);
      }
   }
}
