/*
 * Asks the user to confirm deleting all images. The yes and no buttons both go through one helper
 * that raises the shared NG message routed event with eYes or eNo, and the deletion itself is left
 * to whichever listener handles that event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


using static MeltaLor.GlobalEnumerations;




namespace ZalvoFen
{
   public partial class MessageDataViewDeleteAllImages : UserControl
   {
      public MessageDataViewDeleteAllImages()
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
         // A new args object is built for each click, so an action value from an earlier raise
         // does not carry over.
         NGMessageRoutedEventArgs eventArg = new NGMessageRoutedEventArgs();
         eventArg.Action = action;
         eventArg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
         this.RaiseEvent(eventArg);
      }
   }
}
