/*
 * A button for one plugin version that shows its firmware display name and lets the user pick that
 * version or look for updates. UpdateControl sets the look from the version once: a tooltip when
 * the name is trimmed, a disabled red-bordered button plus a visible update button when the
 * version is unavailable, and an up arrow when it is the latest but not connected. Picking an
 * available version may first ask for confirmation through a large-firmware dialog, then raises
 * PluginSelected with the version. The update button opens a check dialog and afterwards raises
 * the SMSSupport action as a routed event.
 */
namespace NGSMSView
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using ZalvoFen;
    using MeltaLor;
    using DorriLia;

    public class SMSPluginVersionItem : System.Windows.Controls.UserControl, IComponentConnector
    {
        private ScannerPlugInVersion _PluginVersionObject;
        public event PluginSelectedDelegate PluginSelected;
        internal SMSPluginVersionItem ucPluginVersionItem;
        internal Grid LayoutRoot;
        internal StackPanel stkContainer;
        internal Button btnPluginVersion;
        internal Path pthUpArrow;
        internal TextBlock txtPluginVersion;
        internal Button btnCheckForPluginVersionUpdates;
        private bool _contentLoaded;

        public SMSPluginVersionItem()
        {
            this.InitializeComponent();
        }

        public SMSPluginVersionItem(ScannerPlugInVersion pluginVersion)
        {

            // The version is stored before the XAML loads, and UpdateControl runs last because it
            // reads both the object and the named controls. The parameterless constructor skips
            // UpdateControl.
            this._PluginVersionObject = pluginVersion;
            this.InitializeComponent();
            this.UpdateControl();
        }

        private void UpdateControl()
        {
            this.txtPluginVersion.Text = this._PluginVersionObject.FirmwareDisplayName;

            // Trimming is measured with the main window's font family. The cast needs
            // MainWindowObject to be a Window; otherwise reading FontFamily throws.
            if (UIUtility.IsTextTrimmed(txtPluginVersion, (ApplicationManager.GetManager().MainWindowObject as Window).FontFamily ) == true)
            {
                this.btnPluginVersion.ToolTip = (this._PluginVersionObject.FirmwareDisplayName);
            }

            // A disabled button raises no Click, so for an unavailable version the update button
            // is the only action left.
            if (this._PluginVersionObject.IsAvailable == false)
            {
                this.btnPluginVersion.BorderBrush = Brushes.Red;
                this.btnPluginVersion.IsEnabled = false;
                btnCheckForPluginVersionUpdates.Visibility = Visibility.Visible;
            }

            // Same condition as the large-firmware prompt in btnPluginVersion_Click, so the two
            // tests must be changed together.
            if (this._PluginVersionObject.IsLatest == true && this._PluginVersionObject.IsConnected == false)
            {
                pthUpArrow.Visibility = Visibility.Visible;
            }

        }

        /// <summary>
        /// The setter only stores the value; the displayed text and states stay as UpdateControl
        /// left them.
        /// </summary>
        public ScannerPlugInVersion PluginVersionObject
        {
            get
            {
                return _PluginVersionObject;
            }
            set
            {
                _PluginVersionObject = value;
            }
        }

        /// <summary>
        /// CheckForUpdates shows a modal dialog, so the SMSSupport event is raised only after it
        /// closes. The event is raised whether or not the update dialog was shown.
        /// </summary>
        private void btnCheckForPluginVersionUpdates_Click(object sender, RoutedEventArgs e)
        {
            this.CheckForUpdates();

            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.SMSSupport);
        }

        private void CheckForUpdates()
        {
            ZalvoFen.ConfigPopupDialog dlgCheckForUpdates = new ZalvoFen.ConfigPopupDialog();

            CheckForUpdatesInfo info = new CheckForUpdatesInfo();

            ApplicationManager p = DorriLia.ApplicationManager.GetManager();

            info.UpdateType = GlobalEnumerations.CheckForUpdatesType.PluginVersionUpdate;
            info.PluginVersion =this._PluginVersionObject;

            // When IsC4URunning is true, an error dialog is shown instead of the update check.
            if (p.IsC4URunning == true)
            {
                MessageDialog msgdialog = new MessageDialog();
                msgdialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Error_C4UIsRunning, null);
                msgdialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                msgdialog.ShowDialog();
            }
            else
            {
                // info carries the update type and this version to the dialog.
                dlgCheckForUpdates.SetDialogDisplayType(GlobalEnumerations.LoadDialogType.Checking_For_Updates_ID, info);
                dlgCheckForUpdates.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                dlgCheckForUpdates.ShowDialog();
            }
            dlgCheckForUpdates = null;
        }

        private void btnPluginVersion_Click(object sender, RoutedEventArgs e)
        {
            if (this._PluginVersionObject.IsAvailable == true)
            {
                // An available version that is the latest but not connected needs confirmation
                // first; the dialog receives the version's CompatiblePluginState.
                if (this._PluginVersionObject.IsLatest == true && this._PluginVersionObject.IsConnected == false)
                {
                    ZalvoFen.MessageDialog largeFirmwareMsgDialog = new ZalvoFen.MessageDialog();

                    largeFirmwareMsgDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Displaying_Large_Firmware,this._PluginVersionObject.CompatiblePluginState);
                    largeFirmwareMsgDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                    largeFirmwareMsgDialog.ShowDialog();

                    // Only ActionCancel stops the selection; any other action type goes on to
                    // raise PluginSelected.
                    if (largeFirmwareMsgDialog.ActionType == GlobalEnumerations.MessageActionType.ActionCancel)
                    {
                        return;
                    }
                }

                PluginSelected(this._PluginVersionObject);
            }
        }

        /// <summary>
        /// Raises NGActionRoutedEvent from this control with the action in ConfigMenuAction, so
        /// handlers for that event along the element's route can react without a direct reference.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {
            NGGlobalActionsRoutedEventArgs newEventArgs = new NGGlobalActionsRoutedEventArgs();
            newEventArgs.ConfigMenuAction = GlobalAction;
            newEventArgs.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(newEventArgs);
        }

        private void ucPluginVersionItem_Loaded(object sender, RoutedEventArgs e)
        {
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocator = new Uri("/NGSMSView;component/src/smspluginversionitem.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        /// <summary>
        /// Connects ids 1 to 7; the version button and the update button are the only ones given
        /// Click handlers.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.ucPluginVersionItem = (SMSPluginVersionItem)target;
                    return;

                case 2:
                    this.LayoutRoot = (Grid)target;
                    return;

                case 3:
                    this.stkContainer = (StackPanel)target;
                    return;

                case 4:
                    this.btnPluginVersion = (Button)target;
                    this.btnPluginVersion.Click += new RoutedEventHandler(this.btnPluginVersion_Click);
                    return;

                case 5:
                    this.pthUpArrow = (Path)target;
                    return;

                case 6:
                    this.txtPluginVersion = (TextBlock)target;
                    return;

                case 7:
                    this.btnCheckForPluginVersionUpdates = (Button)target;
                    this.btnCheckForPluginVersionUpdates.Click += new RoutedEventHandler(this.btnCheckForPluginVersionUpdates_Click);
                    return;
            }

            this._contentLoaded = true;
        }

        public delegate void PluginSelectedDelegate(ScannerPlugInVersion SelectedItem);
    }
}
