/*
 * WPF message control with Cancel, Continue and Save buttons. Each handler maps its click to one
 * MessageActionType value and hands it to RaiseNGMessageDialogRoutedEvent, which raises
 * NGMessageRoutedEvent from this control so an element handling that event learns the choice.
 * SwitchToDirectAccessMode swaps which of two body text blocks is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using MeltaLor;

namespace ZalvoFen
{
  public partial class MessageDSLOpen : UserControl
  {
    public MessageDSLOpen()
    {
      InitializeComponent();
    }

    #region Public Methods ...

    /// <summary>
    /// Hides tbkUserMessageBody and shows tbkUserMessageBodyEx; no method in this class switches
    /// them back, so the swap lasts for this instance.
    /// </summary>
    public void SwitchToDirectAccessMode()
    {
      tbkUserMessageBody.Visibility = Visibility.Collapsed;
      tbkUserMessageBodyEx.Visibility = Visibility.Visible;
    }

    #endregion

    #region Private Methods ...

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
    }

    private void btnContinue_Click(object sender, RoutedEventArgs e)
    {
      RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Continue);
    }

    private void btnSave_Click(object sender, RoutedEventArgs e)
    {
      RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Save);
    }

    /// <summary>
    /// Action must be set before RaiseEvent because handlers read it from these args.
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
