/*
 * Provides the menu bar of the configuration tab as a WPF user control, whose visible groups and
 * items follow the CurrentView dependency property. Most clicks become one routed event carrying a
 * global action value, built in RaiseNGActionRoutedEvent, so elements along that event's route
 * decide what to do. The four rule-library items instead raise plain C# events for subscribers.
 * The DisableLoadToScanner flag is state that the view-change callback reads when it sets the
 * configuration items, and a preview mouse-down on the actions menu takes focus and reports the
 * clicked visual through ControlMouseDown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NGHelp;
using MeltaLor;
using NGVendor;

namespace NGConfigTabContent
{	
    public partial class ConfigTabMenu : UserControl
    {
        #region Properties and Fields

        /// <summary>
        /// The default is LEADING_SCREENS. WPF does not run the change callback for the default
        /// value or when the same value is set again, so until the first real change the visibility
        /// shown comes from the markup loaded by InitializeComponent.
        /// </summary>
        public static readonly DependencyProperty CurrentViewProperty = DependencyProperty.Register("CurrentView", typeof(ViewState), 
                                                                                 typeof(ConfigTabMenu), new FrameworkPropertyMetadata(ViewState.LEADING_SCREENS, FrameworkPropertyMetadataOptions.None, 
                                                                                                                                           new PropertyChangedCallback(CurrentViewPropertyChanged)));

        /// <summary>
        /// Both getters read the vendor setting on every get and raise no change notification, so a
        /// binding shows whatever value was read when it was evaluated.
        /// </summary>
        public bool IsSMSEnabled { get { return VendorInfo.GetBoolean(VendorInfo.BooleanKey.IsSMSPluginEnabled); } }
        public bool IsVisibleHowToVideos { get { return VendorInfo.GetBoolean(VendorInfo.BooleanKey.VisibleHowToVideos); } }

        #endregion

        #region Construtors
        
        // Constructors

        public ConfigTabMenu()
        {
            InitializeComponent();
            // Makes bindings in the markup resolve against this control's own properties, such as
            // IsSMSEnabled and IsVisibleHowToVideos.
            DataContext = this;
        }

        /// <summary>
        /// Write-only. The setter hides the item at once and also keeps the flag, so a later switch
        /// to CONFIG_DEF collapses the load-to-scanner item again instead of showing it. The
        /// ADF_FORMATTING_LIBRARY view collapses that item whatever the flag says.
        /// </summary>
        public bool DisableLoadToScanner
        {
            set	{ loadToScannerDisabled = value; mniConfigLoad2Scanner.Visibility = value ? Visibility.Collapsed : Visibility.Visible; }
        }

        private bool loadToScannerDisabled;

        #endregion

        #region Events

        /// <summary>
        /// Unlike the menu actions, these are plain events rather than routed ones. Each click
        /// handler below checks for subscribers first and does nothing when there are none.
        /// </summary>
        public event ControlMouseDownDelegate ControlMouseDown;

        public event CreateNewRuleDelegate CreateNewRule;
        public event ImportRulesDelegate ImportRules;
        public event ExportLibraryDelegate ExportLibrary;
        public event RefreshLibraryDelegate RefreshLibrary;

        #endregion

        #region Public Events
        // Declare the delegate (if using non-generic pattern).
        public delegate void ControlMouseDownDelegate(Visual vis);
        public delegate void CreateNewRuleDelegate();        
        public delegate void ImportRulesDelegate();
        public delegate void ExportLibraryDelegate();
        public delegate void RefreshLibraryDelegate();

        #endregion
        #region Public Views
        public ViewState CurrentView
        {
            get { return (ViewState)GetValue(CurrentViewProperty); }
            set { SetValue(CurrentViewProperty, value); }
        }
        /// <summary>
        /// Runs after CurrentView changes and picks which of the three menu groups (back, refresh,
        /// config) is shown. For example, setting CurrentView to DISCOVERED_SCANNER_LIST (4) or
        /// LEADING_SCREENS_USB (2) falls to the default case, which shows both the back and refresh
        /// groups. The leading-screen cases touch only the groups, so items inside the collapsed
        /// config group keep whatever the last CONFIG_DEF or library case gave them.
        /// </summary>
        private static void CurrentViewPropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e) {

            var menu = depObj as ConfigTabMenu;
            // The callback receives a DependencyObject, so the cast is checked. If the object is
            // not this control, it returns without changing anything.
            if (menu == null) return;

            switch (menu.CurrentView) {
                case ViewState.CONFIG_DEF:
                    menu.gdBackMenu.Visibility = System.Windows.Visibility.Collapsed;
                    menu.gdRefreshMenu.Visibility = System.Windows.Visibility.Collapsed;
                    menu.gdConfigMenu.Visibility = System.Windows.Visibility.Visible;
                    menu.mniConfigSaveToPC.Visibility = System.Windows.Visibility.Visible;
                    menu.mniConfigGenerateBC.Visibility = System.Windows.Visibility.Visible;
                    menu.mniPrintExportParameterReport.Visibility = System.Windows.Visibility.Visible;
                    // This is the only item in this case that depends on stored state. The flag
                    // set through DisableLoadToScanner decides whether it is shown.
                    menu.mniConfigLoad2Scanner.Visibility = menu.loadToScannerDisabled ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
                    menu.mniEmailBarcode.Visibility = System.Windows.Visibility.Visible;
                    menu.mniNewRule.Visibility = System.Windows.Visibility.Collapsed;
                    menu.mniImportRules.Visibility = System.Windows.Visibility.Collapsed;
                    menu.mniExportLibrary.Visibility = System.Windows.Visibility.Collapsed;
                    menu.mniRefreshLibrary.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case ViewState.LEADING_SCREENS:
                    menu.gdBackMenu.Visibility = System.Windows.Visibility.Visible;
                    menu.gdRefreshMenu.Visibility = System.Windows.Visibility.Collapsed;
                    menu.gdConfigMenu.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                // This sets the same three group visibilities as LEADING_SCREENS.
                case ViewState.LEADING_SCREENS_NO_PLUGINS:
                    menu.gdBackMenu.Visibility = System.Windows.Visibility.Visible;
                    menu.gdRefreshMenu.Visibility = System.Windows.Visibility.Collapsed;
                    menu.gdConfigMenu.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                // Besides showing the actions menu, this state hides the configuration items and
                // shows the four rule-library items. The CONFIG_DEF case sets these items back.
                case ViewState.ADF_FORMATTING_LIBRARY:
                    menu.gdConfigMenu.Visibility = System.Windows.Visibility.Visible;
                    menu.gdBackMenu.Visibility = System.Windows.Visibility.Collapsed;
                    menu.gdRefreshMenu.Visibility = System.Windows.Visibility.Collapsed;
                    menu.mniConfigSaveToPC.Visibility = System.Windows.Visibility.Collapsed;
                    menu.mniConfigGenerateBC.Visibility = System.Windows.Visibility.Collapsed;
                    menu.mniPrintExportParameterReport.Visibility = System.Windows.Visibility.Collapsed;
                    menu.mniConfigLoad2Scanner.Visibility = System.Windows.Visibility.Collapsed;
                    menu.mniEmailBarcode.Visibility = System.Windows.Visibility.Collapsed;
                    menu.mniNewRule.Visibility = System.Windows.Visibility.Visible;
                    menu.mniImportRules.Visibility = System.Windows.Visibility.Visible;
                    menu.mniExportLibrary.Visibility = System.Windows.Visibility.Visible;
                    menu.mniRefreshLibrary.Visibility = System.Windows.Visibility.Visible;
                    break;
                default:
                    menu.gdBackMenu.Visibility = System.Windows.Visibility.Visible;
                    menu.gdRefreshMenu.Visibility = System.Windows.Visibility.Visible;
                    menu.gdConfigMenu.Visibility = System.Windows.Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Each value is numbered explicitly, so each name stays tied to the same integer when a
        /// view is cast to or from int.
        /// </summary>
        public enum ViewState: int {
            LEADING_SCREENS = 0,
            CONFIG_DEF = 1,
            LEADING_SCREENS_USB = 2,      // added for USB
            ADF_FORMATTING_LIBRARY = 3,
            DISCOVERED_SCANNER_LIST = 4, // > discover unit > list or select of the discovered units
            LEADING_SCREENS_NO_PLUGINS = 5,
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Puts the help provider's current tab back into its TAB state before raising the action
        /// for the list of configurations, so the help state matches the screen being returned to.
        /// </summary>
        private void btnNewConfigBack_Click(object sender, RoutedEventArgs e) {
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.TAB);

            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_LIST_OF_CONFIGURATIONS);
        }

        #region File Menu
        /// <summary>
        /// Handles the click event for the open configuration menu...opens a configuration file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnOpenConfiguration_Click(object sender, RoutedEventArgs e) {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_LOAD_XML_FROM_PC);
        }

        ///// <summary>
        ///// Handles the click event for the menu item to view the USB scanners. 
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        private void mnViewLocalUSBScanners_Click(object sender, RoutedEventArgs e) {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_SHOW_USB_DEVICES);
        }

        ///// <summary>
        ///// Handles the click event for the menu item to exit the application.
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        private void mnQuitApplication_Click(object sender, RoutedEventArgs e) {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_SCANNER_QUIT);
        }

        ///// <summary>
        ///// Handles the click event for the menu item to create new custom rules for ADF Library.
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        private void mniNewRule_Click(object sender, RoutedEventArgs e) {
           // Invoking an event that has no subscribers would throw a NullReferenceException, so
           // the handler only calls it when it is not null. The same check guards the other three
           // library events.
           if(CreateNewRule != null)
               CreateNewRule();
        }

        ///// <summary>
        ///// Handles the click event for the menu item to import all ADF Library rules from file.
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        private void mniImportRules_Click(object sender, RoutedEventArgs e) {
            if (ImportRules != null)
                ImportRules();
        }

        ///// <summary>
        ///// Handles the click event for the menu item to export all ADF Library rules to file.
        ///// </summary>
        ///// <param name="sender"></param>
        ///// <param name="e"></param>
        private void mniExportLibrary_Click(object sender, RoutedEventArgs e) {
            if (ExportLibrary != null)
                ExportLibrary();
        }

        /// <summary>
        ///  Handles the click event for the menu item to reload the rules in the library.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mniRefreshLibrary_Click(object sender, RoutedEventArgs e) {
            if (RefreshLibrary != null)
                RefreshLibrary();
        }

        /// <summary>
        /// This event handler handles the creation of a new SMS package
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuNewSMSPackage_Click(object sender, RoutedEventArgs e) {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_SMS_NEW_PACKAGE);
        }

        private void mnuOpenSMSPackage_Click(object sender, RoutedEventArgs e) {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_SMS_OPEN_PACKAGE);
        }

        private void mniHowToVideos_Click(object sender, RoutedEventArgs e) {
            // Hands a fixed address to showWebPage, which starts it through the shell.
            showWebPage("http://www.videohost.example/ScannerHowToVideos");
        }
        /// <summary>
        /// Errors from starting the browser are shown in a message box rather than thrown to the
        /// caller. A Win32Exception shows its message only when its ErrorCode equals the value
        /// compared below; with any other code nothing is shown. Any other exception always shows
        /// its message.
        /// </summary>
        private void showWebPage(string URL) {
            try {
                //Open the default internet browser on the OS and nav it to the URL. 
                System.Diagnostics.Process.Start(URL);
            }
            catch (Win32Exception win32Ex) {
                if (win32Ex.ErrorCode == -2147467259)
                    MessageBox.Show(win32Ex.Message);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void mnOpenStatsFile_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_STATISTICS_OPEN);
        }

        private void mnuOpenStatistics_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_OPEN_STATISTICS);
        }
        #endregion

        #region Config Menu        
        private void mniConfigSaveToPC_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Like the other configuration items, this only names the action. The work is done by
            // whichever element handles the routed event.
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_SAVE_CURRENT_AS_NAME);
        }
        private void mniConfigLoad2Scanner_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_LOAD_XML_TO_DECODER);
        }
        private void mniConfigGenerateBC_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_GEN_BAR_CODE);
        }
        private void mniEmailBarcode_Click(object sender, System.Windows.RoutedEventArgs e) {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_EMAIL_BAR_CODE);
        }
        private void mniPrintExportParameterReport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_PRINT_EXPORT_CURRENT_PARAMETER_REPORT);

        }
        private void mniConfigActionsClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing is requested by raising the show-configurations action. CurrentView is not
            // changed here.
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_APPLICATION_SHOW_VIEW_CONFIGS);
        }
        #endregion

        #region Refresh Menu
        private void mniRefreshList_Click(object sender, RoutedEventArgs e)
        {
            // The item is disabled before the action is raised, so further clicks cannot raise
            // another refresh while it stays disabled. This method never enables it again.
            mniRefreshList.IsEnabled = false;
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ACTION_CONFIG_REFRESH_LIST);
        }
        #endregion

        #endregion

        #region Private Helper Methods
        /// <summary>
        /// Builds the routed event arguments with the chosen action and the shared
        /// NGActionRoutedEvent, then raises the event from this control. Handlers on elements along
        /// the event's route read ConfigMenuAction to decide what to do.
        /// </summary>
        void RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions globalAction)
        {
            NGGlobalActionsRoutedEventArgs ngGlobalActionsEventArgs = new NGGlobalActionsRoutedEventArgs();
            ngGlobalActionsEventArgs.ConfigMenuAction = globalAction;
            ngGlobalActionsEventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            RaiseEvent(ngGlobalActionsEventArgs);
        }
        #endregion
        #region Event Helper Methods

        /// <summary>
        /// As a preview handler, this runs while the mouse-down tunnels toward the clicked element,
        /// before that element's own handlers. It gives this control keyboard focus, then passes
        /// subscribers the element originally hit; vis is null if that source is not a Visual.
        /// </summary>
        private void mniActions_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            Focus();
            var vis = e.OriginalSource as Visual;
            if (ControlMouseDown != null)
                ControlMouseDown(vis);
        }
        #endregion       
    }
}
