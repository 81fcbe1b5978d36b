/*
 * Handles firmware activation, attribute and property reads, reboot and discovery for scanners on
 * remote hosts, reached through WMI, and for locally attached scanners, reached through a direct
 * core-scanner path. Discovery, barcode data and firmware-update progress arrive in three queues.
 * Each queue is drained by a loop that runs until ApplicationAliveState is false: it waits on its
 * own notifier, dequeues under its own lock, resolves scanners against the host's ManagedNode and
 * the shared scannerCollection, then raises the public event outside the lock. The discovery and
 * removal lookups hold the node's SyncObject while they change node membership, scannerCollection
 * and the scnrMgmtObjects cache of WMI instances. Every WMI method call builds the same
 * "IsMethodInvoke" context and passes it both as object options and as invoke options. Two IP
 * helpers check that a start and end address form an ordered range and count the addresses in it.
 */
namespace VeltaVan
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Net;
    using System.Threading;
    using System.Diagnostics;
    using System.Management;
    using System.ComponentModel;
    using System.Collections.Generic;
    using NGVendor;

    /// <summary>
    /// The RSM communication manager class implements command and discovery interface for remote scanners
    /// that are managed by RSM and clients based on WMI.
    /// </summary>
    public partial class RsmCommunicationManager
    {
        #region Activate new firmware

        /// <summary>
        /// Reboots the scanners by activating the new firmware.
        /// </summary>
        private static void ActivateNewFirmware(object callStateObj)
        {
            // The cast with 'as' turns a wrong or null argument into a silent return, so in that
            // case neither progress nor completion events are raised.
            AsyncCallState callState = callStateObj as AsyncCallState;
            if (callState == null)
            {
                return;
            }

            // compError carries only the cancellation; per-scanner failures travel in the progress
            // events through compErrMethodExec, not in the completed event.
            Exception compError = null;

            AsyncCallState state = (AsyncCallState)callStateObj;

            IScanner[] scnrs = state.Scanners;
            // TotalCount is the divisor for the progress percentage; with an empty array the loop
            // never runs, so the division is never reached and only the completed event fires.
            state.TotalCount = scnrs.Length;

            foreach (IScanner scnr in scnrs)
            {
                Exception compErrMethodExec = null;

                // Cancellation is checked before each scanner, so a scanner already being
                // processed finishes and reports its progress before the loop stops.
                if (!state.Cancelled)
                {
                    ScannerResponse scannerResponse = new ScannerResponse(scnr);

                    ///
                    /// check if the scanner is locally attached
                    /// if it is, use direct core scanner to invoke operation.
                    /// Do not entertain  offline cradle scanners
                    /// 
                    if ((RsmCommunicationManager.instance.DirectCoreScannerAccess) && (IsLocalScanner(scnr)) &&
                        (IsCoreScannerAvailable()))
                    {
                        // Locally attached scanners skip WMI entirely; any non-success status from
                        // the direct path becomes a METHOD_FAILURE exception carrying that status
                        // under ERROR_STATUS_CODE.
                        scannerResponse = RsmCommunicationManager.instance.ActivateNewFirmwareInLocalScanner(scnr);
                        if (scannerResponse.Status != ResponseStatusValues.Success)
                        {
                            compErrMethodExec = new Exception(METHOD_FAILURE);
                            compErrMethodExec.Data.Add(ERROR_STATUS_CODE, scannerResponse.Status);
                        }
                    }
                    else
                    {
                        ManagedNode node;

                        // The host must be registered in managedNodes; otherwise the scanner is
                        // reported with HOST_NOT_REGISTERED and no WMI call is made.
                        if (managedNodes.GetNode(scnr.HostIpAddress, out node))
                        {
                            try
                            {
                                ManagementObject scannerWmiInstance = null;

                                // WMI instances are cached per scanner in scnrMgmtObjects and are
                                // created on first use from the node's scope and a path composed
                                // from model and serial number, so later calls for the same
                                // scanner reuse the same object.
                                if (!scnrMgmtObjects.Get(scnr, out scannerWmiInstance))
                                {
                                    scannerWmiInstance = new ManagementObject();
                                    scannerWmiInstance.Scope = node.MgmtScope;

                                    scannerWmiInstance.Path = new ManagementPath(ComposePath(scnr.Model, scnr.SerialNumber));

                                    scnrMgmtObjects.Add(scnr, scannerWmiInstance);
                                }

                                // Reading a property makes the ManagementObject bind to its path,
                                // so a scanner whose instance no longer exists throws here and is
                                // reported as MANAGEMENT_ERROR by the catch; the serial comparison
                                // is exact, with no trimming.
                                if (scannerWmiInstance[SERIAL_NUM] != null && scannerWmiInstance[SERIAL_NUM].ToString() == scnr.SerialNumber)
                                {
                                    // The same named-value context is applied twice, as the
                                    // object's get options and as the context of the invocation,
                                    // and START_NEW_FIRMWARE is called with no input parameters.
                                    ManagementNamedValueCollection namedValCol = new ManagementNamedValueCollection();
                                    namedValCol.Add("IsMethodInvoke", "Y");

                                    ObjectGetOptions getopt = new ObjectGetOptions(namedValCol);

                                    InvokeMethodOptions invokeopt = new InvokeMethodOptions();
                                    invokeopt.Context = namedValCol;

                                    scannerWmiInstance.Options = getopt;

                                    ManagementBaseObject result = scannerWmiInstance.InvokeMethod(START_NEW_FIRMWARE, null, invokeopt);
                                    if (result != null)
                                    {
                                        // A return value of "0" means success. Any other text is a
                                        // failure, and when it parses as an integer it is cast
                                        // straight to ResponseStatusValues: for example, "5" sets
                                        // (ResponseStatusValues)5 on both the response and the
                                        // exception data.
                                        string methodReturnStr = result[RETURN_VALUE].ToString();
                                        if (methodReturnStr.Equals("0"))
                                        {
                                            scannerResponse.SetStatus(ResponseStatusValues.Success);
                                        }
                                        else
                                        {
                                            compErrMethodExec = new Exception(METHOD_FAILURE);
                                            int statCode = 0;
                                            // A non-numeric return value still yields
                                            // METHOD_FAILURE, but it leaves the response status as
                                            // it was constructed and adds no status code to the
                                            // exception.
                                            if (int.TryParse(methodReturnStr, out statCode))
                                            {
                                                scannerResponse.SetStatus((ResponseStatusValues)statCode);
                                                compErrMethodExec.Data.Add(ERROR_STATUS_CODE, (ResponseStatusValues)statCode);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A null output object from InvokeMethod is reported as
                                        // ERROR_GETTING_OUTPUT, separate from a non-zero return
                                        // code.
                                        compErrMethodExec = new Exception(ERROR_GETTING_OUTPUT);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Instance().Log("Exception occurred in ActivateNewFirmware for scanner model:" + scnr.Model + " S/N:" + scnr.SerialNumber);
                                // The original exception is kept as the InnerException of
                                // MANAGEMENT_ERROR, and the scanner model and serial number are
                                // logged before the message and stack trace.
                                compErrMethodExec = new Exception(MANAGEMENT_ERROR, ex);
                                Instance().Log(ex.Message);
                                Instance().Log(ex.StackTrace);
                            }
                        }
                        else
                        {
                            compErrMethodExec = new Exception(HOST_NOT_REGISTERED);
                        }
                    }

                    // Progress is counted per scanner tried, whether it succeeded or failed; with
                    // three scanners, integer division makes the events report 33, 66 and 100
                    // percent.
                    state.TriedCount++;

                    RsmProgressChangedEventArgs progChangedArgs = new RsmProgressChangedEventArgs((state.TriedCount * 100 / state.TotalCount), state.UserState, scannerResponse, compErrMethodExec);

                    // Handlers run on the thread executing this method, once per scanner, each
                    // time with that scanner's response and error.
                    if (instance.ActivateNewFirmwareProgressChanged != null)
                    {
                        instance.ActivateNewFirmwareProgressChanged(instance, progChangedArgs);
                    }
                }
                else
                {
                    compError = new Exception(METHOD_CANCELLED);
                    break;
                }
            }

            // The completed event fires once after the loop, whether every scanner was tried or
            // the loop broke on cancellation, and carries state.Cancelled and the original
            // UserState.
            if (instance.ActivateNewFirmwareCompleted != null)
            {
                AsyncCompletedEventArgs compArgs = new AsyncCompletedEventArgs(compError, state.Cancelled, state.UserState);
                instance.ActivateNewFirmwareCompleted(instance, compArgs);
            }
        }

        #endregion

        #region Get attribute

        /// <summary>
        /// Collects the text of every element named TAG_NAME_ATTRIBUTE into a comma-separated list
        /// wrapped in START_TAG_ATTRIB_LIST and END_TAG_ATTRIB_LIST. Each element's text is
        /// followed by a comma, which is why the final character is dropped before the closing tag
        /// is appended.
        /// </summary>
        internal static string ParseAttributeIdentities(string attributeIdentities)
        {
            StringBuilder identities = new StringBuilder(START_TAG_ATTRIB_LIST, STRING_BUILDER_DEFAULT_CAPACITY);

            using (StringReader rdr = new StringReader(attributeIdentities))
            {
                using (XmlReader reader = XmlReader.Create(rdr))
                {
                    // ReadString consumes the element's text and moves the reader past it, so the
                    // next Read continues after that element's content.
                    while (reader.Read())
                    {
                        if (reader.IsStartElement() && reader.Name == TAG_NAME_ATTRIBUTE)
                        {
                            identities.Append(reader.ReadString());
                            identities.Append(",");
                        }
                    }

                    //// Remove the last ','
                    identities.Remove(identities.Length - 1, 1);

                    identities.Append(END_TAG_ATTRIB_LIST);

                    //// This gives attribute-list e.g. <attrib_list>200,201,202</attrib_list>
                    return identities.ToString();
                }
            }
        }

        #endregion

        #region Discovery

        /// <summary>
        /// Resolves a discovery notification for a remote scanner into the scanners that are new to
        /// its host. It binds a WMI instance by model and serial number, builds a fresh Scanner
        /// from it, and adds that Scanner to the node and scannerCollection when it is absent. When
        /// the instance's serial number does not match, or any exception occurs, it falls back to
        /// FindAllAttachedScanners. scannersDiscovered stays null for an unregistered host and is
        /// an empty array when the scanner was already known.
        /// </summary>
        internal static void GetDiscoveredScannerDetails(IScanner scanner, out IScanner[] scannersDiscovered)
        {
            Instance().Log((int)VerboseLevel.Debug, string.Format("GetScannerDetails for scanner model:{0}, serial: {1}", scanner.Model, scanner.SerialNumber));

            scannersDiscovered = null;

            ManagedNode node = null;

            // Unregistered hosts get no log entry and no fallback, and scannersDiscovered stays
            // null.
            if (managedNodes.GetNode(scanner.HostIpAddress, out node))
            {
                // FindAllAttachedScanners and FindAllDetachedScanners take the same SyncObject, so
                // discovery and removal on one host run one at a time.
                lock (node.SyncObject)
                {
                    List<IScanner> lstScanners;
                    try
                    {
                        lstScanners = new List<IScanner>();

                        using (ManagementObject scnrObj = new ManagementObject())
                        {
                            scnrObj.Scope = node.MgmtScope;

                            scnrObj.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));

                            // Both serial numbers are trimmed before comparison, so padding in the
                            // WMI property does not cause a mismatch; the Scanner is then built
                            // from the WMI values rather than from the notification.
                            if (scnrObj[SERIAL_NUM] != null && scnrObj[SERIAL_NUM].ToString().Trim() == scanner.SerialNumber.Trim())
                            {
                                Scanner scnr = new Scanner(scanner.HostIpAddress, scnrObj[SERIAL_NUM].ToString(), scnrObj[MODEL_NUM].ToString());

                                GetAdditionalScannerDetails(node, scnrObj, ref scnr);

                                //// first check if scanner node already exists in the managed node
                                //// if the managed node has stale instance, we have to remove it from the managed node
                                //// and then add the latest object to the managed node
                                //// otherwise dispatch events repeatedly with same object, hungs the event firing.
                                //// do not dispatch discovery events if scanner is already exists in the managed node
                                if (!node.Contains(scnr))
                                {
                                    scnr.ReadProperties(scnrObj.Properties);
                                    node.AddScanner(scnr);
                                    scannerCollection.AddScanner(scnr);
                                    lstScanners.Add(scnr);

                                    Instance().Log((int)VerboseLevel.Detailed, string.Format("Added to node the discovered scanner[model:{0} serial:{1}", scnr.Model, scnr.SerialNumber));
                                }
                                else
                                {
                                    Instance().Log((int)VerboseLevel.Detailed, string.Format("Discovered scanner[model:{0} serial:{1} already in the node", scnr.Model, scnr.SerialNumber));
                                }

                                // When the scanner was already in the node the list is empty, so
                                // the dispatcher receives a zero-length array and raises no
                                // ScannerFound event.
                                scannersDiscovered = lstScanners.ToArray();

                                //// Update Scnr-mgmt objects dictionary with the latest WMI instance.
                                //// This particular WMI instance has representation of scanner directly attached to RSM managed host
                                scnrMgmtObjects.Add(scanner, scnrObj);
                            }
                            //// when serial numbers does not match...
                            //// try with all serial numbers.
                            ///this is to handle in the case scanner is detached using hotswap.
                            //// it causes mismatch
                            else
                            {
                                // On a serial mismatch the expected and the reported serial
                                // numbers are both logged, then every barcode scanner on the host
                                // is enumerated instead of the single one requested.
                                Instance().Log(string.Format("Scanner wmi managed object serial number property does not match for scanner serial: {0}, model: {1}",
                                    scanner.SerialNumber, scanner.Model));

                                if (scnrObj[SERIAL_NUM] != null)
                                {
                                    Instance().Log(string.Format("Managed object given serial number: {0}", scnrObj[SERIAL_NUM].ToString()));
                                }

                                //// in this condition, all scanner instances sent for addition into scanner array.
                                FindAllAttachedScanners(scanner, out scannersDiscovered);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while binding or reading the instance, including ToString on
                        // a null model property, is logged at error level and handled by the same
                        // full enumeration; Monitor locks are re-entrant for the owning thread, so
                        // FindAllAttachedScanners taking node.SyncObject again does not block.
                        Instance().Log((int)VerboseLevel.Error, string.Format("Exception occurred in GetScannerDetails: {0}", ex.Message));

                        //// in this condition, all scanner instances sent for addition into scanner array.
                        FindAllAttachedScanners(scanner, out scannersDiscovered);
                    }
                }
            }
        }

        /// <summary>
        /// Adds every WMI barcode scanner on the host that the node does not yet hold: it reads the
        /// scanner's properties, registers it in the node and scannerCollection, caches its WMI
        /// instance, and returns only these new scanners. Nothing is queried when the node already
        /// contains the scanner passed in. scannersDiscovered stays null in that case, for an
        /// unregistered host, and when nothing new was found.
        /// </summary>
        internal static void FindAllAttachedScanners(IScanner scanner, out IScanner[] scannersDiscovered)
        {
            scannersDiscovered = null;

            ManagedNode node = null;

            if (managedNodes.GetNode(scanner.HostIpAddress, out node))
            {
                lock (node.SyncObject)
                {
                    //// if the node already contains the specified scanner, then do not modify anything
                    if (!node.Contains(scanner))
                    {
                        // WMI_BARCODE_SCANNER_QUERY runs in the node's management scope, so only
                        // this host's scanners are enumerated; it executes in the Get call inside
                        // the try, so WMI failures are caught there.
                        ManagementObjectSearcher wmiInstanceSearcher = new ManagementObjectSearcher(node.MgmtScope, new WqlObjectQuery(WMI_BARCODE_SCANNER_QUERY));

                        List<IScanner> lstScanners = new List<IScanner>();

                        try
                        {
                            foreach (ManagementObject mo in wmiInstanceSearcher.Get())
                            {
                                // A null serial or model property on any instance throws on
                                // ToString and ends the enumeration through the catch, but
                                // scanners added before that point stay registered and are still
                                // returned.
                                Scanner scnr = new Scanner(scanner.HostIpAddress, mo[SERIAL_NUM].ToString(), mo[MODEL_NUM].ToString());

                                GetAdditionalScannerDetails(node, mo, ref scnr);

                                //// first check if scanner node already exists in the managed node
                                //// if the managed node has stale instance, we have to remove it from the managed node
                                //// and then add the latest object to the managed node
                                //// otherwise dispatch events repeatedly with same object, hungs the event firing.
                                //// do not dispatch discovery events if scanner is already exists in the managed node
                                bool isScnrAddedAlready = false;
                                // An instance the node already holds is skipped without re-reading
                                // its properties and without replacing its cached WMI object.
                                if (node.Contains(scnr))
                                {
                                    isScnrAddedAlready = true;
                                }

                                if (!isScnrAddedAlready)
                                {
                                    scnr.ReadProperties(mo.Properties);
                                    scannerCollection.AddScanner(scnr);
                                    lstScanners.Add(scnr);
                                    node.AddScanner(scnr);
                                    scnrMgmtObjects.Add(scnr, mo);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Instance().Log(string.Format("Exception occurred in FindAllAttachedScanners: {0} ", ex.Message));
                        }

                        // An empty result is reported as null; the dispatcher treats null and
                        // empty alike and raises no event.
                        if (lstScanners.Count > 0)
                        {
                            scannersDiscovered = lstScanners.ToArray();
                        }
                    }
                    else
                    {
                        Instance().Log(string.Format("FindAllAttachedScanners: Node already contains scanner model: {0} serial: {1}", scanner.Model, scanner.SerialNumber));
                    }
                }
            }
            else
            {
                Instance().Log("FinaAllAttachedScanners: node not registered");
            }
        }

        /// <summary>
        /// Works out which scanners have left a host after a removal notification, removes them
        /// from the node and scannerCollection, and returns them in scannersLost. Models starting
        /// with SCNR_FAM_STB4278 or SCNR_FAM_STB3578 trigger a comparison of the node against a
        /// fresh WMI enumeration; any other model is removed on its own. The result is false when
        /// the host is unregistered, when the node or scannerCollection lacks the scanner, or when
        /// the enumeration throws. The dispatcher ignores the result and looks only at
        /// scannersLost.
        /// </summary>
        internal static bool FindAllDetachedScanners(IScanner scanner, out IScanner[] scannersLost)
        {
            bool status = true;
            scannersLost = null;

            ManagedNode node = null;
            bool isFound = managedNodes.GetNode(scanner.HostIpAddress, out node);

            if (isFound)
            {
                lock (node.SyncObject)
                {
                    // A removal for a scanner the node does not hold changes nothing and returns
                    // false, so a repeated removal notification produces no second event.
                    if (node.Contains(scanner))
                    {
                        //// Based on interface model, if detached scanner is BT
                        if (scanner.Model.StartsWith(SCNR_FAM_STB4278) ||
                            scanner.Model.StartsWith(SCNR_FAM_STB3578))
                        {
                            ManagementObjectSearcher wmiInstanceSearcher = new ManagementObjectSearcher(node.MgmtScope, new WqlObjectQuery(WMI_BARCODE_SCANNER_QUERY));

                            List<IScanner> lstLostScanners = new List<IScanner>();

                            try
                            {
                                // Holds the keys of the scanners WMI still reports; Dictionary.Add
                                // throws on a repeated key, which sends a duplicate instance to
                                // the catch path.
                                Dictionary<string, IScanner> lstClonedScanners = new Dictionary<string, IScanner>();

                                foreach (ManagementObject mo in wmiInstanceSearcher.Get())
                                {
                                    Scanner scnr = new Scanner(scanner.HostIpAddress, mo[SERIAL_NUM].ToString(), mo[MODEL_NUM].ToString());

                                    lstClonedScanners.Add(scnr.Key, scnr);
                                }

                                //// Elimate from current node scanner list
                                foreach (IScanner scnr in node.GetScanners())
                                {
                                    // Only node scanners whose model contains SCNR_FAM_4278 or
                                    // SCNR_FAM_3578 are candidates, so other scanners on the host
                                    // are never dropped by this comparison. For example, if the
                                    // node holds keys A and B of those families and WMI reports
                                    // only A, B is reported lost.
                                    if ((scnr.Model.Contains(SCNR_FAM_4278)) || (scnr.Model.Contains(SCNR_FAM_3578)))
                                    {
                                        if (!lstClonedScanners.ContainsKey(scnr.Key))
                                        {
                                            lstLostScanners.Add(scnr);
                                            scannerCollection.RemoveScanner(scnr);
                                        }
                                    }
                                }

                                //// Remove scanners from the node
                                foreach (IScanner scnr in lstLostScanners)
                                {
                                    // Removal from the node happens in a second loop, after the
                                    // enumeration of node.GetScanners() has finished, so the
                                    // node's list is not changed while it is being walked;
                                    // scannerCollection was already updated inside the first loop.
                                    node.RemoveScanner(scnr);
                                }

                                scannersLost = lstLostScanners.ToArray();
                            }
                            catch (Exception ex)
                            {
                                Instance().Log(string.Format("Exception occurred in FindAllDetachedScanners: {0}", ex.Message));

                                // On failure, the requested scanner is still treated as lost if
                                // scannerCollection holds it. The list then passes by reference
                                // through node.RemoveUncoupledBluetoothScanners, and the
                                // dispatcher raises ScannerLost if the list is not empty.
                                status = false;

                                if ((scannersLost == null) || scannerCollection.Contains(scanner.Key))
                                {
                                    Scanner presentScnr;

                                    if (scannerCollection.GetScanner(scanner.Key, out presentScnr))
                                    {
                                        lstLostScanners.Add(presentScnr);
                                        node.RemoveScanner(presentScnr);
                                        node.RemoveUncoupledBluetoothScanners(ref lstLostScanners);

                                        // Every scanner in the final list, including the requested
                                        // one, is removed from scannerCollection after the node
                                        // has been cleaned.
                                        foreach (IScanner scnr in lstLostScanners)
                                        {
                                            scannerCollection.RemoveScanner(scnr);
                                        }

                                        scannersLost = lstLostScanners.ToArray();
                                    }
                                }
                            }
                        }
                        else
                        {
                            Scanner presentScnr;

                            if (scannerCollection.GetScanner(scanner.Key, out presentScnr))
                            {
                                // The stored instance replaces the one from the notification, so
                                // ScannerLost carries the object that scannerCollection held.
                                scanner = presentScnr;

                                node.RemoveScanner(presentScnr);

                                scannerCollection.RemoveScanner(presentScnr);

                                scannersLost = new IScanner[] { scanner };
                            }
                            else
                            {
                                Instance().Log((int)VerboseLevel.Debug, string.Format("FindAllDetachedScanners: the scannerCollection does not contain the scanner, model {0} serial {1}", scanner.Model, scanner.SerialNumber));

                                // When scannerCollection lacks the scanner, nothing is removed
                                // from the node, scannersLost stays null and the result is false.
                                status = false;
                            }
                        }
                    }
                    else
                    {
                        Instance().Log((int)VerboseLevel.Debug, string.Format("FindAllDetachedScanners: the node does not contain the scanner, model {0} serial {1}", scanner.Model, scanner.SerialNumber));
                        status = false;
                    }
                }
            }
            else
            {
                Instance().Log((int)VerboseLevel.Debug, string.Format("FindAllDetachedScanners: the node does not represent a registered host, ( scanner model {0} serial {1})", scanner.Model, scanner.SerialNumber));
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Gets the additional scanner details.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="mo">The wmi object instance.</param>
        /// <param name="scnr">The scnr.</param>
        private static void GetAdditionalScannerDetails(ManagedNode node, ManagementObject mo, ref Scanner scnr)
        {
            object val = mo[FIRMWARE_VER];
            if (val != null)
            {
                scnr.Firmware = val.ToString();
            }

            val = mo[DATE_OF_MANUFACTURE];
            if (val != null)
            {
                scnr.ManufactureDate = val.ToString();
            }

            val = mo[DRIVER_VERSION];

            string driverVersion = string.Empty;
            if (val != null)
            {
                driverVersion = val.ToString();
            }

            // DriverVersion lives on the node and is shared by every scanner of that host, so each
            // call overwrites it, and a missing property stores an empty string.
            node.DriverVersion = driverVersion;

            string strVal;
            ///if its an empty string, its possible RSM is an older version. In that case, use old attribute ID - for backward compatibility.
            if ((driverVersion == DRIVER_VER_1_5) || (driverVersion == string.Empty))
            {
                //config name
                strVal = GetAttributeValue(mo, ATTRID_CONFIG_NAME);
                if (strVal != null)
                {
                    scnr.ConfigName = strVal;
                }

                //date of programming
                strVal = GetAttributeValue(mo, ATTRID_DATE_OF_PROGRAMMING);
                if (strVal != null)
                {
                    scnr.DateOfFirstElectronicProgramming = strVal;
                }

                // Older drivers return here, so the CONFIG_NAME, DATE_OF_PROGRAMMING and
                // RSM_VERSION properties are never read for them.
                scnr.IsRSM2 = false;

                return;
            }

            ///using new RSM - driver version 2.1
            ///Prefering configName and date of programming over RSM_Version - this is how old RSM based apps (RSMView etc.) detect
            /// both old RSM and new RSM
            /// Also, ConfigName and Date of Programming are useful apps that use only RSM2 features
            //// first, try via the details available in WMI BarcodeScanner (these are reflected muchEARLIER than reading via attributes
            ///(this helps when scanner is still in the regular power off - power on cycle, prior to the pairing of scanner stand) 
            val = mo[CONFIG_NAME];
            // A value is taken from the WMI property when that property is non-null; only a null
            // property costs an extra GET_ATTRIBUTES method call through GetAttributeValue.
            if (val != null)
            {
                scnr.ConfigName = val.ToString();
            }
            else
            {
                //// if specific WMI fails, try acquiring data from attribute read
                strVal = GetAttributeValue(mo, ATTRID_CONFIG_NAME);
                if (strVal != null)
                {
                    scnr.ConfigName = strVal;
                }
            }

            val = mo[DATE_OF_PROGRAMMING];
            if (val != null)
            {
                scnr.DateOfFirstElectronicProgramming = val.ToString();
            }
            else
            {
                strVal = GetAttributeValue(mo, ATTRID_DATE_OF_PROGRAMMING);
                if (strVal != null)
                {
                    scnr.DateOfFirstElectronicProgramming = strVal;
                }
            }

            // On this path IsRSM2 is only ever set to true, by a non-empty RSM_VERSION property or
            // a non-empty attribute read; otherwise the flag keeps the value the Scanner already
            // had.
            val = mo[RSM_VERSION];
            if ((val != null) && (val.ToString().Length > 0))
            {
                scnr.IsRSM2 = true;
            }
            else
            {
                // ATTRID_RSM_VERSION (20011) is the vendor-version attribute listed next to
                // GetAttributeValue. Any non-empty value marks the scanner as RSM2.
                strVal = GetAttributeValue(mo, ATTRID_RSM_VERSION);
                if ((strVal != null) && (strVal.Length > 0))
                {
                    scnr.IsRSM2 = true;
                }
            }
        }

        #endregion

        #region Event Dispatch

        /// <summary>
        /// Dispatches the discovery events.
        /// </summary>
        internal static void DispatchDiscoveryEvents()
        {
            // Thread procedure that turns queued discovery notifications into ScannerFound and
            // ScannerLost events, one at a time in queue order, until ApplicationAliveState turns
            // false.
            Instance().Log((int)VerboseLevel.Debug, string.Format("{0} entered thread proc", Thread.CurrentThread.Name));

            // The wait is bounded by OP_RSM_ALL_ATTR_GET milliseconds, so the loop rechecks
            // ApplicationAliveState even when no notification is signalled.
            int Timeout = OP_RSM_ALL_ATTR_GET;

            while (ApplicationAliveState)
            {
                DiscoveryArgs discoveryArgs = null;

                // The unlocked Count check only decides whether to wait; the queue is checked
                // again under discoveryEventQueueSync, and leaving the lock block through continue
                // still releases the lock.
                if (discoveryEventQueue.Count == 0)
                {
                    discoveryEventNotifier.WaitOne(Timeout, false);
                }

                lock (discoveryEventQueueSync)
                {
                    if (discoveryEventQueue.Count == 0)
                    {
                        continue;
                    }

                    // Only the dequeue happens under the lock; detail lookups and event raising
                    // below run outside it, so producers can keep enqueuing while handlers
                    // execute.
                    discoveryArgs = discoveryEventQueue.Dequeue();

                    // Each notification is resolved from its first scanner only; SetScanners later
                    // replaces the array with the resolved list.
                    Instance().Log((int)VerboseLevel.Debug, string.Format("Dequed discovery arg for scanner model:{0}, serial:{1}", discoveryArgs.Scanners[0].Model, discoveryArgs.Scanners[0].SerialNumber));
                }

                if (discoveryArgs.Status == DiscoveryStatusValues.DeviceFound)
                {
                    IScanner[] scanners = null;

                    //// process local scanners
                    if ((IsLocalScanner(discoveryArgs.Scanners[0]) && IsCoreScannerAvailable()))
                    {
                        // The cast requires the queued object to be the concrete Scanner type, not
                        // just IScanner.
                        Scanner scanner = (Scanner)discoveryArgs.Scanners[0];

                        try
                        {
                            // A local scanner is published only when GetLocalScannerDetails
                            // completes it or its Id is in autoSwitchExceptionScannerIDList;
                            // otherwise, or on any exception, scanners stays null and no event is
                            // raised.
                            if (scanner != null)
                            {
                                //// before assigning in response object, ensure scanner object is complete.
                                if ((Instance().GetLocalScannerDetails(ref scanner, discoveryArgs.Scanners[0])) || autoSwitchExceptionScannerIDList.Contains(scanner.Id))
                                {
                                    scannerCollection.AddScanner(scanner);
                                    scanners = new IScanner[] { scanner };
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //// nothing to do here
                        }
                    }
                    else
                    {
                        // GetDiscoveredScannerDetails may return several scanners when it falls
                        // back to full enumeration, and all of them are delivered in one
                        // ScannerFound event.
                        GetDiscoveredScannerDetails(discoveryArgs.Scanners[0], out scanners);
                    }

                    if (scanners != null && scanners.Length > 0)
                    {
                        // The argument object from the queue is reused: its scanner list is
                        // replaced with the resolved scanners before it is passed to handlers.
                        discoveryArgs.SetScanners(scanners);

                        if (Instance().ScannerFound != null)
                        {
                            Instance().ScannerFound(Instance(), discoveryArgs);
                        }
                    }
                }
                else if (discoveryArgs.Status == DiscoveryStatusValues.DeviceRemoved)
                {
                    // GetScannerEx receives the Key and writes the stored instance back into scnr,
                    // and that stored instance, not the notified one, is removed and reported.
                    Scanner scnr = (Scanner)discoveryArgs.Scanners[0];

                    IScanner[] scanners = null;

                    //// process local scanners
                    if ((IsLocalScanner(discoveryArgs.Scanners[0]) && IsCoreScannerAvailable()))
                    {
                        if (scannerCollection.GetScannerEx(scnr.Key, scnr, out scnr))
                        {
                            scannerCollection.RemoveScanner(scnr);
                            scanners = new IScanner[] { scnr };
                        }
                    }
                    else
                    {
                        // The boolean result of FindAllDetachedScanners is ignored; only a
                        // non-empty scannersLost raises ScannerLost.
                        FindAllDetachedScanners(scnr, out scanners);
                    }

                    if (scanners != null && scanners.Length > 0)
                    {
                        discoveryArgs.SetScanners(scanners);

                        Instance().Log((int)VerboseLevel.Debug, string.Format("Lost scanners : {0}", discoveryArgs.ToString()));

                        if (Instance().ScannerLost != null)
                        {
                            Instance().ScannerLost(Instance(), discoveryArgs);
                        }
                    }
                }
            }
        }

        #endregion

        #region private functions

        /// <summary>
        /// Reports whether the scanner answers a query for attribute 5005. It first sets
        /// PRIVILLIAGE_MODE_SET through SetAttributes without checking that call, then requests the
        /// attribute, and returns true only when the request succeeds and the reply lacks
        /// EMPTY_XML_RESPONSE. Any exception yields false.
        /// </summary>
        private bool IsScannerSupportEventProt(IScanner scnr)
        {
            try
            {
                this.SetAttributes(new ScannerAttributeValues(scnr, PRIVILLIAGE_MODE_SET), false);

                string attributeList = "<attrib_list>5005</attrib_list>";

                ScannerQuery query = new ScannerQuery(scnr);
                query.SetQuery(attributeList);

                IScannerResponse response = this.GetAttributes(query);

                if (response.Status == ResponseStatusValues.Success)
                {
                    if (response.Response.Contains(EMPTY_XML_RESPONSE))
                    {
                        return false;
                    }

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends core-scanner command 6200 with SWITCH_TO_SNAPI or SWITCH_TO_IBMHID, formatted with
        /// the scanner Id, and picks the command from scnr.ScannerType and from the flags kept per
        /// Id in switchingInProgressDictionary. Each attempt group makes up to three tries and
        /// returns on the first CSCNR_STATUS_SUCCESS. Except in the default case, a group stops
        /// early on ErrorOperationFailed.
        /// </summary>
        private void switchToRSMAsync(object scannerObject)
        {

            Scanner scnr = (Scanner)scannerObject;
            string outXml, inXml;
            int retStatus;

            switch (scnr.ScannerType)
            {
                case SCANNER_HIDKB://Scanner in HID KB Mode, try SNAPI first, then IBM HID.

                    // OR-ing with SWITCHING_HIDKB and comparing the result to SWITCHING_HIDKB is
                    // true only when the stored flags have no bits outside SWITCHING_HIDKB. Flags
                    // of 0, or exactly SWITCHING_HIDKB, allow the SNAPI attempt; any other
                    // recorded bit skips straight to the SWITCH_TO_IBMHID attempts.
                    if ((RsmCommunicationManager.switchingInProgressDictionary[scnr.Id] | SWITCHING_HIDKB) == SWITCHING_HIDKB)
                    {
                        inXml = string.Format(SWITCH_TO_SNAPI, scnr.Id);

                        for (int i = 0; i < 3; i++)
                        {
                            InvokeCoreScannerExecCommand(6200, ref inXml, out outXml, out retStatus, true);
                            if ((retStatus == CSCNR_STATUS_SUCCESS))
                                return;
                            else if ((retStatus == (int)CoreScannerStatus.ErrorOperationFailed))
                            {
                                // An ErrorOperationFailed reply is remembered by adding
                                // SWITCHING_SNAPI and SWITCHING_SNAPI_ERROR to the scanner's
                                // flags, which the SCANNER_SNAPI case reads later.
                                RsmCommunicationManager.switchingInProgressDictionary[scnr.Id] = RsmCommunicationManager.switchingInProgressDictionary[scnr.Id] | SWITCHING_SNAPI | SWITCHING_SNAPI_ERROR;
                                break;
                            }
                            // With three tries and a 500 ms pause after each failure, a group that
                            // never succeeds blocks the calling thread for about 1.5 s plus the
                            // command time.
                            Thread.Sleep(500);
                        }
                    }

                    // Reached when the SNAPI group was skipped, failed three times or stopped on
                    // ErrorOperationFailed; only a success return above avoids this attempt.
                    inXml = string.Format(SWITCH_TO_IBMHID, scnr.Id);

                    for (int i = 0; i < 3; i++)
                    {
                        InvokeCoreScannerExecCommand(6200, ref inXml, out outXml, out retStatus, true);
                        if ((retStatus == CSCNR_STATUS_SUCCESS))
                            return;
                        else if ((retStatus == (int)CoreScannerStatus.ErrorOperationFailed))
                            break;
                        Thread.Sleep(500);
                    }

                    break;
                // OPOS and IBMHID scanners get a single SNAPI attempt group and nothing else.
                case SCANNER_UBS_OPOS://Scanner in OPOS Mode.
                case SCANNER_IBMHID://Scanner in HID Mode.

                    inXml = string.Format(SWITCH_TO_SNAPI, scnr.Id);

                    for (int i = 0; i < 3; i++)
                    {
                        InvokeCoreScannerExecCommand(6200, ref inXml, out outXml, out retStatus, true);
                        if ((retStatus == CSCNR_STATUS_SUCCESS))
                            return;
                        else if ((retStatus == (int)CoreScannerStatus.ErrorOperationFailed))
                            break;
                        Thread.Sleep(500);
                    }

                    break;
                case SCANNER_SNAPI://secondary scanner connected in SNAPI Mode.

                    // A scanner already in SNAPI mode is sent SWITCH_TO_IBMHID only when an
                    // earlier attempt on the same Id recorded SWITCHING_SNAPI_ERROR; otherwise
                    // nothing is sent.
                    if ((RsmCommunicationManager.switchingInProgressDictionary[scnr.Id] & SWITCHING_SNAPI_ERROR) == SWITCHING_SNAPI_ERROR)
                    {
                        inXml = string.Format(SWITCH_TO_IBMHID, scnr.Id);

                        for (int i = 0; i < 3; i++)
                        {
                            InvokeCoreScannerExecCommand(6200, ref inXml, out outXml, out retStatus, true);
                            if ((retStatus == CSCNR_STATUS_SUCCESS))
                                return;
                            else if ((retStatus == (int)CoreScannerStatus.ErrorOperationFailed))
                                break;
                            Thread.Sleep(500);
                        }
                    }
                    break;
                default:

                    ///By default, assume the scanner is in RSM only mode  - imager in HID interface - switch to SNAPI, so that RSM.
                    inXml = string.Format(SWITCH_TO_SNAPI, scnr.Id);

                    for (int i = 0; i < 3; i++)
                    {
                        // The default case has no early break, so it retries on every non-success
                        // status, including ErrorOperationFailed, for all three tries.
                        InvokeCoreScannerExecCommand(6200, ref inXml, out outXml, out retStatus, true);
                        if ((retStatus == CSCNR_STATUS_SUCCESS))
                            return;
                        Thread.Sleep(500);
                    }
                    break;
            }
        }

        #endregion

        #region Barcode event dispatching

        /// <summary>
        /// Dispatches the barcode data events.
        /// </summary>
        internal static void DispatchBarcodeDataEvents()
        {
            // Thread procedure that forwards queued barcode data to BarcodeDataEvent in queue
            // order until ApplicationAliveState turns false. It uses the same wait,
            // recheck-under-lock and dequeue pattern as DispatchDiscoveryEvents, with a 100 ms
            // wait bound.
            Instance().Log((int)VerboseLevel.Debug, string.Format("{0} entered thread proc", Thread.CurrentThread.Name));

            int Timeout = 100;

            while (ApplicationAliveState)
            {
                BarcodeDataArgs dataArgs = null;

                if (barcodeDataEventQueue.Count == 0)
                {
                    barcodeDataEventNotifier.WaitOne(Timeout, false);
                }

                lock (barcodeDataEventQueueSync)
                {
                    if (barcodeDataEventQueue.Count == 0)
                    {
                        continue;
                    }

                    dataArgs = barcodeDataEventQueue.Dequeue();

                    Instance().Log((int)VerboseLevel.Debug, string.Format("Dequed barcode arg for scanner model:{0}, serial:{1}", dataArgs.Scanner.Model, dataArgs.Scanner.SerialNumber));
                }
                
                // Only arguments whose Status is 1 are delivered; any other status is dequeued and
                // dropped without an event.
                if(dataArgs.Status == 1)
                {
                    //// process local scanners
                    if ((IsLocalScanner(dataArgs.Scanner) && IsCoreScannerAvailable()))
                    {
                        // The cast requires the concrete Scanner type, and the local scanner is
                        // pushed into scannerCollection again before dispatch.
                        Scanner scanner = (Scanner)dataArgs.Scanner;

                        //// since the barcode data need to be attributed to appropriate scanner id under scanner colleciton
                        //// we update scanner collection again, so that data events are marked with correct scanner id
                        scannerCollection.AddScanner(scanner);

                        dataArgs.Scanner = scanner;
                    }
                    
                    // An argument whose Scanner is null raises no event.
                    if(dataArgs.Scanner != null)
                    {
                        if (Instance().BarcodeDataEvent != null)
                        {
                            Instance().BarcodeDataEvent(Instance(), dataArgs);
                        }
                    }
                }
            }
        }

        #endregion

        #region Firmware update handling

        /// <summary>
        /// Dispatches the firmware update progress events.
        /// </summary>
        internal static void DispatchFirmwareUpdateProgressEvents()
        {
            // Drives the firmware-update state machine from fwUpdateEventQueue. Each entry is
            // taken from the front and dropped if its scanner no longer has a state in
            // FirmwareUpdateStateCollection. A remaining entry becomes a progress event, plus a
            // completed event on SessionEnded or Error, while cancellation aborts the update and
            // completes it as cancelled. This wait has no timeout, so ApplicationAliveState is
            // rechecked only after fwUpdateEventNotifier is signalled.
            while (ApplicationAliveState)
            {
                if (fwUpdateEventQueue.Count == 0)
                {
                    fwUpdateEventNotifier.WaitOne();
                }

                FirmwareUpdateState state;

                lock (fwUpdateEventQueueSync)
                {
                    //// list is empty, go back to wait ( there is a very slim chance of this...but we still check)
                    if (fwUpdateEventQueue.Count == 0)
                    {
                        continue;
                    }

                    // The list is used first in, first out: index 0 is read and removed under
                    // fwUpdateEventQueueSync, and entries in the Invalid state, the state a
                    // finished update is given below, are then skipped.
                    state = fwUpdateEventQueue[0];

                    //// always pickup the first available one..
                    fwUpdateEventQueue.RemoveAt(0);

                    //// verify the firmware update state is existing
                    if (!FirmwareUpdateStateCollection.Instance().Contains(state.Scanner.Key))
                    {
                        //// the scanner that is being updated, is no more
                        continue;
                    }
                }

                //// state machine waits for an active state
                if (state.State != FirmwareUpdateStateValues.Invalid)
                {
                    //// was the operation cancelled
                    if (state.CallState.Cancelled)
                    {
                        // Cancellation is checked before any progress is computed. The update is
                        // aborted, UpdateFirmwareCompleted fires with a null error and Cancelled
                        // set, and the state is removed, so later queued entries for this scanner
                        // fail the membership check.
                        Instance().AbortFirmwareUpdate(state.Scanner);

                        AsyncCompletedEventArgs compArgs = new AsyncCompletedEventArgs(null, state.CallState.Cancelled, state.CallState.UserState);
                        if (Instance().UpdateFirmwareCompleted != null)
                        {
                            Instance().UpdateFirmwareCompleted(Instance(), compArgs);
                        }

                        state.State = FirmwareUpdateStateValues.Aborted;

                        FirmwareUpdateStateCollection.Instance().RemoveValue(state.Scanner.Key);

                        continue;
                    }
                    else
                    {
                        int percentage = 0;

                        // The percentage is DownloadedBlocks over TotalBlocks, or, when
                        // TotalBlocks is zero, over the FWUP_TOTAL_BLOCKS property read through
                        // WMI; if neither gives a non-zero count it stays 0. For example, 240 of
                        // 500 blocks gives 48.
                        if (state.TotalBlocks != 0)
                        {
                            percentage = state.DownloadedBlocks * 100 / state.TotalBlocks;
                        }
                        else
                        {
                            string val;

                            ///query total blocks from Scanner object.
                            if (GetProperty(state.Scanner, FWUP_TOTAL_BLOCKS, out val))
                            {
                                int blocks = 0;
                                if (int.TryParse(val, out blocks) && blocks != 0)
                                {
                                    percentage = state.DownloadedBlocks * 100 / blocks;
                                }
                            }
                        }

                        //// if downloading is progressing good..
                        if (percentage > 95)
                        {
                            // Above 95 percent an ended state is raised to 100, which the clamp
                            // below lowers to 99; for example, 480 of 500 blocks gives 96, becomes
                            // 100 on DownloadEnded and is reported as 99.
                            if ((state.State == FirmwareUpdateStateValues.SessionEnded) || (state.State == FirmwareUpdateStateValues.DownloadEnded))
                            {
                                percentage = 100;
                            }
                        }

                        // The response is built before the DownloadEnded promotion below, so a
                        // progress event can carry DownloadEnded while the same pass then
                        // completes the update as SessionEnded.
                        FirmwareUpdateResponse response = new FirmwareUpdateResponse(state.Scanner, state.State, state.Status, state.DownloadedBlocks);

                        // Progress events never exceed 99; completion is signalled only through
                        // UpdateFirmwareCompleted.
                        if (percentage >= 99)
                        {
                            // user can't reach 100 until activation happens with out new firmware..
                            percentage = 99;
                        }
                        UpdateFirmwareProgressChangedEventArgs args = new UpdateFirmwareProgressChangedEventArgs(percentage, state.CallState.UserState, response);

                        if (Instance().UpdateFirmwareProgressChanged != null)
                        {
                            Instance().UpdateFirmwareProgressChanged(Instance(), args);
                        }

                        string fwStatusVal;
                        ///in-situ update, apply does not form part of firmware update binary
                        ///hence, download end event is applicable too
                        if (state.State == FirmwareUpdateStateValues.DownloadEnded)
                        {
                            ///for direct coupling firmware update, SESSION_ENDED status is reported with download end event
                            ///in such cases, we use the status in managed node property.
                            ///This for the case - direct coupling firmware + in-situ + multi-block   :)
                            if (GetProperty(state.Scanner, FWUP_STATUS, out fwStatusVal) && (fwStatusVal == FU_STATUS_SS_ENDED))
                            {
                                // A DownloadEnded entry whose FWUP_STATUS property equals
                                // FU_STATUS_SS_ENDED is promoted to SessionEnded with Success,
                                // which sends it into the completion branch in the same pass.
                                state.State = FirmwareUpdateStateValues.SessionEnded;
                                state.Status = ResponseStatusValues.Success;
                            }
                        }

                        if (state.State == FirmwareUpdateStateValues.SessionEnded || state.State == FirmwareUpdateStateValues.Error)
                        {
                            // On a reported success the final code is re-read from
                            // FWUP_STATUS_CODE_EX and overrides the status: a non-numeric value
                            // becomes -1, and an unreadable property keeps Success.
                            Exception compErr = null;

                            ///optimization -  exactly avoid 2 calls to scanner - GetProperty
                            if ((state.Status == ResponseStatusValues.Success) && (GetProperty(state.Scanner, FWUP_STATUS_CODE_EX, out fwStatusVal)))
                            {
                                int val = 0;
                                state.Status = (ResponseStatusValues)((int.TryParse(fwStatusVal, out val)) ? val : -1);
                            }

                            if (state.Status != ResponseStatusValues.Success)
                            {
                                // Any final status other than Success produces a
                                // FIRMWARE_UPDATE_FAILURE exception carrying that status under
                                // ERROR_STATUS_CODE.
                                compErr = new Exception(FIRMWARE_UPDATE_FAILURE);
                                compErr.Data.Add(ERROR_STATUS_CODE, state.Status);
                            }

                            AsyncCompletedEventArgs compArgs = new AsyncCompletedEventArgs(compErr, state.CallState.Cancelled, state.CallState.UserState);

                            // The state is set to Invalid and removed from
                            // FirmwareUpdateStateCollection before the completed event fires, so
                            // entries still queued for this scanner are discarded.
                            state.State = FirmwareUpdateStateValues.Invalid;

                            //// remove the state as it is not required any more
                            FirmwareUpdateStateCollection.Instance().RemoveValue(state.Scanner.Key);

                            if (Instance().UpdateFirmwareCompleted != null)
                            {
                                Instance().UpdateFirmwareCompleted(Instance(), compArgs);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Property & Reboot

        /// <summary>
        /// Reads one WMI property of a remote scanner by binding a fresh ManagementObject from
        /// model and serial number, without using the scnrMgmtObjects cache. It returns false when
        /// the host is unregistered, when the serial number differs (exact match, no trimming), or
        /// when anything throws, including ToString on a null property value. In those cases
        /// propertyValue stays string.Empty.
        /// </summary>
        internal static bool GetProperty(IScanner scnr, string propertyName, out string propertyValue)
        {
            propertyValue = string.Empty;

            ManagedNode node = null;
            if (managedNodes.GetNode(scnr.HostIpAddress, out node))
            {
                try
                {
                    // The temporary instance is disposed as soon as the single property has been
                    // read.
                    using (ManagementObject scnrObj = new ManagementObject())
                    {
                        scnrObj.Scope = node.MgmtScope;

                        scnrObj.Path = new ManagementPath(ComposePath(scnr.Model, scnr.SerialNumber));

                        if (scnrObj[SERIAL_NUM] != null && scnrObj[SERIAL_NUM].ToString() == scnr.SerialNumber)
                        {
                            propertyValue = scnrObj[propertyName].ToString();
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Invokes the WMI method START_NEW_FIRMWARE on the scanner's cached instance, or on a
        /// newly created and cached one, with the same "IsMethodInvoke" context as
        /// ActivateNewFirmware. It returns false for an unregistered host, a null output, a return
        /// value other than "0", or any exception, which is logged with its stack trace.
        /// </summary>
        internal static bool RebootScanner(IScanner scnr)
        {
            ManagedNode node = null;

            if (managedNodes.GetNode(scnr.HostIpAddress, out node))
            {
                try
                {
                    ManagementObject scannerWmiInstance = null;

                    //// when the WMI instance for the scanner is not known, then resort to creating one
                    if (!scnrMgmtObjects.Get(scnr, out scannerWmiInstance))
                    {
                        scannerWmiInstance = new ManagementObject();
                        scannerWmiInstance.Scope = node.MgmtScope;

                        scannerWmiInstance.Path = new ManagementPath(ComposePath(scnr.Model, scnr.SerialNumber));

                        //// add to wmi instance dictionary
                        scnrMgmtObjects.Add(scnr, scannerWmiInstance);
                    }

                    ////  query for the device using the serial number
                    if (scannerWmiInstance[SERIAL_NUM] != null && scannerWmiInstance[SERIAL_NUM].ToString() == scnr.SerialNumber)
                    {
                        ManagementNamedValueCollection namedValCol = new ManagementNamedValueCollection();
                        namedValCol.Add("IsMethodInvoke", "Y");

                        ObjectGetOptions getopt = new ObjectGetOptions(namedValCol);

                        InvokeMethodOptions invokeopt = new InvokeMethodOptions();
                        invokeopt.Context = namedValCol;

                        scannerWmiInstance.Options = getopt;

                        // The output object is disposed when the using block ends; only its
                        // RETURN_VALUE text is inspected.
                        using (ManagementBaseObject checkResult = scannerWmiInstance.InvokeMethod(START_NEW_FIRMWARE, null, invokeopt))
                        {
                            if (checkResult != null)
                            {
                                //// if the method is not succeed, return false.
                                if (!checkResult[RETURN_VALUE].ToString().Equals("0"))
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Instance().Log(ex.Message);
                    Instance().Log(ex.StackTrace);
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Attribute handling

        /// <summary>
        /// Gets the attribute value.
        /// </summary>
        /// <param name="mo">The WMI object.</param>
        /// <param name="attribute">The attribute.</param>
        /// <returns></returns>
        private static string GetAttributeValue(ManagementObject mo, string attribute)
        {
            // null is the not-found result. It stays null when the method parameters are
            // unavailable, the call returns nothing or a non-zero code, the reply has no
            // START_TAG_VALUE, or any exception occurs; exceptions are swallowed without logging.
            string retVal = null;

            try
            {
                ManagementNamedValueCollection namedValCol = new ManagementNamedValueCollection();
                namedValCol.Add("IsMethodInvoke", "Y");

                ObjectGetOptions getopt = new ObjectGetOptions(namedValCol);

                InvokeMethodOptions invokeopt = new InvokeMethodOptions();
                invokeopt.Context = namedValCol;

                // Setting mo.Options changes the caller's object, and the new options stay in
                // effect after this method returns.
                mo.Options = getopt;

                ManagementBaseObject inParams = mo.GetMethodParameters(GET_ATTRIBUTES);

                if (inParams != null)
                {
                    // A single attribute id is wrapped in the list tags, so each call asks for
                    // exactly one attribute, for example ATTRID_CONFIG_NAME between
                    // START_TAG_ATTRIB_LIST and END_TAG_ATTRIB_LIST.
                    inParams[ATTRIBUTE_NUMBER_LIST] = START_TAG_ATTRIB_LIST + attribute + END_TAG_ATTRIB_LIST;

                    ManagementBaseObject checkResult = mo.InvokeMethod(GET_ATTRIBUTES, inParams, invokeopt);
                    if (checkResult != null)
                    {
                        //// if the method is succeeded, get the data and return it to calling function.
                        if (checkResult[RETURN_VALUE].ToString().Equals("0"))
                        {
                            ////<response result="success"><attrib_list><attribute><id>20011</id><value>01.02.00.00</value></attribute></attrib_list></response>
                            ////10591  Serial Number  	Serial number of connected scanner.
                            ////10901  Firmware Version  	Version of firmware executing on the connected unit.
                            ////20011  Vendor version  	Version of vendor application executing.
                            string valueList = checkResult[ATTRIBUTE_VALUE_LIST].ToString();
                            // Only the first value element is extracted: start points just past
                            // the first START_TAG_VALUE, end at the first END_TAG_VALUE, and the
                            // text between them is trimmed.
                            if (valueList.Contains(START_TAG_VALUE) == true)
                            {
                                int start = valueList.IndexOf(START_TAG_VALUE) + START_TAG_VALUE.Length;
                                int end = valueList.IndexOf(END_TAG_VALUE);
                                retVal = valueList.Substring(start, end - start);
                                retVal = retVal.Trim();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        #endregion

        #region Ip address validation

        /// <summary>
        /// Accepts a range only when both addresses share the network part implied by the first
        /// byte of the start address: 192 and above requires the first three bytes to be equal, 128
        /// to 191 the first two, and anything lower the first one. The remaining bytes are compared
        /// as a big-endian number, and the end must not be below the start, so equal addresses form
        /// a valid one-address range.
        /// </summary>
        internal static bool IsValidIpAddressRange(IPAddress startIpAddress, IPAddress endIpAddress)
        {
            bool retval = false;

            byte[] startIpBytes = startIpAddress.GetAddressBytes();
            byte[] EndIpBytes = endIpAddress.GetAddressBytes();

            //// determine address class 
            //// for C Class address block..
            if (startIpBytes[0] >= 192)
            {
                if (startIpBytes[0] == EndIpBytes[0] &&
                    startIpBytes[1] == EndIpBytes[1] &&
                    startIpBytes[2] == EndIpBytes[2])
                {
                    if (EndIpBytes[3] >= startIpBytes[3])
                    {
                        retval = true;
                    }
                    else
                    {
                        retval = false;
                    }
                }
                else
                {
                    retval = false;
                }
            }
            //// For B Class Address block
            else if (startIpBytes[0] >= 128)
            {
                if (startIpBytes[0] == EndIpBytes[0] &&
                    startIpBytes[1] == EndIpBytes[1])
                {
                    uint startAddressValue = (uint)startIpBytes[2];
                    startAddressValue = startAddressValue << 8;
                    startAddressValue = startAddressValue + startIpBytes[3];
                    uint endAddressValue = (uint)EndIpBytes[2];
                    endAddressValue = endAddressValue << 8;
                    endAddressValue = endAddressValue + EndIpBytes[3];

                    if (endAddressValue >= startAddressValue)
                    {
                        retval = true;
                    }
                    else
                    {
                        retval = false;
                    }
                }
                else
                {
                    retval = false;
                }
            }
            //// For A Class address block
            else if (startIpBytes[0] >= 0)
            {
                if (startIpBytes[0] == EndIpBytes[0])
                {
                    uint startAddressValue = (uint)startIpBytes[1];
                    startAddressValue = startAddressValue << 8;
                    startAddressValue = startAddressValue + startIpBytes[2];
                    startAddressValue = startAddressValue << 8;
                    startAddressValue = startAddressValue + startIpBytes[3];

                    uint endAddressValue = (uint)EndIpBytes[1];
                    endAddressValue = (endAddressValue << 8) + EndIpBytes[2];
                    endAddressValue = (endAddressValue << 8) + EndIpBytes[3];

                    if (endAddressValue >= startAddressValue)
                    {
                        retval = true;
                    }
                    else
                    {
                        retval = false;
                    }
                }
                else
                {
                    retval = false;
                }
            }
            else
            {
                retval = false;
            }

            return retval;
        }

        internal static int FindHostCount(IPAddress startIpAddress, IPAddress endIpAddress)
        {
            byte[] startIpBytes = startIpAddress.GetAddressBytes();
            byte[] EndIpBytes = endIpAddress.GetAddressBytes();

            uint startAddressValue = (uint)startIpBytes[0];
            startAddressValue = startAddressValue << 8;
            startAddressValue = startAddressValue + startIpBytes[1];
            startAddressValue = startAddressValue << 8;
            startAddressValue = startAddressValue + startIpBytes[2];
            startAddressValue = startAddressValue << 8;
            startAddressValue = startAddressValue + startIpBytes[3];
            // Shifts bind more loosely than addition, so each parenthesised step is (previous +
            // next byte) << 8, building the end value the same way as startAddressValue; the
            // arithmetic is in int, and the uint start is cast to int to match.
            return (((EndIpBytes[0] << 8) + EndIpBytes[1] << 8) + EndIpBytes[2] << 8) + EndIpBytes[3] - (int)startAddressValue + 1;
        }
        #endregion
    }
}
