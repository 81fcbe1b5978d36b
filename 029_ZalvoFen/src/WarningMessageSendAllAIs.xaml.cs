using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using MeltaLor;
namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for WarningMessageSendAllAIs.xaml
    /// </summary>
    public partial class WarningMessageSendAllAIs : UserControl
    {
        public WarningMessageSendAllAIs()
        {
            InitializeComponent();
        }

        #region Public Methods
        /// <summary>
        /// Appends to the existing inlines instead of replacing them, so calling this twice shows
        /// the message twice. Any index other than OtherAI gets the general wording.
        /// </summary>
        public void SetMessage(int parsingIndex)
        {
            if (parsingIndex == (int)GlobalEnumerations.LastTinScanned.OtherAI)
            {
                txtMessage.Inlines.Add(ZalvoFen.Properties.ZalvoFenRes.SendAllOtherAIsHeading);
                // Only the erase word is bold, between the heading and the ending text.
                txtMessage.Inlines.Add(new Bold((new Run(ZalvoFen.Properties.ZalvoFenRes.Erase))));
                txtMessage.Inlines.Add(ZalvoFen.Properties.ZalvoFenRes.YourOtherAIs);
            }
            else
            {
                txtMessage.Inlines.Add(ZalvoFen.Properties.ZalvoFenRes.SendAllAIsHeading);
                txtMessage.Inlines.Add(new Bold((new Run(ZalvoFen.Properties.ZalvoFenRes.Erase))));
                txtMessage.Inlines.Add(ZalvoFen.Properties.ZalvoFenRes.YourAIs);

            }
        }
        #endregion

        #region Control Events
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Completed);
        }

        /// <summary>
        /// Fires when the 'Cancel' button is clicked and causes the control to raise routed event RaiseNGMessageDialogRoutedEvent with the 'Cancelled' action.
        /// </summary>
        /// <param name="sender">Object that is the source of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.Cancelled);
        }

        /// <summary>
        /// Routed event, so it bubbles from this control to whichever ancestor handles
        /// NGMessageRoutedEvent; OK sends Completed and Cancel sends Cancelled.
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
        
        /// <summary>
        /// Fires when the Checkbox is checked and causes us to enable the OK button.
        /// </summary>
        /// <param name="sender">Object that is the source of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void ChkConfirm_Checked(object sender, RoutedEventArgs e)
        {
            // OK starts disabled in the markup and is enabled only while the box is ticked, so
            // Completed cannot be raised without confirmation.
            btnOk.IsEnabled = true;            
        }

        /// <summary>
        /// Fires when the Checkbox is unchecked and causes us to disable the OK button.
        /// </summary>
        /// <param name="sender">Object that is the source of the event.</param>
        /// <param name="e">Information about the event.</param>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            btnOk.IsEnabled = false;            
        }
        #endregion

    }
}
