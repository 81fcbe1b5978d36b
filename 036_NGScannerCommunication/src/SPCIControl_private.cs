using System;
using System.Text;
using System.IO;
using System.Xml;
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
        /// These tags make up the XML built by ConstructXmlAttributeData and read back by
        /// ConstructParamSendValueList, so both sides must agree on them.
        /// </summary>
        private const string ATTRIB_LIST_START_TAG = "<attrib_list>";
        private const string ATTRIB_LIST_END_TAG = "</attrib_list>";
        private const string ATTRIB_START_TAG = "<attribute>";
        private const string ATTRIB_END_TAG = "</attribute>";
        private const string ID_START_TAG = "<id>";
        private const string ID_END_TAG = "</id>";
        private const string VALUE_START_TAG = "<value>";
        private const string VALUE_END_TAG = "</value>";
        private const string TYPE_START_TAG = "<datatype>";
        private const string TYPE_END_TAG = "</datatype>";

        private const string CR = "\n";
        private const string CR_TAB = "\n\t";
        private const string CR_TAB_TAB = "\n\t\t";

        private const string ATTRIBUTE_LIST = "attrib_list";
        private const string ATTRIBUTE = "attribute";
        private const string ID = "id";
        private const string VALUE = "value";
        private const string DATATYPE = "datatype";
        /// <summary>
        /// Type codes in the datatype element; F and S are only read as input, and output only ever
        /// uses B, W or A.
        /// </summary>
        private const string DATATYPE_BYTE = "B";
        private const string DATATYPE_WORD = "W";
        private const string DATATYPE_ARRAY = "A";
        private const string DATATYPE_FLAG = "F";
        private const string DATATYPE_STRING = "S";

        /// <summary>
        /// ConstructXmlAttributeData
        /// </summary>
        /// <param name="paramValues"></param>
        /// <returns></returns>
        private string ConstructXmlAttributeData(Dictionary<UInt16, ParamSendValue> paramValues)
        {
            StringBuilder retString = new StringBuilder();

            // Append list of attributes start tag
            retString.Append(ATTRIB_LIST_START_TAG);

            // Sorting by parameter id keeps the output in a stable order regardless of the order
            // the dictionary holds them in.
            foreach (var param in paramValues.OrderBy(p => p.Value.ParameterId))
            {
                // Entries with no value or an invalid id are left out, so an empty or all-invalid
                // input gives just the list's start and end tags.
                if (param.Value.SettingValue != null && param.Value.Type != SettingType.ParamIdInvalid)
                {
                    // Append attribute start tag
                    retString.Append(CR_TAB);
                    retString.Append(ATTRIB_START_TAG);

                    // Append attribute id information
                    retString.Append(CR_TAB_TAB);
                    retString.Append(ID_START_TAG);
                    retString.Append(param.Value.ParameterId);
                    retString.Append(ID_END_TAG);

                    // Append type information
                    retString.Append(CR_TAB_TAB);
                    retString.Append(TYPE_START_TAG);
                    retString.Append(GetValueType(param.Value));
                    retString.Append(TYPE_END_TAG);

                    // Append attribute value
                    retString.Append(CR_TAB_TAB);
                    retString.Append(VALUE_START_TAG);
                    retString.Append(GetValueAsString(param.Value));
                    retString.Append(VALUE_END_TAG);

                    // Append attribute end tag
                    retString.Append(CR_TAB);
                    retString.Append(ATTRIB_END_TAG);
                }
            }

            // Append list of attributes end tag
            retString.Append(CR);
            retString.Append(ATTRIB_LIST_END_TAG);

            return retString.ToString();
        }

        /// <summary>
        /// Get a string representation of a numeric value
        /// </summary>
        /// <param name="psv">ParamSendValue containing numeric value</param>
        /// <returns>String representation of a numeric value</returns>
        private string GetValueAsString(ParamSendValue psv)
        {
            StringBuilder retString = new StringBuilder();
            switch (psv.Type)
            {
                case SettingType.Byte:
                    retString.Append(psv.SettingValue[0]);
                    break;
                case SettingType.Array:
                    for (int i = 0; i < psv.ArrayLength; i++)
                    {
                        string retVal;
                        // Pads single-digit bytes so each is two hex digits, for example 0x0A and
                        // 0x1F, each followed by a space.
                        if (psv.SettingValue[i] <= 0x0F)
                        {
                            retVal = string.Format("0x0{0:X} ", psv.SettingValue[i]);
                        }
                        else
                        {
                            retVal = string.Format("0x{0:X} ", psv.SettingValue[i]);
                        }
                        retString.Append(retVal);
                    }
                    break;
                case SettingType.Word:
                    // Reads two bytes little-endian as signed, so the bytes FF 7F give 32767 and
                    // 00 80 gives -32768.
                    retString.Append(BitConverter.ToInt16(psv.SettingValue, 0));
                    break;
            }

            return retString.ToString();
        }

        /// <summary>
        /// GetValue Type
        /// </summary>
        /// <param name="psv"></param>
        /// <returns></returns>
        private string GetValueType(ParamSendValue psv)
        {
            // Types other than Byte, Array and Word give an empty datatype element.
            string retString = string.Empty;
            switch (psv.Type)
            {
                case SettingType.Byte:
                    retString = DATATYPE_BYTE;
                    break;
                case SettingType.Array:
                    retString = DATATYPE_ARRAY;
                    break;
                case SettingType.Word:
                    retString = DATATYPE_WORD;
                    break;
            }

            return retString;
        }

        /// <summary>
        /// Private method to GetContext
        /// </summary>
        /// <param name="scanner"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        private bool GetContext(SPCIScanner scanner, out SerialCommContext context)
        {
            bool returnStatus = false;
            context = null;

            // Find context entry for the scanner in internal collection
            lock (syncObj)
            {
                returnStatus = this.contextCollection.TryGetValue(scanner, out context);
            }

            return returnStatus;
        }

        /// <summary>
        /// Private method to construct ParamSendValue list from configuration string
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="psvList"></param>
        /// <returns></returns>
        private bool ConstructParamSendValueList(string configuration, out List<ParamSendValue> psvList)
        {
            psvList = new List<ParamSendValue>();
            bool retStatus = true; // Assume we will succeed

            // Open an attribute string as an xml using xmlreader
            using (XmlTextReader xmlReader = new XmlTextReader(new StringReader(configuration)))
            {
                // DTDs are refused, so input that contains a DOCTYPE throws and parsing stops at
                // that point.
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                // Read attribute information for individual records
                ParamSendValue psv;
                string element = string.Empty;
                // id, type and value are reset at each attribute start, so an attribute without a
                // value element is skipped.
                int id = -1;
                string type = string.Empty;
                string value = string.Empty;

                try
                {
                    while (xmlReader.Read())
                    {
                        //Continue till end of Document reached
                        switch (xmlReader.NodeType)
                        {
                            case XmlNodeType.Element:
                                // Remembers the current element so that the text node that follows
                                // is assigned to id, datatype or value.
                                element = xmlReader.Name;
                                if (xmlReader.Name == ATTRIBUTE)
                                {
                                    // Initialize the values
                                    psv = null;
                                    id = -1;
                                    type = string.Empty;
                                    value = string.Empty;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (xmlReader.Name == ATTRIBUTE)
                                {
                                    // Create a ParamSendValue object and add it to the return parameter
                                    if (id != -1 && type != string.Empty && value != string.Empty)
                                    {
                                        // Attributes that don't convert are dropped without notice
                                        // rather than failing the whole list.
                                        if (CreateParamSendValue(id, type, value, out psv))
                                        {
                                            psvList.Add(psv);
                                        }
                                    }
                                }
                                break;
                            case XmlNodeType.Text:
                                switch (element)
                                {
                                    case ID:
                                        // A non-integer id throws, which ends parsing; attributes
                                        // already read are kept and the method returns false.
                                        id = xmlReader.ReadContentAsInt();
                                        break;
                                    case DATATYPE:
                                        type = xmlReader.Value.Trim();
                                        break;
                                    case VALUE:
                                        value = xmlReader.Value.Trim();
                                        break;

                                    default:
                                        break;
                                }
                                break;
                        }//switch (xmlReader.NodeType)

                    }//while (xmlReader.Read())
                }
                catch (Exception)
                {
                    retStatus = false;
                }
            }

            return retStatus;
        }

        /// <summary>
        /// Private method to create ParamSendValue object from parameter info
        /// </summary>
        /// <param name="paramId"></param>
        /// <param name="paramType"></param>
        /// <param name="paramValue"></param>
        /// <param name="psv"></param>
        /// <returns></returns>
        private bool CreateParamSendValue(int paramId, string paramType, string paramValue, out ParamSendValue psv)
        {
            psv = null;
            // Ids must be within 0 to MAX_PARAM_ID (1023); anything else is rejected.
            if (paramId > -1 && paramId <= MAX_PARAM_ID)
            {
                switch (paramType)
                {
                    case DATATYPE_FLAG:
                        // Flag value is boolean (FALSE or TRUE)
                        //
                        bool retValue;
                        // bool.TryParse accepts "true" or "false" in any letter case, and they
                        // become one byte, 1 or 0.
                        if (bool.TryParse(paramValue, out retValue))
                        {
                            byte[] value;
                            if (!retValue)
                            {
                                // The setting value to be sent to the reader
                                value = new byte[] { 0 };
                            }
                            else
                            {
                                // The setting value to be sent to the reader
                                value = new byte[] { 1 };
                            }

                            SettingType settingType = SettingType.Byte;
                            psv = new ParamSendValue((UInt16)paramId, settingType, value);
                            return true;
                        }
                        break;
                    case DATATYPE_BYTE:
                        // Byte value can be a decimal number or hexa decimal number
                        //
                        byte byteValue;
                        // byte.TryParse takes decimal 0 to 255 first; anything else goes on to the
                        // hex form below.
                        if (byte.TryParse(paramValue, out byteValue))
                        {
                            byte[] value = { byteValue };

                            // The setting type of the value
                            SettingType settingType = SettingType.Byte;
                            psv = new ParamSendValue((UInt16)paramId, settingType, value);
                            return true;
                        }
                        else
                        {
                            // Assume it as a hex value
                            paramValue = paramValue.ToLower();
                            if (paramValue.Contains("x"))
                            {
                                int iIndex = paramValue.ToLower().IndexOf("x");
                                // Only the text after the first x is kept, so "0x1F" becomes "1F",
                                // which is 31.
                                paramValue = paramValue.Substring(iIndex + 1);

                                // Try to parse the given hex-string
                                try
                                {
                                    byteValue = byte.Parse(paramValue, System.Globalization.NumberStyles.HexNumber);
                                    byte[] value = { byteValue };

                                    // The setting type of the value
                                    SettingType settingType = SettingType.Byte;
                                    psv = new ParamSendValue((UInt16)paramId, settingType, value);
                                    return true;
                                }
                                catch { };
                            }
                        }
                        break;
                    case DATATYPE_ARRAY:
                        // Array value will be string of number separated by spaces containing 
                        // either decimal or hexa decimal digits (prefix "0x")
                        //
                        string[] list = paramValue.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                        int count = list.Count();
                        List<byte> byteList = new List<byte>();

                        for (int i = 0; i < count; i++)
                        {
                            if (list[i].Trim() != string.Empty)
                            {
                                try
                                {
                                    string item = list[i].Trim();
                                    if (item.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                                    {
                                        byteList.Add(byte.Parse(item.Substring(2), System.Globalization.NumberStyles.HexNumber));
                                    }
                                    else
                                    {
                                        byteList.Add(byte.Parse(item));
                                    }
                                }
                                catch { }
                            }
                        }

                        // The setting value to be sent to the reader
                        byte[] values = byteList.ToArray();

                        // The setting type of the value
                        SettingType type = SettingType.Array;
                        psv = new ParamSendValue((UInt16)paramId, type, values);
                        return true;
                    case DATATYPE_STRING:
                        // String value will contain a string that needs to be converted to bytes
                        //
                        byte[] bytes = paramValue.ToCharArray().Select(x => (byte)x).ToArray();

                        // The setting type of the value
                        SettingType sType = SettingType.Array;
                        psv = new ParamSendValue((UInt16)paramId, sType, bytes);
                        return true;
                    case DATATYPE_WORD:
                        // Word value can be a decimal number or hexa decimal number
                        //
                        short shortValue;
                        if (short.TryParse(paramValue, out shortValue))
                        {
                            // Stored low byte first, so 300 becomes { 0x2C, 0x01 }, matching how
                            // GetValueAsString reads it back.
                            byte lowByte = (byte)shortValue;
                            byte highByte = (byte)(shortValue >> 8);

                            // The setting value
                            byte[] value = { lowByte, highByte };

                            // The setting type of the value
                            SettingType settingType = SettingType.Word;
                            psv = new ParamSendValue((UInt16)paramId, settingType, value);
                            return true;
                        }
                        else
                        {
                            // Assume it as a hex value
                            paramValue = paramValue.ToLower();
                            if (paramValue.Contains("x"))
                            {
                                int iIndex = paramValue.ToLower().IndexOf("x");
                                paramValue = paramValue.Substring(iIndex + 1);

                                // Try to parse the given hex-string
                                try
                                {
                                    // A hex value from 8000 to FFFF is read as negative, so 0xFFFF
                                    // becomes -1, with bytes { 0xFF, 0xFF }.
                                    shortValue = short.Parse(paramValue, System.Globalization.NumberStyles.HexNumber);
                                    byte lowByte = (byte)shortValue;
                                    byte highByte = (byte)(shortValue >> 8);

                                    // The setting value
                                    byte[] value = { lowByte, highByte };

                                    // The setting type of the value
                                    SettingType settingType = SettingType.Word;
                                    psv = new ParamSendValue((UInt16)paramId, settingType, value);
                                    return true;
                                }
                                catch { };
                            }
                        }
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// ReadConfigurationData
        /// </summary>
        /// <param name="configFilepath"></param>
        /// <param name="configString"></param>
        /// <returns></returns>
        private static bool ReadConfigurationData(string configFilepath, out string configString)
        {
            configString = string.Empty;

            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            xmlReaderSettings.IgnoreWhitespace = true;
            xmlReaderSettings.IgnoreComments = true;
            XmlReader configReader;
            try
            {
                // Opening a missing or unreadable file fails here and returns false without
                // throwing.
                configReader = XmlReader.Create(configFilepath, xmlReaderSettings);
            }
            catch (Exception ex)
            {
                logger.Log(ex.Message);
                logger.Log(ex.StackTrace);
                return false;
            }
            try
            {
                while (configReader.Read())
                {
                    if (configReader.IsStartElement())
                    {
                        if (configReader.Name == ATTRIBUTE_LIST)
                        {
                            // ReadOuterXml moves the reader past the element; if there is more
                            // than one attrib_list, the last one wins.
                            configString = configReader.ReadOuterXml();
                        }
                    }
                }
            }
            catch (XmlException ex)
            {
                logger.Log(ex.Message);
                logger.Log(ex.StackTrace);
                return false;
            }
            finally
            {
                configReader.Close();
            }

            // Replace the start tag of the configString with a plain one, so that it can be used later
            // to communicate this updated value with the reader
            int index = configString.IndexOf(">");
            configString = configString.Remove(0, index + 1);
            configString = configString.Insert(0, ATTRIB_LIST_START_TAG);
            logger.Log(LogPriority.INFORMATION, configString);
            return true;
        }

        /// <summary>
        /// ConfigureScanner
        /// </summary>
        /// <param name="paramObj"></param>
        private static void ConfigureScanner(object paramObj)
        {
            SPCIAsyncCallData callData = (SPCIAsyncCallData)paramObj;
            SPCIStatus retStatus = SPCIStatus.GenericFailure;
            SerialCommContext context;
            string configString = callData.ConfigString;
            string configFilepath = callData.ConfigFilepath;
            System.Exception error = null;
            bool cancel = false;

            // Get the context from the scanner instance
            if (instance.GetContext(callData.Scanner, out context))
            {
                if (string.IsNullOrEmpty(configString))
                {
                    if (configFilepath != null && configFilepath.Trim() != string.Empty)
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

                if (configString != null)
                {
                    List<ParamSendValue> paramSendValueList;
                    if (!instance.ConstructParamSendValueList(configString, out paramSendValueList))
                    {
                        // Nothing is sent when the configuration could not be parsed in full
                        paramSendValueList.Clear();
                    }

                    Dictionary<UInt16, ParamSendValue> paramValues;
                    int percentage = 0;
                    int totalParams = paramSendValueList.Count;
                    // Parameters are sent in id ranges [paramIdStart, paramIdStart + GroupSize),
                    // for example with size 100 the ranges are 0-99, 100-199, and so on.
                    int paramIdStart = 0; // Parameter Id Start

                    //
                    // Communicate parameters in chunks of groupSize
                    //
                    int count = 0;
                    // Loops until every parsed parameter has been sent; the MAX_PARAM_ID check
                    // below ends the loop if some are never matched.
                    while (count < totalParams)
                    {
                        // Get list of parameters in the PSV list that belong to the parameter Id range
                        //
                        List<ParamSendValue> psvList = paramSendValueList.Where
                            (psv => psv.ParameterId >= paramIdStart && 
                                psv.ParameterId < (paramIdStart + callData.GroupSize)
                            ).ToList();

                        // If there are no parameters in the PSV list, then we need not communicate
                        if (psvList.Count == 0)
                        {
                            // Are we done with all parameters ?
                            if (paramIdStart > MAX_PARAM_ID)
                            {
                                // We are done, come out of this loop
                                break;
                            }
                            
                            // Move the starting Id to the next group
                            paramIdStart += callData.GroupSize;

                            // Continue with the next group
                            continue;
                        }

                        if (instance.spciTrans.SetParameters(context, psvList, callData.IsPersistent, 
                            out paramValues))
                        {
                            // Construct a configuration string from the parameters
                            //
                            configString = instance.ConstructXmlAttributeData(paramValues);

                            retStatus = SPCIStatus.Success;

                            // Update counter and other parameters (for the next group communcation)
                            //
                            count += psvList.Count;
                            paramIdStart += callData.GroupSize;
                            // Progress is the share of parameters sent, for example 150 of 400
                            // gives 37.
                            percentage = (count * 100)/totalParams;
                        }
                        else
                        {
                            // If a group fails, the remaining groups are not sent; groups already
                            // written stay on the scanner.
                            retStatus = SPCIStatus.FailedToConfigureScanner;
                            break;
                        }

                        // A progress event is raised only after a successful group, and
                        // Configuration holds only that group's returned values.
                        ConfigureSPCIScannerProgressChangedEventArgs changedArgs = 
                            new ConfigureSPCIScannerProgressChangedEventArgs(callData.Scanner, 
                            retStatus, configString, percentage, callData.UserState);

                        // Log event args
                        logger.Log(LogPriority.DEBUG, changedArgs);

                        // Raise event for progress changed
                        if (instance.ConfigureScannerProgressChanged != null)
                        {
                            // Handlers run on the worker thread, not on the caller's, so UI code
                            // must marshal back to its own thread.
                            instance.ConfigureScannerProgressChanged(instance, changedArgs);
                        }
                    }
                }
                else
                {
                    Logger.Instance().Log("In ConfigureScanner: config string is null");
                    // Not reached for a failed file read, because that leaves configString empty
                    // rather than null.
                    retStatus = SPCIStatus.FailedToReadConfigFile;
                }
            }
            else
            {
                // Scanner Object is not valid
                //
                Logger.Instance().Log("In ConfigureScanner: SPCI Scanner object not valid");
                retStatus = SPCIStatus.SPCIScannerObjectNotValid;
            }

            // error is always null and cancel always false; the outcome is given only by Status.
            SPCIAsyncCompletedEventArgs completedArgs = new SPCIAsyncCompletedEventArgs(
                retStatus, error, cancel, callData.UserState);

            // Log event args
            logger.Log(LogPriority.DEBUG, completedArgs);

            // Raise event for task completion
            if (instance.ConfigureScannerCompleted != null)
            {
                // Completion is raised before the async entry is removed, so handlers still see
                // the entry for this scanner.
                instance.ConfigureScannerCompleted(instance, completedArgs);
            }

            // Remove async call data entry for this scanner in internal collection
            try
            {
                lock (syncObj)
                {
                    instance.asyncCallDataCollection.Remove(callData.Scanner);
                }
            }
            catch
            {
                /* ignore */
            }
        }
    }
}
