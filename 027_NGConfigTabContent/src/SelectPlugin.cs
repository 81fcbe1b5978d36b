using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using MeltaLor;
using DorriLia;
using NGHelp;
using ZalvoFen;

using NGConfigTabContent.Properties;

namespace NGConfigTabContent
{
    /// <summary>
    /// Displays Scanner Plugins for the user to select from
    /// </summary>
    public partial class SelectPlugin : UserControl
    {
        #region Private variable

        /// <summary>
        /// Family whose plugin list fills the screen when not in USB mode. It is only read inside
        /// RefreshPlugInList, so setting it shows nothing until that method runs.
        /// </summary>
        private ScannerFamily _CurrentFamily = null;
        private int _PluginCount = 0;
        private bool _IsUSB = false;
        /// <summary>
        /// Plugins found over USB, keyed by string. This is replaced by a new result on each USB
        /// refresh.
        /// </summary>
        private Dictionary<string, ScannerPlugIn> OnlinePlugins = null;
        /// <summary>
        /// Makes the first-load work in SelectPlugin_Loaded run once. WPF raises Loaded again each
        /// time the control is put back into the visual tree.
        /// </summary>
        private bool _IsLoaded = false;
        #endregion

        #region Constructor

        /// <summary>
        /// Default construstor creates the binders for the Plugin class items
        /// </summary>
        public SelectPlugin()
        {
            // Required to initialize variables
            InitializeComponent();
            GenerateEventHandlers();
            this.Loaded += new RoutedEventHandler(SelectPlugin_Loaded);
     
            // An empty handler means PluginlSelected is never null, so the forwarder can raise it
            // without a null check.
            this.PluginlSelected += delegate(ScannerPlugInVersion SelectedItem) { };
           
            CreateHelpBinder();
            spNoScannerFoundMessage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets USB mode before InitializeComponent, so any code that runs during the build of the
        /// control already sees the right mode.
        /// </summary>
        public SelectPlugin(bool isUSB)
        {
            _IsUSB = isUSB;
            
            // Required to initialize variables
            InitializeComponent();
            GenerateEventHandlers();
            this.Loaded += new RoutedEventHandler(SelectPlugin_Loaded);
            this.PluginlSelected += delegate(ScannerPlugInVersion SelectedItem) { };
            spNoScannerFoundMessage.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region Public Events

        public void ShowHelpText()
        {
            tbkHelpText.Visibility = Visibility.Visible;
            // Makes the top row a fixed 85 units tall so the help text block shown above has room.
            // The Auto height from the XAML is lost after this call.
            gdContent.RowDefinitions[0].Height = new GridLength(85);   
        }

        /// <summary>
        /// USB mode shows the "not my scanner" guidance. Family mode shows the "is my scanner
        /// supported" link. Exactly one of the two is visible after each call.
        /// </summary>
        public void ToggleHelpGuides()
        {
            if (_IsUSB)
            {
                tbkIsMyScannerSupported.Visibility = Visibility.Collapsed;
                tbkNotMyScannerText.Visibility = Visibility.Visible;
            }
            else
            {
                tbkIsMyScannerSupported.Visibility = Visibility.Visible;
                tbkNotMyScannerText.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates the binder for the help text.
        /// </summary>
        private void CreateHelpBinder()
        {
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.SelectPlugin);
        }

        /// <summary>
        /// Generates all of the event handlers used within this class.
        /// </summary>
        private void GenerateEventHandlers()
        {
            // Selections from the inner list come through here, so this control can forward them
            // and record the family.
            ucSelectPluginContent.PluginSelected += new SelectPluginContent.PluginSelectedDelegate(ucSelectPluginContent_PluginSelected);
        }

        private void SelectPlugin_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_IsLoaded)
            {
                // Set before the USB check, so help text is shown at most once, however often the
                // control reloads.
                _IsLoaded = true;

                if (_IsUSB)
                {
                    ShowHelpText();
                }
            }
        }

        /// <summary>
        /// Refreshes the plugin list loaded into the selection screen
        /// </summary>
        public void RefreshPlugInList()
        {
            //Invoke this first to perform the UI initialization steps
            this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnRemoveNoScannerMessage(RemoveNoScannerFound));

            // Drops the old items and resets the count before either source adds new ones. Without
            // this, a repeated refresh would append a second copy of the list.
            ClearPlugInList();

            if (_IsUSB)
            {
                RefreshUSBList();
            }
            else
            {
                if (CurrentFamily != null)
                {
                    // Zero plugins leads to an error path instead of an empty list.
                    _PluginCount = CurrentFamily.ScannerPlugInList.Count;

                    if (_PluginCount == 0)
                    {
                        //Show different error message for LS2208
                        if (CurrentFamily.Name.Contains(NGConfigTabContentRes.Ls2208))
                            //Special message will work for LS2208 only
                            ucSelectPluginContent.ShowNoLS2208PluginError(new ScannerPlugIn(NGConfigTabContentRes.Ls2208, CurrentFamily.Name));
                        else
                            if (NoPluginsError != null) NoPluginsError();
                    }
                    else
                    {
                        List<ScannerPlugIn> TempList = new List<ScannerPlugIn>();

                        // Sorts by Type so items of the same type appear together. LINQ orderby is
                        // stable, so plugins with equal Type keep their order from the family
                        // list.
                        TempList = ((from s in CurrentFamily.ScannerPlugInList
                                    orderby s.Type
                                    select s)).ToList();

                        // Family and USB lists both use plain PluginItem entries, never migration
                        // items.
                        ucSelectPluginContent.IsMigrationFlow = false;
                        for (int i = 0; i < TempList.Count; i++)
                        {
                            ucSelectPluginContent.BuildPluginItem(TempList[i]);
                        }
                        TempList = null;
                    }
                }
            }
        }

        public void RefreshUSBList()
        {
            //Invoke this first to perform the UI initialization steps
            this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnRemoveNoScannerMessage(RemoveNoScannerFound));

            // Asks the application manager for the scanners currently found over USB.
            OnlinePlugins = ApplicationManager.GetManager().GetOnlineScannerList();

            PluginCount = OnlinePlugins.Count;

            // When a NoPluginsError subscriber exists, it handles the empty case and the method
            // returns early. Only when there is no subscriber is the in-screen "no scanner found"
            // panel shown.
            if (_PluginCount == 0)
            {
                if (this.NoPluginsError != null)
                {
                    NoPluginsError();
                    return;
                }
                else
                {
                    // Invoke at SystemIdle waits until the dispatcher has no higher-priority work
                    // pending, so the message shows after pending layout and input.
                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnShowNoScannerMessage(NoScannerFound));
                }
            }

            if (OnlinePlugins != null)
            {
                List<ScannerPlugIn> orderByList = new List<ScannerPlugIn>();
                orderByList = ((from s in OnlinePlugins.Values
                                orderby s.Type
                                select s)).ToList();

                ucSelectPluginContent.IsMigrationFlow = false;
                foreach (ScannerPlugIn value in orderByList)
                {
                    // Copies the loop variable so each dispatched delegate captures its own
                    // plugin. In C# before version 5, foreach shares one variable across
                    // iterations.
                    ScannerPlugIn temp = value;
                    //Why dispatcher is invoked?
                    //Device discovery is running on occurance of event from driver, which callback is defined outside
                    //GUI thread context. Any change of GUI is based on the BuildPluginItem method or in the handler methods
                    //IfScannerHandleNotLost or IfScannerHandleIsLost.
                    //As Device discovery is running in editable, hence all changes of GUI done in different thread context,
                    //Will not take any effect as it is not called into GUI thread context.
                    //So for the very first iteration plugin selection window for the very first time won't be displayed, but
                    //on subsequent iteration it works.
                    //And specifically for the editable device processes (Device discovery) code need to run in Dispatcher context.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)delegate()
                    {
                        // Dispatcher.Invoke is synchronous, so items are added in sorted order,
                        // one at a time.
                        ucSelectPluginContent.BuildPluginItem(temp);
                    });
                }
            }
        }

        private void NoScannerFound()
        {
            spNoScannerFoundMessage.Visibility = Visibility.Visible;
        }

        private void RemoveNoScannerFound()
        {
            spNoScannerFoundMessage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Clears the plugin list before refreshing the selection screen
        /// </summary>
        public void ClearPlugInList()
        {
            // Empties only the visible item list. OnlinePlugins and CurrentFamily are left as they
            // are.
            ucSelectPluginContent.ClearPluginList();

            PluginCount = 0;
        }
        #endregion

        #region Events
        /// <summary>
        /// A plugin item is selected from ucSCPluginContent and this passes that SelectedItem info to the external handled method
        /// </summary>
        private void ucSelectPluginContent_PluginSelected(ScannerPlugInVersion SelectedItem)
        {
            // Raised before the recent-family list is updated, so handlers see the selection
            // before that list changes.
            PluginlSelected(SelectedItem);
            ApplicationManager.GetManager().UpdateRecentlyUsedScannerFamilyList(SelectedItem.Family);
        }

        #region Public Event handlers

        /// <summary>
        /// Fires externally when a Plugin was selected for display.
        /// </summary>
        public event PluginSelectedDelegate PluginlSelected;
        /// <summary>
        /// Fires externally if there are no plugins available on the selected scanner.
        /// </summary>
        public event NoPluginsErrorDelegate NoPluginsError;
        #endregion

        #region propertie(s)
        /// <summary>
        /// Gets/sets the current "Family" object loaded into the screen
        /// </summary>
        public ScannerFamily CurrentFamily
        {
            get
            {
                return _CurrentFamily;
            }
            set
            {
                _CurrentFamily = value;
            }
        }

        /// <summary>
        /// Gets the plugin count available on the selected Family
        /// </summary>
        public int PluginCount
        {
            get
            {
                return _PluginCount;
            }
            set
            {
                _PluginCount = value;
            }
        }

        /// <summary>
        /// Used to determine if we use Family info (False) or USB discovery (True) for loading plugins
        /// </summary>
        public bool IsUSB
        {
            get
            {
                return _IsUSB;
            }
            set
            {
                _IsUSB = value;
            }
        }

        public bool IsSelectPluginLoaded
        {
            get
            {
                return _IsLoaded;
            }
            set
            {
                _IsLoaded = value;
            }
        }
        #endregion

        #region Hack methods
        /// <summary>
        /// Delegate to handle No Plugins error
        /// </summary>
        public delegate void NoPluginsErrorDelegate();
        /// <summary>
        /// Delegate used to hide the no scanner message through the dispatcher
        /// </summary>
        private delegate void OnRemoveNoScannerMessage();
        /// <summary>
        /// Delegate used to show the no scanner message through the dispatcher
        /// </summary>
        private delegate void OnShowNoScannerMessage();
        #endregion
        #endregion

        #region Delegate handlers
        /// <summary>
        /// This delegator handles the scanner plugin selection and sends the selected scanner's configuration information to the caller. 
        /// </summary>
        public delegate void PluginSelectedDelegate(ScannerPlugInVersion SelectedItem);
        #endregion

        /// <summary>
        /// One button serves both modes. In USB mode it opens the barcode-printing dialog.
        /// Otherwise it opens general help, because the context help for this screen covers USB
        /// barcode printing.
        /// </summary>
        private void btnPrintUSBBarcode_Click(object sender, RoutedEventArgs e)
        {
            if (_IsUSB)
            {
                ConfigPopupDialog newDialog = new ConfigPopupDialog();
                // Gives the modal dialog an owner window so it stays in front of the main window.
                // If MainWindowObject is not a Window, the cast yields null and the dialog has no
                // owner.
                newDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                newDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.USBBarcode, null);
                newDialog.ShowDialog();
            }
            else
            {
                // Context-specific help points to the USB barcode printing documentation,
                // which is not appropriate in this case
                NGHelpProvider.ShowMainHelpAbout();
            }
        }

        private void btnListofAvailblePlugins_Click(object sender, RoutedEventArgs e)
        {
            // Any return code other than Success is shown to the user as a failure to open the
            // supported-model list.
            if (!ApplicationManager.GetManager().ShowPluginList().Equals(GlobalEnumerations.IOReturnCodes.Success))
            {
                MessageBox.Show(Properties.NGConfigTabContentRes.FailedToOpenListOfCu_Message);
            }
        }

        /// <summary>
        /// Same dialog as the USB branch above, but this button sits inside the no-scanner message,
        /// so it opens the dialog in either mode.
        /// </summary>
        private void btnPrintUSBBarcodeMessage_Click(object sender, RoutedEventArgs e)
        {
            ConfigPopupDialog newDialog = new ConfigPopupDialog();
            newDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            newDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.USBBarcode, null);
            newDialog.ShowDialog();
        }

        private void btnLearnMore_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowAutoDetectRSMOverview();
        }
    }
}
