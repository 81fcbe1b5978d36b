using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
namespace MeltaLor
{
  /// <summary>
  /// Package being edited in the project. Every setter that changes a value clears
  /// globalData.IsSaved, so the package must be built with a non-null SMSGlobalData before any
  /// property is touched.
  /// </summary>
  public  class SMSPackage
    {
        #region members
        private GlobalEnumerations.SMSPackageStates status;//state of the package.
        string pkgDiscontinuedPlugin = "";
        string filename = "";
        string extractedFilePath = "";
        string name = "";
        string notes = "";
        string version = "001";
        ObservableCollection<SMSRule> rules = new ObservableCollection<SMSRule>();
        bool enableLogging = true;
        string logPath = "";
        int logFileCount;
        bool reloadSettings = false;
        bool deleteSMSPackage = false;
        bool reloadFirmware = false;
        ParameterValue bestManagementModeOrder = null;
        bool isGlobalTriggers = true;
        ParameterValue executionMode = null;
        int maxRuleCount;
        SMSGlobalData globalData;//the object that points to the globaldata of the project.
        SMSRule allDeviceRule;//hidden rule that has all the global colors and parameters.
        #endregion
        #region properties
        /// <summary>
        /// the state of the target device package to be generated.
        /// </summary>
        public GlobalEnumerations.SMSPackageStates Status { get { return status; } set { if (value != status) { globalData.IsSaved = false; } status = value; } }
        /// <summary>
        /// the plugin to be disappeared
        /// </summary>
        public string PkgDiscontinuedPlugin { get { return pkgDiscontinuedPlugin; } set { pkgDiscontinuedPlugin = value; } }
       /// <summary>
       /// Returns true if logging is enabled for all rules.
       /// </summary>
       /// <returns></returns>
        public bool IsLogAllDevices()
        {
            // True when the rule list is empty, since zero rules equals zero logging rules.
            return rules.Count == rules.Count(s => s.EnableLogging);
        }
        /// <summary>
        /// Is the package truly complete.
        /// </summary>
        public bool IsComplete
        {
            get
            {

                // With global triggers the rules' own trigger flags are ignored; only the hidden
                // all-device rule's triggers count, and each rule must have a plugin plus at least
                // one action.
                if (IsGlobalTriggersSelected)
                {
                    foreach (SMSRule rule in rules)
                    {
                        if (rule.Plugin == null)
                            return false;//short cut to see if all rules have plugin assigned
                        // A rule with none of firmware, configuration or barcode disabling has
                        // nothing to do, so the package is not complete.
                        if (!rule.EnableFirmwareDownload && !rule.EnableConfigureScanner && !rule.DisableParameterBarcodeScanning)
                            return false;
                        if (rule.EnableConfigureScanner && string.IsNullOrEmpty(rule.ConfigFileSource))
                            return false;
                    }
                    // At least one trigger on the all-device rule is needed, otherwise nothing
                    // would start the package on the device.
                    if (AllDeviceRule.EventOnDateTime || AllDeviceRule.EventOnScannerConnect || AllDeviceRule.EventOnServiceStart)
                        return true;
                   return false;
                }
                else
                {
                    // Per-rule triggers defer to each rule's RuleState, which checks actions and
                    // triggers on that rule.
                    foreach (SMSRule rule in rules)
                    {
                        if (rule.RuleState == GlobalEnumerations.SMSRuleStates.INCOMPLETE)
                            return false;//short cut to see if all rules have plugin assigned
                    }
                    return true;
                }

            }
        }
        /// <summary>
        /// Is staging package complete
        /// </summary>
        public bool IsStagingPackageComplete
        {
            get
            {
                // Staging only needs a plugin per rule; the action flags are not checked here,
                // unlike IsComplete.
                if (IsGlobalTriggersSelected)
                {
                    foreach (SMSRule rule in rules)
                    {
                        if (rule.Plugin == null)
                            return false;//short cut to see if all rules have plugin assigned
                    }
                    if (AllDeviceRule.EventOnDateTime || AllDeviceRule.EventOnScannerConnect || AllDeviceRule.EventOnServiceStart)
                        return true;
                    return false;
                }
                else
                {
                    foreach (SMSRule rule in rules)
                    {
                        // RuleStateSFD is INCOMPLETE only when the rule has no plugin.
                        if (rule.RuleStateSFD == GlobalEnumerations.SFDRuleStates.INCOMPLETE)
                            return false;//short cut to see if all rules have plugin assigned
                    
                    }
                    return true;
                }
             }
        }

        /// <summary>
        /// To determine if all have the same triggers.
        /// </summary>
        /// <returns></returns>
        public bool IsGlobalTriggers()
        {
            
            // Zero or one rule always shares its triggers with itself.
            if (rules.Count < 2)
            {
                return true;
            }
            SMSRule first = rules[0];//grab the first item
            foreach (SMSRule rule in rules)
	        {
		        if (first != rule)
	            {
                    // The last clause compares the scheduled time whenever the date flags match,
                    // so two rules that both have date triggers off still differ if their stored
                    // times differ.
                    if (first.EventOnPackageDownload != rule.EventOnPackageDownload ||
                        first.EventOnScannerConnect != rule.EventOnScannerConnect ||
                        first.EventOnServiceStart!= rule.EventOnServiceStart ||
                        first.EventOnDateTime != rule.EventOnDateTime ||
                        (first.EventOnDateTime == rule.EventOnDateTime && first.OnDateTimeComplete != rule.OnDateTimeComplete))
                    {
                        // This only ever clears the flag; a later call that returns true does not
                        // set it back.
                        isGlobalTriggers = false;
                        return false;
                    }
	            }
                
            }

            return true;
        }
        /// <summary>
        /// Target device package file name to be displayed on UI.
        /// </summary>
        public string DisplayFilename
        {
            get
            {
                if (filename == "")
                {
                    // An unsaved package gets a name built from today's date, for example
                    // "<prefix>_Name_2024.05.01.smspkg", so the shown name changes from day to day
                    // until Filename is set.
                    return Properties.MeltaLorRes.SmsPackage + "_" + Name + "_" + DateTime.Now.ToString("yyyy.MM.dd") + ".smspkg";
                }

                return System.IO.Path.GetFileName(filename);
            }
        }
        /// <summary>
        /// Target device package file with the path.
        /// </summary>
        public string Filename
        {
            get { return filename; }
            // Null is ignored and leaves the old path in place; the same pattern holds for the
            // other string setters.
            set { if (value != null && value != filename) { globalData.IsSaved = false; } if (value != null) { filename = value; } }
        }
        /// <summary>
        /// File path that holds the extracted contents of target device package
        /// </summary>
        public string ExtractedFilePath
        {
            get { return extractedFilePath; }
            set { if (value != null && value != extractedFilePath) { globalData.IsSaved = false; } if (value != null) { extractedFilePath = value; } }
        }
        /// <summary>
        /// Target device package name
        /// </summary>
        public string Name
        {
            get { return name; }
            set { if (value != null && value != name ) { globalData.IsSaved = false; } if (value != null) { name = value; } }
        }

        /// <summary>
        /// Notes associated with the package.
        /// </summary>
        public string Notes
        {
            get { return notes; }
            // Unlike the other string setters, a null value still marks the project unsaved even
            // though it is not stored.
            set { if (value != notes) { globalData.IsSaved = false; } if (value != null) { notes = value; } }
        }
        /// <summary>
        /// Version of the target package.
        /// </summary>
        public string Version
        {
            get { return version; }
            set { if (value != null && value != version) { globalData.IsSaved = false; } if (value != null) { version = value; } }
        }
        /// <summary>
        /// List of rules associated with the target package.
        /// </summary>
        public ObservableCollection<SMSRule> Rules { get { return rules; } }
        /// <summary>
        /// Is logging enabled.
        /// </summary>
        public bool EnableLogging
        {
            get { return enableLogging; }
            set { if (value != enableLogging) { globalData.IsSaved = false; } enableLogging = value; }
        }
        /// <summary>
        /// Log path on target device. If empty, log path becomes the path that NextGen Monitor is installed into. 
        /// </summary>
        public string LogPath
        {
            get { return logPath; }
            set { if (value != null && value != logPath) { globalData.IsSaved = false; } if (value != null) { logPath = value; } }
        }

        public int LogFileCount
        {
            get { return logFileCount; }
            set { if (value != logFileCount) { globalData.IsSaved = false; } logFileCount = value; }
        }
        public bool ReloadSettings
        {
            get { return reloadSettings; }
            set { if (value != reloadSettings) { globalData.IsSaved = false; } reloadSettings = value; }
        }
        public bool DeleteSmsPackage
        {
            get { return deleteSMSPackage; }
            set { if (value != deleteSMSPackage) { globalData.IsSaved = false; } deleteSMSPackage = value; }
        }
        public bool ReloadFirmware
        {
            get { return reloadFirmware; }
            // This setter does not mark the project unsaved.
            set { reloadFirmware = value; }
        }
        /// <summary>
        /// For best mode management method, whether SNAPI or USBIBMHID will be picked first.
        /// </summary>
        public ParameterValue BestManagementModeOrder
        {
            get { return bestManagementModeOrder; }
            set { if (value != null) { if (bestManagementModeOrder == null || value.Value != bestManagementModeOrder.Value) { globalData.IsSaved = false; } bestManagementModeOrder = value; } }
        }
        /// <summary>
        /// Global Triggers selected.
        /// </summary>
        public bool IsGlobalTriggersSelected
        {
            get { return isGlobalTriggers; }
            // This setter does not mark the project unsaved; IsGlobalTriggers() can also clear it.
            set { isGlobalTriggers = value;}
        }
        /// <summary>
        /// Execution mode of the NextGen service.
        /// </summary>
        public ParameterValue ExecutionMode
        {
            get { return executionMode; }
            // Choosing the value "service" turns on download, connect and service-start triggers
            // on the all-device rule; any other mode leaves only service start on. Date triggers
            // are always turned off here, and a null value is ignored.
            set { if (value != null) { if (executionMode == null || value.Value != executionMode.Value) { globalData.IsSaved = false; } executionMode = value; globalData.IsRunAsService = (value.Value == "service"); if (globalData.IsRunAsService) { AllDeviceRule.EventOnPackageDownload = true; AllDeviceRule.EventOnScannerConnect = true; AllDeviceRule.EventOnServiceStart = true; AllDeviceRule.EventOnDateTime = false; } else { allDeviceRule.EventOnServiceStart = true;allDeviceRule.EventOnDateTime = false;allDeviceRule.EventOnPackageDownload = false;allDeviceRule.EventOnScannerConnect = false; } } }

        }

        public int MaxRuleCount
        {
            get { return maxRuleCount; }
            set { if (value != maxRuleCount) { globalData.IsSaved = false; } maxRuleCount = value; }
        }
        public SMSGlobalData GlobalData { get { return globalData; } }
        #endregion
        /// <summary>
        /// All device rule that sets all the default parameter values.
        /// </summary>
        public SMSRule AllDeviceRule
        {
            get { return allDeviceRule; }
            set { allDeviceRule = value; }
        }
        /// <summary>
        /// Constructor to create a new package.
        /// </summary>
        /// <param name="GlobalData"></param>
        public SMSPackage(SMSGlobalData GlobalData)
        {
            globalData = GlobalData;
            // The all-device rule has to exist before ExecutionMode is set, because that setter
            // writes its trigger flags; id 0 keeps it apart from visible rules, which start at 1.
            allDeviceRule = new SMSRule(0, ref globalData);
            // ExecutionModes and BestManagementModeOrders must each hold at least one entry, or
            // indexing [0] throws.
            ExecutionMode = globalData.ExecutionModes[0];
            
            LogFileCount = globalData.DefaultLogCount;
            LogPath = globalData.DefaultLogPath;
            BestManagementModeOrder = globalData.BestManagementModeOrders[0];
            MaxRuleCount = globalData.MaxRuleCount;
            Status = GlobalEnumerations.SMSPackageStates.NORMAL;
            // The setters above cleared IsSaved; a freshly built package counts as unchanged.
            globalData.IsSaved = true;//no need to save the file, as no change has happened yet.
        }
        /// <summary>
        /// function to add new rule.
        /// </summary>
        /// <returns></returns>
        public bool AddNewRule(out SMSRule NewRule)
        {
            NewRule = null;
            // A MaxRuleCount of zero or less blocks every add.
            if (rules.Count >= maxRuleCount)
                return false;//cannot add more

            if (rules.Count == 0)
            {
                
                // Adding the first rule does not clear IsSaved, unlike later adds.
                rules.Add(new SMSRule(1, ref globalData));
                NewRule = rules[0];
            }
            else
            {
                // The new id is one more than the last rule's id, so ids stay unique even after
                // rules in the middle are removed, though gaps remain.
                rules.Add(new SMSRule(rules.Last().Id + 1, ref globalData));

                globalData.IsSaved = false;
                NewRule = rules.Last();
            }
            for (int i = 0; i < rules.Count; i++)
            {
                // Display names are renumbered by position, so a name can change whenever the list
                // changes, while Id stays fixed.
                rules[i].DeviceName = Properties.MeltaLorRes.DeviceGroup + " " + (i + 1).ToString();
            }
            return true;
        }
        /// <summary>
        /// function to remove rule based on its id.
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool RemoveRule(int Id)
        {
            // At least one rule is always kept.
            if (rules.Count <= 1)
                return false;//cannot delete, 0 will all disappear
            if (rules.FirstOrDefault(s => s.Id == Id) != null)
            {
                rules.Remove(rules.First(s => s.Id == Id));
                for (int i = 0; i < rules.Count; i++)
                {
                    rules[i].DeviceName = rules[i].DeviceName = Properties.MeltaLorRes.DeviceGroup + " " + (i + 1).ToString();
                }
                globalData.IsSaved = false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// destructor.
        /// </summary>

        ~SMSPackage()
        {
            try
            {
                if (System.IO.Directory.Exists(extractedFilePath))
                {
                    // Dropping four characters takes an extension such as ".cab" off the end.
                    if (System.IO.File.Exists(extractedFilePath.Substring(0, extractedFilePath.Length - 4)))
                    {
                        //lets make sure the wm6.5 cab is taken care of, if the rule count is 0
                        try
                        {
                            System.IO.File.Delete(extractedFilePath.Substring(0, extractedFilePath.Length - 4));//take off the .cab at the end.
                        }
                        catch (System.Exception) { }
                    }

                    System.IO.Directory.Delete(extractedFilePath, true);//takes care of the temp directory and the targ pkg will be built frrom the project.
                }
            }

            catch (System.Exception)
            { }
        }
    }
}
