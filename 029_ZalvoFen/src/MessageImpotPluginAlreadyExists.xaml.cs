/*
 * Displays plug-in details supplied by SetPlugInFileName and hides the firmware row when the
 * firmware text is empty. The cancel button raises NGMessageRoutedEvent carrying CLOSE. The copy
 * button composes clipboard text from four resource strings and the two displayed values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageImpotPluginAlreadyExists : UserControl
    {
        #region Class Variables
        string copyMessage = "";
        #endregion

        #region Constructors
        public MessageImpotPluginAlreadyExists()
        {
            InitializeComponent();
        }
        #endregion

        #region  Event Handlers
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.CLOSE);
        }

        public void SetPlugInFileName(string FileName, string Firmware)
        {
            tbFileName.Text = FileName;
            if (Firmware == "")
            {
                firmwareRow.Height = new GridLength(0);
            }
            // The firmware text is assigned even when its row is collapsed, so the copy handler
            // still reads it.
            tbFirmware.Text = Firmware;
            
        }
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs routedEventArgs = new NGMessageRoutedEventArgs();
            routedEventArgs.Action = action;
            routedEventArgs.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(routedEventArgs);
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // The copy handler reads tbFileName and tbFirmware at click time, so the copied text
            // follows whatever SetPlugInFileName last set. When firmware is empty, the firmware
            // label is still copied, followed by nothing.
            copyMessage = 
                Properties.ZalvoFenRes.YourPlugInUpdatedSu_Message630 + "\r\n\r\n" +
                Properties.ZalvoFenRes.PlugInName208 + tbFileName.Text + "\r\n" +
                Properties.ZalvoFenRes.Firmware126 + tbFirmware.Text + "\r\n\r\n" +
                Properties.ZalvoFenRes.YouAreNowAbleToCreat_Message957;
            Clipboard.SetText(copyMessage);
        }
        #endregion
        //==================================================================


    }
}
