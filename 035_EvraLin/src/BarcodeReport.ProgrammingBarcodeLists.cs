/*
 * Builds the lists of DataMatrix or PDF417 programming barcodes that carry a scanner's
 * configuration, and holds the size and capacity settings that govern them.
 * GenerateDataMatrixBarcodeList and GeneratePDFBarcodeList clear their list and call
 * GenerateBarcodeList. That method walks ConfigParamBarcodes from the current barcodeNum and turns
 * each parameter into setting, scan-code, ADF-rule, command or binary fragments through
 * ParamBarcodes. Fragments build up into one barcode string until the character limit for the
 * chosen symbology is passed or a terminating parameter group appears; the string and any binary
 * buffers then become BarcodeData entries. Fields such as barcodeNum, TotalGenBarcodes,
 * Gen2DComplete and the once-only flags for prefix/suffix and rule-set commands carry state across
 * barcodes and across calls.
 */
using MeltaLor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Linq;

namespace EvraLin
{    
    public partial class BarcodeReport : Report
    {
        /// <summary>
        /// Selects which list is being built. GenerateBarcodeList uses it to pick the character
        /// limit and the FlexiScript chunk size, to decide whether PDF417 text-mode transitions are
        /// measured, and to choose which count field receives the final total.
        /// </summary>
        private enum BarcodeListType
        {
            DataMatrix,
            PDF417,
        }

        public bool DiagonalLayout
        {
            get { return diagonalLayout; }

            set 
            { 
                diagonalLayout = value; 
            }
        }

        /// <summary>
        /// Stored mil size with no side effects; unlike BarcodeHeight, setting it does not touch
        /// barcodeGenerator.
        /// </summary>
        public int DefaultMilSize
        {
            get { return defaultMilSize; }

            set { defaultMilSize = value; }
        }
        
        /// <summary>
        /// Height in mils, kept separately from the scaled value that barcodeGenerator uses.
        /// </summary>
        public int BarcodeHeight
        {
            get
            {
                return barcodeMilHeight;
            }
            set
            {
                barcodeMilHeight = value;
                // Runs on every set, so barcodeGenerator must already exist. The mil height is
                // scaled through GetMilSizeScale and converted with an int cast before it reaches
                // the generator, keeping the two in step.
                barcodeGenerator.BarcodeHeight = (int)GetMilSizeScale(barcodeMilHeight);
            }
        }

        /// <summary>
        /// Keyed by string. The getter hands out the live dictionary, so a caller's edits change
        /// what this report holds, and the setter replaces the reference outright.
        /// </summary>
        public Dictionary<string, int> MaxBarcodeMilSizes
        {
            get { return maxBarcodeMilSizes; }

            set { maxBarcodeMilSizes = value; }
        }

        public Dictionary<string, int> MaxBarcodeHeights
        {
            get { return maxBarcodeHeights; }

            set { maxBarcodeHeights = value; }
        }

        /// <summary>
        /// Character limit for one PDF417 barcode. GenerateBarcodeList compares the assembled
        /// string length, plus any binary byte count, against it.
        /// </summary>
        public int MaxPDFChars
        {
            get { return maxPDFChars; }

            set { maxPDFChars = value; }
        }

        /// <summary>
        /// Character limit for one DataMatrix barcode. It also sets the chunk size for FlexiScript
        /// buffers in DataMatrix lists.
        /// </summary>
        public int MaxDataMatrixChars
        {
            get { return maxDataMatrixChars; }

            set { maxDataMatrixChars = value; }
        }

        public int Max1DConcatChars
        {
            get { return max1DConcatChars; }
            set { max1DConcatChars = value; }
        }

        public int Max1DChars
        {
            get { return max1DChars; }

            set { max1DChars = value; }
        }

        public List<MeltaLor.ProgrammingBarcodeType> SupportedBarcodeTypes
        {
            get { return supportedBarcodeTypes; }
            set { supportedBarcodeTypes = value; }
        }

        public bool SaveBarcodeImages
        {
            get { return saveBarcodeImages; }
            set { saveBarcodeImages = value; }
        }

        #region Barcode Programming Functions

        /// <summary>
        /// Returns the field itself, not a copy, so changes made by a caller show up in this
        /// report.
        /// </summary>
        public List<string> GetBarcodeTypes()
        {
            return tblBarcodeTypes;
        }

        /// <summary>
        /// Returns the live dictionary. Its values are objects, and GetBarcodeFormatMilSize expects
        /// milSizeInfo entries under decimal-string keys.
        /// </summary>
        public Dictionary<string, object> GetBarcodeFormats()
        {
            return tblBarcodeFormats;
        }

        /// <summary>
        /// Size used during barcode generation
        /// </summary>
        public int GetBarcodeFormatMilSize(int milSizeIndex)
        {
            try
            {
                // The index is looked up by its decimal string form, for example 3 becomes key
                // "3", and the stored object is cast to milSizeInfo. A missing key or an entry of
                // another type throws and lands in the catch.
                return ((milSizeInfo)tblBarcodeFormats[milSizeIndex.ToString()]).milSize;
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
            // Reached only after a logged exception. Callers must compare against
            // ReporterUtil.RESULT_FAIL to tell a failure from a real mil size.
            return ReporterUtil.RESULT_FAIL;
        }

        public void GenerateDataMatrixBarcodeList()
        {
            // Clearing first means the list holds only this run's barcodes. barcodeNum is not
            // reset here, so whatever value the caller left in it chooses the first parameter
            // read.
            DataMatrixBarcodeList.Clear();
            GenerateBarcodeList(BarcodeListType.DataMatrix, DataMatrixBarcodeList);
        }

        public void GeneratePDFBarcodeList()
        {
            // Same pattern as the DataMatrix list, but GenerateBarcodeList then uses MaxPDFChars
            // and may apply text-mode transitions during the length check.
            PDF417BarcodeList.Clear();
            GenerateBarcodeList(BarcodeListType.PDF417, PDF417BarcodeList);
        }

        /// <summary>
        /// Packs consecutive parameters into as many barcodes as the character limit requires. The
        /// outer loop produces one barcode per pass, and the inner loop reads one parameter per
        /// pass at barcodeNum until the limit is hit or a terminating group is met. Exceptions are
        /// traced and swallowed, leaving the list with whatever had been added.
        /// </summary>
        private void GenerateBarcodeList(BarcodeListType listType, List<BarcodeData> barcodeList)
        {
            // Gen2DComplete ends the outer loop once a terminating group is met. It is also reset
            // after the loops so the next call can run.
            Gen2DComplete = false;
            TotalGenBarcodes = 0;
            // i rises once for each pass that adds to the list, so with barcodeCnt of 5 at most
            // four passes add barcodes before the loop stops.
            int i = 1;
            // first chooses where the ADF rule text goes in the next barcode: true puts it right
            // after programCodes, and false puts it after settings. It is reassigned from
            // currentParamInfo after each barcode.
            bool first = false;
            // These three guard flags live outside the outer loop, so each of the DL parsing,
            // FlexiScript and PLI buffers is added once per call, into the first barcode where its
            // encoding succeeds.
            bool firstDLParsing = false;
            bool firstFlexiScript = false;
            bool firstPLI = false;
            // Set only when an ADF rule cannot fit even when it starts a barcode; the caller can
            // read it after the early return below.
            Exceed2DbarcodeCapacity = false;

            // Limit for one barcode's content. For example, with MaxPDFChars of 1000 a PDF417
            // barcode closes once its string passes 1000 characters.
            int MaxAllowedChars = listType == BarcodeListType.DataMatrix ? MaxDataMatrixChars : MaxPDFChars;

            try
            {
                while (i < barcodeCnt && !Gen2DComplete)
                {
                    // Everything declared from here on starts empty for each new barcode.
                    // Fragments carry into the next barcode only through fields and the outer
                    // guard flags.
                    bool maxCapacityReached = false;
                    bool firstCodeFound = true;
                    // These flags tell the ParamBarcodes builders whether to start a new fragment
                    // string from empty or to extend the accumulated one passed back in.
                    bool firstSettingFound = true;
                    bool firstADFSettingFound = true;
                    bool streamButtonsFound = false;
                    // Snapshot taken when an ADF rule starts, so a rule that overflows can be
                    // rolled back as a whole into the next barcode.
                    int savedTotalGenBarcodes = 0;
                    int savedBarcodeNum = 0;
                    string savedAdfCurrentBarcode = string.Empty;
                    // settings, scanCodes and adfCurrentBarcode are accumulators handed back into
                    // ParamBarcodes on each call. Each command string holds at most one fixed
                    // command.
                    string settings = "";
                    string programCodes = "";
                    string adfCurrentBarcode = "";
                    string scanCodes = "";
                    string eraseAllRulesCommand = "";
                    string disableAllRuleSetsCommand = "";
                    string startUpCommands = "";
                    string postEnter5000CmdCommands = "";
                    string imageFooterCommands = "";
                    bool binaryParamValuesFound = false;
                    // binaryParamValues gathers array-parameter bytes into one binary buffer.
                    // binaryParamArrayValues holds FlexiScript chunks, and each chunk becomes its
                    // own barcode entry.
                    List<byte> binaryParamValues = new List<byte>();
                    List<byte[]> binaryParamArrayValues = new List<byte[]>();

                    // i does not change inside this loop, so it ends only on capacity or on a
                    // terminating group, unless i was already at barcodeCnt.
                    while (i < barcodeCnt && !maxCapacityReached && !streamButtonsFound)
                    {
                        // Parameters are addressed by barcodeNum in decimal string form, so
                        // barcodeNum also serves as the read position across barcodes and calls.
                        ParamInfo paramInfo = (ParamInfo)ConfigParamBarcodes[barcodeNum.ToString()];

                        // Parameters in these groups and subgroups are not encoded and are only
                        // traced. The capacity check and the barcodeNum advance below still run
                        // for them.
                        if (paramInfo.ParameterGroup == ParamGroup.DLP || paramInfo.ParamSubGroup == PREFERRED_SYMBOL_TITLE ||
                            (paramInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting && paramInfo.ParameterSubCategory == ParamSubCategory.MDF)
                            || paramInfo.ParameterGroup == ParamGroup.UDI || (paramInfo.ParameterGroup == ParamGroup.Symbologies && paramInfo.ParameterSubCategory == ParamSubCategory.PLI))
                        {
                            Trace.WriteLine("EvraLin::BarcodeReport:GenerateBarcodeList. Skip [attribute] - " + paramInfo.ItemID.ToString() + ", Name - " + paramInfo.ItemName + ", Value - " + paramInfo.paramValue);
                        }
                        else if (paramInfo.paramCode == 1000001.ToString())
                        {
                            // A scanner that reports IsRSM2 gets N592; any other scanner, or none,
                            // gets N591. Parameter code 1000001 does not become a setting at all.
                            var ddModel = scannerObj != null && scannerObj.IsRSM2 ? "N592" : "N591";

                            // barcodes different when default set
                            if (DefaultType == MeltaLor.GlobalEnumerations.BarcodeProgrammingDefaultTypes.SetDefaultParameters)
                            {
                                ddModel = "N591";
                            }

                            programCodes = ddModel;
                        }
                        else if (paramInfo.paramCode == 1000004.ToString())
                        {
                            var ddModel = scannerObj != null && scannerObj.IsRSM2 ? "N592" : "N591";

                            // barcodes different when default set
                            if (DefaultType == MeltaLor.GlobalEnumerations.BarcodeProgrammingDefaultTypes.SetDefaultParameters)
                            {
                                ddModel = "N591";
                            }

                            programCodes = ddModel;
                        }
                        else if (paramInfo.paramCode == 1000005.ToString())
                        {
                            // Whichever ordering is used, this command is placed at the very end
                            // of the barcode string.
                            postEnter5000CmdCommands = "N593".ToString();
                        }
                        else if (paramInfo.paramCode == "616") // enter 5000
                        {
                            // Only the code of 616 is hex-converted; its value is passed as is.
                            // The first setting starts a new settings string from empty, and later
                            // ones pass the accumulated string back in.
                            if (firstSettingFound)
                            {
                                settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), paramInfo.paramValue, paramInfo.paramValue, paramInfo.ItemDataType, true, "", false);
                                firstSettingFound = false;
                            }
                            else
                            {
                                settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), paramInfo.paramValue, paramInfo.paramValue, paramInfo.ItemDataType, false, settings, false);
                            }
                        }
                        else if (paramInfo.ParameterGroup == ParamGroup.CommunicationSettings)
                        {
                            // The split depends on the data section of the encoding, not on the
                            // parameter code.
                            string cbEncoding = ParamBarcodes.GetParamDataSection(paramInfo.ParamEncoding);

                            // Sections starting with N0, 1 or 2 become settings with hex-converted
                            // code and value; all others are appended as scan codes through
                            // GenericN5Rule.
                            if (cbEncoding.StartsWith("N0") || cbEncoding.StartsWith("1") || cbEncoding.StartsWith("2"))
                            {
                                if (firstSettingFound)
                                {
                                    settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue), paramInfo.ItemDataType, true, "", false);
                                    firstSettingFound = false;
                                }
                                else
                                {
                                    settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue), paramInfo.ItemDataType, false, settings, false);
                                }
                            }

                            else
                            {
                                if (firstCodeFound)
                                {
                                    scanCodes = ParamBarcodes.GenericN5Rule(cbEncoding, true, "", false);
                                    firstCodeFound = false;
                                }
                                else
                                {
                                    scanCodes = ParamBarcodes.GenericN5Rule(cbEncoding, false, scanCodes, false);
                                }
                            }
                        }
                        else   //hidden and active & pos/neg
                        {
                            // These groups take the generic setting path unless they sit under the
                            // preferred-symbol subgroup.
                            if (paramInfo.ParameterGroup == ParamGroup.Symbologies || paramInfo.ParameterGroup == ParamGroup.OtherSettings ||
                                paramInfo.ParameterGroup == ParamGroup.General || paramInfo.ParameterGroup == ParamGroup.ImageSettings)
                            {
                                if (paramInfo.ParamSubGroup != PREFERRED_SYMBOL_TITLE)
                                {
                                    if (firstSettingFound)
                                    {
                                        // Non-hidden array parameters are not text settings. Their
                                        // bytes, built with a 255 limit, join the binary buffer,
                                        // and firstSettingFound stays set because settings is
                                        // still empty.
                                        if (paramInfo.ItemDataType == GlobalEnumerations.NGParaDataType.ArrayData &&
                                            !ParamBarcodes.IsHiddenArrayParam(int.Parse(paramInfo.paramCode))) // not hidden param
                                        {
                                            byte[] bytes = null;

                                            // Bytes are taken only when the builder returns true;
                                            // on false this parameter adds nothing.
                                            if (ParamBarcodes.GenericN6ArrayParamList(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                                ParamBarcodes.ToHexBuffer(paramInfo.paramValue),
                                                255, out bytes))
                                            {
                                                binaryParamValuesFound = true;
                                                binaryParamValues.AddRange(bytes);
                                            }
                                        }
                                        else if (paramInfo.ItemDataType == GlobalEnumerations.NGParaDataType.Bool &&
                                            !ParamBarcodes.IsHiddenArrayParam(int.Parse(paramInfo.paramCode))) // not hidden param
                                        {
                                            // Bool values are passed raw, while the fallback below
                                            // hex-converts both the code and the value.
                                            settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), paramInfo.paramValue, paramInfo.paramValue,
                                                paramInfo.ItemDataType, true, "", false);
                                            firstSettingFound = false;
                                        }
                                        else
                                        {
                                            settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                                paramInfo.ItemDataType, true, "", false);
                                            firstSettingFound = false;
                                        }
                                    }
                                    else
                                    {// generate settings
                                        // Same three cases as the first-setting branch above, but
                                        // each call extends the existing settings string.
                                        if (paramInfo.ItemDataType == GlobalEnumerations.NGParaDataType.ArrayData &&
                                            !ParamBarcodes.IsHiddenArrayParam(int.Parse(paramInfo.paramCode))) // not hidden param
                                        {
                                            byte[] bytes = null;

                                            if (ParamBarcodes.GenericN6ArrayParamList(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                                ParamBarcodes.ToHexBuffer(paramInfo.paramValue),
                                                255, out bytes))
                                            {
                                                binaryParamValuesFound = true;
                                                binaryParamValues.AddRange(bytes);
                                            }
                                        }
                                        else if (paramInfo.ItemDataType == GlobalEnumerations.NGParaDataType.Bool &&
                                            !ParamBarcodes.IsHiddenArrayParam(int.Parse(paramInfo.paramCode))) // not hidden param
                                            settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), paramInfo.paramValue, paramInfo.paramValue,
                                                paramInfo.ItemDataType, false, settings, false);
                                        else
                                        {
                                            settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                                paramInfo.ItemDataType, false, settings, false);
                                        }
                                    }
                                }
                            }
                            else if (paramInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting)
                            {
                                // ADF encodings are tested in order: prefix/suffix markers, then
                                // the disable-all and erase-all codes, then rule starts, then
                                // continuations.
                                string adfEncoding = ParamBarcodes.GetParamDataSection(paramInfo.ParamEncoding);

                                // For these three prefixes the last two characters are dropped
                                // before any further matching, so an 8-character section becomes 6
                                // characters.
                                if (adfEncoding.StartsWith("6A6237") || adfEncoding.StartsWith("6A6239") || adfEncoding.StartsWith("6A4236"))
                                    adfEncoding = adfEncoding.Substring(0, adfEncoding.Length - 2);

                                // Any of these prefixes switches on AppendPrefixSuffixBarcodes.
                                // The rule itself is not added to adfCurrentBarcode; the
                                // prefix/suffix text is appended later, once, by
                                // AddPrefixSuffixEncoding.
                                if (adfEncoding.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}50C0107")) ||
                                    adfEncoding.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}50C0006")) ||
                                    adfEncoding.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}50C0208")) ||
                                    adfEncoding.StartsWith(ParamBarcodes.GetParamDataSection("20C1")) ||
                                    adfEncoding.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}A")))
                                {
                                    AppendPrefixSuffixBarcodes = true;
                                }
                                else if (adfEncoding == "00" && !DisableAllRuleSetsAdded)
                                {
                                    // DisableAllRuleSetsAdded is a field and stays set after this
                                    // call, so a later 00 encoding falls through to the rule
                                    // branches instead of adding N500 again.
                                    disableAllRuleSetsCommand = "N500"; //disable all rule sets
                                    DisableAllRuleSetsAdded = true;
                                }
                                else if (adfEncoding == "80" && !EraseAllRulesAdded)
                                {
                                    // Works the same way as the disable-all case: N580 is added
                                    // once, and later 80 encodings are treated as rule text.
                                    eraseAllRulesCommand = "N580"; //erase all rule sets
                                    EraseAllRulesAdded = true;
                                }
                                else if (firstADFSettingFound || adfEncoding == "7B1211" || adfEncoding.Contains("7P18FE02FD0"))
                                {
                                    // A new rule begins on the first ADF parameter of this barcode
                                    // or at these two encodings. The counters and the rule text so
                                    // far are saved before it starts, which gives the rollback
                                    // point used when capacity runs out.
                                    savedTotalGenBarcodes = TotalGenBarcodes;
                                    savedBarcodeNum = barcodeNum;
                                    savedAdfCurrentBarcode = adfCurrentBarcode;
                                    adfCurrentBarcode = ParamBarcodes.GenericN5ADFRule(adfEncoding, true, adfCurrentBarcode, false);
                                    firstADFSettingFound = false;
                                }
                                else    // Not first ADF
                                {
                                    // Later ADF parameters extend the current rule text.
                                    adfCurrentBarcode = ParamBarcodes.GenericN5ADFRule(adfEncoding, false, adfCurrentBarcode, false);
                                }
                            }
                            else if (paramInfo.ParameterGroup == ParamGroup.FlexiScript)
                            {
                                if (firstSettingFound)
                                {
                                    // FlexiScript parameters pass their value raw, like booleans,
                                    // and share the settings accumulator with every other group.
                                    settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), paramInfo.paramValue, paramInfo.paramValue, paramInfo.ItemDataType, true, "", false);
                                    firstSettingFound = false;
                                }
                                else
                                {
                                    // generate settings
                                    settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), paramInfo.paramValue, paramInfo.paramValue, paramInfo.ItemDataType, false, settings, false);
                                }
                            }
                            else if (paramInfo.ParameterGroup == ParamGroup.NameNotes || paramInfo.ParameterGroup == ParamGroup.SupportedScannerModels || paramInfo.ParameterGroup == ParamGroup.FirmwareList || paramInfo.ParameterGroup == ParamGroup.ScanToneDetails)
                            {
                                // The inner loop stops here, and Gen2DComplete ends the outer loop
                                // after the current barcode is finished. The block below is
                                // skipped, so barcodeNum is not advanced past this group.
                                streamButtonsFound = true;
                                Gen2DComplete = true; //nothing after the stream buttons group. - this breaks out of the enclosing loop.
                            }
                            else
                            {   //EXCLUDE commands 
                                // Remaining groups take the generic path with extra cases. Codes
                                // 1000002 and 1000003 are not encoded as settings because they are
                                // emitted below as startUpCommands and imageFooterCommands.
                                // Five-digit item codes starting with 45 are split like
                                // communication settings.
                                if (firstSettingFound)
                                {
                                    if (paramInfo.paramCode == 1000003.ToString() || paramInfo.paramCode == 1000002.ToString())
                                    {
                                        // added below as command strings
                                    }
                                    else if (paramInfo.ItemDataType == GlobalEnumerations.NGParaDataType.ArrayData &&
                                            !ParamBarcodes.IsHiddenArrayParam(int.Parse(paramInfo.paramCode))) // not hidden param
                                    {
                                        byte[] bytes = null;

                                        if (ParamBarcodes.GenericN6ArrayParamList(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                            ParamBarcodes.ToHexBuffer(paramInfo.paramValue),
                                            255, out bytes))
                                        {
                                            binaryParamValuesFound = true;
                                            binaryParamValues.AddRange(bytes);
                                        }
                                    }
                                    else if (paramInfo.ItemCode.StartsWith("45") && paramInfo.ItemCode.Length == 5)
                                    {
                                        // Same N0/1/2 split as the communication-settings branch:
                                        // these become hex settings or scan codes.
                                        string cbEncoding = ParamBarcodes.GetParamDataSection(paramInfo.ParamEncoding);

                                        if (cbEncoding.StartsWith("N0") || cbEncoding.StartsWith("1") || cbEncoding.StartsWith("2"))
                                        {
                                            if (firstSettingFound)
                                            {
                                                settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue), paramInfo.ItemDataType, true, "", false);
                                                firstSettingFound = false;
                                            }
                                            else
                                            {
                                                settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue), paramInfo.ItemDataType, false, settings, false);
                                            }
                                        }
                                        else
                                        {
                                            if (firstCodeFound)
                                            {
                                                scanCodes = ParamBarcodes.GenericN5Rule(cbEncoding, true, "", false);
                                                firstCodeFound = false;
                                            }
                                            else
                                            {
                                                scanCodes = ParamBarcodes.GenericN5Rule(cbEncoding, false, scanCodes, false);
                                            }
                                        }
                                    }
                                    else if (paramInfo.ItemDataType == GlobalEnumerations.NGParaDataType.Bool &&
                                            !ParamBarcodes.IsHiddenArrayParam(int.Parse(paramInfo.paramCode))) // not hidden param
                                    {
                                        settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), paramInfo.paramValue, paramInfo.paramValue, paramInfo.ItemDataType, true, "", false);
                                        firstSettingFound = false;
                                    }
                                    else
                                    {
                                        settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue), paramInfo.ItemDataType, true, "", false);
                                        firstSettingFound = false;
                                    }
                                }
                                else
                                {
                                    // Same cases as the first-setting branch, each extending
                                    // settings instead of starting it.
                                    if (paramInfo.paramCode == 1000003.ToString() || paramInfo.paramCode == 1000002.ToString())
                                    {
                                        // added below as command strings
                                    }
                                    else if (paramInfo.ItemDataType == GlobalEnumerations.NGParaDataType.ArrayData &&
                                            !ParamBarcodes.IsHiddenArrayParam(int.Parse(paramInfo.paramCode))) // not hidden param
                                    {
                                        byte[] bytes = null;

                                        if (ParamBarcodes.GenericN6ArrayParamList(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                            ParamBarcodes.ToHexBuffer(paramInfo.paramValue), 255, out bytes))
                                        {
                                            binaryParamValuesFound = true;
                                            binaryParamValues.AddRange(bytes);
                                        }
                                    }
                                    else if (paramInfo.ItemCode.StartsWith("45") && paramInfo.ItemCode.Length == 5)
                                    {
                                        string cbEncoding = ParamBarcodes.GetParamDataSection(paramInfo.ParamEncoding);

                                        if (cbEncoding.StartsWith("N0") || cbEncoding.StartsWith("1") || cbEncoding.StartsWith("2"))
                                        {
                                            if (firstSettingFound)
                                            {
                                                settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue), paramInfo.ItemDataType, true, "", false);
                                                firstSettingFound = false;
                                            }
                                            else
                                            {
                                                settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue), paramInfo.ItemDataType, false, settings, false);
                                            }
                                        }
                                        else
                                        {
                                            if (firstCodeFound)
                                            {
                                                scanCodes = ParamBarcodes.GenericN5Rule(cbEncoding, true, "", false);
                                                firstCodeFound = false;
                                            }
                                            else
                                            {
                                                scanCodes = ParamBarcodes.GenericN5Rule(cbEncoding, false, scanCodes, false);
                                            }
                                        }
                                    }
                                    else if (paramInfo.ItemDataType == GlobalEnumerations.NGParaDataType.Bool &&
                                            !ParamBarcodes.IsHiddenArrayParam(int.Parse(paramInfo.paramCode))) // not hidden param
                                    {
                                        settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), paramInfo.paramValue, paramInfo.paramValue, paramInfo.ItemDataType, false, settings, false);
                                    }
                                    else
                                    {
                                        settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode), ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue), paramInfo.ItemDataType, false, settings, false);
                                    }
                                }
                            }
                        }

                        // Skipped for a terminating group, so that parameter is neither encoded
                        // nor consumed.
                        if (!streamButtonsFound)
                        {
                            //Add common-to-all-barcodes prefix/suffix settings            -  LOCAL
                            if (!PrefixSuffixBarcodesGenerated && AppendPrefixSuffixBarcodes)
                            {
                                // The prefix/suffix text goes into whichever barcode is open when
                                // AppendPrefixSuffixBarcodes becomes true, and
                                // PrefixSuffixBarcodesGenerated then blocks any repeat.
                                // firstSettingFound is passed in and then cleared, since settings
                                // now holds text.
                                string prefixSuffix = AddPrefixSuffixEncoding(firstSettingFound);
                                settings += prefixSuffix;
                                if (firstSettingFound)
                                    firstSettingFound = false;
                                PrefixSuffixBarcodesGenerated = true;
                            }

                            // Fixed command strings: startUpCommands leads the barcode string, and
                            // imageFooterCommands sits just before the post-enter command.
                            if (paramInfo.paramCode == 1000002.ToString())
                                startUpCommands = "N6F0EC1";

                            if (paramInfo.paramCode == 1000003.ToString())
                                imageFooterCommands = "N6F0EC0";

                            // The string is rebuilt after every parameter so the capacity check
                            // sees the current total. The two orders differ only in where
                            // adfCurrentBarcode sits.
                            if (first)
                                paramBarcodeStr = startUpCommands + programCodes + adfCurrentBarcode
                                    + scanCodes + disableAllRuleSetsCommand + eraseAllRulesCommand +
                                     settings + imageFooterCommands + postEnter5000CmdCommands;
                            else
                                paramBarcodeStr = startUpCommands + programCodes + scanCodes + disableAllRuleSetsCommand + eraseAllRulesCommand +
                                     settings + adfCurrentBarcode + imageFooterCommands + postEnter5000CmdCommands;

                            if (listType == BarcodeListType.PDF417 && PDFTextMode)
                            {
                                int containsDivideCnt = 0;
                                // In text mode the transitions are inserted before the length
                                // check, so they count toward MaxPDFChars. The PDF417 rebuild
                                // below then replaces this string with the plain one.
                                paramBarcodeStr = barcodeGenerator.PDFBarcode.AddPDF417TextModeTransitions(paramBarcodeStr, ref containsDivideCnt);
                            }

                            //if "PARSING" buffer is enabled      -  LOCAL                
                            if (ProcessDLParsingBuffer && !firstDLParsing)
                            {
                                byte[] bytes = null;

                                // The guard flag is set only on success, so a failed encoding is
                                // tried again while the next parameter is processed.
                                if (ParamBarcodes.GenericN6ArrayParamList(ParamBarcodes.toHexStr(DLParsingParam.ID), ParamBarcodes.ToHexBuffer(DLParsingParam.CurrentValue.Value), 255, out bytes))
                                {
                                    binaryParamValuesFound = true;
                                    binaryParamValues.AddRange(bytes);
                                    firstDLParsing = true;
                                }
                            }

                            //if FlexiScript buffer is enabled            -  LOCAL                
                            if (ProcessFlexiScriptBuffer && !firstFlexiScript)
                            {
                                List<byte[]> bytes = null;

                                // FlexiScript is split into chunks sized by MaxDataMatrixChars for
                                // DataMatrix or 927 for PDF417. Producing any chunk at all forces
                                // the barcode to close below.
                                if (ParamBarcodes.GenericN6ExtendedArrayParamList(ParamBarcodes.toHexStr(FlexiScriptParam.ID), ParamBarcodes.ToHexBuffer(FlexiScriptParam.CurrentValue.Value), listType == BarcodeListType.DataMatrix ? MaxDataMatrixChars : 927, out bytes))
                                {
                                    binaryParamValuesFound = true;
                                    binaryParamArrayValues = bytes;
                                    firstFlexiScript = true;
                                }
                            }

                            //if "PLI" buffer is enabled      -  LOCAL                
                            if (ProcessPLIBuffer && !firstPLI)
                            {
                                byte[] bytes = null;

                                // The PLI buffer follows the same once-per-call pattern with a 255
                                // limit.
                                if (ParamBarcodes.GenericN6ArrayParamList(ParamBarcodes.toHexStr(PLIParam.ID), ParamBarcodes.ToHexBuffer(PLIParam.CurrentValue.Value), 255, out bytes))
                                {
                                    binaryParamValuesFound = true;
                                    binaryParamValues.AddRange(bytes);
                                    firstPLI = true;
                                }
                            }

                            //Test if barcode data string exceeds max
                            if (binaryParamValuesFound)
                            {
                                // With binary data the limit covers text plus bytes plus one. For
                                // example, 900 characters and 100 bytes give 1001, which is over a
                                // limit of 1000. FlexiScript chunks force closing regardless of
                                // size.
                                if (paramBarcodeStr.Length + binaryParamValues.Count + 1 > MaxAllowedChars ||
                                    (binaryParamArrayValues.Any()))
                                {   // if the barcode exceeds max count
                                    maxCapacityReached = true;
                                }
                            }
                            else if (paramBarcodeStr.Length > MaxAllowedChars)
                            {
                                maxCapacityReached = true;
                            }

                            if (!string.IsNullOrEmpty(paramInfo.ItemCode))
                            {
                                // Item codes 45050 and 45138 close the barcode after themselves,
                                // whatever its length.
                                if (string.Equals(paramInfo.ItemCode, "45050") || string.Equals(paramInfo.ItemCode, "45138"))
                                    maxCapacityReached = true;
                            }

                            //Build -> paramBarcodeStr = string equal to all barcodes required to configure scanner based on pc programmable barcode rules. 
                            if (listType == BarcodeListType.PDF417)
                            {
                                // For PDF417 the plain string replaces the text-mode version used
                                // in the check. The DataMatrix string is left as built.
                                if (first)
                                    paramBarcodeStr = startUpCommands + programCodes + adfCurrentBarcode
                                        + scanCodes + disableAllRuleSetsCommand + eraseAllRulesCommand +
                                         settings + imageFooterCommands + postEnter5000CmdCommands;
                                else
                                    paramBarcodeStr = startUpCommands + programCodes + scanCodes + disableAllRuleSetsCommand + eraseAllRulesCommand +
                                         settings + adfCurrentBarcode + imageFooterCommands + postEnter5000CmdCommands;
                            }

                            // Overflow during an ADF rule either stops at a marked point or rolls
                            // back. Overflow on any other parameter falls to the else, which keeps
                            // that parameter in this barcode and advances.
                            if (maxCapacityReached && paramInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting)
                            {
                                // When the rule text ends in 4 and this parameter's encoding is
                                // exactly that stop point, the parameter is kept and reading moves
                                // on.
                                if (adfCurrentBarcode.EndsWith("4") && paramInfo != null && paramInfo.ParamEncoding.Equals("^{STARTCODE B}^{FNC3}4"))   // Stoppoint at AIM Modifier code
                                {
                                    barcodeNum++;
                                    TotalGenBarcodes++;
                                }
                                else
                                {
                                    // if the adf current barcode is empty or is very small
                                    if (string.IsNullOrEmpty(savedAdfCurrentBarcode))
                                    {   // If we can't prevent the scanner from stopping during decoding (i.e. adf builder in data matrix), 
                                        // must stop encoding here since data is autimatically stripped by decoder.
                                        Exceed2DbarcodeCapacity = true;
                                        // Nothing is added for this pass, and the count fields
                                        // keep their old values. Exceed2DbarcodeCapacity tells the
                                        // caller why generation stopped.
                                        return;
                                    }
                                    else
                                    {
                                        if (savedBarcodeNum > 0 || savedTotalGenBarcodes > 0 || !string.IsNullOrEmpty(savedAdfCurrentBarcode))
                                        {
                                            // Rolls barcodeNum, TotalGenBarcodes and the rule text
                                            // back to the snapshot, so the next barcode rereads
                                            // the rule from its first parameter. This barcode
                                            // keeps only the ADF text that came before the rule.
                                            barcodeNum = savedBarcodeNum;
                                            TotalGenBarcodes = savedTotalGenBarcodes;
                                            adfCurrentBarcode = savedAdfCurrentBarcode;
                                        }

                                        // Rebuilt without the rolled-back rule so the stored
                                        // barcode matches the restored state.
                                        if (first)
                                            paramBarcodeStr = startUpCommands + programCodes + adfCurrentBarcode
                                                + scanCodes + disableAllRuleSetsCommand + eraseAllRulesCommand +
                                                 settings + imageFooterCommands + postEnter5000CmdCommands;
                                        else
                                            paramBarcodeStr = startUpCommands + programCodes + scanCodes + disableAllRuleSetsCommand + eraseAllRulesCommand +
                                                 settings + adfCurrentBarcode + imageFooterCommands + postEnter5000CmdCommands;
                                    }
                                }
                            }
                            else //Next barcode
                            {
                                // The parameter just read stays in this barcode, and the next pass
                                // reads the following one.
                                barcodeNum++;
                                TotalGenBarcodes++;
                            }
                        }
                    }

                    //Missing-in-Action settings
                    if (cableConnMIAHostEncoding != "" && spHostNum != null)
                    {
                        // The host setting is added to every barcode this loop closes, after the
                        // capacity checks, so its length is not counted against the limit.
                        // ValueType is parsed to NGParaDataType ignoring case, and a name that
                        // does not parse throws into the catch.
                        if (firstSettingFound)
                        {
                            settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(spHostNum.ID), ParamBarcodes.toHexStr(spHostNum.CurrentValue.Value), ParamBarcodes.toHexStr(spHostNum.CurrentValue.Value),
                                 (GlobalEnumerations.NGParaDataType)Enum.Parse(typeof(GlobalEnumerations.NGParaDataType), spHostNum.ValueType, true), true, "", false);
                            firstSettingFound = false;
                        }
                        else
                        {
                            // generate settings
                            settings = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(spHostNum.ID), ParamBarcodes.toHexStr(spHostNum.CurrentValue.Value), ParamBarcodes.toHexStr(spHostNum.CurrentValue.Value),
                                (GlobalEnumerations.NGParaDataType)Enum.Parse(typeof(GlobalEnumerations.NGParaDataType), spHostNum.ValueType, true), false, settings, false);
                        }
                    }

                    //print whole barcode string 
                    if (first)
                        paramBarcodeStr = startUpCommands + programCodes + adfCurrentBarcode
                            + scanCodes + disableAllRuleSetsCommand + eraseAllRulesCommand +
                             settings + imageFooterCommands + postEnter5000CmdCommands;
                    else
                        paramBarcodeStr = startUpCommands + programCodes + scanCodes + disableAllRuleSetsCommand + eraseAllRulesCommand +
                             settings + adfCurrentBarcode + imageFooterCommands + postEnter5000CmdCommands;

                    //init settings for next loop
                    eraseAllRulesCommand = "";

                    // Add barcode
                    if (!string.IsNullOrEmpty(paramBarcodeStr) | binaryParamValuesFound | ProcessFlexiScriptBuffer)
                    {
                        // FlexiScript chunks yield one entry each: the first carries the text too,
                        // later ones have empty text, and any array-parameter bytes follow as one
                        // more binary entry.
                        if (binaryParamArrayValues.Any())
                        {
                            BarcodeData bData0 = new BarcodeData(paramBarcodeStr)
                            {
                                BarcodeFormat = NGBarcodeDataFormat.Binary,
                                DataBuff = binaryParamArrayValues[0]
                            };

                            barcodeList.Add(bData0);

                            for (int iBinary = 1; iBinary < binaryParamArrayValues.Count; iBinary++)
                            {
                                BarcodeData bData = new BarcodeData(string.Empty)
                                {
                                    BarcodeFormat = NGBarcodeDataFormat.Binary,
                                    DataBuff = binaryParamArrayValues[iBinary]
                                };

                                barcodeList.Add(bData);
                            }

                            if (binaryParamValues.Any())
                            {
                                barcodeList.Add(new BarcodeData(string.Empty)
                                {
                                    BarcodeFormat = NGBarcodeDataFormat.Binary,
                                    DataBuff = binaryParamValues.ToArray()
                                });
                            }
                        }
                        else
                        {
                            // Without chunks there is a single entry: text only, or text plus the
                            // collected bytes as a binary buffer.
                            BarcodeData bData = new BarcodeData(paramBarcodeStr);

                            if (binaryParamValuesFound)
                            {
                                bData.BarcodeFormat = NGBarcodeDataFormat.Binary;
                                bData.DataBuff = binaryParamValues.ToArray();
                            }

                            barcodeList.Add(bData);
                        }

                        // currentParamInfo decides the ADF placement in the next barcode built.
                        if (currentParamInfo != null && currentParamInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting &&
                            currentParamInfo.ParameterSubCategory == ParamSubCategory.PF)
                        {
                            first = true;
                        }
                        else
                        {
                            first = false;
                        }

                        // i moves once per pass however many entries were added, so three
                        // FlexiScript chunks still count as one.
                        i++;
                    }
                }

                // The count fields get the final list size, which includes every binary chunk
                // entry. They are not updated on the early return or when an exception is caught.
                if (listType == BarcodeListType.DataMatrix)
                    dtmBarcodeCount = barcodeList.Count;
                else
                    pdfBarcodeCount = barcodeList.Count;

                // Reset so that a later call's outer loop can run.
                Gen2DComplete = false;
                
                // displayBarcodeNumber is only turned on here and is never cleared in this method.
                if (barcodeList.Count > 1) displayBarcodeNumber = true;
            }
            catch (Exception ex)
            {
                // Only the message is traced and the exception is swallowed, so callers see a
                // partial list and unchanged count fields.
                Trace.WriteLine(ex.Message);
            }
        }
        #endregion
    }
}
