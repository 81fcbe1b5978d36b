/*
 * Holds one statistics attribute for a WPF view: its identity, unit and data type from the
 * constructor, a raw current value set through SetCurrentValue, and per-type text for that value
 * and its change since the previous update. Most setters store a value and then raise a matching
 * change event, and listeners read the new state back through the getters. Setting ImageState
 * drives the zoom, save, show and help-link flags and, for non-retrieved states, renders a
 * placeholder bitmap through AddTextToImage, which also writes a JPEG into the temp folder.
 * Hex-string helpers parse space-separated byte tokens into histogram integers, scaled bar heights
 * or ASCII text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static MeltaLor.GlobalEnumerations;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows;
using System.Globalization;
using MeltaLor.Properties;

namespace MeltaLor
{
    /// <summary>
    /// Each instance gets fixed identity data once. The value fields _currentValue,
    /// currentValueString, _change, _changeString and _isNegetiveChange are rewritten together by
    /// SetCurrentValue. DisplayValue and DisplayChange compute their text from those fields on
    /// every read rather than caching it.
    /// </summary>
    public class StatItem
    {
        /// <summary>
        ///  Bitmap to be saved
        /// </summary>
        private BitmapImage _slowestImage;
        /// <summary>
        ///  state of the image to be displayed
        /// </summary>
        private StatSlowestDecodeImageStates _imageState;
        /// <summary>
        /// Raised when the image is changed
        /// </summary>
        public event EventHandler ImageStateChanged;
        /// <summary>
        /// enable the save button
        /// </summary>
        private bool _isSaveEnabled;
        /// <summary>
        /// enable the show button
        /// </summary>
        private bool _isShowEnabled;
        private bool _isMetricsExpanded;
        /// <summary>
        /// Every event here is raised by its property setter right after the field is stored, even
        /// when the new value equals the old one, so a listener may get repeated notifications with
        /// nothing actually changed.
        /// </summary>
        public event EventHandler IsShowEnabledChanged;
        public event EventHandler IsSaveEnabledChanged;
        public event EventHandler ShowZoomSettingsChanged;
        public event EventHandler IsMetricsExpandedChanged;
        private string _groupId;
        /// <summary>
        /// Sign of the last change. _change is unsigned and always holds a magnitude, so this flag
        /// records whether the new value was lower than the previous one.
        /// </summary>
        private bool _isNegetiveChange;

        public event EventHandler SlowestImageChanged;
        public event EventHandler BucketValuesChanged;
        public event EventHandler ScaledBucketValuesChanged;
        public event EventHandler SlowestDecodeDataChanged;
        public event EventHandler ShowHelpLinkChanged;
        public event EventHandler ZoomDefaultValChanged;


        private List<int> _bucketValues = new List<int>();
        /// <summary>
        /// Both slowest-decode strings start as the "-" placeholder. The SlowestDecodeData setter
        /// never trims that placeholder and replaces both strings on every set.
        /// </summary>
        private string _slowestDecodeData = "-";
        private string _slowestDecodeDataUnTrimmed = "-";
        /// <summary>
        /// The raw and scaled histogram lists are independent fields: assigning one never derives
        /// the other. GetScaledBucketValues produces a scaled list from whatever list is passed to
        /// it.
        /// </summary>
        private List<int> _scaledBucketValues = new List<int>();

        public event EventHandler DescriptionChanged;
        private StatDataTypes _dataType;
        private string _unit;
        private string _id;
        private string _name;
        private string _description;
        /// <summary>
        /// Font face and size shared by every text run that AddTextToImage draws onto the
        /// placeholder images; the size is in WPF device-independent units.
        /// </summary>
        private const string FontFamily = "Segoe UI Symbol";
        private const int FontSize = 15;
        /// <summary>
        /// Numeric form of the last value given to SetCurrentValue. It stays 0 when that string
        /// does not parse as an unsigned integer, while currentValueString keeps the raw text.
        /// </summary>
        private uint _currentValue;
        private Visibility _showZoomSettings = Visibility.Collapsed;
        private double _zoomDefaultVal = 1.00;
        private string currentValueString;
        private uint _change;
        private Visibility _showHelpLink = Visibility.Collapsed;
        /// <summary>
        /// Selects which placeholder AddTextToImage draws. Its name is also part of the temp file
        /// name, so each attribute has at most one file per placeholder kind.
        /// </summary>
        private enum ImageType { StatSlowestDecodeDefault = 0, StatSlowestDecodeNoImage };
        /// <summary>
        /// Assigned only in the constructor and exposed read-only through IsResettable.
        /// </summary>
        private readonly bool _isResettable = true;
        private Visibility _showWarning;
        private readonly string _hgTitle = "";
        private readonly string _idHex = "";
        private string _superCapAttributes;
        /// <summary>
        /// Maps raw value strings to display text. DisplayValue looks up the trimmed current value,
        /// DisplayChange looks up _changeString, and SetCurrentValue uses a key match to report the
        /// value itself instead of a numeric difference.
        /// </summary>
        private Dictionary<string, string> _values = new Dictionary<string, string>();
        /// <summary>
        /// Text of the last change. An empty string means no change was recorded, which
        /// DisplayChange turns into "-" or "" depending on the data type.
        /// </summary>
        private string _changeString = "";

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="ID">AttributeID</param>
        /// <param name="Name">Name</param>
        /// <param name="DataType">DataType</param>
        /// <param name="Unit">Unit</param>
        /// <param name="Description">Description</param>
        /// <param name="GroupID">Group ID</param>
        /// <param name="IsResettable">Attribute resettable property</param>
        /// <param name="HGTitle">Histogram title</param>
        /// <param name="idHex">ID in Hexa</param>
        public StatItem(string ID, string Name, StatDataTypes DataType, string Unit, string Description, string GroupID, bool IsResettable, string HGTitle, string idHex,string SuperCapAttributes)
        {
            // Copies every argument into its field without validation or null checks; the getters
            // and DisplayValue use these values exactly as passed.
            _id = ID;
            _name = Name;
            _description = Description;
            _dataType = DataType;
            _unit = Unit;
            _groupId = GroupID;
            _isResettable = IsResettable;
            _hgTitle = HGTitle;
            _idHex = idHex;
            _superCapAttributes = SuperCapAttributes;
        }

        #region Public Properties

        /// <summary>
        /// get or set the Bucket values (histogram values) of this attribute
        /// </summary>

        public List<int> BucketValues
        {
            get { return _bucketValues; }
            set
            {
                // The list is stored by reference, so later edits to the caller's list show
                // through this property without raising BucketValuesChanged.
                _bucketValues = value;
                if (BucketValuesChanged != null)
                {
                    BucketValuesChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Get or set the slowest decode data of this attribute
        /// </summary>
        public string SlowestDecodeData
        {
            get { return _slowestDecodeData; }
            set
            {
                // Each character goes through GlobalUtilities.GetEscapeCode and the results are
                // concatenated. A null value throws in this loop before any field changes.
                StringBuilder slowestDecode = new StringBuilder();
                foreach (char c in value)
                {
                    slowestDecode.Append(GlobalUtilities.GetEscapeCode(c));
                }
                _slowestDecodeData = slowestDecode.ToString();
                _slowestDecodeDataUnTrimmed = slowestDecode.ToString();

                // Description is reset to the plain attribute label on every set, so a full-text
                // line left from an earlier long value does not remain.
                Description = MeltaLorRes.Attribute + " " + ID;
                // Values longer than 14 characters are cut for display. A 20-character escaped
                // string keeps its first 14 characters plus "...", 17 in all. The untrimmed copy
                // and a second Description line keep the full text.
                if (!String.IsNullOrEmpty(_slowestDecodeData) && _slowestDecodeData!="-" && _slowestDecodeData.Length>14)
                {
                    string slowestDecodeDataTrimmed = _slowestDecodeData.Substring(0, 14);
                    slowestDecodeDataTrimmed += "...";
                    _slowestDecodeData = slowestDecodeDataTrimmed;
                    Description=MeltaLorRes.Attribute+" "+ID + Environment.NewLine + MeltaLorRes.FullText  + " " + _slowestDecodeDataUnTrimmed;
                }

                if (SlowestDecodeDataChanged != null)
                {
                    SlowestDecodeDataChanged(this, EventArgs.Empty);
                }
            }
        }
        public string SlowestDecodeDataUnTrimmed
        {
            get { return _slowestDecodeDataUnTrimmed; }
            set
            {
                // Writes only the untrimmed field. The trimmed field, Description and
                // SlowestDecodeDataChanged are left as they were.
                _slowestDecodeDataUnTrimmed = value;

            }
        }
        /// <summary>
        /// get or set the scaled bucket values
        /// </summary>
        public List<int> ScaledBucketValues
        {
            get { return _scaledBucketValues; }
            set
            {
                _scaledBucketValues = value;
                if (ScaledBucketValuesChanged != null)
                {
                    ScaledBucketValuesChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Get or set the slowest decode image of this attribute
        /// </summary>
        public BitmapImage SlowestImage
        {
            get
            {
                return _slowestImage;
            }
            set
            {
                _slowestImage = value;
                if (SlowestImageChanged != null)
                {
                    SlowestImageChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// get or set the image state
        /// </summary>
        public StatSlowestDecodeImageStates ImageState
        {
            get
            {
                return _imageState;
            }
            set
            {
                _imageState = value;
                // The three retrieved states mean a real image is present. The zoom panel is
                // shown, saving is enabled and the help link is hidden. Of the three, only
                // ImageRetrievedFromFile disables Show.
                if (((_imageState == StatSlowestDecodeImageStates.ImageRetrievedFromFile) || (_imageState == StatSlowestDecodeImageStates.CurrentImageDiff) || (_imageState == StatSlowestDecodeImageStates.ImageRetrievedSlowestDecode)))
                {
                    ShowZoomSettings = Visibility.Visible;
                    
                    IsSaveEnabled = true;
                    if (ImageState == StatSlowestDecodeImageStates.ImageRetrievedFromFile)
                    {
                        IsShowEnabled = false;
                    }
                    else
                    {
                        IsShowEnabled = true;
                    }

                    ShowHelpLink = Visibility.Collapsed;
                    // The zoom factor is reset to 1.00 in both branches on every state change, so
                    // a zoom chosen for an earlier image does not carry over.
                    ZoomDefaultVal = 1.00;
                }
                else
                {
                    ShowZoomSettings = Visibility.Collapsed;
                    ZoomDefaultVal = 1.00;

                    // Non-retrieved states replace SlowestImage with a generated placeholder. Each
                    // such assignment renders a bitmap and writes a JPEG to the temp folder, so
                    // setting one of these states does file I/O on the calling thread.
                    if (_imageState == StatSlowestDecodeImageStates.NoImage)
                    {
                        IsShowEnabled = false;
                        IsSaveEnabled = false;
                        // NoImage turns both buttons off, draws the "not selected" placeholder and
                        // shows the help link.
                        SlowestImage = AddTextToImage(GlobalUtilities.GetResources()["StatSlowestDecodeNoImage"] as BitmapImage, ImageType.StatSlowestDecodeNoImage);
                        ShowHelpLink = Visibility.Visible;
                        
                    }
                    else
                    {
                        // Any other state, including ones not named in this setter, enables Show
                        // but not Save and draws the placeholder that prompts for "Show Image".
                        IsShowEnabled = true;
                        IsSaveEnabled = false;
                        SlowestImage = AddTextToImage(GlobalUtilities.GetResources()["StatSlowestDecodeDefault"] as BitmapImage, ImageType.StatSlowestDecodeDefault);
                        ShowHelpLink = Visibility.Collapsed;
                    }
                }
                // ImageStateChanged is raised last, after every dependent property and its own
                // event, so a listener sees the finished set of flags and the new image.
                if (ImageStateChanged != null)
                {
                    ImageStateChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Get or set the visibility of ZoomSetting in the attribute Properties
        /// </summary>

        public Visibility ShowZoomSettings
        {
            get
            {
                return _showZoomSettings;
            }
            set
            {
                _showZoomSettings = value;
                if (ShowZoomSettingsChanged != null)
                {
                    ShowZoomSettingsChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Get or set Default value pf the zoom factor
        /// </summary>
        public double ZoomDefaultVal
        {
            get
            {
                return _zoomDefaultVal;
            }
            set
            {
                _zoomDefaultVal = value;
                if (ZoomDefaultValChanged != null)
                {
                    ZoomDefaultValChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Get or set the visibility of the HelpLink
        /// </summary>
        public Visibility ShowHelpLink
        {
            get
            {
                return _showHelpLink;
            }
            set
            {
                _showHelpLink = value;
                if (ShowHelpLinkChanged != null)
                {
                    ShowHelpLinkChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// get or set the Save button state
        /// </summary>
        public bool IsSaveEnabled
        {
            get
            {
                return _isSaveEnabled;
            }
            set
            {
                _isSaveEnabled = value;
                if (IsSaveEnabledChanged != null)
                {
                    IsSaveEnabledChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// get or set the Show button state
        /// </summary>
        public bool IsShowEnabled
        {
            get
            {
                return _isShowEnabled;
            }
            set
            {
                _isShowEnabled = value;
                if (IsShowEnabledChanged != null)
                {
                    IsShowEnabledChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Get or set the metricsExpander
        /// </summary>
        public bool IsMetricsExpanded
        {
            get
            {
                return _isMetricsExpanded;
            }
            set
            {
                _isMetricsExpanded = value;
                if (IsMetricsExpandedChanged != null)
                {
                    IsMetricsExpandedChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// These four properties raise no change event. GroupID can be reassigned, but listeners
        /// are not notified.
        /// </summary>
        public bool IsResettable { get { return _isResettable; } }
        public string HGTitle { get { return _hgTitle; } }
        public string IDHex { get { return _idHex; } }
        public string GroupID { get { return _groupId; } set { _groupId = value; } }


        /// <summary>
        /// get or set the dictionary of values 
        /// </summary>
        public Dictionary<string, string> Values { get { return _values; } set { _values = value; } }
        /// <summary>
        /// Raised only by SetCurrentValue, together with DisplayChangeChanged, because DisplayValue
        /// is computed on read and has no setter.
        /// </summary>
        public event EventHandler DisplayValueChanged;

        /// <summary>
        /// get the current display value
        /// </summary>
        public string DisplayValue
        {
            get
            {
                // Chooses the text by data type; types without a case here fall to the final
                // return of the raw string. ENUM, the WARNING types and COUNTER call Trim on
                // currentValueString, which is null until SetCurrentValue has run, so those types
                // need a value set first.
                switch (_dataType)
                {
                    case StatDataTypes.UINT:
                        return currentValueString;

                    case StatDataTypes.BOOLEAN:
                        return currentValueString;

                    case StatDataTypes.ENUM:
                        if (Values.ContainsKey(currentValueString.Trim()))
                        {
                            return Values[currentValueString.Trim()];
                        }
                        else
                        {
                            // An unmapped ENUM value is shown between the Unknown resource text
                            // and a closing parenthesis, so the raw value stays visible.
                            return (MeltaLorRes.Unknown + currentValueString + ")");
                        }
                    case StatDataTypes.WARNING:
                        if (Values.ContainsKey(currentValueString.Trim()))
                        {
                            return Values[currentValueString.Trim()];
                        }
                        else
                        {
                            return (MeltaLorRes.Unknown + currentValueString + ")");
                        }
                    case StatDataTypes.WARNING_INVERTED:
                        if (Values.ContainsKey(currentValueString.Trim()))
                        {
                            return Values[currentValueString.Trim()];
                        }
                        else
                        {
                            return (MeltaLorRes.Unknown + currentValueString + ")");
                        }
                    case StatDataTypes.COUNTER:
                        // The raw value 999 counts as special when this ID is found in
                        // SuperCapAttributes by a substring test. It is shown as is and switches
                        // _unit to the SuperCapUnit resource, so reading this getter changes Unit,
                        // and the change persists.
                        if (currentValueString == "999" && SuperCapAttributes.Contains(_id))
                        {
                            _unit = MeltaLorRes.SuperCapUnit;
                            return (currentValueString);
                        }
                        if (Values.ContainsKey(currentValueString.Trim()))
                        {
                            return Values[currentValueString.Trim()];
                        }
                        else
                        {
                            return currentValueString;
                        }
                    case StatDataTypes.COUNTER_EX:
                        if (Values.ContainsKey(currentValueString.Trim()))
                        {
                            return Values[currentValueString.Trim()];
                        }
                        else
                        {
                            return currentValueString;
                        }
                    case StatDataTypes.TIMER_MIN:
                        if (currentValueString == "999" && SuperCapAttributes.Contains(_id))
                        {
                            return (currentValueString + MeltaLorRes.SuperCapUnit);
                        }
                        // TIMER_MIN reads the value as minutes. Below one day (1440) it shows
                        // hours and minutes, so 90 gives 01:30. From a day up the hours run past
                        // 24, so 1500 gives 25:00.
                        TimeSpan t = TimeSpan.FromMinutes(_currentValue);

                        if (_currentValue < (60 * 24))
                        {
                            return string.Format("{0:D2}:{1:D2}", t.Hours, t.Minutes);
                        }
                        else
                        {
                            string QuotientHMS = "";
                            // If converting the total hours to int throws, the text falls back to
                            // a count of days followed by hours and minutes within the day.
                            try
                            {
                                QuotientHMS = string.Format("{0:D2}:{1:D2}", Convert.ToInt32(Math.Floor(t.TotalHours)), t.Minutes);
                            }
                            catch (Exception)
                            {
                                QuotientHMS = string.Format("{0:D} Days   {1:D2}:{2:D2}", t.Days, t.Hours, t.Minutes);
                            }
                            return QuotientHMS;
                        }

                    case StatDataTypes.TIMER:
                        // TIMER reads the value as seconds. Below 86400 it shows hh:mm:ss, so 3725
                        // gives 01:02:05. From a day up, total hours are used, so 90061 gives
                        // 25:01:01.
                        TimeSpan t1 = TimeSpan.FromSeconds(_currentValue);
                        if (_currentValue < (60 * 60 * 24))
                        {
                            return string.Format("{0:D2}:{1:D2}:{2:D2}", t1.Hours, t1.Minutes, t1.Seconds);
                        }
                        else
                        {
                            string QuotientHMS = "";
                            try
                            {
                                QuotientHMS = string.Format("{0:D2}:{1:D2}:{2:D2}", Convert.ToInt32(Math.Floor(t1.TotalHours)), t1.Minutes, t1.Seconds); 
                            }
                            catch (Exception)
                            {
                                QuotientHMS = string.Format("{0:D} Days   {1:D2}:{2:D2}:{3:D2}", t1.Days, t1.Hours, t1.Minutes, t1.Seconds);
                            }
                            return QuotientHMS;
                        }
                    case StatDataTypes.TEXT:
                        // Text values are escaped per character with
                        // GlobalUtilities.GetEscapeCode, the same treatment the SlowestDecodeData
                        // setter applies.
                        StringBuilder decodeText = new StringBuilder();
                        foreach (char c in currentValueString)
                        {
                            decodeText.Append(GlobalUtilities.GetEscapeCode(c));
                        }
                        return decodeText.ToString();

                    case StatDataTypes.DATE:
                        if (!String.IsNullOrEmpty(currentValueString))
                        {
                            try
                            {
                                DateTime dtThresholdDate;
                                dtThresholdDate = new DateTime();
                                // DateTime.Parse follows the current culture. A parsed date is
                                // reformatted as a two-digit day, an abbreviated month name and a
                                // four-digit year, and the month name also comes from the current
                                // culture.
                                dtThresholdDate = DateTime.Parse(currentValueString);
                                return dtThresholdDate.ToString("dd-MMM-yyyy");
                            }
                            catch (Exception)
                            {
                                // If parsing fails, a 7-character value is read as two day
                                // characters, three month characters and a two-digit year, with
                                // "20" put before the year. Any other value that fails to parse
                                // gives an empty string.
                                if (currentValueString.Length == 7)
                                {
                                    // Format DDMMMYY -> DD-MMM-YYYY
                                    string DD = currentValueString.Substring(0, 2);
                                    string MMM = currentValueString.Substring(2, 3);
                                    string YY = currentValueString.Substring(5, 2);
                                    return DD + "-" + MMM + "-20" + YY;
                                }
                                return "";
                            }
                        }
                        else
                            return "";
                    case StatDataTypes.TEMPERATURE:
                        if (!String.IsNullOrEmpty(currentValueString))
                        {
                            // Temperatures use the same 999 rule as COUNTER. Here, though, the
                            // SuperCapUnit text is appended and _unit is left unchanged; every
                            // other value goes to ShowInCelciusAndFarenheit.
                            if (currentValueString == "999" && SuperCapAttributes.Contains(_id))
                            {
                                return (currentValueString + MeltaLorRes.SuperCapUnit);
                            }
                            return (ShowInCelciusAndFarenheit(currentValueString));
                        }
                        else
                            return "";
                }
                return currentValueString;
            }
        }
        /// <summary>
        /// Show temparature in Celcius and Farenheit format
        /// </summary>
        /// <param name="CelciusVal"></param>
        /// <returns></returns>
        private string ShowInCelciusAndFarenheit(string CelciusVal)
        {
            try
            {
                // The text must be a whole number of degrees Celsius. 25 gives 25 * 1.8 + 32 = 77,
                // shown as "25°C / 77°F". Fahrenheit is rounded to the nearest whole degree, so -3
                // gives 26.6, shown as 27. Text such as "25.5" throws and is shown with the
                // Celsius part only.
                Int32 intCelcius = Convert.ToInt32(CelciusVal);
                double dobFarenHeit = (intCelcius * 1.8) + 32;
                int intTemp = Convert.ToInt32(dobFarenHeit);
                return (CelciusVal + "°C / " + Convert.ToString(intTemp) + "°F");
            }
            catch (Exception)
            {
                return (CelciusVal + "°C");
            }
        }
        private string FormatDateString()
        {
            try
            {
                // Reformats a 7-character DDMMMYY value as DD-MMM-YY, keeping the two-digit year.
                // Any other trimmed length, or a null or empty value, yields an empty string.
                if (!String.IsNullOrEmpty(currentValueString) && currentValueString.Trim().Length == 7)
                {
                    //Format DDMMMYY to Format DD-MMM-YY
                    return currentValueString.Substring(0, 2) + "-" + currentValueString.Substring(2, 3) + "-" + currentValueString.Substring(5, 2);
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }
        public override string ToString()
        {
            // Uses the numeric CurrentValue, not the display text, so a value that failed to parse
            // prints as 0.
            return (MeltaLorRes.StatisticsAttribute + _id + "\t\t Value: " + CurrentValue.ToString());
        }

        public event EventHandler DisplayChangeChanged;

        /// <summary>
        /// get the display (incremental) change
        /// </summary>
        public string DisplayChange
        {
            get
            {
                // Builds the change text from the fields SetCurrentValue wrote. Types without a
                // case here, such as WARNING, return _changeString unchanged.
                switch (_dataType)
                {
                    case StatDataTypes.UINT:
                        return _changeString;
                    case StatDataTypes.BOOLEAN:
                        return _changeString;
                    case StatDataTypes.ENUM:
                        if (Values.ContainsKey(_changeString))
                        {
                            return Values[_changeString];
                        }
                        else
                        {

                            // An unmapped ENUM change shows the bare difference when the value
                            // rose and only "-" when it fell, so the size of a drop is not shown.
                            if (!_isNegetiveChange)
                            {

                                return (_changeString ?? "");

                            }
                            else
                            {
                                return ("-");
                            }
                        }
                    // COUNTER shows "-" for no change and "+5" for a rise from 10 to 15. Any fall
                    // shows only "-", without its size.
                    case StatDataTypes.COUNTER:
                        if (_changeString == "")
                        {
                            return ("-");
                        }
                        if (Values.ContainsKey(_changeString))
                        {
                            return Values[_changeString];
                        }
                        else
                        {
                            if (!_isNegetiveChange)
                            {
                                return ("+" + _changeString);

                            }
                            else
                            {
                                return ("-");
                            }
                        }
                    case StatDataTypes.COUNTER_EX:
                        if (_changeString == "")
                        {
                            return ("");
                        }
                        if (Values.ContainsKey(_changeString))
                        {
                            return Values[_changeString];
                        }
                        else
                        {
                            // COUNTER_EX shows both directions with the size in parentheses, so 15
                            // to 10 gives "(-5)". No change gives an empty string rather than "-".
                            return ("(" + (_isNegetiveChange ? "-" : "+" )+ _changeString + ")");
                        }
                    case StatDataTypes.TIMER_MIN:
                        if (_changeString == "")
                        {
                            return ("-");
                        }
                        if (Values.ContainsKey(_changeString))
                        {
                            return Values[_changeString];
                        }
                        else
                        {
                            // Timer changes are raw differences in the stored unit and are not
                            // reformatted as clock time. A TIMER moving from 3600 to 3700 gives "
                            // (+100", then the unit text, then ")".
                            return (" (" + (_isNegetiveChange ? "-" : "+") + _changeString + _unit + ")");
                        }
                    case StatDataTypes.TIMER:
                        if (_changeString == "")
                        {
                            return ("-");
                        }
                        if (Values.ContainsKey(_changeString))
                        {
                            return Values[_changeString];
                        }
                        else
                        {
                            return (" (" + (_isNegetiveChange ? "-" : "+") + _changeString + _unit + ")");
                        }
                    case StatDataTypes.TEXT:
                        StringBuilder decodeText = new StringBuilder();
                        foreach (char c in _changeString)
                        {
                            decodeText.Append(GlobalUtilities.GetEscapeCode(c));
                        }
                        return _changeString;

                    case StatDataTypes.DATE:
                        if (_changeString == "")
                        {
                            return ("-");
                        }
                        if (Values.ContainsKey(_changeString))
                        {
                            return Values[_changeString];
                        }
                        else
                        {
                            // DATE and TEMPERATURE follow the COUNTER rule: "-" for no change or
                            // any fall, and "+" with the size for a rise.
                            if (!_isNegetiveChange)
                            {
                                return ("+" + _changeString);

                            }
                            else
                            {
                                return ("-");
                            }
                        }
                    case StatDataTypes.TEMPERATURE:

                        if (_changeString == "")
                        {
                            return ("-");
                        }
                        if (Values.ContainsKey(_changeString))
                        {
                            return Values[_changeString];
                        }
                        else
                        {
                            if (!_isNegetiveChange)
                            {
                                return ("+" + _changeString);

                            }
                            else
                            {
                                return ("-");
                            }
                        }
                }
                return _changeString;
            }
        }
        /// <summary>
        /// get the data type
        /// </summary>
        public StatDataTypes DataType
        {
            get { return _dataType; }
        }
        /// <summary>
        /// get the unit
        /// </summary>
        public string Unit
        {
            get { return _unit; }
        }
        /// <summary>
        /// get the attribute id
        /// </summary>
        public string ID
        {
            get { return _id; }
        }
        /// <summary>
        /// get the attribute Name
        /// </summary>
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// get or set the attribute description
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                // Also set by the SlowestDecodeData setter, which rebuilds the text on every set.
                _description = value;
                if (DescriptionChanged != null)
                {
                    DescriptionChanged(this, EventArgs.Empty);
                }
            }
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Method to add a text to image based on the image type.
        /// If image type is StatSlowestDecodeNoImage, then the image is loaded with a gray "not selected" message;
        /// If image type is StatSlowestDecodeDefault, then the image is loaded with gray and blue text "Click "Show Image" to view this slowest decode data string"
        /// </summary>
        /// <param name="bitmap"> Bitmap has the existing Image without any text</param>
        /// <param name="imageState">Represent image type</param>
        /// <returns></returns>
        private BitmapImage AddTextToImage(BitmapImage bitmap, ImageType imageState)
        {
            //Create Visual Drawing Visual
            DrawingVisual drawingVisual = new DrawingVisual();

            // The source bitmap is drawn at its pixel size and text is laid over it according to
            // imageState. The bitmap must be non-null because its PixelWidth and PixelHeight lay
            // out the text; the ImageState setter supplies it from GlobalUtilities.GetResources().
            switch (imageState)
            {
                case ImageType.StatSlowestDecodeNoImage:
                    FormattedText formattedTextNotSelected =
                    new FormattedText(MeltaLorRes.SymbologyNotSelected, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                    new Typeface(FontFamily), FontSize, Brushes.DimGray);
                    //Render existing Image
                    using (DrawingContext drawingContext = drawingVisual.RenderOpen())
                    {
                        drawingContext.DrawImage(bitmap, new Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight));
                        // The single line is centred horizontally, and its top sits at 45/64 of
                        // the height, computed in integer arithmetic. For a 300 by 128 bitmap and
                        // text 100 wide, it starts at x = 150 - 50 = 100, y = 90.
                        drawingContext.DrawText(formattedTextNotSelected, new Point(bitmap.PixelWidth / 2 - formattedTextNotSelected.Width / 2, 45 * bitmap.PixelHeight / 64));
                    }
                    break;

                default:
                    //Render existing Image
                    using (DrawingContext drawingContext = drawingVisual.RenderOpen())
                    {
                        //DrawText AddText in gray and blue text in the image.
                        FormattedText formattedTextFirstBlack =
                        new FormattedText(MeltaLorRes.Click, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                        new Typeface(FontFamily), FontSize, Brushes.DimGray);
                        FormattedText formattedTextFirstBlue =
                        new FormattedText(" " + "\"" + MeltaLorRes.ShowImage + "\"", CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                        new Typeface(FontFamily), FontSize, (System.Windows.Media.Brush)new BrushConverter().ConvertFromString("#FF1E90FF"));
                        FormattedText formattedTextSecondBlack =
                        new FormattedText(" " + MeltaLorRes.To, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                        new Typeface(FontFamily), FontSize, Brushes.DimGray);
                        FormattedText formattedTextThreeBlack =
                        new FormattedText(MeltaLorRes.ViewThisSlowestDecod, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                        new Typeface(FontFamily), FontSize, Brushes.DimGray);

                        drawingContext.DrawImage(bitmap, new Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight));
                        // The first three runs form one line centred as a group, and each run
                        // starts at the group's left edge plus the widths of the runs before it.
                        // With a width of 300 and runs 40, 90 and 20 wide, the group is 150 wide
                        // and the runs start at 75, 115 and 205. The line's top is 18 above the
                        // vertical middle.
                        drawingContext.DrawText(formattedTextFirstBlack, new Point(bitmap.PixelWidth / 2 - (formattedTextFirstBlack.Width + formattedTextFirstBlue.Width + formattedTextSecondBlack.Width) / 2, (bitmap.PixelHeight / 2) - 18));
                        drawingContext.DrawText(formattedTextFirstBlue, new Point(bitmap.PixelWidth / 2 - (formattedTextFirstBlack.Width + formattedTextFirstBlue.Width + formattedTextSecondBlack.Width) / 2 + formattedTextFirstBlack.Width, (bitmap.PixelHeight / 2) - 18));
                        drawingContext.DrawText(formattedTextSecondBlack, new Point(bitmap.PixelWidth / 2 - (formattedTextFirstBlack.Width + formattedTextFirstBlue.Width + formattedTextSecondBlack.Width) / 2 + (formattedTextFirstBlack.Width + formattedTextFirstBlue.Width), (bitmap.PixelHeight / 2) - 18));
                        // The fourth run is centred on its own, 22 units below the top of the
                        // first line.
                        drawingContext.DrawText(formattedTextThreeBlack, new Point(bitmap.PixelWidth / 2-(formattedTextThreeBlack.Width/2 ), (bitmap.PixelHeight / 2) - 18+22));
                    }
                    break;
                    
            };

            //Render to Bitmap
            RenderTargetBitmap rtb = new RenderTargetBitmap(bitmap.PixelWidth, bitmap.PixelHeight, bitmap.DpiX, bitmap.DpiY, PixelFormats.Default);
            rtb.Render(drawingVisual);

            //Create Image
            MemoryStream ms = new MemoryStream();
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(rtb));

            //Save the Frame
            bool exists = System.IO.Directory.Exists(Path.GetTempPath() + "\\SDImages");
            if (!exists)
            {
                // The folder under the user's temp path is created on first use; later calls find
                // it and skip creation.
                System.IO.Directory.CreateDirectory(Path.GetTempPath() + "\\SDImages");
            }
            // The file name joins the placeholder kind and the attribute ID. FileMode.Create
            // overwrites any earlier file of that name, so repeated state changes reuse one file
            // per attribute and kind.
            string imagesPath = Path.GetTempPath() + "SDImages\\" + imageState.ToString() + _id + ".jpg";

            using (FileStream fs = new FileStream(imagesPath, FileMode.Create))
            {
                encoder.Save(fs);
            }

            // return the image
            ms.Seek(0, SeekOrigin.Begin);
            BitmapImage tempBitmap = new BitmapImage();
            tempBitmap.BeginInit();
            tempBitmap.UriSource = new Uri(imagesPath, UriKind.RelativeOrAbsolute);
            // With OnLoad the image is fully decoded and cached during EndInit. Freeze then makes
            // it immutable, so it can be used from threads other than the one that built it.
            tempBitmap.CacheOption = BitmapCacheOption.OnLoad; tempBitmap.StreamSource = ms;
            tempBitmap.EndInit();
            tempBitmap.Freeze();
            return tempBitmap;

        }



        #endregion
        #region Public Method

        /// <summary>
        ///  set the current value
        /// </summary>
        /// <param name="Value">current value</param>
        /// <param name="ShowChange">get the change value</param>
        public void SetCurrentValue(string Value, bool ShowChange)
        {
            // A string that fails to parse, including a negative number, leaves tempCurrentVal at
            // 0 while currentValueString keeps the raw text, so the numeric and display forms can
            // disagree.
            uint tempCurrentVal = 0;
            uint.TryParse(Value, out tempCurrentVal);
            currentValueString = Value;
            if (ShowChange)
            {
                // When the new raw value is a key of Values, the change is recorded as that value
                // itself, so DisplayChange maps it to its label. _change then takes the previous
                // numeric value, not a difference. Value must be non-null here because Trim is
                // called on it.
                if (Values.ContainsKey(currentValueString.Trim()))
                {
                    _changeString = currentValueString;
                    _change = _currentValue;
                }
                else
                {
                    // The comparison reads the previous _currentValue, so this block must run
                    // before that field is overwritten below. Magnitudes are computed as larger
                    // minus smaller to stay non-negative in the unsigned type: 10 to 15 stores 5,
                    // and 15 to 10 stores 5 with the negative flag.
                    if (tempCurrentVal > _currentValue)
                    {
                        _change = (tempCurrentVal - CurrentValue);
                        _changeString = _change.ToString();
                        _isNegetiveChange = false;
                    }
                    else if (_currentValue == tempCurrentVal)
                    {
                        _change = 0;
                        // Equal values clear _changeString, which DisplayChange reads as no
                        // change.
                        _changeString = "";
                        _isNegetiveChange = false;
                    }
                    else
                    {
                        _change = (CurrentValue - tempCurrentVal);
                        _changeString = _change.ToString();
                        _isNegetiveChange = true;
                    }
                }
            }
            // When ShowChange is false the change fields keep their earlier content, so
            // DisplayChange still reports the previous change after this update.
            _currentValue = tempCurrentVal;

            // WARNING shows the warning for any non-zero value, and WARNING_INVERTED shows it only
            // for zero. Other types leave ShowWarning untouched.
            if (_dataType == StatDataTypes.WARNING)
            {
                if (_currentValue == 0)
                {
                    ShowWarning = Visibility.Collapsed;
                }
                else
                {
                    ShowWarning = Visibility.Visible;
                }
            }

            if (_dataType == StatDataTypes.WARNING_INVERTED)
            {
                if (_currentValue == 0)
                {
                    ShowWarning = Visibility.Visible;
                }
                else
                {
                    ShowWarning = Visibility.Collapsed;
                }
            }

            // Both display events fire after every update, even if nothing changed, so listeners
            // re-read DisplayChange and DisplayValue.
            if (DisplayChangeChanged != null)
            {
                DisplayChangeChanged(this, EventArgs.Empty);
            }
            if (DisplayValueChanged != null)
            {
                DisplayValueChanged(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Get the Histogram details(bucket)
        /// </summary>
        /// <param name="HexString">Hexstring</param>
        /// <returns></returns>
        public string GetHistogramDataString(string HexString)
        {
            // Tokens must be separated by single spaces, and each carries a two-character prefix
            // before its hex digits, which Substring(2) drops. "0x00 0x00 0x01 0x02" yields "258".
            // Input with no space, a token count not divisible by 4, or any token that fails to
            // parse gives an empty string.
            string strHistString = "";
            try
            {
                string[] strSplitdData;
                byte[] BytesArray = new byte[4];
                int BytesArrayCnt = 0;
                byte ConvertedByte = 0;
                List<byte[]> lstSplitedBytesArray = new List<byte[]>();

                if (!string.IsNullOrEmpty(HexString) && HexString.Contains(" "))
                {
                    strSplitdData = HexString.Split(' ');
                }
                else
                {
                    return strHistString;
                }

                // validate if string length is valid to get the required Histogram values
                if (strSplitdData.Length % 4 != 0)
                {
                    return strHistString;
                }

                // Converting the HexString into hex values 4 at a time.
                foreach (string hexByte in strSplitdData)
                {
                    // An empty or one-character token, such as one left by a trailing or doubled
                    // space, makes Substring throw, and the catch turns that into an empty result.
                    if (Byte.TryParse(hexByte.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out ConvertedByte))
                    {
                        BytesArray[BytesArrayCnt] = ConvertedByte;

                        BytesArrayCnt++;

                        if (BytesArrayCnt == 4)
                        {
                            BytesArrayCnt = 0;
                            // The four-byte buffer is reused for every group, so each finished
                            // group is cloned. Without the copy, every list entry would be the
                            // same array holding only the last group.
                            lstSplitedBytesArray.Add((byte[])BytesArray.Clone());
                        }
                    }
                    else
                    {
                        // Return empty string without displaying any Histogram data, if the byte are not Hexadecimal
                        return strHistString;
                    }
                }


                // Convert the Hex string to equivalent value string
                strHistString = ConvertValuestoString(lstSplitedBytesArray);
                return strHistString;
            }
            catch (Exception)
            {
                return strHistString;
            }
        }
        /// <summary>
        /// convert values to string
        /// </summary>
        /// <param name="HistDataList"></param>
        /// <returns></returns>
        private string ConvertValuestoString(List<byte[]> HistDataList)
        {
            string strHistoString = "";

            try
            {

                // Each group is read big-endian: on little-endian machines the array is reversed
                // in place before BitConverter.ToInt32. The bytes 00 00 01 02 give 258, and the
                // caller's arrays are left reversed. A group whose first byte has its top bit set
                // comes out negative.
                foreach (byte[] item in HistDataList) //4 bytes
                {
                    // Byte in the List need to be in reverse order
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(item);

                    // Append Histogram Data to string
                    strHistoString = strHistoString + BitConverter.ToInt32(item, 0).ToString() + ", ";

                }// end of foreach

                // Values are joined with ", " and the final separator is cut, so two groups give
                // "258, 1" and an empty list gives an empty string.
                if (strHistoString.EndsWith(", "))
                    strHistoString = strHistoString.Remove(strHistoString.Length - 2, 2);

                return strHistoString;

            }// end of try
            catch (Exception)
            {
                return strHistoString;

            }
        }// end of method ConvertValuestoString

        /// <summary>
        /// The last decoded byte is read as a length, capped at 25, and that many leading bytes are
        /// decoded as ASCII. If the last byte is 3, the first three bytes become the result. A zero
        /// length gives an empty string.
        /// </summary>
        public string GetslowestDecodeDataArray(string slowestDecode)
        {

            try
            {
                if (string.IsNullOrEmpty(slowestDecode))
                {
                    return string.Empty;
                }
                //convert the string into a byte array
                byte[] convertedArray = GetByteArryFromHexBuffer(slowestDecode);
                //get last byte its the length of the string
                int length = 25;
                // An empty or null array from GetByteArryFromHexBuffer makes Last throw, and a
                // length larger than the array makes the copy loop throw. The catch returns an
                // empty string in both cases.
                length = System.Convert.ToInt32(convertedArray.Last());
                if (length == 0)
                {
                    return string.Empty;
                }
                if (length > 25)
                {
                    length = 25;
                }
                byte[] tempArray = new byte[length];

                for (int i = 0; i < length; i++)
                {
                    tempArray[i] = convertedArray[i];
                }
                // Encoding.ASCII replaces any byte above 127 with '?'.
                return System.Text.Encoding.ASCII.GetString(tempArray);
            }
            catch (Exception)
            {
                return "";
            }
        }


        /// <summary>
        /// Convert the hex String to array
        /// </summary>
        /// <param name="hexbuffer"></param>
        /// <returns></returns>
        private byte[] GetByteArryFromHexBuffer(string hexbuffer)
        {
            try
            {
                if (string.IsNullOrEmpty(hexbuffer))
                {
                    return new byte[0];
                }

                // Every "0x" and every space is removed, so "0x1A 0x02" becomes "1A02" and then
                // the bytes 0x1A and 0x02. Digits are read two at a time. An odd digit count or a
                // non-hex pair throws, and the method returns null rather than an empty array.
                hexbuffer = hexbuffer.Replace("0x", string.Empty).Replace(" ", string.Empty).Trim();

                byte[] returnBytes = new byte[(hexbuffer.Length) / 2];

                for (int i = 0; i < hexbuffer.Length; i += 2)
                {
                    returnBytes[i / 2] = Convert.ToByte(hexbuffer.Substring(i, 2), 16);
                }

                return returnBytes;
            }
            catch (Exception)
            {
                return null; //return null if there's any problem
            }
        }// end of method GetByteArryFromHexBuffer

        /// <summary>
        /// Get the attribute Histogram data as list
        /// </summary>
        /// <param name="HexString"></param>
        /// <returns></returns>
        public List<int> GetHistogramDataArray(string HexString)
        {
            // Parses the same way as GetHistogramDataString but returns the integers as a list.
            // Every rejected input gives null instead of an empty string, so callers must check
            // for null before using the result.
            try
            {
                string[] strSplitdData;
                byte[] BytesArray = new byte[4];
                int BytesArrayCnt = 0;
                byte ConvertedByte = 0;
                List<byte[]> lstSplitedBytesArray = new List<byte[]>();

                if (!string.IsNullOrEmpty(HexString) && HexString.Contains(" "))
                {
                    strSplitdData = HexString.Split(' ');
                }
                else
                {
                    return null;
                }

                // validate if string length is valid to get the required Histogram values
                if (strSplitdData.Length % 4 != 0)
                {
                    return null;
                }

                // Converting the HexString into hex values 4 at a time.
                foreach (string hexByte in strSplitdData)
                {
                    if (Byte.TryParse(hexByte.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out ConvertedByte))
                    {
                        BytesArray[BytesArrayCnt] = ConvertedByte;

                        BytesArrayCnt++;

                        if (BytesArrayCnt == 4)
                        {
                            BytesArrayCnt = 0;
                            lstSplitedBytesArray.Add((byte[])BytesArray.Clone());
                        }
                    }
                    else
                    {
                        // Return null without any Histogram data, if the byte are not Hexadecimal
                        return null;
                    }
                }

                // declare list of integers for histogram attribute type.
                List<int> histValues = new List<int>();
                // Convert the Hex string to equivalent value string
                foreach (byte[] item in lstSplitedBytesArray) //4 bytes
                {
                    // Byte in the List need to be in reverse order
                    if (BitConverter.IsLittleEndian)
                    {
                        // Reversing in place before BitConverter.ToInt32 reads each four-byte
                        // group as big-endian on little-endian machines, as in
                        // ConvertValuestoString.
                        Array.Reverse(item);
                    }
                    //  create list of values for histogram attribute.

                    histValues.Add(BitConverter.ToInt32(item, 0));

                }// end of foreach
                return histValues;
            }
            catch (Exception)
            {
                return null;
            }
        }// end of method GetHistogramDataArray


        /// <summary>
        /// Get the Scaled Bucket Values
        /// </summary>
        /// <param name="HistValues"></param>
        /// <param name="ScaleFactor"></param>
        /// <returns></returns>
        public List<int> GetScaledBucketValues(List<int> HistValues, int ScaleFactor)
        {

            // Scales every value so the largest becomes ScaleFactor. With ScaleFactor 100 and
            // values 5, 20, 10, the maximum is 20 and the results are 25, 100, 50. Convert.ToInt32
            // rounds half to even, so a scaled 2.5 becomes 2.
            if (HistValues != null)
            {
                // An empty list makes Max throw, and this method has no catch, so the list must be
                // non-empty. A maximum of 0 returns null instead of a scaled list.
                int maxValue = HistValues.Max();
                if (maxValue == 0)
                    return null;
                List<int> scaledValues = new List<int>();
                foreach (int value in HistValues)
                {
                    double scaleBucket = (Convert.ToDouble(ScaleFactor, CultureInfo.InvariantCulture)
                                            / Convert.ToDouble(maxValue, CultureInfo.InvariantCulture))
                                            * Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    scaledValues.Add(Convert.ToInt32(scaleBucket));
                }
                return scaledValues;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get the Slowest Decoded data
        /// </summary>
        /// <param name="HexString"></param>
        /// <returns></returns>
        public string ConvertToStringData(string HexString)
        {
            // Each hex token becomes its decimal byte value, so "0x0A 0xFF" gives "10, 255". The
            // input must contain a space. At a token that fails to parse, the text gathered so far
            // is returned at once, still ending with ", ".
            string strData = "";
            try
            {
                string[] strSplitdData;
                byte ConvertedByte = 0;

                if (!string.IsNullOrEmpty(HexString) && HexString.Contains(" "))
                {
                    strSplitdData = HexString.Split(' ');
                }
                else
                {
                    return strData;
                }

                // Converting the HexString into Data array.           
                foreach (string hexByte in strSplitdData)
                {
                    if (Byte.TryParse(hexByte.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out ConvertedByte))
                    {
                        strData = strData + Convert.ToString(ConvertedByte) + ", ";
                    }
                    else
                    {
                        // Return the data gathered so far, if the byte are not Hexadecimal
                        return strData;
                    }
                }
                if (strData.EndsWith(", "))
                    strData = strData.Remove(strData.Length - 2, 2);

                return strData;
            }
            catch (Exception)
            {
                return strData;
            }
        }


        /// <summary>
        /// Convert Int Array to ACCII bytes
        /// </summary>
        /// <param name="ArrayValues"></param>
        /// <returns></returns>
        private string ConvertInttoAscii(int[] ArrayValues)
        {
            // Each integer is cast to a char, keeping only its low 16 bits, and the characters are
            // appended in order, so 65 and 66 give "AB".
            string StrConversion = string.Empty;
            for (int idx = 0; idx < ArrayValues.Length; idx++)
            {
                char h = (char)ArrayValues[idx];

                StrConversion += h.ToString();

            }

            return StrConversion;
        }

        #endregion

        /// <summary>
        /// Get current value
        /// </summary>
        public uint CurrentValue
        {
            get
            {
                return _currentValue;
            }
        }
        /// <summary>
        /// Get the change
        /// </summary>
        public uint Change
        {
            get
            {
                return _change;
            }
        }
        public event EventHandler ShowWarningChanged;
        /// <summary>
        /// Show the warning icon on the stat
        /// </summary>
        public Visibility ShowWarning
        {
            get
            {
                return (_showWarning);
            }
            set
            {
                // Assigned by SetCurrentValue only for the two WARNING types; every other type
                // keeps the field's initial value.
                _showWarning = value;

                if (ShowWarningChanged != null)
                {
                    ShowWarningChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Get supercap atrribute Info
        /// </summary>
        public string SuperCapAttributes
        {
            // The raw string passed to the constructor. The 999 checks in DisplayValue search it
            // with string.Contains, so any substring match on this attribute's ID counts.
            get
            {
                return _superCapAttributes;
            }
        }
    }// end of class
}
