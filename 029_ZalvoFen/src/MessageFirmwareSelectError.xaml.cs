/*
 * WPF error control with a single Cancel button. Clicking it raises NGMessageRoutedEvent carrying
 * MessageActionType.Cancel, and the code-behind does nothing more, so the response is left to
 * whichever element handles that event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
  public partial class MessageFirmwareSelectError : UserControl
  {
    public MessageFirmwareSelectError()
    {
      InitializeComponent();
    }

    #region Button Handlers ...

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
    }

    #endregion

    #region Private Methods ...

    /// <summary>
    /// New args are built on each call, so every raise carries only the action passed in.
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
