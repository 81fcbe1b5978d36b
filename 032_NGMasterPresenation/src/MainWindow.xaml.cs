/*
 * Hosts the main WPF window and wires the tab controller and tools navigation to handlers here,
 * most of which forward to the tab controller or open modal dialogs, and maps Ctrl+N, Ctrl+O and
 * Ctrl+Q to routed commands. On load it applies stored display preferences and schedules either a
 * first-run update prompt or a background update check. That check's completion is moved back to
 * the UI thread and handled according to the stored update preference. Closing, quitting and
 * session end first ask the tab controller whether shutdown may proceed, then save window
 * placement. The custom title bar uses Win32 calls for the system menu, dragging and raising
 * another process's window, and a message hook fits the maximized window to the monitor's work
 * area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Data;
using System.Runtime.InteropServices;
using MeltaLor;
using System.Windows.Media.Imaging;
using NGVendor;
using DorriLia;
using ZalvoFen;


using System.Windows.Threading;
using System.Drawing;

using Microsoft.Win32;
using NGCheckForUpdates;
using NGMasterPresenation.Properties;

namespace NGMasterPresenation
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region - Aliases / Delegates / Constants / Events -

        /// <summary>
        /// Signature used to move a finished automatic update check onto the UI thread through
        /// Dispatcher.Invoke in OnUpdateCheckComplete.
        /// </summary>
        private delegate void OnAutoCheckForUpdatesComplete(AutoUpdateCheckEventArgs Args);               

        /// <summary>
        /// Win32 values used below: WM_SYSCOMMAND is posted after a system menu pick, TPM_RETURNCMD
        /// makes TrackPopupMenu return the chosen command instead of posting it, and
        /// WM_GETMINMAXINFO is intercepted in WinProc.
        /// </summary>
        public const Int32 WM_SYSCOMMAND = 0x112;
        public const Int32 MF_BYPOSITION = 0x400;

        public const Int32 TPM_RETURNCMD = 0x0100;

        public const int WM_GETMINMAXINFO = 0x0024;

        #endregion

        #region - Class Variables -

        /// <summary>
        /// Requested start state read in MainWindow_Loaded; only Maximized has an effect, and it
        /// maximizes the window once it has loaded.
        /// </summary>
        public System.Windows.WindowState WindowStateEx;
        /// <summary>
        /// System menu of this window, cached in OnApplyTemplate and shown by
        /// gdWindowController_RightClick.
        /// </summary>
        private IntPtr systemMenuHandle;
        /// <summary>
        /// Source for this window's HWND, set in OnSourceInitialized; WmGetMinMaxInfo reads its
        /// Handle to find the nearest monitor.
        /// </summary>
        private HwndSource currentHwndSource;

        /// <summary>
        /// One-shot timer that shows the first-run update prompt shortly after loading; it stops
        /// itself on its first tick.
        /// </summary>
        private DispatcherTimer _FirstRunCheckUpdatesTimer;
        /// <summary>
        /// One-shot timer that starts the background update check one second after loading when the
        /// stored preference asks for it.
        /// </summary>
        private DispatcherTimer _AutoCheckForUpdatesTimer;
        /// <summary>
        /// Checker replaced by every StartAutoCheckForUpdates call; its completion event is
        /// subscribed there and unsubscribed in CheckForUpdatesComplete.
        /// </summary>
        private AutoCheckForUpdates _AutoCheckUpdates;
        /// <summary>
        /// Update request shared by the manual and automatic paths; each path replaces it with a
        /// new instance, and the current one is what gets handed to the tab controller.
        /// </summary>
        private CheckForUpdatesInfo _InfoCheckForUpdates;

        /// <summary>
        /// Set through SetMode; while true, the restore button and the title-bar double click leave
        /// the window state unchanged.
        /// </summary>
        private bool IsMinimumResolution;
        #endregion

        #region - Windows API -

        /// <summary>
        /// Native user32 and kernel32 entry points for the custom title bar's system menu, for
        /// raising another process's window, and for reading thread ids.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool PostMessage(IntPtr hhwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32.dll")]
        public static extern IntPtr TrackPopupMenu(
            IntPtr hMenu, Int32 wFlags, Int32 x, Int32 y, Int32 nReserved, IntPtr hwnd, ref Rect lprc);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("User32.DLL")]
        private static extern bool ShowWindow(
            IntPtr hWnd,
            Int32 nCmdShow);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool BringWindowToTop(HandleRef hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);

        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentThreadId();

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        #endregion

        #region - Constructor -
        /// <summary>
        /// Order matters: InitializeComponent creates the named controls that every later call
        /// touches, so it must run first.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            BuildKeyGestures();

            // Handlers are attached before the window is shown, so Loaded and the child controls'
            // events are already wired when they first fire.
            GenerateEventHandlers(); 
            
            SetOEMValues();

            // Runs last because it copies lblApplicationTitle.Content, which SetOEMValues has just
            // filled; swapping the two would leave the title empty.
            ShowTitleValue();
        }
        #endregion

        #region - Events -

        //************************************************************
        private void GenerateEventHandlers()
        {
            // Window lifetime hooks: Loaded starts the update timers, and Closing may veto
            // shutdown before it saves the window placement.
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
            this.Closing += new System.ComponentModel.CancelEventHandler(MainWindow_Closing);

            // Tab controller requests for closing, importing a plugin by file name and restarting
            // the background update check, which maps straight onto StartAutoCheckForUpdates.
            this.ucMainTabController.CloseApplicationCalled += new MainTabController.CloseApplicationCalledDelegate(ucMainTabController_CloseApplicationCalled);
            this.ucMainTabController.ImportPluginFile += new MainTabController.ImportPluginFileDelgate(ucMainTabController_ImportPluginFile);
            this.ucMainTabController.RestartUpdateCheck += new MainTabController.RestartUpdateCheckDelegate(this.StartAutoCheckForUpdates);

            // SessionEnding is a static SystemEvents event, so it runs the same veto-then-save
            // logic when the user session ends.
            SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);
            this.ucMainTabController.FocusMainWindow += new MainTabController.FocusMainWindowDelegate(ucMainTabController_FocusMainWindow);

            // Each tools-navigation entry is forwarded to a handler in this window, most of which
            // delegate to the tab controller.
            this.ucGlobalToolsNav.OpenConfigs += new GlobalToolsNav.OpenConfigsDelegate(ucGlobalToolsNav_OpenConfigs);
            this.ucGlobalToolsNav.ImportPlugIn += new GlobalToolsNav.ImportPlugInDelegate(ucGlobalToolsNav_ImportPlugIn);
            this.ucGlobalToolsNav.About123Scan += new GlobalToolsNav.About123ScanDelegate(ucGlobalToolsNav_About123Scan);
            this.ucGlobalToolsNav.PrintPairingBarcode += new GlobalToolsNav.PrintPairingBarcodeDelegate(ucGlobalToolsNav_PrintPairingBarcode);
            this.ucGlobalToolsNav.CheckForUpdates += new GlobalToolsNav.CheckForUpdatesDelegate(ucGlobalToolsNav_GlobalCheckForUpdates);
            this.ucGlobalToolsNav.OpenDataFormattingLibrary += new GlobalToolsNav.OpenDataFormattingLibraryDelegate(ucGlobalToolsNav_OpenDataFormattingLibrary);
            this.ucGlobalToolsNav.OpenUserPreferences += new GlobalToolsNav.OpenUserPreferencesDelegate(ucGlobalToolsNav_OpenUserPreferences);
            this.ucGlobalToolsNav.ImportStatisticsFromToolsMenu += new GlobalToolsNav.ImportStatisticsFromToolsMenuDelegate(ucGlobalToolsNav_ImportStatisticsFromToolsMenu);

            // Staging flash drive actions pass straight through to the tab controller.
            this.ucGlobalToolsNav.CreateStagingFlashDrive += new GlobalToolsNav.CreateStagingFlashDriveDelegate(ucGlobalToolsNav_CreateStagingFlashDrive);
            this.ucGlobalToolsNav.ImportStagingFlashDrive += new GlobalToolsNav.ImportStagingFlashDriveDelegate(ucGlobalToolsNav_ImportStagingFlashDrive);
            this.ucGlobalToolsNav.OpenStagingFlashDrive += new GlobalToolsNav.OpenStagingFlashDriveDelegate(ucGlobalToolsNav_OpenStagingFlashDrive);
        
        }

        private void ucGlobalToolsNav_OpenConfigs()
        {
            // The wait cursor covers PrintBarcodes, which runs synchronously on the UI thread, and
            // is set back to Arrow when it returns.
            Mouse.OverrideCursor = Cursors.Wait;
            ucMainTabController.PrintBarcodes();
            Mouse.OverrideCursor = Cursors.Arrow;
        }
       

        private void MainWindow_PreviewMouseDown(Object sender, MouseButtonEventArgs e)
        {
            // A click anywhere in the window hands the clicked element to the tab controller so it
            // can decide whether to close the search expander; an OriginalSource that is not a
            // Visual arrives as null.
            CloseSearch(e.OriginalSource as Visual);
        }

        private void ucGlobalToolsNav_CreateStagingFlashDrive()
        {
            ucMainTabController.CreateNewStagingFlashDrivePackage();
        }
        private void ucGlobalToolsNav_ImportStagingFlashDrive()
        {
            ucMainTabController.ImportStagingFlashDrivePackage();
        }
        private void ucGlobalToolsNav_OpenStagingFlashDrive()
        {
            ucMainTabController.OpenStagingFlashDrivePackage();
        }



        private void ucGlobalToolsNav_ImportStatisticsFromToolsMenu()
        {
            ucMainTabController.OpenStatisticsFromFile();
        }

        private void SetOEMValues()
        {
            // Loads the icon from the NGVendor assembly's resources, turns it into a GDI bitmap
            // handle and wraps that as a WPF BitmapSource so it can be assigned as the window
            // icon.
            Icon ico = new Icon(Application.GetResourceStream(new Uri("pack://application:,,,/NGVendor;Component/UtilityIcon.ico")).Stream);                        
            BitmapSource bitSource = Imaging.CreateBitmapSourceFromHBitmap(ico.ToBitmap().GetHbitmap(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());                       
            Window.Icon = bitSource;

            // Logo and title text come from the vendor lookups, so the window shows whatever
            // branding those return.
            imgLogo.Source = ApplicationManager.GetManager().GetVendorImage("CompanyLogo-Utility");                       
            
            lblApplicationTitle.Content = VendorInfo.GetString(VendorInfo.StringKey.NGUApplicationTitle);            
        }

        /// <summary>
        /// Each shortcut needs two parts: a KeyBinding that turns the key press into a routed
        /// command, and a CommandBinding that runs the handler when that command reaches this
        /// window; without the CommandBinding the command has no handler here and the shortcut does
        /// nothing.
        /// </summary>
        private void BuildKeyGestures()
        {
            // Bind New Config (CTRL+N and New) with NewConfigFile_Executed method
            KeyGesture NewGesture = new KeyGesture(Key.N, ModifierKeys.Control);
            KeyBinding NewBinding = new KeyBinding(ApplicationCommands.New, NewGesture);
            InputBindings.Add(NewBinding);
            CommandBinding NewCommandBinding = new CommandBinding(ApplicationCommands.New, NewConfigFile_Executed);
            CommandBindings.Add(NewCommandBinding);


            // Bind Open Config (CTRL+O and Open) with OpenConfigFile_Executed method
            KeyGesture OpenGesture = new KeyGesture(Key.O, ModifierKeys.Control);
            KeyBinding OpenKeyBinding = new KeyBinding(ApplicationCommands.Open, OpenGesture);
            InputBindings.Add(OpenKeyBinding);
            CommandBinding OpenCommandBinding = new CommandBinding(ApplicationCommands.Open, OpenConfigFile_Executed);
            CommandBindings.Add(OpenCommandBinding);

            // Bind Quit(CTRL+Q and Close) with QuitApp_Executed method
            KeyGesture QuitGesture = new KeyGesture(Key.Q, ModifierKeys.Control);
            KeyBinding QuitKeyBinding = new KeyBinding(ApplicationCommands.Close, QuitGesture);
            InputBindings.Add(QuitKeyBinding);
            CommandBinding QuitCommandBinding = new CommandBinding(ApplicationCommands.Close, QuitApp_Executed);
            CommandBindings.Add(QuitCommandBinding);
            

        }
        /// <summary>
        /// Ctrl+N and Ctrl+O end up as plain calls on the tab controller.
        /// </summary>
        private void NewConfigFile_Executed(object target, ExecutedRoutedEventArgs e)
        {
            this.ucMainTabController.CreateNewConfiguration();
        }
        private void OpenConfigFile_Executed(object target, ExecutedRoutedEventArgs e)
        {
            this.ucMainTabController.OpenConfigurationFile();
        }
        private void QuitApp_Executed(object target, ExecutedRoutedEventArgs e)
        {
            // Quit goes through the same close path as the close button, so the tab controller can
            // still refuse it.
            ucMainTabController_CloseApplicationCalled();
        }





        //***************************************************************************
        private void ShowTitleValue()
        {
            // The as cast gives a null title if the label content is not a string.
            this.Title = this.lblApplicationTitle.Content as string;
        }

        //***************************************************************************
        private void ucGlobalToolsNav_About123Scan()
        {
            // Modal and owned by this window, so it stays above it until dismissed.
            About AboutDialog = new About();
            AboutDialog.Owner = this;
            AboutDialog.ShowDialog();               
        }

        //***************************************************************************
        private void ucGlobalToolsNav_ImportPlugIn()
        {
            ImportPlugIns();
        }

        //***************************************************************************
        private void ucGlobalToolsNav_PrintPairingBarcode()
        {            
            // Owner comes from the application manager's main window object; the as cast yields
            // null if that object is not a Window.
            ConfigPopupDialog PairingDialog = new ConfigPopupDialog();

            PairingDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;            
            PairingDialog.SetReportDialogDisplayType(GlobalEnumerations.LoadDialogType.PairingBarcodeReportView, "");
            PairingDialog.ShowDialog();
        }

        //***************************************************************************
        private void ucGlobalToolsNav_GlobalCheckForUpdates()
        {
            // Builds a fresh request, then either warns that the update tool is running or opens
            // the update settings dialog; only a dialog that returns data starts a check. Any
            // exception ends the method without a message.
            try
            {
                ApplicationManager AM = ApplicationManager.GetManager();
                ConfigPopupDialog cpd = new ConfigPopupDialog();
                _InfoCheckForUpdates = new CheckForUpdatesInfo();

                // Mapping from vendor selection to update type: GetAll gives Version53All,
                // All600Only gives Version60All, and every other selection, None included, falls
                // back to Version53Lite. StartAutoCheckForUpdates repeats this mapping.
                if (VendorInfo.UpdateTypeSelection == VendorInfo.UpdateTypes.GetAll)
                {
                    _InfoCheckForUpdates.UpdateType = GlobalEnumerations.CheckForUpdatesType.Version53All;
                }
                else if (VendorInfo.UpdateTypeSelection == VendorInfo.UpdateTypes.All600Only)
                {
                    _InfoCheckForUpdates.UpdateType = GlobalEnumerations.CheckForUpdatesType.Version60All;
                }
                else
                {
                    _InfoCheckForUpdates.UpdateType = GlobalEnumerations.CheckForUpdatesType.Version53Lite;
                }

                // While IsC4URunning is true, the user only gets an alert, and no dialog or check
                // is started.
                if (AM.IsC4URunning)
                {
                    MessageDialog md = new MessageDialog();
                    md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Alert_CloseUtilityforUpdates, null);
                    md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    md.ShowDialog();
                }
                else
                {
                    cpd.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CheckForUpdatesDialog, _InfoCheckForUpdates, true);

                    cpd.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    cpd.ShowDialog();

                    // A null ReturnDataObject means the dialog gave nothing back, so no check
                    // runs; otherwise the returned object replaces the request, the first tab is
                    // selected and the tab controller starts the check with it.
                    if (cpd.ReturnDataObject != null)
                    {
                        _InfoCheckForUpdates = cpd.ReturnDataObject as CheckForUpdatesInfo;
                        this.ucMainTabController.ucNGCustomTabControl.SelectedIndex = 0;
                        this.ucMainTabController.StartCheckForUpdates(_InfoCheckForUpdates);
                    }
                }
            }
            catch
            {
            }
        }

        //***************************************************
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            // Raises the chosen global action from this window as NGActionRoutedEvent, so elements
            // on the event's route that handle it can react.
            NGGlobalActionsRoutedEventArgs myRoutedEventArgs = new NGGlobalActionsRoutedEventArgs();
            myRoutedEventArgs.ConfigMenuAction = GlobalAction;
            myRoutedEventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;

            this.RaiseEvent(myRoutedEventArgs);
        }
      
        //***************************************************************************
        private void ucGlobalToolsNav_OpenDataFormattingLibrary()
        {            
            this.ucMainTabController.OpenDataFormattingLibrary();
            
        }

        //***************************************************************************
        private void ucGlobalToolsNav_OpenUserPreferences()
        {
            // The preferences dialog opens only when the manager holds at least one preference;
            // with zero, the error text from resources is shown instead.
            if (ApplicationManager.GetManager().Resources.Preferences.Count > 0)
            {
                ConfigPopupDialog UserPreferencesDialog = new ConfigPopupDialog();
                UserPreferencesDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                UserPreferencesDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.UserPreferences, "");
                UserPreferencesDialog.ShowDialog();
            }
            else
            {
                MessageBox.Show(NGMasterPresentationRes.ApplicationErrorP_Message);                
            }
        }

        //***************************************************************************
        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // CloseApplication returning false vetoes the close: Cancel keeps the window open and
            // nothing below runs or is saved.
            if (this.ucMainTabController.CloseApplication() == false)
            {
                e.Cancel = true;
                return;
            }

            // Plugin listeners are released only once the close is certain.
            this.ucMainTabController.ReleasePluginConfigListeners();

            Int16 WindowState = 0; //0-Normal,1-Minimized,2-Maximized
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                WindowState = 1;
            }
            else if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                WindowState = 2;
            }
            // Marks the application as no longer alive, then persists position, size and the 0/1/2
            // state code.
            ApplicationManager.GetManager().SetApplicationAliveStatus(false);
            ApplicationManager.GetManager().SaveWindowInfo(this.Top, this.Left, this.Height, this.Width, WindowState);
        }

        //***************************************************************************
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Restores a maximized start state; Normal and Minimized values of WindowStateEx are
            // ignored here.
            if (this.WindowStateEx == System.Windows.WindowState.Maximized)
            {
                this.WindowState = System.Windows.WindowState.Maximized;
            }
     														
			DisplayCommunicationWithScannerControl();

            // A fresh request is bound to the tab controller before either timer can tick.
            _InfoCheckForUpdates = new CheckForUpdatesInfo();
            this.ucMainTabController.SetC4UBinder(_InfoCheckForUpdates);
            // First run: after 250 ms the timer tick, which runs after Loaded has returned, asks
            // whether to check for updates. Later runs use the vendor selection and the stored
            // preference instead.
            if (ApplicationManager.GetManager().IsFirstRun() == true)
            {
                _FirstRunCheckUpdatesTimer = new System.Windows.Threading.DispatcherTimer();
                _FirstRunCheckUpdatesTimer.Interval = TimeSpan.FromMilliseconds(250);
                _FirstRunCheckUpdatesTimer.Tick += new EventHandler(timerCheckForUpdates_Tick);
                _FirstRunCheckUpdatesTimer.Start();                                
            }
            else
            {
				if (VendorInfo.UpdateTypeSelection != VendorInfo.UpdateTypes.None)
                {
					int pref;
                    // If the preference is missing or not a number, TryParse leaves pref at 0, and
                    // that value is compared against the constants as it is.
                    int.TryParse(ApplicationManager.GetManager().Resources.PreferenceGet(GlobalEnumerations.Preferences.URL_CU_PREF), out pref);
                    // AUTO and NOTIFY both schedule the background check one second after loading;
                    // DISABLE only informs the tab controller, and any other value does nothing.
                    if (pref == GlobalEnumerations.Preference_Constants.URLPREF_AUTO || pref == GlobalEnumerations.Preference_Constants.URLPREF_NOTIFY)
                    {
                        //Auto Check for Updates
                        _AutoCheckForUpdatesTimer = new System.Windows.Threading.DispatcherTimer();
                        _AutoCheckForUpdatesTimer.Interval = TimeSpan.FromMilliseconds(1000);
                        _AutoCheckForUpdatesTimer.Tick += new EventHandler(timerAutoCheckForUpdates_Tick);
                        _AutoCheckForUpdatesTimer.Start();
                    }
                    else if (pref == GlobalEnumerations.Preference_Constants.URLPREF_DISABLE)
                    {
                        this.ucMainTabController.AutoC4UDisabled();
                    }
                }
            }
        }

	    //***************************************************
        private void DisplayCommunicationWithScannerControl()
        {
            // Only a stored value of exactly 1 shows the scanner communication panel; 0, any other
            // number, or a value that fails to parse collapses it.
            int Status = 0;
            int.TryParse(ApplicationManager.GetManager().Resources.PreferenceGet(GlobalEnumerations.Preferences.DISPLAY_COMM_SCANNER), out Status);
            if (Status == 1)
            {
                this.ucGlobalToolsNav.spCommWithScanner.Visibility = Visibility.Visible;
            }
            else
            {
                this.ucGlobalToolsNav.spCommWithScanner.Visibility = Visibility.Collapsed;
            }
        }

        //***************************************************
        private void timerCheckForUpdates_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once; the modal dialog below keeps the
            // dispatcher running, so a still-running timer could tick again while it is open.
            _FirstRunCheckUpdatesTimer.Stop();

            MessageDialog md = new MessageDialog();
            md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Notification_FirstRunCheckForUpdate, null);
            md.Owner = this;
            md.ShowDialog();
            // Only Continue starts the manual check path, which opens the update settings dialog.
            if (md.ActionType == GlobalEnumerations.MessageActionType.Continue)
            {
                ucGlobalToolsNav_GlobalCheckForUpdates();
            }
        }

        //***************************************************
        private void timerAutoCheckForUpdates_Tick(object sender, EventArgs e)
        {
            // Stopped before starting, so the check is launched once per timer.
            _AutoCheckForUpdatesTimer.Stop();
            this.StartAutoCheckForUpdates();
        }

        //***************************************************
        private void StartAutoCheckForUpdates()
        {            
            // Every call builds a new request and a new checker; the same method also runs when
            // the tab controller raises RestartUpdateCheck.
            _InfoCheckForUpdates = new CheckForUpdatesInfo();
            _AutoCheckUpdates = new AutoCheckForUpdates();
            _AutoCheckUpdates.CancelCheckForUpdates();
            // The listener is attached before StartAutoCheckForUpdates below, so the completion
            // event already has a subscriber when the check begins.
            this.StartAutoUpdateListners();

            if (VendorInfo.UpdateTypeSelection == VendorInfo.UpdateTypes.GetAll)
            {
                _InfoCheckForUpdates.UpdateType = GlobalEnumerations.CheckForUpdatesType.Version53All;
            }
            else if (VendorInfo.UpdateTypeSelection == VendorInfo.UpdateTypes.All600Only)
            {
                _InfoCheckForUpdates.UpdateType = GlobalEnumerations.CheckForUpdatesType.Version60All;
            }
            else
            {
                _InfoCheckForUpdates.UpdateType = GlobalEnumerations.CheckForUpdatesType.Version53Lite;
            }

            _AutoCheckUpdates.UpdateInfo = _InfoCheckForUpdates;
            _AutoCheckUpdates.UpdateInfo.AutoInstallMode = CheckForUpdatesInfo.CheckForUpdatesMode.AutoDeviceOnly;
            _AutoCheckUpdates.StartAutoCheckForUpdates();
        }

        //***************************************************
        private void StartAutoUpdateListners()
        {
            // Subscribes to the current _AutoCheckUpdates instance only, so it must run after that
            // field has been assigned.
            _AutoCheckUpdates.AutoUpdateCheckCompleteEvent += new AutoCheckForUpdates.AutoUpdateCheckCompleteEventHandler(this.OnUpdateCheckComplete);
        }
        
        //***************************************************
        private void StopAutoUpdateListners()
        {
            // Removing with a newly built delegate works because delegate equality compares target
            // and method, so this removes the handler added by StartAutoUpdateListners.
            _AutoCheckUpdates.AutoUpdateCheckCompleteEvent -= new AutoCheckForUpdates.AutoUpdateCheckCompleteEventHandler(this.OnUpdateCheckComplete);
        }

        //***************************************************
        public void OnUpdateCheckComplete(object sender, AutoUpdateCheckEventArgs e)
        {
            // Hands the result over to the UI thread so that windows can be touched.
            this.Dispatcher.Invoke(DispatcherPriority.SystemIdle, new OnAutoCheckForUpdatesComplete(CheckForUpdatesComplete), e);
        }

        //***************************************************
        private void CheckForUpdatesComplete(AutoUpdateCheckEventArgs Args)
        {
            // Unsubscribes first, so this checker reports to the window only once; the next
            // StartAutoCheckForUpdates subscribes its new checker.
            this.StopAutoUpdateListners();            
            // On UpdateAvailable the stored preference decides: DISABLE and NOTIFY ask the user,
            // AUTO starts the update at once, and any other value does nothing. Every other state
            // goes to C4USetErrorStates.
            if (Args.UpdateState == GlobalEnumerations.AutoUpdateState.UpdateAvailable)
            {
                int Status = 0;
                int.TryParse(ApplicationManager.GetManager().Resources.PreferenceGet(GlobalEnumerations.Preferences.URL_CU_PREF), out Status);
                if (Status == GlobalEnumerations.Preference_Constants.URLPREF_DISABLE || Status == GlobalEnumerations.Preference_Constants.URLPREF_NOTIFY)
                {                    
                    // Show Summary
                    MessageDialog md;
                    md = new MessageDialog();                    
                    md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Prompt_UpdatesAvailable, null, null);
                    md.Owner = this;
                    md.ShowDialog();
                    // Yes hands the pending request to the tab controller; any other answer
                    // cancels the update process and leaves a pending-updates message in the tab
                    // controller.
                    if (md.ActionType == GlobalEnumerations.MessageActionType.Yes)
                    {
                        ucMainTabController.StartCheckForUpdates(_InfoCheckForUpdates);
                    }
                    else
                    {
                        ApplicationManager.GetManager().CancelUpdateProcess();
                        this.ucMainTabController.SetPendingUpdatesMessage();
                    }
                }
                else if (Status == GlobalEnumerations.Preference_Constants.URLPREF_AUTO)
                {
                    ucMainTabController.StartCheckForUpdates(_InfoCheckForUpdates);
                }
            }
            else
            {
                this.ucMainTabController.C4USetErrorStates(Args.UpdateState);
            }
        }
     
        #endregion

        #region - Close / Restore / Minimize -

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Runs on every size change, keeping the restore button's content in step with the
            // maximized state, including state changes not made through btnRestore_Click.
            this.btnRestore.Content = WindowState == System.Windows.WindowState.Maximized ? "2" : "1";   
        }

        //**************************************************************************************************
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {            
            // Same veto rule as MainWindow_Closing: when the tab controller refuses, Cancel asks
            // the system not to end the session.
            if (this.ucMainTabController.CloseApplication() == false)
            {
                e.Cancel = true; 
                return;
            }

            this.ucMainTabController.ReleasePluginConfigListeners();

            // Placement is saved with the same 0/1/2 state code as on a normal close.
            Int16 WindowState = 0; //0-Normal,1-Minimized,2-Maximized
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                WindowState = 1;
            }
            else if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                WindowState = 2;
            }            
            ApplicationManager.GetManager().SaveWindowInfo(this.Top, this.Left, this.Height, this.Width, WindowState);
        }

        //***************************************************
        private void ucMainTabController_ImportPluginFile(string filename)
        {
            // FileName and Firmware start empty and are filled by ImportPlugin through ref; the
            // message uses them, while filename is the path that was handed in.
            string FileName = string.Empty;
            string Firmware = string.Empty;   
            GlobalEnumerations.IOReturnCodes ResultCode;
            ResultCode = ApplicationManager.GetManager().ImportPlugin(filename, ref FileName, ref Firmware);
            ShowPluginImportMessage(ResultCode, FileName, Firmware);
        }                       

        //***************************************************
        private void ucMainTabController_CloseApplicationCalled()
        {
            // Close raises Closing, so MainWindow_Closing afterwards asks CloseApplication again
            // before it saves the window information.
            if (this.ucMainTabController.CloseApplication() == true)
            {
                this.ucMainTabController.ReleasePluginConfigListeners();
                Close();     
            }
        }

        //***************************************************
        private void ucMainTabController_FocusMainWindow()
        {
            try
            {
                // Looks up running processes by the executable name from VendorInfo and raises the
                // first one's main window; if none is running, indexing [0] throws and the
                // exception is ignored.
                ForceForegroundWindow(System.Diagnostics.Process.GetProcessesByName(VendorInfo.GetString(VendorInfo.StringKey.NGU_C4UApplicationExecutable))[0].MainWindowHandle);
            }
            catch (Exception){}
        }
        //***************************************************
        public static void ForceForegroundWindow(IntPtr hWnd)
        {
            try
            {
                // Passing IntPtr.Zero for the process id returns only the thread id of whichever
                // window currently has focus.
                uint foreThread = GetWindowThreadProcessId(GetForegroundWindow(), IntPtr.Zero);

                uint appThread = GetCurrentThreadId();
                // When another thread owns the foreground window, its input is attached to this
                // thread for the duration so the focus change is allowed, then detached; when this
                // thread already owns it, the window is raised directly.
                if (foreThread != appThread)
                {
                    AttachThreadInput(foreThread, appThread, true);
                    BringWindowToTop(hWnd);
                    // 5 is the Win32 SW_SHOW command.
                    ShowWindow(hWnd, 5);
                    AttachThreadInput(foreThread, appThread, false);
                }
                else
                {
                    BringWindowToTop(hWnd);
                    ShowWindow(hWnd, 5);
                }
            }
            catch (Exception){}          
        }
        #endregion

        public void SetMode(bool bIsMinimumResolution)
        {
            // Read by btnBorderDoubleClicked and btnRestore_Click, which both return early while
            // it is true.
            this.IsMinimumResolution = bIsMinimumResolution;
        }

        #region Import Plugins

        //***************************************************************************
        public void ImportPlugIns()
        {
            string FileName = string.Empty;
            string Firmware = string.Empty;
            string[] FileNames = null;
            // The open dialog starts from the plugin location and filter stored in the settings
            // nodes.
            FileNames = NGCommonDialogs.ImportPlugIn(ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/plugin/location"),
                                                     ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/plugin/filter"),true);  
            GlobalEnumerations.IOReturnCodes ResultCode;

            // A null result or an empty array imports nothing and shows no message.
            if (FileNames == null) return;

            if (FileNames.Length > 0)
            {                
                for (int i = 0; i < FileNames.Length; i++)
                {                    
                    // Each file is imported in turn under a wait cursor, and its result dialog is
                    // shown before the next file starts, so several files mean several modal
                    // messages.
                    Mouse.OverrideCursor = Cursors.Wait;
                    // FileName and Firmware are reused across iterations, so each call overwrites
                    // the values shown for the previous file.
                    ResultCode = ApplicationManager.GetManager().ImportPlugin(FileNames[i], ref FileName, ref Firmware);                    
                    Mouse.OverrideCursor = Cursors.Arrow;                
                    ShowPluginImportMessage(ResultCode, FileName, Firmware);                    
                }
            }
        }
        //***************************************************************************
        private void ShowPluginImportMessage(GlobalEnumerations.IOReturnCodes returnCode,string fileName, string firmware)
        {
            MessageDialog myMessageDialog = new MessageDialog();
            // Picks the message type from the import result: the firmware range and already-exists
            // results get the file name and firmware, the device-related failures get the plug-in
            // category, and the remaining cases get the file name.
            switch (returnCode)
            {
                case GlobalEnumerations.IOReturnCodes.FirmwareBelowMinimum:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Warning_PLUGINFirmwareBelowMinimum, new string[] { fileName, firmware });
                    break;

                case GlobalEnumerations.IOReturnCodes.FirmwareAboveMaximum:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Warning_PLUGINFirmwareAboveMaximum, new string[] { fileName, firmware });
                    break;

                case GlobalEnumerations.IOReturnCodes.DeviceSerialNumberMismatch:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Warning_PLUGINDeviceSerialNumMismatch,
                                                             GlobalEnumerations.IOCategory.PlugIn);
                    break;

                case GlobalEnumerations.IOReturnCodes.DeviceNotFound:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Warning_PLUGINDeviceNotFound,
                                                             GlobalEnumerations.IOCategory.PlugIn);
                    break;

                case GlobalEnumerations.IOReturnCodes.InvalidDeviceType:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Warning_PLUGINInvalidDeviceType,
                                                             GlobalEnumerations.IOCategory.PlugIn);
                    break;

                case GlobalEnumerations.IOReturnCodes.UnknownError:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Warning_PLUGINUnknownError,
                                                             GlobalEnumerations.IOCategory.PlugIn);
                    break;

                case GlobalEnumerations.IOReturnCodes.ProductNotSupported:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Warning_PLUGINProductNotSupported,
                                                             GlobalEnumerations.IOCategory.PlugIn);
                    break;                

                case GlobalEnumerations.IOReturnCodes.InvalidParameters:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Warning_XmlDataInvalidParameters,
                                                             fileName);
                    break;            
                
                case GlobalEnumerations.IOReturnCodes.FileArchived:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Information_PlugInArchived,
                                                             fileName);
                    break;

                case GlobalEnumerations.IOReturnCodes.PluginDeprecated:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Warning_PluginDeprecated,
                                                             fileName);
                    break;
                case GlobalEnumerations.IOReturnCodes.ALREADY_EXIST:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ImportPluginAlreadyExists,
                                                             new string[] { fileName, firmware });
                    break;
                case GlobalEnumerations.IOReturnCodes.Success:
                    myMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Information_PLUGINSucceded,
                                                             fileName);
                    break;
            }
            

            // The dialog is shown after the switch, owned by the manager's main window object.
            myMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            myMessageDialog.ShowDialog();
        }
        #endregion


        #region -- Title events --

        //***************************************************
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        //* click toggle -------------------------------------------------------------
        private void btnBorderDoubleClicked(object sender, MouseButtonEventArgs e)
        {
            // Handled is set before the resolution check, so the double click stops here even
            // while the state is locked.
            e.Handled = true;
            if (IsMinimumResolution)
                return;

            // Normal maximizes; Minimized and Maximized both return to Normal.
            switch (WindowState)
            {
                case WindowState.Normal:
                    WindowState = WindowState.Maximized;
                    break;

                case WindowState.Minimized:
                    WindowState = WindowState.Normal;
                    break;

                case WindowState.Maximized:
                    WindowState = WindowState.Normal;
                    break;

                default:
                    break;
            }
        }

        //* maximize toggle -------------------------------------------------------------
        private void btnRestore_Click(object sender, RoutedEventArgs e)
        {
            // Same toggle as the double click, but Handled is not touched here.
            if (IsMinimumResolution)
                return;

            switch (WindowState)
            {
                case WindowState.Normal:
                    WindowState = WindowState.Maximized;
                    break;

                case WindowState.Minimized:
                    WindowState = WindowState.Normal;
                    break;

                case WindowState.Maximized:
                    WindowState = WindowState.Normal;
                    break;

                default:
                    break;
            }
        }

        //* click close -------------------------------------------------------------
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.ucMainTabController_CloseApplicationCalled();
        }

        // * mouse down -------------------------------------------------------------
        private void gdWindowController_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held, which is checked first, and a maximized window
            // is not dragged; the SizeAll cursor stays until MouseLeave resets it.
            if (WindowState != WindowState.Maximized && e.LeftButton == MouseButtonState.Pressed)
            {
                Mouse.OverrideCursor = Cursors.SizeAll;
                DragMove();
            }
        }

        //* mouse leave -------------------------------------------------------------
        private void gdWindowController_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Arrow;
        }

        //* right click mouse down -------------------------------------------------------------
        private void gdWindowController_RightClick(object sender, MouseButtonEventArgs e)
        {
            // Shows the cached system menu at the click point, turning it into screen coordinates
            // by adding the window's Left and Top.
            Rect popupPosition = new Rect();
            Mouse.OverrideCursor = Cursors.Arrow;

            // With TPM_RETURNCMD the chosen command id comes back as the return value; zero means
            // the menu was dismissed without a choice.
            IntPtr selection = TrackPopupMenu(systemMenuHandle, TPM_RETURNCMD, (int)(this.Left + e.GetPosition(this).X),
                (int)(this.Top + e.GetPosition(this).Y), 0, this.Handle, ref popupPosition);

            // Posting WM_SYSCOMMAND with that id makes the window carry out the command as if it
            // had been picked from its own system menu.
            if (selection != IntPtr.Zero)
                PostMessage(this.Handle, WM_SYSCOMMAND, selection, systemMenuHandle);
        }
        #endregion

        #region - Internal Handlers -

        // Get a Handle for the Sys Menu
        public override void OnApplyTemplate()
        {
            // Reads Handle, so it depends on the HWND existing when the template is applied;
            // bRevert false returns the window's current menu instead of resetting it.
            this.systemMenuHandle = GetSystemMenu(this.Handle, false);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // OnSourceInitialized is the first point where the HWND exists, so the message hook is
            // added here.
            this.currentHwndSource = HwndSource.FromHwnd((new WindowInteropHelper(this)).Handle);
            currentHwndSource.AddHook(new HwndSourceHook(this.WinProc));

            base.OnSourceInitialized(e);
        }

        // Get System Metrics (max=1, min=0)
        [System.Security.SecurityCritical]
        private bool WmGetMinMaxInfo(IntPtr lParam)
        {
            // Reads the MINMAXINFO the system passed in, finds the monitor nearest this window,
            // and rewrites the maximized position and size to that monitor's work area so a
            // maximized window stays inside it.
            NativeMethods.MINMAXINFO myMinMaxInfo = (NativeMethods.MINMAXINFO)NativeMethods.PtrToStructure(
                lParam, typeof(NativeMethods.MINMAXINFO));

            IntPtr monitor = NativeMethods.MonitorFromWindow(this.currentHwndSource.Handle,
                NativeMethods.MONITOR_DEFAULTTONEAREST);

            NativeMethods.MONITORINFO monitorInfo = new NativeMethods.MONITORINFO();
            NativeMethods.GetMonitorInfo(monitor, monitorInfo);

            // Work Area
            myMinMaxInfo.ptMaxPosition.x = Math.Abs(monitorInfo.rcMonitor.left - monitorInfo.rcWork.left);
            myMinMaxInfo.ptMaxPosition.y = Math.Abs(monitorInfo.rcMonitor.top - monitorInfo.rcWork.top);
            // Example: a 1920x1080 monitor at 0,0 with a 40-pixel bar at the bottom has rcWork 0,0
            // to 1920,1040, giving ptMaxPosition 0,0 and ptMaxSize 1920 by 1040; a 60-pixel bar on
            // the left would instead give ptMaxPosition.x 60 and width 1860.
            myMinMaxInfo.ptMaxSize.x = Math.Abs(monitorInfo.rcWork.left - monitorInfo.rcWork.right);
            myMinMaxInfo.ptMaxSize.y = Math.Abs(monitorInfo.rcWork.top - monitorInfo.rcWork.bottom);

            // Writes the changed structure back into the caller's buffer; returning true marks the
            // message as handled.
            Marshal.StructureToPtr(myMinMaxInfo, lParam, true);
            return true;
        }


        [System.Security.SecurityCritical]
        private IntPtr WinProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            IntPtr ReturnValue = IntPtr.Zero;
            // WM_GETMINMAXINFO is taken over only while the window is maximized or minimized; in
            // the Normal state, or for any other message, handled stays false so default
            // processing continues, and the return value is always zero.
            if (this.WindowState == System.Windows.WindowState.Maximized ||
                this.WindowState == System.Windows.WindowState.Minimized)
            {
                switch (msg)
                {
                    case WM_GETMINMAXINFO:
                        handled = this.WmGetMinMaxInfo(lParam);
                        return ReturnValue;
                }
            }
            return ReturnValue;
        }


        #endregion
        #region - Properties -

        //***************************************************
        public IntPtr Handle
        {
            get
            {
                // A new helper is made on each read; before the window source exists the handle is
                // IntPtr.Zero.
                return new WindowInteropHelper(this).Handle;
            }
        }
        #endregion


        //***************************************************
        // Preview click event catcher for top part of the main window.
        // This includes logo control, window controls, and global tools menu.
        private void gdWindowButtons_PreviewMouseDown(Object sender, MouseButtonEventArgs e)
        {
            // Same forwarding as MainWindow_PreviewMouseDown, here for clicks in the top area.
            CloseSearch(e.OriginalSource as Visual);
        }


        //***************************************************
        // Actual method that calls the search function to close it with the passed visual.
        public void CloseSearch(Visual vis)
        {
            // The tab controller decides from the visual whether the search expander closes.
            this.ucMainTabController.CloseSearchExpander(vis);
        }


        //***************************************************
        // Preview click event catcher for left part of the main window (the menu items)
        private void ucGlobalToolsNav_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same forwarding, here for clicks on the navigation menu.
            CloseSearch(e.OriginalSource as Visual);
        }


    }
}
