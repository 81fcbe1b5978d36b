// This class is the code-behind class for the SMS Open Validation Error MessageNG dialog
using System;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageSMSOpenValidationError : UserControl
    {
        #region Constructors

        /// <summary>
        /// @details Constructor for the Message SMS Open Validation Error User Control
        /// @return none
        /// @throws none
        /// </summary>
        public MessageSMSOpenValidationError()
        {
            InitializeComponent();
        }

        #endregion Constructors


        /// <summary>
        /// @details method to set the filename in the message
        /// @return none
        /// @throws none
        /// </summary>
        public void SetSMSFileName(string FileName)
        {
            // The file name is written into a Run inside the message TextBlock, so it flows inline
            // with any other text in that block. Setting it replaces any earlier name.
            spnFileName.Text = FileName;
        }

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
            // Cancel is the only button, so this dialog can only report a cancel action to its
            // host.
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NG_MESSAGE_ACTION_CANCEL);
        }


        /// <summary>
        /// @details method to raise and Close Event based on button clicked on SMS Open Validation Error MessageNG dialog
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
            // The shared dialog routed event is raised from this control and bubbles to whichever
            // host listens for it; Action tells the host which button closed the dialog.
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            // raise the routed event
            this.RaiseEvent(args);
        }

        #endregion eventHandler
    }
}
