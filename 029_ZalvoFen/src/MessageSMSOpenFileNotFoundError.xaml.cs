// This class is the code-behind class for the SMS Open File Not Found MessageNG dialog
using System;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageSMSOpenFileNotFoundError : UserControl
    {
        #region Constructors

        /// <summary>
        /// @details Constructor for the Message SMS Open File Not Found Error User Control
        /// @return none
        /// @throws none
        /// </summary>
        public MessageSMSOpenFileNotFoundError()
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
            // Cancel is the only button, so this dialog always reports a cancel action to the
            // host.
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NG_MESSAGE_ACTION_CANCEL);
        }


        /// <summary>
        /// @details method to raise and Close Event based on button clicked on SMS Open Not Found MessageNG dialog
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
            // Uses the same routed event as the other message dialogs, so one host handler can
            // close any of them and read Action for the result.
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            // raise the routed event
            this.RaiseEvent(args);
        }

        #endregion eventHandler
    }
}
