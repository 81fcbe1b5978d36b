/*
 * Warning dialog whose OK button is enabled only while a checkbox is checked. Checking the box
 * enables the button and unchecking disables it again. OK closes the dialog positively and Cancel
 * closes it negatively, both through the shared message routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for MessageADFRuleFormatWarning.xaml
    /// </summary>
    public partial class MessageAdfRuleFormatWarning : UserControl
    {
        public MessageAdfRuleFormatWarning()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Enabling OK here makes ticking the box a condition for a positive close.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            ClearOkButton.IsEnabled = true;
        }

        /// <summary>
        /// Unticking the box disables OK again, so only Cancel can close the dialog until the box
        /// is checked again.
        /// </summary>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            ClearOkButton.IsEnabled = false;
        }

        private void ClearOkButton_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedPositively);
        }

        private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.MessageClosedNegative);
        }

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
