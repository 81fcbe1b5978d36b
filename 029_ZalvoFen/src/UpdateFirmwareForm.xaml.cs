using DorriLia;
using NGCompositeControls;
using MeltaLor;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for UpdateFirmwareForm.xaml
    /// </summary>
    public partial class UpdateFirmwareForm : UserControl
    {
        private string _ConfigurationFile = string.Empty;
        /// <summary>
        /// This tracks the option last confirmed by the user. The radio-button handlers use it to
        /// restore the choice when loading a file is cancelled or rejected.
        /// </summary>
        GlobalEnumerations.ConfigurationTypes _ConfigType =  GlobalEnumerations.ConfigurationTypes.KeepExisting;
        SelectFirmwareItem _Firmware;
        bool _IsMultipleSelection;
        public UpdateFirmwareForm() 
        {
            InitializeComponent();
        }

       /// <summary>
        /// This is the selected firmware for the model that is going to be updated.
        /// </summary>
        public SelectFirmwareItem Firmware
        {
            get
            {
                return _Firmware;
            }
            set
            {
                _Firmware = value;
            }
        }
        /// <summary>
        /// Raise the NGFindScannerRoutedEvent.
        /// </summary>
        /// <param name="ScannerAction">The action to be performed by the scanner </param>
        private void RaiseNGFindScannerRoutedEvent(GlobalEnumerations.FindScannerAction ScannerAction)
        {
            NGFindScannerRoutedEventArgs newEventArgs = new NGFindScannerRoutedEventArgs();
            newEventArgs.FindScannerAction = ScannerAction;
            newEventArgs.RoutedEvent = NGFindScannerRoutedEvents.NGFindScannerRoutedEvent;
            this.RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Restores the previously selected configuration option.
        /// </summary>
        public void SwitchToPreviousOption(object sender, RoutedEventArgs e)
        {
            // KeepExisting and File both fall back to Keep, because the file path has already been
            // given up. Keep's click handler is called by hand, since setting IsChecked in code
            // does not raise Click, and that call raises SetConfigurationType.
            if (_ConfigType == GlobalEnumerations.ConfigurationTypes.KeepExisting)
            {
                rbUpFirmScanSetKeep.IsChecked = true;
                rbUpFirmScanSetKeep_Click(sender, e);
            }
            else if (_ConfigType == GlobalEnumerations.ConfigurationTypes.Scanner)
            {
                // Only the check mark is restored for Scanner. The Reset handler is not called and
                // no event is raised, because the stored state is already Scanner.
                rbUpFirmScanSetReset.IsChecked = true;
            }           
            else if (_ConfigType == GlobalEnumerations.ConfigurationTypes.File)
            {
                rbUpFirmScanSetKeep.IsChecked = true;
                rbUpFirmScanSetKeep_Click(sender, e);
            }
        }

        /// <summary>
        /// Lets the user select a configuration file.
        /// </summary>
        /// <returns>The selected file, or null if none was selected</returns>
        public string OpenConfigurationFile()
        {
            string[] ConfigFile = null;
            ConfigFile = MeltaLor.NGCommonDialogs.OpenConfiguration(DorriLia.ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/location"),
                                              DorriLia.ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/configuration/filter"),
                                              false);

            // Null or an empty array both mean the user picked no file. Only the first entry is
            // used, since the dialog is asked for a single selection.
            if (ConfigFile == null) return null;
            if (ConfigFile.Length == 0) return null;

            return ConfigFile[GlobalConstants.ZERO_VALUE];
        }

        public void EnableDefaultConfigOption()
        {
            rbUpFirmScanSetKeep.IsEnabled = true; 
            _ConfigType = GlobalEnumerations.ConfigurationTypes.KeepExisting;
            
        }

        /// <summary>
        /// Invoked when new plugin is loaded.
        /// user can change the firmware and configuration value.
        /// </summary>
        public void ResetFirmwareForm()
        {            
            btnUpdateFirmware.IsEnabled = true;
            btnCancel.Visibility = Visibility.Collapsed; 
            btnCancel.IsEnabled = true;
            tbkFilePath.Text = "";
            rbUpFirmScanSetKeep.IsEnabled = true;
            // The form returns to Keep and an empty path, but SetConfigurationType is not raised,
            // so any listener keeps its previous type until the user clicks an option.
            rbUpFirmScanSetKeep.IsChecked = true;           
            _ConfigType = GlobalEnumerations.ConfigurationTypes.KeepExisting;          
            gdUpdateFirmwareFormBody.Visibility = Visibility.Visible;
            tbkReleaseNotesHeader.Visibility = Visibility.Visible;
            txtNotes.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Invoked when Firmware form is Loaded
        /// </summary>
        public void SetFirmwareFormForUpdate()
        {
            tbkReleaseNotesHeader.Visibility = Visibility.Hidden;
            txtNotes.Visibility = Visibility.Hidden;
            btnUpdateFirmware.IsEnabled = false;
            gdUpdateFirmwareFormBody.Visibility = Visibility.Collapsed;           
        }

        public event SetConfigurationTypeDelegate SetConfigurationType;

        /// <summary>
        /// Delegate for updating the firmware form configuration type
        /// </summary>
        /// <param name="ConfigType"></param>
        public delegate void SetConfigurationTypeDelegate(GlobalEnumerations.ConfigurationTypes ConfigType);


        public void DisableCurrentSettingsOption(bool IsMultiple)
        {
            _IsMultipleSelection = IsMultiple;
            // With Keep disabled, Reset is forced. The multiple-selection flag is kept for the
            // Option1 help dialog.
            rbUpFirmScanSetReset.IsChecked = true;
            rbUpFirmScanSetKeep.IsEnabled = false;
            _ConfigType = GlobalEnumerations.ConfigurationTypes.Scanner;            
        }


        public void UndoSelection(GlobalEnumerations.ConfigurationTypes ConfigType, string configfile)
        {
            if (ConfigType == GlobalEnumerations.ConfigurationTypes.KeepExisting)
            {
                rbUpFirmScanSetKeep.IsChecked = true;
                _ConfigurationFile = string.Empty;
            }
            else if (ConfigType == GlobalEnumerations.ConfigurationTypes.Scanner)
            {
                rbUpFirmScanSetReset.IsChecked = true;
                _ConfigurationFile = string.Empty;
            }
            else
            {
                rbUpFirmScanSetLoad.IsChecked = true;
                _ConfigurationFile = configfile;
            }
            tbkFilePath.Text = _ConfigurationFile;
        }

        /// <summary>
        /// When the keep existing settings option is selected the firmware form is updated with corresponding data
        /// and corresponding action is notified via event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbUpFirmScanSetKeep_Click(object sender, RoutedEventArgs e)
        {
            _ConfigurationFile = string.Empty;
            _ConfigType = GlobalEnumerations.ConfigurationTypes.KeepExisting;
            tbkFilePath.Visibility = Visibility.Hidden;
            // This invokes SetConfigurationType without a null check, so a subscriber must be
            // attached before any option is clicked or restored.
            SetConfigurationType(GlobalEnumerations.ConfigurationTypes.KeepExisting);
        }

        /// <summary>
        /// When the load configuration from new settings option is selected the firmware form is updated with 
        /// corresponding data and corresponding action is notified via event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbUpFirmScanSetReset_Click(object sender, RoutedEventArgs e)
        {
            _ConfigurationFile = string.Empty;
            _ConfigType = GlobalEnumerations.ConfigurationTypes.Scanner;
            tbkFilePath.Visibility = Visibility.Hidden;
            SetConfigurationType(GlobalEnumerations.ConfigurationTypes.Scanner);
        }

        /// <summary>
        /// When the load configuration from Existing configuration option is selected the firmware form is updated with 
        /// corresponding data and corresponding action is notified via event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbUpFirmScanSetLoad_Click(object sender, RoutedEventArgs e)
        {
            string configFile = OpenConfigurationFile();
            if (configFile != null)
            {
                Scanner scanner = ApplicationManager.GetManager().GetScanner(configFile, false);
                // When the check returns true, the user is asked to confirm the configuration
                // name. No or Select aborts and restores the previous option, and any other answer
                // goes on to use the file.
                if(ApplicationManager.GetManager().ValidateConfigurationName(scanner))
                {
                    MessageDialog messageDialog = new MessageDialog();
                    messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ConfigurationNameMismatch,scanner.ConfigName);
                    messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    messageDialog.ShowDialog();

                    if (messageDialog.ActionType == GlobalEnumerations.MessageActionType.EvtNo || messageDialog.ActionType == GlobalEnumerations.MessageActionType.EvtSelect)
                    {
                        SwitchToPreviousOption(sender, e);
                        return;
                    }
                }

                // The state changes only after the user has picked a file and passed the name
                // check, so cancelling leaves the previous option in effect.
                _ConfigurationFile = configFile ;
                tbkFilePath.Text = configFile;
                tbkFilePath.Visibility = Visibility.Visible;
                _ConfigType = GlobalEnumerations.ConfigurationTypes.File;

                SetConfigurationType(GlobalEnumerations.ConfigurationTypes.File);
            }
            else
            {
                // A cancelled file dialog leaves the Load button checked, so the previous option
                // is re-checked here.
                SwitchToPreviousOption(sender, e);
            }
        }

        /// <summary>
        /// Invoked when Update button is clicked after firmware and configuration values are selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdateFirmware_Click(object sender, RoutedEventArgs e)
        {
            // Reset keeps the settings body on screen and only raises the event. The other options
            // hide the body and disable Update first, matching SetFirmwareFormForUpdate.
            if (rbUpFirmScanSetReset.IsChecked == true)
            {
                // UpdateFirmware, SelectFirmware and CancelFirmwareUpdate are invoked without null
                // checks, so the hosting code must subscribe to them.
                this.UpdateFirmware();
            }
            else
            {
                tbkReleaseNotesHeader.Visibility = Visibility.Hidden;
                txtNotes.Visibility = Visibility.Hidden;
                btnUpdateFirmware.IsEnabled = false;
                gdUpdateFirmwareFormBody.Visibility = Visibility.Collapsed;
                this.UpdateFirmware();
            }
           
        }

        /// <summary>
        /// Invoked when Select older Firmware button is clicked to show all the past firmware released.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOlderFirmware_Click(object sender, RoutedEventArgs e)
        {
            this.SelectFirmware();
        }

        /// <summary>
        /// Invoked when Cancel button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbtnCancel_Click(object sender, RoutedEventArgs e)
        {
            CancelFirmwareUpdate();
        }


        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Invoked when details button or plugin link button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDetails_Click(object sender, RoutedEventArgs e)
        {
            ShowFirmwareDetailMessage();
        }
        private void imgRebootMessageIcon_Click(object sender, MouseButtonEventArgs e)
        {
            ShowFirmwareDetailMessage();
        }

        private void imgOption1MessageIcon_Click(object sender, MouseButtonEventArgs e)
        {
            ShowFirmwareOptionOneMessage();
        }

        private void btnFWDetails_Click(object sender, RoutedEventArgs e)
        {
            ShowFirmwareOptionOneMessage();
        }

        #region Private Method
        private void ShowFirmwareDetailMessage()
        {
            MessageDialog messageDialog = new MessageDialog();
            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.FirmwareDetails, null);
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();

            return;
        }
        private void ShowFirmwareOptionOneMessage()
        {
            MessageDialog messageDialog = new MessageDialog();
            // The multiple-selection flag is passed so the help text can reflect the reason the
            // current-settings option was disabled.
            messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Option1Details, _IsMultipleSelection);
            messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            messageDialog.ShowDialog();

            return;
        }
        #endregion

        public event SelectFirmwareDelegate SelectFirmware;

        /// <summary>
        /// Delegate defenition for the select firmware event
        /// </summary>
        public delegate void SelectFirmwareDelegate();

        public event UpdateFirmwareDelegate UpdateFirmware;

        /// <summary>
        /// Delegat definition on triggering update firmware event
        /// </summary>
        public delegate void UpdateFirmwareDelegate();

        /// <summary>
        /// This is the event to fire when the user clicks to cancel firmware update.
        /// </summary>
        public event CancelFirmwareUpdateDelegate CancelFirmwareUpdate;

        /// <summary>
        /// This is the delegate definition for the cancel firmware update event.
        /// </summary>
        public delegate void CancelFirmwareUpdateDelegate();

        public string ConfigurationFile { get { return _ConfigurationFile; } set { _ConfigurationFile = value; } }
    }
}
