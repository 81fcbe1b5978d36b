/*
 * Hosts the application's main tab strip and turns requests from the rest of the program into tabs
 * and dialogs. Work arrives two ways: file-click notifications from IxmeRel, which pick a tab
 * builder or an error dialog by file type, and NGGlobalActionsRoutedEvent actions bubbling up from
 * child controls, which a switch maps to one method per action. Every file-opening branch that
 * builds a tab first checks and raises the shared TabCount, capped at 20 open tabs. Setup happens
 * in the constructor and a one-time Loaded handler, and ReleasePluginConfigListeners removes the
 * hooks placed on the application-wide manager. Public events let the hosting window close, focus
 * itself, import plugins or restart the update check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

using DorriLia;
using NGCheckForUpdates;
using NGConfigTabContent;
using NGCustomControls;
using PrireNex;

using ZalvoFen;

using NGMasterPresenation.Properties;

using NGScannerCommunication;

using NGSMSView;

using MeltaLor;

using DorleRia;

using NGStartTabContent;

using NGStatisticsView;

using GlobalEnumerations = MeltaLor.GlobalEnumerations;
using NGScannerCommunication.Properties;
using NGDiscoveredScannerListContent;




namespace NGMasterPresenation
{
    /// <summary>
    /// Interaction logic for MainTabController.xaml
    /// </summary>
    /// <seealso cref="System.Windows.Controls.UserControl" />
    /// <seealso cref="System.Windows.Markup.IComponentConnector" />
    public partial class MainTabController : UserControl
    {
        // Event for when the application is closing
        /// <summary>
        /// Occurs when [close application called].
        /// </summary>
        public event CloseApplicationCalledDelegate CloseApplicationCalled;
        
        /// <summary>
        /// Occurs when [import plugin file].
        /// </summary>
        public event ImportPluginFileDelgate ImportPluginFile;

        /// <summary>
        /// Raised with no arguments to ask the host to start the update check again; unlike
        /// CloseApplicationCalled it gets no empty default handler in the constructor, so code
        /// raising it must handle the case of no subscribers.
        /// </summary>
        public event RestartUpdateCheckDelegate RestartUpdateCheck;

        /// <summary>
        /// Occurs when [focus main window].
        /// </summary>
        public event FocusMainWindowDelegate FocusMainWindow;


        // Package Migration stuff
        /// <summary>
        /// The open migration tab
        /// </summary>
        private bool OpenMigrationTab = false;

        /// <summary>
        /// The selected type
        /// </summary>
        private GlobalEnumerations.StagingStorageType SelectedType;

        /// <summary>
        /// The configuration filename
        /// </summary>
        private string config_filename;

        // TabCount is declared in MainTabController.TabMenuStagingAndUpdates.cs over _TotalTabCount.

        /// <summary>
        /// The migrate screen type
        /// </summary>
        private MigrateTabView.SubScreenType migrateScreenType;

        /// <summary>
        /// The dialog showing for import
        /// </summary>
        private ConfigPopupDialog DialogShowingForImport = new ConfigPopupDialog();

        /// <summary>
        /// The dialog showing for staging import
        /// </summary>
        private ConfigPopupDialog DialogShowingForStagingImport = new ConfigPopupDialog();

        /// <summary>
        /// The connected scanner plugin
        /// </summary>
        private ScannerPlugIn connectedScannerPlugin;

        /// <summary>
        /// The isscanner cloned
        /// </summary>
        private bool isScannerCloned = true;

        /// <summary>
        /// The configuration name
        /// </summary>
        private string _ConfigurationName = string.Empty;

        /// <summary>
        /// The package name
        /// </summary>
        private string _PackageName = string.Empty;

        /// <summary>
        /// The migrate tab name
        /// </summary>
        private string _MigrateTabName = string.Empty;

        /// <summary>
        /// The configuration tab counter
        /// </summary>
        private int ConfigTabCounter = 1;

        /// <summary>
        /// The SMS tab counter
        /// </summary>
        private int SMSTabCounter = 1;

        /// <summary>
        /// The migrate tab counter
        /// </summary>
        private int MigrateTabCounter = 1;

        /// <summary>
        /// The statistics tab counter
        /// </summary>
        private int StatisticsTabCounter = 1;

        /// <summary>
        /// The staging tab counter
        /// </summary>
        private int StagingTabCounter = 1;

        /// <summary>
        /// The _ total tab count
        /// </summary>
        private int _TotalTabCount = 1;

        /// <summary>
        /// The menu button
        /// </summary>
        private Button MenuButton;

        /// <summary>
        /// The migration RSM scanner list
        /// </summary>
        private List<RSMScanner> MigrationRSMScannerList = null;

        /// <summary>
        /// The _ scroll viewer
        /// </summary>
        private ScrollViewer _ScrollViewer = null;

        /// <summary>
        /// The _ scroll stack panel
        /// </summary>
        private StackPanel _ScrollStackPanel = null;

        /// <summary>
        /// The move left
        /// </summary>
        private RepeatButton MoveLeft;

        /// <summary>
        /// The move right
        /// </summary>
        private RepeatButton MoveRight;

        /// <summary>
        /// The last selected item
        /// </summary>
        private int LastSelectedItem;

        /// <summary>
        /// Determines whether this page has been loaded.
        /// </summary>
        private bool _IsLoaded = false;

        /// <summary>
        /// The is c4 u flow
        /// </summary>
        private bool IsC4UFlow = false;

        /// <summary>
        /// The is migration flow
        /// </summary>
        private bool isMigrationFlow = false;

        /// <summary>
        /// The DSL tab o pen
        /// </summary>
        private bool DSLTabOPen = false;

        /// <summary>
        /// The dialog showing configuration load
        /// </summary>
        private ConfigPopupDialog DialogShowingConfigLoad;
        /// <summary>
        /// The dialog showing firmware
        /// </summary>
        private ConfigPopupDialog DialogShowingFirmware = null;


        /// <summary>
        /// Background check-for-updates process object; as a reference field it starts out null
        /// until something assigns it.
        /// </summary>
        private NGCheckForUpdates.CheckForUpdatesBackgroundProcess CheckForUpdatesDataBINDER;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainTabController"/> class.
        /// </summary>
        public MainTabController()
        {
            // InitializeComponent must run first so that the elements declared in the XAML exist
            // before the handlers below and AddStartToMenu touch them.
            this.InitializeComponent();
            // Hooks the manager, IxmeRel and routed-event handlers before anything can raise them;
            // Loaded is also attached here, so it must happen before the control enters the visual
            // tree.
            GenerateEventHandlers();
            // An empty handler means CloseApplicationCalled always has at least one subscriber, so
            // raising it never meets a null delegate even when the host never subscribes.
            CloseApplicationCalled += () => { };
            // Puts the start entry into the menu once per control instance, right after the visual
            // tree exists.
            AddStartToMenu();
            // The close request of every tab page, whatever it holds, comes here, not only that
            // of configuration tabs.
            this.AddHandler(TabConfig.
                TabCloseRequestedEvent, new
            RoutedEventHandler(TabPage_CloseRequested));
        }

        /// <summary>
        /// The new configuration tab item
        /// </summary>
        private NGCustomCloseTabPage newConfigTabItem;

        /// <summary>
        /// Generates the event handlers.
        /// </summary>
        private void GenerateEventHandlers()
        {
            // Asks the shared ApplicationManager singleton to start its plugin configuration
            // listeners; ReleasePluginConfigListeners below undoes this and the
            // FileCorruptionErrorRaised subscription.
            ApplicationManager.GetManager().InitPluginConfigListerners();
            // Tab creation is deferred to Loaded rather than done here, so it happens only once
            // the control is actually placed in a window.
            this.Loaded += new RoutedEventHandler(MainTabController_Loaded);
            // Catches NGActionRoutedEvent as it bubbles up from any child control, so menus and
            // start pages anywhere inside this control reach OnGlobalActionSelected without a
            // direct reference to it.
            this.AddHandler(NGGlobalActionsRoutedEvents.NGActionRoutedEvent, new RoutedEventHandler(OnGlobalActionSelected));
            // File clicks reported by the IxmeRel singleton are routed to
            // MainTabController_FileClickedEvent, which decides by file type which tab or dialog
            // to open.
            IxmeRel.GetManager().FileClickedEvent += new EventHandler<FileClickedEventArgs>(MainTabController_FileClickedEvent);
            // A corruption report from the manager becomes the application-level file corruption
            // message, whichever tab caused it.
            ApplicationManager.GetManager().FileCorruptionErrorRaised += TabConfig_FileCorruptionErrorRaised;

        }

        /// <summary>
        /// Handles the FileCorruptionErrorRaised event of the TabConfig control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TabConfig_FileCorruptionErrorRaised(object sender,
            EventArgs e)
        {
            // Forwards to the shared corruption display with no use of sender or event data, so
            // every corruption report shows the same message.
            this.ShowApplicationFileCorruption();
        }

        /// <summary>
        /// Handles the Loaded event of the MainTabController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void MainTabController_Loaded(object sender, RoutedEventArgs e)
        {
            // WPF can raise Loaded more than once, for example when the control is removed and
            // re-added to a visual tree; the flag ensures only one data view tab is ever created.
            if (!_IsLoaded)
            {
                // Builds the data view tab before the flag is set, so if CreateDataViewTab throws,
                // the flag stays false and the next Loaded tries again.
                CreateDataViewTab();
                _IsLoaded = true;
            }
        }

        /// <summary>
        /// Mains the tab controller _ file clicked event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FileClickedEventArgs"/> instance containing the event data.</param>
        void MainTabController_FileClickedEvent(object sender, FileClickedEventArgs e)
        {
            // Any exception thrown while dispatching a file click is caught here and not passed
            // back to the IxmeRel event source.
            try
            {
                // Queued with BeginInvoke at Send, the highest dispatcher priority, so bringing
                // the main window forward does not block this handler yet runs ahead of the tab
                // building queued below.
                this.Dispatcher.BeginInvoke(
                    new Action(() => 
                    {
                        // FocusMainWindow may have no subscribers, in which case the null check
                        // skips it and the window is simply not refocused.
                        if (FocusMainWindow != null)
                        {
                            FocusMainWindow();
                        }

                    }), DispatcherPriority.Send, null);

                // Each known file type gets its own path; any type not listed here falls through
                // the switch and only the focus request above takes effect.
                switch (e.Type)
                {
                    case MeltaLor.GlobalEnumerations.FileTypes.RECENT_CONFIG:
                        {
                            // A file already marked INVALID_FILE by the IOCode never opens a tab;
                            // it gets the configuration error dialog instead.
                            if (e.IOCode != GlobalEnumerations.IOReturnCodes.INVALID_FILE)
                            {
                                // The cap is checked before counting: with TabCount at 19 the test
                                // passes and it becomes 20, and the next request at 20 fails and
                                // shows the max tab error, so at most 20 tabs are counted.
                                if (this.TabCount < 20)
                                {
                                    // The count is raised before the tab is built, so the limit
                                    // already includes this tab while BuildNewConfigTab runs.
                                    this.TabCount = this.TabCount + 1;
                                    // Dispatcher.Invoke runs BuildNewConfigTab on the UI thread
                                    // and waits for it, so the new tab exists before
                                    // SetVisibilityBinderForMenu runs on the next line.
                                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewConfigTab), e.Filename);
                                    // Refreshes the menu's visibility bindings now that the tab
                                    // count has changed.
                                    SetVisibilityBinderForMenu();
                                }
                                else
                                {
                                    // Reached when 20 or more tabs are counted; TabCount is left
                                    // unchanged.
                                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnShowMaxTabError(ShowMaxTabError));
                                }
                            }
                            else
                            {
                                // Passes the rejected file's name so the configuration error
                                // dialog can show which file failed.
                                this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnFileOpenErrorDelegate(ShowInvalidConfiguratinError), e.Filename);
                            }
                            break;
                        }
                    case MeltaLor.GlobalEnumerations.FileTypes.PLUGIN:
                        {
                            // Only files not flagged INVALID_FILE are handed on for plugin import;
                            // flagged ones get a plain message box and nothing else.
                            if (e.IOCode != GlobalEnumerations.IOReturnCodes.INVALID_FILE)
                            {
                                // Hands the filename to whoever subscribed to ImportPluginFile, on
                                // the UI thread, so the host performs the actual import.
                                this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnImportPluginDelegate(ImportPluginFile), e.Filename);
                            }
                            else
                            {
                                MessageBox.Show(NGMasterPresentationRes.PluginValidationEr_Message);
                            }
                            break;
                        }
                    case MeltaLor.GlobalEnumerations.FileTypes.ONEDSYNTAXLIBRARY:
                        {
                            // Both syntax library file types take the same path into ImportRules,
                            // with no IOCode check and no tab counting, since importing rules
                            // opens no tab here.
                            this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnImportRules(this.ImportRules), e.Filename);
                            break;
                        }
                    case MeltaLor.GlobalEnumerations.FileTypes.DLSSYNTAXLIBRARY:
                        {
                            this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnImportRules(this.ImportRules), e.Filename);
                            break;
                        }
                    case MeltaLor.GlobalEnumerations.FileTypes.GSF_TAB_FILE:
                        {
                            // This tab file type is always refused: whatever its IOCode, the user
                            // only sees the invalid file dialog.
                            this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnInvalidFileDelegate(ShowInvalidFileError), e.Filename);
                            break;
                        }
                    case MeltaLor.GlobalEnumerations.FileTypes.RECENT_SMS:
                        {
                            // SMS packages follow the same INVALID_FILE test and 20-tab cap as
                            // configuration files.
                            if (e.IOCode != GlobalEnumerations.IOReturnCodes.INVALID_FILE)
                            {
                                if (this.TabCount < 20)
                                {
                                    this.TabCount = this.TabCount + 1;
                                    // Unlike the configuration branch, BeginInvoke only queues
                                    // BuildNewSMSPackageTab and returns, so
                                    // SetVisibilityBinderForMenu below runs before the SMS tab is
                                    // actually built.
                                    this.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewSMSPackageTab), e.Filename);
                                    SetVisibilityBinderForMenu();
                                }
                                else
                                {
                                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnShowMaxTabError(ShowMaxTabError));
                                }
                            }
                            else
                            {
                                // Invalid SMS files get their own error dialog, again naming the
                                // file.
                                this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnFileOpenErrorDelegate(ShowInvalidSMSError), e.Filename);
                            }
                            break;
                        }
                    case MeltaLor.GlobalEnumerations.FileTypes.RECENT_STAT:
                        {
                            // Statistics files are counted against the same 20-tab cap but, unlike
                            // the other tab-opening branches, no IOCode test comes first.
                            if (this.TabCount < 20)
                            {
                                this.TabCount = this.TabCount + 1;
                                // Three strings are packed in a fixed order for
                                // BuildNewStatisticsTabFromFile: the full file path, the tab name
                                // and the template file.
                                List<string> BothFiles = new List<string>();

                                string Filename = e.Filename;
                                // The tab name is the file name without folder or extension; for
                                // reports/run1.stat it would be run1.
                                string tabname = Path.GetFileNameWithoutExtension(e.Filename);
                                // An empty template entry is passed because a tab opened from an
                                // existing file has no template here.
                                string templateFile = "";

                                BothFiles.Add(Filename);
                                BothFiles.Add(tabname);
                                BothFiles.Add(templateFile);

                                // Queued with BeginInvoke, so as with SMS packages the menu
                                // refresh below happens before the statistics tab is built.
                                this.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new OnStatFileOpenDelegate(BuildNewStatisticsTabFromFile), BothFiles);
                                SetVisibilityBinderForMenu();
                            }
                            else
                            {
                                // Here the max tab dialog is called directly instead of through
                                // the dispatcher as in the other branches.
                                ShowMaxTabError();

                            }
                            break;
                        }
                    // Opening a configuration file follows exactly the same rules as reopening a
                    // recent one: INVALID_FILE check, 20-tab cap, synchronous tab build.
                    case MeltaLor.GlobalEnumerations.FileTypes.CONFIG_FILE:
                        {
                            if (e.IOCode != GlobalEnumerations.IOReturnCodes.INVALID_FILE)
                            {
                                if (this.TabCount < 20)
                                {
                                    this.TabCount = this.TabCount + 1;
                                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewConfigTab), e.Filename);
                                    SetVisibilityBinderForMenu();
                                }
                                else
                                {
                                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnShowMaxTabError(ShowMaxTabError));
                                }
                            }
                            else
                            {
                                this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnFileOpenErrorDelegate(ShowInvalidConfiguratinError), e.Filename);
                            }
                            break;
                        }
                    case MeltaLor.GlobalEnumerations.FileTypes.RECENT_STAGING_PACKAGE:
                        {
                            // Recent staging packages are validated by IOCode like configurations
                            // before any tab counting.
                            if (e.IOCode != GlobalEnumerations.IOReturnCodes.INVALID_FILE){

                                if (this.TabCount < 20)
                                {
                                    this.TabCount = this.TabCount + 1;
                                    // User selects a Sfd file, and starts C4U.
                                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnFileOpenDelegate(BuildNewStagingFlashDrivePackageTab), e.Filename);
                                    // Runs after the staging tab has been built, because the
                                    // Invoke call above waits for
                                    // BuildNewStagingFlashDrivePackageTab to finish.
                                    SetVisibilityBinderForMenu();
                                }
                                else
                                {
                                    this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnShowMaxTabError(ShowMaxTabError));
                                }
                            }
                            else
                            {
                                // Invalid staging packages get their own error dialog naming the
                                // file, and TabCount is not touched.
                                this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnFileOpenErrorDelegate(ShowInvalidSFDError), e.Filename);
                            }
                            break;
                        }
                }

            }
            catch (Exception exp)
            {
            }
        }



        /// <summary>
        /// Shows the invalid file error.
        /// </summary>
        /// <param name="filename">The filename.</param>
        private void ShowInvalidFileError(string filename)
        {
            // A new dialog is made for each call, so two invalid files in a row produce two
            // separate dialogs, one after the other.
            MessageDialog msgDialog = new MessageDialog();
            // The dialog type selects the invalid file message, and the filename is passed so it
            // can be shown to the user.
            msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.INVALID_FILE_ERROR, filename);
            // Owning the dialog by the main window keeps it above that window; if MainWindowObject
            // is not a Window, the as cast gives null and the dialog has no owner.
            msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            // ShowDialog is modal and blocks until the user closes the dialog, so the dispatcher
            // call that invoked this method waits as well.
            msgDialog.ShowDialog();
        }

        /// <summary>
        /// Called when [global action selected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnGlobalActionSelected(object sender, RoutedEventArgs args)
        {
            // Only NGGlobalActionsRoutedEventArgs carry an action; any other args on this routed
            // event give null from the cast and are ignored.
            NGGlobalActionsRoutedEventArgs _args = args as NGGlobalActionsRoutedEventArgs;
            if (_args != null)
            {
                // Each GlobalActions value maps to one method on this control; the action id alone
                // chooses the path, and DataObject is used only by the cases that need a file or
                // scanner.
                switch (_args.ConfigMenuAction)
                {
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.CREATE_NEW_CONFIG:
                        this.CreateNewConfiguration();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.CREATE_NEW_SMS_PACKAGE:
                        this.CreateNewSMSPackage();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.CLONE:
                        this.CloneMigrateConfiguration();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.MIGRATE:
                        // Scanner discovery for migration runs first and must finish before the
                        // flag below is read.
                        this.FindUSBScanners((MeltaLor.GlobalEnumerations.PairingBarcodeRequestingType.REQUEST_MIGRATION));
                        // OpenMigrationTab is only read here, right after FindUSBScanners returns,
                        // and nothing in this method sets it, so the migration tab opens only if
                        // that flag is already true at this point.
                        if (this.OpenMigrationTab == true)
                            this.CreateNewMigrationTab();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.OPEN:
                        this.OpenConfigurationFile();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.OPEN_SMS_PACKAGE:
                        this.OpenSMSPackage();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.F_1:
                        // DataObject is cast with as, so if it holds something other than a
                        // FileItem, OpenRecentConfiguration receives null; the same holds for the
                        // other recent-file cases below.
                        this.OpenRecentConfiguration(_args.DataObject as FileItem);
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.F_3:
                        this.OpenRecentStagingPackage(_args.DataObject as FileItem);
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.F_2:
                        this.OpenRecentSMS(_args.DataObject as FileItem);
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.F_4:
                        this.OpenRecentSTAT(_args.DataObject as FileItem);
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.PAIR_BARCODE:
                        // Connected scanners are changed on the UI thread first; unpairing the
                        // direct Bluetooth scanners then starts on a thread-pool task.
                        this.ModifyConnectedScanners();
                        // The task is not awaited, so this handler returns at once and unpairing
                        // may still be running while the user continues.
                        Task.Factory.StartNew(() =>
                        {
                            UnpairAllDirectBTScanner();
                        });
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.GET_PARAMETERS:
                        this.GetParametersSPCI();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.LOAD_CONFIGURATION:
                        this.LoadConfiguration();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.PRINT_BARCODES:
                        this.PrintBarcodes();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.VIEW_SCANNER:
                        // The empty first argument and READ_SETTINGS mode make this a read-only
                        // scan for USB scanners, unlike the migration search above.
                        this.ViewUSBScanners("", MeltaLor.GlobalEnumerations.FindScannerMode.READ_SETTINGS);
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.VIEW_RECENT_COM_SCANNERS:
                        this.ViewRS232Scanner();
                        break;
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.F_5:
                        {
                            this.ModifyRuleLibrary();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.F_11:
                        {
                            this.FindScannersforFWUpdate();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.F_9:
                        {
                            this.ImportPlugin();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.REQUEST_RSM_SCANNER:
                        {
                            // The selected RSM scanner arrives in DataObject; a value of another
                            // type reaches GetRSMScanner as null.
                            this.GetRSMScanner(_args.DataObject as RSMScanner);
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.QUIT:
                        {
                            // Quitting goes through QuitApplication rather than raising
                            // CloseApplicationCalled directly from this switch.
                            this.QuitApplication();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.HELP:
                        {
                            this.HelpStartTab();
                        break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.CREATE_NEW_STATISTICS:
                        {
                            this.OpenStatistics();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.OPEN_STATISTICS:
                    // Both statistics open actions share one path, so opening statistics and
                    // opening them from a file behave the same way.
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.OPEN_STATISTICS_FROM_FILE:
                        {
                            this.OpenStatisticsFromFile();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.C4U_CONTINUE:
                        {
                            // The C4U actions from here down each call their own method with no
                            // arguments, so the routed event's DataObject is not used for any of
                            // them.
                            this.C4UContinue();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.C4U_NETREQUIREMENTS:
                        {
                            this.C4UNetRequirements();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.C4U_RESTART:
                        {
                            this.C4URestart();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.C4U_RETRY:
                        {
                            this.C4URetry();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.C4U_HISTORYREPORT:
                        {
                            this.C4UUpdateHistoryReport();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.C4U_OPENPREFERENCES:
                        {
                            this.C4UOpenPreferences();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.C4U_CHECKFORUPDATES:
                        {
                            this.C4UCheckForUpdates();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.C4U_SHOWSUPPORTEDMODELS:
                        {
                            this.C4UShowSupportedModels();
                            break;
                        }
                    case global::MeltaLor.GlobalEnumerations.GlobalActions.C4U_RELEASENOTES:
                        {
                            this.C4UReleaseNotes();
                            break;
                        }
                    // Actions with no matching case are ignored with no feedback.
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Delegate OnShowMaxTabError
        /// </summary>
        public delegate void OnShowMaxTabError();

        /// <summary>
        /// Delegate OnFileOpenErrorDelegate
        /// </summary>
        /// <param name="filename">The filename.</param>
        public delegate void OnFileOpenErrorDelegate(string filename);

        /// <summary>
        /// Delegate OnFileOpenDelegate
        /// </summary>
        /// <param name="filename">The filename.</param>
        public delegate void OnFileOpenDelegate(string filename);

        /// <summary>
        /// Delegate OnStatFileOpenDelegate
        /// </summary>
        /// <param name="Files">The files.</param>
        public delegate void OnStatFileOpenDelegate(List<string> Files);

        /// <summary>
        /// Delegate OnInvalidFileDelegate
        /// </summary>
        /// <param name="filename">The filename.</param>
        public delegate void OnInvalidFileDelegate(string filename);

        /// <summary>
        /// Delegate OnImportPluginDelegate
        /// </summary>
        /// <param name="filename">The filename.</param>
        public delegate void OnImportPluginDelegate(string filename);

        /// <summary>
        /// Delegate OnImportRules
        /// </summary>
        /// <param name="filename">The filename.</param>
        public delegate void OnImportRules(string filename);

        /// <summary>
        /// Delegate CloseApplicationCalledDelegate
        /// </summary>
        public delegate void CloseApplicationCalledDelegate();

        /// <summary>
        /// Delegate ImportPluginFileDelgate
        /// </summary>
        /// <param name="filename">The filename.</param>
        public delegate void ImportPluginFileDelgate(string filename);

        /// <summary>
        /// Parameterless signature used by the RestartUpdateCheck event.
        /// </summary>
        public delegate void RestartUpdateCheckDelegate();

        /// <summary>
        /// Delegate FocusMainWindowDelegate
        /// </summary>
        public delegate void FocusMainWindowDelegate();

        #region CLEANUP

        /// <summary>
        /// Removes what GenerateEventHandlers attached to the application-wide manager: the file
        /// corruption handler and the plugin configuration listeners.
        /// </summary>
        public void ReleasePluginConfigListeners()
        {
            // Any exception during this release is caught and not rethrown, so the caller goes on
            // whether or not the release succeeded.
            try
            {
                // Detaching the handler stops the shared manager from calling back into this
                // control after release; removing a handler that is not attached has no effect in
                // .NET.
                ApplicationManager.GetManager().FileCorruptionErrorRaised -=
                    TabConfig_FileCorruptionErrorRaised;
                // The manager's own listeners are released after this control's handler is gone,
                // so a corruption report raised during the release no longer reaches this control.
                ApplicationManager.GetManager().ReleasePluginConfigListeners();
            }
            catch (Exception ex)
            {
                

            }
        }

        #endregion CLEANUP
    }
}
