/*
 * Collects the line items of a scanner configuration report. Every public Add method advances the
 * shared paramID, wraps its input in a ParamInfo and stores it twice: at position LineCount in
 * lineList, and in the configBarcode hashtable under the id's decimal text. Each add also raises
 * the running display height and, on most paths, the barcode line count. Some overloads derive the
 * barcode encoding through ParamBarcodes and render it with a BarcodeGenerator, while others take
 * a finished encoding or none. ClearLineList starts a new report; GetCount with GetItem reads
 * lines back in order, and getData hands out the whole table. Add failures are logged through
 * ReporterUtil, not rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using MeltaLor;
using NGReportGen.Properties;

namespace EvraLin
{
    /// <summary>
    /// Each instance holds one report's worth of lines. The two stores and the counters are
    /// expected to move together, so a new add path should do what the existing ones do: bump
    /// paramID, add to configBarcode, write lineList[LineCount], then raise LineCount and
    /// totalParamHeight, plus totalBarcodeParamCount if the line should count as a barcode line.
    /// </summary>
    public class ScannerInfo
    {

        /// <summary>
        /// Maps each tone name to its size. AddScanToneDetails and SetToneDetails add two lines per
        /// entry and show the value divided by 1024 as a whole number of KB, so 5000 shows as 4 KB.
        /// The dictionary is replaced whole through ScanToneList, and ClearLineList does not empty
        /// it.
        /// </summary>
        private Dictionary<string, int> scanToneList = new Dictionary<string, int>();

        /// <summary>
        /// Number of filled slots in lineList and the index of the next slot to write. GetCount
        /// returns it, and UpdateItem never searches past it.
        /// </summary>
        private int LineCount;

        /// <summary>
        /// Hard capacity of lineList for one report. The 1001st add writes past the array and
        /// throws IndexOutOfRangeException, which the Add method's catch only logs, so that line is
        /// missing from the positional list.
        /// </summary>
        private const int MAX_LINEITEMS = 1000;
        /// <summary>
        /// Positional store read by GetItem, GetParamItem and UpdateItem. It holds the same
        /// ParamInfo references as configBarcode, so a property changed through one store is seen
        /// through the other, unless UpdateItem has swapped the hashtable entry.
        /// </summary>
        private ParamInfo[] lineList = new ParamInfo[MAX_LINEITEMS];

        /// <summary>
        /// Keyed store of every line; the key is the decimal text of the id at insertion time ("1",
        /// "2", ...). Hashtable.Add throws on a repeated key, which is why every add bumps paramID
        /// before inserting. getData hands this same table out.
        /// </summary>
        private Hashtable configBarcode = new Hashtable();
        /// <summary>
        /// Running id counter shared by all add paths. It starts at 0 and is raised before each key
        /// is made, so the first key is "1". ChangeParam walks keys from 1 up to this value.
        /// </summary>
        private int paramID;
        /// <summary>
        /// Sum of the display heights charged by the adds: DEFAULT_ELEMENT_HEIGHT for ordinary
        /// lines, the caller's height for custom, DL and UDI value lines, and 20 or 5 for scan tone
        /// detail rows. For example, three default lines and one 20-high tone row give 140.
        /// </summary>
        private long totalParamHeight;
        /// <summary>
        /// Counts only lines added by the counting paths. AddCustomParam, AddDLParam, the
        /// seven-argument AddUDIParam, AddScanToneDetails and the SetToneDetails warning line leave
        /// it unchanged, so it can be smaller than LineCount.
        /// </summary>
        private int totalBarcodeParamCount;
        private bool showScanToneMessage;
        /// <summary>
        /// Height charged for an ordinary line. The scan tone rows in AddScanToneDetails use 20,
        /// and its split warning rows use 5, instead.
        /// </summary>
        private const int DEFAULT_ELEMENT_HEIGHT = 40;
        public Parameter ScanTone_sp = new Parameter();
        public ParamGroup ScanTone_group;
        public string ScanTone_ParamCat = "";
        /// <summary>
        /// Read by AddScanToneDetails for the warning lines it adds after the last tone entry. Text
        /// of 50 characters or fewer, or text with no space, adds no warning line.
        /// </summary>
        public string ScanTone_warningtext = "";
        /// <summary>
        /// Prefix of each tone line in AddScanToneDetails, joined as ScanToneName + ": " + the
        /// dictionary key.
        /// </summary>
        public string ScanToneName;
        /// <summary>
        /// Ids of the lines created by SetToneDetails, in creation order, including its warning
        /// line. ClearLineList does not empty this list, so ids from earlier reports stay in it.
        /// </summary>
        List<int> ScanToneParamIds = new List<int>();

        /// <summary>
        /// Init the data member values
        /// </summary>
        public ScannerInfo()
        {
            // Only the barcode counter is set here. The other counters start at their zero
            // defaults, and ClearLineList resets them all together.
            totalBarcodeParamCount = 0;
        }

        /// <summary>
        /// Reset the parameter list
        /// </summary>
        public void ClearLineList()
        {
            // Resetting LineCount is enough for positional reads, because GetCount and UpdateItem
            // never look past it, but old references stay in the array until they are overwritten.
            // Clearing configBarcode together with paramID lets keys start again at "1" without
            // Hashtable.Add throwing on duplicates.
            LineCount = 0;
            paramID = 0;
            totalParamHeight = 0;
            totalBarcodeParamCount = 0;
            configBarcode.Clear();
        }

        /// <summary>
        /// Translate the data type ie. FLAG - F
        /// </summary>
        private String GetDataType(string inDataType)
        {
            // Maps the five long type names to one-letter codes. Matching is case-sensitive, and
            // any other input, including null, is returned unchanged, so "flag" stays "flag" while
            // "FLAG" becomes "F".
            switch (inDataType)
            {
                case "FLAG":
                    return "F";
                case "BYTE":
                    return "B";
                case "WORD":
                    return "W";
                case "STRING":
                    return "S";
                case "ARRAY":
                    return "A";
            }
            return inDataType;
        }

        /// <summary>
        /// The barcode encodings for the PharmaScan parameters are created during the "ParamXML" generation in order to create the ConfigBarcode.
        /// </summary>
        /// <returns>bool</returns>
        public bool AddPSGroupParam(string heading, string desc, string group, bool changed)
        {
            // Adds one Symbologies line of type NUMBER with empty value, code and encoding.
            // Heading is passed again after the group enum, followed by group and changed. The
            // method returns true unless the insert throws, for example past MAX_LINEITEMS, in
            // which case the error is logged and false is returned.
            try
            {
                //paramInfo
                paramID++;
                ParamInfo infoItem = new ParamInfo(paramID, heading, desc, "", "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.Symbologies, heading, group, changed, "");
                infoItem.ItemIndex = paramID;
                // The hashtable insert comes first, so if the key already exists, Add throws
                // before the array slot and the counters move.
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
                return true;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
            }
            return false;
        }

        public bool AddPSParam(string heading, string desc, string group, bool changed,string subGroup)
        {
            // Same flow as AddPSGroupParam, except the item is built through the constructor that
            // takes group, changed, an empty encoding and then subGroup, so subGroup travels with
            // the line.
            try
            {
                //paramInfo
                paramID++;
                ParamInfo infoItem = new ParamInfo(paramID, heading, desc, "", "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.Symbologies, group, changed, "",subGroup);
                infoItem.ItemIndex = paramID;
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
                return true;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
            }
            return false;
        }

        /// <summary>
        /// AddParam method.
        /// </summary>
        public void AddParam(Parameter sp, ParamGroup ParamGrp, string ParamCat, bool changed, string scannerFamily, bool genBarcode, BarcodeGenerator bGen)
        {
            // Builds the line from a scanner Parameter and encodes sp.CurrentValue.Value, passing
            // it as both value arguments of GetBarcodeEncoding. Enum.Parse maps sp.ValueType to
            // the data type while ignoring case; a name it cannot match throws before the item is
            // stored, so nothing is added for that call although paramID has already advanced.
            try
            {
                //paramInfo
                paramID++;
                ParamInfo infoItem = new ParamInfo(sp, ParamGrp, ParamCat, changed, "");

                // Advanced Data Formatting lines are tagged with the prefix/suffix subcategory
                // here, whether or not a barcode is generated.
                if (ParamGrp == ParamGroup.AdvancedDataFormatting)
                {
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                }

                // A barcode needs both the flag and a generator. Without either one, ParamEncoding
                // and ParamEncodingImage stay as the constructor left them, and ItemIndex is not
                // set on this path.
                if (genBarcode && (bGen != null))
                {
                    string barcodeEncoding = ParamBarcodes.GetBarcodeEncoding(sp.Name, sp.ID, sp.CurrentValue.Value, sp.CurrentValue.Value, (GlobalEnumerations.NGParaDataType)Enum.Parse(typeof(GlobalEnumerations.NGParaDataType), sp.ValueType, true), scannerFamily);
                    infoItem.ParamEncoding = barcodeEncoding;
                    // The encoding text and its rendered image are stored together on the same
                    // item.
                    infoItem.ParamEncodingImage = bGen.GenerateBarcodeImageSource(barcodeEncoding);
                    infoItem.ItemIndex = paramID;
                }
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
            }
        }

        /// <summary>
        /// This AddConfigNameParam method is to generate config name encodings with lengths greater than 16 char, which was causing issues with the scanner.
        /// Earlier this issue was partially fixed in the ParamBarcodes.cs class for other parameters, but this method was not caught in that fix.
        /// </summary>
        public void AddConfigNameParam(Parameter sp, ParamGroup ParamGrp, string ParamCat, bool changed, string scannerFamily, bool genBarcode, BarcodeGenerator bGen)
        {
            // Variant of AddParam for a configuration name. The value is cut to its first 16
            // characters, and that cut text becomes both the item's Description and the encoded
            // value; a 20-character name keeps characters 0 to 15, while shorter names pass
            // through unchanged. For the "DS3407" family, the generator's Resolution is set to 200
            // for this one image and then put back.
            try
            {
                //paramInfo
                paramID++;
                ParamInfo infoItem = new ParamInfo(sp, ParamGrp, ParamCat, changed, "");

                // The current resolution is saved before any change so it can be written back
                // afterwards; 0 is used when no generator was passed.
                int barcodeResolution = (bGen != null) ? bGen.Resolution : 0;
                if ((scannerFamily == "DS3407") && (bGen != null))
                {
                    bGen.Resolution = 200;
                }

                if (genBarcode && (bGen != null))
                {
                    string paramValue = sp.CurrentValue.Value;
                    if (paramValue.Length > 16)
                    {
                        paramValue = paramValue.Substring(0, 16);
                    }

                    // Description is overwritten only when a barcode is generated; otherwise it
                    // keeps whatever the constructor took from sp.
                    infoItem.Description = paramValue;
                    string barcodeEncoding = ParamBarcodes.GetBarcodeEncoding(sp.Name, sp.ID, paramValue, paramValue, (GlobalEnumerations.NGParaDataType)Enum.Parse(typeof(GlobalEnumerations.NGParaDataType), sp.ValueType, true), scannerFamily);
                    infoItem.ParamEncoding = barcodeEncoding;
                    infoItem.ParamEncodingImage = bGen.GenerateBarcodeImageSource(barcodeEncoding);
                    infoItem.ItemIndex = paramID;
                }

                if ((scannerFamily == "DS3407") && (bGen != null))
                {
                    bGen.Resolution = barcodeResolution;
                }
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
            }
        }

        public void AddParam(Parameter sp, string paramVal, ParamGroup ParamGrp, string ParamCat, bool changed, string scannerFamily, bool genBarcode, BarcodeGenerator bGen)
        {
            // Same flow as the first AddParam, but the encoded value is the caller's paramVal
            // instead of sp.CurrentValue.Value, and no ADF subcategory is set. The ParamInfo
            // itself is still built from sp alone.
            try
            {
                //paramInfo
                paramID++;
                ParamInfo infoItem = new ParamInfo(sp, ParamGrp, ParamCat, changed, "");
                if (genBarcode && (bGen != null))
                {
                    string barcodeEncoding = ParamBarcodes.GetBarcodeEncoding(sp.Name, sp.ID, paramVal, paramVal, (GlobalEnumerations.NGParaDataType)Enum.Parse(typeof(GlobalEnumerations.NGParaDataType), sp.ValueType, true), scannerFamily);
                    infoItem.ParamEncoding = barcodeEncoding;
                    infoItem.ParamEncodingImage = bGen.GenerateBarcodeImageSource(barcodeEncoding);
                    infoItem.ItemIndex = paramID;
                }
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
            }
            
        }

        public void AddParam(string paramName, string paramDesc, string paramValue, string paramCode, GlobalEnumerations.NGParaDataType paramDataType, ParamGroup paramGrp, string paramCat, bool changed, string scannerFamily, bool genBarcode, BarcodeGenerator bGen)
        {
            // Builds the line from loose fields instead of a Parameter. paramCode is the id passed
            // to GetBarcodeEncoding and paramDataType is used as given, so there is no Enum.Parse
            // step that can fail here.
            try
            {
                //paramInfo
                paramID++;
                ParamInfo infoItem = new ParamInfo(paramID, paramName, paramDesc, paramValue, paramCode, paramDataType, paramGrp, paramCat,changed,"");
                if (genBarcode && (bGen != null))
                {
                    string barcodeEncoding = ParamBarcodes.GetBarcodeEncoding(paramName, paramCode, paramValue, paramValue, paramDataType, scannerFamily);
                    infoItem.ParamEncoding = barcodeEncoding;
                    infoItem.ParamEncodingImage = bGen.GenerateBarcodeImageSource(barcodeEncoding);
                    infoItem.ItemIndex = paramID;
                }
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
            }
            
        }

        /// <summary>
        /// This is specifically to handle the MDF list textual content. Generally large textual contents
        /// were placed as a single line with alignment issues. If the description is too large, we would like
        /// to break the description in two lines and placed in the respective UI line.
        /// </summary>                 
        public bool AddMDFDescParam(string heading, string desc, string group)
        {
            // Text is split at the first space found at or after index 50. For a 60-character desc
            // whose first such space is at 53, line one holds characters 0 to 52 and line two
            // starts at 54; both go into the value slot joined by Environment.NewLine, with empty
            // heading and description. Null text, text of 50 characters or fewer, or text without
            // any space keeps heading and desc as given.
            try
            {
                if (desc != null && (desc.Length > 50) && (desc.Contains(" ")))
                {
                    List<string> descList = new List<string>();
                    // The search starts at index 50 and covers the rest of the string, so the
                    // result is either -1 or at least 50, which makes the test below a found or
                    // not-found check.
                    int indexOfSpace = desc.IndexOf(' ', 50, desc.Length - 50);
                    if (indexOfSpace > 0)
                    {
                        descList.Add(desc.Substring(0, indexOfSpace));
                        descList.Add(desc.Substring(indexOfSpace + 1, desc.Length - (indexOfSpace + 1)));

                        paramID++;
                        ParamInfo infoItem = new ParamInfo(paramID, "", "", descList[0] + System.Environment.NewLine + descList[1], "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, "");
                        infoItem.ItemIndex = paramID;
                        infoItem.ParameterSubCategory = ParamSubCategory.MDF;
                        configBarcode.Add(paramID.ToString(), infoItem);
                        totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                        lineList[LineCount] = infoItem;
                        LineCount++;
                    }
                    else
                    {
                        // This branch is reached when the text is long but has spaces only before
                        // index 50. The whole text then goes into the value slot as one line, with
                        // DisplayHeight set to DEFAULT_ELEMENT_HEIGHT.
                        descList.Add(desc);
                        paramID++;
                        ParamInfo infoItem = new ParamInfo(paramID, "", "", descList[0] ?? "", "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, "");
                        infoItem.DisplayHeight = DEFAULT_ELEMENT_HEIGHT;
                        infoItem.ItemIndex = paramID;
                        infoItem.ParameterSubCategory = ParamSubCategory.MDF;
                        configBarcode.Add(paramID.ToString(), infoItem);
                        totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                        lineList[LineCount] = infoItem;
                        LineCount++;
                    }
                }
                else
                {
                    //paramInfo
                    ParamInfo infoItem = new ParamInfo(paramID, heading, desc, "", "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, "");

                    paramID++;
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.MDF;
                    configBarcode.Add(paramID.ToString(), infoItem);

                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                }
                // Counted once whichever branch ran, since each branch adds exactly one line.
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddMDFParam(string heading, BarcodeList mdfBarcode, string group)
        {
            try
            {
                // A null input returns false without touching any state. Otherwise the line shows
                // mdfBarcode.Name as its description and MDFValue as its value, with no barcode
                // encoding attached.
                if (mdfBarcode != null)
                {

                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, heading, mdfBarcode.Name, mdfBarcode.MDFValue.ToString(), "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, "");
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.MDF;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddMDFParam(string heading, MDFAction mdfAction, string group)
        {
            try
            {
                // Same as the BarcodeList overload, but the description and value come from the
                // action's DisplayNameWithValue and CurrentValue.
                if (mdfAction != null)
                {

                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, heading, mdfAction.DisplayNameWithValue, mdfAction.CurrentValue.ToString(), "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, "");
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.MDF;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(ADFBarcode adfBarcode, string group, int ADFParamGroup)
        {
            try
            {
                // The encoding is built before paramID moves, so a throw from GetADFBarcode leaves
                // the counter unchanged. The line keeps the raw Barcode as its code and the
                // computed string as its encoding.
                if (adfBarcode != null)
                {
                    string barcode = ParamBarcodes.GetADFBarcode(adfBarcode.ADFValue, adfBarcode.Barcode, string.Empty) ;

                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, adfBarcode.Name, adfBarcode.Name, adfBarcode.ADFValue.ToString(), adfBarcode.Barcode, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(ADFAction adfAction, string ruleName, string ruleValueDesc, string group, int ADFParamGroup, string ADFEncoding)
        {
            try
            {
                // Nothing is computed here. ruleName fills both heading and description,
                // ruleValueDesc the value, the action's BarcodePrefix the code, and the caller's
                // ADFEncoding is stored as given.
                if (adfAction != null)
                {
                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, ruleName, ruleName, ruleValueDesc, adfAction.BarcodePrefix, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, ADFEncoding);
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(ADFAction adfAction, string ruleName, string ruleValueDesc, string group, int ADFParamGroup, string ADFEncoding, string EncodingPrefix)
        {
            try
            {
                // Same as the previous overload, plus ParamStartBarcodePrefixForAdfLength taken
                // from EncodingPrefix; AddToConfigBarcode sets the same property for criteria
                // lines.
                if (adfAction != null)
                {
                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, ruleName, ruleName, ruleValueDesc, adfAction.BarcodePrefix, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, ADFEncoding);
                    infoItem.ParamStartBarcodePrefixForAdfLength = EncodingPrefix;
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(string ruleName, string ruleValueDesc, string group, string ADFParamGroup, bool changed, string ADFEncoding)
        {
            // Unlike the int overloads, the string ADFParamGroup goes into the category position
            // after ParamGroup.AdvancedDataFormatting, where the other overloads pass group. The
            // changed flag is forwarded instead of being fixed at false.
            try
            {
                //paramInfo
                paramID++;
                ParamInfo infoItem = new ParamInfo(paramID, ruleName, ruleName, ruleValueDesc, "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, ADFParamGroup, changed, ADFEncoding);
                infoItem.ItemIndex = paramID;
                infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(string ruleName, string ruleValueDesc, string group, int ADFParamGroup, string ADFEncoding)
        {
            // Takes group in the category position and fixes changed at false. Every input is a
            // string, so there is no null check, and a null ruleName simply becomes the heading.
            try
            {
                //paramInfo
                paramID++;
                ParamInfo infoItem = new ParamInfo(paramID, ruleName, ruleName, ruleValueDesc, "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, ADFEncoding);
                infoItem.ItemIndex = paramID;
                infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(ADFAction adfAction, string group, int ADFParamGroup)
        {
            try
            {
                if (adfAction != null)
                {
                    // The encoding is computed from the action's CurrentValue, BarcodePrefix and
                    // BarcodeValuePrefix before the id advances, and the line uses
                    // DisplayNameWithValue for both heading and description.
                    string barcode = ParamBarcodes.GetADFBarcode(adfAction.CurrentValue, adfAction.BarcodePrefix, adfAction.BarcodeValuePrefix);

                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, adfAction.DisplayNameWithValue, adfAction.DisplayNameWithValue, adfAction.CurrentValue.ToString(), adfAction.BarcodePrefix, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(string barcode, ADFAction adfAction, string group, int ADFParamGroup)
        {
            try
            {
                // Produces the same line as the overload above, but the caller supplies the
                // finished barcode instead of having GetADFBarcode build it.
                if (adfAction != null)
                {
                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, adfAction.DisplayNameWithValue, adfAction.DisplayNameWithValue, adfAction.CurrentValue.ToString(), adfAction.BarcodePrefix, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Senario 5-Interleave 2 of 5-Barcode length
        /// </summary>
        public bool AddADFParam(string groupHeading, AdfAdvancedSettings adfAdvancedSettingsItem, string group, bool isSubItem, bool isUndoChanges)
        {
            try
            {
                // There are two layouts. A sub-item encodes OptionsBarcode without its last four
                // characters, followed by OptionsValue, and its heading ends in " : True" or " :
                // False" from isUndoChanges. A top-level item encodes BarcodeString and uses
                // groupHeading + Title as its heading. For example, OptionsBarcode "ABCDEFGH" with
                // OptionsValue "12" gives the start prefix plus "ABCD12". An OptionsBarcode
                // shorter than four characters makes Substring throw, and the call returns false.
                if (adfAdvancedSettingsItem != null)
                {
                    string barcode = "";
                    ParamInfo infoItem = null;
                    if (isSubItem)
                    {
                        barcode = "^{STARTCODE B}^{FNC3}" + adfAdvancedSettingsItem.OptionsBarcode.Substring(0, adfAdvancedSettingsItem.OptionsBarcode.Length - 4) + adfAdvancedSettingsItem.OptionsValue;

                        //paramInfo
                        paramID++;
                        infoItem = new ParamInfo(paramID, adfAdvancedSettingsItem.OptionsName + " : " + isUndoChanges.ToString(), adfAdvancedSettingsItem.OptionsName + " : " + isUndoChanges.ToString(), adfAdvancedSettingsItem.OptionsValue, adfAdvancedSettingsItem.BarcodeString, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);
                    }
                    else
                    {
                        barcode = "^{STARTCODE B}^{FNC3}" + adfAdvancedSettingsItem.BarcodeString;

                        //paramInfo
                        paramID++;
                        infoItem = new ParamInfo(paramID, groupHeading + adfAdvancedSettingsItem.Title, groupHeading + adfAdvancedSettingsItem.Title, adfAdvancedSettingsItem.Value, adfAdvancedSettingsItem.BarcodeString, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);
                    }

                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Senario 4-Barcode length Custom Entry (display issue- toggle between 2 and 4)
        /// </summary>
        public bool AddADFParam(string groupHeading, AdfAdvancedSettings adfAdvancedSettingsItem, string group, string customCharacters)
        {
            try
            {
                // The encoding is chosen in order. Text that already contains the prefixed "B+"
                // sequence is used as it is; text containing the item's BarcodeString becomes the
                // prefix plus BarcodeString, and an empty BarcodeString matches any text; anything
                // else becomes the prefix, "B" and the custom text. With no settings item, only
                // text containing "6C81+" is accepted, producing a line with empty value and code.
                // A null customCharacters throws on Contains and is logged.
                string barcode = "";
                ParamInfo infoItem = null;

                // Construct the barcode directly if Adf advanced settings is not null else use the customCharacters directly for the barcode.
                if (adfAdvancedSettingsItem != null)
                {
                    //fix to handle multiple frequency values chars of 1st and 2nd
                    if (customCharacters.Contains("^{STARTCODE B}^{FNC3}B+"))
                    {
                        barcode = customCharacters;
                    }
                    else if (customCharacters.Contains(adfAdvancedSettingsItem.BarcodeString))
                    {
                        barcode = "^{STARTCODE B}^{FNC3}" + adfAdvancedSettingsItem.BarcodeString;
                    }
                    else
                    {
                        barcode = "^{STARTCODE B}^{FNC3}B" + customCharacters;
                    }
                    //paramInfo
                    paramID++;
                    infoItem = new ParamInfo(paramID, groupHeading, groupHeading, adfAdvancedSettingsItem.Value, adfAdvancedSettingsItem.BarcodeString, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else if (customCharacters.Contains("6C81+"))
                {
                    barcode = "^{STARTCODE B}^{FNC3}" + customCharacters;

                    //paramInfo
                    paramID++;
                    infoItem = new ParamInfo(paramID, groupHeading, groupHeading, "", "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);

                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds an ADF criteria section line with its barcode encoding.
        /// </summary>
        public bool AddADFParam(string groupHeading, string criteriaSectionEncoding, string group)
        {
            try
            {
                // A null or empty encoding is refused before any state changes. Otherwise the raw
                // encoding is kept as the line's code and the prefixed form as its barcode.
                if(!string.IsNullOrEmpty(criteriaSectionEncoding))
                {
                    string barcode = "";
                    ParamInfo infoItem = null;
                    barcode = "^{STARTCODE B}^{FNC3}" + criteriaSectionEncoding;

                    //paramInfo
                    paramID++;
                    infoItem = new ParamInfo(paramID, groupHeading, groupHeading, "", criteriaSectionEncoding, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);

                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds an ADF line with the given heading and barcode to the configuration barcode.
        /// </summary>
        private void AddToConfigBarcode(ParamInfo infoItem, string groupHeading, AdfCriteriaItem targetItem, string group, string adfBarcode, string EncodingPrefix)
        {
            // Shared tail for the AdfCriteriaItem overload. The infoItem argument is replaced
            // immediately, so whatever the caller passes has no effect. The value comes from
            // targetItem.Value and the code is empty. There is no try here: a throw reaches the
            // caller's catch, which logs it and returns false.
            paramID++;
            infoItem = new ParamInfo(paramID, groupHeading, groupHeading, targetItem.Value, "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, adfBarcode);
            infoItem.ParamStartBarcodePrefixForAdfLength = EncodingPrefix;
            infoItem.ItemIndex = paramID;
            infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
            configBarcode.Add(paramID.ToString(), infoItem);
            lineList[LineCount] = infoItem;
            totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
            LineCount++;
            totalBarcodeParamCount++;
        }
        /// <summary>
        /// Turns one ADF criteria item into one or more lines, choosing the layout by
        /// targetItem.GroupId. Length items (200), and match-string items (400) that have a
        /// BarcodeValuePrefix, add their lines through AddToConfigBarcode and return early. All
        /// other paths fall through to the shared tail, which adds a single line encoded with
        /// lenString.
        /// </summary>
        public bool AddADFParam(AdfCriteriaItem targetItem, string group, string lengthFormat, List<string> formattedChars, bool isAdf2Rule)
        {
            //Support for up to 3 digit character for length rule.

            string adfBarcode = string.Empty;
            ParamInfo infoItem = null;
            int lenFormat = -1;

            // "X2" pads digits to three places and any other format to four, so a length of 7
            // becomes "007" under X2 and "0007" otherwise.
            if (lengthFormat == "X2")
            {
                lenFormat = 3;
            }
            else
            {
                lenFormat = 4;
            }

            try
            {
                // Default encoding. Groups 300 and 500 to 800 use it unchanged, and so does any
                // unlisted GroupId, which also leaves the heading empty.
                string lenString = "^{STARTCODE B}^{FNC3}" + targetItem.BarcodeString;
                // If Convert cannot turn GroupId into an int, it throws; the catch then returns
                // false and nothing is added.
                int groupId = Convert.ToInt32(targetItem.GroupId);

                string tmpchar = string.Empty;
                string tmpval = string.Empty;

                switch (groupId)
                {
                    case 200:
                        //80_200 - ADF Advanced Settings
                        adfBarcode = NGReportGenRes.BarcodeLengthPrefixTitle + targetItem.Title;

                        // With a value prefix, each digit of the padded length is appended after
                        // that prefix, one pair per digit. A range of 4 and 12 under X2 becomes
                        // "004012", encoded as prefix+"0", prefix+"0", prefix+"4" and so on for
                        // six pairs, and the heading gains "4", the AndWordConnector text and
                        // "12".
                        if (!string.IsNullOrEmpty(targetItem.BarcodeValuePrefix))
                        {
                            //handling case for length as 1
                            if (targetItem.CurrentValueList.Count == 2)
                            {
                                adfBarcode += " " + targetItem.CurrentValueList[0].ToString() + NGReportGenRes.AndWordConnector + targetItem.CurrentValueList[1].ToString();
                                tmpval = targetItem.CurrentValueList[0].ToString().PadLeft(lenFormat, '0') + targetItem.CurrentValueList[1].ToString().PadLeft(lenFormat, '0');
                            }
                            else
                            {
                                // A single value of -1 is left out of the heading, but it is still
                                // padded and encoded.
                                if (targetItem.CurrentValue != -1)
                                {
                                    adfBarcode += " " + targetItem.CurrentValue.ToString();
                                }
                                tmpval = targetItem.CurrentValue.ToString().PadLeft(lenFormat, '0');
                            }

                            for (int j = 0; j < tmpval.Length; j++)
                            {
                                tmpchar = targetItem.BarcodeValuePrefix + tmpval.Substring(j, 1);
                                lenString = lenString + tmpchar;
                            }

                            // Lines for this group carry "N5" as their start prefix; the new
                            // ParamInfo passed here is replaced inside AddToConfigBarcode.
                            AddToConfigBarcode(new ParamInfo(), adfBarcode, targetItem, group, lenString, "N5");                            
                        }
                        else
                        {
                            // Without a value prefix, the length goes through the five-argument
                            // string overload. That overload receives the literal "ADF CODE
                            // LENGTH" as its group and 4 as its parameter group, so GetADFBarcode
                            // builds the encoding.
                            AddADFParam(NGReportGenRes.CodeLength, NGReportGenRes.CodeLength + ": " + targetItem.CurrentValue.ToString(), targetItem.CurrentValue.ToString(), "ADF CODE LENGTH", 4);
                        }

                        // Both length layouts return here, so the shared tail below never adds a
                        // second line for group 200.
                        return true;

                    case 400:
                        //80_400 - String to Match


                        tmpval = string.Empty;
                        infoItem = null;

                        adfBarcode = NGReportGenRes.StringToMatchPrefixTitle + targetItem.StringToMatchDisplayValue + " " + targetItem.Title + " ";
                        string hexString = string.Empty;

                        // Prefix path: one line for the optional count, one line per byte of
                        // StringToMatch, then an end-of-message line, all added through
                        // AddToConfigBarcode.
                        if (!string.IsNullOrEmpty(targetItem.BarcodeValuePrefix))
                        {
                            // Only items whose Value is "9" or "FF1A" carry a count. For other
                            // items tmpval stays empty, and the first line holds just the default
                            // encoding.
                            if (targetItem.Value == "9" || targetItem.Value == "FF1A")
                            {
                                adfBarcode += targetItem.CurrentValue.ToString();
                                tmpval = targetItem.CurrentValue.ToString().PadLeft(lenFormat, '0');
                            }

                            if (!string.IsNullOrEmpty(tmpval))
                            {
                                // Each padded digit is preceded by a literal "A" here, not by
                                // BarcodeValuePrefix, so a count of 25 under X4 becomes
                                // "A0A0A2A5".
                                for (int i = 0; i < tmpval.Length; i++)
                                {
                                    //It will be only up to 4 chars. Revisit when we have more than 2 chars support.
                                    tmpchar = "A" + tmpval.Substring(i, 1);
                                    lenString = lenString + tmpchar;
                                }
                            }

                            AddToConfigBarcode(infoItem, adfBarcode, targetItem, group, lenString, "N5");

                            hexString = string.Empty;
                            // Bytes come from the windows-1252 code page, and characters outside
                            // it go through that encoding's fallback. Each byte gets its own line,
                            // and formattedChars[i] supplies that line's heading, so
                            // formattedChars must hold at least as many entries as there are bytes
                            // or the index throws.
                            byte[] asciiBytes = System.Text.Encoding.GetEncoding("windows-1252").GetBytes(targetItem.StringToMatch);

                            for (int i = 0; i < asciiBytes.Length; i++)
                            {
                                adfBarcode = adfBarcode = formattedChars[i];
                                // toHexStr receives the byte's decimal text, for example "65" for
                                // 'A'. The line's encoding is the start prefix, then
                                // BarcodeValuePrefix, then that result.
                                string intResult = asciiBytes[i].ToString();
                                hexString = "^{STARTCODE B}^{FNC3}" + targetItem.BarcodeValuePrefix + ParamBarcodes.toHexStr(intResult);
                                AddToConfigBarcode(infoItem, adfBarcode, targetItem, group, hexString, string.Empty);
                            }
                            tmpval = "^{STARTCODE B}^{FNC3}B+";
                            // Under isAdf2Rule the end line is added only for short strings: fewer
                            // than 30 bytes under X4, or fewer than 10 under X2. A 12-byte string
                            // gets it under X4 but not under X2, and any other format gets none.
                            // Without the flag the end line is always added.
                            if (isAdf2Rule) 
                            {                                  
                                // 20 character rule source encoding does not have(it has 2 characters and this should not be part of STRMATCH.                                 
                                if (lengthFormat == "X4" && asciiBytes.Length < 30)// lenString format is different for STRMATCH and CRMATCH                                 
                                {                                     
                                    AddToConfigBarcode(infoItem, NGReportGenRes.EndOfMessage, targetItem, group, tmpval, string.Empty);                                 
                                }                                 
                                else if (lengthFormat == "X2" && asciiBytes.Length < 10)                                 
                                {                                     
                                    AddToConfigBarcode(infoItem, NGReportGenRes.EndOfMessage, targetItem, group, tmpval, string.Empty);                                 
                                }
                            }
                            else                              
                            { 
                                AddToConfigBarcode(infoItem, NGReportGenRes.EndOfMessage, targetItem, group, tmpval, string.Empty);                              
                            }  
                            return true;
                        }

                        // Prefix-free path: builds one compact encoding from Value, an optional
                        // count and the string length, both formatted with lengthFormat, followed
                        // by the hex of each ASCII byte. With "X2", a count of 10 formats as "0A",
                        // and a 3-character string adds "03".
                        lenString = targetItem.Value;

                        if (targetItem.Value == "9" || targetItem.Value == "FF1A")
                        {
                            lenString = lenString + targetItem.CurrentValue.ToString(lengthFormat);
                            adfBarcode = adfBarcode + " " + targetItem.CurrentValue.ToString();
                        }

                        lenString = lenString + targetItem.StringToMatch.Length.ToString(lengthFormat);

                        hexString = "";
                        // Encoding.ASCII turns any character above 127 into '?', unlike the
                        // windows-1252 path above.
                        byte[] stringBytes = System.Text.Encoding.ASCII.GetBytes(targetItem.StringToMatch);

                        for (int i = 0; i < stringBytes.Length; i++)
                        {
                            string intResult = stringBytes[i].ToString();
                            hexString = hexString + ParamBarcodes.toHexStr(intResult);
                        }

                        lenString = lenString + hexString;
                        // The rule length is derived from the character count of everything built
                        // so far, and it is placed between the fixed "6C1" text and that content.
                        string ruleLength = ParamBarcodes.CalcADFStringRuleLen(lenString.Length);

                        lenString = "^{STARTCODE B}^{FNC3}6C1" + ruleLength + lenString;

                        // Breaks out to the shared tail, which stores lenString under the heading
                        // built above.
                        break;
                    case 500:
                        adfBarcode = NGReportGenRes.CharacterSetPrefixTitle + targetItem.Title;
                        break;
                    case 600:
                        adfBarcode = NGReportGenRes.TriggerModePrefixTitle + targetItem.Title;
                        break;
                    case 300:
                        adfBarcode = NGReportGenRes.CommProtPrefixTitle + targetItem.Title;
                        break;
                    case 700:
                        // Rule-set headings also show the custom rule set name in parentheses.
                        adfBarcode = NGReportGenRes.RuleSetPrefixTitle + targetItem.Title + " (" + targetItem.CustomRuleSetName + ")";
                        break;
                    case 800:
                        adfBarcode = targetItem.Title;
                        break;
                }
                //paramInfo
                paramID++;
                // Shared tail for every group that breaks out of the switch. It adds one line
                // whose value is targetItem.Value and whose encoding is lenString: either the
                // default built at the start, or the match encoding from group 400.
                infoItem = new ParamInfo(paramID, adfBarcode, adfBarcode, targetItem.Value, "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, lenString);
                infoItem.ItemIndex = paramID;
                infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(ADFKeyCode adfKeyCode, string paramNameID, string NameDesc, string group, bool changed, string scannerFamily, bool genBarcode, BarcodeGenerator bGen)
        {
            try
            {
                // A key code line is typed HEX; its description is DescriptionTextID as text and
                // its code is paramNameID. The encoding uses ADFValue for both value arguments
                // and, as in AddParam, needs both genBarcode and a generator.
                if (adfKeyCode != null)
                {
                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, NameDesc, adfKeyCode.DescriptionTextID.ToString(), adfKeyCode.ADFValue.ToString(), paramNameID, GlobalEnumerations.NGParaDataType.HEX, ParamGroup.AdvancedDataFormatting, group, changed, "");
                    if (genBarcode && (bGen != null))
                    {
                        string barcodeEncoding = ParamBarcodes.GetBarcodeEncoding(NameDesc, paramNameID, adfKeyCode.ADFValue.ToString(), adfKeyCode.ADFValue.ToString(), GlobalEnumerations.NGParaDataType.HEX, scannerFamily);
                        infoItem.ParamEncoding = barcodeEncoding;
                        infoItem.ParamEncodingImage = bGen.GenerateBarcodeImageSource(barcodeEncoding);
                        infoItem.ItemIndex = paramID;
                    }
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }


        public bool AddADFDescParam(string desc, string group, int ADFParamGroup)
        {
            try
            {

                //paramInfo
                paramID++;
                // Adds a heading-only line: desc fills both heading and description, with no
                // value, code or encoding, yet it still counts toward totalBarcodeParamCount.
                ParamInfo infoItem = new ParamInfo(paramID, desc, desc, "", "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, "");
                infoItem.ItemIndex = paramID;
                infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(string rule, string ruleValue, string group, int ADFParamGroup)
        {
            try
            {
                string barcode = "";
                // Parameter group 5 treats ruleValue as a finished encoding, while other groups
                // ask GetADFBarcode for one. Only an exactly empty result from either source
                // rejects the line with false.
                if (ADFParamGroup == 5)
                {
                    barcode = ruleValue;
                }
                else
                {
                    barcode = ParamBarcodes.GetADFBarcode(rule, ruleValue, ADFParamGroup);
                }

                if (barcode != "")
                {
                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, rule, rule, ruleValue, rule, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddADFParam(string rule, string ruleDesc, string ruleValue, string group, int ADFParamGroup)
        {
            try
            {
                // Same as the previous overload, except that the heading and description come from
                // ruleDesc; rule is still the code and the GetADFBarcode input.
                string barcode = "";
                if (ADFParamGroup == 5)
                {
                    barcode = ruleValue;
                }
                else
                {
                    barcode = ParamBarcodes.GetADFBarcode(rule, ruleValue, ADFParamGroup);
                }

                if (barcode != "")
                {
                    //paramInfo
                    paramID++;
                    ParamInfo infoItem = new ParamInfo(paramID, ruleDesc, ruleDesc, ruleValue, rule, GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.AdvancedDataFormatting, group, false, barcode);
                    infoItem.ItemIndex = paramID;
                    infoItem.ParameterSubCategory = ParamSubCategory.ADF_PREFIX_SUFFIX;
                    configBarcode.Add(paramID.ToString(), infoItem);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        //Adding new parameter items to the list
        public bool AddCableConnParam(string parameterID, string paramName, string paramValue, string paramValueDesc, GlobalEnumerations.NGParaDataType datatype, string category, string categoryDesc, string subCategory, bool changed, string encoding)
        {
            try
            {
                //paramInfo
                paramID++;
                // Cable connection lines go into ParamGroup.CommunicationSettings with
                // categoryDesc in the category position. The raw category code and subCategory are
                // kept on separate properties, and parameterID becomes the line's code next to the
                // caller's finished encoding.
                ParamInfo infoItem = new ParamInfo(paramID, paramName, paramValueDesc, paramValue, parameterID, datatype, ParamGroup.CommunicationSettings, categoryDesc, changed, encoding);
                infoItem.ParamCategoryCode = category;
                infoItem.ParamSubGroup = subCategory;
                infoItem.ItemIndex = paramID;
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddCustomParam(string paramName, string paramValue, string groupCategory, ParamGroup pGroup, int displayHeight)
        {
            try
            {
                //paramInfo
                paramID++;
                // Custom lines use the caller's displayHeight for both the item and the running
                // total, so a height of 60 adds 60 rather than DEFAULT_ELEMENT_HEIGHT. These lines
                // are not counted as barcode lines, and paramName fills the heading, description
                // and code.
                ParamInfo infoItem = new ParamInfo(paramID, paramName, paramName, paramValue, paramName, GlobalEnumerations.NGParaDataType.NUMBER, pGroup, groupCategory, false, "");
                infoItem.DisplayHeight = displayHeight;
                infoItem.ItemIndex = paramID;
                configBarcode.Add(paramID.ToString(), infoItem);
                totalParamHeight += displayHeight;
                lineList[LineCount] = infoItem;
                LineCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ensure that tone file details are included in the output of the Configuration Report so the user can know which
        /// sound file was downloaded into the scanner.
        /// </summary>
        public void AddScanToneDetails()
        {
            try
            {
                // Nothing is added when the dictionary is null or empty. For each entry, two
                // 20-high lines go under ParamGroup.ScanToneDetails: ScanToneName + ": " + the
                // key, and the size as Value / 1024 with integer division, so 2560 shows as "2 KB"
                // and 900 as "0 KB". None of these lines count toward totalBarcodeParamCount.
                if (scanToneList != null && scanToneList.Count > 0)
                {
                    int loopCount = 0;
                    ParamInfo infoItem;
                    foreach (KeyValuePair<string, int> dicEntry in scanToneList)
                    {
                        loopCount++;
                        paramID++;

                        infoItem = new ParamInfo(paramID, "", "", ScanToneName + ": " + dicEntry.Key.ToString(), "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.ScanToneDetails, "Custom Tone Settings:", false, "");
                        infoItem.DisplayHeight = 20;
                        infoItem.ItemIndex = paramID;
                        configBarcode.Add(paramID.ToString(), infoItem);
                        totalParamHeight += 20;
                        lineList[LineCount] = infoItem;
                        LineCount++;

                        paramID++;
                        infoItem = new ParamInfo(paramID, "", "", "Scan Tone File Size: " + (dicEntry.Value / 1024).ToString() + " KB", "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.ScanToneDetails, "Custom Tone Settings:", false, "");
                        infoItem.DisplayHeight = 20;
                        infoItem.ItemIndex = paramID;
                        configBarcode.Add(paramID.ToString(), infoItem);
                        totalParamHeight += 20;
                        lineList[LineCount] = infoItem;
                        LineCount++;

                        //only add one warning to last item of scanToneParamList parameters because when loop content shared by all cells.
                        if (loopCount == scanToneList.Count)
                        {
                            // The warning follows only the last entry, and only if it has more
                            // than 50 characters and a space. A warning split at its first space
                            // from index 50 on becomes two 5-high lines, the first starred. One
                            // with no space at or after index 50 becomes a single starred line of
                            // DEFAULT_ELEMENT_HEIGHT.
                            if (ScanTone_warningtext != null && ScanTone_warningtext.Length > 50 && (ScanTone_warningtext.Contains(" ")))
                            {
                                List<string> warningList = new List<string>();
                                int indexOfSpace = ScanTone_warningtext.IndexOf(' ', 50, ScanTone_warningtext.Length - 50);
                                if (indexOfSpace > 0)
                                {
                                    warningList.Add(ScanTone_warningtext.Substring(0, indexOfSpace));
                                    warningList.Add(ScanTone_warningtext.Substring(indexOfSpace + 1, ScanTone_warningtext.Length - (indexOfSpace + 2)));

                                    paramID++;
                                    infoItem = new ParamInfo(paramID, "", "", "*" + warningList[0], "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.ScanToneDetails, "Custom Tone Settings", false, "");
                                    infoItem.DisplayHeight = 5;
                                    infoItem.ItemIndex = paramID;
                                    configBarcode.Add(paramID.ToString(), infoItem);
                                    totalParamHeight += 5;
                                    lineList[LineCount] = infoItem;
                                    LineCount++;

                                    paramID++;
                                    infoItem = new ParamInfo(paramID, "", "", warningList[1], "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.ScanToneDetails, "Custom Tone Settings", false, "");
                                    infoItem.DisplayHeight = 5;
                                    infoItem.ItemIndex = paramID;
                                    configBarcode.Add(paramID.ToString(), infoItem);
                                    totalParamHeight += 5;
                                    lineList[LineCount] = infoItem;
                                    LineCount++;
                                }
                                else
                                {
                                    warningList.Add(ScanTone_warningtext);

                                    paramID++;
                                    infoItem = new ParamInfo(paramID, "", "", "*" + warningList[0], "", GlobalEnumerations.NGParaDataType.NUMBER, ParamGroup.ScanToneDetails, "Custom Tone Settings", false, "");
                                    infoItem.DisplayHeight = DEFAULT_ELEMENT_HEIGHT;
                                    infoItem.ItemIndex = paramID;
                                    configBarcode.Add(paramID.ToString(), infoItem);
                                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                                    lineList[LineCount] = infoItem;
                                    LineCount++;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                // A failure partway through leaves the lines already added in place and is only
                // logged.
                ReporterUtil.LogError(exc.ToString(), exc);
            }
        }


        public bool AddDLParam(string paramName, string paramValue, string groupCategory, string subGroupCategory, ParamGroup pGroup, int displayHeight, GlobalEnumerations.DLFieldTypes dlParamFieldType)
        {
            try
            {
                //paramInfo
                paramID++;
                // Like AddCustomParam, but the DL field type is recorded and subGroupCategory is
                // stored in ParamSubGroup. The height is caller-supplied and the barcode count is
                // left unchanged.
                ParamInfo infoItem = new ParamInfo(paramID, paramName, paramName, paramValue, paramName, GlobalEnumerations.NGParaDataType.NUMBER, pGroup, groupCategory, false, "");
                infoItem.DisplayHeight = displayHeight;
                infoItem.ItemIndex = paramID;
                infoItem.DlParamFieldType = dlParamFieldType;
                //added for sorting purpose
                infoItem.ParamSubGroup = subGroupCategory;
                configBarcode.Add(paramID.ToString(), infoItem);
                totalParamHeight += displayHeight;
                lineList[LineCount] = infoItem;
                LineCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddUDIParam(string paramName, string paramDes, string groupCategory, ParamGroup pGroup, ParamSubCategory subCategory)
        {
            try
            {
                //paramInfo
                ParamInfo infoItem = new ParamInfo(paramID, paramName, paramDes, "", "", GlobalEnumerations.NGParaDataType.NUMBER, pGroup, groupCategory, false, "");
                // Adds a name-and-description line tagged with the given subcategory. It has no
                // value or encoding, uses DEFAULT_ELEMENT_HEIGHT and counts toward
                // totalBarcodeParamCount.
                infoItem.ItemIndex = paramID;
                infoItem.ParameterSubCategory = subCategory;
                paramID++;
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        public bool AddUDIParam(string paramName, string paramValue, string groupCategory, string subGroupCategory, ParamGroup pGroup, int displayHeight, GlobalEnumerations.UDIFieldCategories fieldCategory)
        {
            try
            {
                //paramInfo
                ParamInfo infoItem = new ParamInfo(paramID, paramName, "", paramValue, paramName, GlobalEnumerations.NGParaDataType.NUMBER, pGroup, groupCategory, false, "");
                // Value line with a caller-supplied height and field category, an empty
                // description, and paramName doubling as the code. It does not count toward
                // totalBarcodeParamCount.
                infoItem.DisplayHeight = displayHeight;
                infoItem.ItemIndex = paramID;
                infoItem.UDIParamFieldCategory = fieldCategory;
                //added for sorting purpose
                infoItem.ParamSubGroup = subGroupCategory;
                paramID++;
                configBarcode.Add(paramID.ToString(), infoItem);
                totalParamHeight += displayHeight;
                lineList[LineCount] = infoItem;
                LineCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }


        public bool AddPLIParam(string paramName, string paramDes, string groupCategory, string subGroupCategory, ParamGroup pGroup, ParamSubCategory subCategory)
        {
            try
            {
                //paramInfo
                ParamInfo infoItem = new ParamInfo(paramID, paramName, paramDes, "", "", GlobalEnumerations.NGParaDataType.NUMBER, pGroup, groupCategory, false, "");
                // Same as the five-argument AddUDIParam, plus subGroupCategory stored in
                // ParamSubGroup. It is counted as a barcode line and uses the default height.
                infoItem.ItemIndex = paramID;
                infoItem.ParameterSubCategory = subCategory;
                infoItem.ParamSubGroup = subGroupCategory;

                paramID++;
                configBarcode.Add(paramID.ToString(), infoItem);
                lineList[LineCount] = infoItem;
                totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                LineCount++;
                totalBarcodeParamCount++;
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the stored item with the given id.
        /// </summary>
        public bool UpdateItem(int propID, ParamInfo pInfo)
        {
            try
            {
                // Searches only the filled part of lineList for a line whose ItemID equals propID,
                // then replaces the hashtable entry under that same id text. lineList keeps the
                // old object, so GetItem and GetParamItem still return it while getData sees
                // pInfo. Returns false when no line matches.
                for (int i = 0; i < LineCount; i++)
                {
                    ParamInfo pi = lineList[i];
                    if (propID == pi.ItemID)
                    {
                        configBarcode[propID.ToString()] = pInfo;
                        return true;
                    }
                }



            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
            }
            return false;
        }

        /// <summary>
        /// Get the number of line items
        /// </summary>
        public int GetCount
        {
            // Positions 0 through this value minus one are the ones GetItem can meaningfully read.
            get { return LineCount; }
        }

        /// <summary>
        /// Get the selected item
        /// </summary>
        public ParamInfo GetItem(int pos)
        {
            // There is no bounds check. Positions from LineCount to 999 return null or, after
            // ClearLineList, an item from an earlier report, and 1000 or more throw.
            return lineList[pos];
        }

        /// <summary>
        /// Get the selected item
        /// </summary>
        public Parameter GetParamItem(int pos)
        {
            paramID++;
            // Builds a new Parameter from the stored line, copying ItemID, ItemDataType as text,
            // ItemPermission and paramValue into a fresh ParameterValue, so changing the returned
            // CurrentValue.Value does not alter the stored line.
            ParamInfo item = lineList[pos];
            ParameterValue pv = new ParameterValue();
            pv.Value = item.paramValue;
            Parameter sp = new Parameter();
            sp.ID = item.ItemID.ToString();
            sp.DataType = item.ItemDataType.ToString();
            sp.Permission = item.ItemPermission;
            sp.CurrentValue = pv;
            return sp;
        }

        /// <summary>
        /// Change a parameter value
        /// </summary>
        public bool ChangeParam(string ParamCode, string ParamValue)
        {
            try
            {
                // Walks keys "1" up to the current paramID in order and updates the first line
                // whose paramCode matches exactly; a missing key reads as null from the Hashtable
                // and is skipped. The change lands on the shared ParamInfo object, so GetItem sees
                // it too unless UpdateItem swapped that entry. Returns false when no code matches.
                for (int i = 1; i <= paramID; i++)
                {
                    if (configBarcode[i.ToString()] != null && ((ParamInfo)(configBarcode[i.ToString()])).paramCode == ParamCode)
                    {
                        ((ParamInfo)(configBarcode[i.ToString()])).paramValue = ParamValue;
                        return true;
                    }
                }
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
            }
            
            return false;
        }

        public long TotalParamHeight
        {
            // Every add raises this total and ClearLineList sets it back to 0; the setter lets
            // callers adjust it directly.
            get { return totalParamHeight; }
            set { totalParamHeight = value; }
        }

        public bool ShowScanToneMessage
        {
            get { return showScanToneMessage; }
            set { showScanToneMessage = value; }
        }

        public Dictionary<string, int> ScanToneList
        {
            // The setter replaces the dictionary that both tone methods iterate. Both methods
            // tolerate null and then add no tone lines.
            get { return scanToneList; }
            set { scanToneList = value; }
        }

        public void SetToneDetails(Parameter sp, ParamGroup group, string ParamCat, string ToneName, string warningtext)
        {
            // Adds two lines per tone entry, built from sp with changed set to true and
            // ShowChangedSymbol off: a name line with ItemName ToneName and the key as
            // Description, and a size line showing Value / 1024 + " KB". Every id is recorded in
            // ScanToneParamIds. Unlike AddScanToneDetails, these lines use DEFAULT_ELEMENT_HEIGHT
            // and count as barcode lines, and this loop has no try, so a failure propagates to the
            // caller.
            if (scanToneList != null && scanToneList.Count > 0)
            {
                ParamInfo infoItem;
                foreach (KeyValuePair<string, int> dicEntry in scanToneList)
                {
                    paramID++;
                    infoItem = new ParamInfo(sp, group, ParamCat, true);
                    infoItem.ItemIndex = paramID;
                    infoItem.ItemName = ToneName;
                    infoItem.ShowChangedSymbol = false;
                    infoItem.Description = dicEntry.Key.ToString();
                    configBarcode.Add(paramID.ToString(), infoItem);
                    ScanToneParamIds.Add(paramID);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;

                    paramID++;
                    infoItem = new ParamInfo(sp, group, ParamCat, true);
                    infoItem.ItemIndex = paramID;
                    infoItem.ItemName = NGReportGenRes.ScanToneFileSize;
                    infoItem.ShowChangedSymbol = false;
                    infoItem.Description = (dicEntry.Value / 1024).ToString() + " KB";
                    configBarcode.Add(paramID.ToString(), infoItem);
                    ScanToneParamIds.Add(paramID);
                    lineList[LineCount] = infoItem;
                    totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                    LineCount++;
                    totalBarcodeParamCount++;
                }

                // The warning's id is taken here even if no warning line follows, in which case
                // the next id skips a number.
                paramID++;
                try
                {
                    //Added new line after Custom tone warning message
                    if (warningtext != null && warningtext.Length > 50 && (warningtext.Contains(" ")))
                    {
                        // A long warning with a space at or after index 50 becomes one starred
                        // line, with its two parts joined by Environment.NewLine; otherwise the
                        // whole text is starred on one line. Warnings of 50 characters or fewer,
                        // or without spaces, add nothing, and the warning line is not counted as a
                        // barcode line.
                        List<string> warningList = new List<string>();

                        //index of space after 50th char in warningtext value
                        int indexOfSpace = warningtext.IndexOf(' ', 50, warningtext.Length - 50);
                        if (indexOfSpace > 0)
                        {
                            warningList.Add(warningtext.Substring(0, indexOfSpace));
                            warningList.Add(warningtext.Substring(indexOfSpace + 1, warningtext.Length - (indexOfSpace + 2)));

                            infoItem = new ParamInfo(sp, group, ParamCat, true);
                            infoItem.ItemIndex = paramID;
                            infoItem.ItemName = "";
                            infoItem.Description = "*" + warningList[0] + System.Environment.NewLine + warningList[1];
                            infoItem.ShowChangedSymbol = false;
                            configBarcode.Add(paramID.ToString(), infoItem);
                            ScanToneParamIds.Add(paramID);
                            lineList[LineCount] = infoItem;
                            totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                            LineCount++;
                        }
                        else
                        {
                            warningList.Add(warningtext);

                            infoItem = new ParamInfo(sp, group, ParamCat, true);
                            infoItem.ItemIndex = paramID;
                            infoItem.ItemName = "";
                            infoItem.Description = "*" + warningList[0];
                            infoItem.ShowChangedSymbol = false;
                            configBarcode.Add(paramID.ToString(), infoItem);
                            ScanToneParamIds.Add(paramID);
                            lineList[LineCount] = infoItem;
                            totalParamHeight += DEFAULT_ELEMENT_HEIGHT;
                            LineCount++;
                        }
                    }
                }
                catch (Exception)
                { }
            }
        }

        public int TotalBarcodeParamCount
        {
            // Settable like TotalParamHeight; because only the counting add paths raise it, it can
            // be lower than GetCount.
            get { return totalBarcodeParamCount; }
            set { totalBarcodeParamCount = value; }
        }

        /// <summary>
        /// Get data object from this class.
        /// </summary>
        /// <returns>class object</returns>
        public Hashtable getData()
        {
            // Returns the live table, not a copy: changes a caller makes to it alter this object's
            // entries, and ClearLineList empties the table the caller holds.
            return configBarcode;
        }

        /// <summary>
        /// Static table of five rows, each pairing a numeric code as text with a symbology category
        /// label. [i,0] is the code and [i,1] the label; for example, [2,1] is "Code39".
        /// </summary>
        public static string[,] ParamCatagory = new string[,]{
				{"0","UPC EAN"},
				{"1","Code128"},
				{"2","Code39"},
				{"3","PDF"},
                {"4","Other Symbologies"}};
    }
}
