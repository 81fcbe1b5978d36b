/*
 * Hosts a swappable area, gdDeviceSelect, that walks a rule through choosing a scanner plugin: a
 * family picker, then a plugin picker for that family, then a view of the chosen plugin's
 * supported models. The constructor opens at the model view when the rule already has an available
 * plugin, and otherwise at the family picker. Choosing a plugin writes it into the rule and
 * reports an ADD to the SMS panel. Asking the model view to change it reports a REMOVE, clears the
 * rule's plugin and returns to the family picker. One family picker instance is built once and
 * reused on every return.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;
using ZalvoFen;

namespace NGSMSView
{
    public partial class DeviceModelSelectView : UserControl
    {
        public enum PluginActions
        {
            ADD,
            REMOVE
        }

        public delegate void SelectedPluginsChangeDelegate(PluginActions Actions, ScannerPlugInVersion PluginVersion);
        public event SelectedPluginsChangeDelegate SelectedPluginsChanged;

        /// <summary>
        /// Null until the constructor finds an available plugin on the rule or the user picks one
        /// from the plugin picker.
        /// </summary>
        public ScannerPlugIn SelectedScannerPlugin
        {
            get { return selected_scanner_plugin; }
        }
        ScannerFamily _selected_scanner_family = null;

        private SMSSelectFamily sms_select_family_ui;
        private SMSSelectPlugin sms_select_plugin_ui;
        private SMSRule rule_data;
        private SMSPackage sms_package_obj;
        private SMSMasterView sms_master_view_ui_obj;
        private RulePanel rule_panel_ui;
        ScannerPlugIn selected_scanner_plugin = null;
        SMSSupportedScannerModelView supported_scanner_model_view = null;

        /// <summary>
        /// The family picker is always built and subscribed here, even when the model view is shown
        /// first, because later handlers return to this same instance.
        /// </summary>
        public DeviceModelSelectView(SMSRule Rule, SMSPackage sms_package, SMSMasterView sms_masterview, RulePanel rule_panel)
        {
            InitializeComponent();
            rule_panel_ui = rule_panel;
            rule_data = Rule;
            sms_master_view_ui_obj = sms_masterview;
            sms_package_obj = sms_package;
            sms_select_family_ui = new SMSSelectFamily();
            sms_select_family_ui.ScannerFamilySelected += new SMSSelectFamily.ScannerFamilySelectedDelegate(sms_select_family_ui_ScannerFamilySelected);
            if (rule_data.Plugin != null && rule_data.Plugin.IsAvailable)
            {
                // Prefers the first model whose name starts with the plugin's family, e.g. family
                // "AB" with models {"XY1","AB2"} gives "AB2"; with no match it falls back to the
                // first model, so Models must not be empty.
                string sourceModel = rule_data.Plugin.Models.Where(o => o.StartsWith(rule_data.Plugin.Family)).FirstOrDefault();
                if(string.IsNullOrEmpty(sourceModel))
                {
                    sourceModel = rule_data.Plugin.Models[0];
                }
                selected_scanner_plugin = ApplicationManager.GetManager().GetPlugin(sourceModel, rule_data.Plugin.Firmware);
                gdDeviceSelect.Children.Clear();
                // These steps leave the rule's ManagementProtocol non-null, keeping an existing
                // value or giving it a fresh ParameterValue.
                ParameterValue mp = new ParameterValue();
                if (rule_data.ManagementProtocol != null)
                {
                    mp = rule_data.ManagementProtocol;
                }
                rule_data.ManagementProtocol = mp;
                mp = null;
                supported_scanner_model_view = new SMSSupportedScannerModelView(selected_scanner_plugin);
                gdDeviceSelect.Children.Add(supported_scanner_model_view);
                supported_scanner_model_view.PluginChanged += new SMSSupportedScannerModelView.ChangePlugin(supported_scanner_model_view_PluginChanged);
            }
            else
            {
                gdDeviceSelect.Children.Add(sms_select_family_ui);
            }
        }

        /// <summary>
        /// Raises SelectedPluginsChanged with REMOVE and the removed rule's plugin; the null check
        /// skips it when nothing has subscribed.
        /// </summary>
        private void GetSMSPanel_RuleRemvoed(SMSRule RemovedRule)
        {
            if (SelectedPluginsChanged != null)
            {
                SelectedPluginsChanged(PluginActions.REMOVE, RemovedRule.Plugin);
            }
        }

        void sms_select_family_ui_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            // The two branches differ only in PluginlSelected: for a null family or one with no
            // plugins the picker is shown without a selection handler, so it cannot advance to the
            // model view. The null check comes first, so the count is not read on null.
            if (SelectedItem != null && SelectedItem.ScannerPlugInList.Count > 0)
            {
                _selected_scanner_family = SelectedItem;
                gdDeviceSelect.Children.Clear();
                // A fresh plugin picker is built on each family choice, so handlers never pile up
                // on an older instance.
                sms_select_plugin_ui = new SMSSelectPlugin(sms_master_view_ui_obj.GetSMSPanel);
                sms_select_plugin_ui.PluginlSelected += new SMSSelectPlugin.PluginSelectedDelegate(sms_select_plugin_ui_PluginlSelected);
                sms_select_plugin_ui.BackButtonPressed += new SMSSelectPlugin.BackButtonPressDelegate(sms_select_plugin_ui_BackButtonPressed);
                gdDeviceSelect.Children.Add(sms_select_plugin_ui);
                sms_select_plugin_ui.CurrentFamily = _selected_scanner_family;
                sms_select_plugin_ui.RefreshPlugInList(sms_package_obj);
            }
            else
            {
                _selected_scanner_family = SelectedItem;
                gdDeviceSelect.Children.Clear();
                sms_select_plugin_ui = new SMSSelectPlugin(sms_master_view_ui_obj.GetSMSPanel);                
                sms_select_plugin_ui.BackButtonPressed += new SMSSelectPlugin.BackButtonPressDelegate(sms_select_plugin_ui_BackButtonPressed);
                gdDeviceSelect.Children.Add(sms_select_plugin_ui);
                sms_select_plugin_ui.CurrentFamily = _selected_scanner_family;
                sms_select_plugin_ui.RefreshPlugInList(sms_package_obj);
            }
           
        }

        void sms_select_plugin_ui_BackButtonPressed()
        {
            gdDeviceSelect.Children.Clear();
            gdDeviceSelect.Children.Add(sms_select_family_ui);
            
        }

        /// <summary>
        /// ResetPlugin runs before the new values are written; Plugin and Latest_Plugin both get
        /// the chosen item's latest version.
        /// </summary>
        void sms_select_plugin_ui_PluginlSelected(ScannerPlugIn SelectedItem)
        {
            rule_data.ResetPlugin();
            selected_scanner_plugin = SelectedItem;
            gdDeviceSelect.Children.Clear();
            rule_data.Plugin = SelectedItem.LatestPlugIn;
            rule_data.Latest_Plugin = SelectedItem.LatestPlugIn;
            supported_scanner_model_view = new SMSSupportedScannerModelView(SelectedItem);
            supported_scanner_model_view.PluginChanged += new SMSSupportedScannerModelView.ChangePlugin(supported_scanner_model_view_PluginChanged);
            gdDeviceSelect.Children.Add(supported_scanner_model_view);
            // Fired after rule_data.Plugin is set, so the panel receives the new version.
            sms_master_view_ui_obj.GetSMSPanel.FirePluginChangeEvent(rule_data.Plugin, SMSPanel.PluginActions.ADD);
        }

        void supported_scanner_model_view_PluginChanged()
        {
            // REMOVE must fire before Plugin is nulled on the next line, or the panel would
            // receive null instead of the outgoing version.
            sms_master_view_ui_obj.GetSMSPanel.FirePluginChangeEvent(rule_data.Plugin, SMSPanel.PluginActions.REMOVE);
            rule_data.Plugin = null;
            gdDeviceSelect.Children.Clear();
            gdDeviceSelect.Children.Add(sms_select_family_ui);
            // Drops the rule panel's parameter and firmware views, which belonged to the plugin
            // just removed.
            rule_panel_ui.parameters_ui = null;
            rule_panel_ui.firmaware_ui = null;
        }

        private void gdDeviceSelect_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
