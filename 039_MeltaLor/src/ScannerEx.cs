/*
 * Holds one scanner's row in a WPF list: it wraps an RSMScanner and exposes the values and
 * visibility flags that the row binds to. Most setters store a value and then raise a matching
 * XxxChanged event so bound views re-read it. The central path is the ScannerStatus setter: it
 * picks the action message, the row-enabled flag and the scale status, then calls
 * ToggleProgressIndicator, which sets the progress, info-panel, cancel, error, complete and busy
 * flags for that status. IsRebooting, EnableFWAbort and ShowBusyHighlighter also change those same
 * flags and RowTag, so the last writer decides what the row shows. Scanner must be assigned before
 * ScannerStatus, DateManufactured, ConfigurationName or ParentScannerID is used, because those
 * members dereference it without a null check.
 */
namespace MeltaLor
{
    #region Using Directives

    using System;
    using System.Windows;
    using System.Windows.Media;

    using MeltaLor.Properties;

    #endregion //Using Directives


    /// <summary>
    /// This class contains Scanner data available and its configurable flags.
    /// </summary>
    public class ScannerEx : Scanner
    {
        private const int REBOOT_TIMEOUT = 420000;
        private const int RESETDELAY_TIMEOUT = 300000;

        #region Constructors

        /// <summary>
        /// Builds a row from the base identity data only. Serial number, config file name and
        /// firmware keep their empty-string defaults, and the flash-beep button stays Collapsed.
        /// </summary>
        public ScannerEx(int ID, String Model, String Revision, String Family)
            : base(ID, Model, Revision, Family)
        {
            // Uses the constructor parameters rather than the Family and Model properties, because
            // those read through Scanner, which is still null here and would give empty strings.
            // For example, Family "A" and Model "B" give "[A][B]".
            GroupCaption = "[" + Family + "][" + Model + "]";
        }

        /// <summary>
        ///     This class contains Scanner data available and its configurable flags.
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Model"></param>
        /// <param name="Revision"></param>
        /// <param name="Family"></param>
        /// <param name="Serial"></param>
        /// <param name="ConfigFile"></param>
        /// <param name="Firmware"></param>
        /// <param name="IsRSM2"></param>
        public ScannerEx(int ID, String Model, String Revision, String Family, String Serial, String ConfigFile,
            String Firmware, bool IsRSM2)
            : base(ID, Model, Revision, Family)
        {
            // SerialNumber and ConfigFileName only write their backing fields. Firmware goes
            // through its property, so it raises FirmwareChanged if a handler is already attached.
            SerialNumber = Serial;
            ConfigFileName = ConfigFile;
            this.Firmware = Firmware;

            GroupCaption = "[" + Family + "][" + Model + "]";

            // IsRSM2 decides whether the flash-beep button shows. The field is written directly,
            // so ShowFlashBeepButtonChanged is not raised during construction.
            if (IsRSM2)
                _ShowFlashBeepButton = Visibility.Visible;
            else
                _ShowFlashBeepButton = Visibility.Collapsed;
        }

        #endregion //Constructors

        #region Public Class Objects

        /// <summary>
        ///     Indicates if cancel button is clicked
        /// </summary>
        public bool IsCancelFWClicked
        {
            // A plain flag that raises no event. EnableFWAbort clears it each time it makes the
            // cancel button visible, so a click from an earlier firmware update does not carry
            // over into a new one.
            get
            {
                return _IsCancelFWClicked;
            }
            set
            {
                _IsCancelFWClicked = value;
            }
        }

        /// <summary>
        ///     This field is only used for customized firmwares that later on
        ///     allows flashing of a customized imager scanner
        /// </summary>
        public Visibility ShowImagerIcon
        {
            get
            {
                return _ShowImagerIcon;
            }
            set
            {
                // Like the other notifying setters in this class, the event fires on every
                // assignment, even when the new value equals the old one.
                _ShowImagerIcon = value;
                //invoke data binger
                if (this.ShowImagerIconChanged != null)
                    this.ShowImagerIconChanged(this, EventArgs.Empty);
            }
        }

        public string Picture
        {
            get
            {
                // Returns null when there is no scanner or no plug-in. There is no backing field,
                // so the PictureChanged event raised by the Scanner setter is what makes bindings
                // read the new picture.
                if (Scanner != null && Scanner.PlugIn != null)
                    return Scanner.PlugIn.Picture;
                else
                    return null;
            }
        }

        public Visibility ShowFlashBeepButton
        {
            get
            {
                return _ShowFlashBeepButton;
            }
            set
            {
                // Writes the same field that the IsRSM2 constructor sets directly. Only this
                // setter raises ShowFlashBeepButtonChanged.
                _ShowFlashBeepButton = value;
                //invoke data binger
                if (this.ShowFlashBeepButtonChanged != null)
                    this.ShowFlashBeepButtonChanged(this, EventArgs.Empty);
            }
        }

        public string SerialNumber
        {
            get
            {
                // Stored locally and never read from Scanner. Setting it raises no event;
                // SerialNumberChanged is raised only when Scanner is assigned.
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }

        public string ConfigFileName
        {
            get
            {
                return _ConfigFileName;
            }
            set
            {
                _ConfigFileName = value;
            }
        }

        public string FirmwareConfigurationUri
        {
            get
            {
                // Plain storage with no change event; nothing else in this class reads it.
                return _FirmwareConfigurationUri;
            }
            set
            {
                _FirmwareConfigurationUri = value;
            }
        }

        public String ConfigurationName
        {
            get
            {
                // Reads the name from the wrapped scanner, so this throws a NullReferenceException
                // if Scanner has not been assigned.
                return _Scanner.ConfigName;
            }
            set
            {
                // The assigned value is not stored. Any assignment only raises
                // ConfigurationNameChanged, so bindings re-read the name from the scanner.
                if (ConfigurationNameChanged != null)
                    ConfigurationNameChanged(this, EventArgs.Empty);
            }
        }

        public String Firmware
        {
            get
            {
                return _Firmware;
            }
            set
            {
                // The constructor with firmware data also passes through here.
                _Firmware = value;

                if (FirmwareChanged != null)
                    FirmwareChanged(this, EventArgs.Empty);
            }
        }

        public String GroupCaption
        {
            get
            {
                // Both constructors set this in the form "[family][model]". A later change of
                // Scanner does not rebuild it.
                return _GroupCaption;
            }
            set
            {
                _GroupCaption = value;
            }
        }

        public String Family
        {
            get
            {
                // Each read copies the plug-in's family into _Family. If Scanner or its plug-in
                // later becomes null, the last family seen is returned, or an empty string if none
                // was ever seen.
                if (Scanner != null && Scanner.PlugIn != null)
                {
                    _Family = Scanner.PlugIn.Family;
                }
                return _Family;
            }
        }
        public string Model
        {
            get
            {
                // Gives an empty string when Scanner is null or its Model is null, so bindings
                // never see null here.
                return Scanner?.Model ?? "";
            }
        }

        public String DateManufactured
        {
            get
            {
                // Formats with the culture from GlobalUtilities, so month names follow that
                // culture. A default DateTime reads as "01-Jan-0001" in an English culture. This
                // needs Scanner to be assigned.
                return _Scanner.DateOfManufactureEx.ToString("dd-MMM-yyyy", GlobalUtilities.GetCurrentCulture());
            }
            set
            {
                DateTime mdt;
                // Parses with the current culture. Text that does not parse stores a default
                // DateTime instead of keeping the old date, so it reads back as the year 0001.
                if (DateTime.TryParse(value, out mdt))
                {
                    _Scanner.DateOfManufactureEx = mdt;
                }
                else
                {
                    _Scanner.DateOfManufactureEx = new DateTime();
                }
                // Raised whether or not the text parsed.
                if (DateManufacturedChanged != null)
                    DateManufacturedChanged(this, EventArgs.Empty);
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return _TimeStamp;
            }
            set
            {
                // Keeps the raw DateTime and also refreshes the LastOnLine text through its
                // property, which raises LastOnLineChanged.
                _TimeStamp = value;
                // No culture is passed, so the month abbreviation follows the thread's current
                // culture, unlike DateManufactured. HH is a 24-hour clock, so 2:05:09 PM appears
                // as "14:05:09".
                LastOnLine = _TimeStamp.ToString("dd-MMM-yyyy HH:mm:ss");
            }
        }

        public String Host
        {
            get
            {
                return _Host;
            }
            set
            {
                _Host = value;
            }
        }

        public String ActionMessage
        {
            get
            {
                // Backed by _ActionMessage, which the ScannerStatus setter overwrites on almost
                // every status change.
                return _ActionMessage;
            }
            set
            {
                // Does not raise ActionMessageChanged. That event is raised only at the end of the
                // ScannerStatus setter, so a message set here shows only after the next status
                // assignment.
                _ActionMessage = value;
            }
        }

        public Boolean IsBusy
        {
            get
            {
                return _IsBusy;
            }
            set
            {
                // ToggleProgressIndicator sets this to true for loading, updating, rebooting,
                // resetting, neutral, cancelling and retry statuses, and to false for every other
                // status.
                _IsBusy = value;
                if (IsBusyChanged != null)
                    IsBusyChanged(this, EventArgs.Empty);
            }
        }

        public Boolean IsLock
        {
            get
            {
                return _IsLock;
            }
            set
            {
                // Not changed anywhere else in this class; callers own this flag.
                _IsLock = value;
                if (IsLockChanged != null)
                    IsLockChanged(this, EventArgs.Empty);
            }
        }

        public String RowTag
        {
            get
            {
                return _RowTag;
            }
            set
            {
                // Starts as "Busy" from its field initializer. ShowBusyHighlighter sets "Busy"
                // again, and the final branch of ToggleProgressIndicator sets it to null.
                _RowTag = value;
                if (RowTagChanged != null)
                    RowTagChanged(this, EventArgs.Empty);
            }
        }

        public String RSMErrorMessage
        {
            get
            {
                return _RSMErrorMessage;
            }
            set
            {
                // No initializer, so it is null until first assigned.
                _RSMErrorMessage = value;
                if (RSMErrorMessageChanged != null)
                    RSMErrorMessageChanged(this, EventArgs.Empty);
            }
        }

        public String ReconnectTimeoutMessage
        {
            get
            {
                return _ReconnectTimeoutMessage;
            }
            set
            {
                // Shown through ShowReconnectMessage. IsRebooting hides that flag, whether set to
                // true or false, except when a reset is in progress.
                _ReconnectTimeoutMessage = value;
                if (ReconnectTimeoutMessageChanged != null)
                    ReconnectTimeoutMessageChanged(this, EventArgs.Empty);
            }
        }

        public Visibility ShowActionMessage
        {
            get
            {
                return _ShowActionMessage;
            }
            set
            {
                // The backing field has no initializer, so this starts as Visibility.Visible, the
                // enum's default value, unlike the other visibility flags, which start Collapsed.
                _ShowActionMessage = value;
                if (ShowActionMessageChanged != null)
                    ShowActionMessageChanged(this, EventArgs.Empty);
            }
        }

        public Visibility ShowReconnectMessage
        {
            get
            {
                return _ShowReconnectMessage;
            }
            set
            {
                _ShowReconnectMessage = value;
                if (ShowReconnectMessageChanged != null)
                    ShowReconnectMessageChanged(this, EventArgs.Empty);

            }
        }

        public int ActionCompletePercentage
        {
            get
            {
                return _ActionCompletePercentage;
            }
            set
            {
                // No range check is made here, so values outside 0 to 100 are stored as given.
                // IsRebooting resets this to 0.
                _ActionCompletePercentage = value;
                if (ActionCompletePercentageChanged != null)
                    ActionCompletePercentageChanged(this, EventArgs.Empty);
            }
        }

        public Visibility ShowActionProgress
        {
            get
            {
                return _ShowActionProgressBar;
            }
            set
            {
                // The backing field is _ShowActionProgressBar, not a field named after the
                // property.
                _ShowActionProgressBar = value;
                if (ShowActionProgressChanged != null)
                    ShowActionProgressChanged(this, EventArgs.Empty);
            }
        }

        public Visibility ShowActionInfoPanel
        {
            get
            {
                return _ShowActionProgressPanel;
            }
            set
            {
                // The backing field is _ShowActionProgressPanel. This flag is Visible only while
                // loading config or updating firmware.
                _ShowActionProgressPanel = value;
                if (ShowActionInfoPanelChanged != null)
                    ShowActionInfoPanelChanged(this, EventArgs.Empty);
            }
        }

        public Visibility ShowActionCompleteIndicator
        {
            get
            {
                return _ShowActionCompleteIndicator;
            }
            set
            {
                _ShowActionCompleteIndicator = value;
                if (ShowActionCompleteIndicatorChanged != null)
                    ShowActionCompleteIndicatorChanged(this, EventArgs.Empty);
            }
        }

        public Visibility ShowActionCancel
        {
            get
            {
                return _ShowActionCancel;
            }
            set
            {
                // In this class only EnableFWAbort makes this Visible. Every branch of
                // ToggleProgressIndicator except loading config collapses it.
                _ShowActionCancel = value;
                if (ShowActionCancelChanged != null)
                    ShowActionCancelChanged(this, EventArgs.Empty);
            }
        }

        public bool ShowBusyIndicator
        {
            get
            {
                return showBusyIndicator;
            }
            set
            {
                // A bool rather than a Visibility. ToggleProgressIndicator sets it to true only
                // for SCANNER_FIRMWARE_RETRY.
                showBusyIndicator = value;
                if (ShowBusyIndicatorChanged != null)
                    ShowBusyIndicatorChanged(this, EventArgs.Empty);
            }
        }

        public String RetryMessage
        {
            get
            {
                return retryMessage;
            }
            set
            {
                // The retry status does not set an action message, so this is the text that can
                // describe a retry while the previous action message stays as it was.
                retryMessage = value;
                if (RetryMessageChanged != null)
                    RetryMessageChanged(this, EventArgs.Empty);
            }
        }

        public int FirmwareUpdateAttempts
        {
            get
            {
                return firmwareUpdateAttempts;
            }
            set
            {
                // A plain counter with no event and no bounds. Nothing in this class increments or
                // resets it.
                firmwareUpdateAttempts = value;
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the action error indicator.
        /// </summary>
        public Visibility ShowActionError
        {
            get
            {
                return _ShowActionError;
            }
            set
            {
                // ToggleProgressIndicator makes this Visible only for SCANNER_UPLOAD_ERROR and
                // collapses it for every other status.
                _ShowActionError = value;
                if (ShowActionErrorChanged != null)
                    ShowActionErrorChanged(this, EventArgs.Empty);
            }
        }
        #endregion //Public Class Objects

        #region Events

        /// <summary>
        /// Occurs when the action completion percentage changed.
        /// </summary>
        public event EventHandler ActionCompletePercentageChanged;

        /// <summary>
        /// Occurs when this Scanner (Row) is selected
        /// </summary>
        public event System.EventHandler IsSelectedChanged;

        /// <summary>
        /// Raised by the IsHotSwapped setter.
        /// </summary>
        public event System.EventHandler IsHotSwappedChanged;

        /// <summary>
        /// Occurs when the Scanner Firmware Version changed.
        /// </summary>
        public event System.EventHandler FirmwareChanged;

        /// <summary>
        /// Occurs when the Scanner Configuration Name changed.
        /// </summary>
        public event System.EventHandler ConfigurationNameChanged;

        /// <summary>
        /// Occurs when the Scanner Action Message visibility changed.
        /// </summary>
        public event System.EventHandler ShowActionMessageChanged;

        /// <summary>
        /// Occurs when the Scanner Reconnect timeout Message changed.
        /// </summary>
        public event System.EventHandler ReconnectTimeoutMessageChanged;

        /// <summary>
        /// Occurs when the Scanner reconnect message visibility changed.
        /// </summary>
        public event System.EventHandler ShowReconnectMessageChanged;

        /// <summary>
        /// Occurs when the Scanner Show Action Progress Changed.
        /// </summary>
        public event System.EventHandler ShowActionProgressChanged;

        /// <summary>
        /// Occurs when the Scanner Action Progress Panel Changed
        /// </summary>
        public event System.EventHandler ShowActionInfoPanelChanged;

        /// <summary>
        /// Occurs when the Scanner Action Complete Button Changed.
        /// </summary>
        public event System.EventHandler ShowActionCompleteIndicatorChanged;

        /// <summary>
        /// Occurs when the Scanner Action Cancel Changed.
        /// </summary>
        public event System.EventHandler ShowActionCancelChanged;

        public event System.EventHandler ShowBusyIndicatorChanged;

        public event System.EventHandler RetryMessageChanged;

        /// <summary>
        /// Occurs when the ShowActionError Changed.
        /// </summary>
        public event System.EventHandler ShowActionErrorChanged;

        /// <summary>
        /// Occurs when the flashbeep buttons visibility changed
        /// </summary>
        public event System.EventHandler ShowFlashBeepButtonChanged;

        /// <summary>
        /// Occurs when the ShowImagerIcon changes
        /// </summary>
        public event System.EventHandler ShowImagerIconChanged;

        /// <summary>
        /// Occus when Action message changed
        /// </summary>
        public event System.EventHandler ActionMessageChanged;

        /// <summary>
        /// Occus when _IsBusy is changed.
        /// </summary>
        public event System.EventHandler IsBusyChanged;

        /// <summary>
        /// Occus when _IsLock is changed.
        /// </summary>
        public event System.EventHandler IsLockChanged;

        /// <summary>
        /// Occurs when the Scanner (Row) tag changed.
        /// </summary>
        public event System.EventHandler RowTagChanged;

        /// <summary>
        /// Occurs when the Scanner (Row) Error Messaged changed.
        /// </summary>
        public event System.EventHandler RSMErrorMessageChanged;

        /// <summary>
        /// Occurs when the Scanner (Row) ID changed
        /// </summary>
        public event System.EventHandler RowIDChanged;

        /// <summary>
        /// Occurs when the Scanner (Row) Visibility changed.
        /// </summary>
        public event System.EventHandler RowVisibilityChanged;

        /// <summary>
        /// Occurs when the Scanner (Row) Opacity changed.
        /// </summary>
        public event System.EventHandler RowOpacityChanged;

        /// <summary>
        /// Occurs when the Scanner (Row) ForeColor changed.
        /// </summary>
        public event System.EventHandler RowForeColorChanged;

        /// <summary>
        /// Occus when Date Manufacture is changed
        /// </summary>
        public event System.EventHandler DateManufacturedChanged;

        /// <summary>
        /// Raised by the LastOnLine setter, which runs both when LastOnLine is set directly and
        /// each time TimeStamp is set.
        /// </summary>
        public event System.EventHandler LastOnLineChanged;

        /// <summary>
        /// Occus when _Scanner.PlugIn.Family when Scanner PlugIn is changed
        /// </summary>
        public event System.EventHandler FamilyChanged;

        /// <summary>
        /// Occus when _Scanner.PlugIn.FirmwareDisplayName when Scanner PlugIn is changed
        /// </summary>
        public event System.EventHandler FirmwareDisplayNameChanged;

        /// <summary>
        /// Occus when _Scanner.PlugIn.Model when Scanner PlugIn is changed
        /// </summary>
        public event System.EventHandler ModelChanged;

        /// <summary>
        /// Occurs when the Scanner Serial Number changed.
        /// </summary>
        public event System.EventHandler SerialNumberChanged;

        /// <summary>
        /// Raised by IsRowEnabled, which runs on every ScannerStatus assignment.
        /// </summary>
        public event System.EventHandler IsRowEnabledChanged;

        /// <summary>
        /// Occurs when the Scanner plugin is replaced.
        /// </summary>
        public event System.EventHandler PictureChanged;

        #endregion //Events

        public delegate void DelayTimeoutDelegate(String SerailNumber, String Model, int Hash);

        public delegate void ScanerConfigureAsyncTimeoutDelegate(ScannerEx scanner);

        public delegate void ScanerFirmwareUpdateAsyncTimeoutDelegate(ScannerEx scanner);

        public delegate void ScanerRebootTimeoutDelegate(String SerailNumber, String Model);

        public event ScanerRebootTimeoutDelegate ScanerRebootTimeout { add { } remove { } }

        #region Public Methods
        /// <summary>
        /// A plain job identifier with no change event.
        /// </summary>
        public long DSLJobID { get; set; }

        /// <summary>
        /// Turns the current ScannerStatus into one of four display modes, so it must run after
        /// _ScannerStatus has been updated; the ScannerStatus setter is the only caller. Each
        /// assignment below goes through a notifying setter, so one status change raises several
        /// events.
        /// </summary>
        private void ToggleProgressIndicator()
        {
            // Loading config and updating firmware show progress and the info panel and mark the
            // row busy.
            if (ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_LOADING_CONFIG ||
                ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_UPDATE_FIRMWARE)
            {
                // Full progress mode: progress bar and info panel are shown, the complete and
                // error marks are hidden, and the row is busy.
                ShowActionProgress = Visibility.Visible;
                ShowActionInfoPanel = Visibility.Visible;
                ShowActionCompleteIndicator = Visibility.Collapsed;
                ShowActionError = Visibility.Collapsed;
                ShowBusyIndicator = false;
                IsBusy = true;
                // The cancel button is hidden when a firmware update starts, until its progress
                // calls EnableFWAbort. While loading config it keeps whatever visibility it had.
                if(ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_UPDATE_FIRMWARE)
                    ShowActionCancel = Visibility.Collapsed;
            }
            else if (ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_REBOOTING ||
                ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_RESET_TO_DEFAULT ||
                ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_FMUPDATE_CALCELLING ||
                ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_NEUTRAL)
            {
                // Progress bar only: reboot, reset, cancel and neutral show no info panel and no
                // cancel button.
                ShowActionProgress = Visibility.Visible;
                ShowActionInfoPanel = Visibility.Collapsed;
                ShowActionCompleteIndicator = Visibility.Collapsed;
                ShowActionError = Visibility.Collapsed;
                ShowActionCancel = Visibility.Collapsed;
                ShowBusyIndicator = false;
                IsBusy = true;
            }
            else if (ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_FIRMWARE_RETRY)
            {
                // Retry hides every action widget and shows only the busy indicator, while the row
                // stays busy.
                ShowActionProgress = Visibility.Collapsed;
                ShowActionInfoPanel = Visibility.Collapsed;
                ShowActionCompleteIndicator = Visibility.Collapsed;
                ShowActionError = Visibility.Collapsed;
                ShowActionCancel = Visibility.Collapsed;
                ShowBusyIndicator = true;
                IsBusy = true;
            }
            else
            {
                // Shows all options.. 'Busy' will make access to widgets disabled!
                ShowActionProgress = Visibility.Collapsed;
                // Everything is collapsed first, so only the status-specific mark set below
                // remains visible.
                ShowActionInfoPanel = Visibility.Collapsed;
                ShowActionError = Visibility.Collapsed;
                ShowActionCompleteIndicator = Visibility.Collapsed;
                ShowActionCancel = Visibility.Collapsed;
                ShowBusyIndicator = false;
                // UPDATE_COMPLETE and UPLOAD_COMPLETE show the completion mark; UPLOAD_ERROR shows
                // the error mark. AVAILABLE, DISCONNECTED, UNAVAILABLE, FMUPDATE_CANCELED and any
                // other status show neither.
                if (ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_UPLOAD_COMPLETE ||
                    ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_UPDATE_COMPLETE)
                {
                    ShowActionCompleteIndicator = Visibility.Visible;
                    ShowActionCancel = Visibility.Collapsed;
                }
                else if (ScannerStatus == GlobalEnumerations.ScannerActivities.SCANNER_UPLOAD_ERROR)
                {
                    ShowActionError = Visibility.Visible;
                    ShowActionCancel = Visibility.Collapsed;
                }
                // Every status in this branch frees the row. RowTag is cleared, which removes the
                // "Busy" tag that a new row starts with or that ShowBusyHighlighter set.
                IsBusy = false;
                RowTag = null;

            }
        }

        /// <summary>
        /// Makes the firmware-update cancel button available. It is called after
        /// ToggleProgressIndicator has hidden the button when an update starts.
        /// </summary>
        public void EnableFWAbort()
        {
            // Acts only while the button is hidden. Repeated calls while it is visible therefore
            // do not clear a click the user has already made.
            if ((this.ShowActionCancel == Visibility.Collapsed))
            {
                IsCancelFWClicked = false;
                this.ShowActionCancel = Visibility.Visible;
            }
        }
        public void ShowBusyHighlighter()
        {
            // Raises RowTagChanged. The tag stays until a status in the final branch of
            // ToggleProgressIndicator clears it.
            this.RowTag = "Busy";
        }
        #endregion

        #region Scanner Details

        private string retryMessage = string.Empty;

        /// <summary>
        /// Plain storage read and written through Conntext; nothing else in this class uses it.
        /// </summary>
        private GlobalEnumerations.ScannerContext _Conntext;
        private int _ActionCompletePercentage;

        /// <summary>
        /// Both status fields start as SCANNER_AVAILABLE, so LastScannerStatus equals ScannerStatus
        /// until the first change.
        /// </summary>
        private GlobalEnumerations.ScannerActivities _LastScannerStatus =
            GlobalEnumerations.ScannerActivities.SCANNER_AVAILABLE;

        private GlobalEnumerations.ScannerActivities _ScannerStatus =
            GlobalEnumerations.ScannerActivities.SCANNER_AVAILABLE;

        private string _SerialNumber = String.Empty;
        private string _ConfigFileName = String.Empty;
        private string _Firmware = String.Empty;
        private string _FirmwareConfigurationUri = String.Empty;
        private string _GroupCaption = String.Empty;
        private string _Family = String.Empty;
        private DateTime _TimeStamp;

        private String _Host = String.Empty;
        private string _ActionMessage = String.Empty;
        private Boolean _IsSelected;
        private Boolean _IsHotSwapped;
        private Boolean _ConfigureAfterUpdate;
        private Boolean _IsRebooting;
        private Boolean _SetToDefaultCompletionDelay;
        private Boolean _IsTemporarilyUnavailable;
        private Boolean _IsChildSettoDefault;
        private int _DelayTimerHasCode;
        bool _IsBusy;
        bool _IsLock;
        bool _IsCancelFWClicked;

        private Visibility _ShowImagerIcon = Visibility.Collapsed;
        private Visibility _ShowFlashBeepButton = Visibility.Collapsed;
        /// <summary>
        /// No initializer, so this starts as Visibility.Visible.
        /// </summary>
        private Visibility _ShowActionMessage;
        private Visibility _ShowReconnectMessage = Visibility.Collapsed;
        private Visibility _ShowActionProgressBar = Visibility.Collapsed;
        private Visibility _ShowActionProgressPanel = Visibility.Collapsed;
        private Visibility _ShowActionCompleteIndicator = Visibility.Collapsed;
        private Visibility _ShowActionCancel = Visibility.Collapsed;
        private bool showBusyIndicator;
        private Visibility _ShowActionError = Visibility.Collapsed;
        /// <summary>
        /// Also starts as Visibility.Visible because it has no initializer.
        /// </summary>
        private Visibility _RowVisibility;
        /// <summary>
        /// Starts true. In this class it changes only through IsFresh.
        /// </summary>
        private Boolean _IsFresh = true;

        /// <summary>
        /// Null until Scanner is assigned; ScannerStatus, DateManufactured, ConfigurationName and
        /// ParentScannerID dereference it.
        /// </summary>
        private RSMScanner _Scanner;
        object _UserState;
        /// <summary>
        /// A new row starts tagged "Busy" until its first status in the final branch of
        /// ToggleProgressIndicator clears the tag.
        /// </summary>
        private String _RowTag = "Busy";

        private String _ReconnectTimeoutMessage = String.Empty;
        private String _RSMErrorMessage;
        private int _RowID;
        private int firmwareUpdateAttempts;
        private bool _IsRowEnabled = true;
        /// <summary>
        /// Full opacity and a black foreground are the starting look of a row.
        /// </summary>
        private double _RowOpacity = 1;
        private SolidColorBrush _RowForeColor = Brushes.Black;
        private string _FirmwareDownloading = string.Empty;
        private string _LastOnLine = string.Empty;
        private String parentname = "";

        public GlobalEnumerations.ScannerContext Conntext
        {
            get
            {
                // Plain storage with no change event.
                return _Conntext;
            }
            set
            {
                _Conntext = value;
            }
        }

        public GlobalEnumerations.ScannerActivities LastScannerStatus
        {
            // Read-only here; only the ScannerStatus setter changes it.
            get { return _LastScannerStatus; }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public GlobalEnumerations.ScannerActivities ScannerStatus
        {
            get
            {
                return _ScannerStatus;
            }
            set
            {
                // The previous status is saved only when the status actually changes. For example,
                // AVAILABLE then UPDATE_FIRMWARE then UPDATE_FIRMWARE leaves LastScannerStatus at
                // AVAILABLE, not UPDATE_FIRMWARE.
                if (this.ScannerStatus != value)
                {
                    _LastScannerStatus = _ScannerStatus;
                }
                // Stored before the switch, because ToggleProgressIndicator reads ScannerStatus
                // rather than taking the status as an argument.
                _ScannerStatus = value;

                // Every case dereferences Scanner for its Scale, so this throws a
                // NullReferenceException if Scanner is null. The scale is marked unavailable for
                // loading, rebooting, reset, neutral, unavailable, firmware-update and cancelling
                // statuses, and available for the rest.
                switch (_ScannerStatus)
                {
                    case GlobalEnumerations.ScannerActivities.SCANNER_AVAILABLE:
                        _ActionMessage = MeltaLorRes.Available;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_AVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    case GlobalEnumerations.ScannerActivities.SCANNER_DISCONNECTED:
                        _ActionMessage = MeltaLorRes.Disconnected;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_AVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    case GlobalEnumerations.ScannerActivities.SCANNER_LOADING_CONFIG:
                        _ActionMessage = MeltaLorRes.UploadingConfigurati_Message;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_UNAVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    case GlobalEnumerations.ScannerActivities.SCANNER_REBOOTING:
                        _ActionMessage = MeltaLorRes.RebootingScanner;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_UNAVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    // Reset and neutral share the resetting message and, in
                    // ToggleProgressIndicator, the same progress-only display.
                    case GlobalEnumerations.ScannerActivities.SCANNER_RESET_TO_DEFAULT:
                    case GlobalEnumerations.ScannerActivities.SCANNER_NEUTRAL:
                        _ActionMessage = MeltaLorRes.ResettingToDefaults;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_UNAVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    // The only status that disables the row; every other case sets IsRowEnabled to
                    // true.
                    case GlobalEnumerations.ScannerActivities.SCANNER_UNAVAILABLE:
                        _ActionMessage = MeltaLorRes.TemporarilyUnavailab_Message;
                        this.IsRowEnabled = false;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_UNAVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    // Update-complete shows the same UploadComplete text as upload-complete.
                    case GlobalEnumerations.ScannerActivities.SCANNER_UPDATE_COMPLETE:
                        _ActionMessage = MeltaLorRes.UploadComplete;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_AVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    case GlobalEnumerations.ScannerActivities.SCANNER_UPDATE_FIRMWARE:
                        _ActionMessage = MeltaLorRes.UpdatingFirmware;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_UNAVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    case GlobalEnumerations.ScannerActivities.SCANNER_UPLOAD_COMPLETE:
                        _ActionMessage = MeltaLorRes.UploadComplete;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_AVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    case GlobalEnumerations.ScannerActivities.SCANNER_UPLOAD_ERROR:
                        _ActionMessage = MeltaLorRes.UploadError;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_AVAILABLE;
                        ToggleProgressIndicator();
                        break;

                    case GlobalEnumerations.ScannerActivities.SCANNER_FMUPDATE_CALCELLING:
                        _ActionMessage = MeltaLorRes.Cancelling;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_UNAVAILABLE;
                        ToggleProgressIndicator();
                        break;

                    case GlobalEnumerations.ScannerActivities.SCANNER_FMUPDATE_CANCELED:
                        _ActionMessage = MeltaLorRes.Canceled;
                        this.IsRowEnabled = true;
                        if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_AVAILABLE;
                        ToggleProgressIndicator();
                        break;
                    // Retry leaves _ActionMessage as it was, yet ActionMessageChanged is still
                    // raised below.
                    case GlobalEnumerations.ScannerActivities.SCANNER_FIRMWARE_RETRY:
                    this.IsRowEnabled = true;
                    if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_AVAILABLE;
                    ToggleProgressIndicator();
                    break;
                    // Any status not listed is treated like SCANNER_AVAILABLE.
                    default:
                        _ActionMessage = MeltaLorRes.Available;
                        this.IsRowEnabled = true;
                       if (this.Scanner.Scale != null) this.Scanner.Scale.ScaleStatus = GlobalEnumerations.ScaleActivities.SCALE_AVAILABLE;
                        ToggleProgressIndicator();
                        break;
                }
                // Raised on every assignment, including a repeat of the same status and the retry
                // case, where the message did not change.
                if (ActionMessageChanged != null)
                    ActionMessageChanged(this, EventArgs.Empty);
            }
        }

        public RSMScanner Scanner
        {
            get
            {
                return _Scanner;
            }
            set
            {
                // Assigning a scanner raises the events for the values read through it.
                // ConfigurationNameChanged and DateManufacturedChanged are not raised, so bindings
                // to those keep their old text until their setters run.
                _Scanner = value;

                //Notify datagrid binding
                if (FamilyChanged != null)
                    FamilyChanged(this, EventArgs.Empty);
                if (FirmwareDisplayNameChanged != null)
                    FirmwareDisplayNameChanged(this, EventArgs.Empty);
                if (PictureChanged != null)
                    PictureChanged(this, EventArgs.Empty);
                if (ModelChanged != null)
                    ModelChanged(this, EventArgs.Empty);
                if (SerialNumberChanged != null)
                    SerialNumberChanged(this, EventArgs.Empty);
            }
        }

        public int RowID
        {
            get
            {
                return _RowID;
            }
            set
            {
                // RowIDChanged fires on every assignment.
                _RowID = value;
                if (RowIDChanged != null)
                    RowIDChanged(this, EventArgs.Empty);
            }
        }

        public string LastOnLine
        {
            get
            {
                return _LastOnLine;
            }
            set
            {
                // Set directly or through TimeStamp, which writes a formatted date and time here.
                _LastOnLine = value;
                if (LastOnLineChanged != null)
                    LastOnLineChanged(this, EventArgs.Empty);
            }
        }

        public object UserState
        {
            get
            {
                return _UserState;
            }
            set
            {
                // Opaque caller data with no change event; nothing in this class reads it.
                _UserState = value;
            }
        }

        public String FirmwareDownloading
        {
            get
            {
                return _FirmwareDownloading;
            }
            set
            {
                // Plain storage with no change event.
                _FirmwareDownloading = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the parent.
        /// </summary>
        /// <value>The name of the parent.</value>
        public string ParentName
        {
            get
            {
                return parentname;
            }
            set
            {
                // Plain storage that starts as an empty string.
                parentname = value;
            }
        }

        /// <summary>
        /// Gets the ID of the parent scanner.
        /// </summary>
        /// <value>The ID of the parent scanner.</value>
        public int ParentScannerID
        {
            get
            {
                // Reads from the wrapped scanner with no null check, so Scanner must be assigned
                // first.
                return _Scanner.ParentScannerID;
            }
        }

        public bool IsRowEnabled
        {
            get
            {
                return _IsRowEnabled;
            }
            set
            {
                // Every ScannerStatus assignment sets this, so a value set directly lasts only
                // until the next status change.
                _IsRowEnabled = value;
                if (IsRowEnabledChanged != null)
                    IsRowEnabledChanged(this, EventArgs.Empty);
            }
        }

        public Boolean IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                // Plain selection flag that notifies bindings.
                _IsSelected = value;
                //Notify datagrid binding
                if (IsSelectedChanged != null)
                    IsSelectedChanged(this, EventArgs.Empty);
            }
        }

        public Boolean IsHotSwapped
        {
            get
            {
                return _IsHotSwapped;
            }
            set
            {
                _IsHotSwapped = value;
                if (IsHotSwappedChanged != null)
                    IsHotSwappedChanged(this, EventArgs.Empty);
            }
        }

        public Boolean ConfigureAfterUpdate
        {
            get
            {
                return _ConfigureAfterUpdate;
            }
            set
            {
                // Plain flag with no event; nothing in this class acts on it.
                _ConfigureAfterUpdate = value;
            }
        }

        /// <summary>
        /// Setting true puts the row into the rebooting display. Setting false only hides the
        /// reconnect message.
        /// </summary>
        public Boolean IsRebooting
        {
            get
            {
                return _IsRebooting;
            }
            set
            {
                _IsRebooting = value;
                if (_IsRebooting)
                {
                    // If the current action message contains the Resetting resource text, the
                    // display and status are left as they are, so a reset in progress is not
                    // relabelled as a reboot.
                    if (this.ActionMessage.Contains(MeltaLorRes.Resetting))
                    {
                        //scanner is resetting to default do not set status indicator
                    }
                    else
                    {
                        // ToggleProgressIndicator, reached through ScannerStatus, also shows the
                        // progress bar and collapses the info panel. The percentage reset and the
                        // hiding of the reconnect message are done only here.
                        this.ShowActionProgress = Visibility.Visible;
                        this.ShowActionInfoPanel = Visibility.Collapsed;
                        ActionCompletePercentage = 0;
                        this.ShowReconnectMessage = Visibility.Collapsed;
                        ScannerStatus = GlobalEnumerations.ScannerActivities.SCANNER_REBOOTING;
                    }
                }
                else
                {
                    // ScannerStatus is not changed here, so the row stays in SCANNER_REBOOTING
                    // until another status is assigned.
                    this.ShowReconnectMessage = Visibility.Collapsed;
                }
            }
        }

        public Boolean SetToDefaultCompletionDelay
        {
            get
            {
                return _SetToDefaultCompletionDelay;
            }
            set
            {
                // Plain flag with no event; nothing in this class reads it.
                _SetToDefaultCompletionDelay = value;
            }
        }

        public Boolean IsTemporarilyUnavailable
        {
            get
            {
                return _IsTemporarilyUnavailable;
            }
            set
            {
                // Stored separately from ScannerStatus; setting it does not change the status or
                // the row display.
                _IsTemporarilyUnavailable = value;
            }
        }

        public Boolean IsChildSettoDefault
        {
            get
            {
                return _IsChildSettoDefault;
            }
            set
            {
                // Plain flag with no event.
                _IsChildSettoDefault = value;

            }
        }

        public int DelayTimerHasCode
        {
            get
            {
                return _DelayTimerHasCode;
            }
            set
            {
                // Plain integer storage with no event.
                _DelayTimerHasCode = value;
            }
        }

        public Boolean IsFresh
        {
            get
            {
                return _IsFresh;
            }
            set
            {
                // Plain flag, true for a new object.
                _IsFresh = value;
            }
        }

        public Visibility RowVisibility
        {
            get
            {
                return _RowVisibility;
            }
            set
            {
                _RowVisibility = value;

                // Becoming Visible resets opacity to 1 first, so RowOpacityChanged fires before
                // RowVisibilityChanged. Hidden or Collapsed leave the opacity unchanged.
                if (value == Visibility.Visible)
                    RowOpacity = 1;     //Refresh

                if (RowVisibilityChanged != null)
                    this.RowVisibilityChanged(this, EventArgs.Empty);
            }
        }

        public double RowOpacity
        {
            get
            {
                return _RowOpacity;
            }
            set
            {
                // No clamping is done, so any double is stored and passed to bindings as given.
                _RowOpacity = value;
                if (RowOpacityChanged != null)
                    this.RowOpacityChanged(this, EventArgs.Empty);
            }
        }

        public SolidColorBrush RowForeColor
        {
            get
            {
                return _RowForeColor;
            }
            set
            {
                // Starts as Brushes.Black, and the assigned brush is stored as given.
                _RowForeColor = value;
                if (RowForeColorChanged != null)
                    this.RowForeColorChanged(this, EventArgs.Empty);
            }
        }
        #endregion  //Scanner Details
    }
}
