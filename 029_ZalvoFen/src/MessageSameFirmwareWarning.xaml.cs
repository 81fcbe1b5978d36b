/*
 * Shows one of two alternative message lines, picked once at construction, and reports the cancel
 * button by raising the shared NGMessage routed event with the Cancel action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using MeltaLor;

namespace ZalvoFen
{
    public partial class MessageSameFirmwareWarning : UserControl
    {
       #region Constructors
        public MessageSameFirmwareWarning(bool IsMultiple)
        {
            InitializeComponent();
            // Exactly one of the two text blocks stays visible: true shows the first and collapses
            // the second, false does the reverse, and Collapsed also drops the hidden block from
            // layout so it takes no space.
            if (IsMultiple )
            {
                tbkUserMessage1.Visibility = Visibility.Visible;
                tbkUserMessage2.Visibility = Visibility.Collapsed;
            }
            else
            {
                tbkUserMessage1.Visibility = Visibility.Collapsed;
                tbkUserMessage2.Visibility = Visibility.Visible;
            }
        }
        #endregion
        #region Event Handlers

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Raise an NGMessage Routed Event with the chosen action.
        /// </summary>
        /// <param name="action">GlobalEnumerations.MessageActionType action chosen by user</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();

            newEventArgs.Action = action;
            // RaiseEvent requires this to be set first.
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }

        #endregion
    }
    
}
