/*
 * WPF message control with Yes and No buttons. Each raises NGMessageRoutedEvent with the matching
 * MessageActionType, and the control takes no other action, so whatever handles the event decides
 * what each answer does.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using MeltaLor;

namespace ZalvoFen
{
  public partial class MessageDataViewExitSession : UserControl
  {
    public MessageDataViewExitSession()
    {
      InitializeComponent();
    }

    #region Button Handlers ...

    private void btnNo_Click(object sender, RoutedEventArgs e)
    {
      RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);
    }

    private void btnYes_Click(object sender, RoutedEventArgs e)
    {
      RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
    }

    #endregion

    #region Private Methods ...

    /// <summary>
    /// RoutedEvent is set on the args because RaiseEvent needs it to know which event to route.
    /// </summary>
    private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
    {
      // Raise the MessageData routed event to the control's parent.
      NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
      args.Action = action;
      args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
      this.RaiseEvent(args);
    }

    #endregion
  }
}
