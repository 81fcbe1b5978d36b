using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Error panel: the rule is not added to the library without a name.
    /// </summary>
    public partial class MessageADFAddToLibraryNameError : UserControl
    {
        public MessageADFAddToLibraryNameError()
        {
            InitializeComponent();
        }

        public void SetRuleName(string text)
        {
            // The name is shown as given, with no check for null or empty.
            spnRuleName.Text = text;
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
