/*
 * Shows a warning whose one action is its Close button: the click handler passes
 * MessageActionType.Close to RaiseNGMessageDialogRoutedEvent, which wraps it in
 * NGMessageRoutedEventArgs and raises NGMessageRoutedEvent from this control, so whatever handles
 * that event learns the choice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageStagingPackageIncompleteWarning : UserControl
    {
        public MessageStagingPackageIncompleteWarning()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        /// <summary>
        /// to Raise an NGMessageDialogRoutedEvent
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();
            newEventArgs.Action = action;
            // The RoutedEvent must be set before RaiseEvent, because WPF throws when the args name
            // no routed event.
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Event Handler for Close Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Close);
        }
    }
}
