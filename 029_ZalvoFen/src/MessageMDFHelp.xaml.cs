/*
 * A help message body with an optional do-not-show-again checkbox. The constructor decides whether
 * the checkbox is visible. The confirm button sends CloseWinAndDoNotShowMessage when the box is
 * ticked and Cancel otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
    public partial class MessageMDFHelp : UserControl
    {
        #region Constructors
        public MessageMDFHelp(bool ShowCheckbox) {
            InitializeComponent();
            if (ShowCheckbox) {
                cbDoNotShowAgain.Visibility = System.Windows.Visibility.Visible;
            }
            else {
                // Uses Hidden rather than Collapsed, so the checkbox keeps its layout space and
                // the dialog stays the same size either way.
                cbDoNotShowAgain.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        #endregion Constructors

        #region Event Handlers

        private void btnPopupConfirm_Click(object sender, RoutedEventArgs e) {
            // IsChecked is a nullable bool. Comparing it with true counts both unchecked and the
            // indeterminate null state as not ticked, and both send Cancel.
            if (cbDoNotShowAgain.IsChecked == true) {
                RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CloseWinAndDoNotShowMessage);
            }
            else {
                RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
            }
        }
        #endregion Event Handlers

        #region Helper Methods

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action) {
            NGMessageRoutedEventArgs e = new NGMessageRoutedEventArgs();
            e.Action = action;
            e.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(e);
        }

        #endregion Helper Methods
    }
}
