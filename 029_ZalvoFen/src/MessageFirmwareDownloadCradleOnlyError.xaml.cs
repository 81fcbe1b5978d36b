using System;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageFirmwareDownloadCradleOnlyError : UserControl
    {
        #region Constructors

        /// <summary>
        /// @details Constructor for the Message Firmware Download Cradle Only Error User Control
        /// @return none
        /// @throws none
        /// </summary>
        public MessageFirmwareDownloadCradleOnlyError()
        {
            // InitializeComponent must run first so the Cancel button exists and its Click handler
            // is wired.
            InitializeComponent();
        }

        #endregion Constructors


        #region eventHandler

        /// <summary>
        /// @details Event handler for when the Cancel button is clicked
        /// @params sender -
        /// @params e -
        /// @return none
        /// @throws none
        /// </summary>
        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With a single Cancel button, the host always receives a cancel action from this
            // dialog.
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NG_MESSAGE_ACTION_CANCEL);
        }

        /// <summary>
        /// @details method to raise and Close Event based on button clicked on Firmware Download Cradle Only Error MessageNG dialog
        /// @params e - the action - okay, cancel, ok_all, etc
        /// @return none
        /// @throws none
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            // Create a message action event args
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();

            // set the arguments
            args.Action = action;
            // Raised as the shared dialog routed event so the hosting window's common handler
            // closes this dialog like the others.
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            // raise the routed event
            this.RaiseEvent(args);
        }

        #endregion
    }
}
