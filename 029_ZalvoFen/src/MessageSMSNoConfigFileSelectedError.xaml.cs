/*
 * Code-behind for a message control shown when no configuration file has been chosen. setText
 * picks one of two resource messages depending on whether the context is SMS, and Cancel raises
 * the shared NGMessage routed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NGCompositeControls;
using static MeltaLor.GlobalEnumerations;


namespace ZalvoFen
{
    #region MessageSMSNoConfigFileSelectedError

    public partial class MessageSMSNoConfigFileSelectedError : UserControl
    {
        public MessageSMSNoConfigFileSelectedError()
        {
            InitializeComponent();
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
            // The event is raised from this control so it routes up to the hosting dialog.
            this.RaiseEvent(eventargs);
        }

        /// <summary>
        /// Until a caller invokes this after construction, tbkUserMessage keeps the text from
        /// markup. A true argument selects the SMS wording and false selects the general
        /// configuration wording.
        /// </summary>
        public void setText(bool IsSMS)
        {
            if (IsSMS)
            {
                this.tbkUserMessage.Text = ZalvoFen.Properties.ZalvoFenRes.NoConfigurationFileH_Message1007;
            }
            else
            {
                this.tbkUserMessage.Text = ZalvoFen.Properties.ZalvoFenRes.AConfigurationFileMu_Message889;
            }
        }
    }

    #endregion
}
