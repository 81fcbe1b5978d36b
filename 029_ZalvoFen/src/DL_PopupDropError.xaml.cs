/*
 * Code-behind for a single-button error notice: btnCancel raises an NGMessageRoutedEvent with
 * NGMessageBoxCancel, and an ancestor handling that event closes it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class DL_PopupDropError : UserControl
    {
        public DL_PopupDropError()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NGMessageBoxCancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // Fresh args on each raise; RaiseEvent needs RoutedEvent set on them first.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = ZalvoFen.NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
