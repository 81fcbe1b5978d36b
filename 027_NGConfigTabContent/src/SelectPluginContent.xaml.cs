using System.Windows.Controls;
using System.Windows;
using System.Linq;

using MeltaLor;
using DorriLia;
namespace NGConfigTabContent
{
    /// <summary>
    /// Container for plugin items added to the Selection screen.
    /// </summary>
    public partial class SelectPluginContent : UserControl
    {
        #region Internal variables
        /// <summary>
        /// When true, BuildPluginItem adds MigratePluginItem entries instead of PluginItem entries.
        /// Set it before adding items, since it is read once per item.
        /// </summary>
        public bool IsMigrationFlow = false;
        /// <summary>
        /// Copied into each migration item when that item is built. Changing it later does not
        /// affect items already in the list.
        /// </summary>
        public bool IsSingleScannerConnected = false;
        #endregion
        #region Constructor
        public SelectPluginContent()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(SelectPluginContent_Loaded);
            // An empty handler lets TempItem_PluginSelected raise PluginSelected with no
            // subscribers attached.
            this.PluginSelected += delegate(ScannerPlugInVersion SelectedItem) { };
        }

        void SelectPluginContent_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region public functions
        /// <summary>
        /// Clears out the plugin item list in preparation for reload
        /// </summary>
        public void ClearPluginList()
        {
            // Removes all children, which includes any LS2208 error item as well as the plugin
            // items.
            stkScannerPlugins.Children.Clear();
        }
        /// <summary>
        /// Builds and adds a plugin item to the list
        /// </summary>
        /// <param name="NewPlugin">Target plugin for selection</param>
        public void BuildPluginItem(ScannerPlugIn NewPlugin)
        {
            // The mode is read for each item, so one list can hold both item kinds if the flag
            // changes between calls.
            if (IsMigrationFlow == true)
            {
                MigratePluginItem TempItem = new MigratePluginItem(NewPlugin);
                TempItem._IsSingleScannerFlow = IsSingleScannerConnected;
                // Both item kinds go to the same handler, so outside callers get one
                // PluginSelected event whichever kind was clicked.
                TempItem.MigratePluginSelected += new MigratePluginItem.PluginSelectedDelegate(TempItem_PluginSelected);

                stkScannerPlugins.Children.Add(TempItem);

            }
            else
            {
                PluginItem TempItem = new PluginItem(NewPlugin);

                TempItem.PluginSelected += new PluginItem.PluginSelectedDelegate(TempItem_PluginSelected);

                stkScannerPlugins.Children.Add(TempItem);
            }
        }

        /// <summary>
        /// Builds and adds an error display item on the sel-plugin screen for LS2208 scanners and then configuration is not possible.
        /// </summary>
        /// <param name="NoPlugin"></param>
        public void ShowNoLS2208PluginError(ScannerPlugIn NoPlugin)
        {
            // This item is added to the same stack as plugin items, so ClearPluginList also
            // removes it.
            NoPluginErrorButtonLS2208 TempItem = new NoPluginErrorButtonLS2208(NoPlugin);
            stkScannerPlugins.Children.Add(TempItem);
        }
        #endregion

        #region Events

        /// <summary>
        /// is triggered externally when the PluginSelected event fires.
        /// </summary>
        /// <param name="SelectedItem"></param>
        void TempItem_PluginSelected(ScannerPlugInVersion SelectedItem)
        {
            // Passes on the selection from whichever item raised it, unchanged.
            PluginSelected(SelectedItem);
        }
        #endregion
        #region Delegates

        /// <summary>
        /// This event handles the "Plugin Selected" event from plugin button item displayed on this window and sends the plugin version object.
        /// </summary>
        public event PluginSelectedDelegate PluginSelected;
        #endregion

        #region Hack methods
        /// <summary>
        /// This delegator handles the scanner plugin selection and sends the selected scanner's configuration information to the caller. 
        /// </summary>
        public delegate void PluginSelectedDelegate(ScannerPlugInVersion SelectedItem);
        #endregion
    }
}
