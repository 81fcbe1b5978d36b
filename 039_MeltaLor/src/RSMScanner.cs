/*
 * Holds the details of one scanner as fields behind get/set properties. The serial number, model
 * and host IP address are set only by the constructor and have no setters. Setting
 * ScannerManageMode also overwrites ScannerType, so the two match until ScannerType is assigned on
 * its own. Clone builds a new instance with its own IPAddress and copies most fields. Reference
 * members such as Properties, Scale, PlugIn, LatestPlugIn and Error are shared between the
 * original and the copy rather than duplicated.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace MeltaLor
{
    public class RSMScanner
    {
        private string configFileVersion = "";
        private string configName = "";
        private string dateofEProgramming = "";
        private string dateOfManufacture = "";
        private DateTime dateOfManufactureEx;
        private DateTime dateTimeStamp;
        private object error;
        private string firmware = "";
        private IPAddress hostIPAddress;
        private int id;
        private bool isRSM2;
        private ScannerPlugInVersion latestPlugIn;
        private DateTime mfgDate;
        private string model = "";
        private ScannerPlugInVersion plugIn;
        /// <summary>
        /// Starts as an empty dictionary. The Properties setter replaces the whole instance, and
        /// Clone hands the same instance to the copy.
        /// </summary>
        private Dictionary<string, string> properties = new Dictionary<string, string>();
        private int rowID;
        /// <summary>
        /// Written only through ScannerManageMode, whose setter also writes scannerType.
        /// </summary>
        private GlobalEnumerations.ScannerCommunicationMode scannerManageMode;
        /// <summary>
        /// ScannerType reads as DATA_USB_OPOS until ScannerType or ScannerManageMode is assigned.
        /// </summary>
        private GlobalEnumerations.ScannerCommunicationMode scannerType = GlobalEnumerations.ScannerCommunicationMode.DATA_USB_OPOS;
        private string serialNumber = "";
        private string sessionEnd;
        private string sessionStart;
        private string status = "";
        private string timeStamp;
        private string parentname = "";
        private string activity;
        private string secondaryModel;
        private string secondaryFirmware;
        private int bluetoothState;
        private bool isResetToDefSucessful;
        /// <summary>
        /// These three values are fixed here, because Model, SerialNumber and HostIPAddress have
        /// only getters. No null check is made, but a null hostIPAddress makes Clone throw when it
        /// reads the address bytes.
        /// </summary>
        public RSMScanner(string serialNumber, string model, IPAddress hostIPAddress)
        {
            this.serialNumber = serialNumber;
            this.model = model;
            this.hostIPAddress = hostIPAddress;
        }

        public bool IsResetToDefSuccessful
        {
            get { return isResetToDefSucessful; }
            set { isResetToDefSucessful = value; }
        }

        /// <summary>
        /// Clone does not assign this auto-property, so a copy starts with it null.
        /// </summary>
        public RSMScanner SecondaryScanner { get; set; }

        private RSMScale scale;
        public RSMScale Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        private int parentScannerID;
        public int ParentScannerID
        {
            get { return parentScannerID; }
            set { parentScannerID = value; }
        }
        public string ParentName
        {
            get { return parentname; }
            set { parentname = value; }
        }
        public string SecondaryModel
        {
            get { return secondaryModel; }
            set { secondaryModel = value; }
        }
        public string SecondaryFirmware
        {
            get { return secondaryFirmware; }
            set { secondaryFirmware = value; }
        }

        public int BluetoothState
        {
            get { return bluetoothState; }
            set { bluetoothState = value; }
        }
        public string Activity
        {
            get { return activity; }
            set { activity = value; }
        }

        public string ConfigFileVersion
        {
            get { return configFileVersion; }
            set { configFileVersion = value; }
        }

        public string ConfigName
        {
            get { return configName; }
            set { configName = value; }
        }
       
        public string DateofEProgramming
        {
            get { return dateofEProgramming; }
            set { dateofEProgramming = value; }
        }
        public string DateOfManufacture
        {
            get { return dateOfManufacture; }
            set { dateOfManufacture = value; }
        }
        public DateTime DateOfManufactureEx
        {
            get { return dateOfManufactureEx; }
            set { dateOfManufactureEx = value; }
        }

        public DateTime DateTimeStamp
        {
            get { return dateTimeStamp; }
            set { dateTimeStamp = value; }
        }
        public object Error
        {
            get { return error; }
            set { error = value; }
        }
        
        public string Firmware
        {
            get { return firmware; }
            set { firmware = value; }
        }

        /// <summary>
        /// Read-only, and Clone gives the copy a separate IPAddress built from the same bytes.
        /// </summary>
        public IPAddress HostIPAddress
        {
            get { return hostIPAddress; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public bool IsRSM2
        {
            get { return isRSM2; }
            set { isRSM2 = value; }
        }
        public ScannerPlugInVersion LatestPlugIn
        {
            get { return latestPlugIn; }
            set { latestPlugIn = value; }
        }
        public DateTime MfgDate
        {
            get { return mfgDate; }
            set { mfgDate = value; }
        }

        public string Model
        {
            get { return model; }
        }

        public ScannerPlugInVersion PlugIn
        {
            get { return plugIn; }
            set { plugIn = value; }
        }
        public Dictionary<string, string> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public int RowID
        {
            get { return rowID; }
            set { rowID = value; }
        }

        public GlobalEnumerations.ScannerCommunicationMode ScannerType
        {
            get { return scannerType; }
            set { scannerType = value; }
        }
        /// <summary>
        /// For example, setting ScannerManageMode to a mode makes both getters return it. A later
        /// ScannerType assignment changes only scannerType, and the two then differ.
        /// </summary>
        public GlobalEnumerations.ScannerCommunicationMode ScannerManageMode
        {
            get { return scannerManageMode; }
            set { scannerManageMode = value; scannerType = value; }
        }
        public string SerialNumber
        {
            get { return serialNumber; }
        }

        public string SessionEnd
        {
            get { return sessionEnd; }
            set { sessionEnd = value; }
        }
        public string SessionStart
        {
            get { return sessionStart; }
            set { sessionStart = value; }
        }
        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
        /// <summary>
        /// The copy keeps the default values for every field assigned neither here nor by the
        /// constructor. These are dateOfManufactureEx, scannerManageMode, isResetToDefSucessful and
        /// SecondaryScanner.
        /// </summary>
        public RSMScanner Clone()
        {
            // Creating a new IPAddress from GetAddressBytes keeps the copy from holding the
            // original's address object. This throws if hostIPAddress is null.
            RSMScanner scan = new RSMScanner(serialNumber, model, new IPAddress(hostIPAddress.GetAddressBytes()));
            scan.latestPlugIn = latestPlugIn;
            scan.mfgDate = mfgDate;
            scan.plugIn = plugIn;
            scan.rowID = rowID;
            scan.sessionEnd = sessionEnd;
            scan.sessionStart = sessionStart;
            scan.status = status;
            scan.timeStamp = timeStamp;
            scan.isRSM2 = isRSM2;
            scan.activity = activity;
            scan.configFileVersion = configFileVersion;
            scan.configName = configName;
            scan.dateofEProgramming = dateofEProgramming;
            scan.dateOfManufacture = dateOfManufacture;
            scan.dateTimeStamp = dateTimeStamp;
            scan.error = error;
            scan.firmware = firmware;
            scan.id = id;
            // Goes through the ScannerType property, so the copy gets the current scannerType. Its
            // scannerManageMode is not copied.
            scan.ScannerType = ScannerType;
            scan.SecondaryFirmware = SecondaryFirmware;
            scan.SecondaryModel = SecondaryModel;
            scan.BluetoothState = BluetoothState;
            scan.parentname = parentname;
            scan.parentScannerID = parentScannerID;
            // The dictionary is shared, so a key added through the copy's Properties also shows up
            // in the original.
            scan.properties = properties;
            // Same RSMScale reference, so changes made through either scanner's Scale affect both.
            scan.scale = scale;
            return scan;
        }
    }
}
