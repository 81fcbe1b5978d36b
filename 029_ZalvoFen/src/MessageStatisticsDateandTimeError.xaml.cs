/*
 * A message control with a single Cancel button. A click raises NGMessageRoutedEvent with Cancel,
 * and whichever element handles that event closes the dialog.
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
    public partial class MessageStatisticsDateandTimeError : UserControl
    {
        public MessageStatisticsDateandTimeError()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// rise NGMessageDialogRoutedEvent
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            // The args carry the action and the shared routed event identifier. RaiseEvent starts
            // routing from this control.
            NGMessageRoutedEventArgs dialogResult = new NGMessageRoutedEventArgs();
            dialogResult.Action = action;
            dialogResult.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(dialogResult);
        }
    }
}
