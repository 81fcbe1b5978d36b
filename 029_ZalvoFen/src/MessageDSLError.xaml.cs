/*
 * WPF error control: SetErrorDetails fills the spnError span with detail text, and the Cancel
 * button raises NGMessageRoutedEvent with MessageActionType.Cancel so an element that handles that
 * event closes or reacts to the message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using MeltaLor;

namespace ZalvoFen
{
  public partial class MessageDSLError : UserControl
  {
    public MessageDSLError()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Clearing the inlines first makes each call replace the previous details rather than append
    /// to them.
    /// </summary>
    public void SetErrorDetails(string details)
    {
      spnError.Inlines.Clear();
      spnError.Inlines.Add(" " + details);
    }

    #region Button Handlers ...

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
    }

    #endregion

    #region Private Methods ...

    /// <summary>
    /// Builds new args for every raise, so each event carries only the action of that click.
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
