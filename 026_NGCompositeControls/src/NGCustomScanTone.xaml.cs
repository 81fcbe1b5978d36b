/*
 * Edits a custom scan tone held in a parameter group: one parameter with UI type TONE holds the
 * tone data as its value, and one with UI type TEXT holds the tone's name. SetGroupData supplies
 * the group and the two scanner objects that the button handlers use. SetToneValues and
 * SetToneName then read the tone's limits, file filter, error text and name into fields and text
 * boxes. Selecting, saving or clearing a tone goes through the ScanTone member of
 * DorriLia.ApplicationManager, and results are reported upward as routed events. The error title
 * and text in those events come from the shared ErrorTitle and ErrorText fields. Whenever the tone
 * differs from its default, the label gains " ^" and the save button is enabled.
 */
using DorriLia;
using NGCompositeControls.Properties;
using MeltaLor;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NGCompositeControls
{
    /// <summary>
    /// Interaction logic for NGCustomScanTone.xaml
    /// </summary>
    public partial class NGCustomScanTone : UserControl
    {
        public NGCustomScanTone()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Scanner passed to SetScanTone when a new tone is selected.
        /// </summary>
        Scanner DOMScannerObj;
        /// <summary>
        /// Connected scanner passed to ResetScanTone when the tone is cleared.
        /// </summary>
        RSMScanner LiveScanner;
        /// <summary>
        /// ErrorTitle and ErrorText are filled by SetErrorAndWarningMessages or
        /// SetSaveErrorMessages and read straight afterwards to build an event. A state or code
        /// with no case leaves them holding whatever an earlier call set.
        /// </summary>
        string ErrorTitle = "";
        string ErrorText = "";
        /// <summary>
        /// ID of the name parameter, sent as ParamID in every event; it stays "-1" until
        /// SetToneName receives a parameter.
        /// </summary>
        string ScanToneNameParam = "-1";
        /// <summary>
        /// Formatted limit such as "64 KB", set by SetToneValues and appended to the file-size
        /// error text.
        /// </summary>
        string MaxFileSize = "";
        /// <summary>
        /// Message taken from the tone parameter's values by SetToneValues and used when the format
        /// check fails.
        /// </summary>
        string ScanToneFormatErrorText = "";
        public MeltaLor.ParameterGroup CurrentGroup
        {
            get
            {
                return currentGroup;
            }
            set
            {
                currentGroup = value;
            }
        }

        public string ScanToneFileSize
        {
            get
            {
                return scanToneFileSize;
            }
            set
            {
                scanToneFileSize = value;
            }
        }

        public string AudioFormat
        {
            get
            {
                return audioFormat;
            }
            set
            {
                audioFormat = value;
            }
        }

        public string ToneConfigHelpText
        {
            get
            {
                return toneConfigHelpText;
            }
            set
            {
                toneConfigHelpText = value;
            }
        }

        public string DependacyParameter_ScanTone
        {
            get
            {
                return dependacyParameter_ScanTone;
            }
            set
            {
                dependacyParameter_ScanTone = value;
            }
        }

        public string DependacyParameterVal_ScanTone
        {
            get
            {
                return dependacyParameterVal_ScanTone;
            }
            set
            {
                dependacyParameterVal_ScanTone = value;
            }
        }

        /// <summary>
        /// Starts as an empty group so properties and lookups have a group before SetGroupData
        /// replaces it. The button handlers pass this backing field by ref, which lets the called
        /// service assign a different group.
        /// </summary>
        private MeltaLor.ParameterGroup currentGroup = new MeltaLor.ParameterGroup();
        private string audioFormat = "";
        private string toneConfigHelpText = "";
        private string dependacyParameter_ScanTone = "";
        private string dependacyParameterVal_ScanTone = "";
        private string scanToneFileSize = "";
        /// <summary>
        /// Set only by EnableIDDisplay; it gates the hover colouring and the double-click search
        /// event.
        /// </summary>
        bool isFromSearchBar = false;

        /// <summary>
        /// The title is written at once and then rewritten, with or without " ^", by the default
        /// check. That check reads the tone parameter of the group just stored.
        /// </summary>
        public void SetGroupData(MeltaLor.ParameterGroup scantoneGroup,
            MeltaLor.Scanner CurrentScannerObj, MeltaLor.RSMScanner ConnectedScanner)
        {
            CurrentGroup = scantoneGroup;
            DOMScannerObj = CurrentScannerObj;
            this.tbkElementLabel.Text = scantoneGroup.Title;
            ToneConfigHelpText = scantoneGroup.Description;
            LiveScanner = ConnectedScanner;
            if (IsFactoryDefaults())
            {
                this.tbkElementLabel.Text = CurrentGroup.Title;
                this.btnSaveTone.IsEnabled = false;
            }
            else
            {
                this.tbkElementLabel.Text = CurrentGroup.Title + " ^";
                this.btnSaveTone.IsEnabled = true;
            }
        }

        public void SetToneValues(MeltaLor.Parameter Item)
        {
            // The current value's length gives the displayed size. Each entry in ParaValues whose
            // trimmed Value equals one of the option keys supplies a setting through its Caption.
            // Entries matching no key are ignored, and a null Item changes nothing.
            if (Item != null)
            {
                SetAudioFileLength(Item.CurrentValue.Value.Length);
                foreach (MeltaLor.ParameterValue paraValue in Item.ParaValues.Values)
                {
                    if (paraValue.Value.Trim().Equals(MeltaLor.GlobalEnumerations.ScanToneParameterOptions.FILE_FILTER))
                        SetAudioFormat(paraValue.Caption);
                    else if (paraValue.Value.Trim().Equals(MeltaLor.GlobalEnumerations.ScanToneParameterOptions.DEPENDENT_PARAMETER))
                        DependacyParameter_ScanTone = paraValue.Caption.Trim();
                    else if (paraValue.Value.Trim().Equals(MeltaLor.GlobalEnumerations.ScanToneParameterOptions.DEPENDENT_PARAMETER_VALUE))
                        DependacyParameterVal_ScanTone = paraValue.Caption.Trim();
                    else if (paraValue.Value.Trim().Equals(MeltaLor.GlobalEnumerations.ScanToneParameterOptions.FILE_SIZE))
                    {
                        string filesize = paraValue.Caption.Trim();
                        MaxFileSize = Math.Round((Convert.ToDouble(filesize, CultureInfo.InvariantCulture) / 1024)).ToString() + " KB";
                    }
                    else if (paraValue.Value.Trim().Equals(MeltaLor.GlobalEnumerations.ScanToneParameterOptions.SCANTONE_FORMAT_ERRORTEXT))
                        ScanToneFormatErrorText = paraValue.Caption.Trim();
                }
            }

        }

        /// <summary>
        /// A null name leaves everything unchanged. Otherwise the save button is enabled whether or
        /// not the tone is the default.
        /// </summary>
        public void UpdateScantoneName(string ToneName, string FileSize)
        {
            if (ToneName != null)
            {
                txtScanToneName.Text = ToneName;
                txtFileSize.Text = FileSize;
                btnSaveTone.IsEnabled = true;
            }
        }

        public void SetToneName(MeltaLor.Parameter Item)
        {
            if (Item != null)
            {
                // An empty current name falls back to the default name.
                txtScanToneName.Text = Item.CurrentValue.Value == string.Empty ? Item.DefaultValue.Value : Item.CurrentValue.Value;
                txtToneConfigHelp.Text = Item.Description;
                ScanToneNameParam = Item.ID;
            }
        }
        private void SetAudioFileLength(int length)
        {
            txtFileSize.Text = SelectedFileLength(length);
            ScanToneFileSize = txtFileSize.Text;
        }

        /// <summary>
        /// Integer division is used throughout. A value length of 512000 gives 512000 / 5 = 102400,
        /// then / 1024 = 100, shown as "100 KB". Lengths under 5120 show "0 KB".
        /// </summary>
        private string SelectedFileLength(int length)
        {
            try
            {
                return (Convert.ToString(length / 5 / 1024) + " KB");
            }
            catch (System.Exception)
            {
                return "- KB";
            }


        }

        public string GetFileLengthAsString()
        {
            // Recomputes the size from the tone parameter of CurrentGroup rather than from the
            // stored text.
            return SelectedFileLength(GetToneParamFromGroup(CurrentGroup).CurrentValue.Value.Length);
        }

        /// <summary>
        /// The ID comes from the name parameter. The ID text is made visible even when no such
        /// parameter is found, and search mode is switched on either way.
        /// </summary>
        public void EnableIDDisplay()
        {
            MeltaLor.Parameter item = GetTextParamFromGroup(this.CurrentGroup);
            if (item != null)
            {
                this.tblIDDisplay.Text = item.ID;
            }
            this.tblIDDisplay.Visibility = System.Windows.Visibility.Visible;
            isFromSearchBar = true;
        }

        private void SetAudioFormat(string caption)
        {
            AudioFormat = caption.Trim();
        }

        private void btnSelectTone_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the first selected path is used. A null or empty result means nothing was
                // chosen, and the handler does nothing.
                string[] Filepath = MeltaLor.NGCommonDialogs.SelectAudioFile(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), AudioFormat, false);
                if (Filepath != null && Filepath.Length > 0)
                {
                    // The group is passed by ref so the service can replace it, and the returned
                    // state chooses the error texts.
                    MeltaLor.GlobalEnumerations.ScanToneStates state = DorriLia.ApplicationManager.GetManager().ScanTone.SetScanTone(ref this.currentGroup, DOMScannerObj, Filepath[0]);
                    SetErrorAndWarningMessages(state);
                    string ErrTxt = ErrorText;
                    string Errortitle = ErrorTitle;
                    // The backing field is set directly, so the size text box keeps its old text
                    // until SetToneValues runs on success.
                    scanToneFileSize = SelectedFileLength((GetToneParamFromGroup(CurrentGroup).CurrentValue.Value.Length));
                    // The event is raised for every state, success included. For a state with no
                    // case in SetErrorAndWarningMessages, the texts are those left by an earlier
                    // call.
                    RaiseDynamicRoutedEvent(state, DependacyParameter_ScanTone, DependacyParameterVal_ScanTone, Errortitle, ErrTxt);

                    // Only on success are the limits and name reread from the updated group and
                    // the label and save button refreshed. Any exception anywhere in the handler
                    // ends it with no further effect.
                    if (state == MeltaLor.GlobalEnumerations.ScanToneStates.NG_SCANTONE_SUCCESS)
                    {
                        SetToneValues(GetToneParamFromGroup(CurrentGroup));
                        SetToneName(GetTextParamFromGroup(CurrentGroup));
                        if (IsFactoryDefaults())
                        {
                            this.tbkElementLabel.Text = CurrentGroup.Title;
                            this.btnSaveTone.IsEnabled = false;
                        }
                        else
                        {
                            this.tbkElementLabel.Text = CurrentGroup.Title + " ^";
                            this.btnSaveTone.IsEnabled = true;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Maps a tone state to a title and message. NG_SCANTONE_SUCCESS and any other state not
        /// listed leave both fields unchanged.
        /// </summary>
        private void SetErrorAndWarningMessages(MeltaLor.GlobalEnumerations.ScanToneStates state)
        {
            switch (state)
            {
                case MeltaLor.GlobalEnumerations.ScanToneStates.NG_SCANTONE_CAPABILITY_ENABLED:
                    ErrorTitle = NGCompositeControlsRes.EnableCustomScanTone;
                    ErrorText = ToneConfigHelpText;
                    break;

                case MeltaLor.GlobalEnumerations.ScanToneStates.NG_SCANTONE_UPLOAD_FAILED:
                    ErrorTitle = NGCompositeControlsRes.ScanToneError;
                    ErrorText = NGCompositeControlsRes.RequestedActionFaile_Message;
                    break;

                case MeltaLor.GlobalEnumerations.ScanToneStates.NG_SCANTONE_FORMAT_FAILED:
                    ErrorTitle = NGCompositeControlsRes.ScanToneError;
                    // The text comes from the tone parameter via SetToneValues, so it is empty
                    // until that has run.
                    ErrorText = ScanToneFormatErrorText;
                    break;

                case MeltaLor.GlobalEnumerations.ScanToneStates.NG_SCANTONE_INCORRECT_PATH:
                    ErrorTitle = NGCompositeControlsRes.ScanToneFileNotFount_Message;
                    ErrorText = NGCompositeControlsRes.TheFileYouRequestedC_Message;
                    break;


                case MeltaLor.GlobalEnumerations.ScanToneStates.NG_SCANTONE_INVALID_FILE_SIZE:
                    ErrorTitle = NGCompositeControlsRes.ScanToneFileSizeErr_Message;
                    // The limit from SetToneValues is appended with a space and a full stop, as in
                    // message + " 64 KB.".
                    ErrorText = NGCompositeControlsRes.TheSizeOfTheAudioFil_Message + " " + MaxFileSize + ".";
                    break;


                case MeltaLor.GlobalEnumerations.ScanToneStates.NG_SCANTONE_ERROR:
                    ErrorTitle = NGCompositeControlsRes.ScanToneError;
                    ErrorText = NGCompositeControlsRes.UnableToSetTheSelect_Message;
                    break;
            }
        }

        /// <summary>
        /// IO_FILE_DMP_CREATION_FAILED and IO_XML_FILES_NOT_COPIED, like any code not listed, keep
        /// the earlier title and text.
        /// </summary>
        private void SetSaveErrorMessages(MeltaLor.GlobalEnumerations.IOReturnCodes code)
        {
            switch (code)
            {
                case MeltaLor.GlobalEnumerations.IOReturnCodes.IO_INCORRECT_FILE_NAME:
                    ErrorTitle = NGCompositeControlsRes.SaveScanToneError;
                    ErrorText = NGCompositeControlsRes.TheFileNameYouHaveSp_Message;
                    break;

                case MeltaLor.GlobalEnumerations.IOReturnCodes.IO_FILE_EXPORT_FAILED:
                    ErrorTitle = NGCompositeControlsRes.SaveScanToneError;
                    ErrorText = NGCompositeControlsRes.ScanToneExportFailed_Message;
                    break;

                case MeltaLor.GlobalEnumerations.IOReturnCodes.IO_FILE_WRITE_FAILED:
                    ErrorTitle = NGCompositeControlsRes.SaveScanToneError;
                    ErrorText = NGCompositeControlsRes.TheFileYouAreTryingT_Message;
                    break;

                case MeltaLor.GlobalEnumerations.IOReturnCodes.IO_DIRECTORY_NOT_EXIST:
                    ErrorTitle = NGCompositeControlsRes.SaveScanToneError;
                    ErrorText = NGCompositeControlsRes.TheFileYouAreTryingT_Message1;
                    break;

                case MeltaLor.GlobalEnumerations.IOReturnCodes.IO_FILE_DMP_CREATION_FAILED:
                case MeltaLor.GlobalEnumerations.IOReturnCodes.IO_XML_FILES_NOT_COPIED:
                    break;
            }
        }

        /// <summary>
        /// Carries the state, the dependency parameter and its value, and the whole group so the
        /// receiver can act on the change. Blank dependency strings leave those properties at their
        /// initial values.
        /// </summary>
        private void RaiseDynamicRoutedEvent(MeltaLor.GlobalEnumerations.ScanToneStates CurrentState,
                                            string DependantParam, string DependantParamVal, string ErrorTitleText, string ErrText)
        {
            NGDynamicRoutedEventArgs eventArgs = new NGDynamicRoutedEventArgs();
            eventArgs.UiControlType = "SCAN-TONE";
            eventArgs.EnumeratedValue = CurrentState;
            if (!string.IsNullOrEmpty(DependantParam))
                eventArgs.DependencyParameter = DependantParam.Trim();
            if (!string.IsNullOrEmpty(DependantParamVal))
                eventArgs.DependencyParameterVal = DependantParamVal.Trim();
            eventArgs.ErrorTitle = ErrorTitleText;
            eventArgs.ErrorText = ErrText;
            eventArgs.UiControlName = CurrentGroup.Title;
            eventArgs.ParamID = ScanToneNameParam;
            eventArgs.ParamGroup = CurrentGroup;
            eventArgs.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            this.RaiseEvent(eventArgs);
        }

        /// <summary>
        /// Carries only the error texts and the name parameter ID, with no state or group; used
        /// after save and clear.
        /// </summary>
        private void RaiseDynamicRoutedEvent(string ErrorTitleText, string ErrText)
        {
            NGDynamicRoutedEventArgs eventArgs = new NGDynamicRoutedEventArgs();
            eventArgs.UiControlType = "SCAN-TONE";
            eventArgs.ErrorTitle = ErrorTitleText;
            eventArgs.ErrorText = ErrText;
            eventArgs.ParamID = ScanToneNameParam;
            eventArgs.RoutedEvent = MasterDynamicEvents.PrimaryRoutedEvent;
            this.RaiseEvent(eventArgs);
        }

        /// <summary>
        /// Returns true when there is no tone parameter or when the check throws. Such a group is
        /// treated as default, and its save button is disabled.
        /// </summary>
        public bool IsFactoryDefaults()
        {
            try
            {
                MeltaLor.Parameter toneParam = GetToneParamFromGroup(CurrentGroup);
                if (toneParam != null)
                {
                    //Here we are checking the default firmware value with the configured value.
                    //The Wrong interpretation that it will be a factory default will be avoided here.
                    if (toneParam.DefaultValue.Value == toneParam.CurrentValue.Value)
                        return true;
                    else
                        return false;
                }
                else
                    return true;
            }
            catch (System.Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Searches CurrentGroup, not its argument. Returns the first parameter item whose UI type
        /// is TEXT in any letter case, or null.
        /// </summary>
        private MeltaLor.Parameter GetTextParamFromGroup(MeltaLor.ParameterGroup scanToneGroup)
        {
            foreach (MeltaLor.ParameterItem item in CurrentGroup.Items)
            {
                if (item.ItemType == MeltaLor.GlobalEnumerations.NGItemTypes.NG_GROUP_ITEM_PARAM)
                {
                    MeltaLor.Parameter tempParam = item.Item as MeltaLor.Parameter;
                    if (tempParam != null)
                    {
                        if (tempParam.UIType.ToUpper().Equals("TEXT"))
                        {
                            return tempParam;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches CurrentGroup, not its argument. Returns the first parameter item whose UI type
        /// is TONE in any letter case, or null.
        /// </summary>
        public MeltaLor.Parameter GetToneParamFromGroup(MeltaLor.ParameterGroup scanToneGroup)
        {
            foreach (MeltaLor.ParameterItem item in CurrentGroup.Items)
            {
                if (item.ItemType == MeltaLor.GlobalEnumerations.NGItemTypes.NG_GROUP_ITEM_PARAM)
                {
                    MeltaLor.Parameter tempParam = item.Item as MeltaLor.Parameter;
                    if (tempParam != null)
                    {
                        if (tempParam.UIType.ToUpper().Equals("TONE"))
                        {
                            return tempParam;
                        }
                    }
                }
            }
            return null;
        }

        private void btnSaveTone_Click(object sender, RoutedEventArgs e)
        {
            // Suggests the current tone name as the file name; a null path skips saving.
            string Filepath = MeltaLor.NGCommonDialogs.SaveAudioFile(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), txtScanToneName.Text.Trim(),
                AudioFormat);
            if (Filepath != null)
            {

                MeltaLor.GlobalEnumerations.IOReturnCodes code =
                    DorriLia.ApplicationManager.GetManager().ScanTone.SaveScanToneToFile(CurrentGroup, Filepath, true);
                // Success raises no event; any other code raises one with the texts from
                // SetSaveErrorMessages.
                if (code != MeltaLor.GlobalEnumerations.IOReturnCodes.NG_FILE_SAVE_SUCCESS)
                {

                    SetSaveErrorMessages(code);
                    string ErrTxt = ErrorText;
                    string Errortitle = ErrorTitle;
                    RaiseDynamicRoutedEvent(Errortitle, ErrTxt);
                }
            }

        }

        private void btnClearTone_Click(object sender, RoutedEventArgs e)
        {
            // Clearing uses the connected scanner, while selecting a tone uses the stored Scanner.
            MeltaLor.GlobalEnumerations.ScanToneStates state = DorriLia.ApplicationManager.GetManager().ScanTone.ResetScanTone(ref this.currentGroup, LiveScanner);
            if (state == MeltaLor.GlobalEnumerations.ScanToneStates.NG_SCANTONE_SUCCESS)
            {
                SetToneValues(GetToneParamFromGroup(CurrentGroup));
                SetToneName(GetTextParamFromGroup(CurrentGroup));
                if (IsFactoryDefaults())
                {
                    this.tbkElementLabel.Text = CurrentGroup.Title;
                    this.btnSaveTone.IsEnabled = false;
                }
                else
                {
                    this.tbkElementLabel.Text = CurrentGroup.Title + " ^";
                    this.btnSaveTone.IsEnabled = true;
                }
                // Empty texts are sent on success, so the receiver learns of the change without an
                // error.
                RaiseDynamicRoutedEvent("", "");
            }
            else
            {
                // On failure the state is mapped to texts and sent through the short overload,
                // without the group.
                SetErrorAndWarningMessages(state);
                string ErrTxt = ErrorText;
                string Errortitle = ErrorTitle;
                RaiseDynamicRoutedEvent(Errortitle, ErrTxt);
            }

        }

        /// <summary>
        /// Hover colouring applies only in search mode.
        /// </summary>
        private void tbkElementLabel_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (isFromSearchBar)
                this.tbkElementLabel.Foreground = Brushes.DodgerBlue;
        }

        private void tbkElementLabel_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.isFromSearchBar)
                this.tbkElementLabel.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Only a double-click in search mode raises the search event. If the label's DataContext
        /// is not a ConfigSearchItem, EnumeratedValue is null.
        /// </summary>
        private void tbkElementLabel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if ((isFromSearchBar) && (e.ClickCount > 1))
            {
                NGDynamicRoutedEventArgs eventArgs = new NGDynamicRoutedEventArgs();
                TextBlock temp = sender as TextBlock;
                if (temp != null)
                {
                    ConfigSearchItem configsearch = (temp.DataContext) as ConfigSearchItem;
                    eventArgs.EnumeratedValue = configsearch;
                    eventArgs.RoutedEvent = MasterDynamicEvents.SearchDoubleClickRoutedEvent;
                    this.RaiseEvent(eventArgs);
                }
            }
        }
    }
}
