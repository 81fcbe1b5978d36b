using System;
using System.Windows;
using System.Windows.Controls;


using DorriLia;

namespace ZalvoFen
{
    /// <summary>
    /// Class MessageSMSConfigIncompatible is a UserControl that  defines the UI for a sms Config
    /// incompatible Message with device 
    /// </summary>
    public partial class MessageSMSConfigIncompatible : UserControl
    {
        /// <summary>
        /// Constructor for MessageSMSConfigIncompatible Class
        /// </summary>
        public MessageSMSConfigIncompatible(string DevicePlugin, string ConfigPlugin)
        {
            // Shows the device and configuration plug-in names side by side so the user can
            // compare them.
            InitializeComponent();

            // Any error while setting the names is only written to the console, and the dialog
            // still opens with whatever text was set.
            try
            {
                tbkConfigPlugin.Text = ConfigPlugin;
                tbkDevicePlugin.Text = DevicePlugin;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        #region Control Events

        /// <summary>
        /// Responds to a click by sending a cancel message to the MessageDialogServer for the current dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // OK is the only button and also handles Escape, so this dialog always reports Cancel.
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Bubbles Dialog Generated Event (Yes/No/OK/Cancel/Info) to Dialog Server
        /// </summary>
        /// <param name="action"></param>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }

        #endregion
    }
}
