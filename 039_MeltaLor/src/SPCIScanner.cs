using System;

namespace MeltaLor
{
    /// <summary>
    /// Represents a basic scanner.
    /// </summary>
    public class SPCIScanner
    {
        private string firmware;

        /// <summary>
        /// Returns SPCI approved firmware information for this scanner class
        /// </summary>
        public string Firmware
        {
            get { return firmware; }
        }

        private int portNumber;

        /// <summary>
        /// Returns the UI port number 
        /// </summary>
        public int PortNumber
        {
            get { return portNumber; }
        }

        private int sequentialIndex;

        /// <summary>
        /// Gets or sets a sequential index number indicating order
        /// of update.  This field is set the scanners are being updated
        /// and allows sorting within the scanner list ui.
        /// </summary>
        public int SequentialIndex
        {
            get { return sequentialIndex; }
            set { sequentialIndex = value; }
        }


        private ScannerPlugInVersion plugIn;

        /// <summary>
        /// Returns the scanner plugin associated with this scanner.
        /// </summary>
        public ScannerPlugInVersion PlugIn
        {
            get { return plugIn; }
            set { plugIn = value; }
        }
        private string dateOfManufacture = "";
        /// <summary>
        /// The DOM of the scanner connected to this port.
        /// </summary>
        public string DateOfManufacture
        {
            get { 
              return dateOfManufacture;
            }
            set {
                dateOfManufacture =value;
            }
        }
        private string configName="";
        /// <summary>
        /// The config file name currently active in scanenr connected to this port.
        /// </summary>
        public string ConfigName
        {
            get { return configName; }
            set { configName = value; }
        }
        private string configFileVersion="";
        /// <summary>
        /// The config file version currently active in scanenr connected to this port.
        /// </summary>
        public string ConfigFileVersion
        {
            get { return configFileVersion; }
            set { configFileVersion = value; }
        }
        private string dateofEProgramming="";
        /// <summary>
        /// The config file date currently active in scanenr connected to this port.
        /// </summary>
        public string DateofEProgramming
        {
            get { return dateofEProgramming; }
            set { dateofEProgramming = value; }
        }
        private string status="";
        /// <summary>
        /// Scanner status information to be displayed in the GUI.
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        private object error;

        /// <summary>
        /// Gets or sets any errors which occur during this operation.
        /// </summary>
        public object Error
        {
            get { return error; }
            set { error = value; }
        }

        private string timeStamp;
        /// <summary>
        /// gets or sets the time stamp used for sorting
        /// </summary>
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        private DateTime dateTimeStamp;
        /// <summary>
        /// gets or sets the time stamp used for sorting
        /// </summary>
        public DateTime DateTimeStamp
        {
            get { return dateTimeStamp; }
            set { dateTimeStamp = value; }
        }

        private DateTime mfgDate;
        /// <summary>
        /// gets or sets the Date of Manufacture
        /// </summary>
        public DateTime MfgDate
        {
            get { return mfgDate; }
            set { mfgDate = value; }
        }
        private string activity;

        public string Activity
        {
            get { return activity; }
            set {
                activity = value;
            }
        }
        private string sessionStart;

        public string SessionStart
        {
            get { return sessionStart; }
            set { sessionStart = value; }
        }
        private string sessionEnd;

        public string SessionEnd
        {
            get { return sessionEnd; }
            set { sessionEnd = value; }
        }
        
        /// <summary>
        /// Gets or sets user information associated with this class.
        /// </summary>
        private object userState;

        /// <summary>
        /// gets or sets user information associated with this class.
        /// </summary>
        public object UserState
        {
            get { return userState; }
            set { userState = value; }
        }

        /// <summary>
        /// Copies every field except userState. The plugin and error are copied by reference, not
        /// duplicated.
        /// </summary>
        public SPCIScanner Clone()
        {
            SPCIScanner spciscanner = new SPCIScanner(portNumber, firmware);
            spciscanner.activity = activity;
            spciscanner.configFileVersion = configFileVersion;
            spciscanner.configName = configName;
            spciscanner.dateofEProgramming = dateofEProgramming;
            spciscanner.dateOfManufacture = dateOfManufacture;
            spciscanner.dateTimeStamp = dateTimeStamp;
            spciscanner.error = error;
            spciscanner.mfgDate = mfgDate;
            spciscanner.plugIn = plugIn;
            spciscanner.sessionEnd = sessionEnd;
            spciscanner.sessionStart = sessionStart;
            spciscanner.sequentialIndex = sequentialIndex;
            spciscanner.status = status;
            spciscanner.timeStamp = timeStamp;
            return spciscanner;
        }
        /// <summary>
        /// Sets Firmware held value
        /// </summary>
        /// <param name="firmware"></param>
        public SPCIScanner(int portNumber, string firmware)
        {
            this.portNumber = portNumber;
            this.firmware = firmware;
        }
        /// <summary>
        /// Private so that every instance is given a port and firmware through the public
        /// constructor.
        /// </summary>
        private SPCIScanner()
        {
        }
    }
}
