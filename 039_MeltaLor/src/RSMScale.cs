/*
 * Holds display state for one scale attached to a scanner, for binding in a WPF view. Its identity
 * comes from the constructor, which also takes the plug-in and configuration name from the parent
 * scanner. Setting ScaleStatus chooses the action message and row enablement, and setting
 * ConfigurationName, IsRowEnabled or ShowActionMessage raises the matching change event so
 * listeners can refresh.
 */
using System;
using System.Windows;
using MeltaLor.Properties;

namespace MeltaLor
{
    /// <summary>
    /// Built for setting custom case for RSM Scale
    /// </summary>
    public class RSMScale
    {
        #region Public properties

        public string ConfigurationName
        {
            set
            {
                configName = value;
                // The event fires on every assignment, even when the value is unchanged.
                if (ConfigurationNameChanged != null)
                {
                    ConfigurationNameChanged(this, EventArgs.Empty);
                }
            }
            get { return configName; }
        }

        /// <summary>
        /// Returns the same value as ScaleImage, so each read repeats the image lookup.
        /// </summary>
        public string Picture
        {
            get { return ScaleImage; }
        }

        public RSMScanner ParentScanner { get; set; }
        public string Firmware { get; set; }
        public DateTime DateManufactureEx { get; set; }
        /// <summary>
        /// Formats as two-digit day, abbreviated month name and four-digit year, using the current
        /// culture's month names.
        /// </summary>
        public string DateManufactured { get { return DateManufactureEx.ToString("dd-MMM-yyyy"); } }
        public string SerialNumber { get; private set; }
        public string Model { get; private set; }
        public int ParentScannerID { get; private set; }
        public Visibility ShowActionCompleteIndicator { get; private set; }
        public string ActionMessage { get { return _ActionMessage; } }
        public bool IsRowEnabled
        {
            get { return _IsRowEnabled; }
            set
            {
                _IsRowEnabled = value;
                if (IsRowEnabledChanged != null)
                {
                    IsRowEnabledChanged(this, EventArgs.Empty);
                }
            }
        }

        public GlobalEnumerations.ScaleActivities ScaleStatus
        {
            get { return _ScaleStatus; }
            set
            {
                _ScaleStatus = value;

                // Only the two listed statuses change the message and row state; any other status
                // keeps the previous message and enablement. Assigning IsRowEnabled here raises
                // IsRowEnabledChanged before ActionMessageChanged below.
                switch (_ScaleStatus)
                {
                    case GlobalEnumerations.ScaleActivities.SCALE_AVAILABLE: _ActionMessage = MeltaLorRes.Available; IsRowEnabled = true; break;
                    case GlobalEnumerations.ScaleActivities.SCALE_UNAVAILABLE: _ActionMessage = MeltaLorRes.TemporarilyUnavailab_Message; IsRowEnabled = false; break;
                }

                // Raised after every status assignment, including statuses that left the message
                // unchanged.
                if (ActionMessageChanged != null)
                {
                    ActionMessageChanged(this, EventArgs.Empty);
                }
            }
        }

        public string ReconnectTimeoutMessage { get; private set; }
        public Visibility ShowActionProgress { get; private set; }
        public Visibility ShowActionInfoPanel { get; private set; }
        public Visibility ShowActionCancel { get; private set; }
        public Visibility ShowActionError { get; private set; }
        public Visibility ShowFlashBeepButton { get; private set; }
        public Visibility ShowImagerIcon { get; private set; }
        /// <summary>
        /// Not set in the constructor, so it starts at Visibility's default value, Visible, while
        /// the other panels start Collapsed.
        /// </summary>
        public Visibility ShowActionMessage
        {
            get { return _ShowActionMessage; }
            set
            {
                _ShowActionMessage = value;
                if (ShowActionMessageChanged != null)
                {
                    ShowActionMessageChanged(this, EventArgs.Empty);
                }
            }
        }
        public ScannerPlugInVersion Plugin { get; set; }
        public string ScaleImage
        {
            get
            {
                // Any exception from the image lookup is swallowed and the property returns null,
                // so a binding gets no image instead of an error.
                try
                {
                        return Images.GetImage(GlobalEnumerations.NGImageType.SCALE, "GENERIC_SCALE");
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        #endregion

        #region Public Events

        public event EventHandler ActionMessageChanged;
        public event EventHandler IsRowEnabledChanged;
        public event EventHandler ShowActionMessageChanged;
        public event EventHandler ConfigurationNameChanged;
        #endregion

        #region Private Fields

        private bool _IsRowEnabled;
        private GlobalEnumerations.ScaleActivities _ScaleStatus;
        private Visibility _ShowActionMessage;
        private string configName = "";

        #endregion

        #region Constructors

        private string _ActionMessage = string.Empty;

        /// <summary>
        /// ParentScanner must not be null, because its PlugIn and ConfigName are read at the end.
        /// configName is assigned to the field directly, so ConfigurationNameChanged is not raised
        /// during construction.
        /// </summary>
        public RSMScale (string SerialNumber,
                         string Model,
                         RSMScanner ParentScanner,
                         int ParentScannerID)
        {
            this.SerialNumber = SerialNumber;
            this.Model = Model;
            this.ParentScannerID = ParentScannerID;
 
            ShowActionCompleteIndicator = Visibility.Collapsed;
            ReconnectTimeoutMessage = "";
            ShowActionProgress = Visibility.Collapsed;
            ShowActionInfoPanel = Visibility.Collapsed;
            ShowActionCancel = Visibility.Collapsed;
            ShowActionError = Visibility.Collapsed;
            ShowFlashBeepButton = Visibility.Collapsed;
            ShowImagerIcon = Visibility.Collapsed;

            this.ParentScanner = ParentScanner;
            this.Plugin = ParentScanner.PlugIn;
            this.configName = ParentScanner.ConfigName;
        }
        #endregion
    }
}
