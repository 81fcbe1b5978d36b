/*
 * Lists scanner plug-ins as a stack of item controls. The owning page clears the stack, then adds
 * one SFDPluginItem per plug-in, or an SFDNoPluginItem for a family that has none. An item is
 * marked selected when a rule in the staging package already names the plug-in's latest version.
 * Selection events from each item are forwarded through this control's PluginSelected event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MeltaLor;

namespace DorleRia
{
    /// <summary>
    /// Interaction logic for SelectPluginContent.xaml
    /// </summary>
    /// 
    public partial class SFDPluginSelectContent : UserControl
    {
        private SMSPackage staging_package_obj;

        #region Delegates/Events
        public delegate void PluginSelectedDelegate(ScannerPlugIn SelectedItem);
        public event PluginSelectedDelegate PluginSelected;
        #endregion

        #region Constructor
        public SFDPluginSelectContent()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Public Method to Clear all the scanners in from UI
        /// </summary>
        public void ClearPluginList()
        {
            this.stkScannerPlugins.Children.Clear();
        }

        /// <summary>
        /// Builds each SFDPluginItem
        /// </summary>
        /// <param name="NewPlugin"></param>
        public void BuildPluginItem(ScannerPlugIn NewPlugin, SMSPackage staging_package, SFDPanel sms_panel_ui_obj)
        {
            // Any exception, such as a null package or rule list, is swallowed and the item is
            // simply not added.
            try
            {
                staging_package_obj = staging_package;

                bool is_selected = false;

                // Checks every rule and skips rules with no plug-in; a PluginName match against
                // the latest version marks the item selected.
                foreach (SMSRule rule in staging_package.Rules)
                {
                    if (rule.Plugin != null && rule.Plugin.PluginName.Equals(NewPlugin.LatestPlugIn.PluginName))
                    {
                        is_selected = true;
                    }
                }

                SFDPluginItem TempItem = new SFDPluginItem(NewPlugin, is_selected, sms_panel_ui_obj);
                // Subscribes before adding, so a click on the item reaches TempItem_PluginSelected
                // and then this control's listeners.
                TempItem.PluginSelected += TempItem_PluginSelected;
                this.stkScannerPlugins.Children.Add(TempItem);
            }
            catch (Exception)
            {
            }
        }


        public void NoPluginError(ScannerPlugIn NoPlugin)
        {
            SFDNoPluginItem TempItem = new SFDNoPluginItem(NoPlugin);
            this.stkScannerPlugins.Children.Add(TempItem);
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// Bubbles event up from the SFDPluginItem Level
        /// </summary>
        /// <param name="SelectedItem"></param>
        void TempItem_PluginSelected(ScannerPlugIn SelectedItem)
        {
            // Invoked without a null check, so a listener must be attached before any item is
            // clicked.
            PluginSelected(SelectedItem);
        }
        #endregion
    }
}
