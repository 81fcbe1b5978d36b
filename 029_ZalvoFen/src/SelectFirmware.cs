/*
 * Lists the scanner plug-in's firmware versions as radio buttons so the user can pick one to
 * install. LoadData adds a button for each version that can download Application or
 * ApplicationAndSDK firmware. It stores the file path in ToolTip and the list position in
 * TabIndex, and sets a Tag that classifies the entry. Checking a button fills _Item and shows that
 * version's release notes. Select then reads the Tag to decide which confirmation dialogs to show
 * before raising SelectFirmwareVersion with _Item and CloseDialog. Both constructors wire Loaded,
 * which sends the dialog title to any LoadDialogTitleValue subscriber.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DorriLia;
using MeltaLor;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for SelectFirmware.xaml
    /// </summary>
    public partial class SelectFirmware : UserControl
    {
        #region Class Level Attributes

        #region Private

        /// <summary>
        /// Set only by the two-argument constructor. LoadData and the lookup methods read these
        /// fields, so a control built with the parameterless constructor has nothing to list.
        /// </summary>
        private MeltaLor.RSMScanner _Scanner;
        private MeltaLor.ScannerPlugIn _ScannerPlugIn;

        #endregion

        #region Protected
        #endregion

		#region Public
		#endregion
		#endregion

        #region Delegates

        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public delegate void CloseDialogDelegate();
        public delegate void SelectFirmwareVersionDelegate (SelectFirmwareItem FirmwareItem);

        #endregion

        #region Events

        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        public event CloseDialogDelegate CloseDialog;
        public event SelectFirmwareVersionDelegate SelectFirmwareVersion;

        #endregion

        /// <summary>
        /// Title text taken from the resources and sent through LoadDialogTitleValue when the
        /// control loads.
        /// </summary>
        string DialogTitle = ZalvoFen.Properties.ZalvoFenRes.UpgradeFirmware302;
        /// <summary>
        /// Holds the current selection. RBItem_Click overwrites it on every check, and Select
        /// passes it out through SelectFirmwareVersion.
        /// </summary>
        SelectFirmwareItem _Item = new SelectFirmwareItem();
        
        

        public SelectFirmware()
        {
            InitializeComponent();
            GenerateEventHandlers();
        }

        public SelectFirmware(RSMScanner scanner, ScannerPlugIn plugin)
        {
            this._Scanner = scanner;
            this._ScannerPlugIn = plugin;
            InitializeComponent();
            GenerateEventHandlers();
        }

        #region Event Generator

        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(SelectFirmware_Loaded);
        }

        #endregion

        #region UI Event Handlers

        void SelectFirmware_Loaded(object sender, RoutedEventArgs e)
        {
            if (LoadDialogTitleValue != null)
            {
                LoadDialogTitleValue(DialogTitle);
            }
        }

        #endregion

        #region Methods

        public void LoadData()
        {
            RadioButton rb = null;
            bool OrganizeItems = false;

            int index = 0;
            // index counts every version in the list, including skipped ones, so each button's
            // TabIndex matches its position in ScannerPlugInVersionList.Values.
            foreach (ScannerPlugInVersion version in _ScannerPlugIn.ScannerPlugInVersionList.Values)
            {
                // Versions with any other download capability get no button, but they still
                // advance index.
                if (version.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.Application
                    || version.FirmwareDownloadCapability == GlobalEnumerations.FirmwareDownloadCapabilities.ApplicationAndSDK)
                {

                    rb = new RadioButton();
                    // Checked also fires when the code sets IsChecked below, so the default choice
                    // fills _Item without a click.
                    rb.Checked += new RoutedEventHandler(RBItem_Click);

                    rb.Content = version.FirmwareDisplayName;

                    if (version.Type == GlobalEnumerations.NGPluginTypes.Beta)
                    {
                        rb.Content = rb.Content?.ToString() + " " + tbkBetaLabel.Text;
                    }

                    // ToolTip is disabled below and serves only to carry the firmware file path,
                    // which RBItem_Click copies into FirmwareUri.
                    rb.ToolTip = version.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.FirmwareFile];
                    rb.FocusVisualStyle = null;
                    // Used by GetPlugInVersion to find the version again. With versions A (shown),
                    // B (skipped) and C (shown), the buttons get TabIndex 0 and 2, and 2 maps back
                    // to C.
                    rb.TabIndex = index;
                    ToolTipService.SetIsEnabled(rb, false);

                    spFWVersion.Children.Add(rb);

                    // The preselected, wider-margin entry applies only when the first version in
                    // the list qualifies.
                    if (index == 0){
                        rb.Margin = new Thickness(4, 6, 0, 2);
                        rb.IsChecked = true;
                        txtNotes.Text = version.ReleaseNotes;
                    }
                    else{
                        rb.Margin = new Thickness(4, 2, 0, 2);
                    }

                    // Custom entries get a label with the version's full name and their own
                    // colour. The current-install branch below may override both.
                    if (version.Type == GlobalEnumerations.NGPluginTypes.Custom){
                        rb.Content = rb.Content?.ToString() + " (" + tbkCustomLabel.Text + " : " +  version.FullName + ")";
                        rb.Foreground = Brushes.YellowGreen;
                    }

                    // OrganizeItems turns true once the installed version has been passed. Every
                    // later qualifying button is then tagged as old firmware, and non-custom ones
                    // are greyed.
                    if (OrganizeItems){

                        if (version.Type == GlobalEnumerations.NGPluginTypes.Custom)
                        {
                            rb.Tag = "CUSTOM-OLDFIRMWARE";
                        }
                        else
                        {
                            rb.Foreground = Brushes.SlateGray;
                            rb.Tag = "OLDFIRMWARE";
                        }

                        OrganizeItems = true;
                    }
                    else
                    {
                        if (version.Type == GlobalEnumerations.NGPluginTypes.Custom)
                        {
                            rb.Tag = "CUSTOM-NEWFIRMWARE";
                        }
                        else
                        {
                            rb.Tag = "NEWFIRMWARE";
                        }

                    }

                    //Marking the firmware plug-in currently installed on the scanner
                    if (_Scanner.PlugIn == version)
                    {
                        // The installed version's Tag overrides the earlier classification, so
                        // Select treats it like new firmware and asks no confirmation.
                        rb.Content = rb.Content?.ToString() + " " + tbkCurrentlyInstalled.Text;
                        rb.Foreground = Brushes.DodgerBlue;
                        rb.Tag = "CURRENTFIRMWARE";
                        OrganizeItems = true;

                        // The index is compared with the full list count, not with the count of
                        // shown buttons. The warning header is placed right after the installed
                        // entry, ahead of the older ones.
                        if (index != (_ScannerPlugIn.ScannerPlugInVersionList.Count - 1))
                        {
                            spFWVersion.Children.Add(CreateOldFirmwareHeader());
                        }
                    }

                    rb = null;
                }

                ++index;

            }

        }

        /// <summary>
        /// Non-interactive header placed among the radio buttons; Select skips it by type name.
        /// </summary>
        private TextBlock CreateOldFirmwareHeader()
        {
            

            return new TextBlock()
            {
                Text = tbkNotRecommended.Text,
                TextWrapping = TextWrapping.Wrap,
                MaxWidth = 190,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                FontWeight = FontWeights.Bold,
                Margin = new Thickness(4, 6, 0, 4)
            };

        }

        private void RBItem_Click(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb != null)
            {
                // Records the button's displayed text and stored file path as the selection.
                _Item.Firmware = rb.Content.ToString();
                _Item.FirmwareUri = rb.ToolTip.ToString();

                // Maps the button back to its version through TabIndex; a null result stops before
                // the notes are updated.
                _Item.PlugInVersion = GetPlugInVersion(rb.TabIndex);

                if (_Item.PlugInVersion == null)
                {
                    return;
                }

                txtNotes.Text = _Item.PlugInVersion.ReleaseNotes;
            }
        }

       

        /// <summary>
        /// Walks Values in the same order as LoadData, so position i matches the TabIndex given
        /// there; it returns null when index is past the end.
        /// </summary>
        private ScannerPlugInVersion GetPlugInVersion(int index)
        {
            int i = 0;

            foreach (ScannerPlugInVersion version in _ScannerPlugIn.ScannerPlugInVersionList.Values)
            {

                if (i == index)
                {
                    return version;
                }

                ++i;
            }

            return null;
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < spFWVersion.Children.Count; i++)
            {
                // Filters out the header TextBlocks inserted between the buttons.
                if (spFWVersion.Children[i].GetType().ToString().EndsWith("RadioButton"))
                {
                    if ((spFWVersion.Children[i] as RadioButton).IsChecked == true)
                    {
                        // Old firmware first needs the downgrade confirmation. Custom old firmware
                        // then also needs the custom plug-in confirmation before the selection is
                        // raised.
                        if ((spFWVersion.Children[i] as RadioButton).Tag.ToString().Equals("OLDFIRMWARE")
                            || (spFWVersion.Children[i] as RadioButton).Tag.ToString().Equals("CUSTOM-OLDFIRMWARE"))
                        {
                            if (Downgrade())
                            {
                                if ((spFWVersion.Children[i] as RadioButton).Tag.ToString().Equals("CUSTOM-OLDFIRMWARE"))
                                {
                                    if (LoadCustom())
                                    {
                                        if (SelectFirmwareVersion != null)
                                        {
                                            SelectFirmwareVersion(_Item);
                                        }
                                    }
                                }
                                else
                                {
                                    if (SelectFirmwareVersion != null)
                                    {
                                        SelectFirmwareVersion(_Item);
                                    }
                                }
                            }
                        }
                        else if ((spFWVersion.Children[i] as RadioButton).Tag.ToString().Equals("CUSTOM-NEWFIRMWARE")){
                            // Custom new firmware needs only the custom plug-in confirmation.
                            if (LoadCustom())
                            {
                                if (SelectFirmwareVersion != null)
                                {
                                    SelectFirmwareVersion(_Item);
                                }
                            }
                        }
                        else
                        {
                            // Reached for NEWFIRMWARE and CURRENTFIRMWARE tags, which are raised
                            // without any prompt.
                            if (SelectFirmwareVersion != null)
                            {
                                SelectFirmwareVersion(_Item);
                            }
                        }

                        // Runs for the checked button whether or not the confirmations were
                        // accepted.
                        if (CloseDialog != null)
                        {
                            CloseDialog();
                        }
                    }

                }
            }


        }

        private bool Downgrade()
        {
            MessageDialog msgBox = new MessageDialog();
            msgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Downgrade, null);
            msgBox.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgBox.ShowDialog();

            // Any answer other than Yes, including closing the message box, counts as a refusal.
            if (msgBox.ActionType == GlobalEnumerations.MessageActionType.Yes)
            {
                return true;
            }

            return false;
        }

        private bool LoadCustom()
        {
            // Same prompt-and-answer pattern as Downgrade, using the custom plug-in warning.
            MessageDialog msgBox = new MessageDialog();
            msgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.CustomPlug_In, null);
            msgBox.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgBox.ShowDialog();

            if (msgBox.ActionType == GlobalEnumerations.MessageActionType.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (this.CloseDialog != null)
                this.CloseDialog();
        }

        private void SaveToFile_Click(object sender, RoutedEventArgs e)
        {
           // Copies the release notes to the clipboard rather than writing a file.
           Clipboard.SetText(txtNotes.Text);
        }

        private void SaveToFile(string filename, string content)
        {
            string saveFilePath = string.Empty;
            GlobalEnumerations.IOReturnCodes saveFileResult = GlobalEnumerations.IOReturnCodes.IOCancel;
            // Location, file extension and filter come from the miscellaneous file settings, and
            // the suggested name is filename plus that extension.
            saveFilePath = NGCommonDialogs.SaveTexFile(ApplicationManager.GetManager().Resources.GetSettingNode(
                "/appconfig/settings/file/miscellaneous/location"),
                filename + ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/extension"),
                ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/extension"),
                ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/miscellaneous/filter"));

            // A null path skips saving, which the code treats as a cancelled file dialog.
            if (saveFilePath != null)
            {
                saveFileResult = ApplicationManager.GetManager().SaveAsTextFile(
                    saveFilePath,
                    content);

                // Any result other than IOCancel goes to ShowFileIOError, which shows a dialog
                // only for the five listed error codes.
                if (saveFileResult != GlobalEnumerations.IOReturnCodes.IOCancel)
                    ShowFileIOError(saveFileResult);

            }
        }

        private void ShowFileIOError(GlobalEnumerations.IOReturnCodes ErrorCode)
        {
            MessageDialog msgBox = new MessageDialog();
            // Maps each save error code to its message type under the SavingFile category; other
            // codes return before any dialog is shown.
            switch (ErrorCode)
            {
                case GlobalEnumerations.IOReturnCodes.SavingFileReadOnly:
                    msgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ReadFileAccessDenial, GlobalEnumerations.IOCategory.SavingFile);
                    break;
                case GlobalEnumerations.IOReturnCodes.SavingFileDoNotHavePermission:
                    msgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.AccessDenial, GlobalEnumerations.IOCategory.SavingFile);
                    break;
                case GlobalEnumerations.IOReturnCodes.SavingFilePathTooLongException:
                    msgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FilePathTooLong, GlobalEnumerations.IOCategory.SavingFile);
                    break;
                case GlobalEnumerations.IOReturnCodes.SavingFileNotSupportedException:
                    msgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FilePathNotSupported, GlobalEnumerations.IOCategory.SavingFile);
                    break;
                case GlobalEnumerations.IOReturnCodes.SavingFileSaveException:
                    msgBox.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FileException, GlobalEnumerations.IOCategory.SavingFile);
                    break;
                case GlobalEnumerations.IOReturnCodes.IOCancel:
                    return;
                default:
                    return;
            }
            msgBox.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgBox.ShowDialog();
        }
        #endregion
    }
}
