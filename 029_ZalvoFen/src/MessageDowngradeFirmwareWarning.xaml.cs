/*
 * Asks whether to go ahead with a firmware downgrade. Yes raises the shared NG message routed
 * event with eYes and no raises it with eNo, and the downgrade decision is left to the listener
 * that receives the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;



namespace ZalvoFen
{
   public partial class MessageDowngradeFirmwareWarning : UserControl
   {
      public MessageDowngradeFirmwareWarning()
      {
         InitializeComponent();
      }

      private void btnNo_Click(object sender, RoutedEventArgs e)
      {
         RaiseNGMessageDialogRoutedEvent(MessageActionType.eNo);
      }

      private void btnYes_Click(object sender, RoutedEventArgs e)
      {
         RaiseNGMessageDialogRoutedEvent(MessageActionType.eYes);
      }


      private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
      {
         NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
         eventArg.Action = action;
         // All these message views raise this same routed event, so one listener can serve them
         // all and tell them apart by action and source.
         eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
         this.RaiseEvent(eventArg);
      }
   }
}
