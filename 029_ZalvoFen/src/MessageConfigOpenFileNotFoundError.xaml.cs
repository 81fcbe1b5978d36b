/*
 * A dialog control whose cancel button reports a Cancel action by raising NGMessageRoutedEvent, so
 * an element listening for that routed event can respond.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageConfigOpenFileNotFoundError : UserControl
    {
        public MessageConfigOpenFileNotFoundError()
        {
            InitializeComponent();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            // RaiseEvent needs RoutedEvent set on the args, and WPF throws when it is missing, so
            // the event must be assigned before raising.
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(args);
        }
    }
}
