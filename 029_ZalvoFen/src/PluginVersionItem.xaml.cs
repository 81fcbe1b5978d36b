/*
 * Displays one plugin firmware version as a button row and decides what a click on it does. The
 * constructor stores the version and then fills the row through UpdateControl, which marks
 * unavailable versions and flags a latest version that is not connected. A click on an available
 * version may first show an MDF message dialog, based on the scanner from ApplicationManager and
 * its raw parameter "834", before raising PluginSelected. The update-check button opens a
 * check-for-updates dialog, or a message when IsC4URunning is set, and then raises a routed action
 * event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
using DorriLia;

namespace ZalvoFen
{
    public partial class PluginVersionItem : UserControl
    {
        #region Events
        /// <summary>
        /// Raised only for available versions, after any dialog answer that allows it; it is
        /// invoked directly, so a subscriber such as PluginItem must be attached.
        /// </summary>
        public event PluginSelectedDelegate PluginSelected;
        #endregion
        #region Variables
        private ScannerPlugInVersion _PluginVersionObject;

        #endregion

        #region Properties
        /// <summary>
        /// The setter only stores the value; UpdateControl runs only from the parameterised
        /// constructor, so the row does not refresh.
        /// </summary>
        public ScannerPlugInVersion PluginVersionObject
        {
            get { return _PluginVersionObject; }
            set { _PluginVersionObject = value; }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Constructor without any parameters....
        /// </summary>
        public PluginVersionItem()
        {
            //Initialize Screen Elements
            InitializeComponent();
        }

        public PluginVersionItem(ScannerPlugInVersion pluginVersion)
        {
            // The version is stored before InitializeComponent, and UpdateControl runs last
            // because it needs both the version and the named controls; a null version throws
            // there.
            _PluginVersionObject = pluginVersion;

            //Initialize Screen Elements
            InitializeComponent();


            UpdateControl();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Update Screen Element with the latest data
        /// </summary>
        private void UpdateControl()
        {
            txtPluginVersion.Text = _PluginVersionObject.FirmwareDisplayName;
            // The tooltip is set only when the text is trimmed, measured with the main window's
            // font family.
            if (UIUtility.IsTextTrimmed(txtPluginVersion, (ApplicationManager.GetManager().MainWindowObject as Window).FontFamily))
            {
                this.btnPluginVersion.ToolTip = _PluginVersionObject.FirmwareDisplayName;
            }

            // An unavailable version gets a red border and a disabled button, and its update-check
            // button is revealed instead.
            if (!_PluginVersionObject.IsAvailable)
            {
                btnPluginVersion.BorderBrush = System.Windows.Media.Brushes.Red;
                btnPluginVersion.IsEnabled = false;
                btnCheckForPluginVersionUpdates.Visibility = Visibility.Visible;
            }
            
            // The up arrow marks a version that is the latest but not connected, the same
            // condition that triggers the dialogs on click.
            if (_PluginVersionObject.IsLatest && !_PluginVersionObject.IsConnected)
            {
                pthUpArrow.Visibility = Visibility.Visible;
            }
        }



        #endregion

        #region Delegates
        public delegate void PluginSelectedDelegate(ScannerPlugInVersion SelectedItem);

        #endregion
        #region EventHandler

        private void btnPluginVersion_Click(object sender, RoutedEventArgs e)
        {
            // Unavailable versions do nothing here. Available versions other than a latest,
            // unconnected one skip the dialogs and raise PluginSelected at once.
            if (_PluginVersionObject.IsAvailable)
            {
                if (_PluginVersionObject.IsLatest && !_PluginVersionObject.IsConnected)
                {
                    Scanner scnObj = ApplicationManager.GetManager().GetScanner(_PluginVersionObject, null);

                    MessageDialog msgDialog = new MessageDialog();

                    // A scanner that supports MDF and has multicode programmed gets the info
                    // dialog, where either a Yes or a No answer cancels the selection. All other
                    // cases get the invalid-MDF dialog, where only Yes cancels.
                    if (scnObj != null && scnObj.IsMDFSupported)
                    {
                        if (IsMulticodeProgrammed(scnObj))
                        {
                            msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ProgrammingMDFInfoMessageDiag, _PluginVersionObject);
                            msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            msgDialog.ShowDialog();
                            if (msgDialog.ActionType == GlobalEnumerations.MessageActionType.YesAction || msgDialog.ActionType == GlobalEnumerations.MessageActionType.NoAction)
                            {
                                return;
                            }
                        }
                        else
                        {
                            msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ProgrammingMDFInfoWithInvalidMdfFileMessageDiag, _PluginVersionObject.CompatiblePluginState);
                            msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            msgDialog.ShowDialog();

                            if (msgDialog.ActionType == GlobalEnumerations.MessageActionType.YesAction)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Reached when no scanner is found or it does not support MDF; it is
                        // handled like an unprogrammed scanner.
                        msgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.ProgrammingMDFInfoWithInvalidMdfFileMessageDiag, _PluginVersionObject.CompatiblePluginState);
                        msgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                        msgDialog.ShowDialog();

                        if (msgDialog.ActionType == GlobalEnumerations.MessageActionType.YesAction)
                        {
                            return;
                        }
                    }
                    msgDialog = null;
                }

                // Reached for available versions whose dialog, if one was shown, was not answered
                // with a cancelling action.
                PluginSelected(_PluginVersionObject);
            }
        }
        
        private bool IsMulticodeProgrammed(Scanner scnObj)
        {
            // Returns false when there is no scanner or the "834" key is missing, or when the
            // value starts with "0x00 " (trailing space included). Example: "0x00 0x05" gives
            // false, "0x01 0x00" gives true, and "0x00" alone gives true.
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
            return false;
        }

        private void btnCheckForPluginVersionUpdates_Click(object sender, RoutedEventArgs e)
        {
            // The modal dialog finishes before the routed event is raised, so listeners see
            // UpdatePerform only after it closes.
            this.CheckForUpdates();
            this.RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.UpdatePerform);
        }
        #endregion

        #region CheckForUpdates

        private void CheckForUpdates()
        {
            // The popup dialog is created even in the branch where it is not shown.
            ConfigPopupDialog configPopupDialog = new ConfigPopupDialog();
            CheckForUpdatesInfo checkForUpdatesInfo = new CheckForUpdatesInfo();
            ApplicationManager appManager = ApplicationManager.GetManager();
            // The dialog receives a Plugin-type request that carries this row's version.
            checkForUpdatesInfo.UpdateType = GlobalEnumerations.CheckForUpdatesType.Plugin;
            checkForUpdatesInfo.PluginVersion = _PluginVersionObject;

            //Do not show the the dialog in this case.
            if (appManager.IsC4URunning)
            {
                // When IsC4URunning is set, only a message dialog is shown, and the update dialog
                // is skipped.
                MessageDialog messageDialog = new MessageDialog();
                messageDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.C4URunning, null);
                messageDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                messageDialog.ShowDialog();
            }
            else
            {
                configPopupDialog.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.CheckForUpdates, checkForUpdatesInfo);
                configPopupDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                configPopupDialog.ShowDialog();
            }
            configPopupDialog = null;
        }

        #endregion

        #region NGAction

        /// <summary>
        /// Raised on this control, so handlers registered for NGActionRoutedEvent along its route
        /// receive the given action.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs ngEvent = new NGGlobalActionsRoutedEventArgs();
            ngEvent.ConfigMenuAction = GlobalAction;
            ngEvent.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(ngEvent);
        }

        #endregion

    }
}
