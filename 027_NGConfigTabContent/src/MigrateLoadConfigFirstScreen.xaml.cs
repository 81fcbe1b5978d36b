using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
namespace NGConfigTabContent
{
    /// <summary>
    /// MigrateLoadConfigFirstScreen class for confirming the configuration loading 
    /// </summary>
    public partial class MigrateLoadConfigFirstScreen : UserControl
    {
        #region Delegate Defination
        /// <summary>
        /// Raised with true for the Yes radio button and false for No.
        /// </summary>
        public delegate void ConfirmConfigLoadingChecked(bool value);
        public event ConfirmConfigLoadingChecked ConfigLoadingChecked;
       
        #endregion

        MeltaLor.ScannerPlugIn _SourceScanner;
        MeltaLor.ScannerPlugIn _DestinationScanner;

        #region Ctor
        public MigrateLoadConfigFirstScreen() 
        {
            InitializeComponent();
            DisablePluginRevisionClick();
        }
        /// <summary>
        /// Both scanners must be non-null for RefreshScannerDetails to show any plugins.
        /// </summary>
        public MigrateLoadConfigFirstScreen(ScannerPlugIn sourceScanner, ScannerPlugIn destinationScanner)
        {
            InitializeComponent();
            _SourceScanner = sourceScanner;
            _DestinationScanner = destinationScanner;
            DisablePluginRevisionClick();
        }
        #endregion
        #region Events
        /// <summary>
        /// This method is invoked when confirm return config file yes button is checked/selected.
        /// </summary>
        /// <param name="sender"> a radiobutton</param>
        /// <param name="e"> routed event args</param>
        private void rdLoadConfigYes_Checked(object sender, RoutedEventArgs e)
        {
            // No null check: a handler must be attached before the radio button can be checked,
            // including by any IsChecked set in markup during InitializeComponent.
            ConfigLoadingChecked(true);
        }

        /// <summary>
        /// This method is invoked when confirm return config file no button is checked/selected.
        /// </summary>
        /// <param name="sender"> a radiobutton</param>
        /// <param name="e"> routed event args</param>
        private void rdLoadConfigNo_Checked(object sender, RoutedEventArgs e)
        {
            ConfigLoadingChecked(false);
        }

        #endregion

        #region Methods
        /// <summary>
        ///  Refresh the plugin informations to display in Flow setp one of 
        ///  redo flow
        /// </summary>
        public void RefreshScannerDetails()
        {
            ucMigrateSourcePluginContent.ClearPluginList();
            ucMigrateSourcePluginContent.IsMigrationFlow = true;

            ucMigrateDestinationPluginContent.ClearPluginList();
            ucMigrateDestinationPluginContent.IsMigrationFlow = true;

            // If either scanner is missing, neither side is filled, so the two columns never show
            // just one scanner.
            if (_SourceScanner != null && _DestinationScanner!= null)
            {
                ucMigrateSourcePluginContent.BuildPluginItem(_SourceScanner);
                ucMigrateDestinationPluginContent.BuildPluginItem(_DestinationScanner);
            }           
            // The plugin items are rebuilt above, so they must be disabled again here; the
            // constructor call only covered the items present at that time.
            DisablePluginRevisionClick();
        }

        private void DisablePluginRevisionClick()
        {
            // The cast assumes every child of the plugin stack is a MigratePluginItem; any other
            // child throws InvalidCastException.
            foreach (MigratePluginItem item in ucMigrateSourcePluginContent.ucSelectPluginContent.stkScannerPlugins.Children)
            {
               
                item.ucPluginInfo.IsEnabled = false;
            }
            foreach (MigratePluginItem item in ucMigrateDestinationPluginContent.ucSelectPluginContent.stkScannerPlugins.Children)
            {
                
                item.ucPluginInfo.IsEnabled = false;
            }
        }

        #endregion
    }
}
