using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    public partial class StagingFlashDriveFileNotFound : UserControl
    {
        /// <summary>
        /// Shown when a staged file cannot be found.
        /// </summary>
        public StagingFlashDriveFileNotFound()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event Handler For Ok Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearOkButton_Click(object sender, RoutedEventArgs e)
        {
            // OK reports Browse, not an Ok action, so the host is expected to let the user locate
            // the file.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Browse);
        }

        /// <summary>
        /// Event Handler for Cancel Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel leaves the choice to the host with no file chosen.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// To Raise RoutedEvent
        /// </summary>
        /// <param name="action">Specifies MessageActionType</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // Bubbles to the ancestor that handles NGMessageRoutedEvent.
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();
            newEventArgs.Action = action;
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }
    }
}
