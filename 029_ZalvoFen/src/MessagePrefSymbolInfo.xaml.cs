/*
 * Displays caller-supplied text and raises the shared message routed event with an OK action when
 * OK is pressed.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessagePrefSymbolInfo.xaml
    /// </summary>
    public partial class MessagePrefSymbolInfo : UserControl
    {
        public MessagePrefSymbolInfo(string MessageContent)
        {            
            this.InitializeComponent();
            // The text is set only here, since the control has no later setter, so showing a
            // different message needs a new instance.
            tbkUserMessage.Text = MessageContent;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Raise ok clicked event
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);            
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
