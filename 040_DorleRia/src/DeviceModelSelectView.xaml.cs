/*
 * Lets the user pick a scanner family and then a plugin for one staging rule, swapping child views
 * inside the gdDeviceSelect grid. The constructor shows either the supported-model view for the
 * rule's existing available plugin, or the family selector. Choosing a family builds a plugin
 * picker. Picking a plugin writes its latest version into the rule and tells the staging panel to
 * add it. Changing the plugin tells the panel to remove the old one, clears it from the rule, and
 * returns to the family selector. The family selector is built once and reused on every return.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using DorriLia;
using MeltaLor;


namespace DorleRia
{
    public partial class DeviceModelSelectView : UserControl
    {

        /// <summary>
        /// Actions carried by SelectedPluginsChanged, telling listeners whether a plugin version is
        /// being added to or removed from the staging selection.
        /// </summary>
        public enum PluginActions { ADD, REMOVE }
        public delegate void SelectedPluginsChangeDelegate(PluginActions Actions, ScannerPlugInVersion PluginVersion);
        public event SelectedPluginsChangeDelegate SelectedPluginsChanged;

        /// <summary>
        /// Family last passed to the family-selected handler; it can be null when that handler
        /// received a null item.
        /// </summary>
        ScannerFamily _selected_scanner_family;
        /// <summary>
        /// Built once in the constructor and re-added to the grid whenever the user goes back or
        /// changes plugin, so its state survives those swaps.
        /// </summary>
        private SFDSelectFamily staging_select_family_ui;
        private SFDSelectPlugin staging_select_plugin_ui;
        /// <summary>
        /// The rule this view edits; its Plugin property is written when a plugin is picked and set
        /// to null when the plugin is changed.
        /// </summary>
        private SMSRule rule_data;
        private SMSPackage staging_package_obj;

        private SFDMasterView staging_master_view_ui_obj;

        private RulePanel rule_panel_ui;

        /// <summary>
        /// Null until the constructor finds an available plugin on the rule or the user picks one
        /// from the plugin picker.
        /// </summary>
        public ScannerPlugIn SelectedScannerPlugin
        {
            get { return selected_scanner_plugin; }
        }


        /// <summary>
        /// Keeps references to the rule, package, master view and rule panel, which the handlers
        /// below use later to update the rule and notify the staging panel.
        /// </summary>
        public DeviceModelSelectView(SMSRule Rule, SMSPackage staging_package, SFDMasterView staging_masterview, RulePanel rule_panel)
        {
            InitializeComponent();

            rule_panel_ui = rule_panel;
            rule_data = Rule;
            staging_master_view_ui_obj = staging_masterview;
            staging_package_obj = staging_package;


            // The count-taking constructor is used only when the package has several rules and
            // this rule is not the first one; with a single rule, or for the first rule, the
            // default constructor is used. For example, with three rules the second rule's
            // selector gets 3.
            if (  (staging_package_obj.Rules.Count > 1) && ( staging_package_obj.Rules[0] == Rule ) )
            {
               staging_select_family_ui = new SFDSelectFamily();
            }
            else if (staging_package_obj.Rules.Count > 1)
            {
               staging_select_family_ui = new SFDSelectFamily(staging_package_obj.Rules.Count);
            }
            else
            {
                staging_select_family_ui = new SFDSelectFamily();
            }

               // Subscribed in every branch, so whenever the selector is shown again, a new family
               // choice routes back through staging_select_family_ui_ScannerFamilySelected.
               staging_select_family_ui.ScannerFamilySelected += new SFDSelectFamily.ScannerFamilySelectedDelegate(staging_select_family_ui_ScannerFamilySelected);

            // A rule that already carries an available plugin skips family selection and goes
            // straight to the supported-model view.
            if (rule_data.Plugin != null && rule_data.Plugin.IsAvailable == true)
            {

                // The manager looks the plugin up by the rule's first model and its firmware, so
                // Models is expected to have at least one entry here.
                selected_scanner_plugin = ApplicationManager.GetManager().GetPlugin(rule_data.Plugin.Models[0], rule_data.Plugin.Firmware);


                gdDeviceSelect.Children.Clear();
                //ADD supported Scanner model view onto the panel
                supported_scanner_model_view = new SFDSupportedScannerModelView(selected_scanner_plugin);
                gdDeviceSelect.Children.Add(supported_scanner_model_view);

                supported_scanner_model_view.PluginChanged += new SFDSupportedScannerModelView.ChangePlugin(supported_scanner_model_view_PluginChanged);
            }
            else
            {
                //Get Scanner family
                gdDeviceSelect.Children.Add(staging_select_family_ui);

            }
        }



        /// <summary>
        /// Raises SelectedPluginsChanged with REMOVE and the removed rule's plugin; it does nothing
        /// when no listener is attached.
        /// </summary>
        void GetStagingPanel_RuleRemvoed(SMSRule RemovedRule)
        {



            // Raise Event(Delete device model to staging)

            if (SelectedPluginsChanged != null)
                SelectedPluginsChanged(PluginActions.REMOVE, RemovedRule.Plugin);
        }



        /// <summary>
        /// Both branches replace the grid content with a new plugin picker wired to the staging
        /// panel and a back handler. Only a non-null family with at least one plugin also gets the
        /// plugin-selected handler, so an empty or null family leaves the user able only to go
        /// back.
        /// </summary>
        void staging_select_family_ui_ScannerFamilySelected(ScannerFamily SelectedItem)
        {

            if (SelectedItem != null && SelectedItem.ScannerPlugInList.Count  > 0) 
            {
            _selected_scanner_family = SelectedItem;

            gdDeviceSelect.Children.Clear();
            staging_select_plugin_ui = new SFDSelectPlugin(staging_master_view_ui_obj.GetStagingPanel);

            staging_select_plugin_ui.PluginlSelected += new SFDSelectPlugin.PluginSelectedDelegate(staging_select_plugin_ui_PluginlSelected);
            staging_select_plugin_ui.BackButtonPressed += new SFDSelectPlugin.BackButtonPressDelegate(staging_select_plugin_ui_BackButtonPressed);
            gdDeviceSelect.Children.Add(staging_select_plugin_ui);

            // CurrentFamily is set before RefreshPlugInList so the list is filled for this family
            // with the package's current contents.
            staging_select_plugin_ui.CurrentFamily = _selected_scanner_family;

            staging_select_plugin_ui.RefreshPlugInList(staging_package_obj);
            }
            else
            {
                _selected_scanner_family = SelectedItem;

                gdDeviceSelect.Children.Clear();
                staging_select_plugin_ui = new SFDSelectPlugin(staging_master_view_ui_obj.GetStagingPanel);
          
                staging_select_plugin_ui.BackButtonPressed += new SFDSelectPlugin.BackButtonPressDelegate(staging_select_plugin_ui_BackButtonPressed);
                gdDeviceSelect.Children.Add(staging_select_plugin_ui);

                staging_select_plugin_ui.CurrentFamily = _selected_scanner_family;
                staging_select_plugin_ui.RefreshPlugInList(staging_package_obj);
               
            }
        }

        /// <summary>
        /// Restores the same family selector instance built in the constructor, rather than
        /// creating a new one.
        /// </summary>
        void staging_select_plugin_ui_BackButtonPressed()
        {
            gdDeviceSelect.Children.Clear();
            gdDeviceSelect.Children.Add(staging_select_family_ui);
        }

        ScannerPlugIn selected_scanner_plugin = null;
        SFDSupportedScannerModelView supported_scanner_model_view;

        /// <summary>
        /// The rule's plugin is reset first, then set to the picked item's LatestPlugIn. The ADD
        /// event is fired last, so the staging panel receives the newly set plugin, not the old
        /// one.
        /// </summary>
        void staging_select_plugin_ui_PluginlSelected(ScannerPlugIn SelectedItem)
        {

            

            //Clear current plugin
            rule_data.ResetPlugin();
            //Set selected plugin
            selected_scanner_plugin = SelectedItem;

            gdDeviceSelect.Children.Clear();
            rule_data.Plugin = SelectedItem.LatestPlugIn;


            //ADD supported Scanner model view onto the panel
            supported_scanner_model_view = new SFDSupportedScannerModelView(SelectedItem);

            supported_scanner_model_view.PluginChanged += new SFDSupportedScannerModelView.ChangePlugin(supported_scanner_model_view_PluginChanged);

            gdDeviceSelect.Children.Add(supported_scanner_model_view);


            staging_master_view_ui_obj.GetStagingPanel.FirePluginChangeEvent(rule_data.Plugin, SFDPanel.PluginActions.ADD);

  

        }

        /// <summary>
        /// REMOVE is fired while rule_data.Plugin still holds the old plugin, so the staging panel
        /// knows what to drop; only after that is the rule's plugin set to null. The rule panel's
        /// parameters and firmware views are then cleared so they are not shown for a plugin that
        /// is gone.
        /// </summary>
        void supported_scanner_model_view_PluginChanged()
        {

            staging_master_view_ui_obj.GetStagingPanel.FirePluginChangeEvent(rule_data.Plugin, SFDPanel.PluginActions.REMOVE);

            rule_data.Plugin = null;
            gdDeviceSelect.Children.Clear();
            gdDeviceSelect.Children.Add(staging_select_family_ui);

           rule_panel_ui.parameters_ui = null;
           rule_panel_ui.firmaware_ui = null;

      
           
           
          
        }

        private void gdDeviceSelect_Click(object sender, RoutedEventArgs e)
        {



            FrameworkElement _source = e.Source as FrameworkElement;
            if (_source != null)
            {

                switch (_source.Name)
                {

                    case "btnSelecScannerPlugin":
                        break;

                    case "btnSelectScannerParameters":
                        break;

                    default:
                        break;

                }
            }


        }
    }
}
