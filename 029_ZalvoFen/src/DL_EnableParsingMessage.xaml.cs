/*
 * Code-behind for a one-button notice with a do-not-show checkbox; the confirm click raises an
 * NGMessageRoutedEvent whose action tells the handler above whether to stop showing the notice or
 * just close it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class DLEnableParsingMessage : UserControl
    {
        public DLEnableParsingMessage()
        {
            InitializeComponent();
        }

        private void btnPopupConfrim_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate box counts as unchecked; the early
            // return keeps the Cancel action from being raised as well.
            if (cbDoNotShow.IsChecked == true)
            {
                RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CloseDLParsingMessage);
                return;
            }

            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NGMessageBoxCancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = ZalvoFen.NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
