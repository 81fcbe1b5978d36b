/*
 * Error dialog that shows a memory limit supplied by the caller and closes only negatively,
 * through the shared message routed event.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageADFPreambleMemoryError.xaml
    /// </summary>
    public partial class MessageADFPreambleMemoryError : UserControl
    {
        public MessageADFPreambleMemoryError()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The text is shown exactly as given, with no parsing or formatting; call it after
        /// construction, since InitializeComponent creates spnMemoryLimit.
        /// </summary>
        public void SetMemoryLimit(string limit)
        {
            this.spnMemoryLimit.Text = limit;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative);
        }

        /// <summary>
        /// The handler of the routed event reads Action to learn how the dialog closed.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // raise the RoutedEvent
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
