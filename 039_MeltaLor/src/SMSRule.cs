using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
namespace MeltaLor
{
   /// <summary>
   /// One device group in a package: the plugin, the actions and the triggers. Setters clear
   /// globalData.IsSaved when the value changes, and many of them raise change events for the UI.
   /// </summary>
   public class SMSRule
    {
        #region members
        int id = 0;

        bool enableConfigureScanner = false;
        //Config.XML file can be in various folders, but targetpackage need it at the above path
        //so the fullpath and filename must be saved.
        string pluginFilename = null;//so use the name defined here if exists!
        string configFileSource = null;
        bool enableFirmwareDownload = false;
        bool eventOnPackageDownload = true;
        ScannerPlugInVersion plugin;//that was chosen to be plugged for this rule.
        ScannerPlugInVersion latest_plugin;
        ObservableCollection<ParameterValue> managementProtocols;
        string pluginFullname = "";
        string targetConfigFilename = "";
        string deviceName = "";
        bool enableLogging = true;
        DateTime onDateTime = DateTime.Now.Date;
        int onDateTimeHours = 0;
        int onDateTimeMinutes = 0;

        DateTime onDateTimeDate = DateTime.Now.Date;
        bool eventOnScannerConnect = true;
        bool eventOnServiceStart = true;
        bool eventOnDateTime = false;
        SMSGlobalData globalData;
        bool disableParameterBarcodeScanning = false;
        GlobalEnumerations.PluginStates pluginState = GlobalEnumerations.PluginStates.ERROR;
        ParameterValue managementProtocol = null;
        ParameterValue recurrentPattern = null;
        #endregion 
        public override string ToString()
        {
            return id.ToString();
        }
        #region constructors.
        /// <summary>
        /// constructor to instantiate a rule given an id and a reference to the GlobalData object
        /// </summary>
        /// <param name="id"></param>
        /// <param name="GlobalDataReference"></param>
        public SMSRule(int id, ref SMSGlobalData GlobalDataReference)
        {
            globalData = GlobalDataReference;
            this.id = id;
            // RecurrentIntervals and ManagementProtocols must each hold at least one entry, or
            // indexing [0] throws.
            recurrentPattern = globalData.RecurrentIntervals[0];
            managementProtocol = globalData.ManagementProtocols[0]; 
        }
              
        #endregion
        #region events
        public event EventHandler EnableLoggingChanged;
        public event EventHandler RuleStateChanged;
        #endregion
        #region properties
        public GlobalEnumerations.SMSRuleStates  RuleState
        {
            get
            {
                if (plugin == null)
                    return GlobalEnumerations.SMSRuleStates.INCOMPLETE;//short cut to see if THIS rule has plugin assigned
                // A rule is complete with a plugin, at least one trigger, and one of these:
                // firmware download only, only barcode scanning disabled, or configuration with a
                // source file. Firmware download together with configuration still needs the
                // config source.
                if ((enableFirmwareDownload && !enableConfigureScanner) || (!enableFirmwareDownload && !enableConfigureScanner && disableParameterBarcodeScanning) || (enableConfigureScanner && !string.IsNullOrEmpty(configFileSource)))
                    if (eventOnDateTime || eventOnScannerConnect || eventOnServiceStart)
                        return GlobalEnumerations.SMSRuleStates.COMPLETE;
                    else
                        return GlobalEnumerations.SMSRuleStates.INCOMPLETE;
                else
                    return GlobalEnumerations.SMSRuleStates.INCOMPLETE;
            }
        }
        public GlobalEnumerations.SFDRuleStates RuleStateSFD
        {
            get
            {
                if (plugin == null)
                    return GlobalEnumerations.SFDRuleStates.INCOMPLETE;//short cut to see if THIS rule has plugin assigned
                else
                    return GlobalEnumerations.SFDRuleStates.COMPLETE;
            }
        }
        /// <summary>
        /// Function to clears the Rule in case its plugin is no longer compatible.
        /// </summary>
        public void ResetPlugin()
        {
            EnableConfigureScanner = false;
            EnableFirmwareDownload = false;
            // The field is written directly so that no RuleStateChanged event fires for it; Plugin
            // = null below raises the events.
            configFileSource = "";
            Plugin = null;
            Latest_Plugin = null;
            PluginFilename = "";
            TargetConfigFilename = "";
        }

        public event EventHandler EventOnPackageDownloadChanged;
        public bool EventOnPackageDownload
        {
            get
            {
                // The getter overwrites the local flag with the global one, so every rule reports
                // the same value and a set on one rule changes all of them.
                eventOnPackageDownload = globalData.EventOnPackageDownload;//check for global event
               return  eventOnPackageDownload;
            }
            set
            {
                if (value != globalData.EventOnPackageDownload)
                {
                    globalData.IsSaved = false;
                }
                eventOnPackageDownload = value;
                globalData.EventOnPackageDownload = value;//global flag only available in server mode.
                if(EventOnPackageDownloadChanged != null)
                    EventOnPackageDownloadChanged(this,EventArgs.Empty);

            }
        }
        /// <summary>
        /// id of the rule.
        /// </summary>
        public int Id { get { return id; } }
        /// <summary>
        /// flag to determine whether the configured values will be beamed into device
        /// </summary>
        public bool EnableConfigureScanner
        {
            get { return enableConfigureScanner; }
            set { if (value != enableConfigureScanner) { globalData.IsSaved = false; } enableConfigureScanner = value;
            if (RuleStateChanged != null)
                RuleStateChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Full name of the plugin as it appears in the Nextgen Monitor plugins folder.
        /// </summary>
        public string PluginFullname
        {
            get
            {
                if(plugin==null)
                    return pluginFullname;
                else
                 return plugin.FullName;
            }
            set { if (value != null && value!= pluginFullname) { globalData.IsSaved = false; }  if (value != null) { pluginFullname = value; } if (PluginNameChanged != null) { PluginNameChanged(this, EventArgs.Empty);} }
        }
        public event EventHandler PluginNameChanged;
        /// <summary>
        /// Plugin name primitify.
        /// </summary>
        public string PluginName
        {
            get 
            {
                if ( plugin==null)
                {
                    // Fewer than five characters leaves nothing once the four-character extension
                    // is removed, so null is returned.
                    if (pluginFullname.Length < 5)
                        return null;
                    else
                        return pluginFullname.Substring(0,pluginFullname.Length-4); //take off the .dll at the end.
                }
                else 
                    return plugin.PluginName; 
            }
        }
        /// <summary>
        /// File name of the plugin as it appears in the Nextgen Monitor plugins folder.
        /// </summary>
        ///        
        public string PluginFilename
        {
            get {
                if (plugin == null)
                    return pluginFilename;
                else
                    return Path.GetFileName(plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.SCANNER_PLUGIN]);
                    }
            set { pluginFilename = value; }
        }
        /// <summary>
        /// Binary blob containing the configuration changes.
        /// </summary>
        public string ConfigFileSource
        {
            get { return configFileSource; }
            set { if (value != null && value != configFileSource) { globalData.IsSaved = false; } if (value != null) { configFileSource = value; } 
                if (RuleStateChanged != null)
                    RuleStateChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// flag indicating if this rule has firmware download into device. 
        /// </summary>
        public bool EnableFirmwareDownload
        {
            get { return enableFirmwareDownload; }
            set { if (value != enableFirmwareDownload) { globalData.IsSaved = false; } enableFirmwareDownload = value;
            if (RuleStateChanged != null)
                RuleStateChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// a file name for the config file on the target device,
        /// if it is empty, then the file name is extracted from the file path from plugin.
        /// </summary>
        public string TargetConfigFilename
        {
            get
            {
                if (targetConfigFilename == "")
                {
                    try
                    {

                        // Path.GetFileName throws on invalid path characters in .NET Framework
                        // 4.0, which is why this is wrapped in a try.
                        return Path.GetFileName(configFileSource);
                    }
                    catch (Exception )
                    {
                        return "";//in case the configfilesource file path does not work
                    }
                }
                else
                    return targetConfigFilename;

            }
            set { targetConfigFilename = value; }
        }
        public ScannerPlugInVersion Plugin
        {
            get { return plugin; }
            set
            {
                ScannerPlugInVersion previousPlugin = plugin;
                plugin = value;

                // Clearing the plugin, setting the first one, or switching to one with a different
                // FullNameEx marks the project unsaved.
                if (plugin == null || previousPlugin == null || value.FullNameEx != previousPlugin.FullNameEx )
                {
                    globalData.IsSaved = false;
                }
                // The definition file is read from disk each time a plugin is set. SNAPI is listed
                // first when the file mentions it or the first model starts with a listed prefix;
                // USBIBMHID is always offered, and the first entry becomes the current protocol.
                if (plugin != null && File.Exists(plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.SCANNER_DEFINITION]))// loop thru the models.
                {
                    string deffileContents = File.ReadAllText(plugin.FilePaths[GlobalEnumerations.ScannerPluginFileTypes.SCANNER_DEFINITION]);
                    managementProtocols = new ObservableCollection<ParameterValue>();
                    // plugin.Models must be non-empty here, or [0] throws.
                    if (deffileContents.Contains(">SNAPI") || plugin.Models[0].StartsWith("MP6") || plugin.Models[0].StartsWith("MX1"))
                        managementProtocols.Add(globalData.ManagementProtocols.First(s => s.Value == "SNAPI"));
                    managementProtocols.Add(globalData.ManagementProtocols.First(s => s.Value == "USBIBMHID"));
                    managementProtocol = managementProtocols[0];
                }

                
                if (PluginNameChanged != null)
                    PluginNameChanged(this, EventArgs.Empty);
                if (RuleStateChanged != null)
                    RuleStateChanged(this, EventArgs.Empty);
            }
        }
        public ScannerPlugInVersion Latest_Plugin
        {
            get { return latest_plugin; }
            set
            {
                latest_plugin = value;
            }
        }
        public ObservableCollection<ParameterValue> ManagementProtocols
        {
            get { if (plugin != null && managementProtocols != null)
                return managementProtocols;
            else return globalData.ManagementProtocols; }//even if plugin is not defined,
        }
        public event EventHandler DeviceNameChanged;
        /// <summary>
        /// Description of the rule to differentiate between the rules to the customer.
        /// </summary>
        public string DeviceName
        {
            get { return deviceName; }
            set { if (value != null) { deviceName = value;
            if (DeviceNameChanged != null)
                        DeviceNameChanged(this, EventArgs.Empty);
            } }
        }
        /// <summary>
        /// flag indicating if the logging is enabled on the device for this 
        /// </summary>
        public bool EnableLogging
        {
            get { return enableLogging; }
            set { if (value != enableLogging) { globalData.IsSaved = false; } enableLogging = value;
            if (EnableLoggingChanged != null)
                EnableLoggingChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler OnDateTimeDateChanged;
        public DateTime OnDateTimeDate
        {
            get { return onDateTimeDate; }
            set
            {
                if (value.Date != onDateTimeDate.Date)
                {
                    globalData.IsSaved = false;
                }
                onDateTimeDate = value;
                // Keeps the combined value's hour and minute and moves only the date.
                onDateTime = value.Date.AddHours(onDateTime.Hour).AddMinutes(onDateTime.Minute);
                if (OnDateTimeDateChanged != null)
                    OnDateTimeDateChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler OnDateTimeHoursChanged;
        public int OnDateTimeHours
        {
            get { return onDateTimeHours; }
            // Values outside 0–23 are silently ignored and raise no event.
            set { if (value < 24 && value >= 0) { if (value != onDateTimeHours) { globalData.IsSaved = false; } onDateTimeHours = value; onDateTime = onDateTime.Date.AddHours(value).AddMinutes(onDateTime.Minute);
                if (OnDateTimeHoursChanged != null)
                    OnDateTimeHoursChanged(this, EventArgs.Empty);
                } }
        }
        public event EventHandler OnDateTimeMinutesChanged;
        public int OnDateTimeMinutes
        {
            get { return onDateTimeMinutes; }
            // Values outside 0–59 are silently ignored and raise no event.
            set { if (value < 60 && value >= 0) { if (value != onDateTimeMinutes) { globalData.IsSaved = false; } onDateTimeMinutes = value; onDateTime = onDateTime.Date.AddHours(onDateTime.Hour).AddMinutes(value);
                if (OnDateTimeMinutesChanged != null)
                    OnDateTimeMinutesChanged(this, EventArgs.Empty);
                
                } }
        }
        public DateTime OnDateTimeComplete
        {
            get { return onDateTime; }
            // Keeps the three separate fields in step with the combined value but raises none of
            // their change events, and always marks the project unsaved.
            set { onDateTime = value; globalData.IsSaved = false; onDateTimeMinutes = value.Minute; onDateTimeHours = value.Hour; onDateTimeDate = value.Date; }
        }
        public SMSGlobalData GlobalData { get { return globalData; } }
        #endregion
       
        /// <summary>
        /// flag indicating if the parameter barcodes are allowed to change the settings on the target device.
        /// </summary>
        public bool DisableParameterBarcodeScanning { get { return disableParameterBarcodeScanning; } set {if (value != disableParameterBarcodeScanning) { globalData.IsSaved = false; } disableParameterBarcodeScanning = value;
        if (RuleStateChanged != null)
            RuleStateChanged(this, EventArgs.Empty);
        } }
        /// <summary>
        /// management protocol choices for best mode management. One of SNAPI,USBIBMHID, (or other HID)
        /// </summary>
        public ParameterValue ManagementProtocol
        {
            get { return managementProtocol; }
            set { if(value!=null) {if (managementProtocol == null||value.Value != managementProtocol.Value) { globalData.IsSaved = false; } managementProtocol = value; }}
        }
        public event EventHandler EventOnScannerConnectChanged;
        /// <summary>
        /// flag to indicate whether this rule gets triggered upon xml packet received of connecting scanner.
        /// </summary>
        public bool EventOnScannerConnect
        {
            get { return eventOnScannerConnect; }
            set { if(value!=eventOnScannerConnect){globalData.IsSaved = false;}eventOnScannerConnect = value;
            if (EventOnScannerConnectChanged != null)
                EventOnScannerConnectChanged(this, EventArgs.Empty);
            }
        }
       public event EventHandler EventOnServiceStartChanged;
        /// <summary>
        /// flag to indicate whether this rule gets triggered upon restarting of the NextGen service.
        /// </summary>
        public bool EventOnServiceStart 
        { 
            get { return eventOnServiceStart; } 
            set {if (value != eventOnServiceStart) { globalData.IsSaved = false; } eventOnServiceStart = value;
            if (EventOnServiceStartChanged != null)
                EventOnServiceStartChanged(this, EventArgs.Empty);
            } 
        }
        public event EventHandler EventOnDateTimeChanged;
        /// <summary>
        /// flag to indicate whether this rule gets triggered by recurring alarm from device. 
        /// </summary>
        public bool EventOnDateTime
        {
            get { return eventOnDateTime; }
            set { if(value != eventOnDateTime) {globalData.IsSaved = false;} eventOnDateTime = value;
            if (EventOnDateTimeChanged != null)
                EventOnDateTimeChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler RecurrentPatternChanged;
        /// <summary>
        /// recurrent pattern choices (By days, hours)
        /// </summary>
        public ParameterValue RecurrentPattern
        {
            get { return recurrentPattern; }
            set
            {
                if (value != null) { if (recurrentPattern == null || value.Value != recurrentPattern.Value) { globalData.IsSaved = false; } recurrentPattern = value;
                    if (RecurrentPatternChanged != null)
                        RecurrentPatternChanged(this, EventArgs.Empty);
                }
            }
        }
        public GlobalEnumerations.PluginStates PluginState
        {
            // With no plugin this always reports ERROR, whatever state was stored.
            get { if (plugin == null)return GlobalEnumerations.PluginStates.ERROR;else return pluginState; }
            set { if (value != pluginState) { globalData.IsSaved = false; } pluginState = value; }
        }
    }
}
