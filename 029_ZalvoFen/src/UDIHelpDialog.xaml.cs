using System;
using System.Windows;
using System.Windows.Controls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for UDIHelpDialog.xaml
    /// </summary>
    public partial class UDIHelpDialog : UserControl
    {
        #region Public Properties
        /// <summary>
        /// Set the message content of the dialog
        /// </summary>
        public string Message
        {
            set
            {
                // A null message leaves the text that was shown before in place.
                if (value != null)
                    this.dialogContent.Text = value;
            }
        }
        #endregion Public Properties
        #region Constructor
        /// <summary>
        /// default Constructor for the USERControl.
        /// </summary>
        public UDIHelpDialog()
        {
            InitializeComponent();
        }
        #endregion Constructor
        #region Events
        /// <summary>
        /// Occurres when user clicks the Ok Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so the comparison with true treats both unchecked and
            // the indeterminate state as a plain Ok.
            if (cbDoNotShowAgain.IsChecked == true)
            {
                // This distinct action lets the host record that the note should be suppressed,
                // while still closing the dialog like Ok.
                RaiseNGMessageDialogRoutedEvent(MessageActionType.OkProductToolTipSetting);
            }
            else
            {
                RaiseNGMessageDialogRoutedEvent(MessageActionType.Ok);
            }
        }
        #endregion Events

        #region Private Methods
        /// <summary>
        /// The host tells the two Ok outcomes apart only by the Action value carried on the routed
        /// event.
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
