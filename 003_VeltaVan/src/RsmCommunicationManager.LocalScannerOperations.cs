/*
 * Runs operations on locally attached scanners through the CoreScanner COM driver and turns that
 * driver's callbacks into queued notifications. Each per-scanner operation resolves a driver
 * scanner ID, formats an inArgs XML string, and calls InvokeCoreScannerExecCommand with an opcode.
 * The integer status it gets back is mapped through TranslateCoreScannerStatus into a
 * ScannerResponse, a thrown exception or a bool. The event handlers parse plug-and-play, barcode,
 * image and firmware update data, enqueue the results under a lock on shared queues, and set the
 * matching notifier so another thread can drain them. Plug-and-play handling also classifies
 * devices from their attributes, starts topology and auto-switch threads, and tracks each device's
 * switching progress as bit flags in switchingInProgressDictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using CoreScanner;
using System.Threading;
using System.Management;
using System.IO;
using System.Runtime.InteropServices;
using Rsm.Common;

namespace VeltaVan
{
    /// <summary>
    /// This class is the local RSM driver interface. It communicates with RSM CoreScanner to perform
    /// scanner operattions.
    /// </summary>
    public partial class RsmCommunicationManager
    {
        #region Local Scanner Operations

        #region Aztec Mini Cradle Support

        /// <summary>
        /// Controls light pipe on the Smart Imager Cradle
        /// </summary>
        /// <param name="scnr">IScanner identifier</param>
        /// <param name="codeList">Sequence descriptors</param>
        /// <param name="delay">Delay in milliseconds</param>
        internal IScannerResponse ControlBeeperLedInLocalScanner(IScanner scnr, List<int> codeList, TimeSpan delay)
        {
            // The response is bound to the caller's scanner from the start, so even the early
            // unreachable return identifies which scanner failed.
            ScannerResponse response = new ScannerResponse(scnr);
            int scannerId = 0;

            // ID resolution is the same in every operation below: an ID held in
            // scannerIdCollection wins, a positive scnr.Id is the fallback, and otherwise the
            // method returns ScannerUnreachable without ever calling the driver.
            if (!scannerIdCollection.GetScannerId(scnr, out scannerId))
            {
                // If scanner ID is not found, try using the scanner ID from scn.
                if (scnr.Id > 0)
                {
                    scannerId = scnr.Id;
                }
                else
                {
                    response.SetStatus(ResponseStatusValues.ScannerUnreachable);
                    return response;
                }
            }

            // Joins the codes with commas and then trims the trailing one; for example, [3, 12, 7]
            // becomes "3,12,7," and then "3,12,7", and [5] becomes "5," and then "5". An empty
            // list stays an empty string.
            string code = string.Empty;
            foreach (int codeValue in codeList)
            {
                code = string.Concat(code, codeValue.ToString(), ",");
            }
            if (code.Length > 1)
            {
                code = code.Substring(0, code.Length - 1);
            }

            // The delay is cast from TotalMilliseconds to int, so fractions are truncated: 1.9 ms
            // is sent as "1". The template receives the scanner ID, the code list and the
            // milliseconds, in that order.
            string strInXml = string.Format(BEEPER_LED_INARG_TEMPL, scannerId, code, ((int)delay.TotalMilliseconds).ToString());
            string strOutXml;
            int scStatus;
            // Only the status is used here. The output XML is discarded because the action
            // sequence command returns nothing this method reports.
            InvokeCoreScannerExecCommand(OP_SET_ACTION_SEQUENCE, ref strInXml, out strOutXml, out scStatus, true);
			// TranslateCoreScannerStatus takes its scanner by ref. A throwaway null local is
			// passed because only the translated status is kept.
			IScanner localScanner = null;
			response.SetStatus(TranslateCoreScannerStatus(scStatus, ref localScanner));

            return response;
        }

        #endregion

        #region Get Attributes

        /// <summary>
        /// Gets the required parameters from scanner.
        /// </summary>
        /// <param name="query">Scanner and attribute query</param>
        internal ScannerResponse GetLocalScannerAttributes(IScannerQuery query)
        {
            IScanner scnr = query.Scanner;
            ScannerResponse response = new ScannerResponse(scnr);

            int scannerId;

            if (!scannerIdCollection.GetScannerId(scnr, out scannerId))
            {
                // If scanner ID is not found, try using the scanner ID from scn.
                if (scnr.Id > 0)
                {
                    scannerId = scnr.Id;
                }
                else
                {
                    response.SetStatus(ResponseStatusValues.ScannerUnreachable);
                    return response;
                }
            }

            // query.Query is placed inside arg-xml verbatim, without escaping, so the caller must
            // supply a ready-made XML fragment.
            string strInXml = string.Format(@"<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml>{1}</arg-xml></cmdArgs></inArgs>", scannerId, query.Query);
            string strOutXml;
            int scStatus;

            InvokeCoreScannerExecCommand(OP_RSM_ATTR_GET, ref strInXml, out strOutXml, out scStatus, true);

            // A response body is set only on driver success. On failure, the response carries just
            // the translated status and no XML.
            if (scStatus == CSCNR_STATUS_SUCCESS)
            {
                response.SetStatus(ResponseStatusValues.Success);

                // Null, empty and whitespace-only output all yield EMPTY_XML_RESPONSE instead of
                // being handed to the extractor.
                if (null == strOutXml || "" == strOutXml.Trim())
                {
                    response.SetResponse(EMPTY_XML_RESPONSE);
                }
                else
                {
                    // Only the content under the attribute list tag is returned, so the driver's
                    // outer wrapper XML never reaches the caller.
                    response.SetResponse(ExtractXmlDataContent(strOutXml, TAG_NAME_ATTRIBUTE_LIST, false));
                }
            }
            else
            {
                IScanner snnr = null;
                response.SetStatus(TranslateCoreScannerStatus(scStatus, ref snnr));
            }

            return response;
        }

        /// <summary>
        /// Gets all parameters from scanner.
        /// </summary>
        /// <param name="query">Scanner query</param>
        internal ScannerResponse GetLocalScannerAllAttributes(IScannerQuery query)
        {
            IScanner scnr = query.Scanner;
            ScannerResponse response = new ScannerResponse(scnr);

            int scannerId;

            if (!scannerIdCollection.GetScannerId(scnr, out scannerId))
            {
                // If scanner ID is not found, try using the scanner ID from scn.
                if (scnr.Id > 0)
                {
                    scannerId = scnr.Id;
                }
                else
                {
                    response.SetStatus(ResponseStatusValues.ScannerUnreachable);
                    return response;
                }
            }

            // Reading every attribute needs no cmdArgs; the scanner ID alone selects the device.
            string inXml = string.Format("<inArgs><scannerID>{0}</scannerID></inArgs>", scannerId);
            string outXml;
            int rsmResult;

            InvokeCoreScannerExecCommand(OP_RSM_ALL_ATTR_GET, ref inXml, out outXml, out rsmResult, true);

            if (rsmResult == CSCNR_STATUS_SUCCESS)
            {
                response.SetStatus(ResponseStatusValues.Success);

                // Unlike GetLocalScannerAttributes, the output is not trimmed here.
                // Whitespace-only text therefore goes on to ExtractXmlDataContent instead of
                // producing the literal empty list below.
                if (null == outXml || "" == outXml)
                {
                    response.SetResponse("<attrib_list></attrib_list>");
                }
                else
                {
                    response.SetResponse(ExtractXmlDataContent(outXml, TAG_NAME_ATTRIBUTE_LIST, false));
                }
            }
            else
            {
                IScanner snnr = null;
                response.SetStatus(TranslateCoreScannerStatus(rsmResult, ref snnr));
            }

            return response;
        }

        #endregion

        #region Set Local Scanner Attributes

        /// <summary>
        /// Sends the set parameter command 
        /// to scanner.
        /// </summary>
        /// <param name="attributeValues">Scanner and attribute values</param>
        /// <param name="store">Specifies whether the values are stored permanently</param>
        /// <returns>Status of operation</returns>

        internal ScannerResponse SetLocalScannerAttributes(IScannerAttributeValues attributeValues, bool store)
        {
            IScanner scnr = attributeValues.Scanner;
            ScannerResponse response = new ScannerResponse(scnr);

            int scannerId;

            if (!scannerIdCollection.GetScannerId(scnr, out scannerId))
            {
                // If scanner ID is not found, try using the scanner ID from scn.
                if (scnr.Id > 0)
                {
                    scannerId = scnr.Id;
                }
                else
                {
                    response.SetStatus(ResponseStatusValues.ScannerUnreachable);
                    return response;
                }
            }

            string inXml;
            // attributeValues.AttributeValues is inserted unescaped into arg-xml, so it must
            // already be a valid attribute list fragment.
            inXml  = string.Format("<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml>{1}</arg-xml></cmdArgs></inArgs>", scannerId, attributeValues.AttributeValues);
            string strOutXml;
            int scStatus;

            // store selects the STORE opcode, which per the documented parameter keeps the values
            // permanently; otherwise the SET opcode is sent.
            int rsmOpCode = store ? OP_RSM_ATTR_STORE : OP_RSM_ATTR_SET;

            InvokeCoreScannerExecCommand(rsmOpCode, ref inXml, out strOutXml, out scStatus, true);
            IScanner localScanner = null;
            // A failed set or store comes back only as a translated status on the response and is
            // not thrown.
            response.SetStatus(TranslateCoreScannerStatus(scStatus, ref localScanner));

            return response;
        }

        /// <summary>
        /// Sends each entry of attrValueList as its own set or store command, consuming the list
        /// from the front, raising a progress event after each success and pausing GroupDelay
        /// milliseconds between entries. Failure, a missing scanner and cancellation are all
        /// reported by throwing, because the method returns nothing. The caller's list is emptied
        /// as it goes, and entries not yet sent stay in it if the method throws.
        /// </summary>
        internal void ConfigureLocalScanner(AsyncCallState callState, List<string> attrValueList, bool store)
        {
            // Only the first entry of ScannerAttributeValues is read; it supplies the target
            // scanner and the delay used for every group.
            IScannerAttributeValues sfAttrValues = callState.ScannerAttributeValues[0];

            IScanner scnr = sfAttrValues.Scanner;
            ScannerResponse response = new ScannerResponse(scnr);

            int groupDelay = sfAttrValues.GroupDelay;
            // The count is captured before any entry is removed, so progress is measured against
            // the original size even though the list shrinks.
            int attributeCount = attrValueList.Count;
            int scannerId;

            if (!scannerIdCollection.GetScannerId(scnr, out scannerId))
            {
                // If scanner ID is not found, try using the scanner ID from scn.
                if (scnr.Id > 0)
                {
                    scannerId = scnr.Id;
                }
                else
                {
                    // With no usable ID the method throws SCANNER_NOT_FOUND, since it has no
                    // response to return.
                    throw new Exception(SCANNER_NOT_FOUND);
                }
            }

            // Cancelled is checked before each entry. Commands already sent are not rolled back,
            // so a cancelled call may leave some attributes applied.
            while (attrValueList.Count > 0 && !callState.Cancelled)
            {
                // Removing the entry before sending it means the remaining count, and therefore
                // the progress value, already counts this entry as done.
                string avps = attrValueList[0];
                attrValueList.RemoveAt(0);

                string inXml;
                inXml = string.Format(@"<inArgs><scannerID>{0}</scannerID><cmdArgs><arg-xml>{1}</arg-xml></cmdArgs></inArgs>", scannerId, avps);
                string strOutXml;
                int scStatus;

                int rsmOpCode = store ? OP_RSM_ATTR_STORE : OP_RSM_ATTR_SET;
                // An entry whose XML contains ">X<", as a datatype X element written like
                // <datatype>X</datatype> does, is always sent with SET, even when store is true.
                if (inXml.Contains(">X<"))
                {
                    rsmOpCode = OP_RSM_ATTR_SET;
                }

                InvokeCoreScannerExecCommand(rsmOpCode, ref inXml, out strOutXml, out scStatus, true);
                IScanner localScanner = null;
                response.SetStatus(TranslateCoreScannerStatus(scStatus, ref localScanner));

                // The first non-success stops the whole run. The exception carries the translated
                // status in Data under ERROR_STATUS_CODE, and the unsent entries are left in
                // attrValueList.
                if (response.Status != ResponseStatusValues.Success)
                {
                    Exception exception = new Exception(METHOD_FAILURE);
                    exception.Data.Add(ERROR_STATUS_CODE, response.Status);
                    throw exception;
                }

                // Notify the caller about execution progress.
                RsmProgressChangedEventArgs scannerProgressChangedEventArgs =
                    new RsmProgressChangedEventArgs((attributeCount - attrValueList.Count) * 100 / attributeCount,
                    callState.UserState, response);

                // The progress value built above is (attributeCount - remaining) * 100 /
                // attributeCount using integer division; with 3 entries the events report 33, 66
                // and 100. Store runs raise StoreAttributesProgressChanged and set runs raise
                // SetAttributesProgressChanged, and either is skipped when it has no handlers.
                if (store == true)
                {
                    if (instance.StoreAttributesProgressChanged != null)
                    {
                        instance.StoreAttributesProgressChanged(instance, scannerProgressChangedEventArgs);
                    }
                }
                else
                {
                    if (instance.SetAttributesProgressChanged != null)
                    {
                        instance.SetAttributesProgressChanged(instance, scannerProgressChangedEventArgs);
                    }
                }

                // The delay also runs after the last entry, so the call always ends at least one
                // GroupDelay after the final command.
                Thread.Sleep(groupDelay);
            }

            // Cancelled is checked again after the loop, so a cancel that arrives during the final
            // sleep still ends in METHOD_CANCELLED, even though every entry was sent.
            if (callState.Cancelled)
            {
                throw new Exception(METHOD_CANCELLED);
            }
        }

        #endregion

        #region Set Local Scanner Defaults

        /// <summary>
        /// Sends the reset command to scanner.
        /// </summary>
        /// <param name="defaultType">Specifies the default that the scanner will be  restored to.</param>
        /// <returns>Status of operation</returns>
        internal ScannerResponse SetScannerDefaultsLocalScanner(IScanner scanner, int defaultType)
        {
            ScannerResponse response = new ScannerResponse(scanner);

            int scannerId = 0;

            if (!scannerIdCollection.GetScannerId(scanner, out scannerId))
            {
                if (scanner.Id > 0)
                {
                    scannerId = scanner.Id;
                }
                else
                {
                    response.SetStatus(ResponseStatusValues.ScannerUnreachable);
                    return response;
                }
            }

            // defaultType is written into the template as decimal text next to the resolved
            // scanner ID.
            string strInXml = string.Format(SET_TO_DEFAULTS_SCANNER_INARG_TEMPL, scannerId, defaultType.ToString());
            string strOutXml;
            int scStatus;

            // Restoring defaults is sent as an attribute SET command whose content comes from the
            // defaults template, not as a separate reset opcode.
            InvokeCoreScannerExecCommand(OP_RSM_ATTR_SET, ref strInXml, out strOutXml, out scStatus, true);
            IScanner localScanner = null;
            response.SetStatus(TranslateCoreScannerStatus(scStatus, ref localScanner));

            return response;
        }

        #endregion

        #region Reboot Local Scanner

        /// <summary>
        /// Sends the reboot command to scanner.
        /// </summary>
        /// <returns>Status of operation</returns>
        internal ScannerResponse RebootLocalScanner(IScanner scanner)
        {
            ScannerResponse response = new ScannerResponse(scanner);

            int scannerId;

            if (!scannerIdCollection.GetScannerId(scanner, out scannerId))
            {
                if (scanner.Id > 0)
                {
                    scannerId = scanner.Id;
                }
                else
                {
                    response.SetStatus(ResponseStatusValues.ScannerUnreachable);
                    return response;
                }
            }

            // The reboot template takes only the scanner ID.
            string strInXml = string.Format(REBOOT_SCANNER_INARG_TEMPL, scannerId);
            string strOutXml;
            int scStatus;

            InvokeCoreScannerExecCommand(OP_REBOOT_SCANNER, ref strInXml, out strOutXml, out scStatus, true);
            IScanner localScanner = null;
            response.SetStatus(TranslateCoreScannerStatus(scStatus, ref localScanner));

            return response;
        }

        /// <summary>
        /// Sends Reboot All command to scanners.
        /// </summary>
        internal void RebootAllLocalScanners()
        {
            // scStatus and the output XML are never read after the call, so callers of this method
            // get no indication of success or failure.
            string strOutXml = string.Empty;
            int scStatus = 1;

            // The device topology input string is reused as the input for the reboot-all command.
            string strInXml = GET_DEVICE_TOPOLOGY_INARG;
            InvokeCoreScannerExecCommand(OP_REBOOT_ALL_DEVICES, ref strInXml, out strOutXml, out scStatus, true);
        }

        #endregion

        #region Device Control

        /// <summary>
        /// Takes a raw driver scanner ID with no collection lookup. It reads all attributes to see
        /// whether attribute id 6045 exists. If it does, that attribute is set to 1; if not, or if
        /// any step returns a non-zero status, it falls back to a Bluetooth disconnect command.
        /// Nothing is returned, and the final status is discarded.
        /// </summary>
        public void UnpairRebootBTScanner(int scannerID)
        {
            int status = -1;
            int pairingCode = 6045;
            string inXml = "<inArgs><scannerID>" + scannerID.ToString() + "</scannerID></inArgs>";
            string outXml = string.Empty;

            // status starts at -1, so a read that throws on every attempt also leads to the forced
            // disconnect below.
            InvokeCoreScannerExecCommand(OP_RSM_ALL_ATTR_GET, ref inXml, out outXml, out status, true);

            string dummy = string.Empty;

            // A literal 0 is treated as success here, rather than CSCNR_STATUS_SUCCESS.
            if (0 == status)
            {
                // Device supports CoreScanner attribute API
                if (outXml.Contains(">" + pairingCode.ToString() + "<"))
                {
                    // Builds a one-attribute list that sets id 6045, with datatype X, to the value
                    // 1.
                    inXml = "<inArgs><scannerID>" + scannerID.ToString() + "</scannerID><cmdArgs><arg-xml><attrib_list><attribute><id>" + pairingCode.ToString() + "</id><datatype>X</datatype><value>1</value></attribute></attrib_list></arg-xml></cmdArgs></inArgs>";

                    InvokeCoreScannerExecCommand(OP_RSM_ATTR_SET, ref inXml, out dummy, out status, true);
                }
                else
                {
                    inXml = "<inArgs><scannerID>" + scannerID.ToString() + "</scannerID></inArgs>";
                    // A device that is listed but lacks the attribute is sent a plain disconnect
                    // command.
                    InvokeCoreScannerExecCommand(DISCONNECT_BT_SCANNER, ref inXml, out dummy, out status, true);
                }
            }
            // Reached when the attribute read failed, or when the set or disconnect inside the
            // success branch failed. A disconnect that failed just above is therefore tried a
            // second time here.
            if (0 != status)
            {
                // Device might not support CoreScanner attribute API, try forcing BT disconnect
                inXml = "<inArgs><scannerID>" + scannerID.ToString() + "</scannerID></inArgs>";
                InvokeCoreScannerExecCommand(DISCONNECT_BT_SCANNER, ref inXml, out dummy, out status, true);
            }
        }
        #endregion

        #endregion                                                                                               
        #region Firmware Update

        /// <summary>
        /// Update firmware in scanner 
        /// </summary>
        /// <param name="callState">Call state holding the scanner and the firmware file path.</param>

        internal void UpdateFirmwareInLocalScanner(AsyncCallState callState)
        {
            // Only the first scanner in callState is updated.
            IScanner scnr = callState.Scanners[0];
            // The bulk flag becomes "2" for a bulk download and "1" otherwise, and fills the
            // template's third slot.
            string bulkUpdate = (callState.BulkFirmwareDownload == true) ? "2" : "1";

            int scannerId;
            if (!scannerIdCollection.GetScannerId(scnr, out scannerId))
            {
                if (scnr.Id > 0)
                {
                    scannerId = scnr.Id;
                }
                else
                {
                    throw new Exception(SCANNER_NOT_FOUND);
                }
            }

            // The scanner and its call state are registered under scnr.Key before any command is
            // sent. A later AddValue for the same key happens only after this point in each call.
            FirmwareUpdateStateCollection.Instance().AddValue(scnr.Key, new FirmwareUpdateState(scnr, callState));

            // The firmware path is escaped with SecurityElement.Escape, so characters such as &
            // and < cannot break the XML; for example, "C:\fw&new.dat" becomes
            // "C:\fw&amp;new.dat".
            string inXml = string.Format(UPDATE_FIRMWARE_INARG_TEMPL, scannerId, System.Security.SecurityElement.Escape(callState.FirmwareFilePath), bulkUpdate);
            string strOutXml;
            int scStatus;

            InvokeCoreScannerExecCommand(OP_UPDATE_FIRMWARE, ref inXml, out strOutXml, out scStatus, true);
            // Exactly one extra attempt is made after a 2000 ms pause, on top of any retries
            // InvokeCoreScannerExecCommand already made internally.
            if (scStatus != CSCNR_STATUS_SUCCESS)
            {
                // Observed in VC2397 that first attempt always fails even though firmware update event is raised.
                // Retry to correct.
                Thread.Sleep(2000);
                InvokeCoreScannerExecCommand(OP_UPDATE_FIRMWARE, ref inXml, out strOutXml, out scStatus, true);
            }

            // After both attempts fail, the raw and translated statuses are logged together, and
            // the translated one is thrown in Data under ERROR_STATUS_CODE.
            if (scStatus != CSCNR_STATUS_SUCCESS)
            {
                IScanner snr = null;
                var translatedStatus = TranslateCoreScannerStatus(scStatus, ref snr);
                Log((int)VerboseLevel.Error, string.Format("Error occurred in UpdateFirmwareInLocalScanner scanner m:{0} sn:{1} id:{2}, CoreScanner method status: {3}, translated status:{4}",
                             scnr.Model, scnr.SerialNumber, scannerId, scStatus, translatedStatus));
                Exception exception = new Exception(METHOD_FAILURE);
                exception.Data.Add(ERROR_STATUS_CODE, translatedStatus);
                throw exception;
            }
        }


        /// <summary>
        /// Activate the new firmware
        /// </summary>
        /// <param name="scanner">The IScanner instance represents a scanner.</param>
        /// <returns>Operation status</returns>

        internal ScannerResponse ActivateNewFirmwareInLocalScanner(IScanner scanner)
        {
            ScannerResponse response = new ScannerResponse(scanner);

            int scannerId;

            if (!scannerIdCollection.GetScannerId(scanner, out scannerId))
            {
                if (scanner.Id > 0)
                {
                    scannerId = scanner.Id;
                }
                else
                {
                    response.SetStatus(ResponseStatusValues.ScannerUnreachable);
                    return response;
                }
            }

            // Activation needs only the scanner ID; no firmware path is sent.
            string strInXml = string.Format("<inArgs><scannerID>{0}</scannerID></inArgs>", scannerId);
            string strOutXml;
            int scStatus;

            InvokeCoreScannerExecCommand(OP_START_NEW_FIRMWARE, ref strInXml, out strOutXml, out scStatus, true);
            IScanner localScanner = null;
            response.SetStatus(TranslateCoreScannerStatus(scStatus, ref localScanner));

            return response;
        }

        /// <summary>
        /// Abort Firmware Update in the scanner.
        /// </summary>
        /// <param name="scanner">The IScanner instance represents a scanner.</param>
        /// <returns>Operation status</returns>
        internal bool AbortFirmwareUpdateInLocalScanner(IScanner scanner)
        {
            // Returns false both when no scanner ID can be resolved and when the driver reports
            // any status other than success, so callers cannot tell the two apart.
            int scannerId;
            if (!scannerIdCollection.GetScannerId(scanner, out scannerId))
            {
                if (scanner.Id > 0)
                {
                    scannerId = scanner.Id;
                }
                else
                {
                    return false;
                }
            }

            string strInXml = string.Format("<inArgs><scannerID>{0}</scannerID></inArgs>", scannerId);
            string strOutXml;
            int scStatus;

            InvokeCoreScannerExecCommand(OP_ABORT_FIRMWARE_UPDATE, ref strInXml, out strOutXml, out scStatus, true);
            if (scStatus == CSCNR_STATUS_SUCCESS)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Utility Methods
        /// <summary>
        /// A just 5 feet wrapper for coreScanner.ExecCommand(...). 
        /// Responsible for swallowing exceptions.
        /// </summary>
        /// <param name="opcode">op code</param>
        /// <param name="cmdXml">command xml</param>
        /// <param name="respXml">response xml</param>
        /// <param name="status">return status</param>
        /// <param name="retry">specifies retry</param>
        internal void InvokeCoreScannerExecCommand(int opcode, ref string cmdXml, out string respXml, out int status, bool retry)
        {
            // Every input XML is logged before the driver is called, including any firmware path
            // and attribute values it contains.
            Log((int)VerboseLevel.Informational, string.Format("InvokeCoreScannerExecCommand opcode:{0}, inXml:{1}", opcode, cmdXml));
            bool commandExecutionSuccess = false;
            // These defaults give the out parameters defined values even when ExecCommand throws
            // on every attempt: empty XML and status -1.
            respXml = string.Empty;
            status = -1;
            int retryCount = 0;
            // With the <= test below, at most two counted attempts are made. A failing status
            // example: the first call sets retryCount to 1, and 1 <= 1 allows a second call; that
            // raises retryCount to 2, which ends the loop.
            int retryLimit = 1;

            do
            {
                try
                {
                    coreScanner.ExecCommand(opcode, ref cmdXml, out respXml, out status);
                    Log((int)VerboseLevel.Informational, string.Format("Response of CoreScanner.ExecCommand status:{1} outXml:{0}",respXml, status ));
                    // The loop retries on a non-success status as well as on exceptions, so every
                    // failing driver call is sent twice.
                    commandExecutionSuccess = (status == CSCNR_STATUS_SUCCESS);
                    retryCount++;
                }
                catch (Exception e)
                {
                    // When retry is false, the first exception ends the loop and leaves the
                    // defaults, or the values from the earlier call, in the out parameters.
                    if (retry)
                    {
                        if (e is InvalidComObjectException)
                        {
                            // An invalid COM object causes the driver object to be recreated
                            // through InitCoreScanner. This path does not increment retryCount, so
                            // it does not count toward the limit.
                            InitCoreScanner();
                        }
                        else
                        {
                            // Any other exception waits 100 ms and counts as one attempt.
                            Thread.Sleep(100);
                            retryCount++;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            } while (!commandExecutionSuccess && (retryCount <= retryLimit));
        }

        /// <summary>
        /// A just 5 feet wrapper for coreScanner.GetScanners(...).
        /// Responsible for swallowing exceptions.
        /// </summary>
        /// <param name="numScanners">the number of scanners found</param>
        /// <param name="scannerIDs">the integer array storing the Scanner ids</param>
        /// <param name="scannersXml">the output xml containing information for scanners</param>
        /// <param name="status">the response status</param>
        internal void InvokeCoreScannerGetScanners(out short numScanners, int[] scannerIDs, out string scannersXml, out int status)
        {
            // Success here means only that GetScanners returned without throwing. Its status value
            // is passed back unchecked for the caller to judge.
            bool getScannersSucess = false;
            scannersXml = string.Empty;
            status = -1;
            numScanners = 0;
            int retryCount = 0;
            int retryLimit = 1;

            do
            {
                try
                {
                    coreScanner.GetScanners(out numScanners, scannerIDs, out scannersXml, out status);
                    getScannersSucess = true;
                }
                catch (Exception e)
                {
                    // Only InvalidComObjectException leads to a reinitialisation and another
                    // attempt. Any other exception breaks out at once, leaving numScanners 0,
                    // empty XML and status -1.
                    if (e is InvalidComObjectException)
                    {
                        InitCoreScanner();
                    }
                    else
                    {
                        break;
                    }
                    retryCount++;
                }
            } while (!getScannersSucess && (retryCount <= retryLimit));
            // The result is logged once, after the loop, whatever the outcome.
            Log((int)VerboseLevel.Informational, string.Format("Response of coreScanner.GetScanners  status:{0}, scannersXml:{1} ", status, scannersXml));
        }

        /// <summary>
        /// This function processes all the incoming pnpEvents received from scanner
        /// and notifies stakeholders accordingly.
        /// </summary>
        /// <param name="eventType">Type of PnP event eg. Scanner added.</param>
        /// <param name="pnpData">PnP event specific symbol-object of CLR data type.</param>
        internal void CoreScannerPnPEventOccurred(short eventType, ref string pnpData)
        {
            Log((int)VerboseLevel.Detailed, string.Format("pnp event received:\n{0}", pnpData));
            // Attach events are dropped when EnableCommunicatonWithScanner is false. Every other
            // event type, such as a detach, still goes through the processing below.
            if (eventType == ClientUtilityEventTypes.ScannerAttached)
            {
                if (!EnableCommunicatonWithScanner)
                {
                    return;
                }
            }
            
            List<DiscoveryArgs> coreScannerDiscoveryArgs;
            // Nothing is done when CreateDiscoveryArgs fails to parse pnpData.
            if (CreateDiscoveryArgs(pnpData, eventType, out coreScannerDiscoveryArgs))
            {
                List<IScanner> btScanners = new List<IScanner>();
                if (coreScannerDiscoveryArgs != null)
                {
                    foreach (DiscoveryArgs args in coreScannerDiscoveryArgs)
                    {
                        if(args.Status == DiscoveryStatusValues.DeviceFound)
                        {
                            foreach (Scanner newScnr in args.Scanners)
                            {
                                // HID keyboard and IBM table-top scanners are left out of the
                                // topology list only. Their discovery args still reach the queuing
                                // stage below.
                                if (newScnr.ScannerType == SCANNER_HIDKB || newScnr.ScannerType == SCANNER_IBMTT)
                                {
                                    continue; //Discard this scanner                                  
                                }
                                // Scanners not already marked as clipped imagers are classified
                                // from their device class attribute text, matched
                                // case-insensitively through ToLower. "cordless" with "base" makes
                                // a cradle and starts a topology thread. "cordless" without "base"
                                // makes a clipped imager. "cradle" makes a cradle and starts a
                                // topology thread. "bluetooth imager" or "wireless imager" makes a
                                // clipped imager. Because "cordless" is tested first, text holding
                                // "cordless" and "cradle" but not "base" becomes a clipped imager.
                                if (newScnr.BluetoothState != (int)BluetoothStateValues.ClippedImager)
                                {
                                    int respStatus;
                                    string respXml = string.Empty;
                                    string inXml = string.Format(ATTRIB_LIST_DEVICE_CLASS, newScnr.Id);
                                    InvokeCoreScannerExecCommand(OP_RSM_ATTR_GET, ref inXml, out respXml, out respStatus, true);
                                    // A failed read or null output leaves BluetoothState
                                    // unchanged, but the scanner is still added to the list.
                                    if (0 == respStatus && respXml != null)
                                    {
                                        if (respXml.ToLower().Contains("cordless"))
                                        {
                                            if (respXml.ToLower().Contains("base"))
                                            {
                                                newScnr.BluetoothState = (int)BluetoothStateValues.CradleBtScanner;
                                                List<int> scannerIds = new List<int>();
                                                scannerIds.Add(newScnr.Id);
                                                // The topology refresh runs on a background thread
                                                // that receives a one-element ID list and copies
                                                // this thread's culture settings. Being a background
                                                // thread, it does not keep the process alive.
                                                Thread t = new Thread(new ParameterizedThreadStart(UpdateScannerTopologyAsync));
                                                t.IsBackground = true;
                                                t.Name = "VeltaVan:UpdateTopologyThread";
                                                t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                                                t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                                                t.Start(scannerIds);
                                            }
                                            else
                                            {
                                                // A cordless device with no base in its description
                                                // is treated as a clipped imager, and no topology
                                                // thread is started for it.
                                                newScnr.BluetoothState = (int)BluetoothStateValues.ClippedImager;
                                            }
                                        }
                                        else if (respXml.ToLower().Contains("cradle"))
                                        {
                                            newScnr.BluetoothState = (int)BluetoothStateValues.CradleBtScanner;
                                            List<int> scannerIds = new List<int>();
                                            scannerIds.Add(newScnr.Id);
                                            Thread t = new Thread(new ParameterizedThreadStart(UpdateScannerTopologyAsync));
                                            t.IsBackground = true;
                                            t.Name = "VeltaVan:UpdateTopologyThread";
                                            t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                                            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                                            t.Start(scannerIds);
                                        }
                                        else if (respXml.ToLower().Contains("bluetooth imager")||
                                            respXml.ToLower().Contains("wireless imager"))
                                        {
                                            newScnr.BluetoothState = (int)BluetoothStateValues.ClippedImager;
                                        }
                                    }
                                }
                                // Every scanner that was not skipped is added, whatever
                                // classification branch it went through.
                                btScanners.Add(newScnr);
                            }
                        }
                    }
                }
                if (btScanners.Count > 0)
                {
                    // These scanners may not be found by active topology function. So they are updated.
                    PopulateTopology(ref btScanners);
                }

                if (coreScannerDiscoveryArgs != null)
				{
                    // The lock is held while all args are processed, so the queue and
                    // switchingInProgressDictionary change as one step relative to other code
                    // using discoveryEventQueueSync. The 100 ms sleeps below also run while it is
                    // held.
                    lock (discoveryEventQueueSync)
                    {
                        foreach (DiscoveryArgs args in coreScannerDiscoveryArgs)
                        {
                            // The auto-switch handling examines only the first scanner of each
                            // args. Args that are not DeviceFound, or that arrive while
                            // auto-switching is off, go straight to the enqueue at the bottom.
                            if (args.Status == DiscoveryStatusValues.DeviceFound && coreScannerAutoSwitching)
                            {
                                Scanner scnr = (Scanner)args.Scanners[0];
                                // A child scanner, one with a positive ParentScannerID, clears its
                                // own switching entry. It is dropped if its parent is still
                                // switching; otherwise it is queued.
                                if (scnr.ParentScannerID > 0)
                                {
                                    if (switchingInProgressDictionary.ContainsKey(scnr.Id))
                                    {
                                        switchingInProgressDictionary.Remove(scnr.Id);                                      
                                    }
                                    // This scanner hid other has been switched. This parent can be ignored.
                                    if (switchingInProgressDictionary.ContainsKey(scnr.ParentScannerID))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        discoveryEventQueue.Enqueue(args);
                                        Log((int)VerboseLevel.Detailed, string.Format("Enqued DiscoveryArg for scanner model:{0}, serial:{1}",
                                                              args.Scanners[0].Model, args.Scanners[0].SerialNumber));
                                        discoveryEventNotifier.Set();
                                        Thread.Sleep(100);
                                        continue;
                                    }
                                }
								else if (!AutoSwitchExceptionScannerIDList.Contains(scnr.Id))
								{
									// Dictionary values are bit flags tracking switching progress
									// for the device. The bits used here are SWITCHING_HIDKB, 0x02 (IBM HID),
									// SWITCHING_SNAPI_ERROR, SWITCHING_USB_OPOS and SWITCHING_REBOOT.
									if (!switchingInProgressDictionary.ContainsKey(scnr.Id))
									{
										// Every device not in the exception list gets an entry
										// starting at 0, so the direct dictionary reads in the
										// branches below always find a key.
										switchingInProgressDictionary.Add(scnr.Id, 0);
									}

									if (scnr.ScannerType == SCANNER_HIDKB)
									{
										// HID keyboard devices get their flag set and a switch
										// thread started, and their args are not queued at this
										// point.
										switchingInProgressDictionary[scnr.Id] = switchingInProgressDictionary[scnr.Id] | SWITCHING_HIDKB;
										Thread t = new Thread(new ParameterizedThreadStart(switchToRSMAsync));
										t.IsBackground = true;
										t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
										t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
										t.Start(scnr);
										continue; // autoswitch to RSM
									}
									else if (scnr.ScannerType == SCANNER_IBMHID)
									{
                                        // IBM HID devices whose Bluetooth state is beyond
                                        // OutOfCradle skip switching: their tracking entry is
                                        // removed and they are queued directly.
                                        if (scnr.BluetoothState > (int)Rsm.Common.BluetoothStateValues.OutOfCradle)
                                        {
                                            switchingInProgressDictionary.Remove(scnr.Id);
                                            discoveryEventQueue.Enqueue(args);
                                            Log((int)VerboseLevel.Detailed, string.Format("Enqued DiscoveryArg for scanner model:{0}, serial:{1}",
                                                                  args.Scanners[0].Model, args.Scanners[0].SerialNumber));
                                            discoveryEventNotifier.Set();
                                            Thread.Sleep(100);
                                            continue;
                                        }
										// A flag value of 0 means this is the first sighting, so
										// bit 0x02 is set and a switch is attempted.
										if (switchingInProgressDictionary[scnr.Id] == 0)
										{
											switchingInProgressDictionary[scnr.Id] = switchingInProgressDictionary[scnr.Id] | 0x02;
											Thread t = new Thread(new ParameterizedThreadStart(switchToRSMAsync));
											t.IsBackground = true;
											t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
											t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
											t.Start(scnr);
											continue; // autoswitch to RSM
										}
										else if ((switchingInProgressDictionary[scnr.Id] & SWITCHING_SNAPI_ERROR) == SWITCHING_SNAPI_ERROR &&
											((switchingInProgressDictionary[scnr.Id] & SWITCHING_REBOOT) != SWITCHING_REBOOT))
										{
											// After a SNAPI error flag, the device is rebooted
											// once and the reboot bit is recorded. return leaves
											// the whole handler, so any later args in this event
											// are not processed or queued.
											RebootDevice(scnr);
											switchingInProgressDictionary[scnr.Id] = switchingInProgressDictionary[scnr.Id] | SWITCHING_REBOOT;
											return; // reboot
										}
										else
										{
											// In any other flag state the tracking entry is
											// cleared, and the args fall through to the enqueue at
											// the bottom.
											switchingInProgressDictionary.Remove(scnr.Id);
										}
									}
									else if (scnr.ScannerType == SCANNER_UBS_OPOS)
									{
										// USB OPOS devices follow the same pattern as IBM HID: on
										// first sighting switch, after a SNAPI error reboot once,
										// otherwise clear the entry and queue.
										if (switchingInProgressDictionary[scnr.Id] == 0)
										{
											switchingInProgressDictionary[scnr.Id] = switchingInProgressDictionary[scnr.Id] | SWITCHING_USB_OPOS;
											Thread t = new Thread(new ParameterizedThreadStart(switchToRSMAsync));
											t.IsBackground = true;
											t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
											t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
											t.Start(scnr);
											continue; // autoswitch to RSM
										}
										else if ((switchingInProgressDictionary[scnr.Id] & SWITCHING_SNAPI_ERROR) == SWITCHING_SNAPI_ERROR &&
											((switchingInProgressDictionary[scnr.Id] & SWITCHING_REBOOT) != SWITCHING_REBOOT))
										{
											RebootDevice(scnr);
											switchingInProgressDictionary[scnr.Id] = switchingInProgressDictionary[scnr.Id] | SWITCHING_REBOOT;
											return; // reboot
										}
										else
										{
											switchingInProgressDictionary.Remove(scnr.Id);
										}
									}
									else if (scnr.ScannerType == SCANNER_SNAPI)
									{
                                        // A SNAPI device beyond OutOfCradle with a known serial
                                        // number and model is queued at once, and its tracking
                                        // entry is removed.
                                        if (scnr.BluetoothState > (int)Rsm.Common.BluetoothStateValues.OutOfCradle &&
                                            scnr.SerialNumber != string.Empty && scnr.Model != string.Empty)
                                        {
                                            switchingInProgressDictionary.Remove(scnr.Id);
                                            discoveryEventQueue.Enqueue(args);
                                            Log((int)VerboseLevel.Detailed, string.Format("Enqued DiscoveryArg for scanner model:{0}, serial:{1}",
                                                                  args.Scanners[0].Model, args.Scanners[0].SerialNumber));
                                            discoveryEventNotifier.Set();
                                            Thread.Sleep(100);
                                            continue;
                                        }
										// The 0x04 bit is set for every SNAPI device reaching
										// here. When both serial and model are empty, 0x08 is also
										// set and a switch is attempted; for example, a fresh
										// entry goes from 0 to 0x04 and then to 0x0C. Otherwise
										// the entry is removed and the device falls through to be
										// queued.
										switchingInProgressDictionary[scnr.Id] = switchingInProgressDictionary[scnr.Id] | 0x04;
										if (scnr.SerialNumber == string.Empty && scnr.Model == string.Empty)
										{
											switchingInProgressDictionary[scnr.Id] = switchingInProgressDictionary[scnr.Id] | 0x08;
											Thread t = new Thread(new ParameterizedThreadStart(switchToRSMAsync));
											t.IsBackground = true;
											t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
											t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
											t.Start(scnr);
											continue; // autoswitch to RSM
										}
										else
										{
											switchingInProgressDictionary.Remove(scnr.Id);
										}
									}
									else if (scnr.ScannerType == SCANNER_SSIBT)
									{
                                        // SSIBT devices are never switched; they are queued
                                        // immediately.
                                        switchingInProgressDictionary.Remove(scnr.Id);
                                        discoveryEventQueue.Enqueue(args);
                                        Log((int)VerboseLevel.Detailed, string.Format("Enqued DiscoveryArg for scanner model:{0}, serial:{1}",
                                                              args.Scanners[0].Model, args.Scanners[0].SerialNumber));
                                        discoveryEventNotifier.Set();
                                        Thread.Sleep(100);
                                        continue;
									}
									else
									{
										// unknown scanners. try to autoswitch
										Thread t = new Thread(new ParameterizedThreadStart(switchToRSMAsync));
										t.IsBackground = true;
										t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
										t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
										t.Start(scnr);
										// The unknown device is not queued here. Only the switch
										// thread is started.
										continue;
									}
								}
							}
                            // This is the common enqueue path. The notifier is set after each
                            // args, and the 100 ms pause spaces out successive notifications.
                            discoveryEventQueue.Enqueue(args);
                            Log((int)VerboseLevel.Detailed, string.Format("Enqued DiscoveryArg for scanner model:{0}, serial:{1}",
                                                  args.Scanners[0].Model, args.Scanners[0].SerialNumber));
                            discoveryEventNotifier.Set();
							Thread.Sleep(100);
						}
					}
					// Sleep(0) gives up the rest of the time slice once the lock has been
					// released.
					Thread.Sleep(0);
				}
			}
		}
        /// <summary>
        /// This function processes all the incoming barcodeEvent received from scanner
        /// and notifies stakeholders accordingly.
        /// </summary>
        /// <param name="eventType">Type of barcode event.</param>
        /// <param name="pscanData">Barcode event specific symbol-object of CLR data type.</param>
        internal void CoreScannerBarcodeEventOccurred(short eventType, ref string pscanData)
        {
            Log((int)VerboseLevel.Detailed, string.Format("barcode event received:\n{0}", pscanData));
            BarcodeDataArgs coreScannerBarcodeDataArgs;
            // The barcode is queued only when parsing succeeds and produces a non-null result.
            if (CreateBarcodeDataArgs(pscanData, out coreScannerBarcodeDataArgs))
            {
                if (coreScannerBarcodeDataArgs != null)
                {
                    lock (barcodeDataEventQueueSync)
                    {
                        // The enqueue and the notifier Set happen under the same lock, so anything
                        // holding that lock never sees the signal without its item.
                        barcodeDataEventQueue.Enqueue(coreScannerBarcodeDataArgs);
                        Log((int)VerboseLevel.Detailed, string.Format("Enqued Barcode data for scanner model:{0}, serial:{1}",
                                              coreScannerBarcodeDataArgs.Scanner.Model, coreScannerBarcodeDataArgs.Scanner.SerialNumber));
                        barcodeDataEventNotifier.Set();
                    }
                    // The 1 ms pause runs after the lock is released, so consumers can take the
                    // queue lock at once.
                    Thread.Sleep(1);
                }
            }
        }

        /// <summary>
        /// This function processes all the incoming image events received from scanner
        /// and notifies stakeholders accordingly.
        /// </summary>
        /// <param name="eventType">Type of image event.</param>
        /// <param name="imageFormat">Format of the image.</param>
        /// <param name="sfImageDataObj">Image data.</param>
        /// <param name="pScannerData">Scanner specific data.</param>
        internal void CoreScannerImageEventOccured(short eventType, int size, short imageFormat, ref object sfImageDataObj, ref string pScannerData)
        {
            Log((int)VerboseLevel.Detailed, string.Format("image event received:\n{0}", imageFormat.ToString()));
            // Only IMAGE_EVENT is handled. Other event types are logged and then ignored.
            if (eventType == (short)ClientUtilityEventTypes.IOEventTypes.IMAGE_EVENT)
            {
                // The COM payload arrives as an object. It is treated as an Array and copied
                // element by element into a byte array of the same length, which requires byte
                // elements.
                Array imageDataArray = (System.Array)sfImageDataObj;
                byte[] imageData = new byte[imageDataArray.LongLength];
                imageDataArray.CopyTo(imageData, 0);
                MemoryStream ms = new MemoryStream();
                ms.Write(imageData, 0, imageData.Length);

                BarcodeDataArgs coreScannerBarcodeDataArgs;
                // The image bytes, their format and the scanner data XML go into the same
                // BarcodeDataArgs type, so images share the barcode queue and notifier.
                if (CreateBarcodeDataArgs(imageFormat, ms, pScannerData, out coreScannerBarcodeDataArgs))
                {
                    if (coreScannerBarcodeDataArgs != null)
                    {
                        lock (barcodeDataEventQueueSync)
                        {
                            barcodeDataEventQueue.Enqueue(coreScannerBarcodeDataArgs);
                            Log((int)VerboseLevel.Detailed, string.Format("Enqued Image data for scanner model:{0}, serial:{1}",
                                                  coreScannerBarcodeDataArgs.Scanner.Model, coreScannerBarcodeDataArgs.Scanner.SerialNumber));
                            barcodeDataEventNotifier.Set();
                        }
                        Thread.Sleep(1);
                    }
                }
            }
        }

        /// <summary>
        /// Called when a firmware update event is received.
        /// </summary>
        /// <param name="eventType">Type of firmware update event.</param>
        /// <param name="rmdData">Firmware update event data.</param>
        internal void CoreScannerScanRmdEventOccurred(short eventType, ref string rmdData)
        {
            Log((int)VerboseLevel.Debug, string.Format("Firmware update event received:\n{0}", rmdData));
            FirmwareUpdateState fwUpdate;
            bool duplicate;
            // Nothing is queued when the event cannot be matched to a state, or when
            // GetFirmwareUpdateState reports it as a duplicate.
            if (GetFirmwareUpdateState(rmdData, out fwUpdate, out duplicate))
            {
                if (!duplicate)
                {
                    // A clone, not the stored state object, is placed on the queue. The queue item
                    // therefore keeps the values it had at this moment.
                    FirmwareUpdateState fwClone = (FirmwareUpdateState)fwUpdate.Clone();
                    lock (fwUpdateEventQueueSync)
                    {
                        // The add and the Set are done under fwUpdateEventQueueSync, so the item
                        // is in the list before its signal is visible to any thread taking that
                        // lock.
                        fwUpdateEventQueue.Add(fwClone);
                        fwUpdateEventNotifier.Set();
                    }
                }
            }
        }
        #endregion
    }
}
