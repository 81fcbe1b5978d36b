using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;
using CoreScanner;

namespace VeltaVan
{
    /// <summary>
    /// The shared state of the communication manager and the CoreScanner session: opening it, and
    /// turning the driver's event XML into the arguments the dispatch threads raise.
    /// </summary>
    public partial class RsmCommunicationManager
    {
        #region shared state

        /// <summary>
        /// Not used by the members shown here.
        /// </summary>
        private static readonly object syncLock = new object();

        /// <summary>Locally attached scanners are addressed through the loopback address.</summary>
        private static readonly IPAddress LOCALHOST = IPAddress.Loopback;

        private static int appHandle = 0;
        /// <summary>
        /// Set to true only after Open succeeded and the handlers are attached; it is false after a
        /// failed Open or a thrown exception.
        /// </summary>
        private static bool isCoreScnrOpen = false;
        private static bool coreScannerAutoSwitching = false;
        private static List<int> autoSwitchExceptionScannerIDList = new List<int>();

        private static AsyncCallStateCollection callStateCollection;
        private static ManagedNodeCollection managedNodes;
        private static ScannerCollection scannerCollection;
        private static ScnrMgmtObjectCollection scnrMgmtObjects;

        internal static readonly Queue<DiscoveryArgs> discoveryEventQueue = new Queue<DiscoveryArgs>();
        internal static readonly object discoveryEventQueueSync = new object();
        /// <summary>
        /// An AutoResetEvent releases one waiting thread per signal. Sets made before the waiter
        /// wakes merge into one, so a single wake may find several entries queued.
        /// </summary>
        internal static readonly AutoResetEvent discoveryEventNotifier = new AutoResetEvent(false);

        internal static readonly Queue<BarcodeDataArgs> barcodeDataEventQueue = new Queue<BarcodeDataArgs>();
        internal static readonly object barcodeDataEventQueueSync = new object();
        internal static readonly AutoResetEvent barcodeDataEventNotifier = new AutoResetEvent(false);

        internal static readonly List<FirmwareUpdateState> fwUpdateEventQueue = new List<FirmwareUpdateState>();
        internal static readonly object fwUpdateEventQueueSync = new object();
        internal static readonly AutoResetEvent fwUpdateEventNotifier = new AutoResetEvent(false);

        #endregion

        /// <summary>Writes an entry at a named level (VerboseLevel, DebugTraceLevel, TraceLevel).</summary>
        internal void Log(Enum level, object obj)
        {
            // Convert.ToInt32 takes the enum's underlying value, so any enum passed here becomes
            // the numeric level of the int overload.
            Log(Convert.ToInt32(level), obj);
        }

        #region CoreScanner session

        /// <summary>
        /// Opens the CoreScanner session for the scanner types this manager drives and registers for
        /// its events. Where the driver is not installed the session stays closed and local scanners
        /// are reached through WMI only.
        /// </summary>
        private void InitCoreScanner()
        {
            // Creating the COM class throws when the driver is missing or not registered. Catching
            // it keeps that failure from propagating out of initialisation.
            try
            {
                OpenCoreScanner();
            }
            catch (Exception ex)
            {
                isCoreScnrOpen = false;
                Log(ex.Message);
            }
        }

        private void OpenCoreScanner()
        {
            // Runs before a new COM instance is created, so repeated calls start each time from
            // the same closed state.
            CloseCoreScanner();
            coreScanner = new CCoreScannerClass();
            short[] scannerTypes = new short[] { SCANNER_TYPE_SNAPI, SCANNER_TYPE_IBMHID, SCANNER_TYPE_HID, SCANNER_TYPE_IBMTT, SCANNER_TYPES_SSI_BT };
            int status;
            // The count is passed as a short alongside the array, as Open takes it.
            coreScanner.Open(appHandle, scannerTypes, (short)scannerTypes.Length, out status);
            // On a failed Open no handlers are attached and no events are registered for.
            if (status != CSCNR_STATUS_SUCCESS)
            {
                Log((int)VerboseLevel.Error, string.Format("CoreScanner open failed, status:{0}", status));
                isCoreScnrOpen = false;
                return;
            }

            // The delegates are kept in fields so that the same instances can later be removed
            // with -=.
            CoreScannerEvents_PNPEventEventHandler = new _ICoreScannerEvents_PNPEventEventHandler(CoreScannerPnPEventOccurred);
            CoreScannerEvents_BarcodeEventEventHandler = new _ICoreScannerEvents_BarcodeEventEventHandler(CoreScannerBarcodeEventOccurred);
            CoreScannerEvents_ImageEventEventHandler = new _ICoreScannerEvents_ImageEventEventHandler(CoreScannerImageEventOccured);
            CoreScannerEvents_ScanRMDEventEventHandler = new _ICoreScannerEvents_ScanRMDEventEventHandler(CoreScannerScanRmdEventOccurred);
            CoreScannerEvents_ScannerNotificationEventEventHandler = new _ICoreScannerEvents_ScannerNotificationEventEventHandler(CoreScannerScannerNotificationEvent);
            coreScanner.PNPEvent += CoreScannerEvents_PNPEventEventHandler;
            coreScanner.BarcodeEvent += CoreScannerEvents_BarcodeEventEventHandler;
            coreScanner.ImageEvent += CoreScannerEvents_ImageEventEventHandler;
            coreScanner.ScanRMDEvent += CoreScannerEvents_ScanRMDEventEventHandler;
            coreScanner.ScannerNotificationEvent += CoreScannerEvents_ScannerNotificationEventEventHandler;

            string inXml = EVENT_REGISTRATION_INARGS;
            string outXml;
            coreScanner.ExecCommand(OP_REGISTER_FOR_EVENTS, ref inXml, out outXml, out status);
            isCoreScnrOpen = true;
        }

        /// <summary>
        /// Maps a CoreScanner status to the response status. A scanner the driver no longer knows is
        /// dropped from the local id list and the reference is cleared.
        /// </summary>
        internal ResponseStatusValues TranslateCoreScannerStatus(int status, ref IScanner scanner)
        {
            // Codes outside the enum fall through to the default case and give GenericFailure.
            switch ((CoreScannerStatus)status)
            {
                case CoreScannerStatus.Success:
                    return ResponseStatusValues.Success;
                case CoreScannerStatus.ErrorInvalidArg:
                case CoreScannerStatus.ErrorInvalidType:
                case CoreScannerStatus.ErrorInvalidInXml:
                case CoreScannerStatus.ErrorXmlInvalidArg:
                case CoreScannerStatus.ErrorXmlInXmlExceedLength:
                case CoreScannerStatus.ErrorXmlExceedBufferLength:
                    return ResponseStatusValues.InvalidParameter;
                case CoreScannerStatus.ErrorInvalidScannerId:
                case CoreScannerStatus.ErrorDeviceUnavailable:
                    // Clearing the reference tells the caller the scanner is gone. The id is
                    // dropped so later lookups do not reuse it.
                    if (scanner != null)
                    {
                        scannerIdCollection.RemoveScannerId(scanner);
                        scanner = null;
                    }
                    return ResponseStatusValues.ScannerUnreachable;
                case CoreScannerStatus.ErrorInvalidOpcode:
                    return ResponseStatusValues.MethodNotSupported;
                case CoreScannerStatus.ErrorOperationFailed:
                    return ResponseStatusValues.RequestFailedInScanner;
                case CoreScannerStatus.ErrorRequestFailed:
                    return ResponseStatusValues.RequestFailedInDriver;
                case CoreScannerStatus.ErrorAlreadyOpened:
                    return ResponseStatusValues.ServerBusy;
                case CoreScannerStatus.ErrorFwInvalidDatfile:
                    return ResponseStatusValues.FileChecksumError;
                case CoreScannerStatus.ErrorFwReadFailedDatfile:
                    return ResponseStatusValues.FileNotFound;
                case CoreScannerStatus.ErrorFwUpdateFailedInScnr:
                    return ResponseStatusValues.FirmwareUpdateError;
                case CoreScannerStatus.ErrorFwUpdateInProgress:
                    return ResponseStatusValues.FirmwareDownloadAlreadyUnderway;
                case CoreScannerStatus.ErrorFwUpdateAlreadyAborted:
                    return ResponseStatusValues.FirmwareUpdateAborted;
                case CoreScannerStatus.ErrorScnrDisconnectedDuringFWUpdate:
                    return ResponseStatusValues.ScnrDisconnectedDuringFWUpdate;
                case CoreScannerStatus.StatusFwSwcompResident:
                    return ResponseStatusValues.FirmwareAlreadyResident;
                default:
                    return ResponseStatusValues.GenericFailure;
            }
        }

        /// <summary>
        /// Returns the first element named tagName in the XML, with its tags, or only its content
        /// when contentOnly is set. An XML without the element gives an empty string.
        /// </summary>
        internal static string ExtractXmlDataContent(string xml, string tagName, bool contentOnly)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities are not fetched while loading.
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                // Malformed XML gives the same empty string as a missing element, so callers
                // cannot tell the two apart.
                return string.Empty;
            }
            // "//" matches at any depth, and the first match in document order wins.
            XmlNode node = doc.SelectSingleNode("//" + tagName);
            if (node == null)
            {
                return string.Empty;
            }
            // InnerXml keeps child markup. For <a><b>1</b></a>, contentOnly gives "<b>1</b>" and
            // otherwise the whole element.
            return contentOnly ? node.InnerXml : node.OuterXml;
        }

        /// <summary>
        /// Reads the details of a locally attached scanner from CoreScanner into scanner. The
        /// scanner's id comes from the local id list, else from source; the host mode and the
        /// topology already known for source are kept.
        /// </summary>
        internal bool GetLocalScannerDetails(ref Scanner scanner, IScanner source)
        {
            int scannerId;
            // An id recorded in the local list takes precedence over source.Id.
            if (!scannerIdCollection.GetScannerId(source, out scannerId))
            {
                scannerId = source.Id;
            }
            // Ids of 0 or below are never sent to the driver; the call returns false.
            if (scannerId <= 0)
            {
                return false;
            }

            string outXml;
            int result;
            string inXml = String.Format(ATTRIB_LIST_INARG_TEMPL, scannerId);
            InvokeCoreScannerExecCommand(OP_RSM_ATTR_GET, ref inXml, out outXml, out result, true);
            if (result != CSCNR_STATUS_SUCCESS)
            {
                // A failed attribute get is retried once with the second template; only the result
                // of the last attempt is checked below.
                inXml = String.Format(ATTRIB_LIST_INARG_WITHOUT_COMBINED_FW_TEMPL, scannerId);
                InvokeCoreScannerExecCommand(OP_RSM_ATTR_GET, ref inXml, out outXml, out result, true);
            }
            Scanner details;
            if (result != CSCNR_STATUS_SUCCESS || !CreateScannerUsingAttributeXml(ref outXml, out details))
            {
                return false;
            }

            // Id, type, Bluetooth state and topology come from source, not from the attribute XML.
            details.Id = scannerId;
            details.ScannerType = source.ScannerType;
            // A Bluetooth state of 0 in source leaves the value parsed from the attribute XML.
            if (source.BluetoothState != 0)
            {
                details.BluetoothState = source.BluetoothState;
            }
            details.ParentScannerID = source.ParentScannerID;
            foreach (KeyValuePair<string, string> pair in source.ParentScanner)
            {
                // Keys already present in details are overwritten by source's values.
                details.ParentScanner[pair.Key] = pair.Value;
            }
            details.ChildScanners.AddRange(source.ChildScanners);
            scanner = details;
            // Recording the id lets the next call find it through the list rather than source.Id.
            scannerIdCollection.AddScannerId(scanner, scannerId);
            return true;
        }

        #endregion

        #region CoreScanner event data

        /// <summary>
        /// Reads the scanners a PnP event names: an attach gives one DeviceFound argument per
        /// scanner, a detach one DeviceRemoved argument per scanner.
        /// </summary>
        private bool CreateDiscoveryArgs(string pnpData, short eventType, out List<DiscoveryArgs> discoveryArgs)
        {
            discoveryArgs = null;
            XmlDocument doc = LoadEventXml(pnpData);
            if (doc == null)
            {
                return false;
            }

            DiscoveryStatusValues status;
            if (eventType == SCANNER_ATTACHED)
            {
                status = DiscoveryStatusValues.DeviceFound;
            }
            else if (eventType == SCANNER_DETACHED)
            {
                status = DiscoveryStatusValues.DeviceRemoved;
            }
            else
            {
                // Event types other than attach and detach give false and a null list.
                return false;
            }

            discoveryArgs = new List<DiscoveryArgs>();
            // Each scanner gets its own argument, so every raised event carries exactly one
            // scanner.
            foreach (XmlNode node in doc.SelectNodes("//" + TAG_NAME_SCANNER))
            {
                Scanner scanner = ReadEventScanner(node);
                if (scanner == null)
                {
                    // Scanners without a parseable id are skipped rather than failing the whole
                    // event.
                    continue;
                }
                XmlAttribute type = node.Attributes[ATTRIB_SCNR_TYPE];
                scanner.ScannerType = (type != null) ? type.Value : String.Empty;
                if (scanner.ScannerType == SCANNER_SSIBT)
                {
                    // Scanners of the SSI Bluetooth type are always reported as a clipped imager.
                    scanner.BluetoothState = (int)Rsm.Common.BluetoothStateValues.ClippedImager;
                }
                discoveryArgs.Add(new DiscoveryArgs(status, new IScanner[] { scanner }));
            }
            // When no scanner could be read, the list is empty but not null, and the result is
            // false.
            return discoveryArgs.Count > 0;
        }

        /// <summary>Reads the scanner and the decoded data of a barcode event.</summary>
        private bool CreateBarcodeDataArgs(string scanData, out BarcodeDataArgs dataArgs)
        {
            dataArgs = null;
            XmlDocument doc = LoadEventXml(scanData);
            Scanner scanner = (doc != null) ? ReadEventScanner(doc.DocumentElement) : null;
            if (scanner == null)
            {
                return false;
            }
            int dataType;
            // A missing or non-numeric data type leaves dataType at 0.
            int.TryParse(NodeText(doc.DocumentElement, TAG_NAME_DATATYPE), out dataType);
            dataArgs = new BarcodeDataArgs(1, scanner, dataType,
                                           DecodeHexBytes(NodeText(doc.DocumentElement, TAG_NAME_DATALABEL)),
                                           NodeText(doc.DocumentElement, TAG_NAME_RAWDATA));
            return true;
        }

        /// <summary>Reads the scanner of an image event; the image is in imageStream.</summary>
        private bool CreateBarcodeDataArgs(short imageFormat, MemoryStream imageStream, string scannerData, out BarcodeDataArgs dataArgs)
        {
            dataArgs = null;
            XmlDocument doc = LoadEventXml(scannerData);
            Scanner scanner = (doc != null) ? ReadEventScanner(doc.DocumentElement) : null;
            if (scanner == null)
            {
                return false;
            }
            dataArgs = new BarcodeDataArgs(1, scanner, imageStream, imageFormat);
            return true;
        }

        /// <summary>Reads the id of the scanner a notification event is about.</summary>
        private bool CreateScannerNotificationArgs(string scannerData, short notificationType, out ScannerNotificationEventArgs args)
        {
            args = null;
            XmlDocument doc = LoadEventXml(scannerData);
            int scannerId;
            if (doc == null || !int.TryParse(NodeText(doc.DocumentElement, TAG_NAME_SCANNERID), out scannerId))
            {
                return false;
            }
            args = new ScannerNotificationEventArgs(scannerId, notificationType);
            return true;
        }

        /// <summary>
        /// Applies a firmware update event of a local scanner to the update state kept for it. The
        /// event XML holds one of the session/download elements (sess_start, dl_start,
        /// dl_progress, dl_end, sess_end) with its counts. duplicate is set when the event
        /// changes neither the state nor the block count.
        /// </summary>
        private bool GetFirmwareUpdateState(string rmdData, out FirmwareUpdateState fwUpdate, out bool duplicate)
        {
            fwUpdate = null;
            duplicate = false;
            XmlDocument doc = LoadEventXml(rmdData);
            int scannerId;
            Scanner scanner;
            // Events are dropped for scanners not in scannerCollection, or for which no update
            // state is kept.
            if (doc == null || !int.TryParse(NodeText(doc.DocumentElement, TAG_NAME_SCANNERID), out scannerId)
                || !scannerCollection.GetScanner(scannerId, out scanner)
                || !FirmwareUpdateStateCollection.Instance().GetValue(scanner.Key, out fwUpdate))
            {
                return false;
            }

            // Snapshot taken for the duplicate check at the end.
            FirmwareUpdateStateValues previousState = fwUpdate.State;
            int previousBlocks = fwUpdate.DownloadedBlocks;
            int value;
            // The elements are tested in this fixed order, and the first one present decides the
            // state.
            if (doc.SelectSingleNode("//" + TAG_NAME_FU_SESS_START) != null)
            {
                fwUpdate.State = FirmwareUpdateStateValues.SessionStarted;
                if (int.TryParse(NodeText(doc.DocumentElement, TAG_NAME_FU_MAX_COUNT), out value))
                {
                    fwUpdate.TotalBlocks = value;
                }
            }
            else if (doc.SelectSingleNode("//" + TAG_NAME_FU_DL_START) != null)
            {
                fwUpdate.State = FirmwareUpdateStateValues.DownloadStarted;
                // Sizes beyond the length of CompSizes are not stored, but the state still changes
                // to DownloadStarted.
                if (int.TryParse(NodeText(doc.DocumentElement, TAG_NAME_FU_SIZE), out value) && fwUpdate.CompCount < fwUpdate.CompSizes.Length)
                {
                    fwUpdate.CompSizes[fwUpdate.CompCount] = value;
                    fwUpdate.CompCount++;
                }
            }
            else if (doc.SelectSingleNode("//" + TAG_NAME_FU_DL_PROG) != null)
            {
                fwUpdate.State = FirmwareUpdateStateValues.DownloadInProgress;
                if (int.TryParse(NodeText(doc.DocumentElement, TAG_NAME_FU_PROGRESS), out value))
                {
                    // The progress value replaces the block count; it is not added to it.
                    fwUpdate.DownloadedBlocks = value;
                }
            }
            else if (doc.SelectSingleNode("//" + TAG_NAME_FU_DL_END) != null)
            {
                fwUpdate.State = FirmwareUpdateStateValues.DownloadEnded;
            }
            else if (doc.SelectSingleNode("//" + TAG_NAME_FU_SESS_END) != null)
            {
                // A missing or unparseable status leaves value at 0, which is then translated like
                // any other code.
                int.TryParse(NodeText(doc.DocumentElement, TAG_NAME_FU_STATUS), out value);
                // The ref parameter needs an IScanner variable. An unreachable status clears only
                // this copy and removes the id from the local list.
                IScanner scnr = scanner;
                fwUpdate.Status = TranslateCoreScannerStatus(value, ref scnr);
                // Every status other than Success ends the session in Error.
                fwUpdate.State = (fwUpdate.Status == ResponseStatusValues.Success) ? FirmwareUpdateStateValues.SessionEnded : FirmwareUpdateStateValues.Error;
            }
            else
            {
                return false;
            }

            // TotalBlocks and CompSizes are not compared. A second dl_start that adds a component
            // size still counts as a duplicate.
            duplicate = (previousState == fwUpdate.State) && (previousBlocks == fwUpdate.DownloadedBlocks);
            return true;
        }

        private static XmlDocument LoadEventXml(string xml)
        {
            // Null or empty input returns null without trying to parse.
            if (String.IsNullOrEmpty(xml))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                return null;
            }
            return doc;
        }

        /// <summary>
        /// The scanner an event element names by its id, serial and model: the one already known
        /// under that id when there is one, else a new local scanner.
        /// </summary>
        private static Scanner ReadEventScanner(XmlNode node)
        {
            int scannerId;
            if (!int.TryParse(NodeText(node, TAG_NAME_SCANNERID), out scannerId))
            {
                return null;
            }
            string serial = NodeText(node, TAG_NAME_SERIAL);
            string model = NodeText(node, TAG_NAME_MODEL);
            Scanner known;
            // An empty serial accepts the known scanner by id alone. A differing serial means the
            // id now belongs to another device, so a new scanner is built.
            if (scannerCollection.GetScanner(scannerId, out known) && (serial == String.Empty || known.SerialNumber == serial))
            {
                return known;
            }
            // The new scanner is not added to scannerCollection here.
            Scanner scanner = new Scanner(LOCALHOST, serial, model);
            scanner.Id = scannerId;
            return scanner;
        }

        private static string NodeText(XmlNode node, string tagName)
        {
            // ".//" searches only below node, not the whole document. A missing element gives an
            // empty string, and found text is trimmed.
            XmlNode child = node.SelectSingleNode(".//" + tagName);
            return (child != null) ? child.InnerText.Trim() : String.Empty;
        }

        /// <summary>Turns the driver's "0x41 0x42" byte list into the text it spells; other text is kept.</summary>
        private static string DecodeHexBytes(string hexBytes)
        {
            // Repeated spaces are ignored. Empty input gives an empty string.
            string[] parts = hexBytes.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            char[] chars = new char[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!parts[i].StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    // A single part without 0x returns the whole input unchanged.
                    return hexBytes;
                }
                try
                {
                    // Each byte becomes the char with the same code, 0 to 255. Multi-byte
                    // sequences are not combined into one character.
                    chars[i] = (char)Convert.ToByte(parts[i].Substring(2), 16);
                }
                catch (FormatException)
                {
                    return hexBytes;
                }
            }
            return new string(chars);
        }

        #endregion
    }
}
