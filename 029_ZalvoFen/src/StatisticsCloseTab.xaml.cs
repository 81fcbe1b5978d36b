using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
namespace ZalvoFen
{
    public partial class StatisticsCloseTab : UserControl
    {
        /// <summary>
        /// The filename is shown as given; a null leaves the block empty.
        /// </summary>
        public StatisticsCloseTab(string filename)
        {
            // Required to initialize variables
            InitializeComponent();
            tblFileName.Text = filename;
        }

        /// <summary>
        /// Event Handler for Cancel Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel is reported separately from No, so the host can tell "keep the tab open" from
            // "close without the chosen Yes action".
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// To raise NGMessage Routed Event
        /// </summary>
        /// <param name="action"></param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // The three buttons differ only in the action carried by this bubbling event.
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();
            newEventArgs.Action = action;
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Event Handler for No Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearNoButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.No);
        }

        /// <summary>
        /// Event Handler for Yes Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearYesButton_Click(object sender, RoutedEventArgs e)
        {
            // Yes, No and Cancel map one to one onto the matching MessageActionType values.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Yes);
        }
    }
}
