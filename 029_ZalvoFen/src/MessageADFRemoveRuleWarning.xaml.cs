/*
 * Yes/No confirmation control for removing a rule. Each click is wrapped in
 * NGMessageRoutedEventArgs with the matching MessageActionType and raised as NGMessageRoutedEvent.
 * Because every message control shares that routed event, one listener can handle this dialog's
 * answer the same way as the others.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageADFRemoveRuleWarning : UserControl
    {
        public MessageADFRemoveRuleWarning()
        {
            InitializeComponent();
        }


        //------------------------------ NO button clicked  -------------------------------------
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            // Maps the No click to MessageActionType.NO.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NO);
        }

        //------------------------------ YES button clicked  -------------------------------------
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Maps the Yes click to MessageActionType.YES.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.YES);
        }

        //------------------------------ RaiseNGMessageDialogRoutedEvent  -------------------------------------
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            // Raise NGMessageDialog Routed Event with current Answer
            NGMessageRoutedEventArgs ngMessageRoutedEventArgs = new NGMessageRoutedEventArgs()
                                                                       {
                                                                           Action = action,
                                                                           RoutedEvent =
                                                                               NGMessageRoutedEvents.NGMessageRoutedEvent
                                                                       };
            // The routed event is raised on this control and travels the element tree, where a
            // handler of NGMessageRoutedEvent reads Action to learn the answer.
            RaiseEvent(ngMessageRoutedEventArgs);

        }
    }
}
