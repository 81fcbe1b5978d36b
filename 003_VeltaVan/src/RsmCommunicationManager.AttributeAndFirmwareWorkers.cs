/*
 * Runs the worker side of the manager's asynchronous scanner operations: reading attribute values,
 * discovering attribute identities, reading a scanner's full configuration, storing or setting
 * attribute values, and starting a firmware update. Each worker takes an AsyncCallState and walks
 * its scanners or queries. For each one it finds the host in managedNodes, reuses or creates a
 * cached ManagementObject in scnrMgmtObjects, and invokes a WMI method whose return text "0" means
 * success, while a numeric non-zero value becomes a ResponseStatusValues code. Results go out
 * through the matching ProgressChanged event, and most workers end with the matching Completed
 * event, checking the Cancelled flag before each item. GetConfigurations depends on the
 * ConfigQueryString that GetAttributeIdentities stores on the shared Scanner record, and the
 * batched store/set and firmware paths can bypass WMI for local scanners through CoreScanner.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Threading;
using System.Xml;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.ComponentModel;

namespace VeltaVan
{
    public partial class RsmCommunicationManager
    {
        /// <summary>
        /// Reads attribute values for each query in callState.ScannerQueries, making one WMI
        /// GET_ATTRIBUTES call per query and reporting each result through
        /// GetAttributesProgressChanged. Anything passed in that is not an AsyncCallState is
        /// ignored, and then no event fires at all.
        /// </summary>
        static void GetAttributes(object callStateObj)
        {
            if (!(callStateObj is AsyncCallState))
            {
                return;
            }

            // error stays null unless the run is cancelled; per-query failures travel in the
            // progress events instead, so the completion event only carries the cancellation.
            System.Exception error = null;
            AsyncCallState callState = (AsyncCallState)callStateObj;
            IScannerQuery[] queries = callState.ScannerQueries;
            // TotalCount is the divisor for the progress percentage; an empty query array gives 0,
            // but then the loop body never runs, so no division happens.
            callState.TotalCount = queries.Length;
            int progress = 0;

            foreach (IScannerQuery query in queries)
            {
                System.Exception response_error = null;
                // Cancellation is checked before each query, so a query already sent finishes and
                // reports before the loop stops.
                if (callState.Cancelled == false)
                {
                    IScanner scanner = query.Scanner;
                    ManagedNode node;
                    // The response starts out bound to the scanner; its status is set only on
                    // success or on a numeric failure code, so other failure paths report it in
                    // its initial state with an error beside it.
                    ScannerResponse scnr_response = new ScannerResponse(scanner);

                    // The scanner's host must already be registered in managedNodes, because its
                    // MgmtScope is needed to build a new management object.
                    if (managedNodes.GetNode(scanner.HostIpAddress, out node))
                    {
                        try
                        {
                            // get the management object from its collection
                            ManagementObject scannerMgmt = null;
                            // Management objects are cached per scanner in scnrMgmtObjects, so
                            // scope and path are set only the first time a scanner is used, and
                            // later calls reuse the same object.
                            if (!scnrMgmtObjects.Get(scanner, out scannerMgmt))
                            {
                                scannerMgmt = new ManagementObject();
                                scannerMgmt.Scope = node.MgmtScope;
                                scannerMgmt.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));
                                scnrMgmtObjects.Add(scanner, scannerMgmt);
                            }

                            // Reading SERIAL_NUM makes the object fetch its data from the path;
                            // comparing it with the scanner's serial number confirms the cached
                            // object still refers to this scanner. On a mismatch nothing is
                            // invoked and the response is reported with no error.
                            if ((scannerMgmt[SERIAL_NUM] != null) && (scannerMgmt[SERIAL_NUM].ToString() == scanner.SerialNumber))
                            {
                                //object getoptions with context with a key value pair "IsMethodInvoke","Y" to check whether the service has registered this connection as valid or not. 
                                ManagementNamedValueCollection context = new ManagementNamedValueCollection();
                                context.Add("IsMethodInvoke", "Y");
                                // The same context object goes into both the get options and the
                                // invoke options, so the key/value pair accompanies both the
                                // object fetch and the method call.
                                ObjectGetOptions getOptions = new ObjectGetOptions(context);
                                InvokeMethodOptions options = new InvokeMethodOptions();
                                options.Context = context;
                                scannerMgmt.Options = getOptions;

                                // invoke the method
                                ManagementBaseObject inputParams = scannerMgmt.GetMethodParameters(GET_ATTRIBUTES);
                                // GetMethodParameters supplies the input object for
                                // GET_ATTRIBUTES; a null result is reported as
                                // ERROR_SETTING_INPUT.
                                if (inputParams != null)
                                {
                                    // The query's string is passed unchanged as the list of
                                    // attribute numbers to read.
                                    inputParams[ATTRIBUTE_NUMBER_LIST] = query.Query;

                                    // This InvokeMethod overload blocks until the provider
                                    // returns, so the progress event below always follows a
                                    // finished call.
                                    ManagementBaseObject ouputParams = scannerMgmt.InvokeMethod(GET_ATTRIBUTES, inputParams, options);
                                    if (ouputParams != null)
                                    {
                                        // RETURN_VALUE is read as text; if that property were
                                        // null, ToString would throw and the catch below would
                                        // wrap it as MANAGEMENT_ERROR.
                                        String retVal = ouputParams[RETURN_VALUE].ToString();
                                        // Only the exact text "0" counts as success; the values
                                        // then come back as one string in ATTRIBUTE_VALUE_LIST and
                                        // become the response.
                                        if (retVal.Equals("0"))
                                        {
                                            scnr_response.SetResponse(ouputParams[ATTRIBUTE_VALUE_LIST].ToString());
                                            scnr_response.SetStatus(ResponseStatusValues.Success);
                                        }
                                        else
                                        {
                                            response_error = new System.Exception(METHOD_FAILURE);
                                            // retVal indicates the time taken. if the retVal is a short value, then this is a valid failure status value, else it is time.
                                            int intStatus;
                                            // A numeric return value, for example 5, becomes
                                            // (ResponseStatusValues)5 on both the response and the
                                            // error's Data under ERROR_STATUS_CODE; a non-numeric
                                            // one leaves the error with only the METHOD_FAILURE
                                            // message.
                                            if (int.TryParse(retVal, out intStatus))
                                            {
                                                scnr_response.SetStatus((ResponseStatusValues)intStatus);
                                                response_error.Data.Add(ERROR_STATUS_CODE, (ResponseStatusValues)intStatus);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        response_error = new System.Exception(ERROR_GETTING_OUTPUT);
                                    }
                                }
                                else
                                {
                                    response_error = new System.Exception(ERROR_SETTING_INPUT);
                                }
                            }
                        }
                        catch (System.Exception eX)
                        {
                            // Any exception for this query is logged and wrapped as
                            // MANAGEMENT_ERROR, and the loop goes on to the next query.
                            Instance().Log("Exception occurred in GetAttributes for scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                            response_error = new System.Exception(MANAGEMENT_ERROR, eX);
                            Instance().Log(eX.Message);
                            Instance().Log(eX.StackTrace);
                        }
                    }
                    else
                    {
                        // Without a registered host no management object can be built, so the
                        // query is reported with HOST_NOT_REGISTERED and still counts toward
                        // progress.
                        response_error = new System.Exception(HOST_NOT_REGISTERED);
                    }

                    // report progress to the caller
                    callState.TriedCount++;
                    // Integer percentage of queries tried so far; with 3 queries the events carry
                    // 33, 66 and 100.
                    progress = (callState.TriedCount * 100) / callState.TotalCount;

                    // Handlers run synchronously inside this loop before the next query is sent.
                    // Each event carries the per-query response and error, so a failing query does
                    // not stop the remaining ones.
                    if (instance.GetAttributesProgressChanged != null)
                    {
                        RsmProgressChangedEventArgs e = new RsmProgressChangedEventArgs(progress, callState.UserState, scnr_response, response_error);
                        instance.GetAttributesProgressChanged(instance, e);
                    }
                }
                else
                {
                    // On cancellation the remaining queries are skipped without progress events,
                    // and the completion event carries METHOD_CANCELLED together with the
                    // Cancelled flag.
                    error = new System.Exception(METHOD_CANCELLED);
                    break;
                }
            } // end-foreach

            // report about method completion
            if (instance.GetAttributesCompleted != null)
            {
                // UserState is passed back so the caller can match this completion to its request.
                AsyncCompletedEventArgs e = new AsyncCompletedEventArgs(error, callState.Cancelled, callState.UserState);
                instance.GetAttributesCompleted(instance, e);
            }
        }
        /// <summary>
        /// Event-raising entry point; it defers to the two-argument overload with fireEvents set to
        /// true.
        /// </summary>
        static void GetAttributeIdentities(object callStateObj)
        {
            GetAttributeIdentities(callStateObj, true /*fireEvents*/);
        }

        /// <summary>
        /// Gets the attribute identity list for each scanner in callState.Scanners, preferring the
        /// copy cached on the Scanner record and otherwise calling GET_ALL_ATTRIBUTES over WMI. On
        /// success the identities and the ConfigQueryString parsed from them are stored on the
        /// Scanner record, which GetConfigurations relies on. With fireEvents false no events are
        /// raised and the outcome is left in callState.Error, which is how GetConfigurations calls
        /// it for a single scanner.
        /// </summary>
        static void GetAttributeIdentities(object callStateObj, bool fireEvents)
        {
            if (!(callStateObj is AsyncCallState))
            {
                return;
            }

            System.Exception error = null;
            AsyncCallState callState = (AsyncCallState)callStateObj;
            IScanner[] scannerList = callState.Scanners;
            callState.TotalCount = scannerList.Length;

            System.Exception response_error = null;
            foreach (IScanner scanner in scannerList)
            {
                if (callState.Cancelled == false)
                {
                    ManagedNode node;
                    ScannerResponse scnr_response = new ScannerResponse(scanner);
                    Scanner scannerDetails;

                    // The Scanner record found by key holds the cached identities and query
                    // string; a scanner missing from scannerCollection is reported as
                    // SCANNER_NOT_FOUND without any WMI call.
                    if (scannerCollection.GetScanner(scanner.Key, out scannerDetails))
                    {
                        // Cached identities are returned without a WMI call, and the query string
                        // is parsed from them only if it has not been derived yet.
                        if (scannerDetails.AttributeIdentities != null)
                        {
                            if (scannerDetails.ConfigQueryString == null)
                            {
                                scannerDetails.ConfigQueryString = ParseAttributeIdentities(scannerDetails.AttributeIdentities);
                            }
                            scnr_response.SetResponse(scannerDetails.AttributeIdentities);
                            scnr_response.SetStatus(ResponseStatusValues.Success);
                        }
                        else if (managedNodes.GetNode(scanner.HostIpAddress, out node))
                        {
                            try
                            {
                                // get the management object from its collection
                                ManagementObject scannerMgmt = null;
                                if (!scnrMgmtObjects.Get(scanner, out scannerMgmt))
                                {
                                    scannerMgmt = new ManagementObject();
                                    scannerMgmt.Scope = node.MgmtScope;
                                    scannerMgmt.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));
                                    scnrMgmtObjects.Add(scanner, scannerMgmt);
                                }

                                if ((scannerMgmt[SERIAL_NUM] != null) && (scannerMgmt[SERIAL_NUM].ToString() == scanner.SerialNumber))
                                {
                                    //object getoptions with context with a key value pair "IsMethodInvoke","Y" to check whether the service has registered this connection as valid or not. 
                                    ManagementNamedValueCollection context = new ManagementNamedValueCollection();
                                    context.Add("IsMethodInvoke", "Y");
                                    ObjectGetOptions getOptions = new ObjectGetOptions(context);
                                    InvokeMethodOptions options = new InvokeMethodOptions();
                                    options.Context = context;
                                    scannerMgmt.Options = getOptions;

                                    // invoke the method
                                    ManagementBaseObject output = scannerMgmt.InvokeMethod(GET_ALL_ATTRIBUTES, null, options);

                                    // GET_ALL_ATTRIBUTES is invoked with no input parameters; a
                                    // null output is reported as ERROR_SETTING_INPUT.
                                    if (output != null)
                                    {
                                        String retVal = output[RETURN_VALUE].ToString();
                                        if (retVal.Equals("0"))
                                        {
                                            // The ATTRIBUTES output is the identity list, returned
                                            // to the caller as the response text.
                                            String attributeIdentities = output[ATTRIBUTES].ToString();
                                            scnr_response.SetResponse(attributeIdentities);
                                            scnr_response.SetStatus(ResponseStatusValues.Success);

                                            // Caching both values on the shared Scanner record
                                            // means later identity requests and GetConfigurations
                                            // calls for this scanner skip the GET_ALL_ATTRIBUTES
                                            // call.
                                            scannerDetails.AttributeIdentities = attributeIdentities;
                                            scannerDetails.ConfigQueryString = ParseAttributeIdentities(attributeIdentities);
                                            instance.Log(DebugTraceLevel.Detailed, "Attribute Identities of Scanner S/N: " + scannerDetails.SerialNumber + "\r\n" + scannerDetails.ConfigQueryString);
                                        }
                                        else
                                        {
                                            response_error = new System.Exception(METHOD_FAILURE);
                                            // retVal indicates the time taken. if the retVal is a short value, then this is a valid failure status value, else it is time.
                                            int intStatus;
                                            if (int.TryParse(retVal, out intStatus))
                                            {
                                                scnr_response.SetStatus((ResponseStatusValues)intStatus);
                                                response_error.Data.Add(ERROR_STATUS_CODE, (ResponseStatusValues)intStatus);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        response_error = new System.Exception(ERROR_SETTING_INPUT);
                                    }
                                }
                            }
                            catch (System.Exception eX)
                            {
                                Instance().Log("Exception occurred in GetAttributeIdentities for scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                                response_error = new System.Exception(MANAGEMENT_ERROR, eX);
                                Instance().Log(eX.Message);
                                Instance().Log(eX.StackTrace);
                            }
                        }
                        else
                        {
                            // The host is looked up only when identities are not cached, so a
                            // scanner with cached identities succeeds even if its host is not
                            // registered.
                            response_error = new System.Exception(HOST_NOT_REGISTERED);
                        }
                    }
                    else
                    {
                        response_error = new System.Exception(SCANNER_NOT_FOUND);
                    }

                    // report progress to the caller
                    callState.TriedCount++;
                    // With fireEvents false no percentage is computed and no progress event is
                    // raised, which keeps the nested call from GetConfigurations silent.
                    if (fireEvents)
                    {
                        RsmProgressChangedEventArgs progressEvent = new RsmProgressChangedEventArgs((callState.TriedCount) * 100 / callState.TotalCount, callState.UserState, scnr_response, response_error);
                        if (instance.GetAttributeIdentitiesProgressChanged != null)
                        {
                            instance.GetAttributeIdentitiesProgressChanged(instance, progressEvent);
                        }
                    }//end of if (fireEvents)
                    // After the loop, callState.Error holds the outcome of the last scanner
                    // processed; GetConfigurations passes a one-scanner array, so for it this is
                    // that scanner's result.
                    callState.Error = response_error;
                }
                else
                {
                    error = new System.Exception(METHOD_CANCELLED);
                    break;
                }
            } // end-foreach

            // report about method completion
            if (fireEvents && instance.GetAttributeIdentitiesCompleted != null)
            {
                // Suppressed together with progress events when fireEvents is false; otherwise
                // error is non-null only after cancellation.
                AsyncCompletedEventArgs e = new AsyncCompletedEventArgs(error, callState.Cancelled, callState.UserState);
                instance.GetAttributeIdentitiesCompleted(instance, e);
            }
        }

        /// <summary>
        /// Reads each scanner's complete configuration by sending its ConfigQueryString, the
        /// attribute-number list parsed from its identities, to the WMI GET_ATTRIBUTES method. A
        /// missing query string is filled in first, from cached identities or by a silent
        /// GetAttributeIdentities call, before the scanner is queried. Results go out through
        /// GetConfigurationsProgressChanged and GetConfigurationsCompleted.
        /// </summary>
        static void GetConfigurations(object callStateObj)
        {
            if (!(callStateObj is AsyncCallState))
            {
                return;
            }

            System.Exception error = null;
            AsyncCallState callState = (AsyncCallState)callStateObj;
            IScanner[] configCmdList = callState.Scanners;
            callState.TotalCount = configCmdList.Length;
            int progress = 0;
            // bReportProgress gates both the progress events and the completion event.
            bool bReportProgress = true;

            foreach (IScanner scanner in configCmdList)
            {
                System.Exception response_error = null;

                if (callState.Cancelled == false)
                {
                    ManagedNode node;
                    ScannerResponse scnr_response = new ScannerResponse(scanner);

                    Scanner scannerDetails;
                    // A scanner not present in scannerCollection has no record to hold a query
                    // string and is reported as SCANNER_NOT_FOUND.
                    if (scannerCollection.GetScanner(scanner.Key, out scannerDetails))
                    {
                        // Configuration query string of the scanner is set when the scanner is found
                        // If it is not set, retry once again.
                        int retryCount = 0;
                        // At most four passes run: retryCount is incremented after each pass and
                        // the loop breaks once it exceeds 3, or it ends earlier as soon as
                        // ConfigQueryString is set.
                        while (scannerDetails.ConfigQueryString == null)
                        {
                            // get the attribute identities of the scanner
                            if (scannerDetails.AttributeIdentities != null)
                            {
                                // Cached identities only need parsing; no WMI call is made in this
                                // branch.
                                scannerDetails.ConfigQueryString = ParseAttributeIdentities(scannerDetails.AttributeIdentities);
                            }
                            else
                            {
                                // A fresh call state wrapping only this scanner keeps the nested
                                // identity request from changing the outer state's counts; it
                                // carries the same UserState.
                                AsyncCallState getAttrIdCallState = new AsyncCallState(callState.UserState, Thread.CurrentThread);
                                getAttrIdCallState.Scanners = new IScanner[] { scanner };
                                // Runs synchronously on this thread with events off; on success it
                                // fills scannerDetails.ConfigQueryString through the shared
                                // Scanner record, ending the retry loop.
                                GetAttributeIdentities(getAttrIdCallState, false /*fireEvents*/);
                                if (scannerDetails.ConfigQueryString == null)
                                {
                                    // The failure is copied to the outer call state so it can be
                                    // reported for this scanner below if the retries run out.
                                    callState.Error = getAttrIdCallState.Error;
                                    instance.Log(String.Format("Retry of getting ConfigQueryString failed. Error: {0}", getAttrIdCallState.Error.Message));
                                }
                            }

                            // wait sometime before retrying
                            Thread.Sleep(0);
                            if ( (++retryCount) > 3) break;
                        };

                        
                        // Only a scanner with a query string is queried; otherwise the failure
                        // recorded during the retries is reported if there is one, and
                        // ATTRIBUTE_IDENTITIES_MISSING if not.
                        if (scannerDetails.ConfigQueryString != null)
                        {
                            if (managedNodes.GetNode(scanner.HostIpAddress, out node))
                            {
                                try
                                {
                                    // get the management object from its collection
                                    ManagementObject scannerMgmt = null;
                                    if (!scnrMgmtObjects.Get(scanner, out scannerMgmt))
                                    {
                                        scannerMgmt = new ManagementObject();
                                        scannerMgmt.Scope = node.MgmtScope;
                                        scannerMgmt.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));
                                        scnrMgmtObjects.Add(scanner, scannerMgmt);
                                    }

                                    // Same serial-number check as the other workers: a mismatch
                                    // skips the call and the scanner is reported with no error.
                                    if ((scannerMgmt[SERIAL_NUM] != null) && (scannerMgmt[SERIAL_NUM].ToString() == scanner.SerialNumber))
                                    {
                                        //object getoptions with context with a key value pair "IsMethodInvoke","Y" to check whether the service has registered this connection as valid or not. 
                                        ManagementNamedValueCollection context = new ManagementNamedValueCollection();
                                        context.Add("IsMethodInvoke", "Y");
                                        ObjectGetOptions getOptions = new ObjectGetOptions(context);
                                        InvokeMethodOptions options = new InvokeMethodOptions();
                                        options.Context = context;
                                        scannerMgmt.Options = getOptions;

                                        // invoke the method
                                        ManagementBaseObject inputParams = scannerMgmt.GetMethodParameters(GET_ATTRIBUTES);
                                        if (inputParams != null)
                                        {
                                            // The parsed query string lists every attribute the
                                            // scanner reported in its identities, so the output is
                                            // the full configuration.
                                            inputParams[ATTRIBUTE_NUMBER_LIST] = scannerDetails.ConfigQueryString;

                                            ManagementBaseObject output = scannerMgmt.InvokeMethod(GET_ATTRIBUTES, inputParams, options);
                                            if (output != null)
                                            {
                                                String retVal = output[RETURN_VALUE].ToString();
                                                if (retVal.Equals("0"))
                                                {
                                                    String config = output[ATTRIBUTE_VALUE_LIST].ToString();
                                                    scnr_response.SetResponse(config);
                                                    scnr_response.SetStatus(ResponseStatusValues.Success);
                                                    // The configuration text is logged only at the
                                                    // Detailed trace level.
                                                    instance.Log(DebugTraceLevel.Detailed, "Configuration of scanner (S/N " + scanner.SerialNumber + ")\r\n" + config);
                                                }
                                                else
                                                {
                                                    response_error = new System.Exception(METHOD_FAILURE);
                                                    // retVal indicates the time taken. if the retVal is a short value, then this is a valid failure status value, else it is time.
                                                    int intStatus;
                                                    // A numeric failure code is recorded on both the
                                                    // response and the error; non-numeric text leaves
                                                    // only the METHOD_FAILURE message.
                                                    if (int.TryParse(retVal, out intStatus))
                                                    {
                                                        scnr_response.SetStatus((ResponseStatusValues)intStatus);
                                                        response_error.Data.Add(ERROR_STATUS_CODE, (ResponseStatusValues)intStatus);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                response_error = new System.Exception(ERROR_GETTING_OUTPUT);
                                            }
                                        }
                                        else
                                        {
                                            response_error = new System.Exception(ERROR_SETTING_INPUT);
                                        }
                                    }
                                }
                                catch (System.Exception eX)
                                {
                                    Instance().Log("Exception occurred in GetConfigurations for scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                                    Instance().Log(eX.Message);
                                    Instance().Log(eX.StackTrace);
                                    // Besides being reported, a failure here also counts against
                                    // the host node through ErrorCount.
                                    response_error = new System.Exception(MANAGEMENT_ERROR, eX);
                                    // increment error count
                                    node.ErrorCount++;
                                }
                            }
                            else
                            {
                                // The scanner is still counted toward progress and reported with
                                // HOST_NOT_REGISTERED.
                                response_error = new System.Exception(HOST_NOT_REGISTERED);
                            }
                        }
                        else if (callState.Error != null)
                        {
                            // Reuses the error recorded by the nested identity request during the
                            // retries.
                            response_error = callState.Error;
                        }
                        else
                        {
                            response_error = new System.Exception(ATTRIBUTE_IDENTITIES_MISSING);
                        }
                    }
                    else
                    {
                        response_error = new System.Exception(SCANNER_NOT_FOUND);
                    }

                    // report progress to the caller
                    callState.TriedCount++;
                    if (bReportProgress)
                    {
                        // Tried scanners times 100 divided by the total, in integer arithmetic;
                        // with 4 scanners the events carry 25, 50, 75 and 100.
                        progress = (callState.TriedCount * 100) / callState.TotalCount;

                        if (instance.GetConfigurationsProgressChanged != null)
                        {
                            RsmProgressChangedEventArgs e = new RsmProgressChangedEventArgs(progress, callState.UserState, scnr_response, response_error);
                            instance.GetConfigurationsProgressChanged(instance, e);
                        }
                    }
                }
                else
                {
                    // Remaining scanners are skipped without events, and the completion event
                    // reports METHOD_CANCELLED.
                    error = new System.Exception(METHOD_CANCELLED);
                    break;
                } // if (callState.Cancelled == false)
            } // end-foreach

            // report about method completion
            if (bReportProgress && instance.GetConfigurationsCompleted != null)
            {
                AsyncCompletedEventArgs e = new AsyncCompletedEventArgs(error, callState.Cancelled, callState.UserState);
                instance.GetConfigurationsCompleted(instance, e);
            }
        }

        /// <summary>
        /// Unbatched store: sends each entry's values in one WMI call through StoreOrSetAttributes
        /// with store set to true.
        /// </summary>
        static void StoreAttributes(object callStateObj)
        {
            StoreOrSetAttributes(callStateObj, true);
        }

        /// <summary>
        /// Batched store for the single scanner in the call state, sent with STORE_ATTRIBUTES.
        /// </summary>
        static void StoreAttributesEx(object callStateObj)
        {
            StoreOrSetAttributesEx(callStateObj, true);
        }

        /// <summary>
        /// Batched set for the single scanner in the call state, sent with SET_ATTRIBUTES.
        /// </summary>
        static void SetAttributesEx(object callStateObj)
        {
            StoreOrSetAttributesEx(callStateObj, false);
        }

        /// <summary>
        /// Unbatched set: sends each entry's values in one WMI call with SET_ATTRIBUTES.
        /// </summary>
        static void SetAttributes(object callStateObj)
        {
            StoreOrSetAttributes(callStateObj, false);
        }

        /// <summary>
        /// Sends each entry of callState.ScannerAttributeValues to its scanner in a single WMI
        /// call, passing the entire AttributeValues string as ATTRIBUTE_SETTINGS. The store flag
        /// picks both the WMI method, STORE_ATTRIBUTES or SET_ATTRIBUTES, and which pair of
        /// progress and completion events is raised. No batching or exception-id handling is done
        /// here; StoreOrSetAttributesEx does that.
        /// </summary>
        static void StoreOrSetAttributes(object callStateObj, bool store)
        {
            if (!(callStateObj is AsyncCallState))
            {
                return;
            }

            // Chosen once, so every entry in this run uses the same WMI method.
            String WMI_METHOD = store ? STORE_ATTRIBUTES : SET_ATTRIBUTES;

            Exception error = null;
            AsyncCallState callState = (AsyncCallState)callStateObj;
            IScannerAttributeValues[] attribValuesList = callState.ScannerAttributeValues;
            callState.TotalCount = attribValuesList.Length;

            foreach (IScannerAttributeValues attribValues in attribValuesList)
            {
                System.Exception response_error = null;
                if (callState.Cancelled == false)
                {
                    IScanner scanner = attribValues.Scanner;
                    ScannerResponse scnr_response = new ScannerResponse(scanner);
                    ManagedNode node;

                    // Each entry names its own scanner, so one run can target scanners on
                    // different hosts.
                    if (managedNodes.GetNode(scanner.HostIpAddress, out node))
                    {
                        try
                        {
                            // get the management object from its collection
                            ManagementObject scannerMgmt = null;
                            if (!scnrMgmtObjects.Get(scanner, out scannerMgmt))
                            {
                                scannerMgmt = new ManagementObject();
                                scannerMgmt.Scope = node.MgmtScope;
                                scannerMgmt.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));
                                scnrMgmtObjects.Add(scanner, scannerMgmt);
                            }

                            if ((scannerMgmt[SERIAL_NUM] != null) && (scannerMgmt[SERIAL_NUM].ToString() == scanner.SerialNumber))
                            {
                                //object getoptions with context with a key value pair "IsMethodInvoke","Y" to check whether the service has registered this connection as valid or not. 
                                ManagementNamedValueCollection context = new ManagementNamedValueCollection();
                                context.Add("IsMethodInvoke", "Y");
                                ObjectGetOptions getOptions = new ObjectGetOptions(context);
                                InvokeMethodOptions options = new InvokeMethodOptions();
                                options.Context = context;
                                scannerMgmt.Options = getOptions;

                                // invoke the method
                                ManagementBaseObject inputParams = scannerMgmt.GetMethodParameters(WMI_METHOD);
                                if (inputParams != null)
                                {
                                    // The whole settings string goes in one call, whatever its
                                    // size.
                                    inputParams[ATTRIBUTE_SETTINGS] = attribValues.AttributeValues;

                                    ManagementBaseObject output = scannerMgmt.InvokeMethod(WMI_METHOD, inputParams, options);
                                    if (output != null)
                                    {
                                        String retVal = output[RETURN_VALUE].ToString();
                                        // Success only sets the status; these calls return no
                                        // attribute data to put in the response.
                                        if (retVal.Equals("0"))
                                        {
                                            scnr_response.SetStatus(ResponseStatusValues.Success);
                                        }
                                        else
                                        {
                                            response_error = new System.Exception(METHOD_FAILURE);
                                            // retVal indicates the time taken. if the retVal is a short value, then this is a valid failure status value, else it is time.
                                            int intStatus;
                                            if (int.TryParse(retVal, out intStatus))
                                            {
                                                scnr_response.SetStatus((ResponseStatusValues)intStatus);
                                                response_error.Data.Add(ERROR_STATUS_CODE, (ResponseStatusValues)intStatus);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        response_error = new System.Exception(ERROR_GETTING_OUTPUT);
                                    }
                                }
                                else
                                {
                                    response_error = new System.Exception(ERROR_SETTING_INPUT);
                                }
                            }
                        }
                        catch (System.Exception eX)
                        {
                            Instance().Log("Exception occurred in StoreOrSetAttributes for scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                            Instance().Log(eX.Message);
                            Instance().Log(eX.StackTrace);
                            // The inner exception, when present, is logged as well before the
                            // error is wrapped; the failure also counts against the host node's
                            // ErrorCount.
                            if (eX.InnerException != null)
                            {
                                Instance().Log(eX.InnerException);
                            }
                            response_error = new System.Exception(MANAGEMENT_ERROR, eX);
                            node.ErrorCount++;
                        }
                    }
                    else
                    {
                        // The entry is still counted toward progress and reported with
                        // HOST_NOT_REGISTERED.
                        response_error = new System.Exception(HOST_NOT_REGISTERED);
                    }

                    // report progress to the caller
                    callState.TriedCount++;
                    // The progress args are built once and handed to whichever event the store
                    // flag selects; with 4 entries the percentages are 25, 50, 75 and 100.
                    RsmProgressChangedEventArgs e = new RsmProgressChangedEventArgs(callState.TriedCount * 100 / callState.TotalCount, callState.UserState, scnr_response, response_error);
                    if (store)
                    {
                        if (instance.StoreAttributesProgressChanged != null)
                        {
                            instance.StoreAttributesProgressChanged(instance, e);
                        }
                    }
                    else
                    {
                        if (instance.SetAttributesProgressChanged != null)
                        {
                            instance.SetAttributesProgressChanged(instance, e);
                        }
                    }
                }
                else
                {
                    // Remaining entries are skipped, and the completion event reports
                    // METHOD_CANCELLED.
                    error = new System.Exception(METHOD_CANCELLED);
                    break;
                }
            } // end-foreach

            // report about method completion
            AsyncCompletedEventArgs ev = new AsyncCompletedEventArgs(error, callState.Cancelled, callState.UserState);
            // Completion is raised for every run that got past the type check, carrying
            // METHOD_CANCELLED only when the loop was cancelled.
            if (store)
            {
                if (instance.StoreAttributesCompleted != null)
                {
                    instance.StoreAttributesCompleted(instance, ev);
                }
            }
            else
            {
                if (instance.SetAttributesCompleted != null)
                {
                    instance.SetAttributesCompleted(instance, ev);
                }
            }
        }

        /// <summary>
        /// Sends attribute values to one scanner in batches. The XML list in AttributeValues is
        /// split into groups of at most groupSize attributes, exception ids from ExceptionList are
        /// sent as separate ordered batches, and ids flagged for exclusion are dropped. The batches
        /// then go either straight to a local scanner through CoreScanner or one by one through
        /// WMI, with groupDelay milliseconds after each success and a progress event per batch. Any
        /// failure stops the run, and a single completion event carries the error.
        /// </summary>
        static void StoreOrSetAttributesEx(object callStateObj, bool store)
        {
            if (!(callStateObj is AsyncCallState))
            {
                return;
            }

            String WMI_METHOD = store ? STORE_ATTRIBUTES : SET_ATTRIBUTES;

            Exception error = null;
            AsyncCallState callState = (AsyncCallState)callStateObj;
            // Only the first element of ScannerAttributeValues is used; the family, firmware
            // version, group size, delay and both id lists all come from it.
            IScannerAttributeValues attribValues = callState.ScannerAttributeValues[0];
            string family = ExtractFamily(attribValues.Scanner.Model);
            string firmwareVersion = attribValues.Scanner.Firmware;
            int groupSize = attribValues.GroupSize;
            int groupDelay = attribValues.GroupDelay;

            List<int> exceptionList  = attribValues.ExceptionList;
            List<int> exclusionList  = attribValues.ExclusionList;

            // A group size of 0 is replaced by the size DecideAttributeBatchSize picks for the
            // scanner family and firmware version.
            if (groupSize == 0)
            {
                groupSize = DecideAttributeBatchSize(family, firmwareVersion);
            }

            using (StringReader sr = new StringReader(attribValues.AttributeValues))
            {
                XmlReader rdr = XmlReader.Create(sr);
                // read the whole attribute value list
                // and store them in an array, each element
                // inside the array has groupsize number of attributes
                List<String> attributes = new List<string>();
                // exceptions are added to a seperate collection
                // this is to handle of expection 616 which should be attempted only after all attrs are attempted
                // other exceptions are sent along with all attrs in array head
                List<string> expAttributes = new List<string>();
                // attrCounter counts the ordinary attributes in the current buffer and returns to
                // 0 each time a full group is flushed.
                int attrCounter = 0;
                // tmpAttrArray buffer holds at most groupsize number of attrs. 
                bool exclude = false;

                // Each ordinary attribute's outer XML is appended as its own line; the buffer is
                // wrapped in the list start and end tags only when flushed into attributes.
                StringBuilder tmpAttrArray = new StringBuilder();
                try
                {
                    // move to first tag "Attribute"
                    rdr.ReadToFollowing(TAG_NAME_ATTRIBUTE);

                    // Each pass reads one node's outer XML, which also advances the reader, and
                    // the loop stops when the reader reaches a node named TAG_NAME_ATTRIBUTE_LIST.
                    do
                    {
                        String xml = rdr.ReadOuterXml();
                        // IsExceptionId decides whether this attribute is in the exception or
                        // exclusion lists and sets exclude; excluded attributes are dropped
                        // entirely, and the rest of the exception attributes each become a
                        // one-attribute batch instead of joining the current group.
                        if (IsExceptionId(xml, exceptionList, exclusionList, out exclude) == true)
                        {
                            Instance().Log(DebugTraceLevel.Detailed,
                             String.Format("Exception id : {0}  Exclude? {1}", xml, exclude));
                            if (exclude == false )
                            {
                                // Both checks match the id as element text. Each 616 entry is
                                // inserted at the front of expAttributes, so several of them end
                                // up in reverse reading order, but all ahead of any 6001 entries.
                                if (xml.Contains(">616<"))
                                {
                                    // add 616 at the head of the exception attrs
                                    expAttributes.Insert(0, START_TAG_ATTRIB_LIST + xml + END_TAG_ATTRIB_LIST);
                                }
                                else if (xml.Contains(">6001<"))
                                {
                                    // send 6001 at the end, as unspecific error should be done at all attr are gone
                                    expAttributes.Add(START_TAG_ATTRIB_LIST + xml + END_TAG_ATTRIB_LIST);
                                }
                                else
                                {
                                    // rest of the exceptions can be added with other attributes
                                    attributes.Add(START_TAG_ATTRIB_LIST + xml + END_TAG_ATTRIB_LIST);
                                }
                            }
                            // In a do-while, continue jumps to the loop condition, so an exception
                            // attribute neither enters the buffer nor advances attrCounter.
                            continue;
                        }

                        tmpAttrArray.AppendLine(xml);
                        attrCounter++;

                        // Example with groupSize 3, ordinary attributes A1 to A7 and another
                        // exception id E read after A2: E is added at once, A1–A3 and A4–A6 are
                        // flushed here, and A7 is flushed after the loop, giving E, A1–A3, A4–A6,
                        // A7 before the 616 and 6001 batches.
                        if (attrCounter == groupSize)
                        {
                            attrCounter = 0;
                            attributes.Add(START_TAG_ATTRIB_LIST + tmpAttrArray.ToString() + END_TAG_ATTRIB_LIST);
                            // reset the buf
                            tmpAttrArray = new StringBuilder();
                        }
                    } while (rdr.Name != TAG_NAME_ATTRIBUTE_LIST);

                    // in some cases the last tmp buffer may not have any values 
                    if (attrCounter != 0)
                    {
                        // Flushes a final partial group; with 7 ordinary attributes and groupSize
                        // 3 this is the seventh attribute on its own.
                        attributes.Add(START_TAG_ATTRIB_LIST + tmpAttrArray.ToString() + END_TAG_ATTRIB_LIST);
                        attrCounter = 0;
                    }

                    // The held-back 616 and 6001 batches go last, so they are sent only after
                    // every other batch.
                    attributes.AddRange(expAttributes);
                }
                catch (System.Exception eX)
                {
                    instance.Log(eX.Message);
                    instance.Log(eX.StackTrace);
                    // Any reader failure, such as an XmlException from malformed input, marks the
                    // request INVALID_PARAMETER and nothing is sent; the completion event still
                    // fires below.
                    error = new Exception(INVALID_PARAMETER, eX);
                }

                if (error == null)
                {
                    IScanner scanner = attribValues.Scanner;

                    // The local CoreScanner route is taken only when direct access is enabled, the
                    // scanner is attached locally and CoreScanner is available; the conditions are
                    // checked left to right and stop at the first false one.
                    if ( (instance.DirectCoreScannerAccess) && 
                        (IsLocalScanner(scanner)) && 
                        (IsCoreScannerAvailable())) // direct access through corescanner 
                    {
                        try
                        {
                            // ConfigureLocalScanner receives the same prepared batch list and
                            // store flag; any exception it throws becomes the completion error.
                            instance.ConfigureLocalScanner(callState, attributes, store);
                        }
                        catch (System.Exception eX)
                        {
                            error = eX;
                        }
                    }
                    else // continue with the normal _pnpscanui mode.
                    {
                        // The batch count is captured before sending because batches are removed
                        // from the list as they go, and progress is measured against this fixed
                        // total.
                        int nTotalBatches = attributes.Count;

                        ManagedNode node;
                        if (managedNodes.GetNode(scanner.HostIpAddress, out node))
                        {
                            try
                            {
                                // get the management object from its collection
                                ManagementObject scannerMgmt = null;
                                if (!scnrMgmtObjects.Get(scanner, out scannerMgmt))
                                {
                                    scannerMgmt = new ManagementObject();
                                    scannerMgmt.Scope = node.MgmtScope;
                                    scannerMgmt.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));
                                    scnrMgmtObjects.Add(scanner, scannerMgmt);
                                }

                                // Here a serial-number mismatch sends nothing and ends with
                                // MANAGEMENT_ERROR.
                                if ((scannerMgmt[SERIAL_NUM] != null) && (scannerMgmt[SERIAL_NUM].ToString() == scanner.SerialNumber))
                                {
                                    // keep sending inputs until none is left or there is an error
                                    //object getoptions with context with a key value pair "IsMethodInvoke","Y" to check whether the service has registered this connection as valid or not. 
                                    ManagementNamedValueCollection context = new ManagementNamedValueCollection();
                                    context.Add("IsMethodInvoke", "Y");
                                    ObjectGetOptions getOptions = new ObjectGetOptions(context);
                                    InvokeMethodOptions options = new InvokeMethodOptions();
                                    options.Context = context;
                                    scannerMgmt.Options = getOptions;

                                    // Batches are sent front to back until the list is empty or
                                    // the run is cancelled; cancellation is checked only between
                                    // batches, and the groupDelay pause follows every successful
                                    // batch, the last one included.
                                    while (attributes.Count > 0 && !callState.Cancelled)
                                    {
                                        ScannerResponse scnr_response = new ScannerResponse(scanner);

                                        // A fresh parameter object is requested for every batch
                                        // and disposed by the using block after its call.
                                        using (ManagementBaseObject inputParams = scannerMgmt.GetMethodParameters(WMI_METHOD))
                                        {
                                            if (inputParams != null)
                                            {
                                                // The batch is removed before the call, so a failed
                                                // batch is already out of the list when the loop
                                                // breaks.
                                                string attribValueString = attributes[0];
                                                attributes.RemoveAt(0);

                                                inputParams[ATTRIBUTE_SETTINGS] = attribValueString;
                                                // The batch, already wrapped in the list tags, is
                                                // logged in full at Detailed level before sending.
                                                instance.Log(DebugTraceLevel.Detailed, WMI_METHOD + " to " + scanner.SerialNumber + "\r\n" + attribValueString);

                                                ManagementBaseObject output = scannerMgmt.InvokeMethod(WMI_METHOD, inputParams, options);
                                                if (output != null)
                                                {
                                                    String retVal = output[RETURN_VALUE].ToString();
                                                    if (retVal.Equals("0"))
                                                    {
                                                        scnr_response.SetStatus(ResponseStatusValues.Success);
                                                    }
                                                    else
                                                    {
                                                        // A non-zero return ends the whole run: remaining
                                                        // batches are not sent and no progress event is
                                                        // raised for this batch.
                                                        error = new System.Exception(METHOD_FAILURE);
                                                        // retVal indicates the time taken. if the retVal is a short value, then this is a valid failure status value, else it is time.
                                                        int intStatus;
                                                        if (int.TryParse(retVal, out intStatus))
                                                        {
                                                            scnr_response.SetStatus((ResponseStatusValues)intStatus);
                                                            error.Data.Add(ERROR_STATUS_CODE, (ResponseStatusValues)intStatus);
                                                        }
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    error = new System.Exception(ERROR_GETTING_OUTPUT);
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                error = new System.Exception(ERROR_SETTING_INPUT);
                                                break;
                                            }
                                        }

                                        // report progress to the caller
                                        RsmProgressChangedEventArgs e = new RsmProgressChangedEventArgs((nTotalBatches - attributes.Count) * 100 / nTotalBatches, callState.UserState, scnr_response);
                                        // Progress is the share of batches taken off the list;
                                        // with 5 batches the events carry 20, 40, 60, 80 and 100.
                                        // These args carry no per-item error, since failures leave
                                        // the loop before this point.
                                        if (store)
                                        {
                                            if (instance.StoreAttributesProgressChanged != null)
                                            {
                                                instance.StoreAttributesProgressChanged(instance, e);
                                            }
                                        }
                                        else
                                        {
                                            if (instance.SetAttributesProgressChanged != null)
                                            {
                                                instance.SetAttributesProgressChanged(instance, e);
                                            }
                                        }

                                        // sleep for 'groupDelay' milliseconds
                                        Thread.Sleep(groupDelay);
                                    } // end-while

                                    // If cancellation stopped the loop, the run is reported as
                                    // METHOD_CANCELLED even though earlier batches were already
                                    // sent.
                                    if (callState.Cancelled)
                                    {
                                        error = new System.Exception(METHOD_CANCELLED);
                                    }
                                }
                                else
                                {
                                    error = new System.Exception(MANAGEMENT_ERROR);
                                }
                            }
                            catch (System.Exception eX)
                            {
                                Instance().Log("Exception occurred in StoreOrSetAttributesEx for scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                                error = new System.Exception(MANAGEMENT_ERROR, eX);
                                // The failure also counts against the host node's ErrorCount.
                                node.ErrorCount++;
                                Instance().Log(eX.Message);
                                Instance().Log(eX.StackTrace);
                            }
                        }
                        else
                        {
                            // An unregistered host fails the whole request before any batch is
                            // sent.
                            error = new System.Exception(HOST_NOT_REGISTERED);
                        }
                    }// end of else for normal mode.
                }
            } // using(StringReader...

            // report about method completion
            AsyncCompletedEventArgs eventArgs = new AsyncCompletedEventArgs(error, callState.Cancelled, callState.UserState);
            // Completion fires once for the whole request, whichever route ran, through the event
            // pair the store flag selects.
            if (store)
            {
                if (instance.StoreAttributesCompleted != null)
                {
                    instance.StoreAttributesCompleted(instance, eventArgs);
                }
            }
            else
            {
                if (instance.SetAttributesCompleted != null)
                {
                    instance.SetAttributesCompleted(instance, eventArgs);
                }
            }

            // The error is logged at Detailed level after the completion handlers have run.
            if (error != null)
            {
                // log error message
                Instance().Log(DebugTraceLevel.Detailed, String.Format("ERROR: StoreOrSetAttributes  model: {0}, serial: {1}, error : {2} ", attribValues.Scanner.Model, attribValues.Scanner.SerialNumber, error.Message));
            }
        } // end-function

    
        /// <summary>
        /// Starts a firmware update on the first scanner in callState.Scanners using the file at
        /// callState.FirmwareFilePath. An update already registered for the scanner is checked
        /// through its FWUP_STATUS property. A locally attached scanner is updated through
        /// CoreScanner; otherwise a FirmwareUpdateState is registered and the WMI UPDATE_FIRMWARE
        /// method is invoked. UpdateFirmwareCompleted is raised here only on failure, together with
        /// removal of the scanner's state; a successful WMI start leaves the state registered and
        /// raises no event.
        /// </summary>
        static void UpdateFirmware(object callStateObj)
        {
            if (!(callStateObj is AsyncCallState))
            {
                return;
            }

            AsyncCallState callState = (AsyncCallState)callStateObj;
            System.Exception error = null;
            // Only the first scanner in the array is updated.
            IScanner scanner = callState.Scanners[0];

            // Check whether the given scanner's firmware is already under process
            FirmwareUpdateState fwu;
            // An entry in FirmwareUpdateStateCollection means an update for this scanner was
            // started earlier and has not been removed.
            if (FirmwareUpdateStateCollection.Instance().GetValue(scanner.Key, out fwu))
            {
                string status;
                // If the status cannot be read, the entry is left alone and no error is set.
                if (GetProperty(scanner, FWUP_STATUS, out status))
                {
                    status = status.Trim();
                    // An ended or blank status means the old entry is stale and is removed; any
                    // other status is reported as FirmwareDownloadAlreadyUnderway.
                    if (status == FU_STATUS_SS_ENDED || status == String.Empty)
                    {
                        // should not happen, remove it now.
                        FirmwareUpdateStateCollection.Instance().RemoveValue(scanner.Key);
                    }
                    else
                    {
                        error = new System.Exception(FIRMWARE_UPDATE_FAILURE);
                        error.Data.Add(ERROR_STATUS_CODE, ResponseStatusValues.FirmwareDownloadAlreadyUnderway);
                    }
                } 
            }

            // Check if the scanner has the local attachment
            // Try local scanner first.
            // This is much faster than through WMI
            if ((instance.DirectCoreScannerAccess) &&
                (IsLocalScanner(scanner)) &&
                (IsCoreScannerAvailable()))
            {
                try
                {
                    // The local route receives the whole call state; an exception from it becomes
                    // the error reported below.
                    instance.UpdateFirmwareInLocalScanner(callState);
                }
                catch (System.Exception eX)
                {
                    error = eX;
                }
            }
            else // continue with the normal _pnpscanui mode.
            {
                ManagedNode node;
                if (!managedNodes.GetNode(scanner.HostIpAddress, out node))
                {
                    // The node is needed for its MgmtScope and ErrorCount, so an unregistered host
                    // stops the WMI route here.
                    error = new System.Exception(HOST_NOT_REGISTERED);
                }

                // An error from the earlier status check or from the host lookup skips the WMI
                // call.
                if (error == null)
                {
                    // The state is registered before the method is invoked, so it is already in
                    // the collection while the update runs; it is removed again below if starting
                    // fails.
                    FirmwareUpdateState fwUpdateState = new FirmwareUpdateState(scanner, callState);
                    FirmwareUpdateStateCollection.Instance().AddValue(scanner.Key, fwUpdateState);

                    try
                    {
                        // get the management object from its collection
                        ManagementObject scannerMgmt = null;
                        if (!scnrMgmtObjects.Get(scanner, out scannerMgmt))
                        {
                            scannerMgmt = new ManagementObject();
                            scannerMgmt.Scope = node.MgmtScope;
                            scannerMgmt.Path = new ManagementPath(ComposePath(scanner.Model, scanner.SerialNumber));
                            scnrMgmtObjects.Add(scanner, scannerMgmt);
                        }

                        // check to see if the WMI connection is valid
                        if ((scannerMgmt[SERIAL_NUM] != null) && (scannerMgmt[SERIAL_NUM].ToString() == scanner.SerialNumber))
                        {
                            //object getoptions with context with a key value pair "IsMethodInvoke","Y" to check whether the service has registered this connection as valid or not. 
                            ManagementNamedValueCollection context = new ManagementNamedValueCollection();
                            context.Add("IsMethodInvoke", "Y");
                            ObjectGetOptions getOptions = new ObjectGetOptions(context);
                            InvokeMethodOptions options = new InvokeMethodOptions();
                            options.Context = context;
                            scannerMgmt.Options = getOptions;

                            // invoke the Asynchronous UpdateFirmware method
                            ManagementBaseObject inputParams = scannerMgmt.GetMethodParameters(UPDATE_FIRMWARE);
                            if (inputParams != null)
                            {
                                // The firmware file path is passed as the filePath input
                                // parameter.
                                inputParams["filePath"] = callState.FirmwareFilePath;

                                ManagementBaseObject output = scannerMgmt.InvokeMethod(UPDATE_FIRMWARE, inputParams, options);
                                if (output != null)
                                {
                                    String retVal = output[RETURN_VALUE].ToString();
                                    // A non-zero return is logged right away with its raw value; a
                                    // numeric value is stored on the error as ERROR_STATUS_CODE,
                                    // and there is no response object here to set a status on.
                                    if (!retVal.Equals("0"))
                                    {
                                        instance.Log(String.Format("UpdateFirmware to scanner S/N:{0} failed. Return value: {1} ", scanner.SerialNumber, retVal));
                                        error = new System.Exception(METHOD_FAILURE);
                                        int intStatus;
                                        if (int.TryParse(retVal, out intStatus))
                                        {
                                            error.Data.Add(ERROR_STATUS_CODE, (ResponseStatusValues)intStatus);
                                        }
                                    }
                                }
                                else
                                {
                                    error = new System.Exception(ERROR_GETTING_OUTPUT);
                                }

                            }
                            else
                            {
                                error = new System.Exception(ERROR_SETTING_INPUT);
                            }
                        }
                    }
                    catch (System.Exception eX)
                    {
                        Instance().Log("Exception occurred in attempting update firmware in scanner model:" + scanner.Model + " S/N:" + scanner.SerialNumber);
                        Instance().Log(eX.Message);
                        Instance().Log(eX.StackTrace);
                        // The failure also counts against the host node's ErrorCount.
                        error = new System.Exception(MANAGEMENT_ERROR, eX);
                        // increment error count
                        node.ErrorCount++;
                    }
                }
            }

            // Any error, whether from the status check, host lookup, local route or WMI call,
            // raises UpdateFirmwareCompleted and removes the scanner's entry from
            // FirmwareUpdateStateCollection.
            if (error != null)
            {
                instance.Log(String.Format("UpdateFirmware to scanner S/N:{0} failed. error: {1} ", scanner.SerialNumber, error.Message));
                AsyncCompletedEventArgs e = new AsyncCompletedEventArgs(error, callState.Cancelled, callState.UserState);
                // simply ask the sdk user to try to detect again , we will anyway know when the updatefw status is retrieved
                if (instance.UpdateFirmwareCompleted != null)
                {
                    instance.UpdateFirmwareCompleted(instance, e);
                }
                // Removal happens after the completion handlers have run.
                FirmwareUpdateStateCollection.Instance().RemoveValue(scanner.Key);
            }
        }

    }//end of class RsmCommunicationManager
}//end of namespace VeltaVan
