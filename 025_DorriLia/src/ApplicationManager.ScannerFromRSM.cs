/*
 * Builds a Scanner model for a connected RSM scanner by reading the device's current attribute
 * values over rsmControl and merging them into a Scanner created from its plugin files. GetScanner
 * first lists the attributes the device supports. It then sorts the plugin's readable parameters
 * into a batched request, a privileged batch of safe-array IDs and per-attribute requests, and
 * feeds each reply to readAttribList, retrying through ReCheckGetAttributes where a reply fails or
 * comes back empty. The filled dictionary is handed to processADF, processDLP, the flexi-script
 * manager, the PLI codec and DecodeSynapseBuffer, the config name is written back, and for a
 * secondary scanner the method calls itself and copies values across. It writes scannerID,
 * ADFVersionInFirmware and retrievedDefaultConfigCount and toggles
 * rsmControl.EnterPrivilegeModeWhenProgramming, state shared with the rest of ApplicationManager.
 */
namespace DorriLia
{
    using Microsoft.Win32;
    using PelveMex;
    using DorriLia.Properties;
    using NGDLParsingCodec;
    using NGMDFCodec;
    using NGPRGDefMachine;
    using NGReportGen;
    using NGSFDManager;
    using NGScannerCommunication;
    using RentaNex;
    using MeltaLor;
    using static MeltaLor.GlobalEnumerations;
    using NGStatistics;
    using NGSynapseCodec;
    using NLog;
    using NGVendor;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;
    using System.Net.NetworkInformation;

    public partial class ApplicationManager : ISFDApplicationManagerHelper, IScannerDataProvider
    {
        /// <summary>
        /// Parsing the RSM Scanner with Attributes and Fill the Scanner Object..
        /// </summary>
        /// <param name="ConnectedScanner"></param>
        /// <returns></returns>
        public Scanner GetScanner(RSMScanner ConnectedScanner)
        {
            // Exceptions escaping the steps below are caught at the end: a
            // BufferDecodingFailedException yields a fresh Scanner in BufferDecodingFailed state,
            // any other exception a fresh Scanner in ConnectionLost state, and the partly filled
            // tempScanner is dropped.
            try
            {
                // scannerID and ADFVersionInFirmware are assigned, not declared here, so the
                // recursive call for a secondary scanner further down overwrites both with the
                // secondary's values.
                scannerID = ConnectedScanner.Id.ToString();

                //Get the firmware version, so use that value for GetPluginLocation.
                ADFVersionInFirmware = GetManager().GetScannerAdfVersion(ConnectedScanner);

                // tempRSMDoc keeps this scanner's full attribute listing and is read again when a
                // secondary scanner is merged; if the listing call failed, it stays empty.
                XmlDocument tempRSMDoc = new XmlDocument();
                // Setting XmlResolver to null stops LoadXml from resolving external entities or
                // DTDs referenced in the scanner's reply.
                tempRSMDoc.XmlResolver = null;

                // The two-argument overload produces the Scanner from the plugin; its
                // RawParameterDictionary supplies the candidate parameters every request below is
                // built from, and its State decides whether reading continues.
                Scanner tempScanner = GetScanner(ConnectedScanner.PlugIn, null);

                List<string> attribList = new List<string>();


                // Stays false unless the listing below succeeds with at least one attribute; while
                // false, every candidate parameter is requested whether or not the device reported
                // it.
                bool allowAttribCountCheckBeforeGetAttributes = false;
                //Try get all the attribute list from the given scanner to avoid unsupported attribute error during GetAttribute call for requesting unsupported attribute.

                //If the scanner is invalid, use the latest plugin files to get all the attributes.
                if (tempScanner.State == ScannerObjectStates.Invalid)
                {
                    // An Invalid result from the current plugin is retried once with LatestPlugIn;
                    // if that is also not NoError, the check below returns it.
                    tempScanner = GetScanner(ConnectedScanner.LatestPlugIn, null);
                }

                if (!ConnectedScanner.IsRSM2)
                {
                    // Forcing RSMVersion to 1 for non-RSM2 scanners is what later makes the
                    // listing append attribute 135 to attribList.
                    tempScanner.Plugin.RSMVersion = 1;
                }

                if (tempScanner.State != ScannerObjectStates.NoError)
                {
                    // The caller receives the plugin-built scanner with its error State and no
                    // values read from the device.
                    return tempScanner;
                }

                try
                {
                    string retRsm;

                    // Each attribute element in the reply holds one attribute ID as its inner
                    // text; those IDs become attribList.
                    if (rsmControl.GetAllScannerAttributes(ConnectedScanner, out retRsm) == RSMStatus.OK)
                    {
                        tempRSMDoc.LoadXml(retRsm);
                        foreach (XmlNode attribute in tempRSMDoc.SelectNodes(".//attribute"))
                        {
                            attribList.Add(attribute.InnerText);
                        }

                        //add 135 as we do not consider the same as attribute from scannercommunication lib
                        if (attribList.Count > 0)
                        {
                            allowAttribCountCheckBeforeGetAttributes = true;
                            // Example: a device listing IDs 1, 2 and 5 on an RSM version 1 plugin
                            // gives attribList 1, 2, 5, 135, so parameter 135 passes the filter
                            // below.
                            if (tempScanner.Plugin.RSMVersion == 1.0)
                            {
                                attribList.Add("135");
                            }
                        }
                    }
                    logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.GetaScannerObjectBasedOnTheRSMScannerObjectProvided);
                }
                catch (Exception)
                {
                }

                // parameters1 is reused: first as the comma-separated batch ID list, later as a
                // complete attrib_list request string.
                string parameters1 = "";
                string parameters2 = "";
                string res = "";

                // parameterToGet holds S and A typed parameters fetched one at a time;
                // safeParameterToGet holds those in GlobalConstants.SAFE_ARRRAY_PARAMETER_LIST,
                // fetched together with privilege mode on.
                List<string> parameterToGet = new List<string>();
                List<string> safeParameterToGet = new List<string>();

                RSMStatus returnCode = RSMStatus.EntrusionError;
                foreach (Parameter par in tempScanner.RawParameterDictionary.Values)
                {
                    int attributeID = -1;
                    // TryParse writes 0 when the ID is not numeric, so such IDs pass the
                    // attributeID >= 0 test below; that test excludes only negative numeric IDs.
                    Int32.TryParse(par.ID, out attributeID);
                    // Example: ID 45001 is skipped here and never requested, although its entry is
                    // looked up later as the cable setting.
                    if ((attributeID >= 45000) && (attributeID <= 49999))//Vendor reserved parameters do not support get/set operation
                    {
                        continue;
                    }
                    // Only parameters whose Permission is exactly "R W P" are read; any other
                    // spelling or order of the flags skips them.
                    if (attributeID >= 0 && string.Equals(par.Permission, "R W P"))
                    {
                        // String and array typed values never go into the comma batch; every other
                        // value type goes into parameters1.
                        if (par.ValueType == "S" || par.ValueType == "A")
                        {
                            if (GlobalConstants.SAFE_ARRRAY_PARAMETER_LIST.Contains(par.ID))
                            {
                                if (!allowAttribCountCheckBeforeGetAttributes || attribList.Contains(par.ID))
                                {
                                    safeParameterToGet.Add(par.ID);
                                }
                            }
                            else if (par.ID != "616" && (!allowAttribCountCheckBeforeGetAttributes || attribList.Contains(par.ID)))
                            {
                                // 616 is kept out of the per-parameter list because it is read on
                                // its own below.
                                parameterToGet.Add(par.ID);
                            }
                        }
                        else if (!allowAttribCountCheckBeforeGetAttributes || attribList.Contains(par.ID))
                        {
                            // Each ID is followed by a comma and the trailing one is cut off when
                            // the request is built; example: IDs 1, 2 and 5 give "1,2,5," and then
                            // "<attrib_list>1,2,5</attrib_list>".
                            parameters1 += par.ID + ",";
                        }
                    }

                }

                if (parameters1.Length > 0)
                {
                    string getAttribList = "<attrib_list>" + parameters1.Substring(0, parameters1.Length - 1) + "</attrib_list>";
                    // EnterPrivilegeModeWhenProgramming is a setting on the shared rsmControl that
                    // later steps switch on, so each request sets it explicitly first.
                    rsmControl.EnterPrivilegeModeWhenProgramming = false;
                    returnCode = rsmControl.GetScannerAttributes(ConnectedScanner, getAttribList, out res);
                    if (returnCode != RSMStatus.OK)
                    {
                        if (returnCode == RSMStatus.CommunicationFailure)
                        {
                            // On CommunicationFailure the batch is sent once more with 533 placed
                            // in front of the list; any other failure, or a second failure, ends
                            // reading with CommunicationFailure.
                            getAttribList = "<attrib_list>533," + parameters1.Substring(0, parameters1.Length - 1) + "</attrib_list>";
                            rsmControl.EnterPrivilegeModeWhenProgramming = false;
                            returnCode = rsmControl.GetScannerAttributes(ConnectedScanner, getAttribList, out res);
                        }
                        if (returnCode != RSMStatus.OK)
                        {
                            tempScanner.State = ScannerObjectStates.CommunicationFailure;
                            return tempScanner;
                        }
                    }

                    // readAttribList applies the reply to tempScanner; values such as the config
                    // name are read from RawParameterDictionary only after such a call.
                    readAttribList(tempScanner, res, true);
                }

                //config name, Plugin is not set..
                if (tempScanner.RawParameterDictionary.ContainsKey("616"))
                {
                    // 616 is read on its own, and the value it yields becomes ConfigName, trimmed
                    // of the padding it gets when written back below.
                    parameters1 = "<attrib_list>616</attrib_list>";
                    rsmControl.EnterPrivilegeModeWhenProgramming = false;
                    returnCode = rsmControl.GetScannerAttributes(ConnectedScanner, parameters1, out res);
                    if (returnCode == RSMStatus.OK)
                    {
                        // A reply counts as empty when, trimmed, it is blank or exactly a list
                        // with one empty attribute; that case is retried through
                        // ReCheckGetAttributes just like a failed call.
                        if (string.IsNullOrEmpty(res.Trim()) ||
                            string.Compare(res.Trim(), @"<attrib_list><attribute></attribute></attrib_list>") == 0)
                        {
                            //resend again...
                            returnCode = ReCheckGetAttributes(ConnectedScanner, "616", false, out res);
                            if (returnCode == RSMStatus.OK)
                            {
                                readAttribList(tempScanner, res, true);
                                //set config name..
                                tempScanner.ConfigName = tempScanner.RawParameterDictionary["616"].CurrentValue.Value.Trim();
                            }
                            //Temporarily fix this issue for activeaim-usb in 6.0.22 scanner firmware 
                            else
                            {
                                // If the retry also fails, ConfigName falls back to
                                // DorriLiaRes.UntitledUsb instead of ending with a failure state.
                                tempScanner.ConfigName = DorriLiaRes.UntitledUsb;
                            }
                        }
                        else
                        {
                            readAttribList(tempScanner, res, true);
                            //set config name..
                            tempScanner.ConfigName = tempScanner.RawParameterDictionary["616"].CurrentValue.Value.Trim();
                        }
                    }
                    else
                    {
                        //resend again...
                        returnCode = ReCheckGetAttributes(ConnectedScanner, "616", false, out res);
                        if (returnCode == RSMStatus.OK)
                        {
                            readAttribList(tempScanner, res, true);
                            //set config name..
                            tempScanner.ConfigName = tempScanner.RawParameterDictionary["616"].CurrentValue.Value.Trim();
                        }
                        //Temporarily fix this issue for activeaim-usb in 6.0.22 scanner firmware 
                        else
                        {
                            tempScanner.ConfigName = DorriLiaRes.UntitledUsb;
                        }
                    }
                }
                else
                {
                    //Temporarily fix this issue for activeaim-usb in 6.0.22 scanner firmware 
                    tempScanner.ConfigName = DorriLiaRes.UntitledUsb;
                }

                //second time do for the special ids...
                if (safeParameterToGet.Count > 0)
                {
                    // Safe-array IDs are sorted with compareStringAsInt and joined with trailing
                    // commas; example: IDs 7 and 12 give "7,12," and a request listing both.
                    safeParameterToGet.Sort(compareStringAsInt);
                    parameters2 = safeParameterToGet.Aggregate(parameters2, (current, safePara) => current + (safePara + ","));

                    //special treatment !!
                    if (safeParameterToGet.Count == 1)
                    {
                        // A single safe-array ID gets a retry through ReCheckGetAttributes on
                        // failure or empty reply; with two or more IDs, one failed call ends
                        // reading with CommunicationFailure and an empty reply is not checked.
                        parameters1 = "<attrib_list>" + parameters2.Substring(0, parameters2.Length - 1) + "</attrib_list>";
                        // These requests run with privilege mode on, unlike the batch and the 616
                        // read.
                        rsmControl.EnterPrivilegeModeWhenProgramming = true;
                        returnCode = rsmControl.GetScannerAttributes(ConnectedScanner, parameters1, out res);
                        if (returnCode != RSMStatus.OK)
                        {
                            returnCode = ReCheckGetAttributes(ConnectedScanner, parameters2.Substring(0, parameters2.Length - 1), true, out res);
                            if (returnCode != RSMStatus.OK)
                            {
                                tempScanner.State = ScannerObjectStates.CommunicationFailure;
                                return tempScanner;
                            }
                        }
                        else if (string.IsNullOrEmpty(res.Trim()) || string.Compare(res.Trim(), @"<attrib_list><attribute></attribute></attrib_list>") == 0)
                        {
                            //resend again...
                            returnCode = ReCheckGetAttributes(ConnectedScanner, parameters2.Substring(0, parameters2.Length - 1), true, out res);
                            if (returnCode != RSMStatus.OK)
                            {
                                tempScanner.State = ScannerObjectStates.CommunicationFailure;
                                return tempScanner;
                            }
                        }
                    }
                    else
                    {
                        parameters1 = "<attrib_list>" + parameters2.Substring(0, parameters2.Length - 1) + "</attrib_list>";
                        rsmControl.EnterPrivilegeModeWhenProgramming = true;
                        returnCode = rsmControl.GetScannerAttributes(ConnectedScanner, parameters1, out res);
                        if (returnCode != RSMStatus.OK)
                        {
                            tempScanner.State = ScannerObjectStates.CommunicationFailure;
                            return tempScanner;
                        }
                    }

                    // Both the single-ID and multi-ID paths reach here with res holding the last
                    // successful reply.
                    readAttribList(tempScanner, res, true);
                }

                if (parameterToGet.Count > 0)
                {
                    foreach (string parameterFinal in parameterToGet)
                    {
                        // Privilege mode is switched per parameter: on only for 135, off for every
                        // other ID in this loop.
                        if (parameterFinal == "135")
                        {
                            rsmControl.EnterPrivilegeModeWhenProgramming = true;
                        }
                        else
                        {
                            rsmControl.EnterPrivilegeModeWhenProgramming = false;
                        }

                        //special treatment !!
                        Parameter param = tempScanner.RawParameterDictionary[parameterFinal];

                        // For TONE parameters the Caption of the STATUS_PARAMETER option holds the
                        // ID of a status attribute; that attribute is read first and the tone
                        // itself is fetched only when the status reply contains 2 or 1. If the
                        // status read fails or holds another value, the tone is not read, and
                        // continue skips the generic read below either way.
                        if (param.UIType == "TONE")
                        {
                            if (param.ParaValues.ContainsKey(GlobalEnumerations.ScanToneParameterOptions.STATUS_PARAMETER))
                            {
                                //if value is 2 or 1, resend again...
                                parameters1 = "<attrib_list>" + param.ParaValues[GlobalEnumerations.ScanToneParameterOptions.STATUS_PARAMETER].Caption + "</attrib_list>";
                                returnCode = rsmControl.GetScannerAttributes(ConnectedScanner, parameters1, out res);
                                // The match is on the text ">2<" or ">1<" anywhere in the reply,
                                // so any element whose value is exactly 2 or 1 satisfies it.
                                if (returnCode == RSMStatus.OK && (res.Contains(@">2<") || res.Contains(@">1<")))
                                {
                                    parameters1 = "<attrib_list>" + parameterFinal + "</attrib_list>";
                                    returnCode = rsmControl.GetScannerAttributes(ConnectedScanner, parameters1, out res);
                                    if (returnCode != RSMStatus.OK)
                                    {
                                        //send again...
                                        returnCode = ReCheckGetAttributes(ConnectedScanner, parameterFinal, false, out res);
                                        if (returnCode != RSMStatus.OK)
                                        {
                                            tempScanner.State = ScannerObjectStates.CommunicationFailure;
                                            return tempScanner;
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(res.Trim()) || string.Compare(res.Trim(), @"<attrib_list><attribute></attribute></attrib_list>") == 0)
                                    {
                                        //resend again...
                                        returnCode = ReCheckGetAttributes(ConnectedScanner, parameterFinal, false, out res);
                                        if (returnCode != RSMStatus.OK)
                                        {
                                            tempScanner.State = ScannerObjectStates.CommunicationFailure;
                                            return tempScanner;
                                        }
                                    }

                                    readAttribList(tempScanner, res, true);
                                }
                            }

                            continue;
                        }

                        //others...
                        parameters1 = "<attrib_list>" + parameterFinal + "</attrib_list>";
                        // Each remaining parameter is requested alone; a failed or empty reply is
                        // retried once through ReCheckGetAttributes before giving up.
                        returnCode = rsmControl.GetScannerAttributes(ConnectedScanner, parameters1, out res);
                        if (returnCode != RSMStatus.OK)
                        {
                            //send again...
                            returnCode = ReCheckGetAttributes(ConnectedScanner, parameterFinal, false, out res);
                            if (returnCode != RSMStatus.OK)
                            {
                                // Special treatment for 614, When changed into SNAPI+SSI, 614 is not available, 
                                // up to RSM attribute list as a result of internal error -3
                                // up to scanner attribute list as a result of communication failure -1
                                if (parameterFinal != "614")
                                {
                                    tempScanner.State = ScannerObjectStates.CommunicationFailure;
                                    return tempScanner;
                                }
                            }
                        }
                        else if (string.IsNullOrEmpty(res.Trim()) || string.Compare(res.Trim(), @"<attrib_list><attribute></attribute></attrib_list>") == 0)
                        {
                            //send again...
                            returnCode = ReCheckGetAttributes(ConnectedScanner, parameterFinal, false, out res);
                            if (returnCode != RSMStatus.OK)
                            {
                                // Special treatment for 614, When changed into SNAPI+SSI, 614 is not available, 
                                // up to RSM attribute list as a result of internal error -3
                                // up to scanner attribute list as a result of communication failure -1
                                if (parameterFinal != "614")
                                {
                                    tempScanner.State = ScannerObjectStates.CommunicationFailure;
                                    return tempScanner;
                                }
                            }
                        }

                        // For 614 a failed retry does not stop the loop; readAttribList is still
                        // called with whatever the retry left in res.
                        readAttribList(tempScanner, res, true);
                    }
                }

                if (tempScanner.RawParameterDictionary.ContainsKey("1755") && tempScanner.RawParameterDictionary.ContainsKey("1755"))
                {
                    // The text of attribute 1755 is handed to SetSDISelectedCodes, which matches
                    // it against the scanner's decode-image codes.
                    Parameter sdiSelectedCodeIDs = tempScanner.RawParameterDictionary["1755"];
                    string selectedCodeIDs = sdiSelectedCodeIDs.CurrentValue.Value;
                    SetSDISelectedCodes(tempScanner, selectedCodeIDs);
                }

                //Set UI.....
                if (tempScanner.RawParameterDictionary.ContainsKey("392") || tempScanner.RawParameterDictionary.ContainsKey("235"))
                {
                    try
                    {
                        logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + tempScanner);
                        // processADF runs when 392 or 235 is present; an exception from it is
                        // logged and recorded as SetADFParameterCategoryFailed, and the later
                        // steps still run.
                        processADF(tempScanner);
                    }
                    catch (Exception)
                    {
                        logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception + DorriLiaRes.Colon + ScannerObjectStates.SetADFParameterCategoryFailed);
                        tempScanner.State = ScannerObjectStates.SetADFParameterCategoryFailed;
                    }
                }

                //convert MDF Buffer to MDF Dom..
                if (tempScanner.RawParameterDictionary.ContainsKey("646"))
                {
                    try
                    {
                        logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + tempScanner);
                        // processDLP failures are likewise caught and stored in State, so a
                        // failure state from a later step overwrites an earlier one.
                        processDLP(tempScanner);
                    }
                    catch (Exception)
                    {
                        logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception + DorriLiaRes.Colon + ScannerObjectStates.SetADFParameterCategoryFailed);
                        tempScanner.State = ScannerObjectStates.SetADFParameterCategoryFailed;
                    }
                }



                //convert Flexiscript Buffer to FlexiScript Dom..
                if (tempScanner.RawParameterDictionary.ContainsKey("834"))
                {
                    try
                    {
                        // The flag is set before the flexi-script manager processes the scanner
                        // and stays set even if processing throws.
                        tempScanner.IsCofigRetrivedFromScanner = true;
                        GetManager().FlexiScriptManagerInstance.Process(tempScanner);

                        //As few times flexi properties are not in sync with GUI and Scanner.
                        if (GetManager().FlexiScriptManagerInstance.IsFlexiScriptBufferChanged(tempScanner))
                        {
                            if (tempScanner.MDFParameterCat != null && tempScanner.MDFParameterCat.IsRulesPresentInHexBuffer)
                            {
                                tempScanner.MDFParameterCat.UndecodableRulesPresent = true;
                                tempScanner.MDFParameterCat.MDFSetting = DataFormattingSettings.DisableDataFormatting;

                            }

                            if (tempScanner.UdiParameterCat != null && tempScanner.UdiParameterCat.IsRulesPresentInHexBuffer)
                            {
                                if (!tempScanner.UdiParameterCat.UndecodableDigitalLinkRulesPresent)
                                {
                                    tempScanner.UdiParameterCat.UndecodableRulesPresent = true;
                                    //Enable all standards ...
                                    UDIStandard standard = tempScanner.UdiParameterCat.ParsingStandards.Values.Where(o => o.AttributeID.Equals("881")).FirstOrDefault();
                                    if (standard != null)
                                    {
                                        standard.IsEnabled = true;
                                    }
                                }

                                tempScanner.UdiParameterCat.UDISetting = DataFormattingSettings.EnableFollowingFormattingRules;
                            }
                        }

                        if (tempScanner.MDFParameterCat != null && tempScanner.MDFParameterCat.IsRulesPresentInHexBuffer && tempScanner.MDFParameterCat.PreferredSymbol != null && !tempScanner.MDFParameterCat.IsPSDefault() && tempScanner.RawParameterGroups.ContainsKey("SYMBOLOGIES"))
                        {
                            RawParameterGroup symParaGrp = tempScanner.RawParameterGroups["SYMBOLOGIES"];
                            if (symParaGrp != null)
                            {
                                // A non-default preferred symbol from the hex buffer counts as one
                                // more variation from default on the SYMBOLOGIES group, flagged
                                // through ChangedByPS.
                                symParaGrp.VariationFromDefault += 1;
                                symParaGrp.ChangedByPS = true;
                            }
                        }

                        //Selected mode from the flexi script
                        if (tempScanner.RawParameterDictionary.ContainsKey("2374"))
                        {
                            // Convert.ToInt32 throws on non-numeric text, and a null
                            // UdiParameterCat throws too; either lands in the catch below as
                            // SetFlexiScriptCategoryFailed.
                            tempScanner.UdiParameterCat.SelectedDigitalLinkMode = Convert.ToInt32(tempScanner.RawParameterDictionary["2374"].CurrentValue.Value);
                        }

                        logger.Info(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.SetForManipulateSettings);
                    }
                    catch (Exception)
                    {
                        logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception + DorriLiaRes.Colon +
                                     ScannerObjectStates.SetFlexiScriptCategoryFailed);
                        tempScanner.State = ScannerObjectStates.SetFlexiScriptCategoryFailed;
                    }
                }

                //convert PLI Buffer to PLI Dom..
                if (tempScanner.IsPLISupported)
                {
                    // Both codec calls take tempScanner by ref, so they may replace the object the
                    // later steps use.
                    ProgrammableLabelCodec.PLIBufferToPLIDom(ref tempScanner);
                    ProgrammableLabelCodec.UpdatePLVariationFromDefault(ref tempScanner);
                }


                //Synapse...
                if (tempScanner.RawParameterDictionary.ContainsKey("135"))
                {
                    // DecodeSynapseBuffer runs whenever the plugin dictionary has 135, whether or
                    // not its value was read from the device.
                    DecodeSynapseBuffer(tempScanner, string.Empty);
                }

                //Send this after synapse decoding like I2o4 scanner becuse some scanner will not return these two values correctly if LVDS is turned off. 
                //config name attribute..
                rsmControl.EnterPrivilegeModeWhenProgramming = false;
                // ConfigName is padded with spaces to 16 characters; example: "Front" is sent with
                // 11 trailing spaces, while a name of 16 or more characters goes unchanged. The
                // return value is not checked.
                rsmControl.SetAttributes(ConnectedScanner, "<attrib_list><attribute><id>616</id><datatype>S</datatype><value>" + tempScanner.ConfigName.PadRight(16, ' ') + "</value></attribute></attrib_list>", true);

                //special treatment, because scanner always returns no name for Factory Defaults...

                rsmControl.EnterPrivilegeModeWhenProgramming = true;

                // Example: with retrievedDefaultConfigCount at 2 and a factory-defaults name, the
                // count becomes 3 and 616 is set to DorriLiaRes.Defaults, a space and 3. The
                // counter is not local, so it keeps growing across calls on this
                // ApplicationManager.
                if (tempScanner.ConfigName.Trim() == DorriLiaRes.FactoryDefaults)
                {
                    retrievedDefaultConfigCount++;
                    String configName = DorriLiaRes.Defaults + " " + retrievedDefaultConfigCount.ToString();

                    if (tempScanner.RawParameterDictionary.ContainsKey("616"))
                    {
                        tempScanner.RawParameterDictionary["616"].SetCurrentValue(configName);
                    }
                }
                //Store the return uniqueid into tempScanner.
                if (tempScanner.RawParameterDictionary.ContainsKey("616"))
                {
                    // ConfigName is read again from 616 so that a renamed default, not the
                    // factory-defaults text, is what callers see.
                    tempScanner.ConfigName = tempScanner.RawParameterDictionary["616"].CurrentValue.Value.Trim();
                }




                // Getting the same scanner settings wherever in the modes RSM+SNAPI and DCP+RSM+SNAPI

                //get primary scanner's attribute ....
                if (ConnectedScanner.SecondaryScanner != null)
                {
                    // The recursive call reads the secondary as a full scanner, resetting
                    // scannerID, ADFVersionInFirmware and privilege mode along the way, and may
                    // itself increment retrievedDefaultConfigCount.
                    Scanner secondaryScanner = GetScanner(ConnectedScanner.SecondaryScanner);

                    // Any other state, including NoError or the category-failure states, still
                    // lets its values be copied.
                    if (secondaryScanner.State != ScannerObjectStates.CommunicationFailure
                            && secondaryScanner.State != ScannerObjectStates.ScannerNotResponding
                            && secondaryScanner.State != ScannerObjectStates.Expired
                            && secondaryScanner.State != ScannerObjectStates.ConnectionLost)
                    {

                        string resString;

                        // The secondary's own attribute listing decides which IDs are considered
                        // for copying.
                        if (RSMControl.GetAllScannerAttributes(ConnectedScanner.SecondaryScanner, out resString) == RSMStatus.OK)
                        {
                            XmlDocument xmlDocSecondaryResult = new XmlDocument();
                            xmlDocSecondaryResult.XmlResolver = null;
                            xmlDocSecondaryResult.LoadXml(resString);

                            List<string> primaryAttribList = new List<string>();

                            //get the attributes of the primary scanner.
                            foreach (XmlNode attribute in tempRSMDoc.SelectNodes(".//attribute"))
                            {
                                primaryAttribList.Add(attribute.InnerText);
                            }

                            // Set the primary scanner's attribute as the secondary scanner's attrbute ...
                            foreach (XmlNode attribute in xmlDocSecondaryResult.SelectNodes(".//attribute"))
                            {
                                string attribID = attribute.InnerText;

                                // Attributes both devices list are copied only when they are in
                                // utilityExceptions.CradleSpecificAttributes; attributes only the
                                // secondary lists are copied whenever both Scanner objects have
                                // the parameter. Either way the secondary's value replaces the
                                // primary's.
                                if (primaryAttribList.Contains(attribID))
                                {
                                    if (utilityExceptions.CradleSpecificAttributes.Contains(attribID) && tempScanner.RawParameterDictionary.ContainsKey(attribID) && secondaryScanner.RawParameterDictionary.ContainsKey(attribID))
                                    {
                                        tempScanner.RawParameterDictionary[attribID].SetCurrentValue(secondaryScanner.RawParameterDictionary[attribID].CurrentValue.Value);

                                        //Store the return uniqueid into tempScanner.
                                        if (attribID == "616")
                                        {
                                            // A copied 616 also replaces ConfigName, trimmed.
                                            tempScanner.ConfigName = secondaryScanner.RawParameterDictionary[attribID].CurrentValue.Value.Trim();
                                        }
                                    }
                                }
                                else if (tempScanner.RawParameterDictionary.ContainsKey(attribID) && secondaryScanner.RawParameterDictionary.ContainsKey(attribID))
                                {
                                    tempScanner.RawParameterDictionary[attribID].SetCurrentValue(secondaryScanner.RawParameterDictionary[attribID].CurrentValue.Value);
                                }

                            }


                            //get Synapse Decoder...
                            if (resString.Contains(">135<"))
                            {
                                // Synapse decoding runs again after the copy, so it works on
                                // values that may just have been taken from the secondary.
                                DecodeSynapseBuffer(tempScanner, string.Empty);
                            }
                        }

                    }

                }

                // In the Bluetooth COMMUNICATION state with a secondary present, extended asset
                // info is requested for the secondary's ID; otherwise for this scanner's ID.
                int tempscannerid = ConnectedScanner.BluetoothState == (int)Bluetooth.COMMUNICATION && ConnectedScanner.SecondaryScanner != null ?
                    ConnectedScanner.SecondaryScanner.Id : ConnectedScanner.Id;

                string extendedAssetInfo;
                bool ret = rsmControl.GetExtendedAssetInfo(tempscannerid, out extendedAssetInfo);

                // SingleOrDefault yields a default pair with null Key and null Value when 45001 is
                // absent; both uses below check for that before touching the value.
                var cableSettings = tempScanner.RawParameterDictionary.SingleOrDefault(o => o.Key == "45001");

                if (ret && !string.IsNullOrEmpty(extendedAssetInfo))
                {
                    extendedAssetInfo = extendedAssetInfo.Replace("0x", string.Empty);
                    // The asset info is hex text; example: "0x1A" becomes "1A", parses to 26 and
                    // is looked up as the key "26" among the cable setting's options. Text that is
                    // not valid hex throws and ends in the ConnectionLost catch.
                    tempscannerid = Convert.ToInt32(extendedAssetInfo, 16);
                    extendedAssetInfo = tempscannerid.ToString();

                    if (cableSettings.Value != null && cableSettings.Value.ParaValues.Keys.Contains(extendedAssetInfo) && cableSettings.Value.ParaValues[extendedAssetInfo] != null)
                    {
                        // The value is set only when that decimal string is an existing option key
                        // with a non-null entry; otherwise the cable setting keeps the value read
                        // earlier.
                        cableSettings.Value.SetCurrentValue(extendedAssetInfo);
                    }
                }
                else
                {
                    // Without asset info, IsCableSettingChanged is true only when 45001 exists and
                    // offers more than one option.
                    tempScanner.IsCableSettingChanged = !string.IsNullOrEmpty(cableSettings.Key) && (cableSettings.Value.ParaValues.Count() > 1);
                }

                return tempScanner;
            }
            catch (BufferDecodingFailedException bde)
            {

                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception + DorriLiaRes.Colon + bde.Message);

                // Buffer decoding failures return a fresh Scanner with only State set, not the
                // partly read one.
                return new Scanner { State = ScannerObjectStates.BufferDecodingFailed };
            }
            catch (Exception e)
            {

                logger.Error(GetFunctionName(GetType().Name, DorriLiaRes.GetScanner) + DorriLiaRes.Exception + DorriLiaRes.Colon + e.Message);

                // Every other exception, including those from the secondary merge or asset
                // parsing, reaches the caller as ConnectionLost.
                return new Scanner { State = ScannerObjectStates.ConnectionLost };
            }
        }


        private void SetSDISelectedCodes(Scanner tempScanner, string selectedCodeIDs)
        {
            // Each match is "0x" plus two characters, a space, then "0x" plus two characters, and
            // the character classes also admit a comma; example: "0x01 0x02 0x03 0x04" yields the
            // two matches "0x01 0x02" and "0x03 0x04".
            Regex Exp = new Regex(@"(0x[a-z,0-9,A-Z][a-z,0-9,A-Z][ ]0x[a-z,0-9,A-Z][a-z,0-9,A-Z])");
            MatchCollection collCodeIDs = Exp.Matches(selectedCodeIDs);

            // The selection is cleared first, so an empty or unmatched value leaves no codes
            // selected.
            tempScanner.DecodeImageConfiguration.SelectedDecodeImageCodes.Clear();
            foreach (var item in collCodeIDs)
            {
                // Each match's text is compared with every decode-image code's ID; unknown IDs are
                // skipped, and two codes sharing an ID make SingleOrDefault throw, which
                // GetScanner's outer catch turns into ConnectionLost.
                DecodeImageType settingCode = tempScanner.DecodeImageConfiguration.DecodeImageCodes.SingleOrDefault(o => o.ID == item.ToString());

                if (settingCode != null)
                {
                    tempScanner.DecodeImageConfiguration.SelectedDecodeImageCodes.Add(settingCode);
                }
            }
        }

    }
}
