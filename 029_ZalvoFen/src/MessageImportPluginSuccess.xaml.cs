/*
 * Shows plug-in details with a file name and firmware. SetPlugInFileName fills both text blocks
 * and collapses the firmware row when the firmware text is empty. Cancel raises
 * NGMessageRoutedEvent with CLOSE. Copy rebuilds a plain-text version of the message from resource
 * strings and the current field values and puts it on the clipboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    public partial class MessageImportPluginSuccess : UserControl
    {
        #region Class Variables
        string copyMessage = "";
        #endregion

        #region Constructors
        public MessageImportPluginSuccess()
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
            // An empty firmware string shrinks the grid row to zero height so that no blank
            // firmware line shows. The row is never restored, so a later call with firmware on the
            // same instance keeps it hidden.
            if (Firmware == "")
            {
                firmwareRow.Height = new GridLength(0);
            }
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
