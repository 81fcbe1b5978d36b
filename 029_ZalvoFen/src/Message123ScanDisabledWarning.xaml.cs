/*
 * A warning panel whose OK button is enabled by checking its checkbox and disabled by unchecking
 * it. OK and Cancel each raise the shared NGMessageRoutedEvent from this control, with Clear or
 * Cancel as the action. A containing element that handles that routed event decides what happens
 * next.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;

namespace ZalvoFen
{
    public partial class Message123ScanDisabledWarning : UserControl
    {
        public Message123ScanDisabledWarning()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Together with CheckBox_Unchecked, keeps the OK button's enabled state matching the
        /// checkbox.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e) 
        {
            ClearOkButton.IsEnabled = true;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e) 
        {
            ClearOkButton.IsEnabled = false;
        }
 
        #region Commands

        private void ClearOkButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Clear);
        }

        private void ClearCancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancel);
        }
        #endregion 

        #region Event Raise Commands

        /// <summary>
        /// Builds the args, sets which routed event they carry, and raises it from this control so
        /// it travels the element tree to whatever handles it.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
        #endregion
    }
}
