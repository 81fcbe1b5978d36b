using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Error panel for a rule file that could not be imported; the file name is shown in bold.
    /// </summary>
    public partial class MessageADFImportRuleError : UserControl
    {
        public MessageADFImportRuleError()
        {
            InitializeComponent();
        }

        public void SetRuleFileName(string text)
        {
            spnFileName.Text = text;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CANCEL);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
