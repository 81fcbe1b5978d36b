/*
 * Memory-limit error notice for modifying a rule, dismissed only by Cancel. SetMemoryLimit fills
 * the displayed limit, and the Cancel click is raised as MessageActionType.CANCEL through
 * NGMessageRoutedEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageADFRuleModifyMemoryError : UserControl
    {
        public MessageADFRuleModifyMemoryError()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overwrites spnMemoryLimit with the caller's string as given; calling again replaces the
        /// earlier value.
        /// </summary>
        public void SetMemoryLimit(string limit)
        {
            spnMemoryLimit.Text = limit;
        }

        //------------------------------ Cancel button clicked  -------------------------------------
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CANCEL);
        }

        //------------------------------ RaiseNGMessageDialogRoutedEvent  -------------------------------------
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            // Raise NGMessageDialog Routed Event with current Answer
            NGMessageRoutedEventArgs ngMessageRoutedEventArgs = new NGMessageRoutedEventArgs()
            {
                Action = action,
                RoutedEvent =
                    NGMessageRoutedEvents.NGMessageRoutedEvent
            };
            // A listener of NGMessageRoutedEvent higher in the element tree receives CANCEL here
            // and closes or handles the notice.
            RaiseEvent(ngMessageRoutedEventArgs);
        }
    }
}
