/*
 * Warning control shown while a check for updates runs. Its one button, Cancel, is reported by
 * raising a routed message event that carries the Cancel action, and the hosting dialog handles
 * it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Check For Updates In Progress Warning
    /// </summary>
    public partial class CheckForUpdatesInProgressWarning : UserControl
    {

        public CheckForUpdatesInProgressWarning()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        #region Routed Events
        /// <summary>
        /// Puts the chosen action into the event args and raises the shared routed event from this
        /// control, so listeners on that event decide what the action does.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            arg.Action = action;
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(arg);
        }
        #endregion
    }
}
