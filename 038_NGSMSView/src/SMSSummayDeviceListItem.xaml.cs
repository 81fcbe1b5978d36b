using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace NGSMSView
{
    /// <summary>
    /// One device group row in the SMS package summary; a click opens that group in the wizard.
    /// </summary>
    public partial class SMSSummayDeviceListItem : UserControl
    {
        /// <summary>
        /// The panel supplies both the rule data shown here and the navigation used when the item
        /// is clicked.
        /// </summary>
        private RulePanel sms_rule_panel_ui;
        private SMSRule sms_rule_obj;
        public SMSSummayDeviceListItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Use this constructor; the parameterless one leaves the rule fields null and a click
        /// would throw.
        /// </summary>
        public SMSSummayDeviceListItem(RulePanel sms_rule_panel) : this()
        {
            sms_rule_panel_ui = sms_rule_panel;
            sms_rule_obj = sms_rule_panel_ui.RuleData;
            Setup();
        }

        public void Setup()
        {
            spnConfigNameLabel.Text = sms_rule_obj.DeviceName;
            txtblkPluginVersion.Text = sms_rule_obj.PluginFullname;
            // When scanner configuration is off, the factory-defaults text is shown instead of the
            // config file name, and only the file name, not the full path, is displayed.
            txtblkParameters.Text = (sms_rule_obj.EnableConfigureScanner ? System.IO.Path.GetFileName(sms_rule_obj.ConfigFileSource) : Properties.NGSMSViewRes.FactoryDefaults);
            // Firmware shows as disabled both when download is turned off and when no plug-in is
            // set, which keeps Plugin from being dereferenced while null.
            txtblkFirmware.Text = (sms_rule_obj.EnableFirmwareDownload && sms_rule_obj.Plugin != null ? sms_rule_obj.Plugin.FirmwareDisplayName : Properties.NGSMSViewRes.UpdateDisabled);
        }

        /// <summary>
        /// Forwards preview mouse-down so a click anywhere on the row acts like the device button.
        /// </summary>
        private void lviDevice_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            btnDevice_Click(sender, e);
        }

        private void btnDevice_Click(object sender, RoutedEventArgs e)
        {
            // Starts the wizard before the rule action runs; keep this order so the action works
            // on the started wizard.
            sms_rule_panel_ui.sms_master_view.smsSummaryLayOut_wizardStart();
            sms_rule_panel_ui.RuleClickAction();
        }
    }
}
