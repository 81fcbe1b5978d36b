using DorriLia;
using MeltaLor;
using System;
using System.Threading;
using System.Windows;

namespace ZalvoFen
{
    /// <summary>
    /// This will handle all status updates and data updates for the UI
    /// </summary>
    public class ScannerUpdateData
    {
        private string _HeaderImage;
        private string _ScannerFamily;
        private string _ScannerModel;
        private Visibility _ShowFirmwareUpdateWarning;
        /// <summary>
        /// These start collapsed, unlike the other visibility fields, which start at the Visibility
        /// default (Visible) until a setter runs.
        /// </summary>
        private Visibility _ShowProgressButtons = Visibility.Collapsed;
        private Visibility _ShowCancelButton;
        private Visibility _ShowDetails;
        private Visibility _ShowConnectionError = Visibility.Collapsed;
        /// <summary>
        /// These start as empty strings rather than null, so callers can read them before any file
        /// has been chosen.
        /// </summary>
        private string _NewFirmwareUri = String.Empty;
        private string _NewConfigurationUri = String.Empty;
        private string _PlugInName;
        private string _SerialNumber;
        private string _ExistingFirmware;
        private string _NewFirmware;
        private ScannerPlugInVersion _PlugInVersion;
        private string _UpdateProgressMessage;
        private Visibility showRetryMessage = Visibility.Collapsed;
        private string retryMessage;
        private string _TimeoutMessage;
        private int _UpdateProgressPercentage;
        /// <summary>
        /// The initial state is the animating value, so a barber pole bound before any update
        /// starts is already playing. Only "PLAY" and "STOP" are described as meaningful; any other
        /// string is stored and raised unchanged.
        /// </summary>
        private string _BarberPoleState = "PLAY";
        /// <summary>
        /// 480000 ms is 8 minutes (480000 / 1000 / 60). The reboot, reset and Bluetooth wait limits
        /// all share this value, so changing one does not change the others.
        /// </summary>
        private const int REBOOT_TIMEOUT = 480000; // In Milliseconds = 8 Mins
        private const int RESET_TIMEOUT = 480000; // In Milliseconds = 8 Mins	
        private System.Timers.Timer _RebootTimer;
        private System.Timers.Timer _ResetTimer;
        private System.Timers.Timer _AutoConfigTimer;
        private System.Timers.Timer _DirectBTPairingTimer;

        private bool _IsRebooting = false;
		private const int BT_SCANNER_WAIT_TIMEOUT = 480000; // In Milliseconds = 8 Mins
		/// <summary>
		/// Pairing gets a shorter limit than the other waits: 120000 ms is 2 minutes.
		/// </summary>
		private const int BT_SCANNER_PAIR_TIMEOUT = 120000; // In milliseconds = 2 Mins
        private System.Timers.Timer _BTWaitTimer;
        GlobalEnumerations.ConfigurationTypes _ConfigurationType = GlobalEnumerations.ConfigurationTypes.KeepExisting;

        /// <summary>
        /// This will indicate a scanner is in the process of rebooting
        /// </summary>
        public bool IsRebooting
        {
            get { return _IsRebooting; }
            set { _IsRebooting = value; }
        }

        public ScannerUpdateData()
        {
        }
        /// <summary>
        /// The header image of the scanner
        /// </summary>
        public string HeaderImage
        {
            get
            {
                return _HeaderImage;
            }
            set
            {
                _HeaderImage = value;
                if (HeaderImageChanged != null)
                {
                    HeaderImageChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The scanner family to which the image is to apply.
        /// </summary>
        public string ScannerFamily
        {
            get
            {
                return _ScannerFamily;
            }
            set
            {
                _ScannerFamily = value;
            }
        }

        /// <summary>
        /// The model of the scanner
        /// </summary>
        public string ScannerModel
        {
            get
            {
                return _ScannerModel;
            }
            set
            {
                _ScannerModel = value;
            }
        }

        /// <summary>
        /// This will show or hide the buttons to install the firmware (Continue) and go back to firmware selection.
        /// </summary>
        public Visibility ShowProgressButtons
        {
            get
            {
                return _ShowProgressButtons;
            }
            set
            {
                // Showing the progress buttons always hides the update warning and any other value
                // shows it, so the two never appear together. The warning's own change event is
                // raised before this property's event.
                _ShowProgressButtons = value;
                if (value == Visibility.Visible)
                {
                    ShowFirmwareUpdateWarning = Visibility.Collapsed;
                }
                else
                {
                    ShowFirmwareUpdateWarning = Visibility.Visible;
                }

                if (ShowProgressButtonsChanged != null)
                {
                    ShowProgressButtonsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This will show or hide the firmware update warning.
        /// </summary>
        public Visibility ShowFirmwareUpdateWarning
        {
            get
            {
                return _ShowFirmwareUpdateWarning;
            }
            set
            {
                _ShowFirmwareUpdateWarning = value;
                if (ShowFirmwareUpdateWarningChanged != null)
                {
                    ShowFirmwareUpdateWarningChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This will show or hide the cancel button
        /// </summary>
        public Visibility ShowCancelButton
        {
            get
            {
                return _ShowCancelButton;
            }
            set
            {
                _ShowCancelButton = value;
                if (ShowCancelButtonChanged != null)
                {
                    ShowCancelButtonChanged(this, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// This will show or hide the firmware detail form
        /// </summary>
        public Visibility ShowDetails
        {
            get
            {
                return _ShowDetails;
            }
            set
            {
                _ShowDetails = value;
                if (ShowDetailsChanged != null)
                {
                    ShowDetailsChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This will show or hide the connection error message.
        /// </summary>
        public Visibility ShowConnectionError
        {
            get
            {
                return _ShowConnectionError;
            }
            set
            {
                _ShowConnectionError = value;
                if (ShowConnectionErrorChanged != null)
                {
                    ShowConnectionErrorChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The name of the plugin that will be displayed in the details window
        /// </summary>
        public string PlugInName
        {
            get
            {
                return _PlugInName;
            }
            set
            {
                _PlugInName = value;
            }
        }

        /// <summary>
        /// The serial number of the scanner that will be displayed in the details window
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }

        /// <summary>
        /// The loaded version of firmware that will be displayed in the details window
        /// </summary>
        public string ExistingFirmware
        {
            get
            {
                return _ExistingFirmware;
            }
            set
            {
                _ExistingFirmware = value;
            }
        }

        /// <summary>
        /// The new version of the firmware that will be displayed in the details window
        /// </summary>
        public string NewFirmware
        {
            get
            {
                return _NewFirmware;
            }
            set
            {
                _NewFirmware = value;
                if (NewFirmwareChanged != null)
                {
                    NewFirmwareChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The path to the new firmware that will be used to validate the file for the scanner
        /// </summary>
        public string NewFirmwareUri
        {
            get
            {
                return _NewFirmwareUri;
            }
            set
            {
                _NewFirmwareUri = value;
            }
        }

        /// <summary>
        /// The plug in version that will be displayed in the detail window.
        /// </summary>
        public ScannerPlugInVersion PlugInVersion
        {
            get
            {
                return _PlugInVersion;
            }
            set
            {
                _PlugInVersion = value;
            }
        }

        public string NewConfigurationUri
        {
            get
            {
                return _NewConfigurationUri;
            }
            set
            {
                _NewConfigurationUri = value;
            }
        }

        /// <summary>
        /// This is the progress message of the scanner as it is updating. 
        /// </summary>
        public string UpdateProgressMessage
        {
            get
            {
                return _UpdateProgressMessage;
            }
            set
            {
                _UpdateProgressMessage = value;
                if (UpdateProgressMessageChanged != null)
                {
                    UpdateProgressMessageChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This is the visibility of the control that holds the RetryMessage
        /// </summary>
        public Visibility ShowRetryMessage
        {
            get
            {
                return showRetryMessage;
            }
            set
            {
                showRetryMessage = value;
                if (ShowRetryMessageChanged != null)
                {
                    ShowRetryMessageChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This is the message that is displayed when the scanner is attempting to update again.
        /// </summary>
        public string RetryMessage
        {
            get
            {
                return retryMessage;
            }
            set
            {
                retryMessage = value;
                if (RetryMessageChanged != null)
                {
                    RetryMessageChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This is the message displayed when the NGX times out while waiting for the scanner to finish.  
        /// </summary>
        public string TimeoutMessage
        {
            get
            {
                return _TimeoutMessage;
            }
            set
            {
                _TimeoutMessage = value;
                if (TimeoutMessageChanged != null)
                {
                    TimeoutMessageChanged(this, EventArgs.Empty);
                }
            }

        }

        /// <summary>
        /// The percentage bar state for the scanner update status.
        /// </summary>
        public int UpdateProgressPercentage
        {
            get
            {
                return _UpdateProgressPercentage;
            }
            set
            {
                _UpdateProgressPercentage = value;
                if (UpdateProgressPercentageChanged != null)
                {
                    UpdateProgressPercentageChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The state of the barber pole.  Values can be PLAY or STOP to either animate the 
        /// barber pole or set the barber pole to its default (stopped) state.
        /// </summary>
        public string BarberPoleState
        {
            get
            {
                return _BarberPoleState;
            }
            set
            {
                _BarberPoleState = value;
                if (BarberPoleStateChanged != null)
                {
                    BarberPoleStateChanged(this, EventArgs.Empty);
                }
            }
        }

        public GlobalEnumerations.ConfigurationTypes ConfigurationType
        {
            get
            {
                return _ConfigurationType;
            }
            set
            {
                _ConfigurationType = value;
            }
        }

        private void CreateTestData()
        {
            // Fills fixed sample values through the public setters, so the NewFirmware and
            // HeaderImage change events fire as they would for real data.
            HeaderImage = null;
            ExistingFirmware = "12345.44.66.0";
            NewFirmware = "221234.44.77.1";
            ScannerModel = "Test model";
        }

        public void StartDirectBTPairingTimer()
        {
            // A new timer is created on every call. Calling Start twice without Stop leaves the
            // earlier timer running and still subscribed, and the field then only points at the
            // newer one.
            _DirectBTPairingTimer = new System.Timers.Timer(BT_SCANNER_PAIR_TIMEOUT);
            _DirectBTPairingTimer.Elapsed += new System.Timers.ElapsedEventHandler(_DirectBTPairingTimer_Elapsed);
            _DirectBTPairingTimer.Enabled = true;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread.
            // Handlers of the timeout events must marshal to the dispatcher before touching WPF
            // elements.
            _DirectBTPairingTimer.Start();
        }

        /// <summary>
        /// Stop the direct BT pairing timer
        /// </summary>
        public void StopDirectBTPairingTimer()
        {
            if (_DirectBTPairingTimer != null)
            {
                // Removing a new delegate instance works because delegate equality compares the
                // target and the method, so this detaches the handler that was added in Start.
                _DirectBTPairingTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_DirectBTPairingTimer_Elapsed);
                _DirectBTPairingTimer.Close();
                _DirectBTPairingTimer.Dispose();
                _DirectBTPairingTimer = null;
            }
        }

        /// <summary>
        /// Called when the timer has elapsed.  This fires an event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _DirectBTPairingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // AutoReset stays at its default of true, so this Stop is what makes the timeout fire
            // once. Without it the event would repeat every period.
            _DirectBTPairingTimer.Stop();
            if (DirectBTTimeout != null)
            {
                // The timeout reports the serial number and model held at the moment it fires, not
                // the values set when the timer started.
                DirectBTTimeout(SerialNumber, ScannerModel);
            }
        }
        /// <summary>
        /// The event to be fired when the direct BT pairing has timed out
        /// </summary>  
        public event ScanerDirectBTTimeoutDelegate DirectBTTimeout;

        /// <summary>
        /// Delegate definition for when the direct BT pairing has timed out
        /// </summary>
        public delegate void ScanerDirectBTTimeoutDelegate(string SerailNumber, string Model);


        /// <summary>
		/// Start the reboot timer
		/// </summary>
		public void StartRebootTimer()
        {
            // The same rules as the pairing timer apply here: each Start creates a fresh timer,
            // Elapsed runs on a pool thread, and the handler stops it so it fires once.
            _RebootTimer = new System.Timers.Timer(REBOOT_TIMEOUT);
            _RebootTimer.Elapsed += new System.Timers.ElapsedEventHandler(_RebootTimer_Elapsed);
            _RebootTimer.Enabled = true;
            _RebootTimer.Start();
        }

        /// <summary>
        /// Stop the reboot timer
        /// </summary>
        public void StopRebootTimer()
        {
            if (_RebootTimer != null)
            {
                _RebootTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_RebootTimer_Elapsed);
                _RebootTimer.Close();
                _RebootTimer.Dispose();
                // IsRebooting is cleared both on a normal stop and on timeout, so either path
                // leaves the flag false.
                IsRebooting = false;
                _RebootTimer = null;
            }
        }

        /// <summary>
		/// Called when the timer has elapsed.  This fires an event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _RebootTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // If Stop has already nulled the field while an Elapsed call was queued, this line
            // dereferences null. The auto-configure handler guards against this case; this one
            // does not.
            _RebootTimer.Stop();
            // The flag is cleared before the event is raised, so a handler sees the scanner as no
            // longer rebooting.
            IsRebooting = false;
            if (ScanerRebootTimeout != null)
            {
                ScanerRebootTimeout(SerialNumber, ScannerModel);
            }
        }
        /// <summary>
		/// The event to be fired when the reboot process has timed out
		/// </summary>  
        public event ScanerRebootTimeoutDelegate ScanerRebootTimeout;

        /// <summary>
        /// Delegate definition for when the reboot process has timed out
        /// </summary>
        public delegate void ScanerRebootTimeoutDelegate(string SerailNumber, string Model);


        /// <summary>
		/// Start the reset Firmware timer
		/// </summary>
		public void StartResetTimer()
        {
            // This uses the 8-minute reset limit. The fire-once and pool-thread rules match the
            // reboot timer.
            _ResetTimer = new System.Timers.Timer(RESET_TIMEOUT);
            _ResetTimer.Elapsed += new System.Timers.ElapsedEventHandler(_ResetTimer_Elapsed);
            _ResetTimer.Enabled = true;
            _ResetTimer.Start();
        }

        /// <summary>
        /// Stop the reset timer
        /// </summary>
        public void StopResetTimer()
        {
            if (_ResetTimer != null)
            {
                _ResetTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_ResetTimer_Elapsed);
                _ResetTimer.Close();
                _ResetTimer.Dispose();
                _ResetTimer = null;
            }
        }

        /// <summary>
        /// Called when the timer has elapsed.  This fires an event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ResetTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _ResetTimer.Stop();
            if (ScannerResetTimeout != null)
            {
                ScannerResetTimeout(SerialNumber, ScannerModel);
            }
        }

        /// <summary>
        /// The event to be fired when the reset process has timed out
        /// </summary>  
        public event ScanerResetTimeoutDelegate ScannerResetTimeout;

        /// <summary>
		/// Delegate definition for when the reset process has timed out
		/// </summary>
		public delegate void ScanerResetTimeoutDelegate(string SerailNumber, string Model);

        /// <summary>
        /// Start the BT Wait Timer
        /// </summary>
        public void StartBTScannerWaitTimer()
        {
            // Same 8-minute limit as reboot and reset, kept in a separate constant.
            _BTWaitTimer = new System.Timers.Timer(BT_SCANNER_WAIT_TIMEOUT);
            _BTWaitTimer.Elapsed += new System.Timers.ElapsedEventHandler(_BTScannerWaitTimer_Elapsed);
            _BTWaitTimer.Enabled = true;
            _BTWaitTimer.Start();
        }

        /// <summary>
        /// Stop the BT Wait Timer
        /// </summary>
        public void StopBTScannerWaitTimer()
        {
            if (_BTWaitTimer != null)
            {
                _BTWaitTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_BTScannerWaitTimer_Elapsed);
                _BTWaitTimer.Close();
                _BTWaitTimer.Dispose();
                _BTWaitTimer = null;
            }
        }

        /// <summary>
        /// Called when the timer has elapsed.  This fires an event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _BTScannerWaitTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _BTWaitTimer.Stop();
            // Unlike the pairing, reboot and reset handlers, this invokes the event without a null
            // check, so at least one subscriber must be attached before the timer can fire.
            BTWaitTimeout(SerialNumber, ScannerModel);
        }

        /// <summary>
        /// The event to be fired when waiting for the BT scanner has timed out
        /// </summary>  
        public event BTWaitTimeoutDelegate BTWaitTimeout;

        /// <summary>
        /// Delegate definition for when waiting for the BT scanner has timed out
        /// </summary>
        public delegate void BTWaitTimeoutDelegate(string SerailNumber, string Model);

        /// <summary>
        /// Every property-change event is raised synchronously on whatever thread runs the setter.
        /// That includes the thread-pool timer threads whenever a timeout handler sets these
        /// properties.
        /// </summary>
        public event EventHandler NewFirmwareChanged;
        public event EventHandler HeaderImageChanged;
        public event EventHandler UpdateProgressMessageChanged;
        public event EventHandler ShowRetryMessageChanged;
        public event EventHandler RetryMessageChanged;
        public event EventHandler UpdateProgressPercentageChanged;
        public event EventHandler BarberPoleStateChanged;
        public event EventHandler ShowProgressButtonsChanged;
        public event EventHandler ShowFirmwareUpdateWarningChanged;
        public event EventHandler ShowCancelButtonChanged;
        public event EventHandler ShowDetailsChanged;
        public event EventHandler ShowConnectionErrorChanged;
        public event EventHandler TimeoutMessageChanged;

        #region auto configure
        /// <summary>
        /// Start the timer which will be used to automatically configure the scanner
        /// </summary>
        public void StartAutoConfigTimer()
        {
            // Auto-configuration fires 2000 ms (2 seconds) after start. It is a short delay rather
            // than a long failure timeout like the other timers.
            _AutoConfigTimer = new System.Timers.Timer(2000);
            _AutoConfigTimer.Elapsed += new System.Timers.ElapsedEventHandler(_AutoConfigTimer_Elapsed);
            _AutoConfigTimer.Enabled = true;
            _AutoConfigTimer.Start();
        }

        /// <summary>
        /// Stop the timer which will be used to automatically configure the scanner
        /// </summary>
        public void StopAutoConfigTimer()
        {
            if (_AutoConfigTimer != null)
            {
                _AutoConfigTimer.Elapsed -= new System.Timers.ElapsedEventHandler(_AutoConfigTimer_Elapsed);
                _AutoConfigTimer.Close();
                _AutoConfigTimer.Dispose();
                _AutoConfigTimer = null;
            }
        }

        /// <summary>
        /// Called when the timer has elapsed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _AutoConfigTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // This null check covers an Elapsed call that was already queued when
            // StopAutoConfigTimer cleared the field; such a late tick then does nothing.
            if (_AutoConfigTimer != null)
            {
                _AutoConfigTimer.Stop();
                // This event is also invoked without a null check, so a subscriber is required. It
                // passes only the serial number.
                ScanerAutoConfigTimeout(SerialNumber);
            }
        }

        /// <summary>
        /// The event to be fired when the automatic configuration has timed out
        /// </summary>  
        public event ScanerAutoConfigTimeoutDelegate ScanerAutoConfigTimeout;

        /// <summary>
        /// Delegate definition for when the automatic configuration has timed out
        /// </summary>
        public delegate void ScanerAutoConfigTimeoutDelegate(string SerailNumber);
        #endregion
    }
}
