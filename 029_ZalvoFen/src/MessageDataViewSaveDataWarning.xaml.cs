/*
 * Warns about unsaved data before leaving. Cancel raises the shared NG message routed event with
 * eCancel, and the exit button raises it with eContinue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;



namespace ZalvoFen
{
   public partial class MessageDataViewSaveDataWarning : UserControl
   {
      public MessageDataViewSaveDataWarning()
      {
         InitializeComponent();
      }

      private void btnCancel_Click(object sender, RoutedEventArgs e)
      {
         RaiseNGMessageDialogRoutedEvent(MessageActionType.eCancel);
      }

      private void btnExit_Click(object sender, RoutedEventArgs e)
      {
         // Exit maps to eContinue rather than to an action of its own, so a listener receives the
         // same action value that the continue buttons in the other warning views send.
         RaiseNGMessageDialogRoutedEvent(MessageActionType.eContinue);
      }

      private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
      {
         NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
         eventArg.Action = action;
         eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
         this.RaiseEvent(eventArg);
      }
   }
}
