/*
 * A confirmation dialog control for switching between scripting modes. It shows a message supplied
 * by the caller and turns its Ok button on or off as the confirmation check box is checked or
 * unchecked. Ok is reported as Yes and Cancel as No through the shared message routed event.
 * Calling UDIStandardsSwitchSettings after construction skips the confirmation step.
 */
using System.Windows;
using System.Windows.Controls;
using static MeltaLor.GlobalEnumerations;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for WarningMesageSwitchingBetweenScripting.xaml
    /// </summary>
    public partial class WarningMesageSwitchingBetweenScripting : UserControl
    {
         #region Constructor
        /// <summary>
        /// default Constructor for the USERControl.
        /// </summary>
        public WarningMesageSwitchingBetweenScripting()
        {
            InitializeComponent();
        }
        #endregion Constructor
        public void SetMessage(string message)

        {
            //Display the dialog with custom message
            this.txtMessage.Text = message;
        }
        /// <summary>
        /// Hides the confirmation check box and enables the Ok button.
        /// </summary>
        public void UDIStandardsSwitchSettings()
        {
            // Collapsing the check box hides the control whose Checked handler enables Ok, so Ok
            // is enabled here directly.
            this.cbConfirmation.Visibility = Visibility.Collapsed;
            this.btnOk.IsEnabled = true;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MessageActionType.Yes);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MessageActionType.No);
        }

        #region Private Methods
        private void RaiseNGMessageDialogRoutedEvent(MessageActionType action)
        {
            NGMessageRoutedEventArgs ee = new NGMessageRoutedEventArgs();
            ee.Action = action;
            ee.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(ee);
        }
        #endregion  Private Methods

        /// <summary>
        /// With the Unchecked handler below, this keeps Ok's enabled state matching the check box
        /// as the user toggles it.
        /// </summary>
        private void ChkConfirm_Checked(object sender, RoutedEventArgs e)
        {
            btnOk.IsEnabled = true;
        }
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            btnOk.IsEnabled = false;
        }

      

      }

}
