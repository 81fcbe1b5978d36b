/*
 * A warning body with one acknowledge button that raises the routed message event with the
 * CloseWin action. It holds no state and sets no text in code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
    public partial class MessageMDFBarcodeReportWarning : UserControl
    {
        #region Constructors

        public MessageMDFBarcodeReportWarning() {
            InitializeComponent();
        }

        #endregion Constructors

        #region Event Handlers

        /// <summary>
        /// This handler's name differs from the button handlers in the sibling dialogs. The markup
        /// must wire this exact name, or the click never reaches it.
        /// </summary>
        private void ClearOkButton_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CloseWin);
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
