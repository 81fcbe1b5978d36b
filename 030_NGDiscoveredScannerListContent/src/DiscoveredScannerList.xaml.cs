using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorriLia;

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

            dsl.RaiseExitDSLTab += new EventHandler(dsl_AbortFinished);
            dsl.RaiseExitApp += new EventHandler(dsl_AbortFinished);

            dsl.RefreshOnlineScannerListAsync(true);
        }

        private void ucDSLMenu_Refresh()
        {
            dsl.RefreshOnlineScannerListAsync(true);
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
