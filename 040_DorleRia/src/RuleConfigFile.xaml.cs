/*
 * Runs the parameter-file page for one SMSRule. A check box turns loading a configuration file on
 * or off, and Browse lets the user pick a file. The file is checked for type, scanner support and
 * plugin compatibility before its path is shown and stored in the rule's ConfigFileSource. The
 * constructor that takes the rule binds the loadParameterData ObjectDataProvider to it, and Browse
 * reads that rule, so that constructor is the one that gives a working page. RuleCategoryArgs
 * carries a link index and an object to link-click handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MeltaLor;
using DorleRia.Properties;
using ZalvoFen;
using DorriLia;
using System.IO;

namespace DorleRia
{
    /// <summary>
    /// Interaction logic for RuleConfigFile.xaml
    /// </summary>
    public partial class RuleConfigFile : UserControl
    {
        /// <summary>
        /// Rule edited by this page: set only by the rule-taking constructor, read by Browse for
        /// its plugin and written with the chosen path.
        /// </summary>
        private SMSRule sms_rule;
        
        private Microsoft.Win32.OpenFileDialog configOPenFileDialog;
               
        public RuleConfigFile()
        {            
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the XAML resources exist before
        /// FindResource looks up loadParameterData; pointing its ObjectInstance at the rule lets
        /// the XAML bindings read that rule.
        /// </summary>
        public RuleConfigFile(SMSRule sms_rule_obj)
            : this()
        {
            sms_rule = sms_rule_obj;
            ObjectDataProvider odp = FindResource("loadParameterData") as ObjectDataProvider;
            odp.ObjectInstance = sms_rule;

            configOPenFileDialog = new Microsoft.Win32.OpenFileDialog();
            configOPenFileDialog.Multiselect = false;
        }

        public bool IsLoadParameterFile
        {
            get
            {
                // Casting the nullable IsChecked throws if the box is ever in the indeterminate
                // (null) state.
                return (bool)chkLoadParam.IsChecked;
            }
            set
            {
                chkLoadParam.IsChecked = value;
                // The text box and Browse button are enabled only while the box is checked.
                UpdateScreenState();
            }
        }

        public string ConfigurationFile
        {
            get
            {
                // White space is trimmed on both read and write, and a null value passed to the
                // setter throws on Trim.
                return txtParamFile.Text.Trim();
            }
            set
            {
                txtParamFile.Text = value.Trim();
            }
        }

        /// <summary>
        /// Keeps the path box and Browse button in step with the check box; it is called from the
        /// IsLoadParameterFile setter, not from the check box's Click handler.
        /// </summary>
        private void UpdateScreenState()
        {
            txtParamFile.IsEnabled = (bool)chkLoadParam.IsChecked;
            btnBrowse.IsEnabled = txtParamFile.IsEnabled;
        }
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {                        
            ApplicationManager app_mgr = ApplicationManager.GetManager();

            // Only the first returned path is used; the start location and filter come from the
            // application settings.
            string[] captionConfigSelected = NGCommonDialogs.OpenConfiguration(
                app_mgr.Resources.GetSettingNode("/appconfig/settings/file/configuration/location"),
                app_mgr.Resources.GetSettingNode("/appconfig/settings/file/configuration/filter"), false);
             
            // A null or empty result, or a null first entry, changes nothing.
            if (captionConfigSelected != null && captionConfigSelected.Length > 0)
            {
                if (captionConfigSelected[0] != null)
                {
                    if (app_mgr.IsValidFile(captionConfigSelected[0]) == GlobalEnumerations.IOReturnCodes.IO_CONFIG_FILE)
                    {
                        Scanner configScanner = app_mgr.GetScanner(captionConfigSelected[0], false);

                        // A scanner in the NotSupported state stops the import before any plugin
                        // check.
                        if(configScanner != null && configScanner.State == GlobalEnumerations.ScannerObjectStates.NotSupported)
                        {
                            MessageDialog wrg_file_format_dlg = new MessageDialog();
                            wrg_file_format_dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ERMsgNotSupportedError, null);
                            wrg_file_format_dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            wrg_file_format_dlg.ShowDialog();

                            return;
                        }

                        // With no plugin on the rule this counts like a wrong-series mismatch, and
                        // the || short-circuit skips PluginScannerCompatibility.
                        if (sms_rule.Plugin == null || 
                            app_mgr.PluginScannerCompatibility(sms_rule.Plugin, configScanner) == GlobalEnumerations.ConfigurationCompatibilities.WrongSeries) 
                        {
                            // When no scanner was built from the file, this error is skipped and
                            // the path is still accepted below.
                            if (configScanner != null)
                            {
                                // The message names the rule's plugin and the file's plugin, each
                                // falling back to the not-available text.
                                String[] messageData = new[] 
                                { 
                                    sms_rule.Plugin != null ? sms_rule.Plugin.PluginName : DorleRiaRes.PlugInNotAvailable, 
                                    configScanner.Plugin.IsAvailable ? configScanner.Plugin.PluginName : DorleRiaRes.PlugInNotAvailable
                                };

                                MessageDialog error_dlg = new MessageDialog();
                                error_dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.WRGMsgNotValidDevice, messageData);
                                error_dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                error_dlg.ShowDialog();

                                return;
                            }
                        }

                        // Both the visible box and the rule are updated, so ConfigurationFile and
                        // the rule's ConfigFileSource agree after a successful browse.
                        txtParamFile.Text = captionConfigSelected[0];
                        sms_rule.ConfigFileSource = captionConfigSelected[0];
                        
                    }
                    else
                    {
                        MessageDialog wrg_file_format_dlg = new MessageDialog();
                        // Only the file name, not the full path, is passed to the format warning.
                        wrg_file_format_dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.WRGMsgImportFileFormat, Path.GetFileName(captionConfigSelected[0]));
                        wrg_file_format_dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        wrg_file_format_dlg.ShowDialog();
                    }
                }
            }

        }

        private void btnWhatisThis_Click(object sender, RoutedEventArgs e)
        {
            string[] sdata ={ DorleRiaRes.LoadParametersToScan_Message, DorleRiaRes.ACheckInThisBoxEnabl_Message };

            MessageDialog info_dlg = new MessageDialog();
            info_dlg.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.INFOMsgWhatsThis, sdata);
            info_dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            info_dlg.ShowDialog(); 
        }

        /// <summary>
        /// Shows a hint tooltip only while the box is unchecked; this handler does not change
        /// whether the path box is enabled.
        /// </summary>
        private void chkLoadParam_Click(object sender, RoutedEventArgs e)
        {
            if (chkLoadParam.IsChecked == true)
            {
                chkLoadParam.ToolTip = null;
            }
            else
            {
                chkLoadParam.ToolTip = DorleRiaRes.IfUnableToBrowseForC_Message;
            }
        }
    }

    /// <summary>
    /// Event data pairing a link index with an object; RulePanel sends 0 for its title link or a
    /// tab index together with itself, and treats index 1 specially in its main-link handler.
    /// </summary>
    public class RuleCategoryArgs : EventArgs
    {        
        private int _rule_link;
        private Object rule_obj = null;

        public RuleCategoryArgs(int rule_link, Object rule_obj1)
        {
            _rule_link = rule_link;
            rule_obj = rule_obj1;
        }

        public int LinkID()
        {
            return _rule_link;
        }

        public Object RuleObject()
        {
            return rule_obj;
        }

    }

}
