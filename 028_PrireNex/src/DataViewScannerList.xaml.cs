using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DorriLia;
using MeltaLor;
using NGScannerCommunication;

namespace PrireNex
{
    /// <summary>
    /// The first page of the data view: the scanners (and their scales) found on the local ports.
    /// Double-clicking a scanner selects it for the data view, loads its DOM and hands both to
    /// DataViewMain, which opens the mode selection page.
    /// </summary>
    public partial class DataViewScannerList : UserControl
    {
        public delegate void ToggleMainProgressIndicatorDelegate(bool busy);
        public delegate void GoToDataViewContentTextDelegate(GlobalEnumerations.DataViewState state, object data, Scanner dom);
        public delegate void UpdateOnlineScannerListDelegate(ObservableCollection<ScannerEx> List);

        public event ToggleMainProgressIndicatorDelegate ToggleMainProgressIndicator;
        public event GoToDataViewContentTextDelegate GoToDataViewContentText;
        public event UpdateOnlineScannerListDelegate UpdateOnlineScannerList;

        private FindMultipleScannerData scannerDataBINDER;
        private readonly object syncObject = new object();
        private bool isInitialized = false;

        public DataViewScannerList()
        {
            InitializeComponent();
            scannerDataBINDER = new FindMultipleScannerData(Dispatcher);
            // Subscribed in the constructor, before Loaded. RSMControl holds these handlers, and
            // through them this control, until StopListner runs.
            StartListner();
            this.Loaded += new RoutedEventHandler(DataViewScannerList_Loaded);
        }

        private void DataViewScannerList_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires again on every tab switch; the search runs on the first one only.
            if (!isInitialized)
            {
                isInitialized = true;
                // The busy indicator is switched on here and only switched off by the completed
                // handler.
                GetLocalScanner_ActivateWaitDialog();
            }
        }

        /// <summary>
        /// Starts a new search of the local scanners; the busy animation runs until it reports.
        /// </summary>
        public void GetLocalScanner_ActivateWaitDialog()
        {
            ToggleMainProgressIndicator?.Invoke(true);
            // Each search gets a fresh Guid.
            ApplicationManager.GetManager().RSMControl.GetLocalScannersAsync(Guid.NewGuid());
        }

        public void RemoveScannerItem(RSMScanner scanner)
        {
            scannerDataBINDER.RemoveScanner(scanner);
            RefreshTree();
        }

        public void StartListner()
        {
            ApplicationManager.GetManager().RSMControl.GetLocalScannersProgressChanged += RSMControl_GetLocalScannersProgressChanged;
            ApplicationManager.GetManager().RSMControl.GetLocalScannersCompleted += RSMControl_GetLocalScannersCompleted;
            ApplicationManager.GetManager().RSMControl.ScannersFound += ScannerFound;
            ApplicationManager.GetManager().RSMControl.ScannersLost += ScannerLost;
        }

        public void StopListner()
        {
            ApplicationManager.GetManager().RSMControl.GetLocalScannersProgressChanged -= RSMControl_GetLocalScannersProgressChanged;
            ApplicationManager.GetManager().RSMControl.GetLocalScannersCompleted -= RSMControl_GetLocalScannersCompleted;
            ApplicationManager.GetManager().RSMControl.ScannersFound -= ScannerFound;
            ApplicationManager.GetManager().RSMControl.ScannersLost -= ScannerLost;
        }

        private void RSMControl_GetLocalScannersProgressChanged(object sender, GetScannersProgressChangedEventArgs e)
        {
            // Dispatcher.Invoke is synchronous, so the lock is held until the UI thread has run
            // the update. Reports from other threads are applied one at a time, in order.
            lock (syncObject)
            {
                Dispatcher.Invoke(DispatcherPriority.SystemIdle, new Action(() =>
                {
                    // Each progress report carries the whole list. The binder is emptied first, so
                    // scanners missing from a later report disappear.
                    scannerDataBINDER.RemoveAll();
                    foreach (RSMScanner scanner in e.Scanners)
                    {
                        // Scanners with communication mode NONE are never listed.
                        if (scanner.ScannerType != GlobalEnumerations.ScannerCommunicationMode.NONE)
                            scannerDataBINDER.AddScanner(scanner);
                    }
                    RefreshTree();
                }));
            }
        }

        private void RSMControl_GetLocalScannersCompleted(object sender, RSMAsyncCompletedEventArgs e)
        {
            lock (syncObject)
            {
                Dispatcher.Invoke(DispatcherPriority.SystemIdle, new Action(() =>
                {
                    // Any status other than OK leaves no scanner to show.
                    if (e.Status != RSMStatus.OK)
                    {
                        scannerDataBINDER.RemoveAll();
                        RefreshTree();
                    }
                    ToggleMainProgressIndicator?.Invoke(false);
                }));
            }
        }

        private void ScannerFound(object sender, RSMScannerDiscoveryArgs e)
        {
            lock (syncObject)
            {
                Dispatcher.Invoke(DispatcherPriority.SystemIdle, new Action(() =>
                {
                    // Found scanners are added to the current list without clearing it, unlike
                    // progress reports.
                    foreach (RSMScanner scanner in e.Scanners)
                    {
                        if (scanner.ScannerType != GlobalEnumerations.ScannerCommunicationMode.NONE)
                            scannerDataBINDER.AddScanner(scanner);
                    }
                    RefreshTree();
                }));
            }
        }

        private void ScannerLost(object sender, RSMScannerDiscoveryArgs e)
        {
            lock (syncObject)
            {
                Dispatcher.Invoke(DispatcherPriority.SystemIdle, new Action(() =>
                {
                    foreach (RSMScanner scanner in e.Scanners)
                        scannerDataBINDER.RemoveScanner(scanner);
                    RefreshTree();
                }));
            }
        }

        /// <summary>
        /// Rebuilds the scanner tree from the binder and tells DataViewMain the online list.
        /// </summary>
        private void RefreshTree()
        {
            // The tree gets a new model built from both the scanner list and the scale list on
            // every change.
            tvScannerList.ItemsSource = CascadedModel.CreateCascadedModel(scannerDataBINDER.OnlineScannerList, scannerDataBINDER.OnlineScaleList);
            UpdateOnlineScannerList?.Invoke(scannerDataBINDER.OnlineScannerList);
        }

        private void tvScannerList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            CascadedModel node = tvScannerList.SelectedItem as CascadedModel;
            // Nodes whose item carries no ScannerEx are ignored.
            ScannerEx scannerInfo = node == null ? null : node.DataViewScannerItem.DataContext as ScannerEx;
            if (scannerInfo == null)
                return;

            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // The scanner is selected before its DOM is loaded. It is cleared again below when
                // the DOM is missing or in an error state, so a failed load leaves nothing
                // selected.
                ApplicationManager.GetManager().RSMControl.DataViewSelectedScanner = scannerInfo.Scanner;
                Scanner dom = ApplicationManager.GetManager().GetScanner(scannerInfo.Scanner);
                if (dom != null && dom.State != GlobalEnumerations.ScannerObjectStates.InvalidConfiguration
                    && dom.State != GlobalEnumerations.ScannerObjectStates.NoPluginAvailable
                    && dom.State != GlobalEnumerations.ScannerObjectStates.CommunicationError
                    && dom.State != GlobalEnumerations.ScannerObjectStates.CommunicationErrorReadingData)
                {
                    GoToDataViewContentText?.Invoke(GlobalEnumerations.DataViewState.ModeSelectionPage, scannerInfo, dom);
                }
                else
                {
                    ApplicationManager.GetManager().RSMControl.DataViewSelectedScanner = null;
                }
            }
            finally
            {
                // The cursor is reset even when loading the DOM throws.
                Mouse.OverrideCursor = Cursors.Arrow;
            }
        }
    }
}
