/*
 * Warns before image settings are saved. Cancel and continue clicks become eCancel and eContinue
 * on the shared NG message routed event, which is raised from this control so that handling
 * happens in whichever listener is on the route.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;



namespace ZalvoFen
{
   public partial class MessageDataViewSaveImageSettingsWarning : UserControl
   {
      public MessageDataViewSaveImageSettingsWarning()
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
         // Both buttons share this helper, so the action value is the only thing that differs
         // between their raised events.
         NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
         eventArg.Action = action;
         eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
         this.RaiseEvent(eventArg);
      }
   }
}
