using System;
using System.Windows;
using System.Windows.Controls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for UDIIntroducctionDialog.xaml
    /// </summary>
    public partial class UDIIntroducctionDialog : UserControl
    {
        #region Constructor
        /// <summary>
        /// default Constructor for the USERControl.
        /// </summary>
        public UDIIntroducctionDialog()
        {
            InitializeComponent();
        }
        #endregion Constructor

        /// <summary>
        /// Used to set the message for the dialog
        /// </summary>
        /// <param name="content"></param>
        public void SetMessage(string content)
        {
            // The text is replaced as given, so a null content leaves the block empty.
            txtContent.Text = content;
        }

        #region Events
        /// <summary>
        /// Occurres when user clicks the Ok Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // There is only one outcome here, so the host gets Ok whatever the user read.
            RaiseNGMessageDialogRoutedEvent(MessageActionType.Ok);
        }
        #endregion Events

        #region Private Methods
        /// <summary>
        /// The event bubbles up to the host, which is expected to close the dialog on Ok.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            NGMessageRoutedEventArgs ee = new NGMessageRoutedEventArgs();
            ee.Action = action;
            ee.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(ee);
        }
        #endregion  Private Methods
    }
}
