/*
 * Close-application prompt offering Yes, No and Cancel. SetConfigurationName shows the
 * configuration name in the message, and each button is reported as its MessageActionType through
 * NGMessageRoutedEventArgs on the shared NGMessageRoutedEvent. The control only reports the
 * choice; the listening element decides whether to close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageApplicationCloseWarning : UserControl
    {
        public MessageApplicationCloseWarning()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call before showing the prompt so the message names the right configuration.
        /// </summary>
        public void SetConfigurationName(string Name)
        {
            // Clearing first makes repeated calls replace the shown name instead of appending
            // another one.
            spnFileName.Inlines.Clear();
            // The leading space separates the name from the text before it, so "Plant A" appears
            // as " Plant A"; a null Name leaves just the space.
            spnFileName.Inlines.Add(" " + Name);
        }


        //------------------------------ YES button clicked  -------------------------------------
        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.YES);   
        }

        //------------------------------ NO button clicked  -------------------------------------
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NO);
        }

        //------------------------------ Cancel button clicked  -------------------------------------
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel is distinct from No, so the handler can tell the two answers apart.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CANCEL);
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
            // RaiseEvent hands the args to NGMessageRoutedEvent handlers along the element route;
            // the outcome is known only to them.
            RaiseEvent(ngMessageRoutedEventArgs);

        }
    }
}
