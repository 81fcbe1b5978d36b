using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Confirms that a rule was imported.
    /// </summary>
    public partial class MessageADFImportRuleSuccess : UserControl
    {
        public MessageADFImportRuleSuccess()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The only way out of this panel is OK. There is no other action.
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.OK);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            // A host handling NGMessageRoutedEvent reads Action to know how the panel was left.
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }
    }
}
