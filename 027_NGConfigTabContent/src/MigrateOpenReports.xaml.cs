using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace NGConfigTabContent
{
    /// <summary>
    /// MigrateOpenReports class for opening the migration reports 
    /// </summary>
    public partial class MigrateOpenReports : UserControl
    {
        #region Ctor
        public MigrateOpenReports() 
        {
            InitializeComponent();
            DisablePluginRevisionClick();
        }
        #endregion

        /// <summary>
        /// This must be set before the report button is clicked; it is passed as-is to the report
        /// dialog.
        /// </summary>
        public MeltaLor.Scanner ScannerObj;

        #region Delegate Defination
        public event OpenConfigFileDelegate OpenConfigFile;
        public delegate void OpenConfigFileDelegate();
        #endregion

        #region Events
        /// <summary>
        /// This method is invoked when open report button is clicked.
        /// </summary>
        /// <param name="sender"> a button</param>
        /// <param name="e"> routed event args</param>
        private void BtnMigrateReport_Click(object sender, RoutedEventArgs e)
        {
            ZalvoFen.ConfigPopupDialog currentReportsDialog = new ZalvoFen.ConfigPopupDialog();
            // The owner is the main window, so the modal dialog stays centred over and in front of
            // it.
            currentReportsDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            currentReportsDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.ReportDialog, ScannerObj);
            currentReportsDialog.ShowDialog();
        }
      
        /// <summary>
        /// Raise RoutedEvent
        /// </summary>
        /// <param name="GlobalAction">global enum action object data</param>
        private void RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs newRoutedEventArgs = new NGGlobalActionsRoutedEventArgs();
            newRoutedEventArgs.ConfigMenuAction = GlobalAction;
            newRoutedEventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            RaiseEvent(newRoutedEventArgs);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Refresh the plugin infomations in steps report screen.
        /// </summary>
        /// <param name="scannerObj">Scanner plugin information object.</param>
        public void RefreshScannerDetails(ScannerPlugIn scannerObj)
        {
            ucMigratePluginContent.ClearPluginList();
            ucMigratePluginContent.IsMigrationFlow = true;
            if (scannerObj != null)
            {
                ucMigratePluginContent.BuildPluginItem(scannerObj);
            }
            // Items are rebuilt above, so they are disabled again to block plugin revision clicks.
            DisablePluginRevisionClick();
        }
        /// <summary>
        /// Open the Source Composite config file for manual comparision.
        /// </summary>
        /// <param name="sender">Button object data</param>
        /// <param name="e">Routed event arguments</param>
        private void BtnConfigurationFile_Click(object sender, RoutedEventArgs e)
        {
            // No null check: the wizard must subscribe to OpenConfigFile before this button is
            // usable.
            OpenConfigFile();
        }

        private void DisablePluginRevisionClick()
        {
            foreach (MigratePluginItem item in ucMigratePluginContent.ucSelectPluginContent.stkScannerPlugins.Children)
            {

                item.ucPluginInfo.IsEnabled = false;
            }
        }
        #endregion
    }
}
