/*
 * Warning shown when a configuration tab is closed. SetConfigurationName inserts the
 * configuration's name into the message. The Yes, No and Cancel buttons each raise the shared
 * NGMessageRoutedEvent with the matching action, so the handler sees which of the three was
 * chosen.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageConfigTabCloseWarning.xaml
    /// </summary>

    public partial class MessageConfigTabCloseWarning: UserControl
    {
        public MessageConfigTabCloseWarning()
        {
            InitializeComponent();
        }
        public void SetConfigurationName(String Name)
        {
            // Clearing first makes repeated calls replace the name instead of appending to it. The
            // name is prefixed with a space, so "Config1" shows as " Config1".
            spnFileName.Inlines.Clear();
            spnFileName.Inlines.Add(" " + Name);
        }
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Each button maps to exactly one action: Yes here, No and Cancel below.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.YES);
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NO);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CANCEL);
        }
       private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs arg = new NGMessageRoutedEventArgs();
            arg.Action = action;
            // RaiseEvent throws if this is left unset.
            arg.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(arg);
        }
    }
}
