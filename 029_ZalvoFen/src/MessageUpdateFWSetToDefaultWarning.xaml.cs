using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;
namespace ZalvoFen
{
    public partial class MessageUpdateFWSetToDefaultWarning : UserControl
    {
        /// <summary>
        /// Warning before firmware is set to default; the host sees only Save or Cancel.
        /// </summary>
        public MessageUpdateFWSetToDefaultWarning()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        /// <summary>
        /// Event Handler for Cancel Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
             RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }

        /// <summary>
        /// Event Handler for Continue Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            // Continue reports Save, not a separate Continue action, so hosts must treat Save as
            // consent to proceed.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Save);
        }

        /// <summary>
        /// Raise Routed Event
        /// </summary>
        /// <param name="action">Specifies Message Action Type</param>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // Each click builds new args; nothing is kept between raises.
            NGMessageRoutedEventArgs newEventArgs = new NGMessageRoutedEventArgs();
            newEventArgs.Action = action;
            newEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(newEventArgs);
        }
    }
}
