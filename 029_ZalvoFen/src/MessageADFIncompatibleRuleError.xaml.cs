using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Error panel for a rule that does not fit the current settings.
    /// </summary>
    public partial class MessageADFIncompatibleRuleError : UserControl
    {
        public MessageADFIncompatibleRuleError()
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
