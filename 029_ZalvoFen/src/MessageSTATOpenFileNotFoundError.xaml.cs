using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// XAML  Control that supports the display of a warning when a
    /// Statistical File cannot be opened because it was not found.
    /// </summary>
    public partial class MessageSTATOpenFileNotFoundError : UserControl
    {
        #region Constructors
        /// <summary>
        /// The warning text comes from the XAML, so no parameters are needed.
        /// </summary>
        public MessageSTATOpenFileNotFoundError()
        {
            this.InitializeComponent();
        }
        #endregion
       
        #region Event Handlers

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Cancel is the only action this dialog reports to its host through NGMessageRoutedEvent.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();

            newEventArgs.Action = action;
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(newEventArgs);
        }

        #endregion
    }

}
