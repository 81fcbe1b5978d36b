/*
 * Shows a given list of scanner plugins as migration sources in the embedded
 * ucMigrateSelectPluginContent list. The list arrives through the constructor or
 * CurrentPluginList, and RefreshPlugInList then clears the view and builds one item per plugin,
 * sorted by ascending Type. Before building, the embedded control is flagged as migration flow and
 * as single-scanner-connected. Once items are built, DisablePluginRevisionClick turns off the
 * plugin info part of each item. Selections are passed on through PluginSelected, and the refresh
 * menu item raises the application's RefreshScanner routed event. Unlike MigrateSelectPlugin, this
 * control reads neither CurrentFamily nor an online list, and raises no error when the list is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for MigrateTabSelectSource.xaml
    /// </summary>
    public partial class MigrateTabSelectSource : System.Windows.Controls.UserControl
    {
        #region Delegates

        public delegate void PluginSelectedDelegate(MeltaLor.ScannerPlugInVersion SelectedItem);

        #endregion

        #region Events

        public event PluginSelectedDelegate PluginSelected;

        #endregion

        #region Private Fields

        /// <summary>
        /// Holds the caller's list reference without copying it, so changes the caller makes show
        /// up on the next RefreshPlugInList.
        /// </summary>
        private List<MeltaLor.ScannerPlugIn> _CurrentPluginList;
        //Current scanner family requested
        private MeltaLor.ScannerFamily _CurrentFamily;
        /// <summary>
        /// Reset to zero by ClearPlugInList; the refresh does not count the items it builds.
        /// </summary>
        private int _PluginCount;

        #endregion

        #region Public Properties
        public List<MeltaLor.ScannerPlugIn> CurrentPluginList
        {
            get { return _CurrentPluginList; }
            set { _CurrentPluginList = value; }
        }

        //Property that sets and gets the scanner family
        public MeltaLor.ScannerFamily CurrentFamily
        {
            get { return _CurrentFamily; }
            set { _CurrentFamily = value; }
        }

        public int PluginCount
        {
            get { return _PluginCount; }
            set { _PluginCount = value; }
        }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// Stores the list but does not build items; RefreshPlugInList must be called to show them.
        /// </summary>
        public MigrateTabSelectSource(List<MeltaLor.ScannerPlugIn> scannerPlugin)
        {
            this.InitializeComponent();
            this.CurrentPluginList = scannerPlugin;
            GenerateEventHandlers();
            // The empty handler keeps PluginSelected non-null, so
            // ucSelectPluginContent1_PluginSelected can invoke it directly.
            PluginSelected += delegate(MeltaLor.ScannerPlugInVersion SelectedItem) { };
            // Covers only the items present in the embedded control right after
            // InitializeComponent.
            DisablePluginRevisionClick();
        }

        public MigrateTabSelectSource()
        {
            this.InitializeComponent();

            GenerateEventHandlers();
            PluginSelected += delegate(MeltaLor.ScannerPlugInVersion SelectedItem) { };
            DisablePluginRevisionClick();
        }

        #endregion

        #region Private Methods

        private void GenerateEventHandlers()
        {
            //Hook up event
            ucMigrateSelectPluginContent.PluginSelected += new NGConfigTabContent.SelectPluginContent.PluginSelectedDelegate(ucSelectPluginContent1_PluginSelected);
        }
        #endregion

        #region Private Event Handlers
        void ucSelectPluginContent1_PluginSelected(MeltaLor.ScannerPlugInVersion SelectedItem)
        {
            // Passes a selection from the embedded list on to this control's subscribers.
            PluginSelected(SelectedItem);
        }

        private void MigrateTabSelectSource_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            
        }
        #endregion

        private void mniRefreshScannerList_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.RefreshScanner);
        }

        private void RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions globalAction)
        {
            // RoutedEvent must be set on the arguments before RaiseEvent is called.
            MeltaLor.NGGlobalActionsRoutedEventArgs rEvt = new MeltaLor.NGGlobalActionsRoutedEventArgs();
            rEvt.ConfigMenuAction = globalAction;

            rEvt.RoutedEvent = MeltaLor.NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(rEvt);
        }

        public void RefreshPlugInList()
        {
            // Clears the view first so that repeated refreshes do not duplicate entries.
            ClearPlugInList();

            DateTime start = DateTime.Now;
            TimeSpan GetDeviceDuration = DateTime.Now - start;
            // A null list leaves the view empty, though the disable step below still runs.
            if (this.CurrentPluginList != null)
            {
                //Sort plugins by ascending plugin type
                List<MeltaLor.ScannerPlugIn> SortedScannerPlugInList = new List<MeltaLor.ScannerPlugIn>();

                // OrderBy is stable, so Types 2, 1, 2 become 1, 2, 2, and the two 2s keep their
                // original order.
                SortedScannerPlugInList = this.CurrentPluginList.OrderBy(s => s.Type).ToList();

                ucMigrateSelectPluginContent.IsMigrationFlow = true;

                // Set only by this control, in addition to the migration flag used in both
                // controls.
                ucMigrateSelectPluginContent.IsSingleScannerConnected = true;

                foreach (MeltaLor.ScannerPlugIn item in SortedScannerPlugInList)
                {
                    // Dispatcher.Invoke runs each build on the control's own thread and waits for
                    // it, so items are added in sorted order.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)delegate()
                    {
                        ucMigrateSelectPluginContent.BuildPluginItem(item);
                    });
                }
            }

            TimeSpan TotalDuration = DateTime.Now - start;

            // Must run after the items are built, because the constructor's call only covered
            // items that existed then.
            DisablePluginRevisionClick();
        }

        public void ClearPlugInList()
        {
            ucMigrateSelectPluginContent.ClearPluginList();
            this.PluginCount = 0;
        }

        private void DisablePluginRevisionClick()
        {
            // The foreach casts each child of the inner panel to MigratePluginItem, so every child
            // must be of that type.
            foreach (NGConfigTabContent.MigratePluginItem item in ucMigrateSelectPluginContent.ucSelectPluginContent.stkScannerPlugins.Children)
            {
                item.ucPluginInfo.IsEnabled = false;
            }
        }
    }
}
