/*
 * Yes/No confirmation control for removing an action. Each button click becomes an
 * NGMessageRoutedEventArgs carrying the chosen MessageActionType and is raised as the shared
 * NGMessageRoutedEvent. The control never acts on the answer itself; a listening element in the
 * tree reads Action and decides what follows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageADFRemoveActionWarning : UserControl
    {
        public MessageADFRemoveActionWarning()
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
            // RaiseEvent delivers the args to NGMessageRoutedEvent handlers along this control's
            // route in the element tree and returns nothing, so the answer reaches the caller only
            // through those handlers.
            RaiseEvent(ngMessageRoutedEventArgs);

        }
    }
}
