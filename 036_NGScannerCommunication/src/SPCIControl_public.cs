using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using SPCITrans;
using MeltaLor;

namespace NGScannerCommunication
{
    /// <summary>
    /// Class to manage interaction with SPCI Scanners
    /// </summary>
    public partial class SPCIControl
    {
        /// <summary>
        /// Default paramter range size
        /// </summary>
        public static readonly int DEFAULT_PARAM_RANGE_SIZE = 100;

        /// <summary>
        /// Maximum parameter id
        /// </summary>
        private static readonly int MAX_PARAM_ID = 1023;

        /// <summary>
        /// Object for synchronization
        /// </summary>
        static object syncObj = new object();

        /// <summary>
        /// Logger Object
        /// </summary>
        static Logger logger = Logger.Instance();

        /// <summary>
        /// Private constructor
        /// </summary>
        private SPCIControl()
        {
            // The control is a single shared instance, so every scanner goes through the same
            // transport object and dictionaries, guarded by syncObj.
            this.spciTrans = SpciTrans.Instance();
            this.contextCollection = new Dictionary<SPCIScanner, SerialCommContext>();
            this.asyncCallDataCollection = new Dictionary<SPCIScanner, SPCIAsyncCallData>();
        }

        /// <summary>
        /// Get handle to single instance
        /// </summary>
        /// <returns></returns>
        public static SPCIControl Instance()
        {
            // The lock keeps two threads calling Instance at the same time from each creating
            // their own control.
            lock (syncObj)
            {
                // Check if an instance was created already.
                if (instance == null)
                {
                    instance = new SPCIControl();
                }
            }

            return instance;
        }

        /// <summary>
        /// Get an instance of SPCIScanner
        /// </summary>
        /// <param name="portNumber">Port number where SPCIScanner is connected</param>
        /// <param name="scanner">SPCIScanner instance</param>
        /// <returns>SPCIStatus</returns>
        public SPCIStatus GetScanner(int portNumber, out SPCIScanner scanner)
        {
            scanner = null;
            SPCIStatus retStatus;
            SerialCommContext context;

            // The steps run in order: open, initialize, read firmware. A scanner object is only
            // created once all three succeed.
            if (spciTrans.OpenDevice(portNumber, out context) == DeviceOpenStatus.Success)
            {
                if (spciTrans.InitializeSPCI(ref context))
                {
                    string firmwareVersion;

                    if (spciTrans.GetFirmwareVersion(context, out firmwareVersion))
                    {
                        // The scanner is a dictionary key, so later lookups work only with this
                        // same object or one that compares equal to it.
                        scanner = new SPCIScanner(portNumber, firmwareVersion);

                        // Store context against scanner in internal collection
                        lock (syncObj)
                        {
                            // The indexer overwrites any context already stored for an equal
                            // scanner instead of throwing.
                            contextCollection[scanner] = context;
                        }

                        retStatus = SPCIStatus.Success;
                    }
                    else
                    {
                        // Initialization or firmware read failed after the port opened, so the
                        // device is closed here to free the port before returning.
                        spciTrans.CloseDevice(context);
                        retStatus = SPCIStatus.FailedToGetFirmwareVersion;
                    }
                }
                else
                {
                    spciTrans.CloseDevice(context);
                    retStatus = SPCIStatus.FailedToInitializeSPCI;
                }
            }
            else
            {
                retStatus = SPCIStatus.FailedToOpenDevice;
            }

            logger.Log(LogPriority.DEBUG, string.Format("GetScanner COM Port = {0}, Status = {1}", portNumber, retStatus));
            // Firmware is logged only on success, since scanner is still null on every failure
            // path.
            if (retStatus == SPCIStatus.Success && scanner != null)
            {
                logger.Log(LogPriority.DEBUG, scanner.Firmware);
            }

            return retStatus;
        }

        /// <summary>
        /// Release an instance of SPCIScanner
        /// </summary>
        /// <param name="scanner">SPCIScanner instance</param>
        /// <returns>SPCIStatus</returns>
        public SPCIStatus ReleaseScanner(SPCIScanner scanner)
        {
            SPCIStatus retStatus;
            SerialCommContext context;

            // An unknown or already released scanner gives SPCIScannerObjectNotValid and does not
            // touch the device.
            if (GetContext(scanner, out context))
            {
                if (spciTrans.CloseDevice(context))
                {
                    retStatus = SPCIStatus.Success;
                }
                else
                {
                    retStatus = SPCIStatus.FailedToCloseDevice;
                }

                // Remove context entry for this scanner in internal collection
                lock (syncObj)
                {
                    // The entry is removed even when closing failed, so a scanner whose close
                    // failed can't be used or released again.
                    contextCollection.Remove(scanner);
                }
            }
            else
            {
                retStatus = SPCIStatus.SPCIScannerObjectNotValid;
            }

            logger.Log(LogPriority.DEBUG, string.Format("ReleaseScanner Status = {0}", retStatus));

            return retStatus;
        }

        /// <summary>
        /// Get configuration of the scanner
        /// </summary>
        /// <param name="scanner">SPCIScanner instance</param>
        /// <param name="isCurrent">To get the current scanner configuration</param>
        /// <param name="configuration">Configuration string that will contain attribute list in XML 
        /// format</param>
        /// <returns>SPCIStatus</returns>
        public SPCIStatus GetConfiguration(SPCIScanner scanner, bool isCurrent, out string configuration)
        {
            configuration = string.Empty;
            SPCIStatus retStatus = SPCIStatus.GenericFailure;
            SerialCommContext context;

            if (GetContext(scanner, out context))
            {
                Dictionary<UInt16, ParamSendValue> paramValues;

                // The transport flag is the opposite of isCurrent, so asking for the current
                // configuration passes false.
                if (spciTrans.GetAllParameters(context, !isCurrent, out paramValues))
                {
                    configuration = ConstructXmlAttributeData(paramValues);
                    retStatus = SPCIStatus.Success;
                }
                else
                {
                    retStatus = SPCIStatus.FailedToGetConfiguration;
                }
            }
            else
            {
                retStatus = SPCIStatus.SPCIScannerObjectNotValid;
            }

            logger.Log(LogPriority.INFORMATION, string.Format("GetConfiguration Status = {0}, Configuration = {1}", retStatus, configuration));

            return retStatus;
        }

        /// <summary>
        /// Get value of a parameter in scanner
        /// </summary>
        /// <param name="scanner">SPCIScanner instance</param>
        /// <param name="parameterId">Parameter Id whose value is to be retrieved</param>
        /// <param name="configuration">Configuration string that contains parameter value in XML 
        /// format</param>
        /// <returns>SPCIStatus</returns>
        public SPCIStatus GetParameter(SPCIScanner scanner, int parameterId, out string configuration)
        {
            configuration = string.Empty;
            SPCIStatus retStatus = SPCIStatus.GenericFailure;
            SerialCommContext context;

            if (GetContext(scanner, out context))
            {
                Dictionary<UInt16, ParamSendValue> paramValues;
                ParamSendValue paramSendValue;

                if (spciTrans.GetParameter(context, parameterId, out paramSendValue))
                {
                    paramValues = new Dictionary<UInt16, ParamSendValue>();
                    // The cast to UInt16 assumes parameterId fits in 0 to 65535; a larger or
                    // negative value wraps around.
                    paramValues.Add((UInt16)parameterId, paramSendValue);
                    configuration = ConstructXmlAttributeData(paramValues);
                    retStatus = SPCIStatus.Success;
                }
                else
                {
                    retStatus = SPCIStatus.FailedToGetConfiguration;
                }
            }
            else
            {
                retStatus = SPCIStatus.SPCIScannerObjectNotValid;
            }

            logger.Log(LogPriority.DEBUG, string.Format("GetParameter status = {0}, configuration = {1}", retStatus, configuration));

            return retStatus;
        }

        /// <summary>
        /// Configure scanner
        /// </summary>
        /// <param name="scanner">SPCIScanner instance</param>
        /// <param name="configString">Configuration string that will contain attribute list in XML 
        /// format</param>
        /// <param name="configFilepath">Configuration file path from which a configuration string 
        /// will be constructed</param>
        /// <param name="isPersistent">Whether to write parameters persistently in non-volatile 
        /// memory</param>
        /// <returns>SPCIStatus</returns>
        public SPCIStatus ConfigureScanner(SPCIScanner scanner, ref string configString, string configFilepath, bool isPersistent)
        {
            SPCIStatus retStatus = SPCIStatus.GenericFailure;
            SerialCommContext context;

            if (GetContext(scanner, out context))
            {
                // An inline string takes priority; the file is read only when the string is null
                // or empty.
                if (string.IsNullOrEmpty(configString))
                {
                    if (configFilepath != null  && configFilepath.Trim() != string.Empty)
                    {
                        if (!ReadConfigurationData(configFilepath, out configString))
                        {
                            retStatus = SPCIStatus.FailedToReadConfigFile;
                        }
                    }
                    else
                    {
                        retStatus = SPCIStatus.ConfigFilepathNotSpecified;
                    }
                }
                
                // This block runs only when no FailedToReadConfigFile or
                // ConfigFilepathNotSpecified status was set above.
                if (retStatus == SPCIStatus.GenericFailure && configString != null)
                {
                    List<ParamSendValue> paramSendValueList;
                    // Malformed XML stops the write, so no partial parameter list is sent.
                    Dictionary<UInt16, ParamSendValue> paramValues;
                    if (!ConstructParamSendValueList(configString, out paramSendValueList))
                    {
                        retStatus = SPCIStatus.FailedToConfigureScanner;
                    }
                    else if (spciTrans.SetParameters(context, paramSendValueList, isPersistent, out paramValues))
                    {
                        // On success the caller's ref string is replaced with the XML for the
                        // values the scanner returned.
                        configString = ConstructXmlAttributeData(paramValues);
                        retStatus = SPCIStatus.Success;
                    }
                    else
                    {
                        retStatus = SPCIStatus.FailedToConfigureScanner;
                    }
                }           
            }
            else
            {
                retStatus = SPCIStatus.SPCIScannerObjectNotValid;
            }

            logger.Log(LogPriority.INFORMATION, string.Format("ConfigureScanner status = {0} configuration = {1}", retStatus, configString));

            return retStatus;
        }

        /// <summary>
        /// Configure scanner asynchronously. Runs the configuration in another thread, raises
        /// progress events while running and a completion event upon completion.
        /// </summary>
        /// <param name="userState">User state that is passed as it is to the event handlers for 
        /// identification</param>
        /// <param name="scanner">SPCIScanner instance</param>
        /// <param name="configString">Configuration string that will contain attribute list in XML 
        /// format</param>
        /// <param name="configFilepath">Configuration file path from which a configuration string 
        /// will be constructed</param>
        /// <param name="isPersistent">Whether to write parameters persistently in non-volatile 
        /// memory</param>
        /// <returns>Whether asynchronous task was created or not</returns>
        public bool ConfigureScannerAsync(object userState, SPCIScanner scanner, string configString, string configFilepath, bool isPersistent)
        {
            return ConfigureScannerAsync(userState, scanner, configString, configFilepath, isPersistent, DEFAULT_PARAM_RANGE_SIZE);
        }

        /// <summary>
        /// Configure scanner asynchronously. Runs the configuration in another thread, raises
        /// progress events while running and a completion event upon completion.
        /// </summary>
        /// <param name="userState">User state that is passed as it is to the event handlers for 
        /// identification</param>
        /// <param name="scanner">SPCIScanner instance</param>
        /// <param name="configString">Configuration string that will contain attribute list in XML 
        /// format</param>
        /// <param name="configFilepath">Configuration file path from which a configuration string 
        /// will be constructed</param>
        /// <param name="isPersistent">Whether to write parameters persistently in non-volatile 
        /// memory</param>
        /// <param name="paramRangeSize">Size of parameter range that is grouped for communication 
        /// with the scanner</param>
        /// <returns>Whether asynchronous task was created or not</returns>
        public bool ConfigureScannerAsync(object userState, SPCIScanner scanner, string configString, string configFilepath, bool isPersistent, int paramRangeSize)
        {
            // A background thread does not keep the process alive, so the write may stop partway
            // if the application exits.
            Thread configureScannerNewThread = new Thread(new ParameterizedThreadStart(ConfigureScanner));
            configureScannerNewThread.IsBackground = true;
            // The caller's culture is copied so that number formatting and messages on the worker
            // match the calling thread.
            configureScannerNewThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            configureScannerNewThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            SPCIAsyncCallData asyncCallData = new SPCIAsyncCallData(userState, scanner, configString, configFilepath, paramRangeSize);
            asyncCallData.IsPersistent = isPersistent;
            try
            {
                // Store async call data against scanner in internal collection
                lock (syncObj)
                {
                    // Only one entry is kept per scanner, so starting a second write overwrites
                    // the first one's data, and whichever worker finishes first removes the entry.
                    this.asyncCallDataCollection[scanner] = asyncCallData;
                }
                // Start can throw, for example when the system can't create another thread; in
                // that case false is returned and no event is raised.
                configureScannerNewThread.Start(asyncCallData);
                return true;
            }
            catch (Exception ex)
            {
                // Log exception
                Logger.Instance().Log(ex);
                return false;
            }
        }

        /// <summary>
        /// Event that is notified when ConfigureScannerAsync does some progress
        /// </summary>
        public event ConfigureSPCIScannerProgressChangedEventHandler ConfigureScannerProgressChanged;

        /// <summary>
        /// Event that is notified when ConfigureScannerAsync is completed
        /// </summary>
        public event SPCIAsyncCompletedEventHandler ConfigureScannerCompleted;
    }
}
