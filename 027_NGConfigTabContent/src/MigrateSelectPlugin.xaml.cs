/*
 * Lets the user pick a scanner plugin during migration, filling the embedded
 * ucMigrateSelectPluginContent list from one of two sources. In USB mode the source is the online
 * scanner list fetched from the application manager; otherwise it is the plugin list of
 * CurrentFamily. Callers set CurrentFamily or IsUSB first, then call RefreshPlugInList, which
 * clears the list, sorts the plugins by ascending Type and builds one item per plugin after
 * flagging the embedded control as migration flow. An empty result raises NoPluginsError when it
 * has a subscriber, except for a family whose name contains the Ls2208 resource string, which gets
 * its own error inside the embedded control. Selections made in the embedded list are passed on
 * through PluginlSelected, and the back button raises BackButtonClicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for MigrateSelectPlugin.xaml
    /// </summary>
    public partial class MigrateSelectPlugin : System.Windows.Controls.UserControl
    {
        #region Delegates

        public delegate void BackBtnClicked();
        public delegate void NoPluginsErrorDelegate();
        private delegate void OnRemoveNoScannerMessage();
        private delegate void OnShowNoScannerMessage();
        public delegate void PluginSelectedDelegate(MeltaLor.ScannerPlugInVersion SelectedItem);

        #endregion

        #region Events

        /// <summary>
        /// Carries the version chosen in the embedded list. Both constructors attach an empty
        /// handler, so it is never null when invoked.
        /// </summary>
        public event PluginSelectedDelegate PluginlSelected;
        /// <summary>
        /// RefreshPlugInList and RefreshUSBList check this event for null before raising it.
        /// </summary>
        public event NoPluginsErrorDelegate NoPluginsError;
        public event BackBtnClicked BackButtonClicked;

        #endregion

        #region Private Fields

        //Current scanner family requested
        private MeltaLor.ScannerFamily _CurrentFamily;
        /// <summary>
        /// Number of plugins found by the last refresh. ClearPlugInList resets it to zero, so it
        /// stays 0 when no family is set.
        /// </summary>
        private int _PluginCount;
        /// <summary>
        /// Online plugins from the last USB refresh, keyed by string. It stays null until
        /// RefreshUSBList runs.
        /// </summary>
        Dictionary<string, MeltaLor.ScannerPlugIn> OnlinePlugins;

        /// <summary>
        /// Chooses which source RefreshPlugInList reads. It is set by the bool constructor or by
        /// IsUSB.
        /// </summary>
        private bool _IsUSB = false;
        /// <summary>
        /// Set on the first Loaded event. After that it changes only through IsSelectPluginLoaded.
        /// </summary>
        private bool _IsLoaded = false;

        #endregion

        #region Public Properties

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

        public bool IsUSB
        {
            get { return _IsUSB; }
            set { _IsUSB = value; }
        }
        public bool IsSelectPluginLoaded
        {
            get { return this._IsLoaded; }
            set { this._IsLoaded = value; }
        }

        #endregion

        #region Constructor(s)

        public MigrateSelectPlugin()
        {
            this.InitializeComponent();

            GenerateEventHandlers();
            this.Loaded += new System.Windows.RoutedEventHandler(SelectPlugin_Loaded);
            // The empty handler lets ucSelectPluginContent1_PluginSelected invoke PluginlSelected
            // without a null check, even when no outside code has subscribed.
            PluginlSelected += delegate(MeltaLor.ScannerPlugInVersion SelectedItem) { };
        }

        public MigrateSelectPlugin(bool isUSB)
        {
            // Sets the plugin source before the view is built; otherwise the wiring matches the
            // parameterless constructor.
            _IsUSB = isUSB;
            this.InitializeComponent();

            GenerateEventHandlers();
            this.Loaded += new System.Windows.RoutedEventHandler(SelectPlugin_Loaded);
            PluginlSelected += delegate(MeltaLor.ScannerPlugInVersion SelectedItem) { };
        }

        #endregion

        #region Private Methods

        private void GenerateEventHandlers()
        {
            // Sends every selection made in the embedded list on through this control's own
            // PluginlSelected event.
            ucMigrateSelectPluginContent.PluginSelected += new NGConfigTabContent.SelectPluginContent.PluginSelectedDelegate(ucSelectPluginContent1_PluginSelected);
        }

        #endregion

        #region Private Event Handlers

        private void SelectPlugin_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // WPF can raise Loaded more than once, for example when the control is re-added to the
            // tree. The flag only records that it happened.
            if (_IsLoaded == false)
            {
                _IsLoaded = true;
            }
        }

        public void RefreshPlugInList()
        {
            // Clears the list first so that repeated refreshes do not stack duplicate entries;
            // this also resets PluginCount to 0.
            ClearPlugInList();

            if (_IsUSB)
            {
                RefreshUSBList();
            }
            else
            {
                // With no family set, nothing is built and the list stays empty.
                if (this.CurrentFamily != null)
                {
                    PluginCount = this.CurrentFamily.ScannerPlugInList.Count;

                    if (PluginCount == 0)
                    {
                        // For the Ls2208 case, the embedded control shows a dedicated error, given
                        // a plugin object built from the resource string and the family name.
                        // NoPluginsError is not raised.
                        if (this.CurrentFamily.Name.Contains(Properties.NGConfigTabContentRes.Ls2208))
                        {
                            this.ucMigrateSelectPluginContent.ShowNoLS2208PluginError(new MeltaLor.ScannerPlugIn(Properties.NGConfigTabContentRes.Ls2208, this.CurrentFamily.Name));
                        }
                        else
                        {
                            if (NoPluginsError != null)
                            {
                                NoPluginsError();
                            }
                        }
                        // Both zero-plugin branches stop here, so no items are built.
                        return;
                    }

                    List<MeltaLor.ScannerPlugIn> SortedScannerPlugInList = new List<MeltaLor.ScannerPlugIn>();
                    // OrderBy is a stable sort, so plugins that share a Type keep their
                    // family-list order. For example, Types 3, 1, 3 become 1, 3, 3, and the two 3s
                    // stay in their original order.
                    SortedScannerPlugInList = this.CurrentFamily.ScannerPlugInList.OrderBy(s => s.Type).ToList();

                    // Set before any item is built, as in the USB path.
                    ucMigrateSelectPluginContent.IsMigrationFlow = true;
                    for (int i = 0; i < SortedScannerPlugInList.Count; i++)
                    {
                        ucMigrateSelectPluginContent.BuildPluginItem(SortedScannerPlugInList[i]);
                    }

                    SortedScannerPlugInList = null;
                }
            }
        }

        /// <summary>
        /// Fetches the online scanners and builds one item per plugin. It does not clear the list
        /// itself, so a direct call adds to any items already shown.
        /// </summary>
        public void RefreshUSBList()
        {
            DateTime start = DateTime.Now;

            // Get the scanners in online mode
            OnlinePlugins = DorriLia.ApplicationManager.GetManager().GetOnlineScannerList();

            // Refer to instance property for 'OnlinePlugins', so that the SelectPluginEvent can ref to this list

            PluginCount = OnlinePlugins.Count;

            TimeSpan GetDeviceDuration = DateTime.Now - start;

            // If the count is 0 and nobody has subscribed, control falls into the else branch,
            // where an empty dictionary builds nothing.
            if ((PluginCount == 0) && NoPluginsError != null)
            {
                NoPluginsError();
            }
            else
            {
                if (OnlinePlugins != null)
                {
                    //Sort plugins by ascending plugin type
                    List<MeltaLor.ScannerPlugIn> SortedOnlinePluginList = new List<MeltaLor.ScannerPlugIn>();

                    // Only the dictionary values are listed; the string keys play no part in the
                    // order.
                    SortedOnlinePluginList = OnlinePlugins.Values.OrderBy(s => s.Type).ToList();

                    ucMigrateSelectPluginContent.IsMigrationFlow = true;

                    foreach (MeltaLor.ScannerPlugIn item in SortedOnlinePluginList)
                    {
                        // Dispatcher.Invoke runs each build on the thread that owns this control
                        // and waits for it to finish, so items are added one at a time in sorted
                        // order.
                        this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)delegate()
                        {
                            ucMigrateSelectPluginContent.BuildPluginItem(item);
                        });
                    }
                }
            }

            TimeSpan TotalDuration = DateTime.Now - start;
        }

        public void ClearPlugInList()
        {
            ucMigrateSelectPluginContent.ClearPluginList();
            // Resets the count along with the visible items, so a refresh that builds nothing
            // reports 0.
            PluginCount = 0;
        }

        #endregion

        #region Event Methods
        void ucSelectPluginContent1_PluginSelected(MeltaLor.ScannerPlugInVersion SelectedItem)
        {
            // Cannot be null, because the constructors attached an empty handler.
            PluginlSelected(SelectedItem);
        }
        private void BtnNewConfigBack_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Passes the back button click on to BackButtonClicked subscribers.
            BackButtonClicked();
        }
        #endregion


    }
}
