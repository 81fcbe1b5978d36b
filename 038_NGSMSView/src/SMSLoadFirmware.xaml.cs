/*
 * Lists the firmware versions of a scanner plugin as radio buttons and writes the chosen one into
 * an SMSRule. The rule constructor makes the rule the data source for the XAML; the three-argument
 * constructor also stores the plugin and builds the list, keeping only versions that carry a
 * QcDiagnostics file. The latest version gets a label and is checked by default, a version already
 * chosen in the rule is checked again, and later clicks update the rule's Plugin. When no version
 * qualifies, a message replaces the list and the load-firmware checkbox is disabled.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NGSMSView.Properties;
using System.Windows.Data;
using MeltaLor;
using ZalvoFen;
using static MeltaLor.GlobalEnumerations;

namespace NGSMSView
{
    /// <summary>
    /// View Associated With SMSLoadFirmware
    /// </summary>
    public partial class SMSLoadFirmware : UserControl
    {
        #region class member
        
        /// <summary>
        /// Bound rule: its EnableFirmwareDownload and Plugin decide which button starts checked,
        /// and radioButton_Checked writes Plugin.
        /// </summary>
        private SMSRule sms_rule_obj;
        private ScannerPlugIn current_plugin_obj;
        #endregion class member

        #region class properties

        /// <summary>
        /// SMSLoadFirmware's scanner plugin 
        /// </summary>
        public ScannerPlugIn SetScannerPlugin
        {
            get
            {
                return this.current_plugin_obj;
            }
            // Only stores the plugin; the list is not rebuilt until ShowPluginVersionList runs
            // again.
            set
            {
                this.current_plugin_obj = value;
            }
        }
        
        #endregion class properties

        #region class construction

        /// <summary>
        /// default constructor
        /// </summary>
        public SMSLoadFirmware()
        {
            InitializeComponent();
        }

        public SMSLoadFirmware(SMSRule sms_rule)
            : this()
        {
            // The rule becomes the data provider's instance, so the XAML bindings read and write
            // it.
            this.sms_rule_obj = sms_rule;
            (this.FindResource("loadFirmwareDataProvide") as ObjectDataProvider).ObjectInstance = this.sms_rule_obj;
        }

        public SMSLoadFirmware(SMSRule sms_rule, ScannerPlugIn scanner_plugin)
            : this(sms_rule)
        {
            this.current_plugin_obj = scanner_plugin;
            
            // Runs after the chained constructor, because building the list needs both the rule
            // and the plugin.
            ShowPluginVersionList();
        }

        #endregion class construction

        #region private methods

        public void ShowPluginVersionList()
        {
            // A group name for each instance, so the radio buttons of two of these views in one
            // window don't share a group.
            string codegroupstring = this.GetHashCode().ToString();

            foreach (KeyValuePair<string, ScannerPlugInVersion> c_pair in this.current_plugin_obj.ScannerPlugInVersionList)
            {
                // Null versions, and versions without a QcDiagnostics file path, get no button.
                if ((c_pair.Value != null) && (c_pair.Value.FilePaths.ContainsKey(ScannerPluginFileTypes.QcDiagnostics)))
                {        
                    RadioButton pv_rad = new RadioButton ();
                    pv_rad.Margin = new Thickness () { Top = 5, Bottom = 5 };                    
                    pv_rad.Style = this.FindResource("NGRadioGeneric") as Style;
                    pv_rad.VerticalAlignment = VerticalAlignment.Center;
                    pv_rad.Content = c_pair.Value.FullName + " (" + c_pair.Value.FirmwareDisplayName + ")";
                    // Tag keeps the version object itself, which the Checked handler passes to the
                    // rule.
                    pv_rad.Tag = c_pair.Value;
                    pv_rad.VerticalAlignment = VerticalAlignment.Center;
                    pv_rad.GroupName = "firmwareGroup" + codegroupstring;
                    // Reference comparison: only the object that is LatestPlugIn gets the side
                    // label and the default check.
                    if (c_pair.Value == this.current_plugin_obj.LatestPlugIn)
                    {
                        WrapPanel wpanel = new WrapPanel();
                        wpanel.Children.Add(pv_rad);
                        TextBlock label_block = new TextBlock();
                        label_block.VerticalAlignment = VerticalAlignment.Center;

                        label_block.SetResourceReference(TextBlock.ForegroundProperty, "#FF008EE5");
                        label_block.Text = " " + NGSMSView.Properties.NGSMSViewRes.MostRecentFirmware;
                        Color c = new Color();
                        c.A = 255;
                        c.R = 0;
                        c.G = 142;
                        c.B = 229;
                        label_block.Foreground = new SolidColorBrush(c);
                        label_block.ToolTip = NGSMSView.Properties.NGSMSViewRes.ThisIsTheMostRecentF_Message;
                        wpanel.Children.Add(label_block);
                        this.stkpnlPluginList.Children.Add(wpanel);
                        pv_rad.IsChecked = true;
                    }
                    else
                    {
                        this.stkpnlPluginList.Children.Add(pv_rad);
                    }

                    // A saved choice wins over the default, because checking this button unchecks
                    // the latest one in the same group. Example: if the latest version is B but
                    // the rule holds A with download enabled, A ends up checked.
                    if ((this.sms_rule_obj.EnableFirmwareDownload) && (this.sms_rule_obj.Plugin == c_pair.Value))
                    {
                        pv_rad.IsChecked = true;
                    }
                    // Attached after the buttons are checked, so these initial checks do not write
                    // to the rule; only later changes do.
                    pv_rad.Checked += new RoutedEventHandler(radioButton_Checked);
                }
            }

            // An empty panel after the loop means no version qualified.
            if (this.stkpnlPluginList.Children.Count == 0)            
            {
                TextBlock updateNotFoundTxt = new TextBlock();
                updateNotFoundTxt.Text = NGSMSView.Properties.NGSMSViewRes.NoUpdatesFoundForSca_Message;
                updateNotFoundTxt.FontWeight = FontWeights.Bold;

                this.stkpnlPluginList.Children.Add(updateNotFoundTxt);
                this.chkLoadFirmware.IsEnabled = false;
            }
            else
            {
                this.chkLoadFirmware.IsEnabled = true;
            }

            // Brings the checkbox tooltip in line with the checkbox's current state once the list
            // is built.
            chkLoadFirmware_Click(this, new RoutedEventArgs());
        }

        #endregion private methods

        #region event hanlder

        private void radioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton r_b = sender as RadioButton;
            if (r_b != null)
            {
                // A Tag that is not a ScannerPlugInVersion sets Plugin to null.
                this.sms_rule_obj.Plugin = r_b.Tag as ScannerPlugInVersion;
            }
        }
        private void btnWhatisThis_Click(object sender, RoutedEventArgs e)
        {
            string[] msg = { NGSMSView.Properties.NGSMSViewRes.UpdateScannerFirmwar_Message,
                           NGSMSView.Properties.NGSMSViewRes.ACheckInTheUpdateSca_Message   
                           };

            ZalvoFen.MessageDialog window = new ZalvoFen.MessageDialog();

            window.SetMessageDialogType(MessageDialogType.Firmware_Download, msg);
            window.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;            
            window.ShowDialog();
        }
        private void chkLoadFirmware_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable: only true clears the tooltip, while false or null show the
            // hint.
            if (this.chkLoadFirmware.IsChecked == true)
            {
                this.chkLoadFirmware.ToolTip = null;
            }
            else
            {
                this.chkLoadFirmware.ToolTip = NGSMSView.Properties.NGSMSViewRes.IfUnableToSelectFirm_Message;
            }
        }

        #endregion event hanlder
        
    }
}
