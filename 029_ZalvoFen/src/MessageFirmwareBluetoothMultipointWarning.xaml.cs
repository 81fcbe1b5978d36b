using System;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageFirmwareBluetoothMultipointWarning : UserControl
    {
        #region Constructors

        /// <summary>
        /// @details Constructor for the Message Firmware Multipoint Bluetooth Warning User Control
        /// @return none
        /// @throws none
        /// </summary>
        public MessageFirmwareBluetoothMultipointWarning()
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
            // The only choice offered is Cancel, so the host always receives a cancel action from
            // this warning.
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NG_MESSAGE_ACTION_CANCEL);
        }

        /// <summary>
        /// @details method to raise and Close Event based on button clicked on Firmware Multipoint Bluetooth Warning MessageNG dialog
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
            // The shared dialog routed event lets the host that displays this control close it
            // without knowing its type.
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            // raise the routed event
            this.RaiseEvent(args);
        }

        #endregion
    }
}
