using System;

using System.Windows;
using System.Windows.Controls;

using MeltaLor;
namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageApplicationError.xaml
    /// </summary>
    public partial class MessageApplicationError : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public MessageApplicationError()
        {
            // Error panel with a single Cancel button; the host learns of the choice through a
            // routed event.
            InitializeComponent();
        }


        #region Button Handlers
        /// <summary>
        /// Raises the cancel action.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        #endregion  Button Handlers

        /// <summary>
        /// Raises message dialog event.
        /// </summary>
        /// <param name="action">Action by user.</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // The event bubbles up from this control, so any ancestor handling
            // NGMessageRoutedEvent receives the action, here always Cancel.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
    }
}
