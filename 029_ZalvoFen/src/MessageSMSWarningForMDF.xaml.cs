using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class MessageSMSWarningForMDF : UserControl
    {
        /// <summary>
        /// Expects a map that may be null or lack the firmware key; in either case tblMinReqFW
        /// keeps the text set in XAML.
        /// </summary>
        public MessageSMSWarningForMDF(Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> Info)
        {
            InitializeComponent();

            // Checks the key first because the dictionary indexer throws KeyNotFoundException on a
            // missing key.
            if (Info != null && Info.ContainsKey(GlobalEnumerations.IncompatibleMDFInfo.MinReqFirmwareVersionForPrinter))
            {
                tblMinReqFW.Text = Info[GlobalEnumerations.IncompatibleMDFInfo.MinReqFirmwareVersionForPrinter];
            }

        }

        /// <summary>
        /// No answers Cancel, not No, so the host treats it the same as dismissing the warning.
        /// </summary>
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Cancel);
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.Yes);
        }

        /// <summary>
        /// rise NGMessageDialogRoutedEvent
        /// </summary>
        private void RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType action)
        {
            // Every button on this dialog reports through this one routed event, and the host
            // tells the answers apart by Action.
            NGMessageRoutedEventArgs dialogResult = new NGMessageRoutedEventArgs();
            dialogResult.Action = action;
            dialogResult.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(dialogResult);
        }
        /// <summary>
        /// Copies the text from the message dialogue box to the clipboard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Heading and version are joined with no separator, so the heading text has to supply
            // its own spacing. Content.ToString() throws if the checkbox has no content.
            Clipboard.SetText(tbkUserMessage.Text + Environment.NewLine + Environment.NewLine + 
                              tblMinReqFWHeading.Text + tblMinReqFW.Text
                              + Environment.NewLine + Environment.NewLine + cbMDFCheck.Content.ToString());
        }

        /// <summary>
        /// Handles the checking of the associated CheckBox. Causes the 
        /// YES button to be enabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbMDF_Checked(object sender, RoutedEventArgs e)
        {
            // Yes starts disabled in XAML and is enabled only while the acknowledgement box is
            // checked.
            btnYes.IsEnabled = true;
        }

        /// <summary>
        /// Handles the unchecking of the associated CheckBox. Disables the 
        /// YES button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbMDF_Unchecked(object sender, RoutedEventArgs e)
        {
            btnYes.IsEnabled = false;
        }
    }
}
