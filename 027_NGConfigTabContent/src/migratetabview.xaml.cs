/*
 * Runs a step-by-step migration wizard inside a tab. It finds a connected source scanner and lets
 * the user pick a destination family and plugin version. From the source settings it builds a
 * converted scanner object, then either writes that configuration to a connected destination
 * scanner or offers it as a configuration file. Each step change goes through the CurrentView
 * setter, which calls ShowMigrationScreen; most Show methods drop any earlier instance of their
 * screen from grdMigrateTab, add a fresh one and record it in LoadedScreens. The bar buttons and
 * routed menu actions share the same Back, Next and refresh paths. The steps pass data through
 * shared fields: sourceRSMObj, selectedSourceScannerObj, selectedDestinationPluginObj,
 * updatedScannerObj, newPlugin, destinationRSMObj and tempScanner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MeltaLor;
using DorriLia;
using System.Windows.Controls;
using System.Windows.Markup;
using NGConfigTabContent.Properties;
using System.Threading;
using System.Windows;
using ZalvoFen;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.IO;
using NGScannerCommunication;

/// Tab View user control representation
namespace NGConfigTabContent
{
    public partial class MigrateTabView : UserControl, IComponentConnector
    {
        #region public variables

        /// <summary>
        /// Raised by temp_OpenConfigFile with the file name returned by SaveScannerConfiguration.
        /// The call is made directly, so a handler has to be attached before the user reaches the
        /// open-config action on the saving screen.
        /// </summary>
        public delegate void CreateNewConfigDelegate(String fileName);
        public event CreateNewConfigDelegate CreateNewConfig;

        /// <summary>
        /// Raised directly by SaveButton_Click, so a subscriber must be attached before the bar's
        /// Save button can be used.
        /// </summary>
        public delegate void CloseMigrateTabDelegate();
        public event CloseMigrateTabDelegate CloseMigrateTab;
       
        /// <summary>
        /// Backed by _IsSaved, which starts true. ShowMigrationScreen sets it false on entering the
        /// connect-destination, confirm-destination and saving screens. The error path of
        /// OnMenuItemSelected sets it back to true.
        /// </summary>
        public bool IsSaved
        {
            get { return _IsSaved; }
            set { _IsSaved = value; }
        }

        /// <summary>
        /// Save the configuration if exists
        /// </summary>
        /// <returns> Return true if saved successfully </returns>
        public bool SaveOnExit()
        {
            // The result is exactly SaveConfiguration's result. It is true only when the user
            // picks a file in the save dialog and the write returns Success; a cancelled dialog or
            // a failed write gives false.
            if (SaveConfiguration())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A plain stored identifier that starts as Guid.Empty; nothing in this class reads it.
        /// </summary>
        public Guid TabGUID
        {
            get { return _tabGUID; }
            set { _tabGUID = value; }
        }       

        #endregion

        #region enumeration

        /// <summary>
        /// The explicit numbers give the first seven members 0 to 6, then ConfirmDestinationScanner
        /// 7, ConfigLoadingProgress 8, ConfigSavingScreen 9, MultipleDestinationsScannersFound 10,
        /// and EDM_BROWSER_VIEW 11 through MIGRATION_COMPATIBILITY 17, so no two members share a
        /// number. ShowMigrationScreen has a case only for the eleven members numbered 0 to 10.
        /// Setting CurrentView to any other member stores the value but shows no screen.
        /// </summary>
        public enum SubScreenType
        {
            NoScannersFound,
            MultipleScannersFound,
            ConfirmSourceScanner,
            SelectScannerFamily,
            SelectScannerModel,
            ConfirmConfigLoading,
            ConnectDestinationScanner,
            MultipleDestinationsScannersFound = 10,
            ConfirmDestinationScanner = 7,
            ConfigLoadingProgress = 8,
            ConfigSavingScreen = 9,
            // Names the callers use; an alias is another spelling of a member above.
            EDM_BROWSER_VIEW = 11,
            EDM_DETAILS_VIEW,
            EDM_ERROR_VIEW,
            EDM_PROGRESSBAR,
            MIGRATE_CHOOSE_SCANNER,
            MIGRATE_ERROR,
            MIGRATION_COMPATIBILITY,
        }
        #endregion
        #region private members

        private Guid    _tabGUID                    = System.Guid.Empty;
        /// <summary>
        /// The full Scanner for the source device, fetched by SetSourceScannerObject when Next
        /// leaves the confirm-source step. CompareSettings and the parameter copying in
        /// SetDestinationScannerPluginVersion read it, and that copying checks it for null.
        /// </summary>
        private Scanner selectedSourceScannerObj;
        /// <summary>
        /// The plugin version picked on the model screen. CompareSettings and setScannerObjects
        /// both read it; setScannerObjects uses its Models, Family, Firmware and Key to find
        /// newPlugin.
        /// </summary>
        private ScannerPlugInVersion selectedDestinationPluginObj;
        /// <summary>
        /// Destination plugin list. CheckScannerCount refills it with exactly one plugin when one
        /// destination candidate exists. The confirm-destination screen lists it, and
        /// ShowConfigLoadingScreen takes element 0, so that screen needs it to be non-empty.
        /// </summary>
        private List<ScannerPlugIn> ScannerPlugInList       = new List<ScannerPlugIn>();
        /// <summary>
        /// The converted configuration that CompareSettings produces.
        /// SetDestinationScannerPluginVersion adjusts it, and LoadConfiguration,
        /// temp_OpenConfigFile and SaveConfiguration all write it out, so each of them needs the
        /// model step to have run first.
        /// </summary>
        private Scanner updatedScannerObj;
        /// <summary>
        /// Destination plugin matched by setScannerObjects. The confirm-loading and saving screens
        /// receive it. It keeps its earlier value when no model matches.
        /// </summary>
        public ScannerPlugIn newPlugin;
       
        /// <summary>
        /// During the source steps this holds the local scanners found by Refresh.
        /// CheckScannerCount clears it and reuses it for destination candidates, leaving out the
        /// source serial number and entries in the Bluetooth device state.
        /// </summary>
        public List<RSMScanner> RSMScannerList              = new List<RSMScanner>();
        /// <summary>
        /// Taken from RSMScannerList[0] when exactly one scanner is listed. It is kept as is when
        /// the user comes back from the family screen. CheckScannerCount compares serial numbers
        /// against it, so it must be set before any destination search.
        /// </summary>
        private RSMScanner sourceRSMObj;
        /// <summary>
        /// Set only by CheckScannerCount when exactly one destination candidate remains.
        /// ShowConfigLoadingScreen and LoadConfiguration read it.
        /// </summary>
        private RSMScanner destinationRSMObj;
        /// <summary>
        /// Wrapper built in ShowConfigLoadingScreen. Its fresh UserState Guid is the token passed
        /// to ConfigureScannersAsync for the primary load.
        /// </summary>
        private ScannerEx  tempScanner;
        /// <summary>
        /// Wrapper for the secondary scanner. Its UserState Guid is the token for the second
        /// ConfigureScannersAsync call started from temp_configLoadingCompleted.
        /// </summary>
        private ScannerEx tempCradle;

        /// <summary>
        /// Plugin that the manager reports as supported for the source scanner. The confirm-source
        /// screen shows it, and it is handed to the confirm-loading screen as the source side.
        /// </summary>
        public ScannerPlugIn migratePlugin;

        /// <summary>
        /// Current instance of each wizard screen. The Show methods replace these fields with new
        /// instances on every visit, and event handlers are attached per instance.
        /// </summary>
        private MigrateTabConnectSourceMsg MigrateTabConnectSourceMsg;
        private MigrateTabConnectSingleSourceMsg MigrateTabConnectSingleSourceMsg;
        private MigrateSelectFamily MigrateSelectFamily;
        private MigrateTabSelectSource MigrateSelectSourceScanner;
        /// <summary>
        /// Created at declaration, so RefreshUSBConnectedList can call ClearPlugInList even before
        /// the model screen was ever shown.
        /// </summary>
        private MigrateSelectPlugin MigrateSelectPlugin = new MigrateSelectPlugin();
        private MigrateLoadConfigFirstScreen MigrateLoadConfigFirstScreen;
        private MigrateConnectDestinationScanner MigrateConnectDestinationScanner;
        private MigrateOpenReports MigrateOpenReports;
        private MigrateLoadingProgressBar MigrateLoadingProgress;

        /// <summary>
        /// The modal wait dialog and its background worker are used only by RefreshUSBConnectedList
        /// and its helpers.
        /// </summary>
        private WaitAnimationDialog waitDialog;        
        private BackgroundWorker WaitDialogWorker = new BackgroundWorker();
        private bool _IsSaved = true;
        private string _ConfigFileName = string.Empty;
        /// <summary>
        /// Base name for the migrated configuration. LoadConfiguration and temp_OpenConfigFile set
        /// ConfigName to it and append ".scncfg" for the file name.
        /// </summary>
        public string migrationTabName = string.Empty;

        /// <summary>
        /// Set when the wait dialog opens and cleared when the worker thread closes it, so the
        /// dialog is closed at most once.
        /// </summary>
        private bool IsWaitDialogActive = false;
        private List<SubScreenType> ScreensLoaded = new List<SubScreenType>();
        /// <summary>
        /// When true, ShowConfirmScannerScreen keeps the source chosen earlier instead of reading
        /// RSMScannerList[0] again. Next on the confirm-source step resets it to false.
        /// </summary>
        private bool ScannerFamilyBackBtnClicked = false;
        public Scanner DOMScannerObj;
        /// <summary>
        /// Set by the checkbox event on the confirm-loading screen. ShowNextScreen and
        /// ShowConnectDestinationScanner use it to choose between the destination-loading path and
        /// the saving screen.
        /// </summary>
        public bool IsConfigLoadingConfirmed = false;

        /// <summary>
        /// Pending secondary scanner and file set by LoadConfiguration. temp_configLoadingCompleted
        /// uses them once and then clears them, so the next completion event takes the final
        /// branch.
        /// </summary>
        private RSMScanner secondaryScanner = null;
        private string secondaryScannerConfigFilePath = string.Empty;
        #endregion

        #region constructor

        public MigrateTabView()
        {
            InitializeComponent();            
            // Runs after InitializeComponent because the handlers attach to barControlButtons,
            // which the XAML creates.
            GenerateEventHandlers();
        }

        #endregion

        #region private methods

        private void GenerateEventHandlers()
        {
            // The bar's Save button closes the tab through SaveButton_Click; it does not save,
            // while the routed Save action does.
            barControlButtons.NextButton += NextButton_Click;
            barControlButtons.BackButton += BackButton_Click;
            barControlButtons.SaveButton += SaveButton_Click;
                     
            // Registered on this control, so NGActionRoutedEvent raised by any child screen
            // reaches OnMenuItemSelected.
            this.AddHandler(NGGlobalActionsRoutedEvents.NGActionRoutedEvent, new RoutedEventHandler(OnMenuItemSelected));           
        }

        public ScannerFamily CurrentFamily
        {
            // Set by the family screen's selection callback and handed to the model screen before
            // its list refreshes.
            get { return _CurrentFamily; }
            set { _CurrentFamily = value; }
        }

        /// <summary>
        /// This is used to change the screens in view of Configuration.
        /// </summary>
        /// <param name="value"></param>
        public SubScreenType   CurrentView
        {
            get { return _CurrentView;  }
            // _CurrentView is stored before the screen is built, because
            // ShowMultipleScannersFound, ShowConfirmScannerScreen and
            // ShowConfirmDestinationScannerScreen read CurrentView to decide their layout. Setting
            // the same value again still rebuilds the screen.
            set { _CurrentView = value; ShowMigrationScreen(value); }
        }

        ScannerFamily _CurrentFamily = null;
        /// <summary>
        /// Starts at NoScannersFound, but no screen is shown until something assigns CurrentView.
        /// </summary>
        SubScreenType _CurrentView = SubScreenType.NoScannersFound;

        /// <summary>
        /// Load New Controller view into the grid
        /// </summary>
        /// <param name="Item"> UI Element to be added</param>
        /// <returns> true if success , false if failed </returns>
        private bool LoadNewController(UIElement Item)
        {
            try
            {
                // Every existing child is collapsed first, so the new screen is the only one
                // visible. If Add throws, the result is false and the caller leaves LoadedScreens
                // unchanged.
                CollapseAllExistingScreens();
                ucMigrateTabView.grdMigrateTab.Children.Add(Item);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void CollapseAllExistingScreens()
        {
            // Earlier screens are collapsed, not removed, so hidden screens stay in the grid until
            // their own Show method takes them out.
            foreach (UIElement ct in ucMigrateTabView.grdMigrateTab.Children)
            {
                ct.Visibility = Visibility.Collapsed;
            }
        }

        private void ShuffleScreens(SubScreenType ScreenToShow)
        { 
            // Each child is collapsed, then shown again only if its type matches the requested
            // view. ConfirmSourceScanner and ConfirmDestinationScanner both match
            // MigrateTabSelectSource. Any other value leaves every child collapsed.
            foreach (UIElement ct in ucMigrateTabView.grdMigrateTab.Children)
            {
                ct.Visibility = Visibility.Collapsed;

                switch (ScreenToShow)
                {
                    case SubScreenType.NoScannersFound:
                        if (ct is MigrateTabConnectSourceMsg)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                    case SubScreenType.MultipleScannersFound:
                        if (ct is MigrateTabConnectSingleSourceMsg)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                    case SubScreenType.ConfirmSourceScanner:
                        if (ct is MigrateTabSelectSource)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                    case SubScreenType.SelectScannerFamily:
                        if (ct is MigrateSelectFamily)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                    case SubScreenType.SelectScannerModel:
                        if (ct is MigrateSelectPlugin)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                    case SubScreenType.ConfirmConfigLoading:
                        if (ct is MigrateLoadConfigFirstScreen)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                    case SubScreenType.ConnectDestinationScanner:
                        if (ct is MigrateConnectDestinationScanner)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                    case SubScreenType.ConfirmDestinationScanner:
                        if (ct is MigrateTabSelectSource)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                    case SubScreenType.ConfigLoadingProgress:
                        if (ct is MigrateLoadingProgressBar)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                    case SubScreenType.ConfigSavingScreen:
                        if (ct is MigrateOpenReports)
                        {
                            ct.Visibility = Visibility.Visible;
                        }
                        break;
                }
            }
        }
         
        private void ShowMigrationScreen(SubScreenType screenType)
        {
            // Maps the view to its builder. MultipleDestinationsScannersFound reuses the source
            // builder, which reads CurrentView to switch its text and markers.
            switch (screenType)
            {
                case SubScreenType.NoScannersFound:
                    ShowNoScannersFound();
                    break;
                case SubScreenType.MultipleScannersFound: //Both source and destination screens
                    ShowMultipleScannersFound();
                    break;
                case SubScreenType.ConfirmSourceScanner:
                    ShowConfirmScannerScreen();
                    break;
                case SubScreenType.SelectScannerFamily:
                    ShowScannerFamilyScreen();
                    break;
                case SubScreenType.SelectScannerModel:
                    ShowScannerModelScreen();
                    break;
                case SubScreenType.ConfirmConfigLoading:
                    ShowConfigLoadingFirstScreen();
                    break;
                case SubScreenType.ConnectDestinationScanner:
                    ShowConnectDestinationScanner();
                    _IsSaved = false;
                    break;
                case SubScreenType.ConfirmDestinationScanner:
                    ShowConfirmDestinationScannerScreen();
                    _IsSaved = false;
                    break;
                case SubScreenType.MultipleDestinationsScannersFound:
                    ShowMultipleScannersFound();
                    break;
                case SubScreenType.ConfigLoadingProgress:
                    ShowConfigLoadingScreen();
                    break;
                case SubScreenType.ConfigSavingScreen:
                    ShowConfigSavingScreen();
                    _IsSaved = false;
                    break;
            }
        }      

        /// <summary>
        /// Screen types currently in the grid. Each Show method removes its type together with the
        /// element and adds it back after LoadNewController succeeds, so the Contains checks after
        /// a removal usually pick the fresh-screen branch.
        /// </summary>
        List<SubScreenType> LoadedScreens = new List<SubScreenType>();

        public void ShowNoScannersFound()
        {         
            // The loop stops right after Remove, so it does not go on over a collection it has
            // just changed.
            foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
            {
                if (element is MigrateTabConnectSourceMsg)
                {
                    ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                    LoadedScreens.Remove(SubScreenType.NoScannersFound);
                    break;
                }
            }          
            if (!LoadedScreens.Contains(SubScreenType.NoScannersFound))
            {
                this.MigrateTabConnectSourceMsg = new MigrateTabConnectSourceMsg();
                if (LoadNewController(this.MigrateTabConnectSourceMsg))
                {
                    LoadedScreens.Add(SubScreenType.NoScannersFound);
                }
            }
            else
            {
                ShuffleScreens(SubScreenType.NoScannersFound);
            }
            // Both buttons are disabled; only a Refresh action leaves this state.
            ControlBackNextButtons(false, false);
            ellipse1.Visibility = Visibility.Visible;
        }

        public void ShowMultipleScannersFound()
        {
            // The same screen serves the source and destination searches. Only CurrentView decides
            // which message and which of the four ellipse markers appear.
            foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
            {
                if (element is MigrateTabConnectSingleSourceMsg)
                {
                    ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                    LoadedScreens.Remove(SubScreenType.MultipleScannersFound);
                    break;
                }
            }
            if (!LoadedScreens.Contains(SubScreenType.MultipleScannersFound))
            {
                this.MigrateTabConnectSingleSourceMsg = new MigrateTabConnectSingleSourceMsg();
                if (LoadNewController(this.MigrateTabConnectSingleSourceMsg))
                {
                    LoadedScreens.Add(SubScreenType.MultipleScannersFound);
                }
            }
            else
            {
                ShuffleScreens(SubScreenType.NoScannersFound);
            }
            ControlBackNextButtons(false, false);
            if (CurrentView == SubScreenType.MultipleScannersFound)
            {
                ellipse1.Visibility = Visibility.Visible;
                ellipse3.Visibility = Visibility.Collapsed;
                this.MigrateTabConnectSingleSourceMsg.txtSourceScannerMsg.Visibility = Visibility.Visible;
                this.MigrateTabConnectSingleSourceMsg.txtDestinationScannerMsg.Visibility = Visibility.Collapsed;
            }
            else if (CurrentView == SubScreenType.MultipleDestinationsScannersFound)
            {
                ellipse1.Visibility = Visibility.Collapsed;
                ellipse3.Visibility = Visibility.Visible;
                this.MigrateTabConnectSingleSourceMsg.txtDestinationScannerMsg.Visibility = Visibility.Visible;
                this.MigrateTabConnectSingleSourceMsg.txtSourceScannerMsg.Visibility = Visibility.Collapsed;
                // In the destination search Back stays enabled, so BackButton_Click can return to
                // ConfirmConfigLoading.
                ControlBackNextButtons(true, false);
            }
            ellipse2.Visibility = Visibility.Collapsed;
            ellipse4.Visibility = Visibility.Collapsed;
        }

        public void ShowConfirmScannerScreen()
        {
            // Does nothing unless CurrentView is ConfirmSourceScanner.
            if (CurrentView == SubScreenType.ConfirmSourceScanner)
            {
                foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
                {
                    if (element is MigrateTabSelectSource)
                    {
                        ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                        LoadedScreens.Remove(SubScreenType.ConfirmSourceScanner);
                        break;
                    }
                }
                // With exactly one scanner listed, the supported plugin is looked up again. With
                // any other count, migratePlugin keeps its previous value.
                if(this.RSMScannerList.Count == 1)
                { 
                    if(!ScannerFamilyBackBtnClicked)
                    {
                        sourceRSMObj = this.RSMScannerList[0];                
                    }  
                    migratePlugin = ApplicationManager.GetManager().GetSupportedPlugin(sourceRSMObj);
                }    
                // The confirm screen always gets a one-item list holding migratePlugin.
                MigrateSelectSourceScanner = new MigrateTabSelectSource(new List<ScannerPlugIn>() { migratePlugin });
                if (!LoadedScreens.Contains(SubScreenType.ConfirmSourceScanner))
                {
                    if (LoadNewController(MigrateSelectSourceScanner))
                    {
                        LoadedScreens.Add(SubScreenType.ConfirmSourceScanner);
                    }
                }
                else
                {
                    ShuffleScreens(SubScreenType.ConfirmSourceScanner);
                }
                MigrateSelectSourceScanner.RefreshPlugInList();
                barControlButtons.Visibility = Visibility.Visible;
                ellipse1.Visibility = Visibility.Visible;
                ellipse2.Visibility = Visibility.Collapsed;
                ellipse3.Visibility = Visibility.Collapsed;
                ellipse4.Visibility = Visibility.Collapsed;
                MigrateSelectSourceScanner.txtSourceTitle.Visibility = Visibility.Visible;
                MigrateSelectSourceScanner.txtDestinationTitle.Visibility = Visibility.Collapsed;
               
                // Back is disabled because this is the first confirmable step; Next goes on to the
                // family screen.
                ControlBackNextButtons(false, true);
            }
           
        }

        private void SetSourceScannerObject()
        {
            // The wait cursor is shown only for the length of the GetScanner call.
            Mouse.OverrideCursor = Cursors.Wait;
            this.selectedSourceScannerObj = ApplicationManager.GetManager().GetScanner(sourceRSMObj);          
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        
        public void ShowScannerFamilyScreen()
        {
            foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
            {
                if (element is MigrateSelectFamily)
                {
                    ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                    LoadedScreens.Remove(SubScreenType.SelectScannerFamily);
                    break;
                }
            }
            if (!LoadedScreens.Contains(SubScreenType.SelectScannerFamily))
            {
                this.MigrateSelectFamily = new MigrateSelectFamily();
                if (LoadNewController(this.MigrateSelectFamily))
                {
                    LoadedScreens.Add(SubScreenType.SelectScannerFamily);
                }
            }
            else
            {
                ShuffleScreens(SubScreenType.SelectScannerFamily);
            }
            // Handlers are attached after the screen is created. Each visit builds a new
            // MigrateSelectFamily, so each instance gets one subscription.
            setUIElements();            
            this.MigrateSelectFamily.ScannerFamilySelected += Temp_ScannerFamilySelected;
            this.MigrateSelectFamily.BackButtonClickedFamily += Temp_BackBtnClicked;
        }

        private void Temp_BackBtnClicked()
        {
            // The flag tells ShowConfirmScannerScreen to keep the existing sourceRSMObj.
            this.ScannerFamilyBackBtnClicked = true;
            CurrentView = SubScreenType.ConfirmSourceScanner;
        }

        private void setUIElements()
        {
            // The bar is hidden on the family and model steps. Those screens move on through their
            // own selection and back callbacks, and NextButton_Click ignores these views.
            ellipse1.Visibility = Visibility.Collapsed;
            ellipse2.Visibility = Visibility.Visible;
            ellipse3.Visibility = Visibility.Collapsed;
            ellipse4.Visibility = Visibility.Collapsed;
            barControlButtons.Visibility = Visibility.Collapsed;
        }

        private void Temp_ScannerFamilySelected(ScannerFamily selectedItem)
        {
            // The family is stored before the view changes, so ShowScannerModelScreen can pass it
            // to the new model screen.
            this.CurrentFamily = selectedItem;
            CurrentView = SubScreenType.SelectScannerModel;
        }

        private void ShowScannerModelScreen()
        {
            foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
            {
                if (element is MigrateSelectPlugin)
                {
                    ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                    LoadedScreens.Remove(SubScreenType.SelectScannerModel);
                    break;
                }
            }            
            // A new instance replaces the field before LoadPlugInList adds it to the grid. The
            // family is set before RefreshPlugInList so the refresh sees the chosen family.
            this.MigrateSelectPlugin = new MigrateSelectPlugin(false);
            setUIElements();
            LoadPlugInList();
            this.MigrateSelectPlugin.CurrentFamily = CurrentFamily;
            this.MigrateSelectPlugin.RefreshPlugInList();
            this.MigrateSelectPlugin.PluginlSelected += SetDestinationScannerPluginVersion;
            this.MigrateSelectPlugin.BackButtonClicked += ShowPreviousScreen;
        }

        private void ShowPreviousScreen()
        {
            // Back from the model screen returns to the family screen, which is rebuilt.
            CurrentView = SubScreenType.SelectScannerFamily;
        }
        
        private void LoadPlugInList()
        {
            // After ShowScannerModelScreen removes the old screen, the type is no longer recorded,
            // so the new instance is added here.
            if (!LoadedScreens.Contains(SubScreenType.SelectScannerModel))
            {
                if (LoadNewController(this.MigrateSelectPlugin))
                {
                    LoadedScreens.Add(SubScreenType.SelectScannerModel);
                }
            }
            else
            {
               
                ShuffleScreens(SubScreenType.SelectScannerModel);
            }
        }

        private void SetDestinationScannerPluginVersion(ScannerPlugInVersion SelectedItem)
        {
            // The order matters: the selection is stored, CompareSettings builds
            // updatedScannerObj, GetScanner fills it for the chosen version, and then
            // raw-parameter edits copy source data. setScannerObjects resolves newPlugin before
            // the view moves on. Any exception is swallowed, and the wizard stays on the model
            // screen.
            try
            {
                this.selectedDestinationPluginObj = SelectedItem;
                CompareSettings();

                // Retrieve the ScannerObject 
                ApplicationManager.GetManager().GetScanner(this.selectedDestinationPluginObj, updatedScannerObj);
                
                // This if condition is for BSL. If domestic scanner has BSL Setting, the ADF setting value is 0x07. But in International scanner initially the value is 0x05. It shouldn't be updated.
                if (this.updatedScannerObj.RawParameterDictionary.ContainsKey("392") && this.updatedScannerObj.ADFParameterCat != null)
                {
                    // The data-formatting mode is forced to barcode substitution whenever raw key
                    // "392" is present and the destination has an ADF category.
                    this.updatedScannerObj.ADFParameterCat.ADFSetting = GlobalEnumerations.DataFormattingSettings.BarcodeSubstitution; 

                    // Handle unknown rule names for the ADF rules                  
                    if (this.updatedScannerObj.ADFParameterCat.RuleList != null &&
                        this.updatedScannerObj.ADFParameterCat.RuleList.Count > 0)
                    {
                        // Every rule is renamed with the unknown-rule text and a counter starting
                        // at 1. For example, three rules end in " 1", " 2" and " 3".
                        int position = 0;
                        foreach (AdfRuleViewModel viewModel in this.updatedScannerObj.ADFParameterCat.RuleList)
                        {
                            position++;
                            viewModel.Rule.Name = NGConfigTabContent.Properties.NGConfigTabContentRes.UnknownRule + " " + position;
                        }
                    }
                }
                               
                // The undecodable-rule flags are copied only when the destination has raw key
                // "834", both source categories exist, and the destination category exists and is
                // supported. The two UDI flags share the same guard.
                if (this.updatedScannerObj.RawParameterDictionary.ContainsKey("834") && 
                        selectedSourceScannerObj != null && selectedSourceScannerObj.MDFParameterCat != null
                        && selectedSourceScannerObj.UdiParameterCat != null)
                    {
                        if (this.updatedScannerObj.MDFParameterCat != null && this.updatedScannerObj.IsMDFSupported)
                            this.updatedScannerObj.MDFParameterCat.UndecodableRulesPresent = selectedSourceScannerObj.MDFParameterCat.UndecodableRulesPresent;

                        if (this.updatedScannerObj.UdiParameterCat != null && this.updatedScannerObj.IsUDISupported)
                            this.updatedScannerObj.UdiParameterCat.UndecodableRulesPresent = selectedSourceScannerObj.UdiParameterCat.UndecodableRulesPresent;

                        if (this.updatedScannerObj.UdiParameterCat != null && this.updatedScannerObj.IsUDISupported)
                            this.updatedScannerObj.UdiParameterCat.UndecodableDigitalLinkRulesPresent = selectedSourceScannerObj.UdiParameterCat.UndecodableDigitalLinkRulesPresent;
                    }

                // When raw key "646" is present and the source has the category, the source rules
                // and setting are carried over, but only if the destination category is enabled.
                if (this.updatedScannerObj.RawParameterDictionary.ContainsKey("646") && selectedSourceScannerObj != null && selectedSourceScannerObj.DLParsingParameterCat != null)
                {
                    if (this.updatedScannerObj.DLParsingParameterCat.IsEnabled)
                        this.updatedScannerObj.DLParsingParameterCat.Rules = selectedSourceScannerObj.DLParsingParameterCat.Rules;

                    if (this.updatedScannerObj.DLParsingParameterCat.IsEnabled)
                        this.updatedScannerObj.DLParsingParameterCat.DLSetting = selectedSourceScannerObj.DLParsingParameterCat.DLSetting;
                }

                // The selected symbology types are copied only when raw key "2115" is present and
                // both sides have the category, with the destination supporting it.
                if (this.updatedScannerObj.RawParameterDictionary.ContainsKey("2115") && selectedSourceScannerObj != null && selectedSourceScannerObj.PliParameterCat != null && this.updatedScannerObj.IsPLISupported && this.updatedScannerObj.PliParameterCat != null)
                {
                    this.updatedScannerObj.PliParameterCat.SelectedSymbologyTypes = selectedSourceScannerObj.PliParameterCat.SelectedSymbologyTypes;
                }

                setScannerObjects();
                CurrentView = SubScreenType.ConfirmConfigLoading;
            }
            catch (Exception)
            {
            }
        }

        private void setScannerObjects()
        {
            try
            {
                // The first model whose name starts with the Family string is used. For example,
                // family "AB" with models ["CD1", "AB2"] looks up "AB2". If none match, newPlugin
                // is not touched. An empty Models list throws at index 0, and the catch swallows
                // it.
                string modelToSearch =  selectedDestinationPluginObj.Models[0];

                foreach (string model in selectedDestinationPluginObj.Models)
                {
                    if (model.StartsWith(selectedDestinationPluginObj.Family))
                    {
                        modelToSearch = model;
                        this.newPlugin = ApplicationManager.GetManager().GetPlugin(modelToSearch, selectedDestinationPluginObj.Firmware, selectedDestinationPluginObj.Key);
                        return;
                    }
                }
               
            }
            catch (Exception)
            {
            }
        }

        private void ShowConfigLoadingFirstScreen()
        {
            foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
            {
                if (element is MigrateLoadConfigFirstScreen)
                {
                    ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                    LoadedScreens.Remove(SubScreenType.ConfirmConfigLoading);
                    break;
                }
            }
            // The screen is removed just above, so this branch normally runs and builds a fresh
            // screen from the source and destination plugins.
            if (!LoadedScreens.Contains(SubScreenType.ConfirmConfigLoading))
            {
                this.MigrateLoadConfigFirstScreen = new MigrateLoadConfigFirstScreen(this.migratePlugin,this.newPlugin);
                ellipse1.Visibility = Visibility.Collapsed;
                ellipse2.Visibility = Visibility.Collapsed;
                ellipse3.Visibility = Visibility.Visible;
                ellipse4.Visibility = Visibility.Collapsed;
                barControlButtons.Visibility = Visibility.Visible;
                barControlButtons.btnBackWizard.Visibility = Visibility.Visible;
                barControlButtons.btnDoneWizard.Visibility = Visibility.Collapsed;
                barControlButtons.btnNextWizard.Visibility = Visibility.Visible;
                this.MigrateLoadConfigFirstScreen.ConfigLoadingChecked += Temp_ConfigLoadingChecked;
                // Next stays disabled until the screen reports its checkbox through
                // Temp_ConfigLoadingChecked.
                this.ControlBackNextButtons(true, false);
                // The scanner details are refreshed before the screen is added to the grid.
                this.MigrateLoadConfigFirstScreen.RefreshScannerDetails();
                if (LoadNewController(this.MigrateLoadConfigFirstScreen))
                {
                    LoadedScreens.Add(SubScreenType.ConfirmConfigLoading);
                }
            }
            else
            {
                ShuffleScreens(SubScreenType.ConfirmConfigLoading);
            }
        }
        
        void Temp_ConfigLoadingChecked(bool value)
        {
            // Next is enabled whether the box is checked or cleared. The stored value decides the
            // path that ShowNextScreen takes.
            this.IsConfigLoadingConfirmed = value;
            ControlBackNextButtons(true, true);            
        }

        private void ShowConnectDestinationScanner()
        {
            foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
            {
                if (element is MigrateConnectDestinationScanner)
                {
                    ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                    LoadedScreens.Remove(SubScreenType.ConnectDestinationScanner);
                    break;
                }
            }           
            // With loading confirmed, the connect-destination prompt is shown. Otherwise a new
            // reports screen is placed instead, recorded as ConfigSavingScreen, without the
            // open-config handler that ShowConfigSavingScreen attaches.
            if (IsConfigLoadingConfirmed)
            {
                this.MigrateConnectDestinationScanner = new MigrateConnectDestinationScanner();
                ControlBackNextButtons(true, false);
                ellipse1.Visibility = Visibility.Collapsed;
                ellipse2.Visibility = Visibility.Collapsed;
                ellipse3.Visibility = Visibility.Visible;
                ellipse4.Visibility = Visibility.Collapsed;
                if (LoadNewController(this.MigrateConnectDestinationScanner))
                {
                    LoadedScreens.Add(SubScreenType.ConnectDestinationScanner);
                }
            }
            else
            {
                
                this.MigrateOpenReports = new MigrateOpenReports();
                ellipse3.Visibility = Visibility.Collapsed;
                ellipse4.Visibility = Visibility.Visible;
                if (LoadNewController(this.MigrateOpenReports))
                {
                    LoadedScreens.Add(SubScreenType.ConfigSavingScreen);
                }                
            }           
        }

        private void ShowConfirmDestinationScannerScreen()
        {
            // Does nothing unless CurrentView is ConfirmDestinationScanner. The source-selection
            // control is reused with the destination title.
            if (CurrentView == SubScreenType.ConfirmDestinationScanner)
            {
                foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
                {
                    if (element is MigrateTabSelectSource)
                    {
                        ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                        LoadedScreens.Remove(SubScreenType.ConfirmDestinationScanner);
                        break;
                    }
                }
                MigrateSelectSourceScanner = new MigrateTabSelectSource(ScannerPlugInList);
                if (!LoadedScreens.Contains(SubScreenType.ConfirmDestinationScanner))
                {
                    if (LoadNewController(MigrateSelectSourceScanner))
                    {
                        LoadedScreens.Add(SubScreenType.ConfirmDestinationScanner);
                    }
                }
                else
                {
                    ShuffleScreens(SubScreenType.ConfirmDestinationScanner);
                }            

                MigrateSelectSourceScanner.RefreshPlugInList();
                barControlButtons.Visibility = Visibility.Visible;
                // Both buttons are enabled: Back returns to ConfirmConfigLoading and Next starts
                // loading.
                ControlBackNextButtons(true, true);
                ellipse1.Visibility = Visibility.Collapsed;
                ellipse3.Visibility = Visibility.Visible;
                MigrateSelectSourceScanner.txtSourceTitle.Visibility = Visibility.Collapsed;
                MigrateSelectSourceScanner.txtDestinationTitle.Visibility = Visibility.Visible;
            }
        }

        private void ShowConfigLoadingScreen()
        {
            foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
            {
                if (element is MigrateLoadingProgressBar)
                {
                    ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                    LoadedScreens.Remove(SubScreenType.ConfigLoadingProgress);
                    break;
                }
            }          
            // Requires destinationRSMObj from CheckScannerCount. The fresh UserState Guid is the
            // token that LoadConfiguration passes with the primary configure request.
            tempScanner = new ScannerEx(destinationRSMObj.Id, destinationRSMObj.Model, "", "", destinationRSMObj.SerialNumber, "", destinationRSMObj.Firmware, false);
            tempScanner.UserState   = System.Guid.NewGuid();
            tempScanner.Scanner = this.destinationRSMObj;


            MigrateLoadingProgress = new MigrateLoadingProgressBar(tempScanner);
            // Takes the first destination plugin, so ScannerPlugInList must hold at least one
            // item.
            MigrateLoadingProgress.scanner = ScannerPlugInList[0];
            // The completion handler is attached to this new progress screen and removed in
            // temp_configLoadingCompleted once the final load finishes.
            MigrateLoadingProgress.configLoadingCompleted +=temp_configLoadingCompleted;
                     
            if (!LoadedScreens.Contains(SubScreenType.ConfigLoadingProgress))
            {
                if (LoadNewController(MigrateLoadingProgress))
                {
                    LoadedScreens.Add(SubScreenType.ConfigLoadingProgress);
                }
            }
            else
            { 
                ShuffleScreens(SubScreenType.ConfigLoadingProgress);
            }
            MigrateLoadingProgress.RefreshPlugInList();
            // Both buttons stay disabled until loading completes or LoadConfiguration stops with
            // an error.
            ControlBackNextButtons(false, false);
            ellipse1.Visibility = Visibility.Collapsed;
            ellipse2.Visibility = Visibility.Collapsed;
            ellipse3.Visibility = Visibility.Visible;
            ellipse4.Visibility = Visibility.Collapsed;
          
            try
            {
                // Exceptions from writing or loading the configuration are swallowed; the progress
                // screen is left showing.
                LoadConfiguration();
            }
            catch (Exception)
            {
            }
        }

        void temp_configLoadingCompleted(bool value)
        {
            try
            {
                // Loading runs in two phases. If LoadConfiguration recorded a secondary scanner,
                // the first completion starts configuring it with the same file and clears the
                // pending fields. The next completion then reaches the else branch, and the value
                // of this first completion is not looked at.
                if (this.secondaryScanner != null && !string.IsNullOrEmpty(this.secondaryScannerConfigFilePath))
                {
                    this.MigrateLoadingProgress.IsSecondaryScannerConfigInProgress = true;
                    this.tempCradle = new ScannerEx(secondaryScanner.Id, secondaryScanner.Model, "", "", secondaryScanner.SerialNumber, "", secondaryScanner.Firmware, false);
                    this.tempCradle.UserState = System.Guid.NewGuid();
                    ApplicationManager.GetManager().RSMControl.ConfigureScannersAsync(this.tempCradle.UserState, secondaryScanner, secondaryScannerConfigFilePath);
                    this.secondaryScanner = null;
                    this.secondaryScannerConfigFilePath = string.Empty;
                }
                else
                {
                    // After the last load, both buttons are enabled. Success opens the save
                    // dialog; failure shows the interrupted-loading message.
                    ControlBackNextButtons(true, true);

                    if(value)
                        SaveConfiguration();
                    else
                        ShowConfigLoadingInterruptedError();

                    if(this.MigrateLoadingProgress != null)
                        this.MigrateLoadingProgress.configLoadingCompleted -= temp_configLoadingCompleted;
                }
            }
            catch (Exception)
            {
            }
        }

        private void ShowConfigLoadingInterruptedError()
        {
            // A modal message owned by the main window, shown when loading ends unsuccessfully.
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfigLoadingCancelled, null);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        private void ShowConfigSavingScreen()
        {
            foreach (UIElement element in ucMigrateTabView.grdMigrateTab.Children)
            {
                if (element is MigrateOpenReports)
                {                   
                    ucMigrateTabView.grdMigrateTab.Children.Remove(element);
                    LoadedScreens.Remove(SubScreenType.ConfigSavingScreen);
                    break;
                }
            }
            // A new reports screen replaces any earlier one. ScannerObj is set before
            // RefreshScannerDetails so the details come from the converted configuration.
            this.MigrateOpenReports = new MigrateOpenReports();
            this.MigrateOpenReports.OpenConfigFile += temp_OpenConfigFile;
            this.MigrateOpenReports.ScannerObj = updatedScannerObj;
            this.MigrateOpenReports.RefreshScannerDetails(newPlugin);
            // On this final step Done replaces Next; Back returns to ConfirmConfigLoading.
            barControlButtons.btnBackWizard.Visibility = Visibility.Visible;
            barControlButtons.btnDoneWizard.Visibility = Visibility.Visible;
            barControlButtons.btnNextWizard.Visibility = Visibility.Collapsed;
            ControlBackNextButtons(true, false);
            ellipse3.Visibility = Visibility.Collapsed;
            ellipse4.Visibility = Visibility.Visible;
            if (LoadNewController(this.MigrateOpenReports))
            {
                LoadedScreens.Add(SubScreenType.ConfigSavingScreen);
            }
        }

        private void temp_OpenConfigFile()
        {
            // The configuration is named after the tab. For example, tab "Mig1" gives
            // "Mig1.scncfg" with version "001". SaveScannerConfiguration's returned file name is
            // passed to CreateNewConfig.
            this.updatedScannerObj.ConfigFileName = this.migrationTabName + ".scncfg";
            this.updatedScannerObj.ConfigName = this.migrationTabName;
            this.updatedScannerObj.ConfigFileVersion = "001";
            CreateNewConfig(ApplicationManager.GetManager().SaveScannerConfiguration(this.updatedScannerObj));
        }

        private void NextButton_Click()
        {
            // Views without a case here, and the three empty cases, ignore Next. The family and
            // model screens move on through their own events, and the connect-destination prompt
            // moves on through Refresh.
            switch (CurrentView)
            {                                
                case SubScreenType.ConfirmSourceScanner:
                    // The flag is cleared so the next visit to the confirm screen reads the source
                    // from the list again. The full source scanner is fetched before the family
                    // screen needs it.
                    this.ScannerFamilyBackBtnClicked = false;
                    SetSourceScannerObject();
                    CurrentView = SubScreenType.SelectScannerFamily;
                    break;
                case SubScreenType.ConfirmConfigLoading:                    
                    ShowNextScreen();
                    break;
                case SubScreenType.ConfirmDestinationScanner:
                    CurrentView = SubScreenType.ConfigLoadingProgress;
                    break;
                case SubScreenType.ConfigLoadingProgress:
                    CurrentView = SubScreenType.ConfigSavingScreen;
                    break;
                case SubScreenType.SelectScannerFamily:
                    break;
                case SubScreenType.SelectScannerModel:
                    break;
                case SubScreenType.ConnectDestinationScanner:
                    break;
            }
        }

        private void ShowNextScreen()
        {
            // CheckScannerCount may already set CurrentView itself, for 0 or 1 candidates. The
            // assignments below then build that same screen a second time.
            if (IsConfigLoadingConfirmed)
            {
                int totalNumberOfScanners = CheckScannerCount();
                if (totalNumberOfScanners == 1)
                {
                    CurrentView = SubScreenType.ConfirmDestinationScanner;
                }
                else if (totalNumberOfScanners == 0)
                {
                    CurrentView = SubScreenType.ConnectDestinationScanner;
                }
                else if (totalNumberOfScanners > 1)
                {
                    CurrentView = SubScreenType.MultipleDestinationsScannersFound;
                }
            }
            else if(!IsConfigLoadingConfirmed)
            {
                // Without confirmation, the wizard skips the destination device and goes to the
                // saving screen.
                CurrentView = SubScreenType.ConfigSavingScreen;
            }
        }

        /// <summary>
        /// Checks the count of scanner 
        /// </summary>
        /// <returns></returns>
        private int CheckScannerCount()
        {
            // The local scanners are read. If the read succeeds and finds none, the list is
            // cleared and the connect prompt is shown. Otherwise entries in the Bluetooth device
            // state are kept aside, and each other entry whose serial differs from the source is a
            // candidate. That needs sourceRSMObj to be set.
            RSMStatus pResult;
            List<RSMScanner> RSMScanners;
            List<RSMScanner> tempRSMList = new List< RSMScanner>();
            
            ApplicationManager applicationManager = ApplicationManager.GetManager();
            pResult = applicationManager.RSMControl.GetLocalScanners(out RSMScanners);
            
            if (pResult == RSMStatus.RSM_SUCCESS && RSMScanners.Count == 0)
            {
                this.RSMScannerList.Clear();
                CurrentView = SubScreenType.ConnectDestinationScanner;
            }
            else
            {
                this.RSMScannerList.Clear();
                foreach (RSMScanner scnObj in RSMScanners)
                {
                    if (scnObj.BluetoothState == RSMBluetoothState.RSMBluetoothState_Device)
                    {
                        tempRSMList.Add(scnObj);
                    }
                    else if(!(this.sourceRSMObj.SerialNumber.Equals(scnObj.SerialNumber)))
                    {
                        this.RSMScannerList.Add(scnObj);      
                    }    
                }         
            }
            if (RSMScannerList.Count == 1)
            {
                // For a single candidate that is Bluetooth-connected, the device entry whose Id
                // equals the candidate's ParentScannerID becomes its SecondaryScanner. For
                // example, a candidate with ParentScannerID 5 and a device entry with Id 5 get
                // linked.
                if (RSMScannerList[0].BluetoothState == RSMBluetoothState.RSMBluetoothState_Connected && tempRSMList.Count > 0)
                {
                    List<RSMScanner> secondaryScanList = tempRSMList.FindAll(s => s.Id == RSMScannerList[0].ParentScannerID);
                    if(secondaryScanList != null && secondaryScanList.Count > 0)
                    { 
                        RSMScannerList[0].SecondaryScanner = secondaryScanList[0];
                    }
                }
                // Exactly one candidate becomes the destination, with its supported plugin as the
                // only item in ScannerPlugInList.
                this.destinationRSMObj = this.RSMScannerList[0];
                ScannerPlugIn temp = applicationManager.GetSupportedPlugin(destinationRSMObj);
                this.ScannerPlugInList.Clear();
                this.ScannerPlugInList.Add(temp); 
                this.CurrentView = SubScreenType.ConfirmDestinationScanner;
            }
            return RSMScannerList.Count;
        }

        private void BackButton_Click()
        {
            // Views without a case ignore Back. From the loading screen, Back returns to the
            // destination confirmation.
            switch (CurrentView)
            {
                case SubScreenType.ConfirmConfigLoading:
                    CurrentView = SubScreenType.SelectScannerModel;
                    break;
                case SubScreenType.ConnectDestinationScanner:
                    CurrentView = SubScreenType.ConfirmConfigLoading;
                    break;
                case SubScreenType.ConfigSavingScreen:
                    CurrentView = SubScreenType.ConfirmConfigLoading;
                    break;
                case SubScreenType.ConfirmDestinationScanner:
                    CurrentView = SubScreenType.ConfirmConfigLoading;
                    break;
                case SubScreenType.MultipleDestinationsScannersFound:
                    CurrentView = SubScreenType.ConfirmConfigLoading;
                    break;
                case SubScreenType.ConfigLoadingProgress:
                    CurrentView = SubScreenType.ConfirmDestinationScanner ;
                    break;
            }
        }

        private void SaveButton_Click()
        {
            // The bar's Save button only asks the owner to close the tab through CloseMigrateTab.
            CloseMigrateTab();
        }

        private void OnMenuItemSelected(object sender, RoutedEventArgs args)
        {
            // Only NGGlobalActionsRoutedEventArgs are handled; any other routed args are ignored.
            NGGlobalActionsRoutedEventArgs eventArgs = args as NGGlobalActionsRoutedEventArgs;
            if (eventArgs != null)
            {
                GlobalEnumerations.GlobalActions Action = eventArgs.ConfigMenuAction;
                try
                {
                    switch (Action)
                    {
                        case GlobalEnumerations.GlobalActions.Back:
                            BackButton_Click();
                            break;
                        case GlobalEnumerations.GlobalActions.Next:
                            NextButton_Click();
                            break;
                        case GlobalEnumerations.GlobalActions.Save:
                            SaveConfiguration();
                            break;
                        case GlobalEnumerations.GlobalActions.Refresh:
                            // Blocks on the modal wait dialog until the worker thread closes it,
                            // then reads the local scanners again.
                            RefreshUSBConnectedList();
                            List<RSMScanner> RSMScannerList1;
                            RSMStatus pResult1 = ApplicationManager.GetManager().RSMControl.GetLocalScanners(out RSMScannerList1);
                            int counter = 0;
                            List<RSMScanner> tempScanList = new List<RSMScanner>();
                            if (RSMScannerList1 != null)
                            {
                                // Entries in the Bluetooth device state are moved out of the list
                                // in place. The counter moves on only when nothing was removed,
                                // because RemoveAt shifts the next entry into the same index. For
                                // example, [A, D1, D2, B] leaves [A, B] with D1 and D2 set aside.
                                while (counter < RSMScannerList1.Count)
                                {
                                    if (RSMScannerList1[counter].BluetoothState == RSMBluetoothState.RSMBluetoothState_Device)
                                    {
                                        tempScanList.Add(RSMScannerList1[counter]);
                                        RSMScannerList1.RemoveAt(counter);
                                    }
                                    else
                                    {
                                        counter++;
                                    }
                                }
                            }
                            if (pResult1 == RSMStatus.RSM_SUCCESS && RSMScannerList1.Count > 0)
                            {
                                // During the source steps, one scanner becomes the source list,
                                // with any matching device entry linked as its secondary; more
                                // than one shows the multiple-scanners screen.
                                if (CurrentView == SubScreenType.NoScannersFound
                                    || CurrentView == SubScreenType.MultipleScannersFound
                                    || CurrentView == SubScreenType.ConfirmSourceScanner)
                                {
                                    if (RSMScannerList1.Count == 1)
                                    {
                                        if (RSMScannerList1[0].BluetoothState == RSMBluetoothState.RSMBluetoothState_Connected && tempScanList.Count > 0)
                                        {
                                            List<RSMScanner> secondaryScanList = tempScanList.FindAll(s => s.Id == RSMScannerList1[0].ParentScannerID);
                                            if (secondaryScanList != null && secondaryScanList.Count > 0)
                                            {
                                                RSMScannerList1[0].SecondaryScanner = secondaryScanList[0];
                                            }
                                        }
                                        this.RSMScannerList = RSMScannerList1;
                                        CurrentView = SubScreenType.ConfirmSourceScanner;

                                    }
                                    else
                                    {
                                        CurrentView = SubScreenType.MultipleScannersFound;
                                    }
                                }
                                else
                                {
                                    // In later steps the destination search runs instead.
                                    // CheckScannerCount has already switched the view for 0 or 1
                                    // candidates, and these assignments repeat that choice.
                                    int totalNumberOfScanners = CheckScannerCount();
                                    if (totalNumberOfScanners == 0)
                                    {
                                        CurrentView = SubScreenType.ConnectDestinationScanner;
                                    }
                                    else if (totalNumberOfScanners == 1)
                                    {
                                        CurrentView = SubScreenType.ConfirmDestinationScanner;
                                    }
                                    else
                                    {
                                        CurrentView = SubScreenType.MultipleDestinationsScannersFound;
                                    }
                                }
                            }
                            else
                            {
                                // With no usable scanner, or a failed read, the wizard falls back
                                // to the start of the current phase.
                                if (CurrentView == SubScreenType.NoScannersFound
                                    || CurrentView == SubScreenType.MultipleScannersFound
                                    || CurrentView == SubScreenType.ConfirmSourceScanner)
                                {
                                    CurrentView = SubScreenType.NoScannersFound;
                                }
                                else
                                {
                                    CurrentView = SubScreenType.ConnectDestinationScanner;
                                }
                            }
                            break;
                    }                        
                }
                catch
                {
                    // Any exception from an action marks the tab as saved and shows a general
                    // application error.
                    _IsSaved = true;
                    ShowApplicationError();
                }
            }            
        }

        private void RefreshUSBConnectedList()
        {
            // The model list is cleared before the USB refresh fills it again.
            this.MigrateSelectPlugin.ClearPlugInList();           
            Mouse.OverrideCursor = Cursors.Wait;
            // Handlers are added on every call and removed in RunWorkerCompleted, so repeated
            // refreshes do not pile up subscriptions.
            WaitDialogWorker.DoWork += new DoWorkEventHandler(WaitDialogWorker_DoWork);
            WaitDialogWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WaitDialogWorker_RunWorkerCompleted);
            IsWaitDialogActive = true;
            waitDialog = new WaitAnimationDialog();
            waitDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            WaitDialogWorker.RunWorkerAsync();                        
            // ShowDialog blocks this handler until RefreshUSBConnectedListThread closes the dialog
            // through the dispatcher.
            waitDialog.ShowDialog();         
        }

        private void RefreshUSBConnectedListThread()
        {
            // This runs off the UI thread. The cursor and dialog belong to the UI thread, so they
            // are changed through Dispatcher.Invoke.
            this.MigrateSelectPlugin.RefreshUSBList();
            this.Dispatcher.Invoke(DispatcherPriority.Normal,
                                   new Action(() =>
                                   {
                                       Mouse.OverrideCursor = Cursors.Arrow;
                                       if (IsWaitDialogActive)
                                       {
                                           waitDialog.Close();
                                           IsWaitDialogActive = false;
                                       }
                                   }));
        }

        void WaitDialogWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A separate thread does the refresh. It copies the current cultures so
            // culture-dependent text and formatting on that thread match the UI.
            Thread t = new Thread(RefreshUSBConnectedListThread);
            t.CurrentCulture   = Thread.CurrentThread.CurrentCulture;
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            t.Start();
        }

        void WaitDialogWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unsubscribes both handlers so the next refresh attaches exactly one of each again.
            WaitDialogWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(WaitDialogWorker_RunWorkerCompleted);
            WaitDialogWorker.DoWork -= new DoWorkEventHandler(WaitDialogWorker_DoWork);
        }

        //This method will control the enabled/disbale state of Back and Next button
        private void ControlBackNextButtons(bool backBtnState, bool nextbtnState)
        {
            barControlButtons.btnBackWizard.IsEnabled = backBtnState;
            barControlButtons.btnNextWizard.IsEnabled = nextbtnState;
        }

        private void CompareSettings()
        {
            // Replaces updatedScannerObj with a new comparison of the source scanner and the
            // chosen destination version.
            this.updatedScannerObj  =  ApplicationManager.GetManager().CompareScannerObjects(this.selectedSourceScannerObj, this.selectedDestinationPluginObj);
        }
       
        /// <summary>
        /// Shows the application error.
        /// </summary>
        public void ShowApplicationError()
        {
            // A modal general-error message owned by the main window.
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ApplicationError, null);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        #endregion
        #region Saving and Loading

        private void LoadConfiguration()
        {
            // The converted configuration is named after the tab and written with the one-argument
            // save. The returned file name and the destination scanner go to the loading overload.
            // For example, tab "Tab2" gives "Tab2.scncfg".
            updatedScannerObj.ConfigFileName = this.migrationTabName + ".scncfg";
            updatedScannerObj.ConfigName = this.migrationTabName;
            updatedScannerObj.ConfigFileVersion = "001";
            this.LoadConfiguration(ApplicationManager.GetManager().SaveScannerConfiguration(updatedScannerObj), this.destinationRSMObj);            
        }

        /// <summary>
        /// Load another scanner's configuration and apply it to this scanner
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="ScannerToLoad"></param>
        public void LoadConfiguration(string FileName, RSMScanner ScannerToLoad)
        {
            // The file is read back into a Scanner. An outdated file only shows a warning and
            // loading goes on. Nothing happens for a null file name, an unreadable file or a null
            // target. tempScanner and MigrateLoadingProgress must come from
            // ShowConfigLoadingScreen.
            if (FileName != null)
            {
                ApplicationManager manager  = ApplicationManager.GetManager();
                Scanner configSoruceScannerObj = null;
                configSoruceScannerObj      = manager.GetScanner(FileName);                
               if(configSoruceScannerObj != null)
               {                    
                   if (configSoruceScannerObj.State == GlobalEnumerations.ScannerObjectStates.OutDated)
                   {
                       ShowOutdatedConfigError();                       
                   }
               
                   if (ScannerToLoad != null)
                   {  
                       if (manager.RSMScannerCompatibility(ScannerToLoad, configSoruceScannerObj) != GlobalEnumerations.ConfigurationCompatibilities.Incompatible)
                       {
                           GlobalEnumerations.FirmwareCompareReturnCodes pResult;
                           if (configSoruceScannerObj.PluginState != GlobalEnumerations.PluginStates.None)
                           {
                               Dictionary<GlobalEnumerations.IncompatibleMDFInfo, String> incompatModelInfo = ApplicationManager.GetManager().GetIncompatibleMDFData(FileName);
                               // When the plugin state is not None and the incompatibility data
                               // holds an incompatible-firmware entry, that value is compared
                               // against the scanner's firmware. Otherwise the file's plugin
                               // firmware is used.
                               pResult = manager.CompareFirmware(ScannerToLoad.Firmware, incompatModelInfo.ContainsKey(GlobalEnumerations.IncompatibleMDFInfo.InCompatibleFirmware) ? incompatModelInfo[GlobalEnumerations.IncompatibleMDFInfo.InCompatibleFirmware] : configSoruceScannerObj.Plugin.Firmware);
                           }
                           else
                           {
                               pResult = manager.CompareFirmware(ScannerToLoad.Firmware, configSoruceScannerObj.Plugin.Firmware);
                           }

                           if (pResult == GlobalEnumerations.FirmwareCompareReturnCodes.RSM_COMPARE_INCOMPATIBLE)
                                 {
                               // With incompatible firmware, loading stops if the file has
                               // multicode programming or, for ADF-capable files, a mismatched ADF
                               // version. In both cases the progress display is hidden and both
                               // buttons are enabled.
                               if (configSoruceScannerObj.IsMDFSupported && IsMulticodeProgrammed(configSoruceScannerObj))
                                     {
                                         ShowMulticodeLoadConfigError();
                                         ControlBackNextButtons(true, true);
                                         MigrateLoadingProgress.pbLoadConfigProgress.Visibility = Visibility.Hidden;
                                         MigrateLoadingProgress.lblPercentProgress.Visibility = Visibility.Hidden;
                                         MigrateLoadingProgress.ReleaseProgressBarListeners();
                                         return;
                                     }

                               if (configSoruceScannerObj.IsADFSupported)
                               {
                                   // An ID of 0 is replaced by the target scanner's Id before the
                                   // ADF version check.
                                   if (configSoruceScannerObj.ID == 0)
                                   {
                                       configSoruceScannerObj.ID = ScannerToLoad.Id;
                                   }
                                   if (ApplicationManager.GetManager().IsAdfVersionMismatched(configSoruceScannerObj))
                                   {
                                       ShowAdfLoadConfigError();
                                       ControlBackNextButtons(true, true);
                                       MigrateLoadingProgress.pbLoadConfigProgress.Visibility = Visibility.Hidden;
                                       MigrateLoadingProgress.lblPercentProgress.Visibility = Visibility.Hidden;
                                       MigrateLoadingProgress.ReleaseProgressBarListeners();
                                       return;
                                   }                                  
                               }                              
                           }

                           // Starts the asynchronous load. Its completion arrives later through
                           // the progress screen's configLoadingCompleted event.
                           ApplicationManager.GetManager().RSMControl.ConfigureScannersAsync(this.tempScanner.UserState, ScannerToLoad, FileName);

                           if (ScannerToLoad.SecondaryScanner != null)
                           {
                               // A clone of the secondary scanner and the same file are kept, so
                               // temp_configLoadingCompleted can start the second load after the
                               // first finishes.
                               this.secondaryScanner = ScannerToLoad.SecondaryScanner.Clone();
                               this.secondaryScannerConfigFilePath = FileName;
                               this.MigrateLoadingProgress.IsSecondaryScannerExists = true;
                           }
                       }
                       else
                       {
                           // For an incompatible device the progress display is hidden and both
                           // buttons are enabled, so the user can go back or retry.
                           ShowDeviceIncompatibleError();
                           MigrateLoadingProgress.pbLoadConfigProgress.Visibility = Visibility.Hidden;
                           MigrateLoadingProgress.lblPercentProgress.Visibility = Visibility.Hidden;
                           ControlBackNextButtons(true, true);
                       }
                   }
               }   
            }
        }

        private void ShowOutdatedConfigError()
        {
            // The cursor is reset first, so it does not stay in the wait shape while the modal
            // message is open.
            Mouse.OverrideCursor = Cursors.Arrow;
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.OutdatedConfigError, null);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        private bool IsMulticodeProgrammed(Scanner scnObj)
        {
            // A missing "834" key gives false. Otherwise a current value that begins with "0x00 "
            // gives false, and any other value gives true.
            if (scnObj != null && scnObj.RawParameterDictionary.ContainsKey("834"))
                {
                    if (scnObj.RawParameterDictionary["834"].CurrentValue.Value.StartsWith("0x00 "))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
        }

        private void ShowMulticodeLoadConfigError()
        {
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.LoadConfigMulticodeError, null);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        private void ShowAdfLoadConfigError()
        {
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.LoadConfigAdfError, null);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        private void ShowDeviceIncompatibleError()
        {
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.LoadConfigDeviceIncompatible, null);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Saves the configuration if any updates are made.
        /// </summary>
        /// <returns>To say that config is saved or not</returns>
        private bool SaveConfiguration()
        {
            // updatedScannerObj and its ConfigFileName must be non-null here.
            String fileName                 = String.Empty;
            bool _fileExtension             = false;
            string strFileName              = string.Empty;            
            GlobalEnumerations.IOReturnCodes returnCode = GlobalEnumerations.IOReturnCodes.Success;

            // A name ending in ".scncfg" is cut by its 7 characters. For example, "Mig.scncfg" (10
            // characters) gives "Mig". Otherwise the extension is appended to ConfigName for the
            // dialog.
            if (updatedScannerObj.ConfigFileName.Length > 0 && updatedScannerObj.ConfigFileName.EndsWith(".scncfg"))
            {
                _fileExtension  = true;
                strFileName     = System.IO.Path.GetFileName(updatedScannerObj.ConfigFileName).Substring(0, System.IO.Path.GetFileName(updatedScannerObj.ConfigFileName).Length - 7);
            }
            else
            {
                updatedScannerObj.ConfigFileName    = updatedScannerObj.ConfigName.Clone() + ".scncfg";
                strFileName                         = updatedScannerObj.ConfigName;
            }
            if (_fileExtension)
            {
                // Existing file names use the save-as dialog and new ones use the plain save
                // dialog. Both get the location, suggested name, extension and filter read from
                // the settings nodes.
                fileName = NGCommonDialogs.SaveConfigurationAs(ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/location"),
strFileName + ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/filter"));
            }
            else
            {
                fileName = NGCommonDialogs.SaveConfiguration(ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/location"), strFileName + ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/filter"));
            }
            if (fileName != null)
            {
               
                // A null result means the dialog was cancelled. Otherwise the configuration is
                // written to the chosen file, and any code other than Success shows an error
                // dialog and returns false.
                returnCode = ApplicationManager.GetManager().SaveScannerConfiguration(updatedScannerObj, fileName);
                if (returnCode == GlobalEnumerations.IOReturnCodes.Success)
                {
                    return true;
                }
                else
                {
                    ShowFileIOError(returnCode, GlobalEnumerations.IOCategory.Configuration);
                    return false;
                }
            }
            else
            {
                if (!_fileExtension)
                {
                    // On cancel the ".scncfg" appended above is removed again, so ConfigFileName
                    // goes back to its earlier value.
                    updatedScannerObj.ConfigFileName = updatedScannerObj.ConfigFileName.Substring(0, updatedScannerObj.ConfigFileName.Length - 7);
                }
            }
            return false;
        }       

        /// <summary>
        /// Show File IO Errors
        /// </summary>
        /// <param name="ErrorCode"></param>
        /// <param name="Category"></param>
        private void ShowFileIOError(GlobalEnumerations.IOReturnCodes ErrorCode, GlobalEnumerations.IOCategory Category)
        {
            MessageDialog dialog = new MessageDialog();
            // Each IO code maps to a message type. Success and any unlisted code show nothing.
            switch (ErrorCode)
            {
                case GlobalEnumerations.IOReturnCodes.Failure:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.GeneralFileIOFailure, Category);
                    break;
                case GlobalEnumerations.IOReturnCodes.DirectoryNotFound:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.LocationNotFound, Category);
                    break;
                case GlobalEnumerations.IOReturnCodes.FileNotFound:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FileNotFound, Category);
                    break;
                case GlobalEnumerations.IOReturnCodes.OperationCancelled:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.OperationCancelled, Category);
                    break;
                case GlobalEnumerations.IOReturnCodes.WriteValidationFailed:
                    dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SaveValidationFailed, Category);
                    break;
                default:
                    {
                        dialog = null;
                        return;
                    }
            }
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
            dialog = null;
        }

        #endregion
    }
}
