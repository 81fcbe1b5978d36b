/*
 * Routes scanner commands either to the local core-scanner path or over WMI to the scanner's host
 * node. The local path is used when directCoreScannerAccess is on, the scanner is local and the
 * core scanner is available (ControlBeeperLED checks isCoreScnrOpen instead). The WMI path finds
 * the host's ManagedNode in managedNodes by IP address, then reuses or creates a ManagementObject
 * for the scanner, cached in scnrMgmtObjects. Once the object's serial number matches the scanner,
 * it attaches an IsMethodInvoke context, invokes a driver method and maps its RETURN_VALUE onto
 * ResponseStatusValues. The async variants register an AsyncCallState under userState in
 * callStateCollection, then start a background worker thread that carries the caller's cultures.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Management;
using System.Net;
using NGVendor;
using System.Xml;

namespace VeltaVan
{
    public partial class RsmCommunicationManager 
    {
        #region Public Methods and Properties

        /// <summary>
        /// Goes local or over WMI. A RETURN_VALUE of "0" yields Success with the attribute value
        /// list as payload; a numeric nonzero value is cast to the status enum; a missing node
        /// yields ScannerUnreachable. Every non-Success outcome on the WMI path is logged at the
        /// end.
        /// </summary>
        public IScannerResponse GetAttributes(IScannerQuery query)
        {
            IScanner scanner = query.Scanner;
            ScannerResponse response = new ScannerResponse(scanner);

            // The && chain short-circuits, so IsLocalScanner and IsCoreScannerAvailable are only
            // called when the earlier conditions hold; all three must be true to bypass WMI.
            if (directCoreScannerAccess && IsLocalScanner(scanner) && IsCoreScannerAvailable())
            {
                // The local result replaces the fresh response, and the early return means the WMI
                // error logging at the end of this method does not run for local scanners.
                response = GetLocalScannerAttributes(query);
                return response;
            }

            ManagedNode managedNode;
            // Stays empty unless the driver returns output parameters, so the final error log
            // shows an empty returnVal for failures that happen before invocation.
            string retValue = string.Empty;

            // Managed nodes are keyed by the scanner's host IP address; without one there is no
            // WMI scope to talk to, so the else branch reports ScannerUnreachable.
            if (managedNodes.GetNode(scanner.HostIpAddress, out managedNode))
            {
                try
                {
                    // Create a ManagementObject of the scanner class
                    ManagementObject mgmtObj = null;

                    // Check if the ManagementObject is already availble in the collection
                    if (!scnrMgmtObjects.Get(scanner, out mgmtObj))
                    {
                        // Create a new ManagementObject of the scanner class
                        mgmtObj = new ManagementObject();
                        // The cached object keeps the scope of the node it was first created
                        // under; later calls reuse it as long as scnrMgmtObjects still holds it.
                        mgmtObj.Scope = managedNode.MgmtScope;
                        // ComposePath builds the WMI instance path from model and serial number,
                        // so two scanners with the same model are told apart by serial.
                        mgmtObj.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));

                        // Add to the managment objects collection for later access
                        scnrMgmtObjects.Add(scanner, mgmtObj);
                    }

                    // Confirm this ManagementObject refers to proper scanner instance
                    if ((mgmtObj[SERIAL_NUM] != null) &&
                        (mgmtObj[SERIAL_NUM].ToString() == scanner.SerialNumber))
                    {
                        // Reached only when the object's SERIAL_NUM property equals the scanner's
                        // serial. Reading that property binds the object to its WMI instance, so a
                        // missing instance or an unreachable host throws into the catch below
                        // rather than reaching here.
                        ManagementNamedValueCollection newContext = new ManagementNamedValueCollection();
                        // The same context collection is shared by the get options and the invoke
                        // options, so both the object retrieval and the method call carry
                        // IsMethodInvoke=Y.
                        newContext.Add("IsMethodInvoke", "Y");

                        // ObjectGetOptions built from the context is assigned to the object below,
                        // so any later re-binding of the instance also passes the context.
                        ObjectGetOptions objectGetOptions = new ObjectGetOptions(newContext);
                        InvokeMethodOptions invokeMethodOptions = new InvokeMethodOptions();

                        invokeMethodOptions.Context = newContext;
                        mgmtObj.Options = objectGetOptions;

                        // Get the method params so you can set the params before invokation.
                        // Method in params
                        ManagementBaseObject inParams = mgmtObj.GetMethodParameters(GET_ATTRIBUTES);

                        // GetMethodParameters gives null when the method has no input parameters
                        // defined; without inputs the attribute list can't be passed, so this is
                        // reported as GenericFailure.
                        if (inParams != null)
                        {
                            // The query string from the caller is sent unchanged as the
                            // attribute-number list argument.
                            inParams[ATTRIBUTE_NUMBER_LIST] = query.Query;

                            ManagementBaseObject outParams = mgmtObj.InvokeMethod(GET_ATTRIBUTES, inParams, invokeMethodOptions);

                            // Check to make sure the outParams has a result
                            if (outParams != null)
                            {
                                // ToString is called without a null check, so a missing
                                // RETURN_VALUE raises an exception that the catch below logs.
                                retValue = outParams[RETURN_VALUE].ToString();

                                // Only the exact string "0" counts as success; "00" or " 0" fall
                                // into the numeric branch.
                                if (retValue.Equals("0"))
                                {
                                    // The driver's attribute value list is stored as a raw string;
                                    // parsing it is left to the response consumer.
                                    response.SetResponse(outParams[ATTRIBUTE_VALUE_LIST].ToString());
                                    response.SetStatus(ResponseStatusValues.Success);
                                }
                                else
                                {
                                    int statusCode;

                                    // Driver codes are cast straight into ResponseStatusValues, so
                                    // they must share numbering with that enum; for example "5"
                                    // becomes (ResponseStatusValues)5. A non-numeric value leaves
                                    // the status untouched.
                                    if (int.TryParse(retValue, out statusCode))
                                    {
                                        response.SetStatus((ResponseStatusValues)statusCode);
                                    }
                                }
                            }
                            else
                            {
                                // Output parameters absent after invocation map to GenericFailure
                                // here, while SetAttributes uses ManagementError for the same
                                // case.
                                response.SetStatus(ResponseStatusValues.GenericFailure);
                            }
                        }
                        else
                        {
                            response.SetStatus(ResponseStatusValues.GenericFailure);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the model and serial, then the message and stack trace as separate
                    // entries.
                    RsmCommunicationManager.Instance().Log("Exception occurred in GetAttributes for scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                }
            }
            else
            {
                // Set only when no managed node exists for the host IP.
                response.SetStatus(ResponseStatusValues.ScannerUnreachable);
            }

            if (response.Status != ResponseStatusValues.Success)
            {
                // Placeholders are out of order: {4} is retValue and {0}..{3} are status, model,
                // serial and query, so retValue must stay fifth in the argument list.
                RsmCommunicationManager.Instance().Log(TraceLevel.ERROR, string.Format("ERROR: GetAttributes Status: {0} , returnVal {4}, model: {1}, serial: {2},  query: {3}",
                     response.Status, scanner.Model, scanner.SerialNumber, query.Query, retValue));
            }
            return response;
        }

        /// <summary>
        /// Only the local core-scanner path is supported: any other scanner, including a remote
        /// one, gets ScannerUnreachable without any WMI attempt.
        /// </summary>
        public IScannerResponse GetAllAttributes(IScannerQuery query)
        {
            IScanner scanner = query.Scanner;
            ScannerResponse response = new ScannerResponse(scanner);

            if (directCoreScannerAccess && IsLocalScanner(scanner) && IsCoreScannerAvailable())
            {
                response = GetLocalScannerAllAttributes(query);
            }
            else
            {
                response.SetStatus(ResponseStatusValues.ScannerUnreachable);
            }
            return response;
        }

        // DEPRECATED
        [Obsolete("Deprecated", true)]
        public void GetAttributeIdentitiesAsync(IScanner[] scanners, object userState)
        {
            // Get scanner attribute identities on a different thread so that the caller of this method is not blocked.
            Thread getAttrIdentThread = new Thread(new ParameterizedThreadStart(GetAttributeIdentities));
            // A background thread does not keep the process alive at shutdown. Obsolete(…, true)
            // makes any call to this overload a compile-time error.
            getAttrIdentThread.IsBackground = true;

            // The state is added to callStateCollection under userState before Start, so the
            // worker and any later lookup by userState can find it as soon as the thread runs.
            AsyncCallState newState = new AsyncCallState(userState, getAttrIdentThread);
            newState.Scanners = scanners;
            callStateCollection.AddValue(userState, newState);
            // Copying both cultures makes the worker format and localize text as the calling
            // thread does, since a new thread does not take the caller's culture.
            getAttrIdentThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            getAttrIdentThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture; 
            // The state object is the thread's start parameter and is received by
            // GetAttributeIdentities.
            getAttrIdentThread.Start(newState);
        }

        /// <summary>
        /// Starts GetConfigurations on a background thread with the scanners array carried in the
        /// call state.
        /// </summary>
        public void GetConfigurationsAsync(IScanner[] scanners, object userState)
        {
            // Get scanner event configurations on a different thread so that the caller of this method is not blocked.
            Thread getEventConfigsThread = new Thread(new ParameterizedThreadStart(GetConfigurations));
            // Background thread, so an unfinished configuration read does not block process exit.
            getEventConfigsThread.IsBackground = true;

            AsyncCallState newState = new AsyncCallState(userState, getEventConfigsThread);
            newState.Scanners = scanners;
            // Registered before Start so the worker can locate its state by userState.
            callStateCollection.AddValue(userState, newState);
            getEventConfigsThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            getEventConfigsThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            getEventConfigsThread.Start(newState);
        }
        
        // DEPRECATED
        [Obsolete("Deprecated", true)]
        public void StoreAttributesAsync(IScannerAttributeValues[] attributeValues, object userState)
        {
            // Store scanner attribute values on a different thread so that the caller of this method is not blocked.
            Thread storeAttrValThread = new Thread(new ParameterizedThreadStart(StoreAttributes));
            // Obsolete(…, true) makes calls to this array overload fail at compile time; the
            // single-value overload below uses StoreAttributesEx instead.
            storeAttrValThread.IsBackground = true;

            AsyncCallState newState = new AsyncCallState(userState, storeAttrValThread);
            newState.ScannerAttributeValues = attributeValues;
            callStateCollection.AddValue(userState, newState);
            storeAttrValThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            storeAttrValThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            storeAttrValThread.Start(newState);
        }
        
        /// <summary>
        /// Wraps the single value in a one-element array so StoreAttributesEx receives the same
        /// ScannerAttributeValues shape as the array-based call state.
        /// </summary>
        public void StoreAttributesAsync(IScannerAttributeValues scannerAttributes, object userState)
        {
            // Store scanner attribute values on a different thread so that the caller of this method is not blocked.
            Thread storeAttrValThread = new Thread(new ParameterizedThreadStart(StoreAttributesEx));
            storeAttrValThread.IsBackground = true;
            AsyncCallState newState = new AsyncCallState(userState, storeAttrValThread);
            IScannerAttributeValues[] scannerAttributeValues = new IScannerAttributeValues[] {scannerAttributes};
            newState.ScannerAttributeValues = scannerAttributeValues;
            // Registered under userState before the thread starts.
            callStateCollection.AddValue(userState, newState);
            storeAttrValThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            storeAttrValThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            storeAttrValThread.Start(newState);
        }

        /// <summary>
        /// Same pattern as the single-value StoreAttributesAsync, but the worker is
        /// SetAttributesEx.
        /// </summary>
        public void SetAttributesAsync(IScannerAttributeValues scannerAttributes, object userState)
        {
            // Set scancode attribute values on a differen thread so that the caller of this method is not blocked.
            Thread setAttrValThread = new Thread(new ParameterizedThreadStart(SetAttributesEx));
            setAttrValThread.IsBackground = true;
            AsyncCallState newState = new AsyncCallState(userState, setAttrValThread);
            // One-element array so the call state field keeps its array type.
            IScannerAttributeValues[] scannerAttributeValues = new IScannerAttributeValues[] {scannerAttributes};
            newState.ScannerAttributeValues = scannerAttributeValues;
            callStateCollection.AddValue(userState, newState);
            setAttrValThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            setAttrValThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            setAttrValThread.Start(newState);
        }

        // DEPRECATED
        [Obsolete("Deprecated",true)]
        public void SetAttributesAsync(IScannerAttributeValues[] attributeValues, object userState)
        {
            // Set scancode attribute values on a differen thread so that the caller of this method is not blocked.
            Thread setAttrValThread = new Thread(new ParameterizedThreadStart(SetAttributes));
            // Obsolete(…, true) turns calls to this array overload into compile errors.
            setAttrValThread.IsBackground = true;

            AsyncCallState newState = new AsyncCallState(userState, setAttrValThread);
            newState.ScannerAttributeValues = attributeValues;
            callStateCollection.AddValue(userState, newState);
            setAttrValThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            setAttrValThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            setAttrValThread.Start(newState);
        }

        /// <summary>
        /// Writes attribute values to one scanner, locally or over WMI. persist chooses the
        /// STORE_ATTRIBUTES method, otherwise SET_ATTRIBUTES. On the WMI path any failure is
        /// logged, and exceptions also raise the node's error count.
        /// </summary>
        public IScannerResponse SetAttributes(IScannerAttributeValues attributeValues, bool persist)
        {
            // The method name is chosen once and used for both GetMethodParameters and
            // InvokeMethod, so the two always refer to the same driver method.
            string methodCmd = persist ? STORE_ATTRIBUTES : SET_ATTRIBUTES;
            IScanner scanner = attributeValues.Scanner;
            ScannerResponse response;

            if (directCoreScannerAccess && IsLocalScanner(scanner) && IsCoreScannerAvailable())
            {
                // The local helper creates its own response, which is why the WMI response is only
                // built after this branch.
                response = SetLocalScannerAttributes(attributeValues, persist);
                return response;
            }

            response = new ScannerResponse(scanner);

            ManagedNode managedNode;
            // Empty unless the driver returns output parameters, as shown in the final error log.
            string retValue = string.Empty;

            // No node for the host IP means ScannerUnreachable.
            if (managedNodes.GetNode(scanner.HostIpAddress, out managedNode))
            {
                try
                {
                    // Create a ManagementObject of the scanner class
                    ManagementObject mgmtObj = null;

                    // Check if the ManagementObject is already availble in the collection
                    if (!scnrMgmtObjects.Get(scanner, out mgmtObj))
                    {
                        // Create a new ManagementObject of the scanner class
                        mgmtObj = new ManagementObject();
                        mgmtObj.Scope = managedNode.MgmtScope;
                        mgmtObj.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));

                        // Add to the managment objects collection for later access
                        scnrMgmtObjects.Add(scanner, mgmtObj);
                    }

                    // Confirm this ManagementObject refers to proper scanner instance
                    if ((mgmtObj[SERIAL_NUM] != null) &&
                        (mgmtObj[SERIAL_NUM].ToString() == scanner.SerialNumber))
                    {
                        ManagementNamedValueCollection newContext = new ManagementNamedValueCollection();
                        newContext.Add("IsMethodInvoke", "Y");

                        ObjectGetOptions objectGetOptions = new ObjectGetOptions(newContext);
                        InvokeMethodOptions invokeMethodOptions = new InvokeMethodOptions();

                        invokeMethodOptions.Context = newContext;
                        // Options carry the IsMethodInvoke context for re-binding of the instance.
                        mgmtObj.Options = objectGetOptions;

                        // Get the method params so you can set the params before invokation.
                        // Method in params
                        ManagementBaseObject inParams = mgmtObj.GetMethodParameters(methodCmd);

                        // A method without input parameters can't take the attribute settings, so
                        // this is reported as ManagementError.
                        if (inParams != null)
                        {
                            // The attribute values are passed as-is in the ATTRIBUTE_SETTINGS
                            // argument.
                            inParams[ATTRIBUTE_SETTINGS] = attributeValues.AttributeValues;

                            ManagementBaseObject outParams = mgmtObj.InvokeMethod(methodCmd, inParams, invokeMethodOptions);

                            // Check to make sure the outParams has a result
                            if (outParams != null)
                            {
                                retValue = outParams[RETURN_VALUE].ToString();
                                // "0" is Success; other numeric values are cast to the status
                                // enum, and non-numeric values leave the status unchanged.
                                if (retValue.Equals("0"))
                                {
                                    response.SetStatus(ResponseStatusValues.Success);
                                }
                                else
                                {
                                    int statusCode;

                                    if (int.TryParse(retValue, out statusCode))
                                    {
                                        response.SetStatus((ResponseStatusValues)statusCode);
                                    }
                                }
                            }
                            else
                            {
                                // Missing output parameters are ManagementError in this method.
                                response.SetStatus(ResponseStatusValues.ManagementError);
                            }
                        }
                        else
                        {
                            response.SetStatus(ResponseStatusValues.ManagementError);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Unlike GetAttributes, this catch also logs the inner exception, marks
                    // ManagementError and counts the failure on the node found above.
                    RsmCommunicationManager.Instance().Log("Exception occurred in SetAttributes for scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                    if (ex.InnerException != null)
                    {
                        RsmCommunicationManager.Instance().Log(ex.InnerException);
                    }
                    response.SetStatus(ResponseStatusValues.ManagementError);
                    // ErrorCount is a per-node tally kept on the shared ManagedNode, so every
                    // command routed through this host adds to the same counter.
                    managedNode.ErrorCount++;
                }
            }
            else
            {
                response.SetStatus(ResponseStatusValues.ScannerUnreachable);
            }

            if (response.Status != ResponseStatusValues.Success)
            {
                // Logs model, serial, status and raw return value for every non-Success outcome,
                // including ScannerUnreachable.
                RsmCommunicationManager.Instance().Log(TraceLevel.ERROR, string.Format("ERROR: SetAttributes model: {0}, serial: {1}, status: {2}, returnVal: {3}", scanner.Model, scanner.SerialNumber, response.Status, retValue));
            }
            return response;
        }


        /// <summary>
        /// Queues a firmware update for one scanner on a background thread. The call state carries
        /// the file path, FirmwareUpdateCalled and the chosen channel for the UpdateFirmware
        /// worker.
        /// </summary>
        public void UpdateFirmwareAsync(IScanner scanner, object userState, string filePath, bool UseBulkChannel)
        {
            // Update scanner firmware on a different thread so that the caller of this method is not blocked.
            Thread updateFirmwareThread = new Thread(new ParameterizedThreadStart(UpdateFirmware));
            updateFirmwareThread.IsBackground = true;
            AsyncCallState newState = new AsyncCallState(userState, updateFirmwareThread);
            // The single scanner is wrapped in an array because the call state stores scanners as
            // an array.
            IScanner[] scanners = new IScanner[] { scanner };
            newState.Scanners = scanners;
            newState.FirmwareFilePath = filePath;
            newState.FirmwareUpdateCalled = true;

            // Set Flag for which channel was used.
            newState.BulkFirmwareDownload = UseBulkChannel;

            // Registered under userState before Start so the worker can find the path and channel
            // flag.
            callStateCollection.AddValue(userState, newState);
            updateFirmwareThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            updateFirmwareThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            updateFirmwareThread.Start(newState);
        }

        /// <summary>
        /// Starts ActivateNewFirmware on a background thread for the given scanners, with the state
        /// registered under userState first.
        /// </summary>
        public void ActivateNewFirmwareAsync(IScanner[] scanners, object userState)
        {
            // Activate new firmware on a different thread so that the caller of this method is not blocked.
            Thread activateNewFirmwareThread = new Thread(new ParameterizedThreadStart(ActivateNewFirmware));
            activateNewFirmwareThread.IsBackground = true;

            AsyncCallState newState = new AsyncCallState(userState, activateNewFirmwareThread);
            newState.Scanners = scanners;
            callStateCollection.AddValue(userState, newState);
            activateNewFirmwareThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            activateNewFirmwareThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            activateNewFirmwareThread.Start(newState);
        }

        /// <summary>
        /// Starts the new firmware on one scanner, locally or by invoking START_NEW_FIRMWARE over
        /// WMI, and maps the result as the other commands do.
        /// </summary>
        public IScannerResponse ActivateNewFirmware(IScanner scanner)
        {
            if (directCoreScannerAccess && IsLocalScanner(scanner) && IsCoreScannerAvailable())
            {
                return ActivateNewFirmwareInLocalScanner(scanner);
            }

            string methodCmd = START_NEW_FIRMWARE;
            ManagedNode managedNode;
            ScannerResponse response = new ScannerResponse(scanner);
            if (managedNodes.GetNode(scanner.HostIpAddress, out managedNode))
            {
                try
                {
                    // Create a ManagementObject of the scanner class
                    ManagementObject mgmtObj = null;

                    // Check if the ManagementObject is already availble in the collection
                    if (!scnrMgmtObjects.Get(scanner, out mgmtObj))
                    {
                        // Create a new ManagementObject of the scanner class
                        mgmtObj = new ManagementObject();
                        mgmtObj.Scope = managedNode.MgmtScope;
                        mgmtObj.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));

                        // Add to the managment objects collection for later access
                        scnrMgmtObjects.Add(scanner, mgmtObj);
                    }

                    // Confirm this ManagementObject refers to proper scanner instance
                    if ((mgmtObj[SERIAL_NUM] != null) &&
                        (mgmtObj[SERIAL_NUM].ToString() == scanner.SerialNumber))
                    {
                        ManagementNamedValueCollection newContext = new ManagementNamedValueCollection();
                        newContext.Add("IsMethodInvoke", "Y");

                        ObjectGetOptions objectGetOptions = new ObjectGetOptions(newContext);
                        InvokeMethodOptions invokeMethodOptions = new InvokeMethodOptions();

                        invokeMethodOptions.Context = newContext;
                        mgmtObj.Options = objectGetOptions;

                        // START_NEW_FIRMWARE takes no input parameters, so null is passed instead
                        // of an inParams object.
                        ManagementBaseObject outParams = mgmtObj.InvokeMethod(methodCmd, null, invokeMethodOptions);

                        if (outParams != null)
                        {
                            string retValue = outParams[RETURN_VALUE].ToString();
                            // "0" is Success; other numeric results are cast to the status enum.
                            if (retValue.Equals("0"))
                            {
                                response.SetStatus(ResponseStatusValues.Success);
                            }
                            else
                            {
                                int statusCode;

                                if (int.TryParse(retValue, out statusCode))
                                {
                                    response.SetStatus((ResponseStatusValues)statusCode);
                                }
                            }
                        }
                        else
                        {
                            response.SetStatus(ResponseStatusValues.ManagementError);
                        }
                    }
                }
                catch (Exception ex)
                {
                    RsmCommunicationManager.Instance().Log("Exception occurred in ActivateNewFirmware for scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                    if (ex.InnerException != null)
                    {
                        RsmCommunicationManager.Instance().Log(ex.InnerException);
                    }
                    // Exceptions mark ManagementError and add to the node's error count.
                    response.SetStatus(ResponseStatusValues.ManagementError);
                    managedNode.ErrorCount++;
                }
            }
            return response;
        }

        /// <summary>
        /// Only the local core-scanner path can restore defaults; every other scanner gets
        /// GenericFailure without any WMI call.
        /// </summary>
        public IScannerResponse SetScannerDefaults(IScanner scanner, int defaultsType)
        {
            if (directCoreScannerAccess && IsLocalScanner(scanner) && IsCoreScannerAvailable())
            {
                return SetScannerDefaultsLocalScanner(scanner, defaultsType);
            }
            else
            {
                ScannerResponse response = new ScannerResponse(scanner);
                response.SetStatus(ResponseStatusValues.GenericFailure);
                return response;
            }
        }

        /// <summary>
        /// Reboots one scanner. On the WMI path, the driver method is chosen from the node's driver
        /// version and the object's RSM_VERSION property.
        /// </summary>
        public IScannerResponse RebootDevice(IScanner scanner)
        {
            if (directCoreScannerAccess && IsLocalScanner(scanner) && IsCoreScannerAvailable())
            {
                return RebootLocalScanner(scanner);
            }

            // Left unassigned here; every branch below assigns it before InvokeMethod, which the
            // compiler's definite-assignment check enforces.
            string methodCmd;
            ManagedNode managedNode;
            ScannerResponse response = new ScannerResponse(scanner);
            if (managedNodes.GetNode(scanner.HostIpAddress, out managedNode))
            {
                try
                {
                    // Create a ManagementObject of the scanner class
                    ManagementObject mgmtObj = null;

                    // Check if the ManagementObject is already availble in the collection
                    if (!scnrMgmtObjects.Get(scanner, out mgmtObj))
                    {
                        // Create a new ManagementObject of the scanner class
                        mgmtObj = new ManagementObject();
                        mgmtObj.Scope = managedNode.MgmtScope;
                        mgmtObj.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));

                        // Add to the managment objects collection for later access
                        scnrMgmtObjects.Add(scanner, mgmtObj);
                    }

                    // Confirm this ManagementObject refers to proper scanner instance
                    if ((mgmtObj[SERIAL_NUM] != null) &&
                        (mgmtObj[SERIAL_NUM].ToString() == scanner.SerialNumber))
                    {
                        ManagementNamedValueCollection newContext = new ManagementNamedValueCollection();
                        newContext.Add("IsMethodInvoke", "Y");

                        ObjectGetOptions objectGetOptions = new ObjectGetOptions(newContext);
                        InvokeMethodOptions invokeMethodOptions = new InvokeMethodOptions();

                        invokeMethodOptions.Context = newContext;
                        mgmtObj.Options = objectGetOptions;

                        // check Driver Version and DLL version to see if RebootDevice is implemented.
                        if (managedNode.DriverVersion == DRIVER_VER_1_5)
                        {
                            methodCmd = START_NEW_FIRMWARE;
                        }
                        else
                        {
                            // Check DLL Version
                            object dllVer = mgmtObj[RSM_VERSION];

                            if (dllVer != null)
                            {
                                // Trim makes a whitespace-only version such as "  " count as
                                // blank, which selects START_NEW_FIRMWARE.
                                if (dllVer.ToString().Trim() == string.Empty)
                                {
                                    methodCmd = START_NEW_FIRMWARE;
                                }
                                else
                                {
                                    methodCmd = REBOOT_DEVICE;
                                }
                            }
                            else
                            {
                                methodCmd = START_NEW_FIRMWARE;
                            }
                        }

                        // Both candidate methods are invoked without input parameters.
                        ManagementBaseObject outParams = mgmtObj.InvokeMethod(methodCmd, null, invokeMethodOptions);

                        if (outParams != null)
                        {
                            string retValue = outParams[RETURN_VALUE].ToString();
                            // "0" is Success; other numeric codes are cast to the status enum.
                            if (retValue.Equals("0"))
                            {
                                response.SetStatus(ResponseStatusValues.Success);
                            }
                            else
                            {
                                int statusCode;

                                if (int.TryParse(retValue, out statusCode))
                                {
                                    response.SetStatus((ResponseStatusValues)statusCode);
                                }
                            }
                        }
                        else
                        {
                            response.SetStatus(ResponseStatusValues.ManagementError);
                        }
                    }
                }
                catch (Exception ex)
                {
                    RsmCommunicationManager.Instance().Log("Exception occurred in RebootDevice for scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                    if (ex.InnerException != null)
                    {
                        RsmCommunicationManager.Instance().Log(ex.InnerException);
                    }
                    // Exceptions yield ManagementError and increase the node's error count.
                    response.SetStatus(ResponseStatusValues.ManagementError);
                    managedNode.ErrorCount++;
                }
            }
            return response;
        }

        /// <summary>
        /// Reboots all scanners. With direct core access and an available core scanner, only local
        /// scanners are rebooted and true is returned without touching WMI nodes. Otherwise, for
        /// each managed node, the driver objects found by WMI_RSM_DRIVER_QUERY are asked in turn to
        /// reboot ALL_SCNRS_GROUP.
        /// </summary>
        public bool RebootAllScanners()
        {
            if (directCoreScannerAccess && IsCoreScannerAvailable())
            {
                RebootAllLocalScanners();
                return true;
            }

            // Nodes are handled in collection order; an exception on any node returns false at
            // once, and the remaining nodes are not processed.
            foreach (KeyValuePair<IPAddress, ManagedNode> kvp in managedNodes)
            {
                ManagedNode node = kvp.Value;

                try
                {
                    string queryString = WMI_RSM_DRIVER_QUERY;

                    ManagementObjectSearcher searcher =
                         new ManagementObjectSearcher(node.MgmtScope, new WqlObjectQuery(queryString));

                    // Get runs the WQL query against this node's scope; the resulting collection
                    // can hold several driver objects.
                    ManagementObjectCollection rsmObjects = searcher.Get();

                    foreach (ManagementObject mgmtObj in rsmObjects)
                    {
                        // Method in params
                        ManagementBaseObject inParams = mgmtObj.GetMethodParameters(REBOOT_SCANNER);
                        // Objects whose REBOOT_SCANNER method has no input parameters are skipped,
                        // because the silent flag and group identity can't be passed.
                        if (inParams != null)
                        {
                            ManagementNamedValueCollection newContext = new ManagementNamedValueCollection();
                            newContext.Add("IsMethodInvoke", "Y");

                            ObjectGetOptions objectGetOptions = new ObjectGetOptions(newContext);
                            InvokeMethodOptions invokeMethodOptions = new InvokeMethodOptions();

                            invokeMethodOptions.Context = newContext;
                            mgmtObj.Options = objectGetOptions;

                            // IS_SILENT true together with ALL_SCNRS_GROUP as the identity
                            // addresses the whole group through one call.
                            inParams[IS_SILENT] = true;
                            inParams[SCNR_IDENTITY] = ALL_SCNRS_GROUP;
                            ManagementBaseObject outParams = mgmtObj.InvokeMethod(REBOOT_SCANNER, inParams, invokeMethodOptions);

                            // The first object that returns "0" ends the loop over this node's
                            // objects; break leaves only the inner loop, so the next node is still
                            // processed. Non-zero results don't change the final true.
                            if ((outParams != null) && outParams[RETURN_VALUE].ToString().Equals("0"))
                            {
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    RsmCommunicationManager.Instance().Log("Failed in RebootScanners");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Aborts a firmware update on one scanner, locally or over WMI, and reports success as a
        /// bool. It returns false when no node exists, the driver returns no output or a nonzero
        /// value, or an exception occurs.
        /// </summary>
        public bool AbortFirmwareUpdate(IScanner scnr)
        {
            if (DirectCoreScannerAccess && IsLocalScanner(scnr) && IsCoreScannerAvailable())
            {
                return AbortFirmwareUpdateInLocalScanner(scnr);
            }

            ManagedNode managedNode;
            if (managedNodes.GetNode(scnr.HostIpAddress, out managedNode))
            {
                try
                {
                    // Create a ManagementObject of the scanner class
                    ManagementObject mgmtObj = null;

                    // Check if the ManagementObject is already availble in the collection
                    if (!scnrMgmtObjects.Get(scnr, out mgmtObj))
                    {
                        // Create a new ManagementObject of the scanner class
                        mgmtObj = new ManagementObject();
                        mgmtObj.Scope = managedNode.MgmtScope;
                        mgmtObj.Path = new ManagementPath(ComposePath(scnr.Model, scnr.SerialNumber));

                        // Add to the managment objects collection for later access
                        scnrMgmtObjects.Add(scnr, mgmtObj);
                    }

                    // Confirm this ManagementObject refers to proper scanner instance
                    if ((mgmtObj[SERIAL_NUM] != null) &&
                        (mgmtObj[SERIAL_NUM].ToString() == scnr.SerialNumber))
                    {
                        ManagementNamedValueCollection newContext = new ManagementNamedValueCollection();
                        newContext.Add("IsMethodInvoke", "Y");

                        ObjectGetOptions objectGetOptions = new ObjectGetOptions(newContext);
                        InvokeMethodOptions invokeMethodOptions = new InvokeMethodOptions();

                        invokeMethodOptions.Context = newContext;
                        mgmtObj.Options = objectGetOptions;

                        ManagementBaseObject outParams = null;

                        // Try to abort firmware on scanner by calling AbortFirmwareUpdate (RSM driver ver 1.1x). 
                        if (managedNode.DriverVersion == DRIVER_VER_1_5)
                        {
                            outParams = mgmtObj.InvokeMethod(START_NEW_FIRMWARE, null, invokeMethodOptions);
                        }
                        else
                        {
                            outParams = mgmtObj.InvokeMethod(ABORT_FIRMWARE_UPDATE, null, invokeMethodOptions);
                        }

                        // Only an exact "0" return value lets execution reach the final true.
                        if (outParams != null)
                        {
                            if (!outParams[RETURN_VALUE].ToString().Equals("0"))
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
                catch (Exception ex)
                {
                    // Only the message and stack trace are logged here, and the node's error count
                    // is not increased.
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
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
        /// Sends each code in codeList to the scanner's beeper/LED control, pausing for delay
        /// between consecutive codes. The local path here tests the isCoreScnrOpen flag instead of
        /// calling IsCoreScannerAvailable.
        /// </summary>
        public IScannerResponse ControlBeeperLED(IScanner scnr, List<int> codeList, TimeSpan delay)
        {
            if (directCoreScannerAccess && IsLocalScanner(scnr) && isCoreScnrOpen)
            {
                return ControlBeeperLedInLocalScanner(scnr, codeList, delay);
            }
            string methodCmd = CONTROL_BEEPER_LED;
            ManagedNode managedNode;
            ScannerResponse response = new ScannerResponse(scnr);

            if (managedNodes.GetNode(scnr.HostIpAddress, out managedNode))
            {
                try
                {
                    // Nodes on DRIVER_VER_1_5 get MethodNotSupported before any management object
                    // is looked up or created.
                    if (managedNode.DriverVersion == DRIVER_VER_1_5)
                    {
                        response.SetStatus(ResponseStatusValues.MethodNotSupported);
                        return response;
                    }

                    // Create a ManagementObject of the scanner class
                    ManagementObject mgmtObj = null;

                    // Check if the ManagementObject is already availble in the collection
                    if (!scnrMgmtObjects.Get(scnr, out mgmtObj))
                    {
                        // Create a new ManagementObject of the scanner class
                        mgmtObj = new ManagementObject();
                        mgmtObj.Scope = managedNode.MgmtScope;
                        mgmtObj.Path = new ManagementPath(ComposePath(scnr.Model, scnr.SerialNumber));

                        // Add to the managment objects collection for later access
                        scnrMgmtObjects.Add(scnr, mgmtObj);
                    }

                    // Confirm this ManagementObject refers to proper scanner instance
                    if ((mgmtObj[SERIAL_NUM] != null) &&
                        (mgmtObj[SERIAL_NUM].ToString() == scnr.SerialNumber))
                    {
                        ManagementBaseObject inParams = mgmtObj.GetMethodParameters(methodCmd);
                        if (inParams != null)
                        {
                            // totalCodes and totalBeeps together decide whether a pause follows
                            // each call, so there is no pause after the last code.
                            int totalCodes = codeList.Count;
                            int totalBeeps = 0;

                            ManagementNamedValueCollection newContext = new ManagementNamedValueCollection();
                            newContext.Add("IsMethodInvoke", "Y");

                            ObjectGetOptions objectGetOptions = new ObjectGetOptions(newContext);
                            InvokeMethodOptions invokeMethodOptions = new InvokeMethodOptions();

                            invokeMethodOptions.Context = newContext;
                            mgmtObj.Options = objectGetOptions;

                            // One invocation per code in list order, all reusing the same inParams
                            // object with BEEPER_LED_CODE overwritten each time. An empty list
                            // invokes nothing.
                            foreach (int code in codeList)
                            {
                                inParams[BEEPER_LED_CODE] = code;

                                ManagementBaseObject outParams = mgmtObj.InvokeMethod(methodCmd, inParams, invokeMethodOptions);
                                totalBeeps++;

                                // For three codes this gives invoke, sleep, invoke, sleep, invoke.
                                // The sleep comes before the result check and blocks the calling
                                // thread; a negative delay other than -1 ms makes Thread.Sleep
                                // throw, which the catch turns into ManagementError.
                                if (totalBeeps < totalCodes)
                                {
                                    System.Threading.Thread.Sleep(delay);
                                }

                                // The status is overwritten on every pass, so the returned status
                                // reflects only the last code sent.
                                if (outParams != null)
                                {
                                    string retValue = outParams[RETURN_VALUE].ToString();
                                    if (retValue.Equals("0"))
                                    {
                                        response.SetStatus(ResponseStatusValues.Success);
                                    }
                                    else
                                    {
                                        int statusCode;

                                        if (int.TryParse(retValue, out statusCode))
                                        {
                                            response.SetStatus((ResponseStatusValues)statusCode);
                                        }
                                    }
                                }
                                else
                                {
                                    response.SetStatus(ResponseStatusValues.ManagementError);
                                }
                            }
                        }
                        else
                        {
                            response.SetStatus(ResponseStatusValues.ManagementError);
                        }
                    }
                }
                catch (Exception ex)
                {
                    RsmCommunicationManager.Instance().Log("Exception occurred in ControlBeeperLED for scanner model:" + scnr.Model + " S/N:" + scnr.SerialNumber);
                    RsmCommunicationManager.Instance().Log(ex.Message);
                    RsmCommunicationManager.Instance().Log(ex.StackTrace);
                    if (ex.InnerException != null)
                    {
                        RsmCommunicationManager.Instance().Log(ex.InnerException);
                    }
                    // Exceptions, including those from Sleep, yield ManagementError and increase
                    // the node's error count.
                    response.SetStatus(ResponseStatusValues.ManagementError);
                    managedNode.ErrorCount++;
                }
            }
            else
            {
                response.SetStatus(ResponseStatusValues.ScannerUnreachable);
            }
            return response;
        }

        /// <summary>
        /// Sets whether the client (Host) will remain connected in the presence of other clients and 
        /// should the timer get extended. Extending the timer means the client leases the device 
        /// for a certain amount of time before it is released by driver. 
        /// In summary. If true the command will handle reconnecting and therefore allow multiple clients.   
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        /// <param name="hostIpAddress">The host IP address.</param>
        public ResponseStatusValues SetHostAutoSwitching(bool enable, IPAddress hostIpAddress)
        {
            // If no node exists for the host, ConnectHost is tried first; failure returns
            // HostRegistrationFailure.
            ManagedNode managedNode = null;

            if (!managedNodes.GetNode(hostIpAddress, out managedNode))
            {
                if (!ConnectHost(hostIpAddress))
                {
                    RsmCommunicationManager.Instance().Log("Failed to connect to host. Host IP address: " + hostIpAddress.ToString());  
                    return ResponseStatusValues.HostRegistrationFailure;
                }
                else
                {
                    // The result of this second lookup is not checked. If ConnectHost succeeded
                    // without registering a node, managedNode stays null and the scope access in
                    // the try fails into ManagementError.
                    managedNodes.GetNode(hostIpAddress, out managedNode); 
                }
            }

            try
            {
                // Every driver object returned by the query gets the new
                // HOST_AUTO_SWITCHING_ENABLED value, not only one per host.
                string queryString = WMI_RSM_DRIVER_QUERY;

                ManagementObjectSearcher searcher =
                     new ManagementObjectSearcher(managedNode.MgmtScope, new WqlObjectQuery(queryString));

                ManagementObjectCollection rsmObjects = searcher.Get();

                foreach (ManagementObject mgmtObj in rsmObjects)
                {
                    mgmtObj.SetPropertyValue(HOST_AUTO_SWITCHING_ENABLED, enable);
                    // Put writes the changed property back to the WMI instance; without it the
                    // change would exist only in this local copy. Objects already written keep the
                    // new value even if a later Put throws.
                    mgmtObj.Put();
                }
            }
            catch
            {
                RsmCommunicationManager.Instance().Log("Failed in setting HostAutSwitchingEnabaled property to True");
                return ResponseStatusValues.ManagementError;
            }

            return ResponseStatusValues.Success;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds the list of locally attached scanners from the core scanner's device topology
        /// XML. Each scanner element with a numeric ID becomes a Scanner on the loopback address,
        /// marked IsRSM2.
        /// </summary>
        public ResponseStatusValues GetLocalScannerListUsingTopology(out List<IScanner> scanners)
        {
            // Assigned before any check so callers always get a list object, even on failure; on a
            // parse failure it keeps any scanners added before the exception.
            scanners = new List<IScanner>();
            // Without an open core scanner nothing is queried, and the empty list is returned with
            // CoreScannerOpenFailure.
            if (!isCoreScnrOpen)
            {
                return ResponseStatusValues.CoreScannerOpenFailure;
            }

            string outXml = string.Empty;
            string inXml = GET_DEVICE_TOPOLOGY_INARG;
            string status = string.Empty;
            int scannerCount = -1;
            int[] scannerIdList = new int[MAX_NUM_DEVICES];

            // The topology XML comes back in the out argument named status, which is what gets
            // parsed below.
            InvokeCoreScannerExecCommand(OP_GET_DEVICE_TOPOLOGY, ref inXml, out status, out scannerCount, true);
            var xDoc = new XmlDocument();
            // A null XmlResolver stops the parser from fetching external DTDs or entities
            // referenced by the returned XML.
            xDoc.XmlResolver = null;

            try
            {
                xDoc.LoadXml(status);
                // ".//scanner" matches scanner elements at any depth below the root, so nested
                // scanner entries are listed as well.
                foreach (XmlNode xNode in xDoc.SelectNodes(".//scanner"))
                {
                    int scannerId = 0;

                    // Elements whose ID text isn't an integer are skipped; for IDs "1" and "x",
                    // only the first becomes a Scanner. A missing ID, serial, model or type node
                    // throws a null reference, which the catch turns into
                    // CoreScannerGetScannersFailure.
                    if (int.TryParse(xNode.SelectSingleNode(TAG_NAME_SCANNERID).InnerText, out scannerId))
                    {
                        // Serial and model are trimmed so padding in the XML text does not leak
                        // into later serial comparisons, and the loopback address marks the
                        // scanner as on this machine.
                        Scanner scanner = new Scanner(IPAddress.Loopback, xNode.SelectSingleNode(TAG_NAME_SERIAL).InnerText.Trim(), xNode.SelectSingleNode(TAG_NAME_MODEL).InnerText.Trim());
                        scanner.ScannerType = xNode.Attributes[ATTRIB_SCNR_TYPE].InnerText;
                        scanner.Id = scannerId;
                        scanner.IsRSM2 = true;
                        scanners.Add(scanner);
                    }
                }
            }
            catch (Exception)
            {
                return ResponseStatusValues.CoreScannerGetScannersFailure;
            }
            return ResponseStatusValues.Success;
        }

        #endregion Helper Methods
    }
}
