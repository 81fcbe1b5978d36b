/*
 * Error shown when a configuration cannot be opened. SetConfigurationFileName puts the file name
 * into the message, and the cancel button raises the shared NGMessageRoutedEvent from this control
 * with a CANCEL action.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageConfigOpenPlugInNotFoundError.xaml
    /// </summary>
    public partial class MessageConfigOpenPlugInNotFoundError : UserControl
    {
        public MessageConfigOpenPlugInNotFoundError()
        {
           InitializeComponent();
        }
        public void SetConfigurationFileName(string FileName)
        {
            // Clearing first makes a second call replace the name rather than append it, and no
            // leading space is added.
            spnFileName.Inlines.Clear();
            spnFileName.Inlines.Add(FileName);
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
             RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CANCEL);
        }
       private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            arg.Action = action;
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(arg);
        }
    }
}
