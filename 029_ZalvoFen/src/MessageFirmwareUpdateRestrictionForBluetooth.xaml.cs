/*
 * WPF message control with one Cancel button. The click handler raises NGMessageRoutedEvent with
 * MessageActionType.Cancel from this control, leaving whatever handles that event to decide how
 * the message is dismissed.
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
  public partial class MessageFirmwareUpdateRestrictionForBluetooth : UserControl
  {
    public MessageFirmwareUpdateRestrictionForBluetooth()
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
    /// Action is set before RaiseEvent because handlers read the choice from these args.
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
