/*
 * Holds the state of one statistics view for a scanner and routes its button commands. The data
 * comes either from a connected RSMScanner or from values set without one. ClickCommand wraps
 * StatsAction, which passes a comma-separated command string to StatHGCommandActions. Print, show,
 * save and help commands are raised through StatHGCommandsClickedEvent, while the metrics
 * show/hide code is handled here by expanding or collapsing group "2" items in Statistics. Layout
 * properties raise change events so bound views can refresh, and UpdateControls switches them
 * between two fixed layouts. Changing TimeStamp, or setting Notes to a different non-empty value,
 * clears IsSavedToPC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Management;
using System.Windows.Input;

namespace MeltaLor
{
    public class StatScanner
    {
        public StatScanner()
        {
        }

        /// <summary>
        /// Raised for the print, show, save and help commands. The action kind comes first,
        /// followed by up to three string parameters; parameters a command does not use are passed
        /// as null.
        /// </summary>
        public event StatHGCommandsClicked StatHGCommandsClickedEvent;
        public delegate void StatHGCommandsClicked(GlobalEnumerations.StatHGActions commandType, string paramValue1, string paramValue2, string paramValue3);

        #region Fields

        private ICommand _clickCommand;
        private bool _canExecute = true;
        private string _firmwareDisplayName;
        private string _dateOfManu = "";
        private string _firmware;
        /// <summary>
        /// The three images are looked up in the application resources once per instance; the "as"
        /// cast yields null if a resource is not a BitmapImage.
        /// </summary>
        private BitmapImage _saveImage = GlobalUtilities.GetResources()["StatSaveImage"] as BitmapImage;
        private BitmapImage _showImage = GlobalUtilities.GetResources()["StatShowImage"] as BitmapImage;
        private BitmapImage _printMetrics = GlobalUtilities.GetResources()["StatPrintMetrics"] as BitmapImage;
        private Visibility _verticalButtonBar = Visibility.Collapsed;
        /// <summary>
        /// The default width of 250 and the help link margin below match the collapsed layout that
        /// UpdateControls(false) restores.
        /// </summary>
        private double _slowestImageWidth = 250;
        private Thickness _helpLinkPlacement = new Thickness(8, 0, 0, 53);
        private bool _isMetricsSupported;
        private string _configName;
        /// <summary>
        /// The field is initialised directly, so construction raises no IsMetricsCheckedChanged
        /// event and runs no show/hide command.
        /// </summary>
        private bool _isMetricsChecked = true;
        /// <summary>
        /// While this is set, Plugin, Model and SerialNumber read from the scanner instead of their
        /// backing fields, and IsTimeStampEditable is false.
        /// </summary>
        private RSMScanner _scanner;
        private bool _hasScale;
        private string _attribString;
        private ScannerPlugInVersion _plugin;
        private string _model;
        private string _serialNumber;
        private Dictionary<string, StatItem> _statistics = new Dictionary<string, StatItem>();
        private int _histScaleFactor = 300;
        private Dictionary<string, StatItem> _statisticsUnknown = new Dictionary<string, StatItem>();
        private string _notes;
        private bool _isSavedToPC;
        private string _filename;
        private DateTime _timeStamp;
        private Dictionary<string, StatGroup> _statisticsGroups = new Dictionary<string, StatGroup>();
        private Dictionary<string, string> _statLayoutResource = new Dictionary<string, string>();

        #endregion Fields

        #region Events

        public event EventHandler IsMetricsSupportedChanged;
        public event EventHandler IsMetricsCheckedChanged;
        public event EventHandler VerticalButtonBarChanged;
        public event EventHandler SlowestImageWidthChanged;
        public event EventHandler HelpLinkPlacementChanged;
        public event EventHandler TimeStampChanged;

        #endregion Events

        #region Properties

        public ICommand ClickCommand
        {
            get
            {
                // The command is created lazily on the first read and then reused. _canExecute is
                // captured when the command is created.
                return _clickCommand ?? (_clickCommand = new CommandHandler(param => this.StatsAction(param), _canExecute));
            }
        }

        public string FirmwareDisplayName
        {
            get { return _firmwareDisplayName; }
            set { _firmwareDisplayName = value; }
        }
        public string DateOfManu
        {
            get { return _dateOfManu; }
            set { _dateOfManu = value; }
        }
        public string Firmware
        {
            get { return _firmware; }
            set { _firmware = value; }
        }

        public BitmapImage SaveImage
        {
            get { return _saveImage; }
        }
        public BitmapImage ShowImage
        {
            get { return _showImage; }
        }
        public BitmapImage PrintMetrics
        {
            get { return _printMetrics; }
        }
        public Visibility VerticalButtonBar
        {
            get { return _verticalButtonBar; }
            set 
            {
                _verticalButtonBar = value;
                if (VerticalButtonBarChanged != null) {VerticalButtonBarChanged(this, EventArgs.Empty);}
            }
        }
        public double SlowestImageWidth
        {
            get { return _slowestImageWidth; }
            set
            {
                _slowestImageWidth = value;
                if (SlowestImageWidthChanged != null) { SlowestImageWidthChanged(this, EventArgs.Empty); }
            }
        }
        public Thickness HelpLinkPlacement
        {
            get { return _helpLinkPlacement; }
            set
            {
                _helpLinkPlacement = value;
                if (HelpLinkPlacementChanged != null) { HelpLinkPlacementChanged(this, EventArgs.Empty); }
            }
        }
        public bool IsMetricsSupported
        {
            get { return _isMetricsSupported; }
            set
            {
                _isMetricsSupported = value;
                if (IsMetricsSupportedChanged != null) { IsMetricsSupportedChanged(this, EventArgs.Empty); }
            }
        }
        public bool IsMetricsChecked
        {
            get { return _isMetricsChecked; }
            set
            {
                _isMetricsChecked = value;
                if (IsMetricsCheckedChanged != null) { IsMetricsCheckedChanged(this, EventArgs.Empty); }

                // Every assignment also runs command "3", even when the value is unchanged. True
                // expands the group "2" metrics and false collapses them.
                StatHGCommandActions(value ? "3,TRUE" : "3,FALSE");
            }
        }
        public string ConfigName
        {
            get { return _configName; }
            set { _configName = value; }
        }
        public RSMScanner Scanner
        {
            get { return _scanner; }
            set { _scanner = value; }
        }
        public bool HasScale
        {
            get { return _hasScale; }
            set { _hasScale = value; }
        }
        public string AttribString
        {
            get { return _attribString; }
            set { _attribString = value; }
        }
        public ScannerPlugInVersion Plugin
        {
            get
            {
                // The setter only writes the backing field, so a stored value stays hidden while a
                // scanner is attached and shows again once Scanner is null. Model and SerialNumber
                // work the same way.
                if (_scanner == null)
                    return _plugin;
                else
                    return _scanner.PlugIn;
            }
            set
            {
                _plugin = value;
            }
        }
        public string Model
        {
            get
            {
                if (_scanner == null)
                    return _model;
                else
                    return _scanner.Model;
            }
            set
            {
                _model = value;
            }
        }
        public string SerialNumber
        {
            get
            {
                if (_scanner == null)
                    return _serialNumber;
                else
                    return _scanner.SerialNumber;
            }
            set
            {
                _serialNumber = value;
            }
        }
        public bool IsConnectedScanner
        {
            get
            {
                return _scanner != null;
            }
        }
        public Dictionary<string, StatItem> Statistics
        {
            get { return _statistics; }
            set { _statistics = value; }
        }
        public int HistScaleFactor
        {
            get { return _histScaleFactor; }
            set { _histScaleFactor = value; }
        }
        public Dictionary<string, StatItem> StatisticsUnknown
        {
            get { return _statisticsUnknown; }
            set { _statisticsUnknown = value; }
        }
        public string Notes
        {
            get { return _notes; }
            set
            {
                // Clearing the notes to null or empty leaves the saved flag as it was; only a
                // different non-empty text marks the data unsaved.
                if (_notes != value && !string.IsNullOrEmpty(value))
                    _isSavedToPC = false;

                _notes = value;
            }
        }
        public bool IsSavedToPC
        {
            get { return _isSavedToPC; }
            set { _isSavedToPC = value; }
        }
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set
            {
                // Any different timestamp marks the data unsaved. TimeStampChanged fires on every
                // assignment, including one with the same value.
                if (value != _timeStamp)
                    _isSavedToPC = false;

                _timeStamp = value;
                if (TimeStampChanged != null) {TimeStampChanged(this, EventArgs.Empty);}
            }
        }

        public bool IsTimeStampEditable
        {
            // Only data without a connected scanner allows its timestamp to be edited.
            get { return _scanner == null; }
        }

        public Dictionary<string, StatGroup> StatisticsGroups
        {
            get { return _statisticsGroups; }
            set { _statisticsGroups = value; }
        }
        public Dictionary<string, string> StatLayoutResource
        {
            get { return _statLayoutResource; }
            set { _statLayoutResource = value; }
        }
        #endregion Properties
        #region Methods

        // Public Methods

        public void StatsAction(object param)
        {
            StatHGCommandActions(param);
        }

        public void EnableMetrics()
        {
            // Metrics are turned on only when supported. Setting IsMetricsChecked also runs the
            // expand command.
            if (IsMetricsSupported) { IsMetricsChecked = true; }
        }

        /// <summary>
        /// The parameter is turned into text with ToString and read as "code,field,field...". For
        /// example, "1,x" raises SHOW with "x", and "3,TRUE" expands metrics. A bare "4" raises
        /// HELP. Null, empty or unrecognised input does nothing.
        /// </summary>
        public void StatHGCommandActions(object param)
        {
            if (param != null)
            {
                string actionType = param.ToString();
                if (!string.IsNullOrEmpty(actionType))
                {
                    if (actionType.Contains(","))
                    {
                        char[] delimiter = {','};
                        string[] paramList = actionType.Split(delimiter);

                        switch (paramList[0])
                        {
                            case "0": // Metrics Printing
                                // Code "0" reads three fields after the code, so the text must
                                // have at least four comma-separated parts, as in "0,a,b,c". When
                                // no listener is attached, the command falls through and nothing
                                // happens.
                                if (StatHGCommandsClickedEvent != null) { StatHGCommandsClickedEvent(GlobalEnumerations.StatHGActions.PRINT, paramList[1], paramList[2], paramList[3]); return; }
                                break;
                            case "1": // Metrics Showing
                                // Codes "1" and "2" use only the first field after the code; any
                                // further fields are ignored.
                                if (StatHGCommandsClickedEvent != null) { StatHGCommandsClickedEvent(GlobalEnumerations.StatHGActions.SHOW, paramList[1], null, null); return; }
                                break;
                            case "2": // Statistics Saving
                                if (StatHGCommandsClickedEvent != null) { StatHGCommandsClickedEvent(GlobalEnumerations.StatHGActions.SAVE, paramList[1], null, null); return; }
                                break;
                            case "3": // Metrics - Show/Hide
                                // Only an exact, case-sensitive "TRUE" expands. Any other second
                                // field, such as "FALSE", "true" or "" from "3,", collapses.
                                if (paramList[1] != null)
                                {
                                    switch (paramList[1])
                                    {
                                        case "TRUE":
                                            foreach (KeyValuePair<string, StatItem> item in Statistics.Where(item => item.Value.GroupID == "2"))
                                            {
                                                // When expanding, group "2" items whose image state
                                                // is LabChecked keep their current expansion.
                                                // Collapsing applies to every group "2" item.
                                                if (item.Value.ImageState != GlobalEnumerations.StatImages.LabChecked)
                                                    item.Value.IsMetricsExpanded = true;
                                            }
                                            break;
                                        default:
                                            foreach (KeyValuePair<string, StatItem> item in Statistics.Where(item => item.Value.GroupID == "2"))
                                            {
                                                item.Value.IsMetricsExpanded = false;
                                            }
                                            break;
                                    }
                                    return;
                                }
                                break;
                        }
                    }
                    else if (actionType.Trim().Equals("4"))
                    {
                        if (StatHGCommandsClickedEvent != null) { StatHGCommandsClickedEvent(GlobalEnumerations.StatHGActions.HELP, null, null, null); }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// True switches to the wider layout: the vertical button bar is visible, the image width
        /// is 300 and the help link's left margin is 9.5. False restores the defaults the fields
        /// start with. Each setter raises its own change event.
        /// </summary>
        public void UpdateControls(bool isIncreased)
        {
            if (isIncreased)
            {
                VerticalButtonBar = Visibility.Visible;
                SlowestImageWidth = 300;
                HelpLinkPlacement = new Thickness(9.5, 0, 0, 53);
            }
            else
            {
                VerticalButtonBar = Visibility.Collapsed;
                SlowestImageWidth = 250;
                HelpLinkPlacement = new Thickness(8, 0, 0, 53);
            }
        }

        #endregion Methods
    }
}
