/*
 * Editor for one SMS rule's parameter file: a checkbox that turns loading on or off, a path box, a
 * Browse button and a "disable parameter barcode scanning" checkbox. The constructor that takes a
 * rule binds the XAML data provider to that rule. After that, browsing and the checkbox handlers
 * write straight to the rule object. Browsing runs a .cfg file through a chain of checks: file
 * validity, pending writes, plugin compatibility and multicode programming. A path is stored in
 * the path box and in the rule only when these checks let it through.
 */
namespace NGSMSView
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using DorriLia;
    using MeltaLor;

    using Microsoft.Win32;

    using System.IO;

    using NGSMSView.Properties;
    using NGVendor;
    using ZalvoFen;

    public partial class RuleConfigFile : UserControl
    {
        /// <summary>
        /// Set only by the constructor that takes a rule; handlers that read it depend on that
        /// constructor having been used.
        /// </summary>
        private SMSRule sms_rule;
        Microsoft.Win32.OpenFileDialog configOPenFileDialog;
        public RuleConfigFile()
        {
            this.InitializeComponent();

        }

           /// <summary>
           /// Chains to the parameterless constructor first, so the XAML resources and controls
           /// exist before FindResource and the checkbox are used.
           /// </summary>
           public RuleConfigFile(SMSRule sms_rule_obj)
               : this()
        {

            sms_rule = sms_rule_obj;
            ObjectDataProvider odp = this.FindResource("loadParameterData") as ObjectDataProvider;
            // After this, bindings declared against loadParameterData read from and write to this
            // rule's properties.
            odp.ObjectInstance = sms_rule;

            configOPenFileDialog = new Microsoft.Win32.OpenFileDialog();
            configOPenFileDialog.Multiselect = false;
             // Sets the checkbox from the rule's saved value, so a rule that already disables
             // parameter scanning opens with the box ticked.
             chkDisableParamBarcode.IsChecked = sms_rule.DisableParameterBarcodeScanning;


        }

        /// <summary>
        /// The getter casts the nullable IsChecked straight to bool, so the checkbox must not be in
        /// the indeterminate (null) state or the cast throws.
        /// </summary>
        public bool IsLoadParameterFile
        {
            get
            {
                 return (bool)(chkLoadParam.IsChecked);
            }
            set
            {
                chkLoadParam.IsChecked = value;
                // The setter refreshes the enabled state at once, so the path box and Browse
                // button stay in step with the checkbox.
                UpdateScreenState();
           
            }
        }


        /// <summary>
        /// Both the getter and the setter trim, so leading or trailing spaces never reach the
        /// caller; assigning null throws on Trim.
        /// </summary>
        public string ConfigurationFile
        {
            get
            {
                return txtParamFile.Text.Trim();
            }
            set
            {
                txtParamFile.Text = value.Trim();
            }
        }

        void UpdateScreenState()
        {
            // Reading the rule here means this method needs the constructor that takes a rule;
            // with the parameterless one, sms_rule is null.
            bool bEnableConfigureScanner = sms_rule.EnableConfigureScanner;
            // The path box and Browse button are enabled while loading is checked and disabled
            // while it is unchecked.
            txtParamFile.IsEnabled = (bool)(chkLoadParam.IsChecked);
            btnBrowse.IsEnabled = txtParamFile.IsEnabled;

        }



        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            DorriLia.ApplicationManager appmgr = DorriLia.ApplicationManager.GetManager();


            // The dialog's start folder and filter come from the application settings, and only
            // the first returned path is ever used.
            string[] SuggestedFiles = NGCommonDialogs.OpenConfiguration(
                appmgr.Resources.GetSettingNode("/appconfig/settings/file/configuration/location"),
                 appmgr.Resources.GetSettingNode("/appconfig/settings/file/configuration/filter"), false);
            { // code block required to properly scope file variables
                // A null array, an empty array or a null first entry all count as the user
                // cancelling, and nothing changes.
                if (SuggestedFiles == null || SuggestedFiles.Length == 0 || SuggestedFiles[0] == null)
                { // user cancelled 
                    return;
                }

                // Files that fail the CFG check skip every scanner test below and only get the
                // bad-or-unknown dialog.
                if (appmgr.IsValidFile(SuggestedFiles[0],GlobalEnumerations.FileTypes.CFG_FILE) == GlobalEnumerations.IOReturnCodes.IOAck)
                {

                  // Check to ensure user doesn't select a file whose IoWriteRequired state is true
                    Scanner scn = appmgr.GetScanner(SuggestedFiles[0], false);
                    // The checks below run in order and the first match wins: a file with a
                    // pending write is refused, then an incompatible or missing plugin is refused,
                    // then a programmed multicode file asks for confirmation. Otherwise the path
                    // is accepted. When GetScanner returns null, every branch that needs scn is
                    // skipped, so the path is accepted.
                    if (scn != null && scn.State == GlobalEnumerations.ScannerObjectStates.IoWriteRequired)
                    {
                        MessageDialog md = new MessageDialog();
                        md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CfgFileWritePending_UnableToLoad, null);
                        md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        md.ShowDialog();
                        return;
                    }

                    else if (scn != null && (sms_rule.Plugin == null || appmgr.PluginScannerCompatibility(sms_rule.Plugin, scn) == GlobalEnumerations.ConfigurationCompatibilities.Incompatible))
                    {
                      // If this point is reached, the current SMS Configuration Plugin is incompatible
                      // with the chosen .cfg file. Notify user, and exit out of the method immediately.
                      string[] msgData = new string[2];
                      // The first entry names the rule's plugin, falling back to the not-available
                      // text when the rule has none, because a rule without a plugin is also
                      // refused here.
                      msgData[0] = sms_rule.Plugin != null ? sms_rule.Plugin.PluginName : NGSMSView.Properties.NGSMSViewRes.PlugInNotAvailable;
                      // The second entry names the plugin stored with the chosen file, or the
                      // not-available text if that plugin is not available.
                      msgData[1] = scn.Plugin.IsAvailable ? scn.Plugin.PluginName : NGSMSView.Properties.NGSMSViewRes.PlugInNotAvailable;
                      MessageDialog md = new MessageDialog();
                      md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CfgFileSavedWithAnotherPlugIn, msgData);
                      md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                      md.ShowDialog();
                      return;
                    }

                    else if (scn != null && scn.IsMDFSupported && IsMulticodeProgrammed(scn))
                    {
                      Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> incompatibleMDFData = new Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string>();
                      // Incompatible scanner found, get log entry content and notify user before loading .cfg file.
                      incompatibleMDFData = ApplicationManager.GetManager().GetIncompatibleMDFData(SuggestedFiles[0]);

                      MessageDialog md = new MessageDialog();
                      md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfigFileIncompatibleMDFLoaded, incompatibleMDFData);
                      md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                      md.ShowDialog();

                      // Any answer other than Yes leaves the path box and ConfigFileSource
                      // unchanged.
                      if (md.ActionType == GlobalEnumerations.MessageActionType.Yes)
                      { // User wants to force the import, proceed with .cfg import whether or not there is a chance for user UPC-EAN settings to be lost after update.
                        // Accepting always writes both the text box and the rule's
                        // ConfigFileSource, so what is shown and what is saved stay the same.
                        txtParamFile.Text = SuggestedFiles[0];
                        sms_rule.ConfigFileSource = SuggestedFiles[0];
                        return;
                      }

                    }
                    else
                    {
                      txtParamFile.Text = SuggestedFiles[0];
                      sms_rule.ConfigFileSource = SuggestedFiles[0];
                      return;
                    }

                }

                else
                {
                    MessageDialog md = new MessageDialog();
                    // Only the file name, without its folder, is passed to the dialog.
                    md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfigFileBadOrUnknown, System.IO.Path.GetFileName(SuggestedFiles[0]));
                    md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    md.ShowDialog();
                }
            }

            
        }

      private bool IsMulticodeProgrammed(Scanner scnObj)
      {

        // Returns true only when the raw parameter keyed "834" exists and its current value text
        // does not start with "0x00 ". For example "0x00 0x00" gives false and "0x01 0x00" gives
        // true. A null scanner or a missing key gives false.
        if (scnObj != null && scnObj.RawParameterDictionary.ContainsKey("834"))
        {
          if (!scnObj.RawParameterDictionary["834"].CurrentValue.Value.StartsWith("0x00 "))
          {
            return true;
          }
          return false;
        }

        return false;
      }

      private void btnWhatisThis_Click(object sender, RoutedEventArgs e)
        {
           // The second string puts the vendor's scanner name between two resource fragments, so
           // the help text names the right product.
           string[] data = new string[2] { NGSMSView.Properties.NGSMSViewRes.LoadParametersToScan_Message,
                                        NGSMSView.Properties.NGSMSViewRes.ACheckInThisBoxEnabl_Message_01 + VendorInfo.GetString(VendorInfo.StringKey.ScannerFullName)  + NGSMSView.Properties.NGSMSViewRes.ACheckInThisBoxEnabl_Message_02 };
           MessageDialog md = new MessageDialog();
           md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.UserGenericMessageDialog, data);
           md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
           md.ShowDialog();
           
        }

        private void chkLoadParam_Click(object sender, RoutedEventArgs e)
        {
          // The hint tooltip shows only while loading is unchecked; ticking the box removes it.
          if (chkLoadParam.IsChecked == true)
          {
            chkLoadParam.ToolTip = null;
              return;
          }

          chkLoadParam.ToolTip = NGSMSView.Properties.NGSMSViewRes.IfUnableToBrowseForC_Message;
            return;
        }

        private void DisableParam_Checked(object sender, RoutedEventArgs e)
        {
          // Prompts only when the rule does not yet disable scanning, so a Checked event raised
          // while the box is set to match a rule that is already true opens no dialog.
          if(!sms_rule.DisableParameterBarcodeScanning)
          {
            MessageDialog md = new MessageDialog();
            md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DisableConfigurationOptionQuestion, null);
            md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();

            // Only OK confirms; any other answer puts the rule back to false and unticks the box,
            // so the checkbox and the rule never disagree.
            if(md.ActionType == GlobalEnumerations.MessageActionType.OK)
            {
              sms_rule.DisableParameterBarcodeScanning = true;
            }
            else
            {
              sms_rule.DisableParameterBarcodeScanning = false;
              chkDisableParamBarcode.IsChecked = false;
            }
          }
        }

        private void DisableParam_Unchecked(object sender, RoutedEventArgs e)
        {
          // Unticking clears the rule's flag at once without asking; only turning the option on
          // needs confirmation.
          sms_rule.DisableParameterBarcodeScanning = false;
        }


    }
}
