/*
 * Code-behind for a message control reporting that an SMS device limit was exceeded. The caller
 * fills in the maximum rule length and can set IsFlashDrive to switch the device-type wording.
 * Cancel raises the shared NGMessage routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NGCompositeControls;
using static MeltaLor.GlobalEnumerations;


namespace ZalvoFen
{
    public partial class MessageSMSDeviceLimitExceedError : UserControl
    {
        private Boolean isFlashDrive;

        public MessageSMSDeviceLimitExceedError()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The string is displayed exactly as given, with no parsing or formatting, so the caller
        /// decides how the number looks.
        /// </summary>
        public void SetMaxRuleLength(string Length)
        {
            maxRuleLength.Text = Length;
        }

        public Boolean IsFlashDrive
        {
            get { return isFlashDrive; }
            // Only true changes the text, to the flash-drive resource string. Setting false
            // afterwards stores the flag but leaves that wording on screen.
            set
            {
                if (value == true)
                {
                    txtType.Text = ZalvoFen.Properties.ZalvoFenRes.StagingFlashDrive350;
                }
                isFlashDrive = value;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs eventargs = new NGMessageRoutedEventArgs();
            eventargs.Action = action;
            eventargs.RoutedEvent = ZalvoFen.NGMessageRoutedEvents.NGMessageRoutedEvent;
            // The event routes up to the hosting dialog, which reads the Cancel action.
            this.RaiseEvent(eventargs);
        }
    }
}
