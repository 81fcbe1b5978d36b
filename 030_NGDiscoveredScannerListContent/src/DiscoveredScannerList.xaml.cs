using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorriLia;
using MeltaLor;
using ZalvoFen;

namespace NGDiscoveredScannerListContent
{
    /// <summary>
    /// The discovered-scanners tab. It shows the online and offline scanners kept by the
    /// application's DSL manager and hands the menu commands to it; the main window creates it,
    /// aborts its work on close and detaches its handlers.
    /// </summary>
    public partial class DiscoveredScannerList : UserControl
    {
        private readonly DSLManager dsl;

        /// <summary>
        /// Identifies the tab page that hosts this list.
        /// </summary>
        public Guid TabGUID { get; set; }

        public DiscoveredScannerList()
        {
            InitializeComponent();

            dsl = ApplicationManager.GetManager().DSL;
            dsl.SetDispatcher(Dispatcher);
            dsl.InitSession();
            dsl.InitDSL();

            tvOnlineScanners.ItemsSource = dsl.OnlineScannerTree;
            ucOfflineList.treeView1.ItemsSource = dsl.OfflineScannerTree;

            ucDSLMenu.Refresh += new DiscoveredScannerListMenu.RefreshDelegate(ucDSLMenu_Refresh);
            ucDSLMenu.FlashAll += new DiscoveredScannerListMenu.FlashAllDelegate(dsl.FlashAllScanners);
            ucDSLMenu.StopFlash += new DiscoveredScannerListMenu.StopFlashDelegate(dsl.StopFlashAll);
            ucDSLMenu.LoadConfiguration += new DiscoveredScannerListMenu.LoadConfigurationDelegate(ucDSLMenu_LoadConfiguration);
            ucDSLMenu.UpdateFirmware += new DiscoveredScannerListMenu.UpdateFirmwareDelegate(ucDSLMenu_UpdateFirmware);
            ucDSLMenu.PrintActivityReport += () => PrintReport(GlobalEnumerations.LoadDialogType.CREATE_STAGING_REPORT, dsl.GetActivityData());
            ucDSLMenu.PrintInventoryReport += () => PrintReport(GlobalEnumerations.LoadDialogType.CREATE_SCANNER_LIST_REPORT, dsl.GetAllInventoryData());
            ucDSLMenu.PrintInventoryReportOnline += () => PrintReport(GlobalEnumerations.LoadDialogType.CREATE_SCANNER_LIST_REPORT_ONLINE, dsl.GetOnlineInventoryData());
            ucDSLMenu.PrintInventoryReportOffline += () => PrintReport(GlobalEnumerations.LoadDialogType.CREATE_SCANNER_LIST_REPORT_OFFLINE, dsl.GetOfflineInventoryData());

            dsl.RaiseExitDSLTab += new EventHandler(dsl_AbortFinished);
            dsl.RaiseExitApp += new EventHandler(dsl_AbortFinished);

            dsl.RefreshOnlineScannerListAsync(true);
        }

        private void ucDSLMenu_Refresh()
        {
            dsl.RefreshOnlineScannerListAsync(true);
        }

        /// <summary>
        /// The scanners ticked in the online list; the DSL jobs run on these.
        /// </summary>
        private ObservableCollection<ScannerEx> SelectedScanners()
        {
            return new ObservableCollection<ScannerEx>(dsl.ScannerDictionary.Values.Where(s => s.IsSelected));
        }

        /// <summary>
        /// Asks for a configuration file, has the DSL check the selection against it and, when the
        /// check passes, loads it to the selected scanners.
        /// </summary>
        private void ucDSLMenu_LoadConfiguration()
        {
            ApplicationManager appMgr = ApplicationManager.GetManager();
            string[] files = NGCommonDialogs.OpenConfiguration(appMgr.Resources.GetSettingNode("/appconfig/settings/file/configuration/location"), appMgr.Resources.GetSettingNode("/appconfig/settings/file/configuration/filter"), false);
            if (files == null)
                return;
            DSLScannerJob job = dsl.CheckScannerListAndCreateJobForConfigLoad(SelectedScanners(), files[0]);
            if (job.IsError)
                ShowJobError(job);
            else
                dsl.LoadConfiguration(files[0], job, false);
        }

        /// <summary>
        /// Has the DSL check the selection for a firmware download and, when it passes, updates
        /// the selected scanners with the firmware of the latest plug-in the check found available.
        /// </summary>
        private void ucDSLMenu_UpdateFirmware()
        {
            DSLScannerJob job = dsl.CheckScannerListAndCreateJobForFWDownload(SelectedScanners());
            if (job.IsError)
            {
                ShowJobError(job);
                return;
            }
            FirmwareUpdateItem bundle = new FirmwareUpdateItem();
            bundle.PlugInVersionObject = job.RSMScannerObject.LatestPlugIn;
            string firmwareFile;
            if (bundle.PlugInVersionObject.FilePaths.TryGetValue(GlobalEnumerations.ScannerPluginFileTypes.FirmwareFile, out firmwareFile))
                bundle.FirmwareFileUri = firmwareFile;
            dsl.UpdateFirmware(job, bundle);
        }

        /// <summary>
        /// A refused job: a partial cradle selection has already locked its scanners, which are
        /// released again; the user is told the job did not run.
        /// </summary>
        private void ShowJobError(DSLScannerJob job)
        {
            if (job.ErrorType == GlobalEnumerations.DSLScannerJobErrorTypes.SelectedScannerLock)
                dsl.CancelJob(job);
            MessageDialog dlg = new MessageDialog();
            dlg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DSL_GENERIC_ERROR);
            dlg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dlg.ShowDialog();
        }

        /// <summary>
        /// Shows the session's activity or inventory data in the print dialog of that report.
        /// </summary>
        private void PrintReport(GlobalEnumerations.LoadDialogType report, ReportConfigData data)
        {
            ConfigPopupDialog reportPrint = new ConfigPopupDialog();
            reportPrint.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            reportPrint.SetReportDialogDisplayType(report, data);
            reportPrint.ShowDialog();
        }

        /// <summary>
        /// Aborts the running DSL work. True when the tab is closed because the application exits
        /// (every DSL action is aborted), false when only this tab is closed.
        /// </summary>
        /// <returns>True when nothing was still communicating, so the tab can close at once.</returns>
        public bool AbortAll(bool exitingApplication)
        {
            if (exitingApplication)
                return dsl.AbortAllActions();
            return dsl.AbortActionsDSLTab();
        }

        /// <summary>
        /// Detaches this list from the DSL manager's events before the tab goes away.
        /// </summary>
        public void RemoveDSLHandlers()
        {
            dsl.RaiseExitDSLTab -= new EventHandler(dsl_AbortFinished);
            dsl.RaiseExitApp -= new EventHandler(dsl_AbortFinished);
        }

        /// <summary>
        /// The aborted operations have ended: the wait cursor set by the closing code is cleared.
        /// </summary>
        private void dsl_AbortFinished(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke((Action)(() => { Mouse.OverrideCursor = Cursors.Arrow; }));
        }
    }
}
