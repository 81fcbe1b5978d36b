/*
 * A stack of plugin tiles, built one call at a time. BuildPluginItem marks a plugin as already
 * selected when a rule in the package has a plugin with the same name as the new plugin's
 * LatestPlugIn. It then creates an SMSPluginItem and re-raises that tile's PluginSelected from
 * this control. ClearPluginList empties the stack, and NoPluginError appends an SMSNoPluginItem
 * instead of a tile.
 */
namespace NGSMSView
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using MeltaLor;

    public class SMSPluginSelectContent : UserControl, IComponentConnector
    {
        public event PluginSelectedDelegate PluginSelected;

        internal SMSPluginSelectContent ucSelectPluginContent;

        internal StackPanel stkScannerPlugins;
        private bool _contentLoaded;
        private SMSPackage sms_package_obj;

        public SMSPluginSelectContent()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(this.SelectPluginContent_Loaded);
        }

        private void SelectPluginContent_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public void ClearPluginList()
        {
            this.stkScannerPlugins.Children.Clear();
        }

        /// <summary>
        /// A plugin matches when rule.Plugin.PluginName equals NewPlugin.LatestPlugIn.PluginName
        /// under the ordinal, case-sensitive string.Equals; rules without a plugin are skipped.
        /// </summary>
        public void BuildPluginItem(ScannerPlugIn NewPlugin, SMSPackage sms_package, SMSPanel sms_panel_ui_obj)
        {
            // Any exception during the check or while building the tile is caught and dropped.
            // Because Add is the last step, a failing plugin simply gets no tile.
            try
            {
                this.sms_package_obj = sms_package;
                bool is_already_selected = false;

                foreach (SMSRule rule in sms_package.Rules)
                {
                    if (rule.Plugin != null && rule.Plugin.PluginName.Equals(NewPlugin.LatestPlugIn.PluginName))
                    {
                        is_already_selected = true;
                    }
                }

                SMSPluginItem tempItem = new SMSPluginItem(NewPlugin, is_already_selected, sms_panel_ui_obj);
                tempItem.PluginSelected += new SMSPluginItem.PluginSelectedDelegate(this.TempItem_PluginSelected);
                this.stkScannerPlugins.Children.Add(tempItem);
            }
            catch (Exception)
            {
            }
        }

        private void TempItem_PluginSelected(ScannerPlugIn SelectedItem)
        {
            // Passes the tile's plugin straight through, so listeners on this control need not
            // subscribe to each tile.
            this.PluginSelected(SelectedItem);
        }

        public void NoPluginError(ScannerPlugIn NoPlugin)
        {
            SMSNoPluginItem tempItem = new SMSNoPluginItem(NoPlugin);
            this.stkScannerPlugins.Children.Add(tempItem);
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocator = new Uri("/NGSMSView;component/src/smspluginselectcontent.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        /// <summary>
        /// Connects id 1 to the root control and id 2 to the stack that holds the tiles.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {

            switch (connectionId)
            {
                case 1:
                    this.ucSelectPluginContent = (SMSPluginSelectContent)target;
                    return;

                case 2:
                    this.stkScannerPlugins = (StackPanel)target;
                    return;
            }

            this._contentLoaded = true;
        }

        public delegate void PluginSelectedDelegate(MeltaLor.ScannerPlugIn SelectedItem);
    }
}
