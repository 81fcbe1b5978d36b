/*
 * Warns about loading settings before a capture and reports the user's choice. Cancel sends
 * eCancel and continue sends eContinue, both through one helper that builds NG message routed
 * event args and raises them from this control for a listener on the route to act on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;



namespace ZalvoFen
{
   public partial class MessageDataViewLoadSettingsBeforeCaptureWarning : UserControl
   {
      public MessageDataViewLoadSettingsBeforeCaptureWarning()
      {
         InitializeComponent();
      }

      private void btnCancel_Click(object sender, RoutedEventArgs e)
      {
         RaiseNGMessageDialogRoutedEvent(MessageActionType.eCancel);
      }

      private void btnContinue_Click(object sender, RoutedEventArgs e)
      {
         RaiseNGMessageDialogRoutedEvent(MessageActionType.eContinue);
      }

      private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
      {
         NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
         eventArg.Action = action;
         // Without RoutedEvent set here, RaiseEvent throws instead of routing.
         eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
         this.RaiseEvent(eventArg);
      }
   }
}
