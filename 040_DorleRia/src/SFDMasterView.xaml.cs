/*
 * Hosts the editor for one staging package. Each constructor takes an SMSPackage, builds an
 * SFDPanel inside the scroll viewer, and connects the button bar and main menu events to the
 * handlers here. The view switches between a wizard mode (config host plus Back/Next/Done bar) and
 * a summary mode that DoneButton_Click builds when first needed; a click on a summary item goes
 * back to the wizard at that item. Both save paths check that the package is complete, ask for a
 * target through the common dialogs, raise StagPackageNameChanged, write through
 * ApplicationManager, and turn failing IO return codes into message dialogs. After every wizard
 * move, the Back and Next buttons are enabled from the panel's current position.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using MeltaLor;
using DorriLia;
using ZalvoFen;
using System.IO;
using System.Windows.Markup;
using DorleRia.Properties;
using MessageDialogType = MeltaLor.GlobalEnumerations.MessageDialogType;
using MessageActionType = MeltaLor.GlobalEnumerations.MessageActionType;
using LoadDialogType = MeltaLor.GlobalEnumerations.LoadDialogType;
using IOReturnCodes = MeltaLor.GlobalEnumerations.IOReturnCodes;
using IOCategory = MeltaLor.GlobalEnumerations.IOCategory;
using StagingStorageType = MeltaLor.GlobalEnumerations.StagingStorageType;

namespace DorleRia
{
    /// <summary>
    /// This is a main view for the Staging Configuration windows.
    /// </summary>
    public partial class SFDMasterView : UserControl
    {
        public SFDPanel GetStagingPanel
        {
            get { return staging_panel; }
        }
        /// <summary>
        /// Passed as the first argument whenever StagPackageNameChanged is raised, so a listener
        /// can tell which tab's header to rename.
        /// </summary>
        public Guid TabGUID
        {
            get { return _tabGUID; }
            set { _tabGUID = value; }
        }
        /// <summary>
        /// This is a staging package object. 
        /// </summary>
        public SMSPackage Staging_Package
        {
            get
            {
                return staging_package;
            }
        }
        /// <summary>
        /// Both save methods set this to the package Name, not to a path, after a successful write.
        /// </summary>
        public String PackageFileName
        {
            get { return _PackageFileName; }
            set { _PackageFileName = value; }
        }
        /// <summary>
        /// The save methods update staging_package.GlobalData.IsSaved rather than this field.
        /// </summary>
        public bool IsSaved
        {
            get { return _IsSaved; }
            set { _IsSaved = value; }
        }
        public String STAGFileName
        {
            get { return stag_filename; }
            set { stag_filename = value; }
        }
        /// <summary>
        /// Gets. sets tab GUID for remembering a tab</summary>
        private Guid _tabGUID = Guid.Empty;
        /// <summary>
        ///  PackageFileName for the package configuration
        /// </summary>
        private String _PackageFileName = String.Empty;
        /// <summary>
        ///  bool variable which stores the data of whether the data has been saved or not
        /// </summary>
        private bool _IsSaved = true;
        private String stag_filename = "";
        #region Public Delegates
        /// <summary>
        /// This delegate will be called when user saves the PCF file which will inturn call refresh the recent files
        /// </summary>
        public delegate void RefreshRecentFileDelegate();
        /// <summary>
        /// Receives the tab GUID and the package's current name.
        /// </summary>
        public delegate void UpdateTabHeaderDelegate(Guid GUID, String name);
        /// <summary>
        /// Raised after each successful save; both save methods call it without checking for
        /// subscribers, so a handler has to be attached before a save can succeed.
        /// </summary>
        public event RefreshRecentFileDelegate RefreshRecentFiles;
        /// <summary>
        /// Raised on main link clicks and just before either save method writes, but only when it
        /// has subscribers.
        /// </summary>
        public event UpdateTabHeaderDelegate StagPackageNameChanged;
        #endregion
        #region Private Member Variables
        /// This is a STAG package object
        private SMSPackage staging_package;

        /// This is a staging configure panel which will configure a STAG package. 
        private SFDPanel staging_panel;

        /// <summary>
        /// Created on the first Done; after that only Update() is called on it, so it stays bound
        /// to the same panel.
        /// </summary>
        private SummaryContentItem stagingSummaryItem;

        ///STAG summury view
        private SummaryViewLayout stagingSummaryViewLayOut;
        #endregion

        #region Constructor
        ///  Default Constructor
        public SFDMasterView()
        {
            // Must come first because the later calls touch the XAML-named controls
            // barControlButtons, barMainMenu and scrlvwrSTAGPanel.
            InitializeComponent();

            // The package is assigned before CreateNewSTAGPanel, so it can already be read through
            // Staging_Package when the panel is built with this view.
            staging_package = ApplicationManager.GetManager().GetSFDPackage();
            SetupSystemDelegates();
            CreateNewSTAGPanel();

            return;
        }

        ///  This is a one parameter constructor. 
        /// <param name="package">package</param>
        public SFDMasterView(SMSPackage package)
        {
            InitializeComponent();

            SetupSystemDelegates();
            staging_package = package;
            CreateNewSTAGPanel();

            // Runs the Done logic at once, so a view opened on a given package starts in the
            // summary mode rather than the wizard.
            DoneButton_Click();
            return;
        }

        private void CreateNewSTAGPanel()
        {
            // The panel is given this view, and its rule-click and main-link events are routed
            // back here to keep the navigation buttons in step.
            staging_panel = new SFDPanel(this);
            staging_panel.RuleItemClick += new SFDPanel.RuleItemClickHandler(staging_panel_RuleItemClick);
            staging_panel.MainLinkClick += new SFDPanel.ClickMainLinkHandler(staging_panel_MainLinkClick);
            scrlvwrSTAGPanel.Content = staging_panel;
            // A new panel starts at the first position, so Back starts disabled and Next enabled.
            SetNavigationButtonEnableDisable(SFDPanel.Positions.NAMES_NOTES);
        }

        /// <summary>
        /// Re-syncs the navigation buttons with the panel's position and sends the package name to
        /// the tab listener, if there is one.
        /// </summary>
        private void staging_panel_MainLinkClick(object sender, RuleCategoryArgs rparam)
        {
            SetNavigationButtonEnableDisable(staging_panel.CurrentPosition);
            if (StagPackageNameChanged != null)
            {
                StagPackageNameChanged(this.TabGUID, staging_package.Name);
            }
        }

        /// <summary>
        /// A rule item click only affects which navigation buttons are enabled.
        /// </summary>
        private void staging_panel_RuleItemClick(object sender, RuleDataArgs rdata)
        {
            SetNavigationButtonEnableDisable(staging_panel.CurrentPosition);
        }

        /// This method setup function pointers for system level functions
        private void SetupSystemDelegates()
        {
            // Each handler is subscribed once per view; calling this method a second time would
            // make every button run its handler twice per click.
            barControlButtons.DoneButton += DoneButton_Click;
            barControlButtons.CancelButton += CancelButton_Click;
            barControlButtons.NextButton += NextButton_Click;
            barControlButtons.BackButton += BackButton_Click;

            barMainMenu.SaveSTAGINGFile += SaveStagingFile_Click;
            barMainMenu.SaveSTAGINGtoFlashDriveFile += SaveSTAGINGtoFlashDriveFile_Click;

            barMainMenu.AddRule += AddRule_Click;
            barMainMenu.DropRule += DropRule_Click;
            barMainMenu.PrintSTAGING += PrintSTAGING_Click;
            barMainMenu.EmailStaging += EmailStaging_Click;
        }

        /// Event trigerred when the EmailStaging button from the File menu is clicked.
        public void EmailStaging_Click()
        {
            // The Wait cursor stays in place while the failure dialog is open and is reset to
            // Arrow only after it closes.
            Mouse.OverrideCursor = Cursors.Wait;
            bool ret = DorriLia.ApplicationManager.GetManager().EmailStagingPackage(staging_package);
            // A false return from the manager shows the FAILED_EMAIL_LAUNCH dialog, owned by the
            // main window.
            if (ret == false)
            {
                //Display msg
                MessageDialog md = new MessageDialog();
                md.SetMessageDialogType(MessageDialogType.FAILED_EMAIL_LAUNCH);
                md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                md.ShowDialog();
            }
            Mouse.OverrideCursor = Cursors.Arrow;
        }
        #endregion

        #region Menu Event Handlers
        /// <summary>
        /// Switches from the summary back to the wizard: Add Rule is enabled, both rule menu items
        /// are shown, the summary holder is collapsed and the config host and button bar are shown.
        /// </summary>
        public void stagingSummaryLayOut_wizardStart()
        {
            barMainMenu.mnuAddRule.IsEnabled = true;

            // if there is only one rule, do not allow the user to delete it.
            if (staging_package.Rules.Count > 1)
            {
                // For example, with 1 rule Drop Rule is disabled; with 2 rules it is enabled.
                barMainMenu.mnuDropRule.IsEnabled = true;
            }
            else
            {
                barMainMenu.mnuDropRule.IsEnabled = false;
            }

            barMainMenu.mnuAddRule.Visibility = Visibility.Visible;
            barMainMenu.mnuDropRule.Visibility = Visibility.Visible;
            gdStagSummaryholder.Visibility = Visibility.Collapsed;
            grPackageConfigHosder.Visibility = Visibility.Visible;
            barControlButtons.Visibility = Visibility.Visible;
        }
        public void StagLoadingInstructions_Clicked()
        {
            // Shows the how-to-configure dialog, owned by the main window, with an empty second
            // argument.
            ConfigPopupDialog msgDialog = new ConfigPopupDialog();
            msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgDialog.SetReportDialogDisplayType(LoadDialogType.STAG_HOW_TO_CONFIGURE_STAG, "");
            msgDialog.ShowDialog();
        }
        /// Event trigerred when the STAGING print button is clicked.
        // This function generates the report for the STAGING package
        public void PrintSTAGING_Click()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The scanner DOM is built from the package; if the package is unsaved and a DOM
                // exists, its modified date is stamped with the current time before the report is
                // shown.
                Scanner scanner_dom = ApplicationManager.GetManager().GetSFDScannerDOM(staging_package);
                if (!staging_package.GlobalData.IsSaved && (scanner_dom != null))
                {
                    scanner_dom.ConfigFileModifiedDate = System.DateTime.Now;
                }
                // The cursor is reset before the modal report dialog opens, so the dialog is not
                // shown with the Wait cursor.
                Mouse.OverrideCursor = Cursors.Arrow;
                ConfigPopupDialog msgDialog = new ConfigPopupDialog();
                msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                // scanner_dom is passed on as it is, even when it is null.
                msgDialog.SetReportDialogDisplayType(LoadDialogType.STAG_BINARY_REPORT, scanner_dom);
                msgDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any exception from building or showing the report resets the cursor and shows
                // its message in a plain MessageBox.
                Mouse.OverrideCursor = Cursors.Arrow;
                MessageBox.Show(ex.Message);
            }
        }


        /// This method is called when the user clicks on the remove rule
        private void DropRule_Click()
        {
            // The menu overload: after confirmation it calls the panel's RemoveRule with no
            // argument.
            MessageDialog md = new MessageDialog();
            md.SetMessageDialogType(MessageDialogType.DELETE_RULE);
            md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();

            // Only the Yes button (OK) removes the rule; closing the dialog any other way leaves the
            // package unchanged.
            if (md.ActionType == MessageActionType.OK)
            {
                staging_panel.RemoveRule();
            }
        }
        /// <summary>
        /// Public overload that names the RulePanel to remove, behind the same DELETE_RULE
        /// confirmation.
        /// </summary>
        public void DropRule_Click(RulePanel rule_panel)
        {
            MessageDialog md = new MessageDialog();
            md.SetMessageDialogType(MessageDialogType.DELETE_RULE);
            md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();

            if (md.ActionType == MessageActionType.OK)
            {
                staging_panel.RemoveRule(rule_panel);
            }
        }

        /// This method is called when the user clicks on the add rule
        public void AddRule_Click()
        {
            // When a rule panel is selected and its PopInvlidConfigFileMessage returns false, the
            // add is abandoned; with no selection the check is skipped.
            if ((staging_panel.SelectedRulePanel != null) && (staging_panel.SelectedRulePanel.PopInvlidConfigFileMessage() == false))
            {
                return;
            }
            SMSRule rule;

            // add a new rule
            if (staging_package.AddNewRule(out rule))
            {
                // On success the new rule gets firmware download enabled before the panel shows
                // it; the Wait cursor covers only the panel update.
                Mouse.OverrideCursor = Cursors.Wait;
                rule.EnableFirmwareDownload = true;
                staging_panel.AddNewRule(rule);
                Mouse.OverrideCursor = Cursors.Arrow;
            }
            else
            {
                // display maximum rule set error message
                MessageDialog md = new MessageDialog();
                md.SetMessageDialogType(MessageDialogType.INVALID_ADD_RULE);
                md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                md.ShowDialog();
            }
        }

        /// This event is called when the user hits the SAVE STAG Package button
        public void SaveStagingFile_Click()
        {
            SaveStagingPackage();
        }
        public void SaveSTAGINGtoFlashDriveFile_Click()
        {
            SaveStagingPackageToFlashDrive();
        }

        /// Save Staging Package
        public bool SaveStagingPackage()
        {
            // An incomplete package shows the COMPLETE_PACKAGE dialog and returns false before any
            // file dialog opens.
            if (staging_package.IsStagingPackageComplete == false)
            {
                MessageDialog md = new MessageDialog();
                md.SetMessageDialogType(MessageDialogType.COMPLETE_PACKAGE);
                md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                md.ShowDialog();

                return false;
            }

            String filename = "";
            String folder = "";
            // An empty Filename means the package has no path yet: the folder comes from the
            // settings node, and the name is the resource prefix, the package name, "_", the
            // current date as yyyy.MM.dd and ".sfdpkg"; for a package named "Lab" that reads
            // prefix + "Lab_" + date + ".sfdpkg".
            if (staging_package.Filename == "")
            {
                folder = ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/stagingpackage/location");

                filename = DorleRiaRes.StagingPackage
                    + staging_package.Name + "_"
                    + DateTime.Now.ToString("yyyy.MM.dd") + ".sfdpkg";
            }
            else
            {
                // Otherwise the stored path is split so the dialog opens on the same folder and
                // file name.
                filename = System.IO.Path.GetFileName(staging_package.Filename);
                folder = System.IO.Path.GetDirectoryName(staging_package.Filename);
            }

            Mouse.OverrideCursor = Cursors.Wait;
            String output_filename = MeltaLor.NGCommonDialogs.SaveStagingPackage(folder,
                filename, DorleRiaRes.Sfdpkg,
                ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/stagingpackage/filter"));
            Mouse.OverrideCursor = Cursors.Arrow;

            // A null or empty result means no file was chosen; the method returns false and leaves
            // Filename and the saved flag unchanged.
            if (true == String.IsNullOrEmpty(output_filename))
            {
                return false;
            }

            // Raised before the write, so the tab header is updated even when the write then
            // fails.
            if (StagPackageNameChanged != null)
            {
                StagPackageNameChanged(this.TabGUID, staging_package.Name);
            }

            // Set before the write and kept on failure, so the next save opens the dialog on the
            // path chosen here.
            staging_package.Filename = output_filename;

            Mouse.OverrideCursor = Cursors.Wait;
            IOReturnCodes ret_code = ApplicationManager.GetManager().SaveSFDPackageToFile(staging_package, staging_package.Filename, true);
            // On success the recent files list is refreshed, PackageFileName takes the package
            // name and the package is marked saved.
            if (ret_code == IOReturnCodes.NO_ERRORS)
            {
                RefreshRecentFiles();
                _PackageFileName = staging_package.Name;
                staging_package.GlobalData.IsSaved = true;

                Mouse.OverrideCursor = Cursors.Arrow;

                return true;
            }

            Mouse.OverrideCursor = Cursors.Arrow;
            // Any failure marks the package unsaved before the error dialog is shown.
            staging_package.GlobalData.IsSaved = false;

            MessageDialog errorDialog = new MessageDialog();

            // EMPTY_FILE_NAME and every code not listed get the generic FILE_SAVE_ERROR; unlike
            // ShowErrorMessage, FILE_FOLDER_ALREADY_EXIST has no case here and also falls to the
            // default.
            switch (ret_code)
            {
                case IOReturnCodes.FILE_READ_ONLY_ERROR:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_READ_ONLY, IOCategory.STAGING);
                    break;
                case IOReturnCodes.FILE_NOT_FOUND_IN_PATH:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_NOT_FOUND, IOCategory.STAGING);
                    break;
                case IOReturnCodes.FILE_PATH_NOT_FOUND:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_PATH_ERROR, IOCategory.STAGING);
                    break;
                case IOReturnCodes.SAVE_TO_READONLY_DIR:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_DIR_READ_ONLY, IOCategory.STAGING);
                    break;
                case IOReturnCodes.EMPTY_FILE_NAME:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_SAVE_ERROR, IOCategory.STAGING);
                    break;
                case IOReturnCodes.FOLDER_ALREADY_EXISTS:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_OR_DIR_CRTE_INVLD_NAME, IOCategory.STAGING);
                    break;
                default:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_SAVE_ERROR, IOCategory.STAGING);
                    break;
            }

            errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            errorDialog.ShowDialog();
            errorDialog = null;

            return false;
        }
        #region Save PackageFile
        /// Save Staging Package
        public bool SaveStagingPackageToFlashDrive()
        {
            // Same completeness check and early false as the plain save.
            if (staging_package.IsStagingPackageComplete == false)
            {
                ///Display msg
                MessageDialog md = new MessageDialog();
                md.SetMessageDialogType(MessageDialogType.COMPLETE_PACKAGE);
                md.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                md.ShowDialog();
                return false;
            }
            String folder;

            // Check if Flash Drive available
            if (ApplicationManager.GetManager().GetRemovableFlashDriveList().Count > 0)
            {
                // The first removable drive in the manager's list is the starting folder; with no
                // drives, null is passed to the dialog.
                folder = ApplicationManager.GetManager().GetRemovableFlashDriveList()[0];
            }
            else
            {
                folder = null;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            // The dialog is opened for the FLASH_DRIVE storage type, with the package name, the
            // ".stgcfg" extension and the staging filter from settings.
            String output_filename = NGCommonDialogs.SaveStagingConfiguration(StagingStorageType.FLASH_DRIVE,
                staging_package.Name, folder, ".stgcfg",
                ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/staging/filter"), ApplicationManager.GetManager().MainWindowObject as Window);

            Mouse.OverrideCursor = Cursors.Arrow;

            if (true == String.IsNullOrEmpty(output_filename))
            {
                return false;
            }

            // The pre-check can only let the save go on through ShowErrorMessage, which returns
            // true only for FILE_FOLDER_ALREADY_EXIST confirmed with OK; for example,
            // FILE_READ_ONLY_ERROR shows its dialog and returns false.
            IOReturnCodes ret = ApplicationManager.GetManager().IsSDFFolderExist(staging_package, output_filename);
            if (ret != IOReturnCodes.NO_ERRORS && (false == ShowErrorMessage(ret)))
            {
                return false;
            }

            if (StagPackageNameChanged != null)
            {
                StagPackageNameChanged(this.TabGUID, staging_package.Name);
            }

            // Filename holds the flash drive target only for the write; on success it is cleared
            // again, so the next plain save falls back to the settings folder and a generated
            // name.
            staging_package.Filename = output_filename;

            Mouse.OverrideCursor = Cursors.Wait;
            IOReturnCodes retrn_code = ApplicationManager.GetManager().SaveSFDPackage(staging_package, staging_package.Filename);
            if (retrn_code == IOReturnCodes.NO_ERRORS)
            {
                RefreshRecentFiles();
                _PackageFileName = staging_package.Name;
                staging_package.Filename = "";
                staging_package.GlobalData.IsSaved = true;
                Mouse.OverrideCursor = Cursors.Arrow;
                return true;
            }

            // The result on failure is whatever ShowErrorMessage returns: true only when the code
            // is FILE_FOLDER_ALREADY_EXIST and the user picks OK, false for every other code.
            staging_package.GlobalData.IsSaved = false;
            Mouse.OverrideCursor = Cursors.Arrow;

            if (false == ShowErrorMessage(retrn_code))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows one dialog for the given code and returns whether the caller may go on. NO_ERRORS
        /// is not a case and would get the generic FILE_SAVE_ERROR, so callers pass only failure
        /// codes.
        /// </summary>
        private bool ShowErrorMessage(IOReturnCodes code)
        {
            bool ret_flag = false;

            MessageDialog errorDialog = new MessageDialog();
            switch (code)
            {
                case IOReturnCodes.FILE_READ_ONLY_ERROR:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_READ_ONLY, IOCategory.STAGING);
                    errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog.ShowDialog();
                    ret_flag = false;
                    break;
                case IOReturnCodes.FILE_NOT_FOUND_IN_PATH:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_NOT_FOUND, IOCategory.STAGING);
                    errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog.ShowDialog();
                    ret_flag = false;
                    break;
                case IOReturnCodes.FILE_PATH_NOT_FOUND:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_PATH_ERROR, IOCategory.STAGING);
                    errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog.ShowDialog();
                    ret_flag = false;
                    break;
                case IOReturnCodes.SAVE_TO_READONLY_DIR:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_DIR_READ_ONLY, IOCategory.STAGING);
                    errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog.ShowDialog();
                    ret_flag = false;
                    break;
                case IOReturnCodes.EMPTY_FILE_NAME:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_SAVE_ERROR, IOCategory.STAGING);
                    errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog.ShowDialog();
                    ret_flag = false;
                    break;
                case IOReturnCodes.FOLDER_ALREADY_EXISTS:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_OR_DIR_CRTE_INVLD_NAME, IOCategory.STAGING);
                    errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog.ShowDialog();
                    ret_flag = false;
                    break;
                case IOReturnCodes.FILE_FOLDER_ALREADY_EXIST:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_FOLDER_EXIST, IOCategory.STAGING);
                    errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog.ShowDialog();
                    // Only this case asks a question: OK returns true so the caller can continue;
                    // any other way of closing returns false.
                    if (errorDialog.ActionType == MessageActionType.OK)
                    {
                        ret_flag = true;
                    }
                    else
                    {
                        ret_flag = false;
                    }
                    break;
                default:
                    errorDialog.SetMessageDialogType(MessageDialogType.FILE_SAVE_ERROR, IOCategory.STAGING);
                    errorDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    errorDialog.ShowDialog();
                    ret_flag = false;
                    break;
            }
            errorDialog = null;

            return ret_flag;
        }
        #endregion

        /// This method is called when the user clicks on the next button
        private void NextButton_Click()
        {
            // BackNext(true) moves forward and BackNext(false) moves back; the position it returns
            // drives which buttons are enabled.
            SFDPanel.Positions currentPosition = staging_panel.BackNext(true);
            SetNavigationButtonEnableDisable(currentPosition);
        }

        /// This method is called when the user clicks on the back button
        private void BackButton_Click()
        {
            SFDPanel.Positions currentPosition = staging_panel.BackNext(false);
            SetNavigationButtonEnableDisable(currentPosition);
        }
        private enum Positions
        {
            NAMES_NOTES = 0,
            DEVICES = 1,
            LOGS = 2,
            ACTIVATION_TRIGGER = 3,
            LOAD_PRINT = 4
        }

        /// <summary>
        /// The first position disables Back, LOAD_PRINT disables Next, and any other position
        /// enables both; for example, DEVICES leaves Back and Next enabled.
        /// </summary>
        private void SetNavigationButtonEnableDisable(SFDPanel.Positions position)
        {
            switch (position)
            {
                case SFDPanel.Positions.NAMES_NOTES:
                    barControlButtons.btnBackWizard.IsEnabled = false;
                    barControlButtons.btnNextWizard.IsEnabled = true;
                    break;

                case SFDPanel.Positions.LOAD_PRINT:
                    barControlButtons.btnNextWizard.IsEnabled = false;
                    barControlButtons.btnBackWizard.IsEnabled = true;
                    break;

                default:
                    barControlButtons.btnNextWizard.IsEnabled = true;
                    barControlButtons.btnBackWizard.IsEnabled = true;
                    break;
            }
        }
        #endregion

        #region System Event Handlers
        /// This method is called when user hits the DONE button and user is done configuring the staging package
        private void DoneButton_Click()
        {
            // The same selected-rule validation as Add Rule: an invalid selected rule keeps the
            // view in the wizard.
            if ((staging_panel.SelectedRulePanel != null) && (staging_panel.SelectedRulePanel.PopInvlidConfigFileMessage() == false))
            {
                return;
            }
            // The rule menu items are disabled and collapsed while the summary is shown;
            // stagingSummaryLayOut_wizardStart restores them.
            barMainMenu.mnuAddRule.IsEnabled = false;
            barMainMenu.mnuAddRule.Visibility = Visibility.Collapsed;

            barMainMenu.mnuDropRule.IsEnabled = false;
            barMainMenu.mnuDropRule.Visibility = Visibility.Collapsed;

            grPackageConfigHosder.Visibility = Visibility.Collapsed;
            barControlButtons.Visibility = Visibility.Collapsed;
            gdStagSummaryholder.Visibility = Visibility.Visible;

            // The layout and its wizardStart handler are created only once, so pressing Done again
            // does not add more handlers.
            if (stagingSummaryViewLayOut == null)
            {
                stagingSummaryViewLayOut = new SummaryViewLayout();
                stagingSummaryViewLayOut.wizardStart += new SummaryViewLayout.WizarStart(stagingSummaryLayOut_wizardStart);
            }

            // First time: the summary stack is cleared and given a new item bound to the panel,
            // with 10-unit padding and its list view action subscribed; later calls only refresh
            // the item through Update.
            if (stagingSummaryItem == null)
            {
                stagingSummaryViewLayOut.smsConfigSummary.stkpnlSummaryItem.Children.Clear();
                stagingSummaryItem = new SummaryContentItem(staging_panel);
                stagingSummaryItem.Padding = new Thickness(10, 10, 10, 10);
                stagingSummaryViewLayOut.smsConfigSummary.stkpnlSummaryItem.Children.Add(stagingSummaryItem);
                stagingSummaryItem.StagingSummaryListViewAction += stagingSummaryItem_STAGINGSummaryListViewAction;
            }
            else
            {
                stagingSummaryItem.Update();
            }
            // The holder is cleared before the layout is added, because a WPF panel throws if the
            // same element is added to it as a child twice.
            gdStagSummaryholder.Children.Clear();
            gdStagSummaryholder.Children.Add(stagingSummaryViewLayOut);
        }

        /// <summary>
        /// A summary item click returns to the wizard and has the panel show the item with that
        /// number.
        /// </summary>
        private void stagingSummaryItem_STAGINGSummaryListViewAction(int ItemNumber)
        {
            stagingSummaryLayOut_wizardStart();
            staging_panel.ShowUI(ItemNumber);
        }
        /// This method is called if user cancels configuring the staging panel
        private void CancelButton_Click()
        {
        }
        #endregion
    }
}
