/*
 * A settings message body whose only action is a Close button. The click is sent outward as a
 * routed event with the CloseWin action, and removing the control is left to the host.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace ZalvoFen
{
    public partial class MessageImageSettingsBaseLine : UserControl
    {
        #region Constructors

        public MessageImageSettingsBaseLine() {
            InitializeComponent();
        }
        #endregion Constructors

        #region Helper Methods

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action) {
            NGMessageRoutedEventArgs e = new NGMessageRoutedEventArgs();
            e.Action = action;
            e.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            this.RaiseEvent(e);
        }

        /// <summary>
        /// Sends CloseWin, while the dismiss buttons of the sibling dialogs send Cancel or Close,
        /// so a shared handler has to accept this value too.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e) {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CloseWin);
        }

        #endregion Helper Methods
    }
}
