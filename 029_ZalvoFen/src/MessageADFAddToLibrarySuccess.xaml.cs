using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Confirms that the named rule was added to the library.
    /// </summary>
    public partial class MessageADFAddToLibrarySuccess : UserControl
    {
        public MessageADFAddToLibrarySuccess()
        {
            InitializeComponent();
        }

        public void SetRuleName(string text)
        {
            // The name is shown as given, with no check for null or empty.
            spnRuleName.Text = text;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // A host handling NGMessageRoutedEvent learns from Action which button was used. This
            // panel only sends OK.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
