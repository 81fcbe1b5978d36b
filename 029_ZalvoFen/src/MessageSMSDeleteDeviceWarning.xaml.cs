// This class is the code-behind class for the Delete Device MessageNG dialog
// @date 11/10/2016

using System;
using System.Windows.Controls;

namespace ZalvoFen
{
    public partial class MessageSMSDeleteDeviceWarning : UserControl
    {
        #region Constructors

        /// <summary>
        /// @details Constructor for the Default NG Message Dialog User Control
        /// @return none
        /// @throws none
        /// </summary>
        public MessageSMSDeleteDeviceWarning()
        {
            // InitializeComponent must run first so the named buttons exist and their Click
            // handlers are wired.
            InitializeComponent();
        }

        #endregion Constructors

        #region eventHandler

        /// <summary>
        /// @details Event handler for when the No button is clicked
        /// @params sender -
        /// @params e -
        /// @return none
        /// @throws none
        /// </summary>
        private void btnNo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The No button reports a cancel action, so a host that closes on this event must
            // treat cancel as "keep the device".
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NG_MESSAGE_ACTION_CANCEL);
        }

        /// <summary>
        /// @details Event handler for when the Yes button is clicked
        /// @params sender -
        /// @params e -
        /// @return none
        /// @throws none
        /// </summary>
        private void btnYes_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only Yes reports an OK action; that is the one outcome a host can read as
            // confirmation to delete.
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NG_MESSAGE_ACTION_OK);
        }

        /// <summary>
        /// @details method to raise and Close Event based on button clicked on Delete Device MessageNG dialog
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
            // The args carry the shared dialog routed event, so a single handler higher in the
            // visual tree receives the result of every message dialog and reads Action to tell
            // them apart.
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            // raise the routed event
            this.RaiseEvent(args);

        }

        #endregion eventHandler
    }
}
