using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    /// <summary>
    /// This dialog is used to display custom control setting load warning message. 
    /// When user click "Cancel" or "Continue" here, it will raise message dialog routed event.
    /// </summary>
    public partial class MessageDataViewLoadSettingsBeforeScrollWarning : UserControl
    {
        public MessageDataViewLoadSettingsBeforeScrollWarning()
        {
            this.InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MessageActionType.Cancel);
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MessageActionType.Yes);
        }

        /// <summary>
        /// Both buttons raise the same routed event and differ only in the action, so a host must
        /// read Action to tell Cancel (MessageActionType.Cancel) from Continue
        /// (MessageActionType.Yes).
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            // Raise custom NG routed event
            NGMessageRoutedEventArgs routedEventArgs = new NGMessageRoutedEventArgs();

            routedEventArgs.Action = action;

            // The RoutedEvent must be set before RaiseEvent, which throws when it is missing.
            routedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(routedEventArgs);
        }
    }
}
