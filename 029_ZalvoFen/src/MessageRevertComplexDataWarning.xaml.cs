/*
 * Code-behind for a yes/no warning control about reverting complex data. Each button only raises
 * the shared routed message event with YES or NO, and the host that handles it does any revert
 * work.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    public partial class MessageRevertComplexDataWarning : UserControl
    {
        public MessageRevertComplexDataWarning()
        {
            InitializeComponent();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NO);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.YES);
        }

        /// <summary>
        /// Sets the action and the shared routed event id on new args, then raises them from this
        /// control.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs newArgs = new NGMessageRoutedEventArgs();
            newArgs.Action = action;
            newArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            base.RaiseEvent(newArgs);
        }
    }
}
