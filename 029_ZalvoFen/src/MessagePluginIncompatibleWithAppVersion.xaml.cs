/*
 * A message body whose only action is cancel. The click raises the shared NGMessage routed event
 * with the Exit action, and whichever ancestor element listens for that event reads the action and
 * decides how the surrounding flow continues.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessagePluginIncompatibleWithAppVersion.xaml
    /// </summary>
    public partial class MessagePluginIncompatibleWithAppVersion : UserControl
    {
        public MessagePluginIncompatibleWithAppVersion()
        {
            this.InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Exit);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs nGArgs = new NGMessageRoutedEventArgs();

            nGArgs.Action = action;
            // The listener reads Action to tell which button was pressed; RaiseEvent throws if
            // RoutedEvent is left unset.
            nGArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(nGArgs);
        }
    }
}
