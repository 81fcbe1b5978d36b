using System;
using System.Windows;
using System.Windows.Controls;
using DorriLia;
using MeltaLor;
using NGScannerCommunication;

namespace ZalvoFen
{
    /// <summary>
    /// Firmware update of one found scanner with the firmware of the given plug-in: downloads it
    /// to the scanner through RSMControl, shows the progress, and (in DSL mode) activates the new
    /// firmware afterwards. When done, "Update Another" hands back to the host.
    /// </summary>
    public partial class FindScannerFirmwareSingleFound : UserControl
    {
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public delegate void UpdateAnotherDelegate();
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        public event UpdateAnotherDelegate UpdateAnother;

        private readonly ScannerPlugIn _ScannerPlugIn;
        /// <summary>
        /// A fresh tag for each instance. RSMControl is shared, so every handler below drops events
        /// whose UserState is not this tag. Progress or completion of another update never reaches
        /// this view.
        /// </summary>
        private readonly object _UserState = Guid.NewGuid();
        private bool _DSLMode = false;
        private bool _MultipleMode = false;
        private bool _Listening = false;
        private bool _Downloading = false;
        private bool _Activating = false;

        public RSMScanner Scanner { get; private set; }

        /// <summary>
        /// Scanner and plugin may be null. The view still loads, but Update stays disabled.
        /// </summary>
        public FindScannerFirmwareSingleFound(RSMScanner scanner, ScannerPlugIn plugin)
        {
            Scanner = scanner;
            _ScannerPlugIn = plugin;
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(FindScannerFirmwareSingleFound_Loaded);
        }

        void FindScannerFirmwareSingleFound_Loaded(object sender, RoutedEventArgs e)
        {
            if (LoadDialogTitleValue != null)
                LoadDialogTitleValue(Properties.ZalvoFenRes.UpgradeFirmware302);
            if (Scanner != null)
                tbkScannerName.Text = Scanner.Model + " " + Scanner.SerialNumber;
            ScannerPlugInVersion version = GetFirmwareVersion();
            tbkFirmware.Text = (version != null) ? version.FirmwareDisplayName : string.Empty;
            // Update needs both a scanner and a non-empty firmware file path from the chosen
            // plug-in version.
            btnUpdate.IsEnabled = (Scanner != null) && (GetFirmwareFile() != null);
        }

        /// <summary>The firmware is activated (scanner rebooted) right after the download.</summary>
        public void SwitchToDSLMode()
        {
            _DSLMode = true;
        }

        /// <summary>After an update the user may go on with the next scanner.</summary>
        public void SwtichToMultipleMode()
        {
            _MultipleMode = true;
        }

        public bool IsBusy()
        {
            return _Downloading || _Activating;
        }

        public bool IsBusyDuringFWLoad()
        {
            return _Downloading;
        }

        public void CancelUpdate()
        {
            // Only the download can be cancelled. Once activation has started, this does nothing.
            if (_Downloading)
                ApplicationManager.GetManager().RSMControl.CancelAsync(_UserState);
        }

        public void StopListner()
        {
            if (!_Listening) return;
            RSMControl control = ApplicationManager.GetManager().RSMControl;
            control.UpdateFirmwareProgressChanged -= RSMControl_UpdateFirmwareProgressChanged;
            control.UpdateFirmwareCompleted -= RSMControl_UpdateFirmwareCompleted;
            _Listening = false;
        }

        private ScannerPlugInVersion GetFirmwareVersion()
        {
            if (_ScannerPlugIn == null) return null;
            // The compatible version wins over the latest one. Both the display name and the file
            // path come from this choice.
            return _ScannerPlugIn.CompatiblePluginVersion ?? _ScannerPlugIn.LatestPlugIn;
        }

        private string GetFirmwareFile()
        {
            ScannerPlugInVersion version = GetFirmwareVersion();
            string file;
            // Returns null for no version, no path table, no firmware entry or an empty path, so
            // callers need only one null check.
            if (version == null || version.FilePaths == null
                || !version.FilePaths.TryGetValue(GlobalEnumerations.ScannerPluginFileTypes.FirmwareFile, out file)
                || string.IsNullOrEmpty(file))
                return null;
            return file;
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            string file = GetFirmwareFile();
            if (Scanner == null || file == null) return;
            RSMControl control = ApplicationManager.GetManager().RSMControl;
            // Subscribes once per instance. Without this guard, a second Update click after a
            // failure would attach the handlers again and run each event twice.
            if (!_Listening)
            {
                control.UpdateFirmwareProgressChanged += RSMControl_UpdateFirmwareProgressChanged;
                control.UpdateFirmwareCompleted += RSMControl_UpdateFirmwareCompleted;
                _Listening = true;
            }
            _Downloading = true;
            btnUpdate.IsEnabled = false;
            btnUpdateAnother.Visibility = Visibility.Collapsed;
            ucProgress.tbkLoadFileName.Text = System.IO.Path.GetFileName(file);
            ucProgress.pbLoadProgress.Value = 0;
            control.UpdateScannerFirmwareAsync(_UserState, Scanner, file);
        }

        void RSMControl_UpdateFirmwareProgressChanged(object sender, UpdateFirmwareProgressChangedEventArgs e)
        {
            // Posted to the dispatcher so the progress bar is set on the thread that owns it.
            if (!_UserState.Equals(e.UserState)) return;
            Dispatcher.BeginInvoke(new Action(() => ucProgress.pbLoadProgress.Value = e.ProgressPercentage));
        }

        void RSMControl_UpdateFirmwareCompleted(object sender, RSMAsyncCompletedEventArgs e)
        {
            if (!_UserState.Equals(e.UserState)) return;
            _Downloading = false;
            // A cancelled download counts as failed even when its status says Succeeded.
            bool succeeded = (e.Status == RSMStatus.Succeeded) && !e.Cancelled;
            if (succeeded && _DSLMode)
            {
                // Activation runs synchronously inside this handler. _Activating keeps IsBusy true
                // meanwhile, so Cancel stays blocked.
                _Activating = true;
                succeeded = ApplicationManager.GetManager().RSMControl.ActivateNewFirmware(Scanner) == RSMStatus.Succeeded;
                _Activating = false;
            }
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // On failure the bar keeps the last reported percentage.
                ucProgress.pbLoadProgress.Value = succeeded ? 100 : ucProgress.pbLoadProgress.Value;
                ucProgress.imgSuccessInfo.Visibility = succeeded ? Visibility.Visible : Visibility.Collapsed;
                ucProgress.imgCriticalWarning.Visibility = succeeded ? Visibility.Collapsed : Visibility.Visible;
                ucProgress.tbkLoadProgessState.Text = e.Status.ToString();
                // Update is enabled again only after a failure, so the user can retry.
                btnUpdate.IsEnabled = !succeeded;
                if (succeeded && (_MultipleMode || UpdateAnother != null))
                    btnUpdateAnother.Visibility = Visibility.Visible;
            }));
        }

        private void btnUpdateAnother_Click(object sender, RoutedEventArgs e)
        {
            // The handlers come off before the host takes over, so this instance gets no more
            // RSMControl events.
            StopListner();
            if (UpdateAnother != null)
                UpdateAnother();
            else
                btnUpdate.IsEnabled = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing is refused while a download or an activation is running.
            if (IsBusy()) return;
            StopListner();
            ZalvoFenRoutedEventArgs args = new ZalvoFenRoutedEventArgs();
            args.NGDialogReturnObject = new ZalvoFenRoutedEventSource(GlobalEnumerations.LoadDialogType.Config_Update_Device_Firmware_1,
                                                                      GlobalEnumerations.ConfigDialogAction.Cancel, null);
            args.RoutedEvent = ZalvoFenRoutedEvents.ZalvoFenRoutedEvent;
            RaiseEvent(args);
        }
    }
}
