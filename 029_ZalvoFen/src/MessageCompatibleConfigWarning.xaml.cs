// This class is the code-behind class for the Default MessageNG dialog
// @date 1/18/2011

using System;
using System.Linq;
using System.Text;
using System.Windows.Controls;

using MeltaLor;

using ZalvoFen.Properties;
using NGVendor;

namespace ZalvoFen
{
    public partial class MessageCompatibleConfigWarning : UserControl
    {
        // Private members
        private string Model = "";
        private string PluginName = "";
        private string Firmwareversion = "";
        private string FWVersionInPlugin = "";

        private string MessageBottom = "";
        /// <summary>
        /// Built once per instance from resource text, the vendor app name and two blank lines; the
        /// copy text uses it only in the Newer case with no model.
        /// </summary>
        private string NewMsg = Properties.ZalvoFenRes.ThisConfigurationFil_Message940 + NGVendor.VendorInfo.GetString(VendorInfo.StringKey.AppName) + "." + System.Environment.NewLine + System.Environment.NewLine + ZalvoFenRes.EditingThisFileMayIn_Message992;
        /// <summary>
        /// Defaults to true, so before SetFirmwareState runs the dialog behaves as the Newer case.
        /// </summary>
        private bool isNewer = true;

        /// <summary>
        /// @details Constructor for the Configuration SMS Open Plugin
        /// @return none
        /// @throws none
        /// </summary> 
        public MessageCompatibleConfigWarning()
        {
            InitializeComponent();
        }

        /// <summary>
        /// @details method to show the MDF warning
        /// @return none
        /// @throws none
        /// </summary>
        public void SetMDFWarning()
        {
            tblMDFWarning.Visibility = System.Windows.Visibility.Visible;
            cbMDFCheck.Visibility = System.Windows.Visibility.Visible;
            // This flag decides whether the MDF warning and checkbox text lead the copied text.
            isMDFWarning = true;
            cbMDFCheck.IsChecked = false;
            // Yes stays disabled until the checkbox is ticked, so the user must acknowledge the
            // MDF warning before confirming. The checkbox handlers re-enable and disable it.
            btnYes.IsEnabled = false;
        }

        /// <summary>
        /// Stays false unless SetMDFWarning is called, so the copied text omits the MDF lines by
        /// default.
        /// </summary>
        private bool isMDFWarning;
        /// <summary>
        /// @details method to set the firmware state
        /// @params IncompatibleData - the compatibility warning data (firmware code, model, plugin and firmware versions)
        /// @return none
        /// @throws none
        /// </summary>
        public void SetFirmwareState(MeltaLor.IncompatiblePluginDialogData IncompatibleData)
        {
            // The firmware code picks the Older or Newer wording and sets isNewer, which every
            // later step reads. Any code other than Older falls back to the Newer wording.
            switch (IncompatibleData.FirmwareCode) //We have to set the strings conditionaly
            {
                case MeltaLor.GlobalEnumerations.FirmwareCompareReturnCodes.NGFIRMWARE_COMPAT_OLDER:
                    tbkMessageTitle.Text = Properties.ZalvoFenRes.WarningProceedUsing_Message773;//"Warning! Proceed using Compatible (Older) Configuration?";
                    // Each branch blanks the closing Run of the other direction, so only one of
                    // spnOld and spnNew shows.
                    spnNew.Text = "";
                    MessageBottom = Properties.ZalvoFenRes.UseCompatibleOlder_Message578;//"Use Compatible (Older) Configuration.";
                    isNewer = false;
                    break;
                case MeltaLor.GlobalEnumerations.FirmwareCompareReturnCodes.NGFIRMWARE_COMPAT_NEWER:
                    tbkMessageTitle.Text = Properties.ZalvoFenRes.WarningProceedUsing_Message772;//"Warning! Proceed using Compatible (Newer) Configuration?";
                    spnOld.Text = "";
                    MessageBottom = Properties.ZalvoFenRes.UseCompatibleNewer_Message571;//"Use Compatible (Newer) Configuration.";
                    isNewer = true;
                    break;
                default:
                    tbkMessageTitle.Text = Properties.ZalvoFenRes.WarningProceedUsing_Message772;//"Warning! Proceed using Compatible (Newer) Configuration?";
                    spnOld.Text = "";
                    MessageBottom = Properties.ZalvoFenRes.UseCompatibleNewer_Message571;//"Use Compatible (Newer) Configuration.";
                    isNewer = true;
                    break;
            }

            // Each detail Run and its heading are cleared first, so a null value leaves both empty
            // instead of showing a stale heading from an earlier call.
            spnModel.Text = "";
            spnModelHeading.Text = "";
            // With a model, both introductory messages are hidden; without one, only the message
            // matching the direction is shown.
            if (IncompatibleData.Model != null)
            {
                spnModel.Text = IncompatibleData.Model;
                spnModel.Text += Environment.NewLine;
                spnModelHeading.Text = Properties.ZalvoFenRes.ScannerModel229;// "Scanner Model: ";
                NewVersionFirstMessage.Visibility = System.Windows.Visibility.Collapsed;
                OldVersionFirstMessage.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (isNewer)
            {
                NewVersionFirstMessage.Visibility = System.Windows.Visibility.Visible;
                OldVersionFirstMessage.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                NewVersionFirstMessage.Visibility = System.Windows.Visibility.Collapsed;
                OldVersionFirstMessage.Visibility = System.Windows.Visibility.Visible;
            }

            spnPCPlugin.Text = "";
            spnPCPluginHeading.Text = "";
            // The plugin heading wording follows isNewer, so the switch above must run before this
            // block.
            if (IncompatibleData.PluginName != null)
            {
                spnPCPlugin.Text = IncompatibleData.PluginName;
                spnPCPlugin.Text += Environment.NewLine;

                if (isNewer)
                {
                    spnPCPluginHeading.Text = Properties.ZalvoFenRes.UsePcSCompatibleNe_Message641;//"For Exact Configuration Settings Use PC/S Compatible (Newer) Plugin";
                }
                else
                {
                    spnPCPluginHeading.Text = Properties.ZalvoFenRes.UsePcSCompatibleOl_Message647;//"For Exact Configuration Settings Use PC/S Compatible (Older) Plugin";
                }
            }

            spnPCPluginFW.Text = "";
            spnPCPluginFWHeading.Text = "";
            if (IncompatibleData.FirmwareVersionInPlugin != null)
            {
                spnPCPluginFW.Text = IncompatibleData.FirmwareVersionInPlugin;
                spnPCPluginFW.Text += Environment.NewLine;

                if (isNewer)
                {
                    spnPCPluginFWHeading.Text = Properties.ZalvoFenRes.FirmwareInPcSCompat_Message714;//"Firmware In PC/S Compatible (Newer) Plugin: ";
                }
                else
                {
                    spnPCPluginFWHeading.Text = Properties.ZalvoFenRes.FirmwareInPcSCompat_Message720;//"Firmware In PC/S Compatible (Older) Plugin: ";
                }
            }

            spnFirmware.Text = "";
            spnFirmwareHeading.Text = "";
            // The firmware version is shown only when the model is also known; a firmware value
            // with a null model stays hidden.
            if (IncompatibleData.FirmwareVersion != null && IncompatibleData.Model != null)
            {
                spnFirmware.Text = IncompatibleData.FirmwareVersion;
                spnFirmware.Text += Environment.NewLine;
                if (IncompatibleData.Model != null)
                {
                    if (isNewer)
                        spnFirmwareHeading.Text = Properties.ZalvoFenRes.ScannerSOlderFirmwa_Message790;//"Scanner's Configuration Firmware Version: "
                    else
                        spnFirmwareHeading.Text = Properties.ZalvoFenRes.ScannerSNewerFirmwa_Message792;//"Scanner's Configuration Firmware Version: "
                }
            }

            // These are kept for the Copy button, which rebuilds the text from them rather than
            // from the Runs, so they hold the values without the trailing new lines.
            Model = IncompatibleData.Model;
            PluginName = IncompatibleData.PluginName;
            Firmwareversion = IncompatibleData.FirmwareVersion;
            FWVersionInPlugin = IncompatibleData.FirmwareVersionInPlugin;

        }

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
            this.RaiseNGMessageDialogRoutedEvent(MeltaLor.GlobalEnumerations.MessageActionType.NG_MESSAGE_ACTION_OK);
        }        

        /// <summary>
        /// @details method to raise and Close Event based on button clicked on Config SMS Open MessageNG dialog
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
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;

            // raise the routed event
            this.RaiseEvent(args);
        }

        /// <summary>
        /// @details Event handler for when the copy button is clicked
        /// @params sender -
        /// @params e -
        /// @return none
        /// @throws none
        /// </summary>
        private void btnCopy_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // When the MDF warning is shown, its text and the checkbox caption go just before the
            // closing line, followed by a blank line.
            string msg = null;
            if (isMDFWarning)
                msg = tblMDFWarning.Text + Environment.NewLine + cbMDFCheck.Content.ToString() + Environment.NewLine + Environment.NewLine;
            else
                msg = "";

            // With a model the copied text lists plugin, plugin firmware, model and scanner
            // firmware; without one it adds an introductory paragraph and lists only plugin and
            // plugin firmware.
            if (Model != null)
            {
                if (isNewer)
                {
                    // Each copy ends with MessageBottom, which SetFirmwareState set to the Older
                    // or Newer closing line. Null fields become empty text in the concatenation.
                    System.Windows.Clipboard.SetText(tbkUserMessage.Text
                        + Environment.NewLine + Environment.NewLine + Properties.ZalvoFenRes.UsePcSCompatibleNe_Message641 + " : " + PluginName
                        + Environment.NewLine + Properties.ZalvoFenRes.FirmwareInPcSCompat_Message714 + " " + FWVersionInPlugin
                        + Environment.NewLine + Properties.ZalvoFenRes.ScannerModelEntry + " " + Model
                        + Environment.NewLine + Properties.ZalvoFenRes.ScannerSOlderFirmwa_Message790 + " " + Firmwareversion
                        + Environment.NewLine + Environment.NewLine + msg + MessageBottom);
                }
                else
                {
                    System.Windows.Clipboard.SetText(tbkUserMessage.Text
                        + Environment.NewLine + Environment.NewLine + Properties.ZalvoFenRes.UsePcSCompatibleOl_Message647 + " : " + PluginName
                        + Environment.NewLine + Properties.ZalvoFenRes.FirmwareInPcSCompat_Message720 + " " + FWVersionInPlugin
                        + Environment.NewLine + Properties.ZalvoFenRes.ScannerModelEntry + " " + Model
                        + Environment.NewLine + Properties.ZalvoFenRes.ScannerSNewerFirmwa_Message792 + " " + Firmwareversion
                        + Environment.NewLine + Environment.NewLine + msg + MessageBottom);
                }
            }
            else
            {
                if (isNewer)
                {
                    System.Windows.Clipboard.SetText(tbkUserMessage.Text
                        + Environment.NewLine + Environment.NewLine + NewMsg
                        + Environment.NewLine + Environment.NewLine + Properties.ZalvoFenRes.UsePcSCompatibleNe_Message641 + " " + PluginName
                        + Environment.NewLine + Properties.ZalvoFenRes.FirmwareInPcSCompat_Message714 + " " + FWVersionInPlugin
                        + Environment.NewLine + Environment.NewLine + msg + MessageBottom);
                }
                else
                {
                    System.Windows.Clipboard.SetText(tbkUserMessage.Text
                        + Environment.NewLine + Environment.NewLine + OldVersionFirstMessage.Text
                        + Environment.NewLine + Environment.NewLine + Properties.ZalvoFenRes.UsePcSCompatibleOl_Message647 + " " + PluginName
                        + Environment.NewLine + Properties.ZalvoFenRes.FirmwareInPcSCompat_Message720 + " " + FWVersionInPlugin
                        + Environment.NewLine + Environment.NewLine + msg + MessageBottom);
                }
            }
        }

        #endregion eventHandler

        /// <summary>
        /// @details Event handler for when the MDF checkbox is checked to allow yes button to become enabled
        /// @params sender -
        /// @params e -
        /// @return none
        /// @throws none
        /// </summary>
        private void cbMDF_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Yes follows the checkbox state only after SetMDFWarning has disabled it; otherwise
            // Yes is already enabled.
            btnYes.IsEnabled = true;
        }

        /// <summary>
        /// @details Event handler for when the MDF checkbox is unchecked to block yes button from becoming enabled
        /// @params sender -
        /// @params e -
        /// @return none
        /// @throws none
        /// </summary>
        private void cbMDF_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            btnYes.IsEnabled = false;
        }
    }
}
