/*
 * Confirms deleting a single image: yes becomes eYes and no becomes eNo in the shared NG message
 * routed event. This control raises the event on itself and does not handle it, so the listener
 * that performs the delete must be on the event's route.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
   public partial class MessageDataViewDeleteImage : UserControl
   {
      public MessageDataViewDeleteImage()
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
         eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
         // Raised from this control, so routing starts at this view.
         this.RaiseEvent(eventArg);
      }
   }
}
