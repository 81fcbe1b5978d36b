using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MeltaLor {
    /// <summary>
    /// This class will hold all the SMS related global data defined in DictionarySMSData.xml
    /// </summary>
    public class SMSGlobalData {
        /// <summary>
        /// Maintains the dictionary for all supported SMS variables and their Xpath
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> VariableXPaths = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        ///Populates all SMS related global data.
        /// </summary>
        /// <param name="dataDictionary">Data dictionary xml as an input</param>
        public void Populate(XmlDocument dataDictionary) {
            string readName;
            string key = String.Empty;
            //read the valid values for the execution mode variable
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable[@name='ExecutionMode']/values/value")) {
                // A missing "textid", "text" or "name" attribute throws NullReferenceException and
                // aborts Populate, leaving the collections partly filled.
                key = @"K_" + node.Attributes["textid"].Value;
                try {
                    // The localized resource "K_<textid>" wins. The XML "text" value is used when
                    // it is absent, empty, or when the lookup throws.
                    readName = Properties.SMSDataDefRes.ResourceManager.GetString(key);
                    if (String.IsNullOrEmpty(readName))
                        readName = node.Attributes["text"].Value;
                }
                catch (Exception) {
                    readName = node.Attributes["text"].Value;
                }

                ParameterValue pv = new ParameterValue(readName, node.Attributes["textid"].Value, node.Attributes["name"].Value);
                // Populate only appends, so calling it twice duplicates every value list.
                executionModes.Add(pv);
                pv = null;

            }
            //read the valid values for the Order best management mode variable
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable[@name='BestManagementModeOrder']/values/value")) {
                // Unlike the other lists, order entries take their text from the XML only, with no
                // localized lookup.
                ParameterValue pv = new ParameterValue(node.Attributes["text"].Value, node.Attributes["textid"].Value, node.Attributes["name"].Value);
                bestManagementModeOrders.Add(pv);
                pv = null;
            }
            //read the valid values for the  Recurrent variable
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable[@name='Recurrent']/values/value")) {
                key = @"K_" + node.Attributes["textid"].Value;
                try {
                    readName = Properties.SMSDataDefRes.ResourceManager.GetString(key);
                    if (String.IsNullOrEmpty(readName))
                        readName = node.Attributes["text"].Value;
                }
                catch (Exception) {
                    readName = node.Attributes["text"].Value;
                }

                ParameterValue pv = new ParameterValue(readName, node.Attributes["textid"].Value, node.Attributes["name"].Value);
                recurrentIntervals.Add(pv);
                pv = null;
            }
            //read the valid values for the management protocol variable
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable[@name='ManagementProtocol']/values/value")) {
                key = @"K_" + node.Attributes["textid"].Value;
                try {
                    readName = Properties.SMSDataDefRes.ResourceManager.GetString(key);
                    if (String.IsNullOrEmpty(readName))
                        readName = node.Attributes["text"].Value;
                }
                catch (Exception) {
                    readName = node.Attributes["text"].Value;
                }

                ParameterValue pv = new ParameterValue(readName, node.Attributes["textid"].Value, node.Attributes["name"].Value);
                managementProtocols.Add(pv);
                pv = null;
            }
            //read the compatible sms tool version
            if (dataDictionary.SelectSingleNode("//sms-version-dependency") != null)
                supportedToolVersion = dataDictionary.SelectSingleNode("//sms-version-dependency").InnerXml;

            //read the max rule count
            int.TryParse(dataDictionary.SelectSingleNode("//templates/template[@name='rules']").Attributes["maxOccurence"].Value, out maxRuleCount);

            //Read the log count infos
            if (dataDictionary.SelectSingleNode(@"//variables/variable[@name='LogFileCount']") != null) {
                // The presence of LogFileCount is checked, but not its min/value/max children. A
                // missing child throws, and an unparsable one gives 0 instead of the default.
                int.TryParse(dataDictionary.SelectSingleNode(@"//variables/variable[@name='LogFileCount']/min").InnerText, out minLogCount);

                int.TryParse(dataDictionary.SelectSingleNode("//variables/variable[@name='LogFileCount']/value").InnerText, out defaultLogCount);

                int.TryParse(dataDictionary.SelectSingleNode("//variables/variable[@name='LogFileCount']/max").InnerText, out maxLogCount);
            }

            //get sms config folder details
            defaultLogPath = dataDictionary.SelectSingleNode("//variables/variable[@name='LogPath']").Attributes["default"].Value;
            ldfVersion = dataDictionary.SelectSingleNode("//sms").Attributes["version"].Value;
            configFolder = dataDictionary.SelectSingleNode("//folders/scncfg").InnerText;
            pluginFolder = dataDictionary.SelectSingleNode("//folders/scnplg").InnerText;

            //Populate XPaths for SMS variables
            foreach (XmlNode node in dataDictionary.SelectNodes("//variables/variable")) {
                String smsVarName = node.Attributes["name"].Value;
                // Only the first variable with a given name is recorded, and duplicates are
                // skipped. Every variable must carry an "xpath" attribute.
                if (!VariableXPaths.ContainsKey(smsVarName)) {
                    VariableXPaths.Add(smsVarName, node.Attributes["xpath"].Value);
                }
            }
        }

        private ObservableCollection<ParameterValue> managementProtocols = new ObservableCollection<ParameterValue>();
        /// <summary>
        /// Collection of memanagement protocol configured
        /// </summary>
        /// 
        public ObservableCollection<ParameterValue> ManagementProtocols {
            get { return managementProtocols; }
            set { managementProtocols = value; }
        }

        private ObservableCollection<ParameterValue> recurrentIntervals = new ObservableCollection<ParameterValue>();
        /// <summary>
        /// Collection of scheduel exection frequency configured
        /// </summary>
        /// 
        public ObservableCollection<ParameterValue> RecurrentIntervals {
            get { return recurrentIntervals; }
            set { recurrentIntervals = value; }
        }

        private ObservableCollection<ParameterValue> bestManagementModeOrders = new ObservableCollection<ParameterValue>();
        /// <summary>
        /// Collection of management protocol fallback order configured
        /// </summary>
        public ObservableCollection<ParameterValue> BestManagementModeOrders {
            get { return bestManagementModeOrders; }
        }

        private int maxRuleCount;
        /// <summary>
        /// Maximum rule count
        /// </summary>
        public int MaxRuleCount {
            get { return maxRuleCount; }
        }

        private string supportedToolVersion = string.Empty;
        /// <summary>
        /// Supported SMS version like SMS_7x.xx.12346.0
        /// </summary>
        public string SupportedToolVersion {
            get { return supportedToolVersion; }
        }


        private ObservableCollection<ParameterValue> executionModes = new ObservableCollection<ParameterValue>();
        /// <summary>
        /// Collection of SMS tool execution modes.
        /// </summary>
        public ObservableCollection<ParameterValue> ExecutionModes {
            get { return executionModes; }
        }

        private string ldfVersion;
        /// <summary>
        /// SMS LDF version like 1.3
        /// </summary>
        public string LDFVersion {
            get { return ldfVersion; }
        }

        /// <summary>
        /// Flags set through the setters are not read from the dictionary, and Populate leaves them
        /// unchanged.
        /// </summary>
        private bool isRunAsService = true;
        /// <summary>
        /// SMS running as service or not
        /// </summary>
        public bool IsRunAsService {
            get { return isRunAsService; }
            set { isRunAsService = value; }
        }

        /// <summary>
        /// These defaults are 50, 1 and 5000, and they apply only when the dictionary has no
        /// LogFileCount variable.
        /// </summary>
        private int defaultLogCount = 50;
        /// <summary>
        /// Default log couts for sms logs
        /// </summary>
        public int DefaultLogCount {
            get { return defaultLogCount; }
        }


        private int minLogCount = 1;
        /// <summary>
        /// Minimum log count for sms logs
        /// </summary>
        public int MinLogCount {
            get { return minLogCount; }
        }


        private int maxLogCount = 5000;
        /// <summary>
        /// Maximum log count for sms logs
        /// </summary>
        public int MaxLogCount {
            get { return maxLogCount; }
        }

        private string defaultLogPath;
        /// <summary>
        /// Default SMS  log path
        /// </summary>
        public string DefaultLogPath {
            get { return defaultLogPath; }
        }

        private string pluginFolder;
        /// <summary>
        /// SMS plugin folder
        /// </summary>
        public string PluginFolder {
            get { return pluginFolder; }
        }

        private string configFolder;
        /// <summary>
        /// SMS config folder
        /// </summary>
        public string ConfigFolder {
            get { return configFolder; }
        }

        private bool eventOnPackageDownload = true;
        /// <summary>
        /// Event based on package downlaod
        /// </summary>
        public bool EventOnPackageDownload {
            get { return eventOnPackageDownload; }
            set { eventOnPackageDownload = value; }
        }

        private bool isSaved = false;
        /// <summary>
        /// Is global data saved or not
        /// </summary>
        public bool IsSaved {
            get { return isSaved; }
            set { isSaved = value; }
        }
    }
}
