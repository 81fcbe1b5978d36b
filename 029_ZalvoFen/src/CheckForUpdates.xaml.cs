/*
 * Runs an update check, then a download, then an install, through a CheckForUpdatesData model, and
 * shows its progress. Each constructor hooks the Loaded handler, creates the model and calls
 * CreateBinder. CreateBinder binds the progress bars and status texts to model properties,
 * subscribes to the model's error events and connects the action buttons. Continue asks the model
 * for its screen state. In Start it runs the check. In Report it either starts the download or, in
 * the global flow, passes the model's UpdateInfo to ContinueBgProcess and closes. The owner
 * listens to LoadDialogTitleValue, CloseDialog and ContinueBgProcess, and calls ClosingDialog when
 * it closes.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using MeltaLor;
using NGCheckForUpdates;
using DorriLia;
using MeltaLor.Properties;
using ZalvoFen.Properties;
namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for CheckForUpdates.xaml
    /// </summary>
    public partial class CheckForUpdates : System.Windows.Controls.UserControl
    {
        #region Private Declarations

        /// <summary>Contains the title to be displayed by the owner dialog.</summary>
        private string DialogTitle = ZalvoFenRes.K_123ScanUpdater268;
        
        /// <summary>
        /// Filled from the model's GetScreenState on each Continue click, and used to choose which
        /// step runs next.
        /// </summary>
        protected GlobalEnumerations.CheckForUpdatesScreenState CurrentScreenState;
        
        /// <summary>
        /// Static, so every instance shares one value. The parameterless constructor sets it to
        /// false, and Finish sets it to the result of ShowRestartUtilityMsg.
        /// </summary>
        private static bool _restartRequired = false;

        /// <summary>
        /// Becomes true only in the constructor that takes IsGlobalFlow, and only when the mode is
        /// CheckForUpdates. While it is true, the Report state hands off to ContinueBgProcess and
        /// does not download.
        /// </summary>
        private bool GlobalFlowCalled = false;
        #endregion

        #region *** Public Properties ***
        public static bool RestartRequired
        {
            get { return _restartRequired; }
            set { _restartRequired = value; }
        }
        
        #endregion

        /// <summary>
        /// The model for every step. CreateBinder makes it the DataContext of
        /// gdContentCheck4Updates, so all the bindings read from it.
        /// </summary>
        private NGCheckForUpdates.CheckForUpdatesData CheckForUpdatesDataBINDER;

        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        /// <summary>
        /// Raised from Update_Loaded with DialogTitle. Each constructor adds an empty handler
        /// first, so raising it without a null check does not fail when the owner has not
        /// subscribed.
        /// </summary>
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        public delegate void ContinueBackgrounProcessDelegate(CheckForUpdatesInfo cinfo);
        /// <summary>
        /// Raised only in the Report state during the global flow, with the model's UpdateInfo as
        /// its argument, and followed right away by CloseDialog.
        /// </summary>
        public event ContinueBackgrounProcessDelegate ContinueBgProcess;

        /// <summary>
        /// Constructor : To check for updates from all and report if any updations found (including Intro)
        /// </summary>
        public CheckForUpdates()
        {
            // Must come first, because GenerateEventHandlers and CreateBinder use child controls
            // that are created from the XAML.
            InitializeComponent();

            LoadDialogTitleValue += delegate(string TitleValue) { };

            GenerateEventHandlers();
           
            // Gets null in place of a CheckForUpdatesInfo. The other constructors pass the
            // caller's info.
            CheckForUpdatesDataBINDER = new CheckForUpdatesData(null);          

            // Needs the model to exist already, because it subscribes to the model's events and
            // makes it the DataContext.
            CreateBinder();

            RestartRequired = false;

            // Starts the check at once. The model is then in its Start state, unless
            // GetScreenState reports something else.
            btnC4UActionButtonsContinue_Click(this, new RoutedEventArgs());
        }

        public CheckForUpdates(CheckForUpdatesInfo cInfo)
        {
            InitializeComponent();

            LoadDialogTitleValue += delegate(string TitleValue) { };

            GenerateEventHandlers();

            CheckForUpdatesDataBINDER = new CheckForUpdatesData(cInfo);          

            CreateBinder();

            // The check starts on its own only in CheckForUpdates mode. In any other mode nothing
            // runs until the user presses Continue.
            if (cInfo.AutoInstallMode == CheckForUpdatesInfo.CheckForUpdatesMode.CheckForUpdates)
            {
                btnC4UActionButtonsContinue_Click(this, new RoutedEventArgs());
            }
        }

        public CheckForUpdates(CheckForUpdatesInfo cInfo, bool IsGlobalFlow)
        {
            InitializeComponent();

            LoadDialogTitleValue += delegate(string TitleValue) { };

            GenerateEventHandlers();

            CheckForUpdatesDataBINDER = new CheckForUpdatesData(cInfo);          

            CreateBinder();

            if (cInfo.AutoInstallMode == CheckForUpdatesInfo.CheckForUpdatesMode.CheckForUpdates)
            {
                // Set only in this branch. In any other mode the flag stays false even when
                // IsGlobalFlow is true.
                GlobalFlowCalled = IsGlobalFlow;
                btnC4UActionButtonsContinue_Click(this, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// Generates event handlers.
        /// </summary>
        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(Update_Loaded);

        }
        /// <summary>
        /// CreateBinder
        /// </summary>
        private void CreateBinder()
        {
            //Subscribing to the event exposed by the Model
            CheckForUpdatesDataBINDER.CheckForUpdatesError += new EventHandler(OnCheckForUpdatesError);
            // Each of the model's three error events goes to its own handler, which shows a
            // message and then closes the dialog.
            CheckForUpdatesDataBINDER.CheckForUpdatesWebServiceError += new EventHandler(OnCheckForUpdatesWebServiceError);
            CheckForUpdatesDataBINDER.CheckForUpdatesInstallError += new EventHandler(OnCheckForUpdatesInstallError);
            //+------------------------------------------------------------------------
            // Binding Progress Percentage for Plugin
            System.Windows.Data.Binding bindingProgressPercentageCompletePlugin = new System.Windows.Data.Binding();
            // Has no Source, so the path is looked up on the DataContext that is set at the end of
            // this method. The name must match a property on the model.
            bindingProgressPercentageCompletePlugin.Path = new PropertyPath("PlugInPercentageComplete");
            // TwoWay, like every binding set up here, so the bar's Value is also written back to
            // the model property.
            bindingProgressPercentageCompletePlugin.Mode = BindingMode.TwoWay;

            // Give the source property to which the Progress Bar will bind.
            ucCheckForUpdatesDownload.ucCheckForUpdatesDownloadProgressPlugin.pbC4U.SetBinding(System.Windows.Controls.Primitives.RangeBase.ValueProperty, bindingProgressPercentageCompletePlugin);

            //+------------------------------------------------------------------------
            // Binding Progress Percentage for Utility
            System.Windows.Data.Binding bindingProgressPercentageCompleteUtility = new System.Windows.Data.Binding();
            bindingProgressPercentageCompleteUtility.Path = new PropertyPath("UtilityPercentageComplete");
            bindingProgressPercentageCompleteUtility.Mode = BindingMode.TwoWay;

            // Give the source property to which the Progress Bar will bind.
            ucCheckForUpdatesDownload.ucCheckForUpdatesDownloadProgressUtility.pbC4U.SetBinding(System.Windows.Controls.Primitives.RangeBase.ValueProperty, bindingProgressPercentageCompleteUtility);


            //+------------------------------------------------------------------------
            // Binding Install Progress Percentage for Plugin
            System.Windows.Data.Binding bindingInstallProgressPercentageCompletePlugin = new System.Windows.Data.Binding();
            bindingInstallProgressPercentageCompletePlugin.Path = new PropertyPath("InstallPlugInPercentageComplete");
            bindingInstallProgressPercentageCompletePlugin.Mode = BindingMode.TwoWay;

            // Give the source property to which the Progress Bar will bind.
            ucCheckForUpdatesInstall.ucCheckForUpdatesInstallProgressPlugin.pbC4U.SetBinding(System.Windows.Controls.Primitives.RangeBase.ValueProperty, bindingInstallProgressPercentageCompletePlugin);

            //+------------------------------------------------------------------------
            // Binding Install Progress Percentage for Utility
            System.Windows.Data.Binding bindingInstallProgressPercentageCompleteUtility = new System.Windows.Data.Binding();
            bindingInstallProgressPercentageCompleteUtility.Path = new PropertyPath("InstallUtilityPercentageComplete");
            bindingInstallProgressPercentageCompleteUtility.Mode = BindingMode.TwoWay;

            // Give the source property to which the Progress Bar will bind.
            ucCheckForUpdatesInstall.ucCheckForUpdatesInstallProgressUtility.pbC4U.SetBinding(System.Windows.Controls.Primitives.RangeBase.ValueProperty, bindingInstallProgressPercentageCompleteUtility);


            //------------------------------------------------------------------------
            // Binding Progress Percentage Status for Plugin
            System.Windows.Data.Binding bindingProgressPercentageCompleteStatusPlugin = new System.Windows.Data.Binding();
            bindingProgressPercentageCompleteStatusPlugin.Path = new PropertyPath("PlugInPercentageCompleteStatus");
            bindingProgressPercentageCompleteStatusPlugin.Mode = BindingMode.TwoWay;

            // Give the source property to which the status text will bind.
            ucCheckForUpdatesDownload.ucCheckForUpdatesDownloadProgressPlugin.tbkC4UProgressStatus.SetBinding(System.Windows.Controls.TextBlock.TextProperty, bindingProgressPercentageCompleteStatusPlugin);

            //+------------------------------------------------------------------------
            // Binding Progress Percentage Status for Utility
            System.Windows.Data.Binding bindingProgressPercentageCompleteStatusUtility = new System.Windows.Data.Binding();
            bindingProgressPercentageCompleteStatusUtility.Path = new PropertyPath("UtilityPercentageCompleteStatus");
            bindingProgressPercentageCompleteStatusUtility.Mode = BindingMode.TwoWay;

            // Give the source property to which the status text will bind.
            ucCheckForUpdatesDownload.ucCheckForUpdatesDownloadProgressUtility.tbkC4UProgressStatus.SetBinding(System.Windows.Controls.TextBlock.TextProperty, bindingProgressPercentageCompleteStatusUtility);


            //------------------------------------------------------------------------
            // Binding Install Progress Percentage Status for Plugin
            System.Windows.Data.Binding bindingInstallProgressPercentageCompleteStatusPlugin = new System.Windows.Data.Binding();
            bindingInstallProgressPercentageCompleteStatusPlugin.Path = new PropertyPath("InstallPlugInPercentageCompleteStatus");
            bindingInstallProgressPercentageCompleteStatusPlugin.Mode = BindingMode.TwoWay;

            // Give the source property to which the status text will bind.
            ucCheckForUpdatesInstall.ucCheckForUpdatesInstallProgressPlugin.tbkC4UProgressStatus.SetBinding(System.Windows.Controls.TextBlock.TextProperty, bindingInstallProgressPercentageCompleteStatusPlugin);

            //+------------------------------------------------------------------------
            // Binding Install Progress Percentage Status for Utility
            System.Windows.Data.Binding bindingInstallProgressPercentageCompleteStatusUtility = new System.Windows.Data.Binding();
            bindingInstallProgressPercentageCompleteStatusUtility.Path = new PropertyPath("InstallUtilityPercentageCompleteStatus");
            bindingInstallProgressPercentageCompleteStatusUtility.Mode = BindingMode.TwoWay;

            // Give the source property to which the status text will bind.
            ucCheckForUpdatesInstall.ucCheckForUpdatesInstallProgressUtility.tbkC4UProgressStatus.SetBinding(System.Windows.Controls.TextBlock.TextProperty, bindingInstallProgressPercentageCompleteStatusUtility);




            //------------------------------------------------------------------------
            // Binding Progress Percentage Message for Plugin
            System.Windows.Data.Binding bindingProgressPercentageCompleteMsgPlugin = new System.Windows.Data.Binding();
            bindingProgressPercentageCompleteMsgPlugin.Path = new PropertyPath("PlugInPercentageCompleteProgMsg");
            bindingProgressPercentageCompleteMsgPlugin.Mode = BindingMode.TwoWay;

            // Give the source property to which the message text will bind.
            ucCheckForUpdatesDownload.ucCheckForUpdatesDownloadProgressPlugin.tbkC4UDownloadStats.SetBinding(System.Windows.Controls.TextBlock.TextProperty, bindingProgressPercentageCompleteMsgPlugin);

            //+------------------------------------------------------------------------
            // Binding Progress Percentage Message for Utility
            System.Windows.Data.Binding bindingProgressPercentageCompleteMsgUtility = new System.Windows.Data.Binding();
            bindingProgressPercentageCompleteMsgUtility.Path = new PropertyPath("UtilityPercentageCompleteProgMsg");
            bindingProgressPercentageCompleteMsgUtility.Mode = BindingMode.TwoWay;

            // Give the source property to which the message text will bind.
            ucCheckForUpdatesDownload.ucCheckForUpdatesDownloadProgressUtility.tbkC4UDownloadStats.SetBinding(System.Windows.Controls.TextBlock.TextProperty, bindingProgressPercentageCompleteMsgUtility);

            //------------------------------------------------------------------------
            // Binding Install Progress Percentage Message for Plugin
            System.Windows.Data.Binding bindingInstallProgressPercentageCompleteMsgPlugin = new System.Windows.Data.Binding();
            bindingInstallProgressPercentageCompleteMsgPlugin.Path = new PropertyPath("InstallPlugInPercentageCompleteProgMsg");
            bindingInstallProgressPercentageCompleteMsgPlugin.Mode = BindingMode.TwoWay;

            // Give the source property to which the message text will bind.
            ucCheckForUpdatesInstall.ucCheckForUpdatesInstallProgressPlugin.tbkC4UDownloadStats.SetBinding(System.Windows.Controls.TextBlock.TextProperty, bindingInstallProgressPercentageCompleteMsgPlugin);

            //+------------------------------------------------------------------------
            // Binding Install Progress Percentage Message for Utility
            System.Windows.Data.Binding bindingInstallProgressPercentageCompleteMsgUtility = new System.Windows.Data.Binding();
            bindingInstallProgressPercentageCompleteMsgUtility.Path = new PropertyPath("InstallUtilityPercentageCompleteProgMsg");
            bindingInstallProgressPercentageCompleteMsgUtility.Mode = BindingMode.TwoWay;

            // Give the source property to which the message text will bind.
            ucCheckForUpdatesInstall.ucCheckForUpdatesInstallProgressUtility.tbkC4UDownloadStats.SetBinding(System.Windows.Controls.TextBlock.TextProperty, bindingInstallProgressPercentageCompleteMsgUtility);

            // Child controls inherit this DataContext. That is how every binding above reaches the
            // model.
            gdContentCheck4Updates.DataContext = CheckForUpdatesDataBINDER;

            // The action buttons sit inside the ucCheck4UpdatesActionButtons control, so their
            // clicks are connected here in code.
            ucCheck4UpdatesActionButtons.btnC4UActionButtonsCancel.Click += new RoutedEventHandler(this.btnC4UActionButtonsCancel_Click);
            ucCheck4UpdatesActionButtons.btnC4UActionButtonsClose.Click += new RoutedEventHandler(this.btnC4UActionButtonsClose_Click);
            ucCheck4UpdatesActionButtons.btnC4UActionButtonsContinue.Click += new RoutedEventHandler(this.btnC4UActionButtonsContinue_Click);
            ucCheck4UpdatesActionButtons.btnC4UActionButtonsFinish.Click += new RoutedEventHandler(this.btnC4UActionButtonsFinish_Click);
            ucCheck4UpdatesActionButtons.btnC4UActionButtonsReport.Click += new RoutedEventHandler(this.btnC4UActionButtonsReport_Click);

        }
        /// <summary>
        /// Handle user control loaded event
        /// </summary>
        private void Update_Loaded(object sender, RoutedEventArgs e)
        {
            // Hands the dialog title to whatever owner hosts this control.
            LoadDialogTitleValue(DialogTitle);
        }


        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        #region ActionButtonsHandlers
        /// <summary>
        /// Cancel - Cancels all operations and Closes the dialog.
        /// </summary>
        public void btnC4UActionButtonsCancel_Click(object sender, RoutedEventArgs e)
        {
            MessageDialog ucMessageDialog = new MessageDialog();
            // Asks the user to confirm before anything is cancelled.
            ucMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Check4UpdatesCancelWarning);
            ucMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            // Holds the install while the modal question is on screen.
            CheckForUpdatesDataBINDER.PauseInstall = true;
            ucMessageDialog.ShowDialog();
            if (ucMessageDialog.ActionType == MeltaLor.GlobalEnumerations.MessageActionType.Yes)
            {
                // A Yes answer stops the work and closes the dialog.
                CheckForUpdatesDataBINDER.CancelCheckForUpdates();
                CloseDialog();
            }
            else
            {
                // Any other answer resumes the installs that waited while the question was shown.
                CheckForUpdatesDataBINDER.ProcessPendingInstalls();
            }
            // Cleared in both branches, after the dialog has been handled.
            CheckForUpdatesDataBINDER.PauseInstall = false;
        }

        public delegate void CloseDialogDelegate();
        public event CloseDialogDelegate CloseDialog;
        /// <summary>
        /// Close - Closes the Utilities.
        /// </summary>
        public void btnC4UActionButtonsClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing is skipped when no owner has subscribed.
            if (CloseDialog != null)
            {
                CloseDialog();
            }
        }

        public void btnC4UActionButtonsContinue_Click(object sender, RoutedEventArgs e)
        {
            // Cancels any earlier check before the next step starts, then marks a check as
            // running. ClosingDialog reads that mark.
            this.CheckForUpdatesDataBINDER.CancelCheckForUpdates();
            CheckForUpdatesDataBINDER.CheckForUpdatesInProgress = true;
            CurrentScreenState = this.CheckForUpdatesDataBINDER.GetScreenState();
            switch (CurrentScreenState)
            {
                //I.Start
                case GlobalEnumerations.CheckForUpdatesScreenState.Start:
                    // The wait cursor shows only while CheckUpdates runs. It returns to the saved
                    // cursor as soon as the call comes back.
                    Cursor savedCursor = this.Cursor;
                    this.Cursor = Cursors.Wait;
                    this.CheckForUpdatesDataBINDER.CheckUpdates();
                    this.Cursor = savedCursor;
                    break;
                //IV.Start download
                case GlobalEnumerations.CheckForUpdatesScreenState.Report:
                    // In the global flow the download is not started here. The update info goes to
                    // the owner instead and the dialog closes.
                    if (this.GlobalFlowCalled)
                    {
                        ContinueBgProcess(this.CheckForUpdatesDataBINDER.UpdateInfo);
                        CloseDialog();
                    }
                    else
                    {
                        // Outside the global flow the download starts from this control. No other
                        // screen state does anything in this switch.
                        this.CheckForUpdatesDataBINDER.StartDownload();
                    }
                    break;
            }
        }

        #endregion

        #region CheckForUpdatesData Events
        public void OnCheckForUpdatesError(object sender, EventArgs e)
        {
            // Dispatcher.Invoke runs the callback on this control's thread and waits for it to
            // finish, so the dialog and the close happen on the UI thread whatever thread raised
            // the event. The callback must return an object, which is why it returns null.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
            {

                ShowNetworkErrorMsg();
                if (CloseDialog != null)
                {
                    CloseDialog();
                }
            
                return null;
            }), null);
        }

        public void OnCheckForUpdatesWebServiceError(object sender, EventArgs e)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
            {

                // Same pattern as the network error: show the message, then close if an owner is
                // listening.
                ShowWebServiceErrorMsg();
                if (CloseDialog != null)
                {
                    CloseDialog();
                }

                return null;
            }), null);
        }

        public void OnCheckForUpdatesInstallError(object sender, EventArgs e)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
            {

                // The install error message is shown the same way, and the dialog then closes.
                ShowInstallErrorMsg();
                if (CloseDialog != null)
                {
                    CloseDialog();
                }

                return null;
            }), null);
        }
        #endregion

        #region Restart
        public void btnC4UActionButtonsFinish_Click(object sender, RoutedEventArgs e)
        {
            // Records whether a restart was started, for the static RestartRequired flag, and then
            // closes the dialog.
            RestartRequired = ShowRestartUtilityMsg();
            if (CloseDialog != null)
            {
                CloseDialog();
            }
        }
        #endregion

        #region View Report
        public void btnC4UActionButtonsReport_Click(object sender, RoutedEventArgs e)
        {
            // The model does the work for the report button.
            CheckForUpdatesDataBINDER.ShowActivityReport();
        }
        #endregion

        #region Message Display Methods
        public void ShowNetworkErrorMsg()
        {
            // Every message helper shows a modal MessageDialog owned by the main window, and each
            // one differs only in the message type.
            MessageDialog ucMessageDialog = new MessageDialog();
            ucMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.check4UpdatesNetworkError);
            ucMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ucMessageDialog.ShowDialog();
        }

        public void ShowWebServiceErrorMsg()
        {
            MessageDialog ucMessageDialog = new MessageDialog();
            ucMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ServiceException);
            ucMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ucMessageDialog.ShowDialog();
        }

        public void ShowInstallErrorMsg()
        {
            MessageDialog ucMessageDialog = new MessageDialog();
            ucMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.check4UpdatesInstallError);
            ucMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            ucMessageDialog.ShowDialog();
        }

        public bool ShowRestartUtilityMsg()
        {
            // Asks only when the model has flagged that a restart is needed.
            if (this.CheckForUpdatesDataBINDER.restartRequired == true)
            {
                MessageDialog ucMessageDialog = new MessageDialog();
                ucMessageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.check4UpdatesRestart);
                ucMessageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                ucMessageDialog.ShowDialog();
                // The model's flag is cleared whatever the answer, so pressing Finish again does
                // not ask a second time.
                this.CheckForUpdatesDataBINDER.restartRequired = false;
                if(ucMessageDialog.ActionType == MeltaLor.GlobalEnumerations.MessageActionType.Yes)
                {
                    // On Yes the application restarts for the component upgrade, and the method
                    // returns true.
                    ApplicationManager.GetManager().RestartForAppComponentUpgrade();
                    return true;
                }
            }
            // False when no restart was flagged or when the answer was not Yes.
            return false;
        }
        #endregion

        /// <summary>
        /// Called by the owner when the dialog closes. It cancels only when Continue has marked a
        /// check as running.
        /// </summary>
        public void ClosingDialog()
        {
            if (CheckForUpdatesDataBINDER.CheckForUpdatesInProgress == true)
            {
                //Kill Previous Checkforupdates if Any
                CheckForUpdatesDataBINDER.CancelCheckForUpdates();
            }
        }
    }
}
