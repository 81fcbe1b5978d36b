/*
 * Shows a memory limit error whose limit value the caller inserts through SetMemoryLimit. Cancel
 * raises the shared message routed event with a NO action.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessagePrefSymbMemoryError.xaml
    /// </summary>
    public partial class MessagePrefSymbMemoryError : UserControl
    {
        public MessagePrefSymbMemoryError()
        {
            this.InitializeComponent();
        }
        public void SetMemoryLimit(string limit)
        {
            // Clearing first replaces any earlier value, so repeated calls show only the latest
            // limit instead of adding to it.
            spnMemoryLimit.Inlines.Clear();
            spnMemoryLimit.Inlines.Add(limit);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Raise cancel clicked event
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NO);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // Raise NG Message dialog's routed event
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
