/*
 * Runs one configuration tab as a WPF user control. The user goes from a start choice (connected
 * scanner, serial scanner or not connected), through family and plugin selection, to a
 * configuration summary and a modify screen, and each step is swapped in and out of
 * grdConfigUserController. Setting CurrentView is the single switch: its setter calls
 * ShowTabItemContent, which builds or reshows the matching child control and sets the menu state.
 * Menu commands arrive as the NG action routed event and are dispatched in
 * OnConfigMenuItemSelected to save, program, email, report and load routines, which share
 * DOMScannerObj, the _IsSaved flag and the continueLoadToScanner flag. A LoadDOM overload must
 * fill DOMScannerObj first, because the guarded save, program, email and barcode actions stop with
 * an error on a null or not ValidLoaded scanner object. Results leave the tab through the
 * TabCloseRequested routed event and the UpdateConfigurationName, RefreshRecentFiles and
 * CloseCloneMigrateTab events.
 */
namespace NGConfigTabContent
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using DorriLia;
    using NGCompositeControls;
    using ZalvoFen;
    using NGHelp;
    using NGScannerCommunication;
    using MeltaLor;

    /// <summary>
    /// Interaction logic for TabConfig.xaml
    /// </summary>
    public partial class TabConfig : UserControl
    {
        #region Define Routed Events
        /// <summary>
        /// TabCloseRequestedEvent - Tab Close event
        /// </summary>
        public static readonly RoutedEvent TabCloseRequestedEvent = EventManager.RegisterRoutedEvent("TabCloseRequested", RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(TabConfig));

        #endregion;

        #region Enumerating
        /// <summary>
        /// ScreenType - enumerates the possible views ot be displayed
        /// </summary>
        public enum ScreenType
        {
            /// <summary>
            /// This screen show startr screen - ( Start - > Connected Scanner or Programmable Scanner )
            /// </summary>
            SelectPluginStart = 0,

            /// <summary>
            /// This select scanner family selection
            /// </summary>
            SelectFamily = 1,

            /// <summary>
            /// This show plugin selection 
            /// </summary>
            SelectPlugin = 2,

            /// <summary>
            /// This show config summary screen
            /// </summary>
            ConfigSummaryStart = 3,

            /// <summary>
            /// This show config modify summary screen
            /// </summary>
            ConfigModify = 4,

            /// <summary>
            /// This show connected scanner plugin selection
            /// </summary>
            SelectConnectedPlugin = 5,
            // Names the callers use; an alias is another spelling of a member above.
            Browser,
            /// <summary>
            /// After SelectConnectedPlugin = 5, Browser takes 6, C4UConfigDetails takes 7 and NIS
            /// takes 8 by implicit numbering. ShowTabItemContent has no case for these three and
            /// falls to its empty default, and BackButton_Clicked also has no case for them, so
            /// assigning one to CurrentView only stores the value and leaves the displayed screen
            /// as it was.
            /// </summary>
            C4UConfigDetails,
            NIS,
        }

        #endregion Enumerating


        #region Globals

        /// <summary>
        /// This holds the database reference object
        /// </summary>
        public ScannerPlugInVersion DOMPlugin;
        /// <summary>
        /// This holds the application manager reference object
        /// </summary>
        public DorriLia.ApplicationManager DOMConfig;
        /// <summary>
        /// This holds the scanner database object
        /// </summary>
        public Scanner DOMScannerObj;
        /// <summary>
        /// Set only by LoadDOM(RSMScanner). LoadDOM(string) and LoadDOM(Scanner) clear it to null,
        /// and LoadDOM(SPCIScanner) leaves it as it was. Each Configuration screen receives it by
        /// ref, and ShowInfo passes it to the plugin and scanner information dialog.
        /// </summary>
        public RSMScanner ConnectedScanner;

        #endregion

        #region Globals Uiltimate refactoring deprecated

        /// <summary>
        /// This holds the globals View_State
        /// </summary>
        private ScreenType _CurrentView = ScreenType.SelectPluginStart;

        //This is to track the connected scanner model
        private String ConnectedScannerModelName = "";

        #endregion Globals

        #region FFSD Objects
        /// <summary>
        /// ChangeProhibitedNametoDefault replaces this with a newly built control each time it
        /// resets a prohibited name. Only the control's name text box is written here.
        /// </summary>
        ConfigNameNotesContent NameNotesContent; 
        //This is to track Modify screen
        private GlobalEnumerations.ConfigurationGenericActions _ConfigModifyView = GlobalEnumerations.ConfigurationGenericActions.INVALID;

        //This is to track Modify screen
        private GlobalEnumerations.ConfigWizardMode _CurrentWizardMode = GlobalEnumerations.ConfigWizardMode.EDIT;

        //This is to Track selected tab Item Name
        private string _SelectedMenuTitle = "";

        //This is for Track Tab GUID
        private Guid _tabGUID = Guid.Empty;

        /// <summary>
        /// FFSD holder instances
        /// </summary>
        private SelectFamily SelectFamilyScreen;
        /// <summary>
        /// ShowSelectPluginScreen rebuilds this on every visit to a plugin list.
        /// RefreshUSBConnectedList, the refresh thread and the SPCI refresh menu case all read it,
        /// so those paths rely on a plugin list screen having been shown earlier in this tab.
        /// </summary>
        private SelectPlugin SelectPluginScreen;
        /// <summary>
        /// Built the first time the summary is shown and then kept for the life of the tab. Until
        /// then it is null, and UpdateConfigurationTabHeader checks for that before touching it.
        /// </summary>
        private ConfigStart ConfigSummaryScreen;
        /// <summary>
        /// Rebuilt on every visit to the modify screen, and set back to null by ShuffleScreens when
        /// any other screen is shown. Throughout this class a null value therefore means the modify
        /// screen is not open, and the name, notes, rule view and search calls are skipped.
        /// </summary>
        private Configuration ConfigModifyContentScreen;

        /// <summary>
        /// Holds the configuration base name without the ".scncfg" extension. SaveConfiguration
        /// rewrites it before opening the save dialog, and LoadDOM() copies it into the new scanner
        /// object's ConfigName.
        /// </summary>
        private string _ConfigFileName = string.Empty;
        /// <summary>
        /// Starts true. The edit, cancel and reset actions set it to false, and
        /// ClearConfigurationStack(true) sets it back to true after a successful save.
        /// CloseConfigurationTab closes the tab only while it is true. The catch in
        /// OnConfigMenuItemSelected forces it to true.
        /// </summary>
        private bool _IsSaved = true;
        private bool _IsLoadedFromScanner;

        #endregion

        #region V3.1.0 End User Usability

        /// <summary>
        /// This flag will control whether to show 
        /// adf overview screen or not
        /// </summary>
        private bool ShowAdfOverview = true;

        /// <summary>
        /// This flag will control whether to show 
        /// mdf help content or not
        /// </summary>
        private bool ShowMdfHelpContent = true;

        /// <summary>
        /// This flag will control whether to show 
        /// udi help content or not
        /// </summary>
        private bool ShowUdiHelpContent = true;

        #endregion V3.1.0 End User Usability

        #region Loaded Screens registry
        /// <summary>
        /// Records which ScreenType currently has a control inside grdConfigUserController. The
        /// Show methods use it to choose between adding a new control through LoadNewController and
        /// reshowing an existing one through ShuffleScreens, and each entry is removed whenever its
        /// control is removed from the grid.
        /// </summary>
        List<ScreenType> LoadedScreens = new List<ScreenType>();
        #endregion Loaded Screens registry

        #region Wait Dialog globals
        /// <summary>
        /// This holds the wait screen dialog window
        /// </summary>
        private WaitAnimationDialog waitDialog;
        /// <summary>
        /// This is used to say if wait screen is active or not
        /// </summary>
        private bool IsWaitDialogActive = false;
        /// <summary>
        /// This is the background worker to handle data access of wait screen
        /// </summary> 
        private System.ComponentModel.BackgroundWorker WaitDialogWorker = new System.ComponentModel.BackgroundWorker();
        #endregion Wait Dialog globals
        #region Constructors

        /// <summary>
        /// Default Constructor - This is used when a new scanner configuration is to be generated
        /// Here, user can generate anew one with out any preloaded configuration file
        /// </summary> 
        public TabConfig()
        {
            // Creates the XAML-named children (ucSelectPluginContent, ucConfigTabMenu,
            // grdConfigUserController and the rest). It must run before GenerateEventHandlers,
            // which subscribes to events on those children.
            InitializeComponent();

            GenerateEventHandlers();
        }
        /// <summary>
        /// Construnctor is overloaded to create CloneMigrtae Tab
        /// </summary>
        /// <param name="IsCloneMigrate"></param>
        public TabConfig(bool IsCloneMigrate)
        {
            // When IsCloneMigrate is false, this constructor runs neither InitializeComponent nor
            // GenerateEventHandlers, so no child controls or handlers are set up for that
            // instance.
            if (IsCloneMigrate)
            {
                InitializeComponent();
                GenerateEventHandlers();
                // The clone-migrate content replaces the plugin start content. Its close request
                // is forwarded unchanged through OnCloneMigrateTabClose to the
                // CloseCloneMigrateTab event.
                ucSelectCloneMigrateContent.Visibility = Visibility.Visible;
                ucSelectPluginContent.Visibility = Visibility.Collapsed;
                ucSelectCloneMigrateContent.CloneMigrateClose += OnCloneMigrateTabClose;
            }
        }

        #endregion Constructors
        /// <summary>
        /// Sets the barcode menu items from the loaded scanner object and does nothing when
        /// DOMScannerObj is null. With at least one supported programming barcode type, Generate
        /// Barcode is enabled and Email Barcode is enabled only for 2D-capable scanners, otherwise
        /// disabled with a tooltip. With zero types, both items are disabled and the tooltip is
        /// cleared. For example, a scanner with two barcode types but no 2D support gets Generate
        /// enabled and Email disabled. Each LoadDOM overload calls this after it accepts a scanner
        /// object.
        /// </summary>
        private void EnablePrintAndEmailBarcodeMenuItem()
        {
            try
            {
                if (DOMScannerObj != null)
                {
                    if (DOMScannerObj.SupportedProgrammingBarcodeTypes.Count > 0)
                    {
                        ucConfigTabMenu.mniConfigGenerateBC.IsEnabled = true;
                        if (ApplicationManager.GetManager().Is2DBarcodeTypeSupported(DOMScannerObj))
                        {
                            ucConfigTabMenu.mniEmailBarcode.IsEnabled = true;
                            ucConfigTabMenu.mniEmailBarcode.ToolTip = null;
                            
                        }
                        else
                        {
                            ucConfigTabMenu.mniEmailBarcode.IsEnabled = false;
                            ucConfigTabMenu.mniEmailBarcode.ToolTip = "Not supported on 1D Laser or Linear Imager scanners.";
                        }
                    }
                    else
                    {
                        ucConfigTabMenu.mniEmailBarcode.IsEnabled = false;
                        ucConfigTabMenu.mniEmailBarcode.ToolTip = null;
                        ucConfigTabMenu.mniConfigGenerateBC.IsEnabled = false;
                    }
                }
            }
            catch (Exception fault)
            {
                // Any exception from these checks reaches the caller. When the caller is LoadDOM()
                // during plugin selection, the catch in TempPlugin_PluginSelected shows the file
                // corruption dialog.
                throw fault;
            }
        }

        #region Event Handlers

        /// <summary>
        /// This function will attached the event handler functions to the related sub screens of this configuration tab
        /// </summary>
        private void GenerateEventHandlers()
        {
            // TabConfig_Loaded has an empty body, so this subscription has no effect yet.
            Loaded += new RoutedEventHandler(TabConfig_Loaded);
            // The three start choices (not connected, USB connected, serial) each set a help
            // screen state and then move CurrentView forward.
            ucSelectPluginContent.SelectScannerNOTConnected += new SelectPluginStart.SelectScannerNOTConnectedDelegate(ucSelectPluginContent_SelectScannerNOTConnected);
            ucSelectPluginContent.SelectScannerUSBConnected += new SelectPluginStart.SelectScannerUSBConnectedDelegate(ucSelectPluginContent_SelectScannerUSBConnected);
            ucSelectPluginContent.SelectScannerSPCI += new SelectPluginStart.SelectScannerSPCIDelegate(ucSelectPluginContent_SelectScannerSPCI);
            // A mouse press on the tab menu is passed to CloseSearchBar, so an open search box in
            // the modify screen can collapse.
            ucConfigTabMenu.ControlMouseDown += new ConfigTabMenu.ControlMouseDownDelegate(ucConfigTabMenu_ControlMouseDown);

            // AddHandler on this element also receives events this control raises on itself
            // through RaiseNGActionRoutedEvent. Those self-raised actions, such as
            // CURRENT_CONFIG_SAVE from the MDF save prompts, therefore re-enter
            // OnConfigMenuItemSelected synchronously before the raising call returns.
            this.AddHandler(NGGlobalActionsRoutedEvents.NGActionRoutedEvent, new RoutedEventHandler(OnConfigMenuItemSelected));
            // Summary items and dynamic items each request the modify screen for one item in EDIT
            // mode, while ConfigWizardStartEvent opens it in WIZARD mode.
            this.AddHandler(NGConfigScannerParameterPanel.ChangeDynamicItemSelectedEvent, new RoutedEventHandler(OnConfigDynamicItemChangeRequest));
            this.AddHandler(ConfigStartContentItem.ChangeItemSelectedEvent, new RoutedEventHandler(OnConfigItemChangeRequest));
            this.AddHandler(ConfigStart.ConfigWizardStartEvent, new RoutedEventHandler(OnConfigWizardStart));
        }

        #endregion Event Handlers

        #region External Utility Function Calls

        /// <summary>
        /// This function will show error messages of applicaiton exception
        /// </summary>
        public void ShowApplicationError()
        {
            // Used whenever an action finds no usable scanner object and by the catch of the menu
            // dispatcher. The dialog is modal and owned by the main window, so execution waits
            // here until the user closes it.
            MessageDialog ErrorMsg = new MessageDialog();
            ErrorMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.APP_IO_ERROR_INVALID_XML_FILE, null);
            ErrorMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ErrorMsg.ShowDialog();
        }

        /// <summary>
        /// This function will show an error for corrupted generated files
        /// </summary>
        public void ShowApplicationFileCorruption()
        {
            // Shown only from the catch in TempPlugin_PluginSelected, right before the view falls
            // back to an earlier screen.
            MessageDialog ErrorMsg = new MessageDialog();
            ErrorMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.APP_IO_ERROR_FILE_CORRUPTION, null);
            ErrorMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ErrorMsg.ShowDialog();
        }

        /// <summary>
        /// Object to Hold the menu title when navigating from configsummary screen to modify screen.
        /// </summary>
        public string SelectedMenuTitle
        {
            get { return _SelectedMenuTitle; }
            set { _SelectedMenuTitle = value; }
        }
        /// <summary>
        /// This wrapper event will expose the RoutedEvents to a more clean .NET event system
        /// </summary>
        public event RoutedEventHandler TabCloseRequested
        {
            // Forwards the handler to the routed event, so subscribers attached this way receive
            // the bubbling TabCloseRequestedEvent with the tab GUID as its Source.
            add { AddHandler(TabCloseRequestedEvent, value); }
            remove { RemoveHandler(TabCloseRequestedEvent, value); }
        }

        /// <summary>
        /// This Delegate is to update the config name.
        /// </summary>
        public delegate void UpdateConfigurationNameDelegate(Guid GUID, string name);
        /// <summary>
        /// Raised with _tabGUID and the current ConfigName by UpdateConfigurationTabHeader, which
        /// checks for subscribers first, and by UpdateConfigurationSummary.
        /// </summary>
        public event UpdateConfigurationNameDelegate UpdateConfigurationName;

        /// <summary>
        /// The event of this type is raised by SaveConfiguration only after
        /// SaveScannerConfiguration returns NO_ERRORS.
        /// </summary>
        public delegate void RefreshRecentFileDelegate();
        /// <summary>
        /// This Delegate is to update the recent file list after saving config.
        /// </summary>
        public event RefreshRecentFileDelegate RefreshRecentFiles;

        /// <summary>
        /// The event of this type carries the bool that the clone-migrate content passes to
        /// OnCloneMigrateTabClose.
        /// </summary>
        public delegate void CloseCloseMigrateTabDelegate(bool value);
        public event CloseCloseMigrateTabDelegate CloseCloneMigrateTab;
        #endregion External Utility Function Calls

        #region globals call steroids

        /// <summary>
        /// Central dispatcher for the NG action routed event, whether it comes from a child control
        /// or from this control's own RaiseNGActionRoutedEvent. Guarded actions first need a
        /// ValidLoaded scanner object that has parameters and a name that is not prohibited. Each
        /// action then runs inside one try block whose catch marks the tab saved and shows the
        /// generic error.
        /// </summary>
        void OnConfigMenuItemSelected(object sender, RoutedEventArgs args)
        {
            // Events that are not NGGlobalActionsRoutedEventArgs are ignored.
            NGGlobalActionsRoutedEventArgs Arguments = args as NGGlobalActionsRoutedEventArgs;
            if (Arguments != null)
            {
                GlobalEnumerations.GlobalActions CurrentAction = Arguments.ConfigMenuAction;

                string FileName = string.Empty;

                // Only these nine actions are guarded. Back, reports, info, supported scanners,
                // summary report and recent-file programming run even without a loaded scanner
                // object.
                if ((CurrentAction == GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE) ||
                    (CurrentAction == GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE_AS) ||
                    (CurrentAction == GlobalEnumerations.GlobalActions.CURRENT_CONFIG_LOAD_TO_SCANNER) ||
                    (CurrentAction == GlobalEnumerations.GlobalActions.CURRENT_CONFIG_CREATE_BARCODE) ||
                    (CurrentAction == GlobalEnumerations.GlobalActions.CURRENT_CONFIG_EMAIL_BARCODE) ||
                    (CurrentAction == GlobalEnumerations.GlobalActions.CURRENT_CONFIG_EMAIL_PERFORM) ||
                    (CurrentAction == GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE_AND_PROGRAM_SCANNER) ||
                    (CurrentAction == GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE_AS_AND_PROGRAM_SCANNER) ||
                    (CurrentAction == GlobalEnumerations.GlobalActions.CURRENT_CONFIG_RESTORE_FACTORY))
                {
                    // A null scanner object and a scanner object that is loaded but not
                    // ValidLoaded or has zero parameters both end in the same application error
                    // dialog.
                    if (DOMScannerObj == null)
                    {
                        ShowApplicationError();
                        return;
                    }
                    if ((DOMScannerObj.State != GlobalEnumerations.ScannerObjectStates.ValidLoaded) ||
                        (DOMScannerObj.ScannerParameters.Count == 0))
                    {
                        ShowApplicationError();
                        return;
                    }
                    // A prohibited name that the user answers Yes or No to is reset to the
                    // default, and the action is dropped here.
                    if (!SendProhibitedNameError())
                    {
                        return;
                    }
                }

                try
                {
                    switch (CurrentAction)
                    {
                        // Steps one screen back, or raises the close request when already on the
                        // start screen.
                        case GlobalEnumerations.GlobalActions.BACK:
                            {
                                BackButton_Clicked();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE:
                            {
                                // The save runs only when TriggerActionsWithMdfRules allows it.
                                // The order is name and notes first, then the tab header, then the
                                // file dialog. ClearConfigurationStack acts only on a true result,
                                // so a cancelled or failed save leaves _IsSaved unchanged.
                                if (TriggerActionsWithMdfRules())
                                {
                                    SaveNameAndNotes();
                                    UpdateConfigurationTabHeader();
                                    ClearConfigurationStack(SaveConfiguration(false)); //ordinary save
                                }
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE_AS:
                            {
                                // Unlike the plain save, Save As does not go through
                                // TriggerActionsWithMdfRules, so incomplete MDF rules do not
                                // prompt here.
                                SaveNameAndNotes();
                                UpdateConfigurationTabHeader();
                                ClearConfigurationStack(SaveConfiguration(true)); //SaveAs request
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_GENERATE_APP_DEV_REPORT_TXT:
                            {
                                SaveAppDevReportAsTXT();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_GENERATE_APP_DEV_REPORT_CSV:
                            {
                                SaveAppDevReportAsCSV();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_LOAD_TO_SCANNER:
                            {
                                ContinueLoadToScanner();
                                break;
                            }
                        // Any edit on the modify screen marks the tab unsaved, which later makes
                        // CloseConfigurationTab refuse to close and changes how
                        // ContinueLoadToScanner prompts.
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_EDIT_PERFORM:
                            {
                                _IsSaved = false;
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_EDIT_EXIT:
                            {
                                // Refreshes the summary, pushes the name to the tab header and
                                // switches back to the summary view.
                                UpdateConfigurationSummary();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_CANCEL:
                            {
                                // Cancelling the modify screen still counts as a change, so the
                                // tab becomes unsaved before it returns to the summary.
                                _IsSaved = false;
                                UpdateConfigurationSummary();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_RESET:
                            {
                                // Raised by ChangeProhibitedNametoDefault after it replaces a
                                // prohibited name. The tab becomes unsaved and the header shows
                                // the default name.
                                _IsSaved = false;
                                UpdateConfigurationTabHeader();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE_AND_PROGRAM_SCANNER:
                            {
                                // Same gate and name steps as the plain save, then the modified
                                // date is stamped (only while unsaved). The modify screen repeats
                                // the prohibited-name check before the PROGRAM_FILE popup, which
                                // handles the file choice and the programming.
                                if (TriggerActionsWithMdfRules())
                                {
                                    SaveNameAndNotes();
                                    UpdateConfigurationTabHeader();
                                    UpdateConfigModifiedDate(); //To save latest modified date

                                    if ((ConfigModifyContentScreen != null) &&
                                        !ConfigModifyContentScreen.SendProhibitedNameError())
                                    {
                                        // Leaving here skips the popup and the rest of the
                                        // handler, so nothing is programmed.
                                        return;
                                    }

                                    ConfigPopupDialog Progarammer = new ConfigPopupDialog();
                                    Progarammer.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                    Progarammer.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.PROGRAM_FILE, DOMScannerObj);
                                    Progarammer.ShowDialog();

                                    // With false, ClearConfigurationStack changes nothing, so
                                    // _IsSaved keeps the value it had before the popup.
                                    ClearConfigurationStack(false);
                                }

                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE_AS_AND_PROGRAM_SCANNER:
                            {
                                // Same sequence as the save-and-program case above, except that
                                // the popup runs in SAVEAS_PROGRAM_FILE mode.
                                if (TriggerActionsWithMdfRules())
                                {
                                    SaveNameAndNotes();
                                    UpdateConfigurationTabHeader();
                                    UpdateConfigModifiedDate(); //To save latest modified date

                                    if ((ConfigModifyContentScreen != null) &&
                                        !ConfigModifyContentScreen.SendProhibitedNameError())
                                    {
                                        return;
                                    }

                                    ConfigPopupDialog Progarammer = new ConfigPopupDialog();
                                    Progarammer.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                    Progarammer.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.SAVEAS_PROGRAM_FILE, DOMScannerObj);
                                    Progarammer.ShowDialog();

                                    ClearConfigurationStack(false);
                                }

                                break;
                            }
                        case GlobalEnumerations.GlobalActions.RECENT_CONFIG_SAVE_AND_PROGRAM_SCANNER:
                            {
                                // Not in the guard list and not MDF-gated, so the
                                // PROGRAM_RECENT_FILE popup opens with whatever DOMScannerObj
                                // holds, including null.
                                ConfigPopupDialog Progarammer = new ConfigPopupDialog();
                                Progarammer.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                Progarammer.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.PROGRAM_RECENT_FILE, DOMScannerObj);
                                Progarammer.ShowDialog();

                                ClearConfigurationStack(false);
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.REPROGRAM_CURRENT_RSM_SCANNER:
                            {
                                // Shows the REPROGRAM_SCANNER popup and leaves _IsSaved and the
                                // configuration stack untouched.
                                ConfigPopupDialog Progarammer = new ConfigPopupDialog();
                                Progarammer.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                Progarammer.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.REPROGRAM_SCANNER, DOMScannerObj);
                                Progarammer.ShowDialog();

                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_EMAIL_BARCODE:
                            {
                                // Email Barcode goes through the MDF gate and the modify screen's
                                // name check. For scanners without 2D barcode support it does
                                // nothing and shows no message.
                                if (TriggerActionsWithMdfRules())
                                {
                                    SaveNameAndNotes();

                                    //Condition check to prevent email config with invalid prohibited characters in file name
                                    if ((ConfigModifyContentScreen != null) &&
                                        !ConfigModifyContentScreen.SendProhibitedNameError())
                                    {
                                        return;
                                    }

                                    if (ApplicationManager.GetManager().Is2DBarcodeTypeSupported(DOMScannerObj))
                                    {
                                        // The wait cursor covers stamping the date and the
                                        // EmailBarCodes call, including any error dialog that call
                                        // opens.
                                        Mouse.OverrideCursor = Cursors.Wait;
                                        UpdateConfigModifiedDate(); //To save latest modified date
                                        EmailBarCodes();
                                        Mouse.OverrideCursor = Cursors.Arrow;
                                    }
                                }
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_EMAIL_PERFORM:
                            {
                                // Configuration email needs only the MDF gate. Name and notes are
                                // saved and the modified date is stamped before the file is handed
                                // to EmailScannerConfiguration.
                                if (TriggerActionsWithMdfRules())
                                {
                                    //Save name and notes, and then only proceed to email the configuration file                                
                                    SaveNameAndNotes();
                                    UpdateConfigModifiedDate(); //To save latest modified date
                                    EmailConfiguration();
                                }
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.SPCI_REFRESH_LIST_BUTTON:
                            {
                                // RefreshUSBConnectedList blocks in a modal wait dialog until the
                                // refresh thread closes it, so the plugin count read below already
                                // reflects the refreshed list.
                                RefreshUSBConnectedList();
                                if (
                                    //Condition - (1) For navigating to the select connected plugin screen - 
                                    (ucConfigTabMenu.CurrentView == ConfigTabMenu.ViewState.LEADING_SCREENS_NO_PLUGINS)
                                    &&
                                    //Condition - (2) If at least one plugin file is detected
                                    (SelectPluginScreen.PluginCount > 0)
                                    )
                                {
                                    // Moves to the connected plugin list only while the menu is in
                                    // the no-plugins start state and the refresh found at least
                                    // one plugin. For example, a count of 2 from the start screen
                                    // switches the view, while a count of 0 leaves the start
                                    // screen showing.
                                    CurrentView = ScreenType.SelectConnectedPlugin;

                                }
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.SUPPORTED_SCANNERS:
                            {
                                // Lists the models supported by DOMPlugin, not by the scanner
                                // object.
                                ShowModelList();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_RESTORE_FACTORY:
                            {
                                //Save name and notes, and then only proceed to restore configuration file
                                SaveNameAndNotes();
                                // Factory restore is guarded but not MDF-gated. The header is
                                // refreshed before the RESTORE_FACTORY_DEFAULT popup opens.
                                UpdateConfigurationTabHeader();
                                ConfigPopupDialog EmailPopup = new ConfigPopupDialog();
                                EmailPopup.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                EmailPopup.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.RESTORE_FACTORY_DEFAULT, DOMScannerObj);
                                EmailPopup.ShowDialog();

                                ClearConfigurationStack(false);
                                break;
                            }
                        // Generate Barcode and Print Barcodes: the programming barcodes of the open configuration.
                        case GlobalEnumerations.GlobalActions.CURRENT_CONFIG_CREATE_BARCODE:
                            {
                                // Not MDF-gated and does not touch the saved flag. Only the
                                // barcode popup for the current scanner object is shown.
                                ConfigPopupDialog BarcodePopup = new ConfigPopupDialog { Owner = ApplicationManager.GetManager().MainWindowObject as Window };
                                BarcodePopup.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.Print_Barcode_of_Scanner_Using_Now, DOMScannerObj);
                                BarcodePopup.ShowDialog();
                                break;
                            }
                        // Print / Export Parameter Report: the open configuration's parameter (summary) report.
                        case GlobalEnumerations.GlobalActions.CREATE_SUMMARY_REPORT:
                            {
                                // Not in the guard list, so the report popup opens even when no
                                // scanner object has been loaded.
                                ConfigPopupDialog ReportPopup = new ConfigPopupDialog { Owner = ApplicationManager.GetManager().MainWindowObject as Window };
                                ReportPopup.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.Print_Report_Of_Current_Configuration, DOMScannerObj);
                                ReportPopup.ShowDialog();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.PLUGIN_AND_SCANNER_INFO:
                            {
                                // Shows plugin and scanner details, including the connected RSM
                                // scanner when one was used to load.
                                ShowInfo();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.CABLE_LIMITATION_INFO:
                            {
                                ShowCableLimitationError();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.APP_DEVELOPER_REPORT:
                            {
                                // Browser form of the developer report, reached directly or
                                // through ShowAppDeveloperReportDialog.
                                ShowAppDeveloperReport();
                                break;
                            }
                        case GlobalEnumerations.GlobalActions.SHOW_APP_DEVELOPER_REPORT:
                            {
                                // The choice made in this dialog is dispatched back into this same
                                // handler through RaiseNGActionRoutedEvent.
                                ShowAppDeveloperReportDialog();
                                break;
                            }
                    }
                }
                catch
                {
                    // The catch covers every case above, including exceptions thrown by the
                    // dialogs and the save path.
                    _IsSaved = true; //To bypass the dialog box confirmation for unsaved configuration in two condition as below
                    //1. User working with Proper Name And Notes save confirmation, but not closed the tab, in this case ignoring this dialog box 
                    //2. User getting an exception in the below namespace, in this case ignoring this dialog box
                    ShowApplicationError();
                }
            }
        }
        /// <summary>
        /// Mouse presses reported by the tab menu control reach the same search-collapse logic as
        /// the preview handlers at the end of the class.
        /// </summary>
        private void ucConfigTabMenu_ControlMouseDown(Visual vis)
        {
            CloseSearchBar(vis);
        }

        public void OnCloneMigrateTabClose(bool value)
        {
            // Passes the clone-migrate content's value straight to the tab owner.
            CloseCloneMigrateTab.Invoke(value);
        }

        private void ShowCableLimitationError()
        {
            // Information dialog reached from the CABLE_LIMITATION_INFO menu action, separate from
            // the cable notice LoadDOM(RSMScanner) shows on load.
            MessageDialog ErrMsg = new MessageDialog();
            ErrMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.APP_CONFIG_SCNDWG_PG_CABLELIMITATIONS);
            ErrMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ErrMsg.ShowDialog();
        }

        /// <summary>
        /// Shared by ContinueLoadToScanner and the three MDF prompt methods it calls. The prompts
        /// set it to false to cancel the load, and it decides whether the load and the Bluetooth
        /// unpair run.
        /// </summary>
        bool continueLoadToScanner = false;

        /// <summary>
        /// This function is to perform the binary file savinga nd loading to physical scanner
        /// </summary>
        private void ContinueLoadToScanner()
        {
            // Reset on every entry. LoadConfiguration can call this method again after its second
            // popup, and that nested call starts from true.
            continueLoadToScanner = true;
            // Name and notes must be in the scanner object before the configuration is written for
            // loading.
            SaveNameAndNotes();

            //Condition check to prevent email config with invalid prohibited characters in file name
            if ((ConfigModifyContentScreen != null) &&
                !ConfigModifyContentScreen.SendProhibitedNameError())
            {
                // This early exit skips the load and the unpair task.
                return;
            }

            // When the DSL tab is open, the user picks in a dialog. CLOSE_DIALOG writes the
            // configuration and loads it in the SPCI-only popup mode. OPEN_FILE does an ordinary
            // save with no load and no unpair. Any other answer does nothing.
            if (ApplicationManager.GetManager().IsDSLTabOpen)
            {
                MessageDialog DSlActiveDialog = new MessageDialog();
                DSlActiveDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.INFORMATION_DLS_ACTIVE_MSG);
                DSlActiveDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                DSlActiveDialog.ShowDialog();
                continueLoadToScanner = DSlActiveDialog.ActionType == GlobalEnumerations.MessageActionType.CLOSE_DIALOG;
                if (DSlActiveDialog.ActionType == GlobalEnumerations.MessageActionType.CLOSE_DIALOG)
                {
                    UpdateConfigurationTabHeader();
                    // SaveScannerConfiguration returns the file name that LoadConfiguration opens.
                    // LoadConfiguration returns at once when that name is null.
                    LoadConfiguration(ApplicationManager.GetManager().SaveScannerConfiguration(DOMScannerObj), true);
                    if (ConfigModifyContentScreen != null)
                        ConfigModifyContentScreen.UpdateRuleView();
                    ClearConfigurationStack(false); //save and program
                }
                else if (DSlActiveDialog.ActionType == GlobalEnumerations.MessageActionType.OPEN_FILE)
                {
                    UpdateConfigurationTabHeader();
                    ClearConfigurationStack(SaveConfiguration(false)); //ordinary save
                }               
            }
            else
            {
                // Records the saved state so it can be restored after the load. The branches below
                // choose at most one prompt. An unsaved tab with both valid and invalid MDF rules
                // gets the save prompt that covers incomplete rules. Otherwise any invalid rule,
                // saved or not, gets the clear-empty-rules prompt. An unsaved tab with only valid
                // rules gets the MDF save prompt. A saved tab without invalid rules gets no
                // prompt.
                IsConfigSavedEarlier = IsSaved;
                //Multiple Mdfcode enabled and user doesnt save the new configuration
                if (!IsSaved && isValidMdfRulesAvailable() && IsInValidMdfRulesAvailable())
                {
                    // The prompt returns true only when it cleared empty rules and the re-entered
                    // save succeeded.
                    IsConfigSavedEarlier = ShowSaveMdfConfigMsgWithIncompleteMdfRule();
                }
                else if (IsInValidMdfRulesAvailable()) //There are existing mdfrules but mdf is no enabled
                {
                    ShowAllIncompleteMdfRulesMessage();
                }
                else if (!IsSaved && isValidMdfRulesAvailable())
                {
                    // True only when the user chose Yes and the re-entered save succeeded.
                    IsConfigSavedEarlier = ShowSaveMDFConfigMsg();
                }

                if (continueLoadToScanner)
                {
                    //On performing an action that updates a change in the config
                    //the tabconfig title and name should be updated,
                    //so sending this event will update the tabitem header with the updated config name in the tabconfig
                    UpdateConfigurationTabHeader();

                    // Writes the configuration and opens the load popup in full mode. The
                    // refreshed rule view and the cleared stack follow the load.
                    LoadConfiguration(ApplicationManager.GetManager().SaveScannerConfiguration(DOMScannerObj), false);
                    if (ConfigModifyContentScreen != null)
                        ConfigModifyContentScreen.UpdateRuleView();
                    ClearConfigurationStack(false); //save and program
                    // Restores the saved flag to what it was before the load, or, when a save
                    // prompt was shown, to whether the save chosen there was written.
                    IsSaved = IsConfigSavedEarlier;
                }
            }

            // Unpairing runs on a worker task so the UI thread does not wait through its
            // one-second pause, and only when the configuration went on to the load.
            if (continueLoadToScanner)
                Task.Factory.StartNew(() => UnpairBTScanner(DOMScannerObj.Family));

        }

        /// <summary>
        /// Runs on a worker task, off the UI thread. It collects the local RSM scanners and, for
        /// each one whose model matches the given family and whose Bluetooth state equals 3, sets
        /// its state, waits, then unpairs and reboots it by Id. Any exception ends the pass
        /// quietly, and the status returned by GetLocalScanners is not checked, only the list.
        /// </summary>
        private void UnpairBTScanner(string family)
        {
            try
            {
                List<RSMScanner> rsmScanners;
                ApplicationManager.GetManager().RSMControl.GetLocalScanners(out rsmScanners);

                if (rsmScanners != null && rsmScanners.Count != 0)
                {
                    foreach (RSMScanner item in rsmScanners)
                    {
                        string model = item.Model;
                        // The family is the model text before its last hyphen. For example, "F1-X"
                        // gives "F1" and "A-B-C" gives "A-B". A model with no hyphen makes Remove
                        // receive -1 and throw, and the empty catch then ends the loop for the
                        // remaining scanners.
                        if (model.Remove(model.LastIndexOf('-')).Equals(family))
                        {
                            if (item.BluetoothState == 3)
                            {
                                // The state change, the one-second pause and the unpair call run
                                // in this order for each matching scanner, one scanner at a time.
                                ApplicationManager.GetManager().SetRSMScannerStateAsync(item, GlobalEnumerations.RSMScannerStates.Unload, 500);
                                Thread.Sleep(1000);
                                ApplicationManager.GetManager().RSMControl.UnpairRebootBTScanner(item.Id);
                            }

                        }
                    }
                }
            }

            catch (Exception)
            {
            }
        }


        /// <summary>
        /// False when the scanner does not support MDF or has no MDF category. Otherwise true as
        /// soon as any rule set reports IsValid.
        /// </summary>
        private bool isValidMdfRulesAvailable()
        {
            if (DOMScannerObj.IsMDFSupported &&
                DOMScannerObj.MDFParameterCat != null)
            {
                return DOMScannerObj.MDFParameterCat.RuleSets.Values.Any(o => o.IsValid);
            }
            return false;
        }

        /// <summary>
        /// Same preconditions as isValidMdfRulesAvailable, but looks for any rule set that reports
        /// IsInValid. Both methods can return true for the same scanner.
        /// </summary>
        private bool IsInValidMdfRulesAvailable()
        {
            if (DOMScannerObj.IsMDFSupported &&
                DOMScannerObj.MDFParameterCat != null)
            {
                return DOMScannerObj.MDFParameterCat.RuleSets.Values.Any(o => o.IsInValid);
            }
            return false;
        }

        /// <summary>
        /// The terms are checked in order, so the prompt appears only after the first three fail.
        /// For example, a scanner with an MDF category that is not default and has one invalid rule
        /// set shows the prompt, and the action goes ahead only if the user answers OK. A null
        /// category or a default category passes without any dialog. Callers reach this only after
        /// the guard has confirmed a non-null scanner object.
        /// </summary>
        private bool TriggerActionsWithMdfRules()
        {
            return DOMScannerObj.MDFParameterCat == null //No MDF columns available for plugin
                || DOMScannerObj.MDFParameterCat.IsDefault //there is no user input in MDF rules, so ignoring 
                || (!IsInValidMdfRulesAvailable()) //all  mdfrules are valid
                || ShowIncompleteMdfRulesExistMessage() //invalid mdf rule available and user prompts action                                                    
                ;
        }

        /// <summary>
        /// Same prompt as ShowIncompleteMdfRulesExistMessage, but used on the load path. NO or
        /// CANCEL stops the load. OK clears the empty rules and lets it go on. Any other answer
        /// lets it go on without removing rules.
        /// </summary>
        private void ShowAllIncompleteMdfRulesMessage()
        {
            MessageDialog SaveConfigurationMessageDialog = new MessageDialog();
            SaveConfigurationMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.QUESTION_CLEAR_EMPTY_RULES);
            SaveConfigurationMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            SaveConfigurationMessageDialog.ShowDialog();
            if (SaveConfigurationMessageDialog.ActionType == GlobalEnumerations.MessageActionType.NO ||
                SaveConfigurationMessageDialog.ActionType == GlobalEnumerations.MessageActionType.CANCEL)
            {
                continueLoadToScanner = false;
            }
            else if (SaveConfigurationMessageDialog.ActionType == GlobalEnumerations.MessageActionType.OK)
            {
                // OK also refreshes the modify screen's rule view when that screen is open. It
                // does not change continueLoadToScanner, which stays true.
                ClearEmptyRulesAndUpdateMdfRulesView();
            }
        }

        /// <summary>
        /// Prompt used by TriggerActionsWithMdfRules. Only OK clears the empty rules and returns
        /// true, letting the menu action continue. Every other answer returns false and the action
        /// is skipped without changes.
        /// </summary>
        private bool ShowIncompleteMdfRulesExistMessage()
        {
            MessageDialog SaveConfigurationMessageDialog = new MessageDialog();
            SaveConfigurationMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.QUESTION_CLEAR_EMPTY_RULES);
            SaveConfigurationMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            SaveConfigurationMessageDialog.ShowDialog();
            if (SaveConfigurationMessageDialog.ActionType == GlobalEnumerations.MessageActionType.OK)
            {
                ClearEmptyRulesAndUpdateMdfRulesView();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the empty rules from the scanner's MDF category and then redraws the rule view,
        /// so the modify screen matches the data. Each step is skipped when its object is null.
        /// </summary>
        private void ClearEmptyRulesAndUpdateMdfRulesView()
        {
            if (DOMScannerObj.MDFParameterCat != null)
                DOMScannerObj.MDFParameterCat.RemoveEmptyRules();
            if (ConfigModifyContentScreen != null)
                ConfigModifyContentScreen.UpdateRuleView();
        }

        /// <summary>
        /// YES saves through the routed event and returns whether the save was written. NO stops
        /// the load. Any other answer returns false but still allows the load.
        /// </summary>
        private bool ShowSaveMDFConfigMsg()
        {
            MessageDialog SaveConfigurationMessageDialog = new MessageDialog();
            SaveConfigurationMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.QUESTION_SAVE_MDF_CHANGES);
            SaveConfigurationMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            SaveConfigurationMessageDialog.ShowDialog();
            if (SaveConfigurationMessageDialog.ActionType == GlobalEnumerations.MessageActionType.YES)  //Yes
            {
                // The raised SAVE is handled synchronously by OnConfigMenuItemSelected, which runs
                // the MDF gate, name and notes, and SaveConfiguration(false). This prompt appears
                // only for an unsaved tab, so IsSaved is true afterwards only if that save was
                // actually written.
                RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE);
                return IsSaved;
            }
            else if (SaveConfigurationMessageDialog.ActionType == GlobalEnumerations.MessageActionType.NO)  //No
            {
                continueLoadToScanner = false;
            }
            return false;
        }

        /// <summary>
        /// IGNORE_CAT clears the empty rules and then saves through the routed event, returning
        /// whether that save was written. CANCEL and NO stop the load. Any other answer returns
        /// false and lets the load go on.
        /// </summary>
        private bool ShowSaveMdfConfigMsgWithIncompleteMdfRule()
        {
            MessageDialog SaveConfigurationMessageDialog = new MessageDialog();
            SaveConfigurationMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.QUESTION_SAVE_MDF_CHANGES_WITH_INCOMPLTMDF);
            SaveConfigurationMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            SaveConfigurationMessageDialog.ShowDialog();
            if (SaveConfigurationMessageDialog.ActionType == GlobalEnumerations.MessageActionType.IGNORE_CAT) //discard
            {
                ClearEmptyRulesAndUpdateMdfRulesView();
                // The rules are cleared first, so the re-entered save checks the MDF rules as they
                // stand after the empty ones are removed.
                RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.CURRENT_CONFIG_SAVE);
                return IsSaved;
            }
            else if (SaveConfigurationMessageDialog.ActionType == GlobalEnumerations.MessageActionType.CANCEL ||
                     SaveConfigurationMessageDialog.ActionType == GlobalEnumerations.MessageActionType.NO) //No
            {
                continueLoadToScanner = false;
            }
            return false;
        }

        /// <summary>
        /// The event is raised on this element, so this control's own handler in
        /// OnConfigMenuItemSelected runs before RaiseEvent returns.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs args = new NGGlobalActionsRoutedEventArgs();
            args.ConfigMenuAction = GlobalAction;
            args.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(args);
        }

        /// <summary>
        /// This will save name and notes
        /// </summary>
        public void SaveNameAndNotes()
        {
            // Does nothing while the modify screen is not open.
            if (ConfigModifyContentScreen != null)
                ConfigModifyContentScreen.SaveNameAndNotes();
        }
        public void CheckDefaultforDLParsing()
        {
            // Forwarded to the modify screen, and skipped while that screen is not open.
            if (ConfigModifyContentScreen != null)
                ConfigModifyContentScreen.CheckDLParsingDefaults();
        }
        /// <summary>
        /// This function will clear the configuration stack and setup all the parameters in a named form
        /// </summary>
        private void ClearConfigurationStack(bool isSaved)
        {
            // Acts only on true, which means a save was written: it marks the tab saved and clears
            // the modify screen's configuration stack. With false it changes nothing.
            if (isSaved)
            {
                _IsSaved = true;

                if (ConfigModifyContentScreen != null)
                    ConfigModifyContentScreen.ClearConfigurationStack();
            }
        }

        public bool SaveOnExit()
        {
            // Saves the name and notes and refreshes the header, then does a plain save without
            // the MDF gate. The return value tells the exit path whether the file was written. It
            // is false for a prohibited name, a cancelled dialog or an IO error.
            SaveNameAndNotes();
            UpdateConfigurationTabHeader();
            if (SaveConfiguration(false)) // not save as for exit
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This function will save changes to the config file.
        /// </summary>
        private bool SaveConfiguration(bool bSaveAs)
        {
            // First checks the name, then works out a base file name from the scanner's file or
            // config name and opens the Save or Save As dialog with location, default name,
            // extension and filter from the settings. On success it refreshes the recent files and
            // returns true. On failure it shows the IO error dialog. When the dialog returns null
            // it undoes the extension it added to ConfigFileName.
            string strSave = string.Empty;
            bool bInformationAvailable = false;

            // A prohibited name is reset to the default by SendProhibitedNameError, and nothing is
            // saved.
            if (!SendProhibitedNameError())
            {
                return false;
            }

            GlobalEnumerations.IOReturnCodes result = GlobalEnumerations.IOReturnCodes.NO_ERRORS;
            if (DOMScannerObj.ConfigFileName.Length > 0 && DOMScannerObj.ConfigFileName.EndsWith(".scncfg"))
            {
                bInformationAvailable = true;
                // A known file name is reduced to its base name by cutting its last 7 characters,
                // the length of ".scncfg". For example, "Store1.scncfg" is 13 characters and 13 -
                // 7 = 6 gives "Store1".
                _ConfigFileName = Path.GetFileName(DOMScannerObj.ConfigFileName).Substring(0, Path.GetFileName(DOMScannerObj.ConfigFileName).Length - 7);
            }
            else
            {
                // With no saved file yet, the config name plus ".scncfg" becomes the file name.
                // For example, ConfigName "Demo" gives "Demo.scncfg". Clone returns the same text
                // as an object, and the concatenation turns it back into a string.
                DOMScannerObj.ConfigFileName = DOMScannerObj.ConfigName.Clone() + ".scncfg";
                _ConfigFileName = DOMScannerObj.ConfigName;
            }
            if (bSaveAs)
            {
                strSave = NGCommonDialogs.SaveConfigurationAs(ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/location"), _ConfigFileName + ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/filter"));
            }
            else
            {
                strSave = NGCommonDialogs.SaveConfiguration(ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/location"), _ConfigFileName + ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/extension"), ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/filter"));
            }
            // A null path is taken as no file chosen. Only a real path reaches
            // SaveScannerConfiguration.
            if (strSave != null)
            {
                result = ApplicationManager.GetManager().SaveScannerConfiguration(DOMScannerObj, strSave);
                // The rule view is refreshed after every write attempt, whether it succeeded or
                // not.
                if (ConfigModifyContentScreen != null)
                    ConfigModifyContentScreen.UpdateRuleView();
                if (result == GlobalEnumerations.IOReturnCodes.NO_ERRORS)
                {
                    RefreshRecentFiles();
                    return true;
                }
                else
                {
                    // ShowFileIOError maps the failure code to a dialog. Codes it does not list
                    // show nothing, and false is still returned.
                    ShowFileIOError(result, GlobalEnumerations.IOCategory.SAVE_FILE);
                    return false;
                }
            }
            // Reached only when the dialog returned null. The ".scncfg" added above is cut off
            // again, so "Demo.scncfg" goes back to "Demo" and later saves start from the same
            // name.
            if (!bInformationAvailable)
                DOMScannerObj.ConfigFileName = DOMScannerObj.ConfigFileName.Substring(0, DOMScannerObj.ConfigFileName.Length - 7);

            return false;
        }

        private void SaveAppDevReportAsTXT()
        {
            try
            {
                // Writes the developer report as text. Any exception is swallowed, so a failed
                // report shows nothing.
                ApplicationManager.GetManager().SavePluginAttributeReport(DOMScannerObj);
            }
            catch (Exception) { }
        }

        private void SaveAppDevReportAsCSV()
        {
            try
            {
                // CSV form of the same report, with the same silent handling of exceptions.
                ApplicationManager.GetManager().SavePluginAttributeReportAsCSV(DOMScannerObj);
            }
            catch (Exception) { }
        }

        #endregion globals call steroids

        #region Display Tabs

        /// <summary>
        /// This function will show the file IO error dialog for various situations
        /// </summary>
        /// <param name="ErrorCode">Error Code of the file operation</param>
        /// <param name="Category">Category for the Dialog Import/Export</param>
        private void ShowFileIOError(GlobalEnumerations.IOReturnCodes ErrorCode, GlobalEnumerations.IOCategory Category)
        {
            // Check if Error occured
            MessageDialog FileIOErrorDialog = new MessageDialog();

            // Five IO codes map to a dialog. NO_ERRORS and any other code fall to the default and
            // return without showing anything.
            switch (ErrorCode)
            {
                case GlobalEnumerations.IOReturnCodes.FILE_ALREADY_OPEN:
                    FileIOErrorDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.APP_ERROR_FILE_ALREADY_OPEN, Category);
                    break;
                case GlobalEnumerations.IOReturnCodes.FILE_DOES_NOT_EXIST:
                    FileIOErrorDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.APP_ERROR_FILE_DOES_NOT_EXIST, Category);
                    break;
                case GlobalEnumerations.IOReturnCodes.FILE_TOO_BIG:
                    FileIOErrorDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.APP_ERROR_FILE_TOO_BIG, Category);
                    break;
                case GlobalEnumerations.IOReturnCodes.INVALID_FILE:
                    FileIOErrorDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.APP_ERROR_INVALID_FILE, Category);
                    break;
                case GlobalEnumerations.IOReturnCodes.IO_ERROR:
                    FileIOErrorDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.APP_ERROR_IO_ERROR, Category);
                    break;
                default:
                    FileIOErrorDialog = null;
                    return;
            }

            FileIOErrorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            FileIOErrorDialog.ShowDialog();
            FileIOErrorDialog = null;
        }

        #endregion Display Tab

        #region Properties
        /// <summary>
        /// This object will hold the User Control type for showing modify configuration View
        /// </summary>
        public GlobalEnumerations.ConfigurationGenericActions ConfigModifyView
        {
            get { return _ConfigModifyView; }
            set { _ConfigModifyView = value; }
        }

        /// <summary>
        /// This object will hold current Tab GUID 
        /// </summary>
        public Guid TabGUID
        {
            get { return _tabGUID; }
            set { _tabGUID = value; }
        }

        /// <summary>
        /// This object will hold the wizard mode, either Wizard mode or Edit mode
        /// </summary>
        public GlobalEnumerations.ConfigWizardMode CurrentWizardMode
        {
            get { return _CurrentWizardMode; }
            set { _CurrentWizardMode = value; }
        }

        /// <summary>
        /// This object is used to hold the Current Scanner Model.
        /// </summary>
        public ScannerModel CurrentModel
        {
            get { return _CurrentModel; }
            set { _CurrentModel = value; }
        }
        ScannerModel _CurrentModel;

        /// <summary>
        /// This object is used to hold the Current Scanner Family.
        /// </summary>
        public ScannerFamily CurrentFamily
        {
            get { return _CurrentFamily; }
            set { _CurrentFamily = value; }
        }
        ScannerFamily _CurrentFamily;


        /// <summary>
        /// This object will hold the Flags for current view..
        /// </summary>
        public ScreenType CurrentView
        {
            get { return _CurrentView; }
            set
            {
                // The field is assigned before ShowTabItemContent runs because the Show methods
                // read CurrentView. For example, ShowSelectPluginScreen builds the connected list
                // only when CurrentView is already SelectConnectedPlugin. Assigning the same value
                // again still rebuilds or reshows that screen.
                _CurrentView = value;
                ShowTabItemContent(value);
            }
        }

        /// <summary>
        /// This object will hold the configuration file name. This information will be sent to OnExit function in main Window
        /// to decide whether to show exit click or not.
        /// </summary>
        public string ConfigFileName
        {
            // SaveConfiguration keeps the backing field in step with the scanner's base file name,
            // and LoadDOM() copies it into ConfigName.
            get { return _ConfigFileName; }
            set { _ConfigFileName = value; }
        }
        /// <summary>
        /// This object will hold the data change values.
        /// If TRUE, need to show exit click
        /// else no need to show exit click
        /// </summary>
        public bool IsSaved
        {
            // Read by ContinueLoadToScanner to choose its MDF prompt, and by the save prompts to
            // report whether their re-entered save was written.
            get { return this._IsSaved; }
            set { this._IsSaved = value; }
        }

        private bool IsConfigSavedEarlier
        {
            // Written only by ContinueLoadToScanner, which copies it back into IsSaved after the
            // load.
            get { return _isConfigSavedEarlier; }
            set { _isConfigSavedEarlier = value; }
        }

        private bool _isConfigSavedEarlier = false;
        /// <summary>
        /// This object will hold the flag whether the selected configuration was loaded from the scanner.
        /// </summary>
        public bool IsLoadedFromScanner
        {
            get { return this._IsLoadedFromScanner; }
            set { this._IsLoadedFromScanner = value; }
        }

        #endregion Properties

        #region mouse_click_events
        void TabConfig_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// USBPlugin_PreviewMouseDown - This will scan for USP connected scanner
        /// </summary>
        void ucSelectPluginContent_SelectScannerUSBConnected()
        {
            // Each start choice records the help screen state for the current tab before switching
            // view. The USB choice goes straight to the connected plugin list. The serial and
            // not-connected choices both go to family selection and differ only in the help state.
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.ConnectedScanner_List);
            CurrentView = ScreenType.SelectConnectedPlugin;
        }

        void ucSelectPluginContent_SelectScannerSPCI()
        {
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.SerialPortScanner);
            CurrentView = ScreenType.SelectFamily;

        }

        void ucSelectPluginContent_SelectScannerNOTConnected()
        {
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.FamilyList);
            CurrentView = ScreenType.SelectFamily;
        }
        #endregion mouse_click_events

        #region Views for Each Item In the Stackpanel

        /// <summary>
        /// Update the whole summary.
        /// </summary>
        private void UpdateConfigurationSummary()
        {
            // Needs the summary screen and a loaded scanner object. It refreshes the summary,
            // sends the name to the tab header and switches back to the summary view.
            ConfigSummaryScreen.UpdateConfigurationSummary();
            UpdateConfigurationName(_tabGUID, DOMScannerObj.ConfigName);
            CurrentView = ScreenType.ConfigSummaryStart;
        }


        /// <summary>
        /// To update the modified date for Save as Program and Load Scanner. Because this configuration is modified after it was opened.
        /// </summary>
        private void UpdateConfigModifiedDate()
        {
            // The date is stamped only while the tab has unsaved changes, so an unchanged
            // configuration keeps its original modified date. The value is local time from
            // DateTime.Now.
            if (!_IsSaved)
            {
                if (DOMScannerObj == null)
                    return; //For factory default case
                DOMScannerObj.ConfigFileModifiedDate = DateTime.Now;
            }
        }
        /// <summary>
        /// Update the whole summary.
        /// </summary>
        public void UpdateConfigurationTabHeader()
        {
            // Nothing happens until the summary screen has been built. The name is sent only when
            // the event has subscribers.
            if (ConfigSummaryScreen != null)
            {
                ConfigSummaryScreen.UpdateConfigurationSummary();
                if (UpdateConfigurationName != null)
                    UpdateConfigurationName(_tabGUID, DOMScannerObj.ConfigName);
            }
        }

        /// <summary>
        /// This function is to display the supported scanner model list for an associated plugin
        /// To provide the developer with a chance to understand the models that the plugin supports
        /// </summary>
        private void ShowModelList()
        {
            MessageDialog SupportedScanners = new MessageDialog();
            SupportedScanners.SetMessageDialogType(GlobalEnumerations.MessageDialogType.SUPPORTED_SCANNERS, DOMPlugin);
            SupportedScanners.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            SupportedScanners.ShowDialog();
        }

        private void ShowInfo()
        {
            MessageDialog InfoMessage = new MessageDialog();
            // ConnectedScanner is null for configurations loaded from a file or a scanner object,
            // and holds the RSM scanner when the configuration came from a USB-connected device.
            InfoMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.INFORMATION_PLUGIN_AND_SCANNER_INFO, DOMScannerObj, ConnectedScanner);
            InfoMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            InfoMessage.ShowDialog();
        }

        private void ShowAppDeveloperReport()
        {
            // Browser report of the plugin attributes, reached from the APP_DEVELOPER_REPORT
            // action.
            ApplicationManager.GetManager().ShowPluginAttribReport(DOMScannerObj);
        }

        /// <summary>
        /// This function will shows the app devolper report
        /// </summary>
        private void ShowAppDeveloperReportDialog()
        {
            // The popup returns the chosen report form, or null when nothing was chosen, in which
            // case nothing happens. Each choice is raised as a routed action and handled
            // synchronously by OnConfigMenuItemSelected: browser runs ShowAppDeveloperReport,
            // Excel writes the CSV and text writes the TXT report.
            ConfigPopupDialog ReportsPopup = new ConfigPopupDialog();
            ReportsPopup.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ReportsPopup.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.APP_DEV_REPORT_CHOICE, "");
            ReportsPopup.ShowDialog();

            if (ReportsPopup.ReturnDataObject != null)
            {
                GlobalEnumerations.OpenFileAs SelectedOption = (GlobalEnumerations.OpenFileAs)ReportsPopup.ReturnDataObject;

                if (SelectedOption.Equals(GlobalEnumerations.OpenFileAs.AS_BROWSER_REPORT))
                {
                    RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.APP_DEVELOPER_REPORT);
                }
                else if (SelectedOption.Equals(GlobalEnumerations.OpenFileAs.AS_EXCEL_REPORT))
                {
                    RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.CURRENT_CONFIG_GENERATE_APP_DEV_REPORT_CSV);
                }
                else if (SelectedOption.Equals(GlobalEnumerations.OpenFileAs.AS_TEXT_REPORT))
                {
                    RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.CURRENT_CONFIG_GENERATE_APP_DEV_REPORT_TXT);
                }
            }
        }


        /// <summary>
        /// This function will send the bar code report to email id.
        /// </summary>
        private void EmailBarCodes()
        {
            //if selected scanner is not connected then consider family
            if (String.IsNullOrEmpty(ConnectedScannerModelName))
            {
                // With no connected model, the family name is used and kept in the field, so later
                // barcode emails in this tab reuse it.
                ConnectedScannerModelName = DOMScannerObj.Family;

            }
            // When the email fails, a capacity failure gets its own dialog centred on the main
            // window. Any other failure gets the generic email error.
            if (!ApplicationManager.GetManager().Email2DBarcode(DOMScannerObj, ConnectedScannerModelName))
            {
                if (ApplicationManager.GetManager().BarcodeReportObj.Exceed2DbarcodeCapacity)
                {
                    MessageDialog ErrorMsg = new MessageDialog();
                    ErrorMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.QUESTION_EXCEED_2D_BARCODE_CAPACITY);
                    ErrorMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    ErrorMsg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    ErrorMsg.ShowDialog();
                    return;
                }
                else
                {
                    MessageDialog ErrorMsg = new MessageDialog();
                    ErrorMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ERROR_EMAIL_BARCODE_REPORT);
                    ErrorMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    ErrorMsg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// This function will send the Configuration report to email id.
        /// </summary>
        private void EmailConfiguration()
        {
            // A false result from EmailScannerConfiguration shows the same email error dialog that
            // the barcode email uses.
            if (!ApplicationManager.GetManager().EmailScannerConfiguration(DOMScannerObj))
            {
                MessageDialog ErrorMsg = new MessageDialog();
                ErrorMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ERROR_EMAIL_BARCODE_REPORT);
                ErrorMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                ErrorMsg.ShowDialog();
            }
        }

        /// <summary>
        /// This function will close the configuration tab when close icon is clicked.
        /// </summary>
        public void CloseConfigurationTab()
        {
            // Only a saved tab raises the close request, with the tab GUID as the event Source. An
            // unsaved tab shows a plain message box and stays open whatever the user clicks.
            if (_IsSaved)
            {
                RoutedEventArgs routedEventArgs = new RoutedEventArgs(TabCloseRequestedEvent, TabGUID);
                this.RaiseEvent(routedEventArgs);
            }
            else
            {
                MessageBox.Show("Data not saved,,,do you want to exit?");
            }
        }

        /// <summary>
        /// This function will refresh the USB connected list
        /// </summary>
        private void RefreshUSBConnectedList()
        {
            // Empties the plugin list, then starts the background worker and blocks in the modal
            // wait dialog until the refresh thread closes it.
            ucBusyIndicator.StartAnimation();

            SelectPluginScreen.ClearPlugInList();

            Mouse.OverrideCursor = Cursors.Wait;
            ucBusyIndicator.StartAnimation();
            // The handlers are attached for each run and removed again in
            // WaitDialogWorker_RunWorkerCompleted, so each run has exactly one DoWork and one
            // completion handler.
            WaitDialogWorker.DoWork += WaitDialogWorker_DoWork;
            WaitDialogWorker.RunWorkerCompleted += WaitDialogWorker_RunWorkerCompleted;
            IsWaitDialogActive = true;
            waitDialog = new WaitAnimationDialog();
            waitDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            // The dialog and IsWaitDialogActive are set before the worker starts, so the refresh
            // thread finds an open dialog to close. ShowDialog then keeps this call waiting until
            // that close.
            WaitDialogWorker.RunWorkerAsync();
            waitDialog.ShowDialog();
        }

        private void RefreshUSBConnectedListThread()
        {
            // Runs on its own thread. Only the control updates below are sent back to the UI
            // thread through the dispatcher.
            SelectPluginScreen.RefreshUSBList();
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
               delegate()
               {
                   // Re-enables the refresh item, stops the busy animation and restores the
                   // cursor. The flag check makes sure the wait dialog is closed once even when
                   // several refreshes overlap.
                   ucConfigTabMenu.mniRefreshList.IsEnabled = true;
                   ucBusyIndicator.StopAnimation();
                   Mouse.OverrideCursor = Cursors.Arrow;
                   if (IsWaitDialogActive)
                   {
                       waitDialog.Close();
                       IsWaitDialogActive = false;
                   }
               }));
        }

        /// <summary>
        /// This function will set the necessary variables for BACK button
        /// </summary>
        private void BackButton_Clicked()
        {
            // The busy indicator is hidden before any screen change.
            ucBusyIndicator.Visibility = Visibility.Collapsed;

            // Back moves one step along the wizard: ConfigModify to summary, summary to plugin
            // list, plugin list to family, family to start, and the connected plugin list straight
            // to start. On the start screen it raises the close request whatever the saved state
            // is.
            switch (CurrentView)
            {
                case ScreenType.SelectPluginStart:
                    {
                        RoutedEventArgs routedEventArgs = new RoutedEventArgs(TabCloseRequestedEvent, TabGUID);
                        this.RaiseEvent(routedEventArgs);
                        return;
                    }
                case ScreenType.SelectFamily:
                    {
                        ucSelectPluginContent.ucSelectPluginStart.HideNoPugInError();
                        CurrentView = ScreenType.SelectPluginStart;
                        break;
                    }
                case ScreenType.SelectPlugin:
                    {
                        CurrentView = ScreenType.SelectFamily;
                        break;
                    }
                case ScreenType.ConfigSummaryStart:
                    {
                        CurrentView = ScreenType.SelectPlugin;
                        break;
                    }
                case ScreenType.ConfigModify:
                    {
                        CurrentView = ScreenType.ConfigSummaryStart;
                        break;
                    }
                case ScreenType.SelectConnectedPlugin:
                    {
                        ucSelectPluginContent.ucSelectPluginStart.HideNoPugInError();
                        CurrentView = ScreenType.SelectPluginStart;
                        break;
                    }
            }
        }

        /// <summary>
        /// This function will load the saved configuration file and proceed with all related steps..
        /// </summary>
        /// <param name="FileName">File name to open</param>
        private void LoadConfiguration(string FileName, bool SPCIOnly)
        {
            // Opens a saved configuration file into a separate scanner object and checks it
            // against every local RSM scanner that is not incompatible before showing the load
            // popup. A null file name returns at once, and so does an empty result from
            // GetScanner.
            if (FileName == null)
            {
                return;
            }
            ApplicationManager ConfigManager = ApplicationManager.GetManager();

            Scanner DummyScannerObj = null;
            DummyScannerObj = ConfigManager.GetScanner(FileName);

            if (DummyScannerObj != null)
            {
                // An outdated file only produces a warning. The load continues.
                if (DummyScannerObj.State == GlobalEnumerations.ScannerObjectStates.LoadedOutDated_WarnVersion)
                {
                    ShowOutdatedConfigError();
                }

                FindScannerFlow ScannerFlow = new FindScannerFlow();
                ConfigPopupDialog ConfigurationPopup = new ConfigPopupDialog();
                ScannerFlow.Conntext = GlobalEnumerations.ScannerContext.CONFIGURATION;
                ScannerFlow.Mode = GlobalEnumerations.FindScannerMode.LOAD;
                ScannerFlow.ConfigurationFile = FileName;
                ScannerFlow.ScannerObject = DummyScannerObj;

                List<RSMScanner> scanners;
                // Each local scanner that is not INCOMPATIBLE is checked. When the plugin state is
                // not VALID, its firmware is compared with the firmware recorded in the file's
                // incompatible MDF data if present, otherwise with the plugin's firmware.
                if (ConfigManager.RSMControl.GetLocalScanners(out scanners) == RSMStatus.OK && scanners != null)
                {
                    for (int i = 0; i < scanners.Count; i++)
                    {
                        if (ConfigManager.RSMScannerCompatibility(scanners[i], DummyScannerObj) != GlobalEnumerations.ConfigurationCompatibilities.INCOMPATIBLE)
                        {
                            GlobalEnumerations.FirmwareCompareReturnCodes FirmwareCompare;
                            if (DummyScannerObj.PluginState != GlobalEnumerations.PluginStates.VALID)
                            {
                                Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> IncompatibleData = ApplicationManager.GetManager().GetIncompatibleMDFData(FileName);
                                FirmwareCompare = ConfigManager.CompareFirmware(scanners[i].Firmware,
                                    IncompatibleData.ContainsKey(GlobalEnumerations.IncompatibleMDFInfo.FIRMWARE_VERSION)
                                        ? IncompatibleData[GlobalEnumerations.IncompatibleMDFInfo.FIRMWARE_VERSION]
                                        : DummyScannerObj.Plugin.Firmware);
                            }
                            else
                            {
                                FirmwareCompare = ConfigManager.CompareFirmware(scanners[i].Firmware, DummyScannerObj.Plugin.Firmware);
                            }

                            // Only a scanner whose firmware compares as HIGHER_TO_CURRENT triggers
                            // the extra checks. A programmed multicode setting with MDF support,
                            // or a mismatched ADF version, shows a warning and ends the load.
                            if (FirmwareCompare == GlobalEnumerations.FirmwareCompareReturnCodes.HIGHER_TO_CURRENT)
                            {
                                if (DummyScannerObj.IsMDFSupported && IsMulticodeProgrammed(DummyScannerObj))
                                {
                                    ShowMulticodeLoadConfigError();
                                    return;
                                }
                                if (DummyScannerObj.IsADFSupported)
                                {
                                    if (DummyScannerObj.ID == 0)
                                    {
                                        // An ID of 0 takes the Id of the first matching scanner,
                                        // so that scanner's ADF version is the one compared. Later
                                        // scanners keep that ID.
                                        DummyScannerObj.ID = scanners[i].Id;
                                    }
                                    if (ApplicationManager.GetManager().IsAdfVersionMismatched(DummyScannerObj))
                                    {
                                        ShowAdfLoadConfigError();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                // The DSL path calls this with SPCIOnly true and gets the family-selection popup.
                // The normal load gets the standard configuration load popup.
                if (SPCIOnly)
                {
                    ConfigurationPopup.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CONFIGURATION_SPCIFamilySelectionDifferent, ScannerFlow);
                }
                else
                {
                    ConfigurationPopup.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CONFIGURATION_LOAD, ScannerFlow);
                }
                ConfigurationPopup.Owner = ApplicationManager.GetManager().MainWindowObject as Window; //Dialog boxes in config tab should always display with respect to parent screen

                ConfigurationPopup.ShowDialog();

                if (ConfigurationPopup.ReturnDataObject != null)
                {
                    // A string result has the type name "System.String", which upper-cases to a
                    // value ending in "STRING". Only the exact text "DSL" then raises
                    // PROCESS_NEW_FILE with the file name. This control's dispatcher has no case
                    // for that action, so other handlers of the routed event must act on it.
                    if ((ConfigurationPopup.ReturnDataObject.GetType().ToString().ToUpper().EndsWith("STRING"))
                        && ((ConfigurationPopup.ReturnDataObject as string).Equals("DSL")))
                    {
                        RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.PROCESS_NEW_FILE, FileName, true);
                    }
                }

                // PROCEED opens a second popup. APPLY, NO or CHANGE_YELLOW there start
                // ContinueLoadToScanner again, nested inside the call that may have led here.
                if (ConfigurationPopup.MsgAction == GlobalEnumerations.MessageActionType.PROCEED)
                {
                    ConfigurationPopup = new ConfigPopupDialog();
                    ConfigurationPopup.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CONFIGURATION_SPCIFamilySelectionDifferent2, null);
                    ConfigurationPopup.Owner = ApplicationManager.GetManager().MainWindowObject as Window; //Dialog boxes in config tab should always display with respect to parent screen
                    ConfigurationPopup.ShowDialog();
                    if ((ConfigurationPopup.MsgAction == GlobalEnumerations.MessageActionType.APPLY) ||
                        (ConfigurationPopup.MsgAction == GlobalEnumerations.MessageActionType.NO) ||
                        (ConfigurationPopup.MsgAction == GlobalEnumerations.MessageActionType.CHANGE_YELLOW))
                    {
                        ContinueLoadToScanner();
                    }
                }
            }
        }


        /// <summary>
        /// Warning shown by LoadConfiguration when a scanner with newer firmware meets a file that
        /// has a programmed multicode setting. The load stops after it.
        /// </summary>
        private void ShowMulticodeLoadConfigError()
        {
            MessageDialog ErrMsg = new MessageDialog();
            ErrMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.WARNING_LOADED_CONFIG_CONTAINS_MULTIPLE_UPC);
            ErrMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ErrMsg.ShowDialog();
        }

        private void ShowAdfLoadConfigError()
        {
            // Warning shown by LoadConfiguration when the file's ADF version does not match a
            // scanner with newer firmware. The load stops after it.
            MessageDialog ErrMsg = new MessageDialog();
            ErrMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.WARNING_LOADED_CONFIG_CONTAINS_HIGHER_ADF);
            ErrMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ErrMsg.ShowDialog();
        }

        private void ShowOutdatedConfigError()
        {
            // The arrow cursor is set first, so the warning is not shown under the wait cursor.
            Mouse.OverrideCursor = Cursors.Arrow;
            MessageDialog ErrMsg = new MessageDialog();
            ErrMsg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.WARNING_LOADED_CONFIG_CONTAINS_OUTDATED_MDF);
            ErrMsg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ErrMsg.ShowDialog();
        }

        private bool IsMulticodeProgrammed(Scanner scnObj)
        {
            if (scnObj != null)
            {
                // Looks at the raw parameter keyed "834". A value starting with "0x00 ", including
                // the trailing space, returns false, and any other value returns true. For
                // example, "0x00 0x01" gives false and "0x01 0x00" gives true, while "0x00" alone,
                // with no space, gives true. A null scanner or a missing key gives false.
                if (scnObj.RawParameterDictionary.ContainsKey("834"))
                {
                    if (scnObj.RawParameterDictionary["834"].CurrentValue.Value.StartsWith("0x00 "))
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This function will show error messages will will be raised based on the exceptions we get.
        /// </summary>
        /// <param name="fileName">current file name</param>
        private void ShowInvalidConfiguratinError(string fileName)
        {
            // The dialog receives only the last path segment of the given name.
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.ERROR_INVALID_CONFIGURATION_FILE, GetShortName(fileName));
        }

        /// <summary>
        /// This function will show unable to find plugin with that name exception.
        /// </summary>
        /// <param name="fileName">file name</param>
        private void ShowConfigurationPluginNotFoundError(string fileName)
        {
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.ERROR_CONFIGURATION_PLUGIN_MISSING, GetShortName(fileName));
        }

        /// <summary>
        /// This function will show configuration read error
        /// </summary>
        private void ShowConfigurationReadError()
        {
            // Shown for files with an invalid format and for files that do not exist.
            ShowMessageDialog(GlobalEnumerations.MessageDialogType.ERROR_CONFIGURATION_FILE_CORRUPT, null);
        }

        /// <summary>
        /// This function will get file name from the full path
        /// </summary>
        /// <param name="fileName">full file name</param>
        /// <returns></returns>
        private string GetShortName(string fileName)
        {
            string shortFile = string.Empty;
            // Returns the text after the last backslash. For example, "C:\cfg\a.scncfg" gives
            // "a.scncfg", and a name without a backslash comes back whole. Split always returns at
            // least one element for a non-null string.
            string[] fileArray = fileName.Split('\\');
            if (fileArray.Length > 0)
            {
                shortFile = fileArray[fileArray.Length - 1];
            }
            return shortFile;
        }

        /// <summary>
        /// This function is used to show message dialog
        /// </summary>
        /// <param name="messageDialogType">messageDialogType</param>
        /// <param name="obj">filename or null</param>
        private void ShowMessageDialog(GlobalEnumerations.MessageDialogType messageDialogType, object obj)
        {
            // Shared helper: shows a modal dialog of the given type, with the optional file name
            // or null, owned by the main window.
            MessageDialog ErrorMessage = new MessageDialog();
            ErrorMessage.SetMessageDialogType(messageDialogType, obj);
            ErrorMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ErrorMessage.ShowDialog();
        }

        /// <summary>
        /// This function will load the required screen based on the view selected.
        /// </summary>
        /// <param name="viewToShow">view to show</param>
        private void ShowTabItemContent(ScreenType viewToShow)
        {
            //Trace time taken by this below function
            Stopwatch timer = new Stopwatch();

            // Each view change hides the busy indicator, shows the screen and then sets the tab
            // menu's view state to match.
            ucBusyIndicator.Visibility = Visibility.Collapsed;

            switch (viewToShow)
            {
                case ScreenType.SelectPluginStart:
                    {
                        // The start screen is never rebuilt. ShuffleScreens only shows it again,
                        // and in doing so also drops any open modify screen.
                        ShuffleScreens(ScreenType.SelectPluginStart);

                        ucConfigTabMenu.CurrentView = ConfigTabMenu.ViewState.LEADING_SCREENS_NO_PLUGINS;
                        break;
                    }
                case ScreenType.SelectFamily:
                    {
                        // The stopwatch time is written to the trace output. The view change does
                        // not depend on it.
                        timer.Start();
                        ShowSelectFamilyScreen();
                        timer.Stop();
                        Trace.Write("New approach image library family page loading " + timer.Elapsed.Hours + " Hours, " + timer.Elapsed.Minutes + " Minutes and " + timer.Elapsed.Seconds + ". this amounts to a total of " + timer.Elapsed.TotalMilliseconds + " ms");
                        ucConfigTabMenu.CurrentView = ConfigTabMenu.ViewState.LEADING_SCREENS;
                        break;
                    }
                case ScreenType.SelectPlugin:
                    {
                        timer.Start();
                        ShowSelectPluginScreen();
                        timer.Stop();
                        Trace.Write("New approach image library specific plug-in page loading " + timer.Elapsed.Hours + " Hours, " + timer.Elapsed.Minutes + " Minutes and " + timer.Elapsed.Seconds + ". this amounts to a total of " + timer.Elapsed.TotalMilliseconds + " ms");
                        ucConfigTabMenu.CurrentView = ConfigTabMenu.ViewState.LEADING_SCREENS;
                        break;
                    }
                case ScreenType.ConfigSummaryStart:
                    {
                        timer.Start();
                        ShowConfigStartScreen();
                        timer.Stop();
                        Trace.Write("New approach image library specific plug-in config summary page loading " + timer.Elapsed.Hours + " Hours, " + timer.Elapsed.Minutes + " Minutes and " + timer.Elapsed.Seconds + ". this amounts to a total of " + timer.Elapsed.TotalMilliseconds + " ms");
                        ucConfigTabMenu.CurrentView = ConfigTabMenu.ViewState.CONFIG_DEF;
                        // A fully loaded scanner object that lacks the SSI programming protocol
                        // gets its load-to-scanner menu item disabled.
                        if (DOMScannerObj.State.Equals(GlobalEnumerations.ScannerObjectStates.ValidLoaded) &&
                                !DOMScannerObj.SupportedEProgrammingProtocols.Contains(GlobalEnumerations.EConfigurationProtocols.SSI))
                        {
                            ucConfigTabMenu.DisableLoadToScanner = true;
                        }
                        break;
                    }
                case ScreenType.ConfigModify:
                    {
                        ShowModifyConfigurationView();
                        ucConfigTabMenu.CurrentView = ConfigTabMenu.ViewState.CONFIG_DEF;
                        // The modify view applies the SSI check without also requiring the
                        // ValidLoaded state.
                        if (!DOMScannerObj.SupportedEProgrammingProtocols.Contains(GlobalEnumerations.EConfigurationProtocols.SSI))
                        {
                            ucConfigTabMenu.DisableLoadToScanner = true;
                        }
                        break;
                    }
                case ScreenType.SelectConnectedPlugin: //this is a screen in between SelectPlugin and ConfigSummary screens
                    {
                        // CurrentView already equals SelectConnectedPlugin here, so the list is
                        // rebuilt behind the wait dialog. The plugin count read below is the
                        // result of that refresh.
                        ShowSelectPluginScreen();

                        ucConfigTabMenu.CurrentView = SelectPluginScreen.PluginCount == 0
                            ? ConfigTabMenu.ViewState.LEADING_SCREENS_NO_PLUGINS
                            : ConfigTabMenu.ViewState.LEADING_SCREENS;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        private void ShowSelectFamilyScreen()
        {

            // Any existing family screen is removed first, so every visit builds a fresh one. The
            // loop stops right after the removal because it must not continue over the changed
            // collection.
            foreach (UIElement element in grdConfigUserController.Children)
            {
                if (element is SelectFamily)
                {
                    grdConfigUserController.Children.Remove(element);
                    SelectFamilyScreen = null;
                    LoadedScreens.Remove(ScreenType.SelectFamily);

                    break;
                }
            }
            // After the removal above, the registry normally no longer lists SelectFamily, so a
            // new screen is built and registered only when LoadNewController succeeds.
            if (!LoadedScreens.Contains(ScreenType.SelectFamily))
            {
                SelectFamilyScreen = new SelectFamily();
                SelectFamilyScreen.ScannerFamilySelected += TempFamily_ScannerFamilySelected;
                if (LoadNewController(SelectFamilyScreen))
                    LoadedScreens.Add(ScreenType.SelectFamily);
            }
            else
            {
                ShuffleScreens(ScreenType.SelectFamily);
            }
        }

        /// <summary>
        /// This is the family selected event handler
        /// </summary>
        /// <param name="SelectedItem"></param>
        void TempFamily_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            // The family is stored before the view changes because ShowSelectPluginScreen passes
            // CurrentFamily to the new plugin list.
            CurrentFamily = SelectedItem;
            CurrentView = ScreenType.SelectPlugin;
            NGHelpProvider.SetTabScreenState(NGHelpProvider.CurrentTab, HelpScreenState.SpecificPlugInPatch);
        }

        private void ShowSelectPluginScreen()
        {

            // As with the family screen, any existing plugin list is removed so that each visit
            // starts from a new control.
            foreach (UIElement element in grdConfigUserController.Children)
            {
                if (element is SelectPlugin)
                {
                    grdConfigUserController.Children.Remove(element);
                    SelectPluginScreen = null;
                    LoadedScreens.Remove(ScreenType.SelectPlugin);
                    break;
                }
            }

            if (CurrentView == ScreenType.SelectConnectedPlugin)
            {

                // The connected list is added to the grid first. Its USB refresh then runs on a
                // separate thread while the modal wait dialog blocks this method until the thread
                // closes it.
                SelectPluginScreen = new SelectPlugin(true);
                SelectPluginScreen.NoPluginsError += new SelectPlugin.NoPluginsErrorDelegate(SelectPluginScreen_NoPluginsError);
                LoadPlugInList();


                ucBusyIndicator.StartAnimation();

                Mouse.OverrideCursor = Cursors.Wait;

                ucBusyIndicator.StartAnimation();
                WaitDialogWorker.DoWork += WaitDialogWorker_DoWork;
                WaitDialogWorker.RunWorkerCompleted += WaitDialogWorker_RunWorkerCompleted;
                IsWaitDialogActive = true;
                waitDialog = new WaitAnimationDialog();
                waitDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                WaitDialogWorker.RunWorkerAsync();
                waitDialog.ShowDialog();
            }
            else
            {
                // The offline list is filtered by the chosen family. The family is set after the
                // control is in the grid and before RefreshPlugInList fills it synchronously.
                SelectPluginScreen = new SelectPlugin(false);
                SelectPluginScreen.NoPluginsError += new SelectPlugin.NoPluginsErrorDelegate(SelectPluginScreen_NoPluginsError);
                LoadPlugInList();
                SelectPluginScreen.CurrentFamily = CurrentFamily;
                SelectPluginScreen.RefreshPlugInList();
            }




            // The selection handler is attached after the list is filled. On the connected path
            // that happens only after the wait dialog has closed.
            SelectPluginScreen.PluginlSelected += new SelectPlugin.PluginSelectedDelegate(TempPlugin_PluginSelected);
            SelectPluginScreen.ToggleHelpGuides();
            this.Cursor = Cursors.Arrow;
        }

        void WaitDialogWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The thread copies the UI thread's culture and UI culture so its work uses the same
            // culture settings. DoWork returns right after starting it, so the worker's completion
            // fires while the refresh may still be running. The refresh thread closes the wait
            // dialog on its own.
            Thread workingThread = new Thread(RefreshUSBConnectedListThread);
            workingThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            workingThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            workingThread.Start();
        }

        void WaitDialogWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Removes both handlers after each run, matching the additions made before
            // RunWorkerAsync.
            WaitDialogWorker.RunWorkerCompleted -= WaitDialogWorker_RunWorkerCompleted;
            WaitDialogWorker.DoWork -= WaitDialogWorker_DoWork;
        }
        /// <summary>
        /// Adds the current plugin list to the grid and registers it, or only reshows it when the
        /// registry already lists SelectPlugin.
        /// </summary>
        private void LoadPlugInList()
        {
            if (!LoadedScreens.Contains(ScreenType.SelectPlugin))
            {
                if (LoadNewController(SelectPluginScreen))
                    LoadedScreens.Add(ScreenType.SelectPlugin);
            }
            else
            {
                ShuffleScreens(ScreenType.SelectPlugin);
            }
        }

        void SelectPluginScreen_NoPluginsError()
        {

            // The sleep blocks the thread that raised the error for two seconds. The cursor reset,
            // the no-plugin message and the return to the start screen then run on the UI
            // dispatcher.
            Thread.Sleep(2000);
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
               delegate()
               {
                   Mouse.OverrideCursor = Cursors.Arrow;
                   ucSelectPluginContent.ucSelectPluginStart.ShowNoPugInError();
                   CurrentView = ScreenType.SelectPluginStart;
               }));
        }
        /// <summary>
        /// This function will load the selected scanner plug in
        /// </summary>
        /// <param name="SelectedItem">Selected PlugIn from the list</param>
        void TempPlugin_PluginSelected(ScannerPlugInVersion SelectedItem)
        {
            // Loads the chosen plugin into a new scanner object and then opens the modify screen
            // in WIZARD mode, so choosing a plugin leads straight into the wizard.
            try
            {
                DOMPlugin = SelectedItem;
                LoadDOM();
                CurrentView = ScreenType.ConfigSummaryStart;
                OnConfigWizardStart(null, null);
            }
            catch (Exception)
            {
                // After any failure the view falls back one step. From the connected list it goes
                // to start, from SelectPlugin to family, and from any other view to the plugin
                // list. For example, a failure thrown by LoadDOM() while the offline list is shown
                // leaves CurrentView at SelectPlugin and ends on family selection.
                ShowApplicationFileCorruption();
                if (CurrentView == ScreenType.SelectConnectedPlugin)
                {
                    CurrentView = ScreenType.SelectPluginStart;
                }
                else if (CurrentView != ScreenType.SelectPlugin)
                {
                    CurrentView = ScreenType.SelectPlugin;
                }
                else
                {
                    CurrentView = ScreenType.SelectFamily;
                }
            }
        }

        /// <summary>
        /// This function will load the DOM from the current DOM Plugin
        /// </summary>
        private void LoadDOM()
        {
            // Builds a scanner object from DOMPlugin and adds all attributes to it. Only a
            // ValidLoaded result is kept: it takes its name from _ConfigFileName, replaces
            // DOMPlugin with the scanner's own plugin and shows the summary. Anything else throws,
            // and TempPlugin_PluginSelected catches it.
            DOMConfig = ApplicationManager.GetManager();
            DOMScannerObj = DOMConfig.GetScanner(DOMPlugin, null);
            ApplicationManager.GetManager().AddAllAttributes(DOMScannerObj);

            if ((DOMScannerObj != null) &&
                (DOMScannerObj.State.Equals(GlobalEnumerations.ScannerObjectStates.ValidLoaded)))
            {
                DOMScannerObj.ConfigName = _ConfigFileName;
                DOMPlugin = DOMScannerObj.Plugin;
                CurrentView = ScreenType.ConfigSummaryStart;
                EnablePrintAndEmailBarcodeMenuItem();
            }
            else
            {
                throw new ApplicationException("Critical Error");
            }
        }
        /// <summary>
        /// This object is used to upadte configname with cloned/migrated filename
        /// </summary>
        public void MigrationConfigNameUpdate()
        {
            // Copies ConfigName into ConfigFileName without ".scncfg". SaveConfiguration then sees
            // no extension and builds "ConfigName.scncfg", so the cloned or migrated name becomes
            // the default save name.
            if (DOMScannerObj != null)
                DOMScannerObj.ConfigFileName = DOMScannerObj.ConfigName;
        }
        /// <summary>
        /// Override function for LoadDom using Scanner object
        /// </summary>
        /// <param name="objScanner"></param>
        public void LoadDOM(Scanner objScanner)
        {
            // Takes the given scanner object as it is, with no state check. A null object throws,
            // and ConnectedScanner is cleared because no physical device is involved.
            DOMConfig = ApplicationManager.GetManager();
            DOMScannerObj = objScanner;
            ConnectedScanner = null;
            if (DOMScannerObj == null)
            {
                throw new ApplicationException("Critical Error");
            }
            DOMPlugin = DOMScannerObj.Plugin;
            CurrentView = ScreenType.ConfigSummaryStart;
            EnablePrintAndEmailBarcodeMenuItem();
        }
        /// <summary>
        /// This function will load the desired config file.
        /// </summary>
        /// <param name="strConfigLocation">File Name</param>
        public void LoadDOM(string strConfigLocation)
        {
            // Reads the file into a scanner object. Invalid, plugin-missing, unreadable and
            // no-parameter states each show their dialog and then request that the tab close.
            // Every other state, outdated ones included, goes on to the summary.
            DOMConfig = ApplicationManager.GetManager();
            DOMScannerObj = DOMConfig.GetScanner(strConfigLocation);
            ConnectedScanner = null;
            if (DOMScannerObj == null)
            {
                throw new ApplicationException("Critical Error");
            }

            bool hasError = false;
            switch (DOMScannerObj.State)
            {
                case GlobalEnumerations.ScannerObjectStates.InvalidLoaded:
                    {
                        ShowInvalidConfiguratinError(strConfigLocation);
                        hasError = true;
                        break;
                    }
                case GlobalEnumerations.ScannerObjectStates.LoadedWithError_PluginNotFoundInPluginDatabase:
                    {
                        ShowConfigurationPluginNotFoundError(strConfigLocation);
                        hasError = true;
                        break;
                    }
                case GlobalEnumerations.ScannerObjectStates.InvalidFormat:
                case GlobalEnumerations.ScannerObjectStates.NonExistingFile:
                    {
                        ShowConfigurationReadError();
                        hasError = true;
                        break;
                    }
                case GlobalEnumerations.ScannerObjectStates.ValidLoaded_ConfigurableParametersNotProvided:
                    {
                        ShowMessageDialog(GlobalEnumerations.MessageDialogType.ERROR_CONFIG_MISSING_OR_NO_UEP, null);
                        hasError = true;
                        break;
                    }
            }

            // The close request carries the tab GUID as its Source, so the owner can find and
            // remove this tab.
            if (hasError)
            {
                RoutedEventArgs routedEventArgs = new RoutedEventArgs(TabCloseRequestedEvent, TabGUID);
                this.RaiseEvent(routedEventArgs);
                return;
            }

            DOMPlugin = DOMScannerObj.Plugin;
            CurrentView = ScreenType.ConfigSummaryStart;
            EnablePrintAndEmailBarcodeMenuItem();
        }

        /// <summary>
        /// This function will load the scanner plug in information showing the models connected to the PC.
        /// </summary>
        /// <param name="scanner"></param>
        public bool LoadDOM(RSMScanner scanner)
        {
            // The connected scanner and its model name are stored before the result is checked, so
            // they are kept even when the load fails. Error states restore the arrow cursor, show
            // their dialog and return false. A null scanner object returns false with no dialog.
            DOMConfig = ApplicationManager.GetManager();
            DOMScannerObj = DOMConfig.GetScanner(scanner);
            ConnectedScanner = scanner;
            ConnectedScannerModelName = scanner.Model;

            if (DOMScannerObj != null)
            {
                switch (DOMScannerObj.State)
                {
                    case GlobalEnumerations.ScannerObjectStates.InvalidLoaded:
                        {
                            Mouse.OverrideCursor = Cursors.Arrow;
                            ShowInvalidConfiguratinError(NGConfigTabContent.Properties.NGConfigTabContentRes.UsbConnectedScanner + " " + scanner.SerialNumber);
                            return false;
                        }
                    case GlobalEnumerations.ScannerObjectStates.LoadedWithError_PluginNotFoundInPluginDatabase:
                        {
                            Mouse.OverrideCursor = Cursors.Arrow;
                            ShowConfigurationPluginNotFoundError(NGConfigTabContent.Properties.NGConfigTabContentRes.UsbConnectedScanner + " " + scanner.SerialNumber);
                            return false;
                        }
                    case GlobalEnumerations.ScannerObjectStates.InvalidFormat:
                    case GlobalEnumerations.ScannerObjectStates.NonExistingFile:
                        {
                            Mouse.OverrideCursor = Cursors.Arrow;
                            ShowConfigurationReadError();
                            return false;
                        }
                    case GlobalEnumerations.ScannerObjectStates.ValidLoaded_NonProgrammable:
                        {
                            // Non-programmable scanners get the invalid XML dialog, labelled with
                            // the USB scanner text and serial number cut to its last path segment.
                            string fileName = GetShortName(NGConfigTabContent.Properties.NGConfigTabContentRes.UsbConnectedScanner + " " + scanner.SerialNumber);
                            MessageDialog ErrorMessage = new MessageDialog();
                            ErrorMessage.SetMessageDialogType(GlobalEnumerations.MessageDialogType.APP_IO_ERROR_INVALID_XML_FILE, fileName);
                            ErrorMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            ErrorMessage.ShowDialog();

                            return false;
                        }

                    default:
                        {
                            // Every remaining state is accepted. When the cable setting changed, a
                            // notice follows, and only then does the method return true.
                            DOMPlugin = DOMScannerObj.Plugin;
                            CurrentView = ScreenType.ConfigSummaryStart;
                            EnablePrintAndEmailBarcodeMenuItem();
                            if (DOMScannerObj.IsCableSettingChanged)
                            {
                                MessageDialog CableLimitationDia = new MessageDialog();
                                CableLimitationDia.SetMessageDialogType(GlobalEnumerations.MessageDialogType.INFORMATION_CABLE_LIMIT_CHANGE);
                                CableLimitationDia.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                CableLimitationDia.ShowDialog();
                            }
                            return true;
                        }
                }
            }
            return false;
        }

        /// <summary>
        /// This function is to load the plugin associated with the scanner
        /// </summary>
        /// <param name="scanner"></param>
        public bool LoadDOM(SPCIScanner scanner)
        {
            // Unlike the RSM overload, this one leaves ConnectedScanner and
            // ConnectedScannerModelName unchanged, so ShowInfo and EmailBarCodes see values from
            // any earlier connected-scanner load.
            DOMConfig = ApplicationManager.GetManager();
            DOMScannerObj = DOMConfig.GetScanner(scanner);

            if (DOMScannerObj != null)
            {
                if (DOMScannerObj.State == GlobalEnumerations.ScannerObjectStates.InvalidLoaded)
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                    ShowInvalidConfiguratinError(NGConfigTabContent.Properties.NGConfigTabContentRes.Rs232ScannerConnect_Message + scanner.PortNumber);
                    return false;
                }
                if (DOMScannerObj.State == GlobalEnumerations.ScannerObjectStates.LoadedWithError_PluginNotFoundInPluginDatabase)
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                    ShowConfigurationPluginNotFoundError(NGConfigTabContent.Properties.NGConfigTabContentRes.Rs232ScannerConnect_Message + scanner.PortNumber);
                    return false;
                }
                if (DOMScannerObj.State == GlobalEnumerations.ScannerObjectStates.InvalidFormat
                    || DOMScannerObj.State == GlobalEnumerations.ScannerObjectStates.NonExistingFile)
                {
                    Mouse.OverrideCursor = Cursors.Arrow;
                    ShowConfigurationReadError();
                    return false;
                }
                // Only the invalid, plugin-missing and unreadable states are rejected here. Every
                // other state, non-programmable included, goes on to the summary and returns true.
                DOMPlugin = DOMScannerObj.Plugin;
                CurrentView = ScreenType.ConfigSummaryStart;
                EnablePrintAndEmailBarcodeMenuItem();
                return true;
            }

            //Should never come here, but if control comes here..
            return false;
        }

        /// <summary>
        /// This function will raise an event with NGConfigMenuActionItem to hold which item was clicked
        /// </summary>
        /// <param name="GlobalAction">Identifier which object initiated this event</param>
        /// <param name="Data">Aditional data to pass around </param>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction, Object Data, bool Flag)
        {
            // Also carries a data object and a flag. LoadConfiguration uses this form to pass the
            // file name and true with PROCESS_NEW_FILE.
            NGGlobalActionsRoutedEventArgs args = new NGGlobalActionsRoutedEventArgs();
            args.ConfigMenuAction = GlobalAction;
            args.DataObject = Data;
            args.Flag = Flag;
            args.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(args);
        }
        /// <summary>
        /// This function will load the configuration summary screen. IT IS SAFE TO UPDATE THE OGVERVIEW SCREEN HERE.
        /// </summary>
        private void ShowConfigStartScreen()
        {
            // The summary screen is built once per tab from the plugin and scanner object current
            // at that moment. Later visits reuse it, and CurrentModel is pushed to it whenever one
            // is set.
            if (ConfigSummaryScreen == null)
            {
                ConfigSummaryScreen = new ConfigStart(ref DOMPlugin, ref DOMScannerObj);
            }
            if (CurrentModel != null)
            {
                ConfigSummaryScreen.CurrentModel = CurrentModel;
            }
            if (!LoadedScreens.Contains(ScreenType.ConfigSummaryStart))
            {
                if (LoadNewController(ConfigSummaryScreen))
                    LoadedScreens.Add(ScreenType.ConfigSummaryStart);
            }
            else
            {
                ShuffleScreens(ScreenType.ConfigSummaryStart);
            }
        }

        /// <summary>
        /// This function will handle the Dropped events from dynamic attributes grid
        /// </summary>
        private void OnConfigDynamicItemChangeRequest(object sender, RoutedEventArgs e)
        {
            //check for selected plugin.. If no plugin is selected disable this function.
            if (DOMScannerObj == null)
            {
                // These checks match the guard in OnConfigMenuItemSelected: a null, not
                // ValidLoaded or parameterless scanner object shows the application error, and a
                // prohibited name stops the request.
                ShowApplicationError();
                return;
            }
            if ((DOMScannerObj.State != GlobalEnumerations.ScannerObjectStates.ValidLoaded) ||
                (DOMScannerObj.ScannerParameters.Count == 0))
            {
                ShowApplicationError();
                return;
            }

            if (!SendProhibitedNameError())
            {
                return;
            }

            // Item requests always open the modify screen in EDIT mode, as opposed to the WIZARD
            // mode set by OnConfigWizardStart.
            CurrentWizardMode = GlobalEnumerations.ConfigWizardMode.EDIT;

            NGConfigSummaryDynamicRoutedEventArgs Arguments = e as NGConfigSummaryDynamicRoutedEventArgs;
            if (Arguments != null)
            {
                ConfigModifyView = Arguments.ChangeItem;
                // The menu name matters only for UPC_SYMBOLOGY, which ShowModifyConfigurationView
                // passes on to the modify screen.
                SelectedMenuTitle = Arguments.MenuName;
            }
            CurrentView = ScreenType.ConfigModify;
        }
        /// <summary>
        /// This function will handle the items drop-down menu item selections and load the details accordingly.
        /// </summary>
        private void OnConfigItemChangeRequest(object sender, RoutedEventArgs e)
        {

            //check for selected plugin.. If no plugin is selected disable this function.
            if (DOMScannerObj == null)
            {
                ShowApplicationError();
                return;
            }
            if ((DOMScannerObj.State != GlobalEnumerations.ScannerObjectStates.ValidLoaded) ||
                (DOMScannerObj.ScannerParameters.Count == 0))
            {
                ShowApplicationError();
                return;
            }

            if (!SendProhibitedNameError())
            {
                return;
            }

            CurrentWizardMode = GlobalEnumerations.ConfigWizardMode.EDIT;

            // Plain item requests set only the item. SelectedMenuTitle keeps whatever value the
            // last dynamic request left.
            NGConfigChangeItemRoutedEventArgs Arguments = e as NGConfigChangeItemRoutedEventArgs;
            if (Arguments != null)
            {
                ConfigModifyView = Arguments.ChangeItem;
            }
            CurrentView = ScreenType.ConfigModify;
        }
        private void OnConfigWizardStart(object sender, RoutedEventArgs e)
        {
            // WIZARD mode makes ShowModifyConfigurationView open the modify screen on
            // ADVANCED_SETTINGS, whatever ConfigModifyView holds.
            CurrentWizardMode = GlobalEnumerations.ConfigWizardMode.WIZARD;
            CurrentView = ScreenType.ConfigModify;
        }

        /// <summary>
        /// Returns false only when the configuration name is prohibited and the user answers Yes or
        /// No. In that case the name is reset to the default. Any other answer allows the action.
        /// </summary>
        public bool SendProhibitedNameError()
        {
            bool bOkay = true;

            // A true result from ValidateConfigurationName is treated as a prohibited name, and
            // the dialog shows the current ConfigName.
            if (ApplicationManager.GetManager().ValidateConfigurationName(DOMScannerObj))
            {
                MessageDialog ValidateMessage = new MessageDialog();
                ValidateMessage.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.ERROR_DOM_SCANNER_FILE_NAME,
                    DOMScannerObj.ConfigName);
                ValidateMessage.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                ValidateMessage.ShowDialog();

                if (ValidateMessage.ActionType.Equals(GlobalEnumerations.MessageActionType.YES)
                   || ValidateMessage.ActionType.Equals(GlobalEnumerations.MessageActionType.NO))
                {
                    bOkay = false;
                    // The reset runs after the dialog closes, and it raises CURRENT_CONFIG_RESET
                    // while the caller is still inside its own check.
                    ChangeProhibitedNametoDefault(DOMScannerObj.Family);
                }
            }

            return bOkay;
        }


        private void ChangeProhibitedNametoDefault(String scannerFamily)
        {

            // Sets ConfigName to the default name from the resources, copies it into a newly built
            // name and notes control, and raises CURRENT_CONFIG_RESET. The dispatcher handles that
            // by marking the tab unsaved and refreshing the header.
            NameNotesContent = new ConfigNameNotesContent(scannerFamily);

            if (NameNotesContent != null)
            {
                DOMScannerObj.ConfigName = NGConfigTabContent.Properties.NGConfigTabContentRes.DefaultConfigName;
                NameNotesContent.txtName.Text = DOMScannerObj.ConfigName;
                RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.CURRENT_CONFIG_RESET);
            }
        }


        /// <summary>
        /// This function will show the modifying configuration View
        /// </summary>
        private void ShowModifyConfigurationView()
        {
            // Builds a new modify screen on every call, sharing the plugin, scanner object and
            // connected scanner by ref. Both branches set the screen's wizard mode to WIZARD. The
            // EDIT branch opens the item chosen in ConfigModifyView, plus the menu title for
            // UPC_SYMBOLOGY.
            if (CurrentWizardMode == GlobalEnumerations.ConfigWizardMode.WIZARD)
            {
                ConfigModifyContentScreen = new Configuration(GlobalEnumerations.ConfigurationGenericActions.ADVANCED_SETTINGS, ref DOMPlugin, ref DOMScannerObj, ref ConnectedScanner);
                ConfigModifyContentScreen.CurrentWizardMode = GlobalEnumerations.ConfigWizardMode.WIZARD;
            }
            else
            {
                ConfigModifyContentScreen = new Configuration(ConfigModifyView, ref DOMPlugin, ref DOMScannerObj, ref ConnectedScanner);
                ConfigModifyContentScreen.CurrentWizardMode = GlobalEnumerations.ConfigWizardMode.WIZARD;
                if (ConfigModifyView == GlobalEnumerations.ConfigurationGenericActions.UPC_SYMBOLOGY)
                {
                    ConfigModifyContentScreen.SelectedMenuTitle = SelectedMenuTitle;
                    ConfigModifyContentScreen.ConfigView = GlobalEnumerations.ConfigurationGenericActions.UPC_SYMBOLOGY;
                }
            }
            // The three help flags stay true until the screen raises DoNotShowOverView. After
            // that, every modify screen built later in this tab starts with that overview or help
            // content turned off.
            ConfigModifyContentScreen.SetModifyDataOverviewSettings(ShowAdfOverview);
            ConfigModifyContentScreen.SetModifyDataOverviewSettingsForMdf(ShowMdfHelpContent);
            ConfigModifyContentScreen.SetModifyDataOverviewSettingsForUdi(ShowUdiHelpContent);
            ConfigModifyContentScreen.DoNotShowOverView += new Configuration.DoNotShowOverViewDelegate(ConfigModifyContentScreen_DoNotShowOverView);

            // ShuffleScreens removes ConfigModify from the registry whenever another screen is
            // shown, so a visit from the summary adds the new screen through LoadNewController.
            // The else branch goes to ShuffleScreens, which returns at once for ConfigModify.
            if (!LoadedScreens.Contains(ScreenType.ConfigModify))
            {
                if (LoadNewController(ConfigModifyContentScreen))
                    LoadedScreens.Add(ScreenType.ConfigModify);
            }
            else
            {
                ShuffleScreens(ScreenType.ConfigModify);
            }
        }

        /// <summary>
        /// Each choice switches off one help flag for the rest of the tab's life. No path in this
        /// class sets these flags back to true.
        /// </summary>
        private void ConfigModifyContentScreen_DoNotShowOverView(GlobalEnumerations.ModifyDataDoNotShowOverView dataFormattingType)
        {
            switch (dataFormattingType)
            {
                case GlobalEnumerations.ModifyDataDoNotShowOverView.DO_NOT_SHOW_ADF:
                    ShowAdfOverview = false;
                    break;
                case GlobalEnumerations.ModifyDataDoNotShowOverView.DO_NOT_SHOW_MDF:
                    ShowMdfHelpContent = false;
                    break;
                case GlobalEnumerations.ModifyDataDoNotShowOverView.DO_NOT_SHOW_UDI:
                    ShowUdiHelpContent = false;
                    break;
            }
        }

        /// <summary>
        /// This funciton will load the new controller onto the screen for View purpose
        /// </summary>
        /// <param name="Item">Item to load</param>
        private bool LoadNewController(UIElement Item)
        {
            // Every existing child is collapsed before the new control is added, so the new
            // control, visible by default, is the only one shown. Any exception returns false, and
            // the caller then leaves the registry unchanged.
            try
            {
                //Start with clearing all existing screens
                CollapseAllExistingScreens();
                //Add the loaded controller
                grdConfigUserController.Children.Add(Item);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This function is to collapse all the user controls of the grid.
        /// </summary>
        private void CollapseAllExistingScreens()
        {
            // Only hides the children. None of them is removed from the grid.
            foreach (UIElement childScreen in grdConfigUserController.Children)
            {
                childScreen.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// ConfigModify is ignored here because ShowModifyConfigurationView handles it. For any
        /// other screen, the modify control is removed and every child is collapsed except those of
        /// the matching type. SelectPlugin and SelectConnectedPlugin both show the SelectPlugin
        /// control, so going back from the summary to the plugin list shows the list that was built
        /// last.
        /// </summary>
        private void ShuffleScreens(ScreenType ScreenToShow)
        {
            if (ScreenToShow == ScreenType.ConfigModify)
            {
                return;
            }

            //The modify screen is rebuilt each time it is displayed, so it is dropped when leaving it
            foreach (UIElement element in grdConfigUserController.Children)
            {
                if (element is Configuration)
                {
                    grdConfigUserController.Children.Remove(element);
                    ConfigModifyContentScreen = null;
                    LoadedScreens.Remove(ScreenType.ConfigModify);
                    break;
                }
            }
            foreach (UIElement element in grdConfigUserController.Children)
            {
                element.Visibility = Visibility.Collapsed;
                switch (ScreenToShow)
                {
                    case ScreenType.SelectPluginStart:
                        {
                            if (element is SelectPluginStart)
                            {
                                element.Visibility = Visibility.Visible;
                            }
                            break;
                        }
                    case ScreenType.SelectFamily:
                        {
                            if (element is SelectFamily)
                            {
                                element.Visibility = Visibility.Visible;
                            }
                            break;
                        }
                    case ScreenType.SelectPlugin:
                        {
                            if (element is SelectPlugin)
                            {
                                element.Visibility = Visibility.Visible;
                            }
                            break;
                        }
                    case ScreenType.ConfigSummaryStart:
                        {
                            if (element is ConfigStart)
                            {
                                element.Visibility = Visibility.Visible;
                            }
                            break;
                        }
                    case ScreenType.SelectConnectedPlugin:
                        {
                            if (element is SelectPlugin)
                            {
                                element.Visibility = Visibility.Visible;
                            }
                            break;
                        }
                }
            }
        }

        void ucTabConfig_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A press anywhere in the tab passes the clicked visual to the modify screen, so an
            // open search box can collapse when the press falls outside it.
            Visual vis = e.OriginalSource as Visual;
            CloseSearchBar(vis);
        }

        public void CloseSearchBar(Visual vis)
        {
            // Does nothing while the modify screen is not open.
            if (ConfigModifyContentScreen != null)
                ConfigModifyContentScreen.CollapseSearch(vis);
        }

        private void ucConfigTabMenu_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same search-collapse handling for presses that start on the tab menu.
            Visual vis = e.OriginalSource as Visual;
            CloseSearchBar(vis);
        }
        #endregion Mouse
    }
}
