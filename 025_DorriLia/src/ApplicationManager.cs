/*
 * Manages remote scanners through the RSM channel: it builds a scanner object from a plugin and
 * copies a source scanner's parameter values into it, signals scanner states with LED and beeper
 * codes, reads scanner attributes (config name, RSM level, identity, ADF version, multipoint), and
 * decides whether several scanners can share one plugin. The state methods feed into
 * ScannerFlashBeep, which chooses between two forms of ControlBeeperLED. SetRSMScannerStateAsync
 * does nothing unless the scanner's IsRSM2 is set, and in the shown code only RefreshConfigName
 * sets it. RefreshConfigName therefore has to run before asynchronous state signals can reach a
 * scanner. PluginObj and ScannerObj hold the most recent GetScannerObject inputs and results and
 * are shared by every caller.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Win32;

using NGWebServiceManager;
using MeltaLor;
using NGScannerCommunication;
using BelveDex;
using NGPRGDefMachine;
using NGDLParsingCodec;
using NGMDFCodec;
using RentaNex;
using NGStatistics;
using NGReportGen;
using NGSFDManager;
using PelveMex;

using NLog;

namespace DorriLia
{
    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        /// <summary>
        /// Counts ScannersFound events, not scanners: one event reporting five scanners adds one.
        /// It is used to run the registry-size check once every
        /// TriggerForScannerEntriesInRegistryInterval events.
        /// </summary>
        private int sessionConnectedScanner;
        private static Dictionary<string, int> BeeperLEDCodesLS4278 = new Dictionary<string, int>();
        private static Dictionary<string, int> BeeperLEDCodesLS3578 = new Dictionary<string, int>();
        private const string Family_DS1001 = "DS1001";
        private const string Family_BT = "BT";
        private Dictionary<int, List<PRGDescription>> ParameterDictionary;
        private static string APP_UPDATE_MANIFEST_FILE;
        private NGWebServiceManager.WebServiceManager.WebServiceQueryStartedEventHandler ws_WebServiceQueryStartedEvent;
        private NGWebServiceManager.WebServiceManager.URLAvailableEventHandler ws_AppUpdateManifestURLAvailableEvent;
        private NGWebServiceManager.WebServiceManager.LanguageListAvailableEventHandler ws_LanguageListAvailableEvent;
        private NGWebServiceManager.WebServiceManager.PluginListAvailableEventHandler ws_AllPluginsListAvailableEvent;
        private NGWebServiceManager.WebServiceManager.PluginListAvailableEventHandler ws_PluginListByFamilyAvailableEvent;
        private NGWebServiceManager.WebServiceManager.PluginListAvailableEventHandler ws_PluginListByModelAvailableEvent;
        private NGWebServiceManager.WebServiceManager.PluginListAvailableEventHandler ws_PluginListByModelandFirmwareVersionAvailableEvent;
        private NGWebServiceManager.WebServiceManager.DownLoadListEventHandler ws_DownLoadListEvent;
        private NGWebServiceManager.WebServiceManager.DownLoadListEventHandler ws_AppUpdateManifestDownLoadEvent;
        private NGWebServiceManager.WebServiceManager.DownloadListProgressEventHandler ws_DownloadListProgressEvent;
        private NGWebServiceManager.WebServiceManager.OnErrorEventHandler ws_ErrorEvent;
        private static ApplicationManager _AppManager;
        private Thread memoryManagerThread;
        /// <summary>
        /// 1024 × 1024 bytes.
        /// </summary>
        private const long megaByte = 1048576L;
        public bool IsC4URunning;
        private static int retrievedDefaultConfigCount;
        private Version _defaultConfigVersion;
        private List<Version> _compatibleConfigVersions;
        private Version _specialConfigVersion;
        private List<string> _specilConfigScannerModels;
        private static List<string> _discontinuedPlugins;
        private static List<Version> _compatiblePluginVersions;
        private bool isClosed;
        private bool _restartOnApplicationExit;
        private RentaNex.SMSPackageManager smsPackageManager;
        private NGStatistics.StatisticsManager statisticsManager;
        private NGSFDManager.SFDManager sfdManager;
        private NGScannerCommunication.RSMControl rsmControl;
        private DSLManager dsl;
        private FlexiScriptManager fsm;
        private ScanToneManager scantonemanager;
        private NGScannerCommunication.SPCIControl spciControl;
        private MeltaLor.UtilityExceptionLists utilityExceptions;
        private List<string> _exScanerForBarcodePrint;
        private List<string> _exScanerForDataView;
        private List<string> _exNamesForConfigName;
        private object mainWindowObject;
        private bool isDSLTabOpen;
        private DSLManager dslDataBinder;
        private MeltaLor.ScannerEx dataViewScanner;
        /// <summary>
        /// Shared by every method here. Each method logs its name through GetFunctionName, and
        /// failures append the exception message.
        /// </summary>
        public static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #region RSM functions
        /// <summary>
        /// Overwritten by each GetScannerObject call, so they always describe the latest request,
        /// including a failed one.
        /// </summary>
        private ScannerPlugInVersion PluginObj = null;
        private Scanner ScannerObj = null;

        /// <summary>
        /// Asks the manager to build a scanner for the plugin. PluginObj is assigned before the
        /// call, so it keeps the plugin even when the build throws or yields null. Every failure
        /// returns null rather than throwing.
        /// </summary>
        public Scanner GetScannerObject(ScannerPlugInVersion selectedPlugin)
        {
            try
            {
                PluginObj = selectedPlugin;
                ScannerObj = GetManager().GetScanner(PluginObj, null);
                if (ScannerObj != null)
                {
                    return ScannerObj;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a new scanner built from destinationPlugin, with the source's current values
        /// written into parameters whose group key and ID match. It returns null if either argument
        /// is null, or if anything throws, including when the destination scanner cannot be built.
        /// The source scanner is read but never modified.
        /// </summary>
        public Scanner CompareScannerObjects(Scanner sourceScanner, ScannerPlugInVersion destinationPlugin)
        {
            Scanner scanner;

            try
            {
                if ((sourceScanner == null) || (destinationPlugin == null))
                {
                    scanner = null;
                }
                else
                {
                    // A null result here throws on the first group lookup, and the outer catch
                    // turns that into a null return.
                    Scanner scannerObject = GetScannerObject(destinationPlugin);

                    // The four lists collect per-group differences as the loops run. Source-only
                    // groups go to DiffInSourceScanner, destination-only groups and parameters go
                    // to DiffInDestinationScanner, and changed or unchanged parameters go to the
                    // two Resultant lists.
                    List<RawParameterGroup> DiffInSourceScanner = new List<RawParameterGroup>();
                    List<RawParameterGroup> DiffInDestinationScanner = new List<RawParameterGroup>();
                    List<RawParameterGroup> ResultantScannerTrue = new List<RawParameterGroup>();
                    List<RawParameterGroup> ResultantScannerFalse = new List<RawParameterGroup>();

                    foreach (string groupKey in sourceScanner.RawParameterGroups.Keys)
                    {

                        // Groups are paired by key. A source group missing from the destination is
                        // recorded whole at the else branch.
                        if (scannerObject.RawParameterGroups.ContainsKey(groupKey))
                        {
                            RawParameterGroup rowDataScanner = scannerObject.RawParameterGroups[groupKey];
                            RawParameterGroup sourceGroup = sourceScanner.RawParameterGroups[groupKey];

                            RawParameterGroup emptyDiff = new RawParameterGroup();
                            RawParameterGroup sameData = new RawParameterGroup();
                            RawParameterGroup removedParam = new RawParameterGroup();

                            // Every source parameter is compared with every destination parameter
                            // by ID, so the cost is the product of the two group sizes.
                            foreach (Parameter parameterS in sourceGroup.Parameters)
                            {
                                foreach (Parameter par in rowDataScanner.Parameters)
                                {
                                    if (par.ID.Equals(parameterS.ID))
                                    {
                                        // When the values differ, the source value is written into
                                        // the destination. For example, a source value of 5
                                        // against a destination value of 3 leaves the destination
                                        // at 5 and lists the parameter under sameData.
                                        if (par.CurrentValue.Value != parameterS.CurrentValue.Value)
                                        {
                                            // The lookup again finds the first destination
                                            // parameter with this ID and replaces its CurrentValue
                                            // object with the source's object.
                                            scannerObject.RawParameterGroups[groupKey].Parameters.Where((Parameter x) => x.ID.Equals(parameterS.ID)).FirstOrDefault().CurrentValue = parameterS.CurrentValue;

                                            // The header fields are copied from the source group
                                            // only while they still equal the empty string.
                                            if (sameData.CategoryName == "")
                                            {
                                                sameData.CategoryName = sourceGroup.CategoryName;
                                            }
                                            if (sameData.Title == "")
                                            {
                                                sameData.Title = sourceGroup.Title;
                                            }
                                            if (sameData.SubTitle == "")
                                            {
                                                sameData.SubTitle = sourceGroup.SubTitle;
                                            }

                                            sameData.Parameters.Add(parameterS);
                                        }
                                        else
                                        {
                                            // Parameters whose values already match go here, and
                                            // the header is filled when it is null or empty.
                                            if (string.IsNullOrEmpty(removedParam.CategoryName))
                                            {
                                                removedParam.CategoryName = sourceGroup.CategoryName;
                                            }
                                            if (string.IsNullOrEmpty(removedParam.Title))
                                            {
                                                removedParam.Title = sourceGroup.Title;
                                            }
                                            if (string.IsNullOrEmpty(removedParam.SubTitle))
                                            {
                                                removedParam.SubTitle = sourceGroup.SubTitle;
                                            }
                                            removedParam.Parameters.Add(parameterS);
                                        }
                                    }

                                }
                            }

                            // Both collecting groups are added for every matched key, even when
                            // they end up holding no parameters. emptyDiff is always added without
                            // content.
                            ResultantScannerFalse.Add(sameData);
                            ResultantScannerTrue.Add(removedParam);
                            DiffInSourceScanner.Add(emptyDiff);

                        }
                        else
                        {
                            DiffInSourceScanner.Add(sourceScanner.RawParameterGroups[groupKey]);
                        }
                    }

                    // Called on the merged object after all matched values have been copied and
                    // before the destination-side pass.
                    GetManager().DecodeSynapseBuffer(scannerObject, string.Empty);

                    // The second pass walks the destination groups to find parameters the source
                    // group does not hold.
                    foreach (string groupKey in scannerObject.RawParameterGroups.Keys)
                    {
                        if (sourceScanner.RawParameterGroups.ContainsKey(groupKey))
                        {
                            RawParameterGroup destinationGroup = scannerObject.RawParameterGroups[groupKey];
                            RawParameterGroup sourceGroup = sourceScanner.RawParameterGroups[groupKey];

                            RawParameterGroup diffData = new RawParameterGroup();

                            foreach (Parameter temp in destinationGroup.Parameters)
                            {
                                // Contains uses Parameter's own equality, not the ID match used in
                                // the first pass.
                                if (!sourceGroup.Parameters.Contains(temp))
                                {
                                    // Here the header is filled only while it is null, unlike the
                                    // empty-string tests used above.
                                    if (diffData.CategoryName == null)
                                    {
                                        diffData.CategoryName = destinationGroup.CategoryName;
                                    }
                                    if (diffData.Title == null)
                                    {
                                        diffData.Title = destinationGroup.Title;
                                    }
                                    if (diffData.SubTitle == null)
                                    {
                                        diffData.SubTitle = destinationGroup.SubTitle;
                                    }
                                    diffData.Parameters.Add(temp);
                                }
                            }

                            DiffInDestinationScanner.Add(diffData);
                        }
                        else
                        {
                            DiffInDestinationScanner.Add(scannerObject.RawParameterGroups[groupKey]);
                        }
                    }
                    // The result is the destination object with the copied values.
                    scanner = scannerObject;
                }
            }
            catch (Exception)
            {
                scanner = null;
            }

            return scanner;
        }

        /// <summary>
        /// Handles discovery: each found scanner is sent the Found signal asynchronously, so only
        /// RSM2 scanners react. If the interval were 10, the 10th, 20th and 30th events would each
        /// check the registry and, when there are too many entries, raise the warning event.
        /// </summary>
        private void rsmControl_ScannersFound(object sender, RSMScannerDiscoveryArgs e)
        {
            foreach (MeltaLor.RSMScanner scanner in e.Scanners)
            {
                SetRSMScannerStateAsync(scanner, MeltaLor.GlobalEnumerations.RSMScannerStates.Found);
            }
            sessionConnectedScanner++;
            if ((sessionConnectedScanner % TriggerForScannerEntriesInRegistryInterval) == 0)
            {
                if (IsTooManyScannerEntriesInRegistry())
                {
                    IxmeRel.GetManager().TooManyScannerEntriesInRegistryEventRaiser();
                }
            }
           
        }

        /// <summary>
        /// Reads the DeviceClass property in lower case. A class containing "cordless" counts
        /// unless it also contains "base". Otherwise "bluetooth imager" or "wireless imager"
        /// counts. For example, "Cordless Scanner" gives true, "Cordless Base" gives false, and a
        /// scanner without the property gives false.
        /// </summary>
        public bool IsBluetoothScanner(RSMScanner ScannerItem)
        {
            if (ScannerItem.Properties.ContainsKey("DeviceClass"))
            {
                string deviceClass = ScannerItem.Properties["DeviceClass"].ToLower();

                if (deviceClass.Contains("cordless")) //1.Cordless scanner  //2.Cordless imager
                {
                    // The cordless test comes first, so "cordless base" is false even if a later
                    // phrase would match.
                    return !deviceClass.Contains("base");
                }
                else if (deviceClass.ToLower().Contains("bluetooth imager") || deviceClass.ToLower().Contains("wireless imager")) //3.Bluetooth Imager
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only RSM2 scanners are signalled; for others the call returns without doing anything.
        /// The worker thread copies the caller's culture settings. Scanner, state and delay are
        /// bundled into one RSMCompositeScanner because ParameterizedThreadStart passes a single
        /// object.
        /// </summary>
        public void SetRSMScannerStateAsync(RSMScanner scanner, MeltaLor.GlobalEnumerations.RSMScannerStates state, int delay)
        {
            if (scanner.IsRSM2)
            {
                Thread blueThread = new Thread(new ParameterizedThreadStart(SetRSMScannerStateSync));
                blueThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                blueThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                RSMCompositeScanner commandData = new RSMCompositeScanner();
                commandData.Scanner = scanner;
                commandData.State = state;
                commandData.Delay = delay;
                blueThread.Start(commandData);
            }
        }

        public void SetRSMScannerStateAsync(RSMScanner scanner, MeltaLor.GlobalEnumerations.RSMScannerStates state)
        {
            // The default delay is 200 ms before the signal is sent.
            SetRSMScannerStateAsync(scanner, state, 200);
        }

        /// <summary>
        /// Models starting with "MP" or "DS4801" get five times the requested delay in the worker.
        /// A null Model throws.
        /// </summary>
        public bool IsSlowScanner(RSMScanner rsmScanner)
        {
            return rsmScanner.Model.StartsWith("MP") || rsmScanner.Model.StartsWith("DS4801");
        }

        public void SetRSMScannerStateSync(RSMScanner scanner, MeltaLor.GlobalEnumerations.RSMScannerStates state)
        {
            // A delay of 0 skips the sleep, so the signal is sent at once on the calling thread.
            SetRSMScannerStateSync(scanner, state, 0);
        }

        /// <summary>
        /// Runs the same worker as the asynchronous path, but on the current thread and for any
        /// scanner, RSM2 or not.
        /// </summary>
        public void SetRSMScannerStateSync(RSMScanner scanner, MeltaLor.GlobalEnumerations.RSMScannerStates state, int delay)
        {
            RSMCompositeScanner rsmObj = new RSMCompositeScanner();
            rsmObj.Delay = delay;
            rsmObj.Scanner = scanner;
            rsmObj.State = state;
            SetRSMScannerStateSync(rsmObj);
        }

        /// <summary>
        /// Runs the worker steps in order: wait, choose the state, build the LED and beeper code
        /// list, and send it. Every exception is logged and swallowed, which matters because this
        /// also runs as the body of a thread started by SetRSMScannerStateAsync.
        /// </summary>
        private void SetRSMScannerStateSync(object Data)
        {
            try
            {

                MeltaLor.GlobalEnumerations.RSMScannerStates scannerState = ((RSMCompositeScanner)Data).State;
                // The wait is multiplied for slow models: a delay of 200 ms becomes 1000 ms for a
                // DS4801 and stays 200 ms otherwise.
                if (((RSMCompositeScanner)Data).Delay > 0)
                {
                    if (IsSlowScanner(((RSMCompositeScanner)Data).Scanner))
                    {
                        System.Threading.Thread.Sleep(((RSMCompositeScanner)Data).Delay * 5);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(((RSMCompositeScanner)Data).Delay);
                    }
                }
                RSMScanner Scanner = ((RSMCompositeScanner)Data).Scanner;

                // For Bluetooth scanners, Found is replaced by FoundBluetoothConnecting, which
                // also clears the red LED before the green fast blink.
                if (IsBluetoothScanner(Scanner) && scannerState == MeltaLor.GlobalEnumerations.RSMScannerStates.Found)
                {
                    scannerState = MeltaLor.GlobalEnumerations.RSMScannerStates.FoundBluetoothConnecting;
                }

                List<BeeperLEDCode> ToneActionPCA = new List<BeeperLEDCode>();

                switch (scannerState)
                {
                    case GlobalEnumerations.RSMScannerStates.Found:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkFast);
                        // TimeSpan(1000000) is one million 100-ns ticks, which is 100 ms. The
                        // TimeSpan(100000) used by the error states below is 10 ms.
                        // ScannerFlashBeep replaces either value with 1 s for Bluetooth scanners.
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(1000000));
                        break;
                    case GlobalEnumerations.RSMScannerStates.FoundBluetoothConnecting:

                        if (IsBluetoothScanner(Scanner))
                        {
                            ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDOff);
                            ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDBlinkOff);
                        }
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkFast);

                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(1000000));
                        break;
                    case GlobalEnumerations.RSMScannerStates.Programming:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkFast);
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(1000000));
                        break;
                    case GlobalEnumerations.RSMScannerStates.UpdateCompleted:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkVeryFast);
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(1000000));
                        break;
                    // Ends with the green LED steady on after both blinks and the red LED are
                    // cleared.
                    case GlobalEnumerations.RSMScannerStates.NewScannerIdentified:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDBlinkOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDOn);
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(1000000));
                        break;
                    // Clears both blinks and both LEDs, leaving the scanner dark.
                    case GlobalEnumerations.RSMScannerStates.InvokingReset:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDBlinkOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDOff);
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(1000000));
                        break;
                    case GlobalEnumerations.RSMScannerStates.UpdateInProgress:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkFast);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.HighMedLowHighMedLow);
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(100000));
                        break;
                    case GlobalEnumerations.RSMScannerStates.MultipointPartialSyncFailure:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.HighMedLowHighMedLow);
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(100000));
                        break;
                    // Ends with a steady red LED after both blinks and the green LED are cleared.
                    case GlobalEnumerations.RSMScannerStates.FlashOperationError:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDBlinkOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDOn);
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(100000));
                        break;
                    case GlobalEnumerations.RSMScannerStates.NoContact:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkVeryFast);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDBlinkSlow);
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(100000));
                        break;
                    case GlobalEnumerations.RSMScannerStates.MultipointLockHalt:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkVeryFast);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDBlinkSlow);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.HighMedLowHighMedLow);
                        ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(100000));
                        break;
                    // This state alone checks the result: it sends up to three times, 300 ms
                    // apart, and stops at the first NoError. Every other state sends once and
                    // ignores the status.
                    case GlobalEnumerations.RSMScannerStates.ImageDecodeFail:
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.GreenLEDOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDOff);
                        ToneActionPCA.Add(NGScannerCommunication.BeeperLEDCode.RedLEDBlinkVeryFast);
                        for (int retry = 0; retry < 3; retry++)
                        {
                            if (ScannerFlashBeep(Scanner, ToneActionPCA, new TimeSpan(1000000)) == RSMStatus.NoError)
                            {
                                break;
                            }
                            System.Threading.Thread.Sleep(300);
                        }
                        break;
                }

                // Logged after any state, including a state with no case, for which nothing is
                // sent.
                logger.Info(GetFunctionName(this.GetType().Name, "SetRSMScannerStateSync"));
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, "SetRSMScannerStateSync") + ex.Message);
            }
        }

        /// <summary>
        /// The Bluetooth check comes before the null test but guards against null itself, because
        /// IsBluetoothScanner reads the scanner's properties. Bluetooth scanners always get a 1 s
        /// delay, whatever the caller passed.
        /// </summary>
        public NGScannerCommunication.RSMStatus ScannerFlashBeep(MeltaLor.RSMScanner scanner, List<NGScannerCommunication.BeeperLEDCode> codeList, TimeSpan delay)
        {
            if (scanner != null && IsBluetoothScanner(scanner))
            {
                delay = new TimeSpan(0, 0, 1); // 1s for Bluetooth scanners
            }

            if (scanner == null)
            {
                return RSMStatus.FailedToOpenCommunicationChannel;
            }
            else if (scanner.Model.Length > 8 && scanner.Model.Substring(0, 8).Contains("78"))
            {
                List<int> SpecialFlashBeepList = new List<int>();
                foreach (NGScannerCommunication.BeeperLEDCode FlBeCode in codeList)
                {
                    // Each code is mapped through the LEDCodeMap table for that action. The table
                    // is keyed by model prefix, and the first key that the upper-cased model
                    // starts with supplies the integer to send.
                    Dictionary<string, int> BeeperLEDCodes = null;

                    switch (FlBeCode)
                    {
                        case NGScannerCommunication.BeeperLEDCode.GreenLEDOn:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.GreenLEDOn;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.GreenLEDOff:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.GreenLEDOff;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.RedLEDOn:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.RedLEDOn;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.RedLEDOff:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.RedLEDOff;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.ShortLowHighHighBeepWithGreenLED:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.ShortLowHighHighBeepWithGreenLED;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.HighMedLowHighMedLow:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.HighMedLowHighMedLowBeeps;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.RedLEDBlinkVeryFast:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.RedLEDBlinkVeryFast;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.RedLEDBlinkSlow:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.RedLEDBlinkSlow;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.RedLEDBlinkOff:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.RedLEDBlinkOff;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkVeryFast:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.GreenLEDBlinkVeryFast;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkFast:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.GreenLEDBlinkFast;
                            break;
                        case NGScannerCommunication.BeeperLEDCode.GreenLEDBlinkOff:
                            BeeperLEDCodes = NGScannerCommunication.LEDCodeMap.GreenLEDBlinkOff;
                            break;
                        default:
                            BeeperLEDCodes = null;
                            break;
                    }

                    bool BeepCodeFound = false;
                    if (BeeperLEDCodes != null)
                    {
                        foreach (string key in BeeperLEDCodes.Keys)
                        {
                            if (scanner.Model.ToUpper().StartsWith(key))
                            {
                                SpecialFlashBeepList.Add(BeeperLEDCodes[key]);
                                BeepCodeFound = true;
                                break;
                            }
                        }
                    }

                    // Codes with no table, or with no matching prefix, fall back to the enum's own
                    // integer value, so the list keeps one entry per input code.
                    if (!BeepCodeFound)
                    {
                        SpecialFlashBeepList.Add((int)FlBeCode);
                    }
                }

                // This overload takes raw integers. The plain path below passes the enum list
                // unchanged.
                return RSMControl.ControlBeeperLED(scanner, SpecialFlashBeepList, delay);
            }
            else
            {
                return RSMControl.ControlBeeperLED(scanner, codeList, delay);
            }

        }

        /// <summary>
        /// Reads attributes 20011 and 616 in one request. Attribute 20011 sets IsRSM2 when its
        /// version is 2.0 or above, and attribute 616 becomes ConfigName. IsRSM2 is only ever set
        /// to true here, never cleared. This is the read side of the attribute written by
        /// SetConfigName.
        /// </summary>
        public NGScannerCommunication.RSMStatus RefreshConfigName(ref MeltaLor.RSMScanner scanner)
        {
            try
            {
                string response;
                if (RSMControl.GetScannerAttributes(scanner, "<attrib_list>20011,616</attrib_list>", out response) != RSMStatus.NoError)
                {
                    return RSMStatus.FailedGetScannerAttributes;
                }
                XmlDocument xmlBuf = new XmlDocument();
                // A null resolver keeps the parser from loading external entities or DTDs.
                xmlBuf.XmlResolver = null;
                try
                {
                    // "&#x3;" refers to a control character that XML 1.0 does not allow, so it is
                    // removed before parsing. A parse failure returns InvalidConfigName.
                    xmlBuf.InnerXml = response.Replace("&#x3;", string.Empty);
                    logger.Info(GetFunctionName(this.GetType().Name, "RefreshConfigName"));
                }
                catch (Exception ex)
                {
                    logger.Error(GetFunctionName(this.GetType().Name, "RefreshConfigName") + ex.Message);
                    return RSMStatus.InvalidConfigName;
                }

                // Only the children of the document's first node are scanned, so the attribute
                // elements must sit directly under the root.
                XmlNodeList attribList = xmlBuf.FirstChild.ChildNodes;
                foreach (XmlNode xmlNode in attribList)
                {
                    if (xmlNode.Name == "attribute")
                    {
                        if (xmlNode["id"].InnerText.Trim() == "20011")
                        {
                            // The comparison is against version 2.0. For example, "2.1" sets
                            // IsRSM2, "1.5" leaves it as it is, and "2" fails to parse as a
                            // Version and is ignored by the empty catch.
                            Version firstVersion = new Version(2, 0);
                            try
                            {
                                Version secondVersion = new Version(xmlNode["value"].InnerText);
                                if (secondVersion >= firstVersion)
                                {
                                    scanner.IsRSM2 = true;
                                }
                                logger.Info(GetFunctionName(this.GetType().Name, "RefreshConfigName"));
                            }

                            catch
                            {
                            }
                        }
                        // The method returns as soon as 616 is seen. If 616 comes before 20011 in
                        // the response, 20011 is never examined.
                        if (xmlNode["id"].InnerText.Trim() == "616")
                        {
                            string configName = xmlNode["value"].InnerText;
                            scanner.ConfigName = configName;
                            return RSMStatus.NoError;
                        }
                    }
                }

                logger.Info(GetFunctionName(this.GetType().Name, "RefreshConfigName") + RSMStatus.RequestAttributeNotListed.ToString());
                // Reached when 616 is absent. A missing id or value element throws and also ends
                // as RequestAttributeNotListed through the catch.
                return RSMStatus.RequestAttributeNotListed;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, "RefreshConfigName") + ex.Message + RSMStatus.RequestAttributeNotListed.ToString());
                return RSMStatus.RequestAttributeNotListed;
            }
        }

        /// <summary>
        /// Returns false if any scanner is a Bluetooth primary with multipoint enabled, and true
        /// otherwise, including for an empty list. Each primary costs one attribute query to the
        /// device.
        /// </summary>
        public bool IsBluetoothScannersFirmwareDownloadReady(List<RSMScanner> scannerList)
        {
            foreach (RSMScanner scanner in scannerList)
            {
                if (scanner.BluetoothState == BluetoothTypes.Primary && IsMultipoint(scanner))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Makes up to three queries of attributes 533 and 534, 300 ms apart. The first successful
        /// reply decides the answer: both the model and the serial number must appear in the reply
        /// text, ignoring case. Three failed queries or an exception give false.
        /// </summary>
        public bool IsScannerAlive(MeltaLor.RSMScanner scanner)
        {
            try
            {
                string response = "";
                for (int i = 0; i < 3; i++)
                {
                    if (RSMControl.GetScannerAttributes(scanner, "<attrib_list>533,534</attrib_list>", out response) == RSMStatus.NoError)
                    {
                        return response.ToLower().Contains(scanner.Model.ToLower()) && response.ToLower().Contains(scanner.SerialNumber.ToLower());
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(300);
                    }
                }
                logger.Info(GetFunctionName(this.GetType().Name, "IsScannerAlive"));
                return false;
            }
            catch
            {
            }
            return false;
        }

        //This method retrieves the ADF version running on the scanner
        public string GetScannerAdfVersion(MeltaLor.RSMScanner scanner)
        {
            try
            {
                string response = "";
                for (int i = 0; i < 3; i++)
                {
                    if (RSMControl.GetScannerAttributes(scanner, "<attrib_list>20035</attrib_list>", out response) == RSMStatus.NoError)
                    {
                        if (string.IsNullOrEmpty(response)) return null;

                        // Only the first <value> and </value> pair is used.
                        int start = response.IndexOf("<value>");
                        int end = response.IndexOf("</value>");
                        if (start != -1 && end != -1)
                        {
                            var versionDigits = response.Substring(response.IndexOf("<value>") + "<value>".Length, response.IndexOf("</value>") - response.IndexOf("<value>") - "<value>".Length);
                            if (versionDigits != null)
                            {
                                // A zero second digit is dropped. For example, "103" becomes "1.3"
                                // and "112" becomes "1.12". Fewer than three digits makes
                                // Substring throw, which is logged and returns null.
                                if (versionDigits.Substring(1, 1).Equals("0"))
                                    return (versionDigits.Substring(0, 1) + "." + versionDigits.Substring(2, 1));
                                else
                                    return (versionDigits.Substring(0, 1) + "." + versionDigits.Substring(1, 2));
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(300);
                }
                logger.Info(GetFunctionName(this.GetType().Name, "GetScannerAdfVersion"));
            } catch(Exception ex) {
                logger.Error(GetFunctionName(this.GetType().Name, "GetScannerAdfVersion") + ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Reads attribute 538 and returns true only when the first value element reads "true",
        /// ignoring case. Query failures, parse errors and a missing value all give false.
        /// </summary>
        public bool IsMultipoint(MeltaLor.RSMScanner scanner)
        {
            try
            {
                string response = "";
                if (RSMControl.GetScannerAttributes(scanner, "<attrib_list>538</attrib_list>", out response) == RSMStatus.NoError)
                {
                    XmlDocument mpXmlbuf = new XmlDocument();
                    mpXmlbuf.XmlResolver = null;
                    mpXmlbuf.InnerXml = response;
                    if (mpXmlbuf.GetElementsByTagName("value")[0].InnerText.ToLower() == "true")
                    {
                        return true;
                    }
                }
                logger.Info(GetFunctionName(this.GetType().Name, "IsMultipoint"));
            }
            catch
            {
            }
            return false;
        }

        public bool DisableMultipoint(MeltaLor.RSMScanner scanner, bool persistance)
        {
            try
            {
                // Writes attribute 538 as a flag set to False. The persistance argument is passed
                // straight to SetAttributes.
                RSMControl.SetAttributes(scanner, "<attrib_list><attribute><id>538</id><datatype>F</datatype><value>False</value></attribute></attrib_list>", persistance);

                logger.Info(GetFunctionName(this.GetType().Name, "DisableMultipoint"));
                // The result reflects only whether an exception occurred; the status of the write
                // is not checked.
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(GetFunctionName(this.GetType().Name, "DisableMultipoint") + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Decides whether all scanners in the list can be handled with one plugin, and returns
        /// through oldestPlugIn the scanner with the lowest firmware string. An empty list returns
        /// false and leaves a placeholder scanner at the loopback address. A single scanner is
        /// returned as itself with true.
        /// </summary>
        public bool CompareRSMScanners(List<RSMScanner> scannerList, out RSMScanner oldestPlugIn)
        {
            oldestPlugIn = new RSMScanner("", "", IPAddress.Loopback);

            if (scannerList.Count == 0)
            {
                return false;
            }

            if (scannerList.Count == 1)
            {
                oldestPlugIn = scannerList[0];
                return true;
            }

            List<RSMScanner> RSMScannerList = new List<RSMScanner>();
            // Both start at the first scanner. That scanner is therefore compared against itself
            // first, which passes every check.
            RSMScanner masterPlugIn = scannerList[0];
            oldestPlugIn = scannerList[0];

            foreach (RSMScanner Scanner in scannerList)
            {
                RSMScanner TempScanner = Scanner;

                // Scanners with a Bluetooth state are refreshed first. A primary that reports no
                // secondary model is rejected if its latest plugin is unavailable or lists more
                // than one firmware component.
                if (TempScanner.BluetoothState > 0)
                {
                    /*Get Secondary Scanner information and update scanner list.*/
                    rsmControl.RefreshScanner(ref TempScanner);   
                    if (TempScanner.BluetoothState == BluetoothTypes.Primary && string.IsNullOrEmpty(TempScanner.SecondaryModel))
                    {
                        if (!TempScanner.LatestPlugIn.IsAvailable)
                        {
                            return false;
                        }
                        if (TempScanner.LatestPlugIn.FirmwareComponents.Count > 1)
                        {
                            return false;
                        }
                    }
                }

                // Any scanner whose major firmware version differs from the current oldest one
                // rejects the whole list.
                if (CompareFirmware(oldestPlugIn.Firmware, TempScanner.Firmware) == MeltaLor.GlobalEnumerations.FirmwareCompareReturnCodes.MajorVersionsDifferent)
                {
                    return false;
                }

                //Note: This method compares firmware version of source and current objects
                if (string.Compare(oldestPlugIn.Firmware, TempScanner.Firmware, true) > 0)
                {
                    // The comparison is an ordinal-style string order ignoring case. For example,
                    // firmware "...-R03" replaces "...-R05" as oldest.
                    oldestPlugIn = TempScanner;

                    if (string.IsNullOrEmpty(oldestPlugIn.SecondaryModel) && !string.IsNullOrEmpty(TempScanner.SecondaryModel)) //BT
                    {
                        oldestPlugIn.SecondaryModel = TempScanner.SecondaryModel;
                        oldestPlugIn.SecondaryFirmware = TempScanner.SecondaryFirmware;
                    }
                }

                // The first scanner with an available plugin becomes the master. Each later one
                // must have the same plugin name after upper-casing and dropping the last
                // character, so names "ABC1" and "ABC2" match. These scanners skip the remaining
                // checks and are not added to RSMScannerList.
                if (TempScanner.PlugIn.IsAvailable)
                {
                    if (!masterPlugIn.PlugIn.IsAvailable)
                    {
                        masterPlugIn = TempScanner;
                        continue;
                    }
                    else if (TempScanner.PlugIn.PluginNameEx.ToUpper().Substring(0, TempScanner.PlugIn.PluginNameEx.Length - 1) != masterPlugIn.PlugIn.PluginNameEx.ToUpper().Substring(0, masterPlugIn.PlugIn.PluginNameEx.Length - 1))
                    {
                        return false;
                    }
                    continue;
                }
                else if (masterPlugIn.PlugIn.IsAvailable)
                {
                    if (!masterPlugIn.PlugIn.Models.Contains(TempScanner.Model.Trim()))
                    {
                        return false;
                    }
                }

                if (masterPlugIn.PlugIn.IsAvailable) //BT
                {
                    if (!string.IsNullOrEmpty(TempScanner.SecondaryModel) && !masterPlugIn.PlugIn.Models.Contains(TempScanner.SecondaryModel.Trim()))
                    {
                        return false;
                    }
                }
                if (CompareFirmware(masterPlugIn.Firmware, TempScanner.Firmware) == MeltaLor.GlobalEnumerations.FirmwareCompareReturnCodes.MajorVersionsDifferent)
                {
                    return false;
                }
                RSMScannerList.Add(TempScanner);
            }

            ScannerPlugInVersion finalSelectedPlugIn;
            // The final plugin is the master's own plugin. Otherwise it is the latest version of
            // the first local plugin found for the master's model, or for its model pair when a
            // secondary model exists. No local plugin gives false.
            if (masterPlugIn.PlugIn.IsAvailable)
            {
                finalSelectedPlugIn = masterPlugIn.PlugIn;
            }
            else
            {
                List<ScannerPlugIn> pluginList = new List<ScannerPlugIn>();
                if (!string.IsNullOrEmpty(masterPlugIn.SecondaryModel)) //BT
                {
                    pluginList = this.pluginManager.GetLocalPluginListByModels(masterPlugIn.Model, masterPlugIn.SecondaryModel);
                }
                else
                {
                    pluginList = this.pluginManager.GetLocalPluginListByModel(masterPlugIn.Model);
                }
                if (pluginList.Count == 0)
                {
                    return false;
                }
                finalSelectedPlugIn = pluginList[0].LatestPlugIn;
            }

            // Every scanner collected above must have its trimmed model listed in the chosen
            // plugin.
            foreach (RSMScanner scanner in RSMScannerList)
            {
                if (!finalSelectedPlugIn.Models.Contains(scanner.Model.Trim()))
                {
                    return false;
                }
            }

            return true;
        }

        //Sets the config name of a scanner.
        public void SetConfigName(string configName, RSMScanner Scanner)
        {
            try
            {
                this.rsmControl.EnterPrivilegeModeWhenProgramming = false;
                this.rsmControl.SetAttributes(Scanner, "<attrib_list><attribute><id>616</id><datatype>S</datatype><value>" + configName.PadRight(16, ' ') + "</value></attribute></attrib_list>", true);
                this.rsmControl.EnterPrivilegeModeWhenProgramming = true;
                logger.Info(GetFunctionName(this.GetType().Name, "SetConfigName"));
            }
            catch
            {
            }
        }
        #endregion
    }
}
