/*
 * Handles scanners reached through the local CoreScanner driver, and also does IPv4 range
 * arithmetic and file logging configured from the registry. GetLocalScanners needs the static
 * isCoreScnrOpen flag, which CloseCoreScanner clears. It lists scanner IDs from the driver and
 * fetches each scanner's attribute XML. It turns that XML into a Scanner through
 * CreateScannerUsingAttributeXml and TranslateAttributesToProperties, stores it in
 * scannerCollection and scannerIdCollection, then calls PopulateTopology before adjusting
 * BluetoothState codes. PopulateTopologyEx repeats the topology pass and hands cradle IDs to a
 * background thread, and SwitchToRSMAsync sets flags in switchingInProgressDictionary before
 * starting its own thread. The other public methods each wrap driver commands such as soft
 * trigger, weight, asset info and host-mode switching; only the host-mode switch retries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Xml;
using System.IO;
using System.Threading;
using System.Collections;
using CoreScanner;
using System.Management;

namespace VeltaVan
{
    public partial class RsmCommunicationManager
    {
        internal static bool GetNextIPAddress(IPAddress startIpAddress, IPAddress endIpAddress, IPAddress currentIpAddress, out IPAddress nextIpAddress)
        {
            // nextIpAddress stays null on every false return from the boundary check.
            nextIpAddress = null;
            byte[] start = startIpAddress.GetAddressBytes();
            byte[] end = endIpAddress.GetAddressBytes();
            byte[] current = currentIpAddress.GetAddressBytes();

            uint ui32Start = start[0];
            ui32Start <<= 8;
            ui32Start += start[1];
            ui32Start <<= 8;
            ui32Start += start[2];
            ui32Start <<= 8;
            ui32Start += start[3];

            uint ui32End = end[0];
            ui32End <<= 8;
            ui32End += end[1];
            ui32End <<= 8;
            ui32End += end[2];
            ui32End <<= 8;
            ui32End += end[3];

            uint ui32IP = current[0];
            ui32IP <<= 8;
            ui32IP += current[1];
            ui32IP <<= 8;
            ui32IP += current[2];
            ui32IP <<= 8;
            ui32IP += current[3];

            uint ui32NextIP = 0;
            // Boundary check
            if (ui32IP >= ui32End || ui32IP < ui32Start)
            {
                return false;
            }

            // Move to the next IP address
            ui32NextIP = ui32IP + 1;

            // Splits the uint back into octets with byte 0 holding the highest eight bits, the
            // inverse of the folding above.
            byte[] byteNextIP = new byte[4];
            byteNextIP[3] = (byte)ui32NextIP;
            byteNextIP[2] = (byte)(ui32NextIP >> 8);
            byteNextIP[1] = (byte)(ui32NextIP >> 16);
            byteNextIP[0] = (byte)(ui32NextIP >> 24);
            // Builds the result from a dotted string parsed by TryParse, giving the IPv4 address
            // whose octets are byteNextIP in order.
            if (IPAddress.TryParse(String.Format("{0}.{1}.{2}.{3}", byteNextIP[0], byteNextIP[1], byteNextIP[2], byteNextIP[3]), out nextIpAddress))
            {
                return true;
            }
            return false;
        }

        public static bool FindIpAddressRange(string ipAddressSlashFixedMaskBits, out IPAddress startIpAddress, out IPAddress endIpAddress)
        {
            startIpAddress = null;
            endIpAddress = null;
            // Text after a second '/' is ignored, since only the first two parts are read.
            string[] addressParts = ipAddressSlashFixedMaskBits.Split(new char[] { '/' });
            IPAddress ipAddress;
            if (!IPAddress.TryParse(addressParts[0], out ipAddress))
            {
                return false;
            }

            byte[] addressBytes = ipAddress.GetAddressBytes();
            byte[] reversedBytes = new byte[] { addressBytes[3], addressBytes[2], addressBytes[1], addressBytes[0] };
            short parsedMaskBits;
            int maskBits;
            if (addressParts.Length < 2 || !short.TryParse(addressParts[1], out parsedMaskBits))
            {
                // -1 lets the range check below reject input that has no usable mask.
                maskBits = -1;
            }
            else
            {
                maskBits = parsedMaskBits;
            }
            if (maskBits > 31 || maskBits < 8)
            {
                return false;
            }

            // Sets the top maskBits bits; for /24, bits 31 down to 8 are true and bits 7..0, the
            // last octet, stay false.
            BitArray mask = new BitArray(32);
            for (int bit = 0; bit < maskBits; bit++)
            {
                mask[31 - bit] = true;
            }
            // And works in place and returns the same BitArray, so network holds address AND mask,
            // which is [0,5,168,192] in the /24 example.
            BitArray network = new BitArray(reversedBytes).And(mask);
            byte[] buffer = new byte[4];
            network.CopyTo(buffer, 0);
            byte[] startBytes = new byte[4];
            // Reverses back into network order, giving 192.168.5.0.
            for (int i = 0; i < 4; i++)
            {
                startBytes[3 - i] = buffer[i];
            }
            startIpAddress = new IPAddress(startBytes);

            // mask.Not() inverts mask in place, and Or then mutates network, so network becomes
            // the broadcast pattern [255,5,168,192].
            network.Or(mask.Not()).CopyTo(buffer, 0);
            byte[] endBytes = new byte[4];
            // Reversed, this gives 192.168.5.255.
            for (int i = 0; i < 4; i++)
            {
                endBytes[3 - i] = buffer[i];
            }
            endIpAddress = new IPAddress(endBytes);
            return true;
        }

        #region SCANNER COLLECTION MANAGEMENT

        /// <summary>
        /// Builds a path of the form
        /// Symbol_BarcodeScanner.PartNumber='model',SerialNumber='serial', the Class.Key='value'
        /// syntax of a WMI object path, with model and serial inserted as given.
        /// </summary>
        private static string ComposePath(string model, string serial)
        {
            return "Symbol_BarcodeScanner.PartNumber='" + model + "',SerialNumber='" + serial + "'";
        }

        /// <summary>
        /// Gives 5 for the LS9208 family and the value of CSCNR_STATUS_LOCKED for DS6707 and every
        /// other family, so only LS9208 gets a different batch size.
        /// </summary>
        private static int DecideAttributeBatchSize(string family, string firmware)
        {

            int batchsize = 0;
            if (family == SCNR_FAM_DS6707)
            {
                batchsize = CSCNR_STATUS_LOCKED;
            }
            else if (family == SCNR_FAM_LS9208)
            {
                batchsize = 5;
            }
            else
            {
                batchsize = CSCNR_STATUS_LOCKED;
            }
            return batchsize;
        }

        /// <summary>
        /// Takes the model text before the first dash as the family, e.g. "AB1234-XY" gives
        /// "AB1234". A model with no dash gives its first six characters, and Substring throws
        /// ArgumentOutOfRangeException when such a model is shorter than six.
        /// </summary>
        private static string ExtractFamily(string model)
        {
            string family;
            int indexofDash = model.IndexOf('-');
            if (indexofDash != -1)
            {
                family = model.Substring(0, indexofDash);
            }
            else
            {
                family = model.Substring(0, 6);
            }
            return family;
        }

        /// <summary>
        /// Reads the integer between the first &lt;id&gt; and &lt;/id&gt; of an attribute XML
        /// fragment and reports whether it is in a fixed exception set. For the DS6707 family,
        /// further sets are added, one of them depending on firmware. isExclusionId is set only for
        /// DS6707 firmware ending in "AF", and every exclusion is also an exception. A non-numeric
        /// id returns false with both flags false.
        /// </summary>
        private static bool IsExceptionId(string xmlAttribute, string family, string firmware, out bool isExclusionId)
        {
            isExclusionId = false;
            bool isExceptionId = false;
            int indexOfIDStartTag = xmlAttribute.IndexOf("<id>");
            int indexOfIDendTag = xmlAttribute.IndexOf("</id>");
            string idString = xmlAttribute.Substring(indexOfIDStartTag + 4, indexOfIDendTag - (indexOfIDStartTag + 4));
            int id = 0;
            if (int.TryParse(idString, out id))
            {
                // These general exception IDs apply to every family and firmware.
                switch (id)
                {
                    case 135: //MultipleWaveformEnable writable - throws error 615
                    case 392: //third byte contains arbitration
                    case 547:
                    case 614: //exception handled so that host interface case can be retrieved
                    case 661: //error code 115 does not work for firmware version of below
                    case 686: //PowerMgmt Sleep Enable
                    case 699: //maximum value is 49155
                        isExceptionId = true;
                        break;
                    default:
                        break;
                }
                // Family-specific IDs are checked on top of the general set; a family other than
                // DS6707 gets only the set above.
                if (family == SCNR_FAM_DS6707)
                {
                    switch (id)
                    {
                        case 361: //4 byte for barcode removal in 2D
                        case 366: //Linear Software Decoder Enable
                        case 576: //Ignore Duplicate Timeout 
                        case 579: //Single UPCE0
                        case 580: //Single NEC2of5
                            isExceptionId = true;
                            break;

                        default:
                            break;
                    }
                    // Example: id 316 on DS6707 with firmware "X1AF" sets both flags, while the
                    // same id with firmware ending otherwise sets neither, since 316 is in no
                    // other set.
                    if (firmware.EndsWith("AF"))
                    {
                        if (((id >= 315) && (id <= 318)) || id == 366 || id == 367 || id == 561 || id == 567 || id == 579 || id == 580)
                        {
                            // If Terminal ID preset of 8 digit preset set them in exclude list
                            isExclusionId = true;
                            isExceptionId = true;
                        }
                    }
                }
            }
            return isExceptionId;
        }

        /// <summary>
        /// Uses the same id extraction as the overload above, but tests it against caller-supplied
        /// lists, where a null list counts as empty. An id in the exclusion list is also reported
        /// as an exception. Example: id 42 with exclusionList {42} returns true with isExclusionId
        /// true.
        /// </summary>
        private static bool IsExceptionId(string xmlAttribute, List<int> exceptionList, List<int> exclusionList, out bool isExclusionId)
        {
            isExclusionId = false;
            bool isExceptionId = false;
            int indexOfIDStartTag = xmlAttribute.IndexOf("<id>");
            int indexOfIDendTag = xmlAttribute.IndexOf("</id>");
            string idString = xmlAttribute.Substring(indexOfIDStartTag + 4, indexOfIDendTag - (indexOfIDStartTag + 4));
            int id = 0;
            if (int.TryParse(idString, out id))
            {
                if (exceptionList != null && exceptionList.Contains(id))
                {
                    isExceptionId = true;
                }
                if (exclusionList != null && exclusionList.Contains(id))
                {
                    isExceptionId = true;
                    isExclusionId = true;
                }
            }
            return isExceptionId;
        }

        /// <summary>
        /// When the open flag is set, unregisters from driver events and closes the CoreScanner
        /// handle. The flag is cleared even when either call throws, so afterwards
        /// IsCoreScannerAvailable returns false and GetLocalScanners returns CoreScannerOpenFailure
        /// until isCoreScnrOpen is set again.
        /// </summary>
        internal void CloseCoreScanner()
        {
            if (isCoreScnrOpen)
            {
                try
                {
                    string outXml;
                    int status;
                    // The event list comes from EVENT_REGISTRATION_INARGS and is copied into a
                    // local because the call takes it by ref; the unregister status is not
                    // examined before Close.
                    string eventsToRegister = EVENT_REGISTRATION_INARGS;
                    InvokeCoreScannerExecCommand(OP_UNREGISTER_FOR_EVENTS, ref eventsToRegister, out outXml, out status, false);
                    coreScanner.Close(appHandle, out status);
                    isCoreScnrOpen = false;
                }
                catch (Exception)
                {
                    isCoreScnrOpen = false;
                }
            }
        }

        /// <summary>
        /// Builds a Scanner from the driver's attribute-list XML: the first scannerID element gives
        /// the ID, and each attribute element adds an id/value pair to a dictionary, where a
        /// repeated id keeps its last value. Returns false with scanner null on empty input, any
        /// parse exception, a missing or empty serial or model, or a non-integer scanner ID. inXml
        /// is passed by ref, so the caller's string comes back with the stripped references
        /// removed.
        /// </summary>
        internal bool CreateScannerUsingAttributeXml(ref String inXml, out Scanner scanner)
        {
            scanner = null;
            if (String.IsNullOrEmpty(inXml))
            {
                return false;
            }

            string attrId, attrValue, scannerId;
            Dictionary<string, string> attrNameValueMapper = new Dictionary<string, string>();
            string modelNumberString;
            string scannerIDString;
            string serialNumberString;
            try
            {
                // Removes the character reference for U+0003, which XML 1.0 does not allow;
                // otherwise the reader would throw and the whole scanner would be lost.
                inXml = inXml.Replace("&#x3;", String.Empty);
                XmlTextReader attribReader = new XmlTextReader(new StringReader(inXml));
                try
                {
                    // DTDs are prohibited, so the driver text cannot declare entities or pull in
                    // external references.
                    attribReader.DtdProcessing = DtdProcessing.Prohibit;
                    attribReader.WhitespaceHandling = WhitespaceHandling.Significant;
                    attribReader.ReadToFollowing(TAG_NAME_SCANNERID);
                    scannerIDString = attribReader.ReadInnerXml().Trim();
                    // ReadToFollowing moves forward from the current position, so each pass takes
                    // the attrId and attrValue that follow that attribute element; ReadString
                    // returns the element's text content.
                    while(attribReader.ReadToFollowing(TAG_NAME_ATTRIBUTE))
                    {
                        attribReader.ReadToFollowing(TAG_NAME_ATTRID);
                        attrId = attribReader.ReadString().Trim();
                        attribReader.ReadToFollowing(TAG_NAME_ATTRVAL);
                        attrValue = attribReader.ReadString().Trim();
                        attrNameValueMapper[attrId] = attrValue;
                    }
                }
                finally
                {
                    if (attribReader != null)
                        ((IDisposable)attribReader).Dispose();
                }
            }
            catch (Exception)
            {
                return false;
            }
            // TryGetValue leaves the string null when the attribute is absent, and the
            // IsNullOrEmpty test below treats that as missing.
            attrNameValueMapper.TryGetValue(ATTRID_SERIAL_NUM, out serialNumberString);
            attrNameValueMapper.TryGetValue(ATTRID_MODEL_NUM, out modelNumberString);
            if (!(String.IsNullOrEmpty(serialNumberString) || String.IsNullOrEmpty(modelNumberString)))
            {
                // Scanners built here are tagged with LOCALHOST as their host.
                scanner = new Scanner(LOCALHOST, serialNumberString, modelNumberString);
                string desiredString;
                int id;
                // The Scanner already exists at this point, so a bad ID discards it rather than
                // returning a partial object.
                if (!int.TryParse(scannerIDString, out id))
                {
                    scanner = null;
                    return false;
                }
                if (attrNameValueMapper.TryGetValue(ATTRID_CONFIG_NAME, out desiredString))
                {
                    scanner.ConfigName = desiredString;
                }

                if (attrNameValueMapper.TryGetValue(ATTRID_DATE_OF_PROGRAMMING, out desiredString))
                {
                    scanner.DateOfFirstElectronicProgramming = desiredString;
                }

                if (attrNameValueMapper.TryGetValue(ATTRID_DATE_OF_MANUFACTURE, out desiredString))
                {
                    scanner.ManufactureDate = desiredString;
                }
                // Uses the top-level release name as firmware when it is non-blank and starts with
                // a letter or digit. Otherwise, or when that name is absent, it falls back to the
                // firmware-version attribute. Example: a release name of "-" falls back, and if
                // the firmware-version attribute is also absent, Firmware is left unset.
                if (attrNameValueMapper.TryGetValue(ATTRID_TOP_LEVEL_RELEASE_NAME, out desiredString))
                {
                    if (desiredString.Trim() != "" && Char.IsLetterOrDigit(desiredString, 0))
                    {
                        scanner.Firmware = desiredString;
                    }
                    else if (attrNameValueMapper.TryGetValue(ATTRID_FIRMWARE_VER, out desiredString))
                    {
                        scanner.Firmware = desiredString;
                    }
                }
                else if (attrNameValueMapper.TryGetValue(ATTRID_FIRMWARE_VER, out desiredString))
                {
                    scanner.Firmware = desiredString;
                }

                // Any non-empty RSM version value marks the scanner as RSM2; an empty value leaves
                // IsRSM2 as constructed.
                if (attrNameValueMapper.TryGetValue(ATTRID_RSM_VERSION, out desiredString))
                {
                    if (desiredString.Length > 0)
                    {
                        scanner.IsRSM2 = true;
                    }
                }

                // BluetoothState becomes 1 for a cordless base or any cradle, 2 for a cordless
                // unit without "base" or for a Bluetooth or wireless imager, and 0 otherwise.
                // Matching is case-insensitive substring search with "cordless" tested first, so
                // "Cordless Cradle" gets 2. When the device-class attribute is absent,
                // BluetoothState is not assigned here.
                if (attrNameValueMapper.TryGetValue(ATTRID_DEVICE_CLASS, out desiredString))
                {
                    scanner.DeviceClass = desiredString.Trim().ToUpper();
                    if (desiredString.ToUpper().Contains("CORDLESS"))
                    {
                        if (desiredString.ToUpper().Contains("BASE"))
                        {
                            scanner.BluetoothState = 1;
                        }
                        else
                        {
                            scanner.BluetoothState = 2;
                        }
                    }
                    else
                        if (desiredString.ToUpper().Contains("CRADLE"))
                        {
                            scanner.BluetoothState = 1;
                        }
                        else
                            if (desiredString.ToUpper().Contains("BLUETOOTH IMAGER") || desiredString.ToUpper().Contains("WIRELESS IMAGER"))
                            {
                                scanner.BluetoothState = 2;
                            }
                            else
                            {
                                scanner.BluetoothState = 0;
                            }

                }
                // Attributes holds the same dictionary instance that is passed next to
                // TranslateAttributesToProperties, which only reads it.
                scanner.Attributes = attrNameValueMapper;

                Dictionary<string, string> propertyDictionary;
                TranslateAttributesToProperties(ref attrNameValueMapper, out propertyDictionary);
                scanner.Properties = propertyDictionary;
                scanner.Id = id;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies eight fixed attribute IDs into a dictionary keyed by property names, storing ""
        /// for any that are missing, so those eight keys are always present. Scale keys are added
        /// only when the scale-present attribute exists and is empty, or is anything other than "0"
        /// after trimming. attrDic is only read, even though it is passed by ref.
        /// </summary>
        internal void TranslateAttributesToProperties(ref Dictionary<string, string> attrDic, out Dictionary<string, string> propDic)
        {
            propDic = new Dictionary<string, string>();
            string desiredString;

            if (!attrDic.TryGetValue(ATTRID_CONFIG_NAME, out desiredString))
            {
                desiredString = "";
            }

            propDic[CONFIG_NAME] = desiredString;

            if (!attrDic.TryGetValue(ATTRID_DATE_OF_PROGRAMMING, out desiredString))
            {
                desiredString = "";
            }

            propDic[DATE_OF_PROGRAMMING] = desiredString;

            if (!attrDic.TryGetValue(ATTRID_DATE_OF_MANUFACTURE, out desiredString))
            {
                desiredString = "";
            }

            propDic[DATE_OF_MANUFACTURE] = desiredString;

            if (!attrDic.TryGetValue(ATTRID_DEVICE_CLASS, out desiredString))
            {
                desiredString = "";
            }

            propDic[DEVICE_CLASS] = desiredString;

            if (!attrDic.TryGetValue(ATTRID_FIRMWARE_VER, out desiredString))
            {
                desiredString = "";
            }

            propDic[FIRMWARE_VER] = desiredString;

            if (!attrDic.TryGetValue(ATTRID_MODEL_NUM, out desiredString))
            {
                desiredString = "";
            }

            propDic[MODEL_NUM] = desiredString;

            if (!attrDic.TryGetValue(ATTRID_RSM_VERSION, out desiredString))
            {
                desiredString = "";
            }

            propDic[RSM_VERSION] = desiredString;

            if (!attrDic.TryGetValue(ATTRID_SERIAL_NUM, out desiredString))
            {
                desiredString = "";
            }

            propDic[SERIAL_NUM] = desiredString;

            // This reset is overwritten by TryGetValue; when the scale-present attribute is
            // missing, the whole scale block is skipped.
            desiredString = "";
            if (attrDic.TryGetValue(ATTRID_SCALE_PRESENT, out desiredString))
            {
                // Example: scale-present "1" with no scale model attribute yields
                // SCALE_MODEL_NUMBER "NO MODEL NUMBER", while scale-present "0" adds no scale keys
                // at all.
                if (String.IsNullOrEmpty(desiredString) || desiredString.Trim() != "0")
                {
                    if (!attrDic.TryGetValue(ATTRID_SCALE_MODEL_NUMBER, out desiredString))
                    {
                        desiredString = "";
                    }
                    // Blank model and serial get placeholder text, whereas firmware and
                    // manufacture date below stay "" when missing.
                    if (desiredString.Trim() == "")
                    {
                        desiredString = "NO MODEL NUMBER";
                    }
                    propDic[SCALE_MODEL_NUMBER] = desiredString;

                    if (!attrDic.TryGetValue(ATTRID_SCALE_SERIAL_NUMBER, out desiredString))
                    {
                        desiredString = "";
                    }
                    if (desiredString.Trim() == "")
                    {
                        desiredString = "NO SERIAL NUMBER";
                    }
                    propDic[SCALE_SERIAL_NUMBER] = desiredString;

                    if (!attrDic.TryGetValue(ATTRID_SCALE_FIRMWARE, out desiredString))
                    {
                        desiredString = "";
                    }

                    propDic[SCALE_FIRMWARE] = desiredString;

                    if (!attrDic.TryGetValue(ATTRID_SCALE_DATE_OF_MANUFACTURER, out desiredString))
                    {
                        desiredString = "";
                    }

                    propDic[SCALE_DATE_OF_MANUFACTURER] = desiredString;
                }
            }
        }

        #endregion

        #region EVENT PROCESSING

        /// <summary>
        /// Private events typed with the CoreScanner delegates for image, scanner notification,
        /// barcode, plug-and-play and RMD callbacks.
        /// </summary>
        private event _ICoreScannerEvents_ImageEventEventHandler CoreScannerEvents_ImageEventEventHandler;
        private event _ICoreScannerEvents_ScannerNotificationEventEventHandler CoreScannerEvents_ScannerNotificationEventEventHandler;
        private event _ICoreScannerEvents_BarcodeEventEventHandler CoreScannerEvents_BarcodeEventEventHandler;
        private event _ICoreScannerEvents_PNPEventEventHandler CoreScannerEvents_PNPEventEventHandler;
        private event _ICoreScannerEvents_ScanRMDEventEventHandler CoreScannerEvents_ScanRMDEventEventHandler;

        /// <summary>
        /// Turns the raw notification data and type into ScannerNotificationEventArgs.
        /// ScannerNotificationEventOccured is raised only when that conversion succeeds and there
        /// is at least one subscriber; otherwise the notification is dropped without trace.
        /// </summary>
        private void CoreScannerScannerNotificationEvent(short notificationType, ref string pScannerData)
        {
            ScannerNotificationEventArgs addedEventArgs;
            if (CreateScannerNotificationArgs(pScannerData, notificationType, out addedEventArgs))
            {
                if (ScannerNotificationEventOccured != null)
                {
                    ScannerNotificationEventOccured(this, addedEventArgs);
                }
            }
        }

        #endregion

        #region RSM SCANNER MODE MANAGEMENT

        /// <summary>
        /// Reports the static open flag only, without querying the driver.
        /// </summary>
        public static bool IsCoreScannerAvailable()
        {
            return isCoreScnrOpen;
        }

        /// <summary>
        /// Lists scanners attached through CoreScanner, builds a Scanner for each, registers it in
        /// scannerCollection and scannerIdCollection, then fills in topology and adjusts Bluetooth
        /// roles. When EnableCommunicatonWithScanner is false, it returns Success with an empty
        /// list and never touches the driver. Scanners whose attributes cannot be fetched or parsed
        /// are left out instead of failing the call.
        /// </summary>
        public ResponseStatusValues GetLocalScanners(out List<IScanner> scanners)
        {
            scanners = new List<IScanner>();
            if (EnableCommunicatonWithScanner)
            {
                bool errorOccured = false;
                if (!isCoreScnrOpen)
                {
                    return ResponseStatusValues.CoreScannerOpenFailure;
                }

                #region POPULATE CORESCANNER's COLLECTIONS

                short numScanners = 0;
                String returnXml = String.Empty;
                // status starts at int.MaxValue so it reads as a failure unless the driver call
                // sets it.
                int status = int.MaxValue;
                // The ID buffer holds MAX_NUM_DEVICES entries; numScanners from the driver decides
                // how many of them are read.
                int[] scannerIdList = new int[MAX_NUM_DEVICES];
                InvokeCoreScannerGetScanners(out numScanners, scannerIdList, out returnXml, out status);
                if (status != CSCNR_STATUS_SUCCESS)
                {
                    return ResponseStatusValues.CoreScannerGetScannersFailure;
                }

                // The returned XML maps each scanner ID to a type attribute. External resolution
                // is turned off, and XML that cannot be parsed yields DriverResponseEmpty.
                XmlDocument mappingXmlDoc = new XmlDocument();
                mappingXmlDoc.XmlResolver = null;
                try
                {
                    mappingXmlDoc.Load(new StringReader(returnXml));
                }
                catch (Exception)
                {
                    return ResponseStatusValues.DriverResponseEmpty;
                }

                for (int i = 0; i < numScanners; i++)
                {
                    #region OBTAINING ATTRIBUTES FROM SCANNER

                    #region IGNORE IBMTT SCANNERS

                    try
                    {
                        // Scanners whose type is SCANNER_IBMTT are skipped entirely. If the type
                        // node is missing, the resulting exception is swallowed and the scanner is
                        // processed normally.
                        if (mappingXmlDoc.SelectSingleNode(string.Format("scanners/scanner[scannerID='{0}']/@type", scannerIdList[i].ToString())).InnerXml == SCANNER_IBMTT)
                        {
                            continue;
                        }
                    }
                    catch
                    {
                    }

                    #endregion

                    string outXMLCommand = string.Empty;
                    int result = 0;
                    string localInstring = String.Format(ATTRIB_LIST_INARG_TEMPL, scannerIdList[i]);

                    // Asks for the full attribute list first; on a failed status it retries once
                    // with the ATTRIB_LIST_INARG_WITHOUT_COMBINED_FW_TEMPL list.
                    InvokeCoreScannerExecCommand(OP_RSM_ATTR_GET, ref localInstring, out outXMLCommand, out result, true);

                    if (result != CSCNR_STATUS_SUCCESS)
                    {
                        localInstring = String.Format(ATTRIB_LIST_INARG_WITHOUT_COMBINED_FW_TEMPL, scannerIdList[i]);
                        InvokeCoreScannerExecCommand(OP_RSM_ATTR_GET, ref localInstring, out outXMLCommand, out result, true);
                    }

                    if (result == CSCNR_STATUS_SUCCESS)
                    {
                        Scanner scnr;
                        if (CreateScannerUsingAttributeXml(ref outXMLCommand, out scnr))
                        {
                            // The type defaults to SCANNER_IBMHID when the mapping lookup throws.
                            String scannerModeString = SCANNER_IBMHID;

                            try
                            {
                                scannerModeString = mappingXmlDoc.SelectSingleNode(string.Format("scanners/scanner[scannerID='{0}']/@type", scannerIdList[i].ToString())).InnerXml;
                            }
                            catch (Exception)
                            {
                            }
                            scnr.ScannerType = scannerModeString;
                            scanners.Add(scnr);

                            scannerCollection.AddScanner(scnr);
                            scannerIdCollection.AddScannerId(scnr, scannerIdList[i]);
                        }
                    }
                    else if (result == CSCNR_STATUS_DOWNLOADINPROGRESS)
                    {
                        // listing scanner eventhough download is in progress as changing host mode will interrupt download process.
                        Scanner scnr = null;
                        // During a download, only a scanner already held in scannerCollection can
                        // be listed, and it is added to both collections again; a scanner not
                        // found there is left out.
                        if (scannerCollection.GetScanner(scannerIdList[i], out scnr))
                        {
                            scanners.Add(scnr);
                            scannerCollection.AddScanner(scnr);
                            scannerIdCollection.AddScannerId(scnr, scannerIdList[i]);
                        }
                    }

                    #endregion
                }

                if (errorOccured && scanners.Count == 0)
                {
                    return ResponseStatusValues.GenericFailure;
                }

                #region POPULATE TOPOLOGY

                // Topology runs before the role adjustment below because the ParentScannerID and
                // BluetoothState values it sets drive those decisions.
                PopulateTopology(ref scanners);
                foreach (Scanner locality in scanners)
                {
                    if (locality.Properties != null)
                    {
                        if (locality.Properties.ContainsKey(DEVICE_CLASS))
                        {
                            string deviceClass = locality.Properties[DEVICE_CLASS].ToLower();
                            if (deviceClass.Contains("bluetooth imager") || deviceClass.Contains("wireless imager")) // needs separation from others
                            {
                                // Only Bluetooth or wireless imagers with ParentScannerID of 0 or
                                // less are reclassified: an SSIBT type gets 3, and any other type
                                // gets 5 and has its device class property rewritten to "Imager".
                                // Imagers that have a parent keep their earlier state.
                                if (locality.ParentScannerID <= 0)
                                {
                                    if (locality.ScannerType == SCANNER_SSIBT)
                                    {
                                        locality.BluetoothState = 3; // bluethoothimagerclient
                                    }
                                    else
                                    {
                                        locality.BluetoothState = 5; // bluethoothimager
                                        locality.Properties[DEVICE_CLASS] = "Imager";
                                    }
                                }
                            }
                            else if (deviceClass.ToLower().Contains("imager") && locality.ScannerType == SCANNER_SSIBT) // wireless imager
                            {
                                locality.BluetoothState = 3; // bluethoothimagerclient
                            }
                        }
                    }
                }
                #endregion

                #endregion
            }
            return ResponseStatusValues.Success;
        }

        /// <summary>
        /// Requests the device topology and, for each scanner, records a parent when its matching
        /// element sits inside an element with its own scannerID. It then refreshes BluetoothState
        /// and appends one dictionary per nested scanner element to ChildScanners. A failed status
        /// leaves every scanner unchanged. Any exception ends the loop silently, and updates
        /// already made to earlier scanners are kept.
        /// </summary>
        internal void PopulateTopology(ref List<IScanner> scanners)
        {
            // The request is skipped for a list holding exactly one scanner with a blank serial
            // number; an empty list still makes the request.
            if (scanners.Count == 1 && scanners[0].SerialNumber.Trim() == string.Empty)
            {
                return;
            }
            string outXml = string.Empty;
            string inXml = GET_DEVICE_TOPOLOGY_INARG;
            int status;
            InvokeCoreScannerExecCommand(OP_GET_DEVICE_TOPOLOGY, ref inXml, out outXml, out status, true);

            if (status == CSCNR_STATUS_SUCCESS)
            {
                XmlDocument topologyInfoDoc = new XmlDocument();
                topologyInfoDoc.XmlResolver = null;
                try
                {
                    topologyInfoDoc.Load(new StringReader(outXml));
                    foreach (Scanner scanner in scanners)
                    {
                        int parentScannerId = 0;
                        // The // XPath finds the scanner element with this ID at any depth,
                        // comparing the scannerID child text numerically with the ID.
                        XmlNode parentNode = topologyInfoDoc.SelectSingleNode("//scanner[scannerID=" + scanner.Id.ToString() + "]");
                        XmlNode parentScannerIdNode;
                        if (parentNode != null)
                        {
                            // The parent is the XML parent of the matched element; when that
                            // parent has no scannerID child, no parent is recorded and
                            // ParentScanner keeps its earlier contents.
                            parentScannerIdNode = parentNode.ParentNode.SelectSingleNode(TAG_NAME_SCANNERID);
                            if (parentScannerIdNode != null)
                            {
                                if (int.TryParse(parentScannerIdNode.InnerText, out parentScannerId))
                                {
                                    // ParentScanner is cleared before refilling so that Add does
                                    // not hit existing keys. The model, serial, firmware and DoM
                                    // children must exist, or the exception ends processing for
                                    // all remaining scanners.
                                    scanner.ParentScanner.Clear();
                                    scanner.ParentScannerID = parentScannerId;
                                    scanner.ParentScanner.Add(TAG_NAME_ATTRID, parentScannerId.ToString());
                                    scanner.ParentScanner.Add(TAG_NAME_MODEL, parentNode.ParentNode.SelectSingleNode(TAG_NAME_MODEL).InnerText.Trim());
                                    scanner.ParentScanner.Add(TAG_NAME_SERIAL, parentNode.ParentNode.SelectSingleNode(TAG_NAME_SERIAL).InnerText.Trim());
                                    scanner.ParentScanner.Add("firmware", parentNode.ParentNode.SelectSingleNode("firmware").InnerText.Trim());
                                    scanner.ParentScanner.Add("DoM", parentNode.ParentNode.SelectSingleNode("DoM").InnerText.Trim());
                                }
                            }
                            // A deviceclass element in the topology entry takes precedence over
                            // the scanner's stored property. A class matching none of the patterns
                            // leaves BluetoothState unchanged here instead of setting 0.
                            if (parentNode.SelectSingleNode("deviceclass") == null)
                            {
                                if (scanner.Properties.ContainsKey(DEVICE_CLASS))
                                {
                                    string deviceClass = scanner.Properties[DEVICE_CLASS].ToLower();
                                    if (deviceClass.Contains("cordless"))
                                    {
                                        if (deviceClass.Contains("base"))
                                        {
                                            scanner.BluetoothState = 1; // bluetoothcradle
                                        }
                                        else
                                        {
                                            scanner.BluetoothState = 2; // btHldScanner
                                        }
                                    }
                                    else if (deviceClass.ToLower().Contains("cradle"))
                                    {
                                        scanner.BluetoothState = 1; // bluetoothcradle
                                    }
                                    else if (deviceClass.ToLower().Contains("bluetooth imager") || deviceClass.ToLower().Contains("wireless imager")) // needs separation from others
                                    {
                                        scanner.BluetoothState = 2; // btHldScanner
                                    }
                                }
                            }
                            else
                            {
                                string deviceClass = parentNode.SelectSingleNode("deviceclass").InnerText.ToLower();
                                if (deviceClass.Contains("cordless"))
                                {
                                    if (deviceClass.Contains("base"))
                                    {
                                        scanner.BluetoothState = 1; // bluetoothcradle
                                    }
                                    else
                                    {
                                        scanner.BluetoothState = 2; // btHldScanner
                                    }
                                }
                                else if (deviceClass.ToLower().Contains("cradle"))
                                {
                                    scanner.BluetoothState = 1; // bluetoothcradle
                                }
                                else if (deviceClass.ToLower().Contains("bluetooth imager") || deviceClass.ToLower().Contains("wireless imager")) // needs separation from others
                                {
                                    scanner.BluetoothState = 2; // btHldScanner
                                }
                            }
                            // Direct scanner children of the matched element are listed, with
                            // parentScannerId reused to hold each child's ID. ChildScanners is not
                            // cleared here, so each call adds to what is already there.
                            foreach (XmlNode childScanner in parentNode.SelectNodes(TAG_NAME_SCANNER))
                            {
                                XmlNode childScannerIdNode = childScanner.SelectSingleNode(TAG_NAME_SCANNERID);
                                if (childScannerIdNode != null)
                                {
                                    if (int.TryParse(childScannerIdNode.InnerText, out parentScannerId))
                                    {
                                        Dictionary<string, string> temp = new Dictionary<string, string>();
                                        temp.Add(TAG_NAME_ATTRID, parentScannerId.ToString());
                                        temp.Add(TAG_NAME_MODEL, childScanner.SelectSingleNode(TAG_NAME_MODEL).InnerText.Trim());
                                        temp.Add(TAG_NAME_SERIAL, childScanner.SelectSingleNode(TAG_NAME_SERIAL).InnerText.Trim());
                                        temp.Add("firmware", childScanner.SelectSingleNode("firmware").InnerText.Trim());
                                        temp.Add("DoM", childScanner.SelectSingleNode("DoM").InnerText.Trim());
                                        scanner.ChildScanners.Add(temp);

                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Re-runs topology, recomputes BluetoothState from each scanner's device class property,
        /// and collects the IDs of cordless bases and cradles. If there are any, it starts a
        /// background thread that requests extended topology for each. A scanner with null
        /// Properties throws, and the catch ends the pass early without starting the thread.
        /// </summary>
        public void PopulateTopologyEx(ref List<IScanner> scanners)
        {
            // gets async update for topology. when bluetooth scanner connects and its attributes are received. hence this update is needed.
            PopulateTopology(ref scanners);
            List<int> cradles = new List<int>();
            try
            {
                foreach (Scanner locality in scanners)
                {
                    if (locality.Properties.ContainsKey(DEVICE_CLASS))
                    {
                        string deviceClass = locality.Properties[DEVICE_CLASS].ToLower();
                        if (deviceClass.Contains("cordless"))
                        {
                            if (deviceClass.Contains("base"))
                            {
                                locality.BluetoothState = 1; // bluetoothcradle
                                // Only cradles and cordless bases are queued for the extended
                                // topology request.
                                cradles.Add(locality.Id);
                            }
                            else
                            {
                                locality.BluetoothState = 2; // btHldScanner
                            }
                        }
                        else if (deviceClass.ToLower().Contains("cradle"))
                        {
                            locality.BluetoothState = 1; // bluetoothcradle
                            cradles.Add(locality.Id);
                        }
                        else if (deviceClass.ToLower().Contains("bluetooth imager") || deviceClass.ToLower().Contains("wireless imager")) // needs separation from others
                        {
                            locality.BluetoothState = 2; // btHldScanner
                        }
                    }
                }
                if (cradles.Count > 0)
                {
                    // The thread is a background thread, so it does not keep the process alive; it
                    // copies the caller's cultures and receives the cradle list as its argument.
                    new Thread(new ParameterizedThreadStart(UpdateScannerTopologyAsync))
                     {
                         IsBackground = true,
                         Name = "VeltaVan:UpdateTopologyThread",
                         CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture,
                         CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture
                     }.Start(cradles);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Sends OP_GET_DEVICE_TOPOLOGY_EX for each ID in turn on the worker thread; the output XML
        /// and status of every call are discarded.
        /// </summary>
        private void UpdateScannerTopologyAsync(object scannerIDListObject)
        {
            List<int> scannerIDList = (List<int>)scannerIDListObject;
            foreach (int scannerID in scannerIDList)
            {
                string inXml = string.Format("<inArgs><scannerID>{0}</scannerID></inArgs>", scannerID);
                string outXml;
                int status;
                InvokeCoreScannerExecCommand(OP_GET_DEVICE_TOPOLOGY_EX, ref inXml, out outXml, out status, true);
            }
        }

        /// <summary>
        /// Requests extended asset info and returns the permanent_host text as hostmode. It returns
        /// false with hostmode null on a failed status, a missing node or empty text. LoadXml has
        /// no handler around it, so malformed XML that comes with a success status throws to the
        /// caller.
        /// </summary>
        public bool GetScannerAssetInfo(int scannerid, out string hostmode)
        {
            int status;
            string outXml;
            string inArgs = string.Format("<inArgs><scannerID>{0}</scannerID></inArgs>", scannerid);
            InvokeCoreScannerExecCommand(OP_GET_EX_ASSET_INFO, ref inArgs, out outXml, out status, true);
            if (status == CSCNR_STATUS_SUCCESS)
            {
                XmlDocument assetinfoDoc = new XmlDocument();
                assetinfoDoc.XmlResolver = null;
                assetinfoDoc.LoadXml(outXml);
                XmlNode host_modeNode = assetinfoDoc.SelectSingleNode("//outArgs/arg-xml/response/asset_info/permanent_host");
                if (host_modeNode == null || String.IsNullOrEmpty(host_modeNode.InnerText))
                {
                    hostmode = null;
                    return false;
                }
                hostmode = host_modeNode.InnerText;
                return true;
            }
            hostmode = null;
            return false;
        }


        /// <summary>
        /// Sends command 2011 with only the scanner ID and reports whether the driver returned
        /// success.
        /// </summary>
        public bool SoftTrigger(Scanner scnr)
        {
            string outXml = string.Empty;
            int status = 1;
            string inXml = "<inArgs><scannerID>" + scnr.Id.ToString() +
                            "</scannerID></inArgs>";
            InvokeCoreScannerExecCommand(2011, ref inXml, out outXml, out status, true);
            if (status == CSCNR_STATUS_SUCCESS)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends command 7000 with two integer arguments and returns the text of the first weight
        /// element found anywhere in the response. An empty string results from a failed status, a
        /// missing weight element or an exception, so these cases look the same to callers.
        /// </summary>
        public string GetWeight(Scanner scnr)
        {
            try
            {
                string outXml = string.Empty;
                string weight = string.Empty;
                int status = 1;
                string inXml = "<inArgs><scannerID>" + scnr.Id.ToString()
                             + "</scannerID> <cmdArgs>"
                             + "<arg-int>1</arg-int>"
                             + "<arg-int>0</arg-int>"
                             + " </cmdArgs></inArgs>";
                InvokeCoreScannerExecCommand(7000, ref inXml, out outXml, out status, false);
                if (status == CSCNR_STATUS_SUCCESS)
                {
                    XmlDocument weightDoc = new XmlDocument();
                    weightDoc.XmlResolver = null;
                    weightDoc.Load(new StringReader(outXml));
                    XmlNode weightNode = weightDoc.SelectSingleNode(".//weight");
                    if(weightNode != null)
                    {
                        weight = weightNode.InnerText;
                    }                  
                }
                return weight;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Records the scanner's current type as bit flags in switchingInProgressDictionary, then
        /// starts switchToRSMAsync on a background thread with the same scanner object. Flags are
        /// ORed into any existing entry: SNAPI sets 4 (plus 8 when serial and model are both
        /// empty), IBMHID 2, HIDKB 1, and USB OPOS SWITCHING_USB_OPOS. Other types only get an
        /// entry of 0 if none exists. Example: an IBMHID scanner whose entry is 4 ends at 6.
        /// </summary>
        public void SwitchToRSMAsync(object scannerObject)
        {
            Scanner scanner = (Scanner)scannerObject;

            if (!switchingInProgressDictionary.ContainsKey(scanner.Id))
            {
                switchingInProgressDictionary.Add(scanner.Id, 0);
            }

            switch (scanner.ScannerType)
            {
                case SCANNER_SNAPI:
                    switchingInProgressDictionary[scanner.Id] |= 4;
                    if (scanner.SerialNumber == "" && scanner.Model == "") // Attribute fetch error. below lines are done to reduce rsm attribute fetch next time
                    {
                        switchingInProgressDictionary[scanner.Id] |= 8;
                    }
                    break;
                case SCANNER_IBMHID:
                    switchingInProgressDictionary[scanner.Id] |= 2;
                    break;
                case SCANNER_HIDKB:
                    switchingInProgressDictionary[scanner.Id] |= 1;
                    break;
                case SCANNER_UBS_OPOS:
                    switchingInProgressDictionary[scanner.Id] |= SWITCHING_USB_OPOS;
                    break;
            }

            new Thread(new ParameterizedThreadStart(switchToRSMAsync))
            {
                IsBackground = true,
                CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture
            }.Start(scannerObject);
        }

        /// <summary>
        /// Sends command 6200 with the mode translated through modeSynapseMap; a mode missing from
        /// the map throws KeyNotFoundException. It makes up to three attempts (two for SNAPI) and
        /// sleeps 100 ms after each failure. A SNAPI request that still fails falls back to an
        /// IBMHID switch and returns that result. So one SNAPI call can send five commands, and
        /// true may mean the scanner went to IBMHID.
        /// </summary>
        public bool SwitchHostMode(Scanner scanner, string mode)
        {
            string outXml = String.Empty;
            int status = 1;
            int noOfAttempts = 3;
            string inXml = "<inArgs><scannerID>" + scanner.Id.ToString() + "</scannerID><cmdArgs><arg-string>" + modeSynapseMap[mode] + "</arg-string><arg-bool>TRUE</arg-bool><arg-bool>FALSE</arg-bool></cmdArgs></inArgs>";
            if (mode == SCANNER_SNAPI) // snapi switch is done to low level driver. parallel request toggles it
            {
                noOfAttempts = 2;
            }
            for (int attempt = 0; attempt < noOfAttempts; attempt++)
            {
                InvokeCoreScannerExecCommand(6200, ref inXml, out outXml, out status, true);
                if (status == CSCNR_STATUS_SUCCESS)
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            if (mode == SCANNER_SNAPI)
            {
                return SwitchHostMode(scanner, SCANNER_IBMHID);
            }
            return false;
        }

        /// <summary>
        /// Treats a scanner as local when it has no host address, a loopback address, or an address
        /// whose string form equals one of hostAddresses. hostAddresses must not be null, since its
        /// Length is read.
        /// </summary>
        internal static bool IsLocalScanner(IScanner scnr)
        {
            if (scnr.HostIpAddress == null)
            {
                return true;
            }
            if (IPAddress.IsLoopback(scnr.HostIpAddress))
            {
                return true;
            }
            if (hostAddresses.Length > 0)
            {
                foreach (IPAddress host in hostAddresses)
                {
                    if (host.ToString() == scnr.HostIpAddress.ToString())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Applies the same test as IsLocalScanner to a bare address, with null counting as local.
        /// </summary>
        internal static bool IsLocalHost(IPAddress address)
        {
            if (address == null)
            {
                return true;
            }
            if (IPAddress.IsLoopback(address))
            {
                return true;
            }
            if (hostAddresses.Length > 0)
            {
                foreach (IPAddress host in hostAddresses)
                {
                    if (host.ToString() == address.ToString())
                    {
                        return true;
                    }
                    
                }
            }
            return false;
        }

        #endregion SCANNER MANAGEMENT ENDS

        #region Logging Section

        /// <summary>
        /// Writes one entry when logging is on and a writer exists. WriteLine(" ") ends the
        /// previous entry first, so each entry starts on a new line with the local date, time and "
        /// -&gt; " before obj. Every call flushes, and exceptions, including those from obj's
        /// ToString, are swallowed so callers never see them.
        /// </summary>
        internal void Log(object obj)
        {
            if (logging)
            {
                try
                {
                    if (logfileWriter != null)
                    {
                        logfileWriter.WriteLine(" ");
                        logfileWriter.Write(DateTime.Now.ToShortDateString());
                        logfileWriter.Write(" ");
                        logfileWriter.Write(DateTime.Now.ToLongTimeString());
                        logfileWriter.Write(" -> ");
                        logfileWriter.Write(obj);
                        logfileWriter.Flush();
                    }
                }
                catch (Exception) { };
            }
        }

        /// <summary>
        /// Filters by level: with loglevel 2, levels 1 and 2 are written and level 3 is not. A null
        /// object is dropped.
        /// </summary>
        internal void Log(int level, object obj)
        {
            if (logging && level <= loglevel)
            {
                if (obj != null)
                {
                    Log(obj);
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads the logging level and file path from the registry and opens the log writer. It
        /// returns false only when the level value is missing or not an integer. A level of 0 or
        /// below returns true with logging off and writer null, and a writer that cannot be created
        /// also leaves writer null while still returning true.
        /// </summary>
        private bool SetLogingParams(out int level, out StreamWriter writer, out bool enableLoging)
        {
            level = 0;
            string filePath = string.Empty;
            writer = null;
            enableLoging = false;

            object value = Microsoft.Win32.Registry.GetValue(LOGING_REGISTRY_KEY,
                                                            LOGING_REGISTRY_VALUE,
                                                            null);
            if (value == null)
            {
                return false;
            }

            // The registry value is cast to string, so the level has to be stored as a string
            // value.
            if (!int.TryParse((string)value, out level))
            {
                return false;
            }

            if (level > 0)
            {
                enableLoging = true;
            }

            if (enableLoging)
            {
                value = Microsoft.Win32.Registry.GetValue(LOGING_REGISTRY_KEY,
                                                            LOGING_REGISTRY_FILEPATH,
                                                            null);

                if (value != null)
                {
                    filePath = ((string)value).Trim();
                }

                // A blank or absent path falls back to CommRSM.log in NGVendor.Paths.LogPath,
                // creating that folder if needed; the folder of a custom path is not created.
                if (filePath == String.Empty)
                {
                    filePath = NGVendor.Paths.LogPath + "\\CommRSM.log";
                    DirectoryInfo directoryInfo = new DirectoryInfo(NGVendor.Paths.LogPath);
                    if (!directoryInfo.Exists)
                    {
                        directoryInfo.Create();
                    }
                }

                // Keeps the previous log as a single .bak copy, replacing any older backup, before
                // CreateText truncates the file. Exceptions from the delete and copy are not
                // caught here.
                if (File.Exists(filePath))
                {
                    string oldFilePath = filePath + ".bak";
                    if (File.Exists(oldFilePath))
                    {
                        File.Delete(oldFilePath);
                    }
                    File.Copy(filePath, oldFilePath);
                }
                try
                {
                    writer = File.CreateText(filePath);
                }
                catch (Exception)
                {
                    writer = null;
                }
            }
            return true;
        }
    }
}
