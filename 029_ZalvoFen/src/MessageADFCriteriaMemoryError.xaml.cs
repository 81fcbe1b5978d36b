using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Error panel for criteria past the memory limit; the limit is shown as given.
    /// </summary>
    public partial class MessageADFCriteriaMemoryError : UserControl
    {
        public MessageADFCriteriaMemoryError()
        {
            InitializeComponent();
        }

        public void SetMemoryLimit(string text)
        {
            // The limit text is shown exactly as given. Units and formatting are left to the
            // caller.
            spnMemoryLimit.Text = text;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CANCEL);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // A host handling NGMessageRoutedEvent learns from Action which button was used. This
            // panel only sends CANCEL.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
