/*
 * Builds the barcode payloads for a scanner's prefix, suffix and data-format parameters, and
 * prepares and draws the page state and header for a barcode report. The prefix, suffix and
 * data-format helpers read scanner parameters keyed "99", "105", "98", "104", "100", "106" and
 * "235" from scannerObj.RawParameterDictionary. They pass each qualifying parameter through
 * ParamBarcodes.GenericN6Rule, threading the firstParam flag through so that only the first
 * emitted parameter starts a new string. AddPrefixSuffixEncoding does all of this in one pass and
 * also sets the displayPrefix/displaySuffix1/displaySuffix2 fields from parameter "235".
 * DocInitPage resets those fields and all other per-report counters and computes layout before
 * pages are drawn. DrawPageHeader then uses that state to draw each page's header.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using MeltaLor;
namespace EvraLin
{
    public partial class BarcodeReport : Report
    {
        /// <summary>
        /// Emits parameters "99" and then "105" when either differs from its default or
        /// displayPrefix is true. BarcodeString is the string built so far by the caller.
        /// firstParam is shared by reference, so after this method emits anything the caller's
        /// later helpers append rather than start over. prefixSuffixChanged is only ever set to
        /// true here, never cleared, so a caller can OR results across several helpers and feed the
        /// result to GenerateADFDataFormatParam.
        /// </summary>
        private string GeneratePrefix(string BarcodeString, ref bool firstParam, bool displayPrefix, ref bool prefixSuffixChanged)
        {
            // If neither key exists or neither qualifies, the incoming string is returned
            // unchanged.
            string PrefixBarcodeStr = BarcodeString;
            try
            {
                if (scannerObj.RawParameterDictionary.ContainsKey("99"))
                {
                    MeltaLor.Parameter parameterObj99 = scannerObj.RawParameterDictionary["99"];
                    // Values are compared after upper-casing and trimming, so "0a" and " 0A" count
                    // as the default when the default is "0A".
                    if ((parameterObj99.CurrentValue.Value.ToUpper().Trim() != parameterObj99.DefaultValue.Value.ToUpper().Trim()) | displayPrefix)
                    {
                        prefixSuffixChanged = true;
                        // The first emitted parameter calls GenericN6Rule with true and an empty
                        // seed string. Every later one passes false and the string built so far.
                        if (firstParam)
                        {
                            PrefixBarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj99.ID), ParamBarcodes.GetHexDigits(parameterObj99.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj99.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            PrefixBarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj99.ID), ParamBarcodes.GetHexDigits(parameterObj99.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj99.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, PrefixBarcodeStr, false);
                        }
                    }
                }
                // Checked after "99", so when both qualify, "105" is built onto the output of
                // "99".
                if (scannerObj.RawParameterDictionary.ContainsKey("105"))
                {
                    MeltaLor.Parameter parameterObj105 = scannerObj.RawParameterDictionary["105"];
                    if ((parameterObj105.CurrentValue.Value.ToUpper().Trim() != parameterObj105.DefaultValue.Value.ToUpper().Trim()) | displayPrefix)
                    {
                        prefixSuffixChanged = true;
                        if (firstParam)
                        {
                            PrefixBarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj105.ID), ParamBarcodes.GetHexDigits(parameterObj105.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj105.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            PrefixBarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj105.ID), ParamBarcodes.GetHexDigits(parameterObj105.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj105.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, PrefixBarcodeStr, false);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception (for example a null CurrentValue) is logged and swallowed, and
                // whatever was built before the failure is returned.
                ReporterUtil.LogError(ex.ToString(), ex);
            }
            return PrefixBarcodeStr;
        }

        /// <summary>
        /// Same pattern as GeneratePrefix, but for parameters "98" then "104", forced by
        /// displaySuffix1. It shares firstParam and prefixSuffixChanged by reference with the other
        /// helpers.
        /// </summary>
        private string GenerateSuffix1(string BarcodeString, ref bool firstParam, bool displaySuffix1, ref bool prefixSuffixChanged)
        {
            string Suffix1BarcodeStr = BarcodeString;
            try
            {
                // If "98" is missing, "104" can still be the first parameter emitted and take the
                // firstParam branch.
                if (scannerObj.RawParameterDictionary.ContainsKey("98"))
                {
                    MeltaLor.Parameter parameterObj98 = scannerObj.RawParameterDictionary["98"];
                    if (parameterObj98.CurrentValue.Value.ToUpper().Trim() != parameterObj98.DefaultValue.Value.ToUpper().Trim() | displaySuffix1)
                    {
                        prefixSuffixChanged = true;
                        if (firstParam)
                        {
                            Suffix1BarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj98.ID), ParamBarcodes.GetHexDigits(parameterObj98.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj98.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            Suffix1BarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj98.ID), ParamBarcodes.GetHexDigits(parameterObj98.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj98.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, Suffix1BarcodeStr, false);
                        }
                    }
                }
                // Built onto the result of "98" when both qualify.
                if (scannerObj.RawParameterDictionary.ContainsKey("104"))
                {
                    MeltaLor.Parameter parameterObj104 = scannerObj.RawParameterDictionary["104"];
                    if ((parameterObj104.CurrentValue.Value.ToUpper().Trim() != parameterObj104.DefaultValue.Value.ToUpper().Trim()) | displaySuffix1)
                    {
                        prefixSuffixChanged = true;
                        if (firstParam)
                        {
                            Suffix1BarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj104.ID), ParamBarcodes.GetHexDigits(parameterObj104.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj104.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            Suffix1BarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj104.ID), ParamBarcodes.GetHexDigits(parameterObj104.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj104.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, Suffix1BarcodeStr, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, returning the partial string.
                ReporterUtil.LogError(ex.ToString(), ex);
            }
            return Suffix1BarcodeStr;
        }

        /// <summary>
        /// Same pattern again for parameters "100" then "106", forced by displaySuffix2.
        /// </summary>
        private string GenerateSuffix2(string BarcodeString, ref bool firstParam, bool displaySuffix2, ref bool prefixSuffixChanged)
        {
            string Suffix2BarcodeStr = BarcodeString;
            try
            {
                if (scannerObj.RawParameterDictionary.ContainsKey("100"))
                {
                    MeltaLor.Parameter parameterObj100 = scannerObj.RawParameterDictionary["100"];
                    if (parameterObj100.CurrentValue.Value.ToUpper().Trim() != parameterObj100.DefaultValue.Value.ToUpper().Trim() | displaySuffix2)
                    {
                        prefixSuffixChanged = true;
                        if (firstParam)
                        {
                            Suffix2BarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj100.ID), ParamBarcodes.GetHexDigits(parameterObj100.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj100.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            Suffix2BarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj100.ID), ParamBarcodes.GetHexDigits(parameterObj100.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj100.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, Suffix2BarcodeStr, false);
                        }
                    }
                }
                // Appended after "100" when both qualify.
                if (scannerObj.RawParameterDictionary.ContainsKey("106"))
                {
                    MeltaLor.Parameter parameterObj106 = scannerObj.RawParameterDictionary["106"];
                    if (parameterObj106.CurrentValue.Value.ToUpper().Trim() != parameterObj106.DefaultValue.Value.ToUpper().Trim() | displaySuffix2)
                    {
                        prefixSuffixChanged = true;
                        if (firstParam)
                        {
                            Suffix2BarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj106.ID), ParamBarcodes.GetHexDigits(parameterObj106.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj106.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            Suffix2BarcodeStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj106.ID), ParamBarcodes.GetHexDigits(parameterObj106.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj106.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, Suffix2BarcodeStr, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, returning the partial string.
                ReporterUtil.LogError(ex.ToString(), ex);
            }
            return Suffix2BarcodeStr;
        }

        /// <summary>
        /// Emits parameter "235" when it differs from its default or when any earlier helper
        /// emitted something. prefixSuffixChanged is taken by value here because nothing after this
        /// step reads it. This must be called after the prefix and suffix helpers so that their
        /// flag is final.
        /// </summary>
        private string GenerateADFDataFormatParam(string BarcodeString, ref bool firstParam, bool prefixSuffixChanged)
        {
            string returnStr = BarcodeString;

            try
            {
                if (scannerObj.RawParameterDictionary.ContainsKey("235"))
                {
                    MeltaLor.Parameter parameterObj235 = scannerObj.RawParameterDictionary["235"];
                    // For example, with "235" at its default but a changed "98" earlier,
                    // prefixSuffixChanged is true and "235" is still emitted.
                    if ((parameterObj235.CurrentValue.Value.ToUpper().Trim() != parameterObj235.DefaultValue.Value.ToUpper().Trim()) | prefixSuffixChanged)
                    {
                        if (firstParam)
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj235.ID), ParamBarcodes.GetHexDigits(parameterObj235.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj235.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj235.ID), ParamBarcodes.GetHexDigits(parameterObj235.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj235.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, returnStr, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, returning the partial string.
                ReporterUtil.LogError(ex.ToString(), ex);
            }
            // Returns BarcodeString unchanged when "235" is absent or does not qualify.
            return returnStr;
        }

        /// <summary>
        /// Single-pass version of the helpers above. It sets the display flags from "235", then
        /// walks "99", "105", "98", "104", "100", "106" and finally "235", building one string.
        /// firstParam is by value here, so the caller's copy is not changed. The display flags are
        /// fields, so they stay set after this method returns.
        /// </summary>
        public string AddPrefixSuffixEncoding(bool firstParam)
        {
            // Stays empty when nothing qualifies. Whether it starts empty or seeded depends on
            // firstParam: with firstParam false, the first emitted parameter is appended to this
            // empty string.
            string returnStr = "";
            // Records whether any prefix or suffix parameter was emitted. It decides whether "235"
            // must be emitted at the end even when it is at its default.
            bool prefixSuffixNCChanged = false;
            try
            {
                if (scannerObj.RawParameterDictionary.ContainsKey("235"))
                {
                    // The current value of "235" must parse as an integer, or int.Parse throws.
                    // The catch below then returns "" because nothing has been built yet. Values
                    // outside 1 to 7 match no case and leave the display flags as they were, for
                    // example as set by DocInitPage.
                    switch (int.Parse(scannerObj.RawParameterDictionary["235"].CurrentValue.Value.ToUpper().Trim()))
                    {
                        case 1: //Suffix1 only
                            displayPrefix = false;
                            displaySuffix1 = true;
                            displaySuffix2 = false;
                            break;

                        case 2: //Suffix2 only
                            displayPrefix = false;
                            displaySuffix1 = false;
                            displaySuffix2 = true;
                            break;

                        case 3: //Both Suffix
                            displayPrefix = false;
                            displaySuffix1 = true;
                            displaySuffix2 = true;
                            break;

                        case 4: //Prefix Only
                            displaySuffix1 = false;
                            displaySuffix2 = false;
                            displayPrefix = true;
                            break;

                        case 5: // Prefix/Suffix1
                            displayPrefix = true;
                            displaySuffix2 = false;
                            displaySuffix1 = true;
                            break;

                        case 6: //Prefix/Suffix2
                            displayPrefix = true;
                            displaySuffix1 = false;
                            displaySuffix2 = true;
                            break;

                        case 7: //Prefix and 2 suffis
                            displayPrefix = true;
                            displaySuffix1 = true;
                            displaySuffix2 = true;
                            break;
                    }
                }
                // The prefix pair "99"/"105" is forced when displayPrefix is true. For example,
                // value 4 in "235" emits both even when they hold their defaults.
                if (scannerObj.RawParameterDictionary.ContainsKey("99"))
                {
                    MeltaLor.Parameter parameterObj99 = scannerObj.RawParameterDictionary["99"];
                    // Short-circuit OR, so displayPrefix is only consulted when the value matches
                    // its default.
                    if ((parameterObj99.CurrentValue.Value.ToUpper().Trim() != parameterObj99.DefaultValue.Value.ToUpper().Trim()) || displayPrefix)
                    {
                        prefixSuffixNCChanged = true;
                        if (firstParam)
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj99.ID), ParamBarcodes.GetHexDigits(parameterObj99.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj99.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj99.ID), ParamBarcodes.GetHexDigits(parameterObj99.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj99.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, returnStr, false);
                        }
                    }
                }
                if (scannerObj.RawParameterDictionary.ContainsKey("105"))
                {
                    MeltaLor.Parameter parameterObj105 = scannerObj.RawParameterDictionary["105"];
                    if ((parameterObj105.CurrentValue.Value.ToUpper().Trim() != parameterObj105.DefaultValue.Value.ToUpper().Trim()) || displayPrefix)
                    {
                        prefixSuffixNCChanged = true;
                        if (firstParam)
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj105.ID), ParamBarcodes.GetHexDigits(parameterObj105.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj105.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj105.ID), ParamBarcodes.GetHexDigits(parameterObj105.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj105.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, returnStr, false);
                        }
                    }
                }
                // The suffix1 pair "98"/"104" is forced by displaySuffix1. With value 5 in "235",
                // these are forced together with the prefix pair.
                if (scannerObj.RawParameterDictionary.ContainsKey("98"))
                {
                    MeltaLor.Parameter parameterObj98 = scannerObj.RawParameterDictionary["98"];
                    if ((parameterObj98.CurrentValue.Value.ToUpper().Trim() != parameterObj98.DefaultValue.Value.ToUpper().Trim()) || displaySuffix1)
                    {
                        prefixSuffixNCChanged = true;
                        if (firstParam)
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj98.ID), ParamBarcodes.GetHexDigits(parameterObj98.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj98.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj98.ID), ParamBarcodes.GetHexDigits(parameterObj98.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj98.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, returnStr, false);
                        }
                    }
                }
                if (scannerObj.RawParameterDictionary.ContainsKey("104"))
                {
                    MeltaLor.Parameter parameterObj104 = scannerObj.RawParameterDictionary["104"];
                    if ((parameterObj104.CurrentValue.Value.ToUpper().Trim() != parameterObj104.DefaultValue.Value.ToUpper().Trim()) || displaySuffix1)
                    {
                        prefixSuffixNCChanged = true;
                        if (firstParam)
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj104.ID), ParamBarcodes.GetHexDigits(parameterObj104.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj104.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj104.ID), ParamBarcodes.GetHexDigits(parameterObj104.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj104.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, returnStr, false);
                        }
                    }
                }
                // The suffix2 pair "100"/"106" is forced by displaySuffix2. Values 2, 3, 6 and 7
                // of "235" set this flag.
                if (scannerObj.RawParameterDictionary.ContainsKey("100"))
                {
                    MeltaLor.Parameter parameterObj100 = scannerObj.RawParameterDictionary["100"];
                    if ((parameterObj100.CurrentValue.Value.ToUpper().Trim() != parameterObj100.DefaultValue.Value.ToUpper().Trim()) || displaySuffix2)
                    {
                        prefixSuffixNCChanged = true;
                        if (firstParam)
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj100.ID), ParamBarcodes.GetHexDigits(parameterObj100.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj100.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj100.ID), ParamBarcodes.GetHexDigits(parameterObj100.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj100.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, returnStr, false);
                        }
                    }
                }
                if (scannerObj.RawParameterDictionary.ContainsKey("106"))
                {
                    MeltaLor.Parameter parameterObj106 = scannerObj.RawParameterDictionary["106"];
                    if ((parameterObj106.CurrentValue.Value.ToUpper().Trim() != parameterObj106.DefaultValue.Value.ToUpper().Trim()) || displaySuffix2)
                    {
                        prefixSuffixNCChanged = true;
                        if (firstParam)
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj106.ID), ParamBarcodes.GetHexDigits(parameterObj106.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj106.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj106.ID), ParamBarcodes.GetHexDigits(parameterObj106.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj106.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, returnStr, false);
                        }
                    }
                }
                // Must stay last: "235" is emitted whenever any prefix or suffix parameter above
                // was emitted, so it is always built onto them.
                if (scannerObj.RawParameterDictionary.ContainsKey("235"))
                {
                    MeltaLor.Parameter parameterObj235 = scannerObj.RawParameterDictionary["235"];
                    // For example, if "235" is at its default and no earlier parameter qualified,
                    // nothing is emitted and returnStr stays "".
                    if ((parameterObj235.CurrentValue.Value.ToUpper().Trim() != parameterObj235.DefaultValue.Value.ToUpper().Trim()) | prefixSuffixNCChanged)
                    {
                        if (firstParam)
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj235.ID), ParamBarcodes.GetHexDigits(parameterObj235.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj235.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, true, "", false);
                            firstParam = false;
                        }
                        else
                        {
                            returnStr = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(parameterObj235.ID), ParamBarcodes.GetHexDigits(parameterObj235.CurrentValue.Value), ParamBarcodes.GetHexDigits(parameterObj235.CurrentValue.Value), GlobalEnumerations.NGParaDataType.NG_HEX, false, returnStr, false);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure midway returns what was built before it, so the result may hold some
                // of the qualifying parameters but not all of them.
                ReporterUtil.LogError(ex.ToString(), ex);
            }

            return returnStr;
        }

        public ResourceInfo GetResourceInfo()
        {
            return resourceInfoObj;
        }
        /// <summary>
        /// Stores the reference passed in. DocInitPage and DrawPageHeader read its title entries
        /// and LogoBitmapStream, so it must be set before either runs.
        /// </summary>
        public void SetResourceInfo(ResourceInfo resInfoObj)
        {
            this.resourceInfoObj = resInfoObj;
        }
        /// <summary>
        /// Stores the reference passed in. DocInitPage reads SerialNumber and ConfigFileName for
        /// the footers, and DrawPageHeader reads the name, date, plug-in and bitmap fields.
        /// </summary>
        public void SetSummaryInfo(SummaryReportInfo SummaryRptInfo)
        {
            this.summaryRptInfo = SummaryRptInfo;
        }
        /// <summary>
        /// Sets scannerObj first, because the parameterless overload and every method here that
        /// reads RawParameterDictionary or ADFParameterCat use that field.
        /// </summary>
        public FixedDocument GenerateFixedDocumentReport(MeltaLor.Scanner ScannerObj)
        {
            try
            {
                scannerObj = ScannerObj;
                return GenerateFixedDocumentReport();
            }
            catch (Exception ex)
            {
                // On failure the message is logged with a resource-table text and null is
                // returned, so callers must handle a null document.
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_GEN_FIXED_DOC], ex);
                return null;
            }
        }
        /// <summary>
        /// Resets every per-report counter and flag and computes page layout and page count for the
        /// current barcode type. It then builds the barcode lists for PDF417, raw DataMatrix or
        /// 1D-concatenated output, or arranges the barcodes for other types. Finally it creates the
        /// two ReportPageData objects. It must run before DrawPageHeader, which reads
        /// instructionsMsg and totPages.
        /// </summary>
        public override void DocInitPage()
        {
            try
            {

                // Seeded from the parameter height here, then padded by 40 further down before
                // being used for the page count.
                TotalElementHeight = scannerInfoObj.TotalParamHeight;
                ContentHeight = 0;

                DataElementHeight = 0;
                BarcodeGap = 0;
                // Carries over from startsWithSetDefaults so each new report starts with the same
                // defaults-barcode choice.
                bDefaultsBarcode = startsWithSetDefaults;
                // Footer text is a resource title prefix followed by the serial number or config
                // file name, so summaryRptInfo and resourceInfoObj must already be set.
                LeftFooterText = resourceInfoObj.title[2] + summaryRptInfo.SerialNumber;
                RightFooterText = resourceInfoObj.title[3] + summaryRptInfo.ConfigFileName;
                AppendPrefixSuffixBarcodes = false;
                PrefixSuffixBarcodesGenerated = false;
                EraseAllRulesAdded = false;
                DisableAllRuleSetsAdded = false;
                Gen2DComplete = false;
                // Cleared here and then set to true below when onlyChangedParams is false. Outside
                // that case they only change when AddPrefixSuffixEncoding reads parameter "235".
                displayPrefix = false;
                displaySuffix1 = false;
                displaySuffix2 = false;
                CurParamSubGroup = "";
                CurParamCategory = "";
                CurParamSubCategory = ParamSubCategory.NONE;
                NotesStr = "";
                numNotesLines = 0;
                barcodeGenComplete = false;
                CaptionGenComplete = false;
                // Caption width starts at 400. The 1D-concatenated branch below sets the same
                // value again for both orientations.
                maxCaptionWidth = 400;
                DLparamNumCol2 = 1;
                dlRuleID = 1;
                DLParamSectionStarted = false;
                DLparamCol2GenComplete = false;
                UDIparamNumCol2 = 1;
                udiRuleID = 1;
                udiGroup = string.Empty;
                UDIParamSectionStarted = false;
                UDIparamCol2GenComplete = false;

                barcodeCount = scannerInfoObj.GetCount;

                // For flow documents the current mil size is saved before SetBarcodeInfo runs. For
                // PDF417 it is not saved and preMilSize keeps its earlier value.
                if (FlowDocType)
                {
                    if (barcodeGenerator.BarcodeType != (int)BarcodeGeneratorTypes.BARCODE_TYPE_PDF417)
                    {
                        preMilSize = barcodeGenerator.MilSize;
                    }
                    SetBarcodeInfo(scannerObj, barcodeGenerator.BarcodeType);
                }
                // In a full report (not only changed parameters), all prefix and suffix parameters
                // are forced into the output even at their default values.
                if (!onlyChangedParams)
                {
                    displayPrefix = true;
                    displaySuffix1 = true;
                    displaySuffix2 = true;
                }

                totPages = 0;


                // Landscape allows 15 parameters per page with a second column at x=480 and 650
                // units of data height. Portrait allows 27 with the second column at x=350 and 850
                // units.
                if (PageOrientation == PAGE_LANDSCAPE)
                {
                    paramsPerPage = 15;
                    PageColumn[0] = 30;
                    PageColumn[1] = 480;
                    MaxPageDataHeight = 650;
                }
                else
                {
                    paramsPerPage = 27;
                    PageColumn[0] = 30;
                    PageColumn[1] = 350;
                    MaxPageDataHeight = 850;
                }

                count = 1;
                curParamIndex = 1;
                CaptionParamNum = 1;
                barcodeNum = 1;
                ConcatBarcodeNum = 0;
                // Adds a fixed 40 units to the element height before pages are counted. For
                // example, a parameter height of 300 becomes 340.
                TotalElementHeight = TotalElementHeight + 40;

                barcodeCnt = barcodeCount;
                TotalNumBarcodes = scannerInfoObj.TotalBarcodeParamCount;
                switch (barcodeGenerator.BarcodeType)
                {

                    // PDF417 output is laid out as a single page and uses instruction text
                    // title[13].
                    case (int)BarcodeGeneratorTypes.BARCODE_TYPE_PDF417:
                        TotalPages = 1;
                        instructionsMsg = resourceInfoObj.title[13];

                        break;
                    default:
                        instructionsMsg = resourceInfoObj.title[8];

                        // The gap depends on barcodes per page: 6 gives 3, 4 gives 30, 2 gives
                        // 150. Any other count, such as 1, keeps the gap at 0.
                        if (barcodesPerPage == 6)
                        {
                            BarcodeGap = 3;
                        }
                        else if (barcodesPerPage == 4)
                        {
                            BarcodeGap = 30;
                        }
                        else if (barcodesPerPage == 2)
                        {
                            BarcodeGap = 150;
                        }

                        // Landscape uses two columns, so each column gets half the height. The
                        // page count, however, is taken from the full height before it is halved.
                        if (PageOrientation == PAGE_LANDSCAPE)
                        {
                            PageColCount = 2;
                            ElementPageHeight = barcodesPerPage * 40;
                            // For example, 4 per page gives ElementPageHeight 160, and a padded
                            // height of 340 gives ceil(340/160) = 3 pages. ElementPageHeight then
                            // becomes 80 per column.
                            TotalPages = (int)Math.Ceiling((double)TotalElementHeight / ElementPageHeight);

                            // One barcode per page in landscape falls back to a single 40-unit
                            // column. The page count was already computed with 40 above.
                            if (barcodesPerPage == 1)
                            {
                                PageColCount = 1;
                                ElementPageHeight = 40;
                            }
                            else
                            {
                                ElementPageHeight = ElementPageHeight / 2;
                            }
                        }
                        else
                        {
                            // Portrait always uses one column. For example, 6 per page gives 240
                            // units, and a padded height of 340 gives ceil(340/240) = 2 pages.
                            PageColCount = 1;
                            ElementPageHeight = barcodesPerPage * 40;
                            TotalPages = (int)Math.Ceiling((double)TotalElementHeight / ElementPageHeight);
                        }

                        break;
                }


                displayBarcodeNumber = false;
                // PDF417 and raw DataMatrix prebuild their barcode lists and reset their list
                // indexes to 0. Raw DataMatrix also switches the instruction text to title[13].
                if (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_PDF417)
                {
                    pdfBarcodeIndex = 0;
                    GeneratePDFBarcodeList();
                }
                else if (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_DT_RAW)
                {
                    dtmBarcodeIndex = 0;
                    instructionsMsg = resourceInfoObj.title[13];
                    GenerateDataMatrixBarcodeList();
                }
                else if (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_1D_CONCAT)
                {
                    Exceed2DbarcodeCapacity = false;
                    Gen1DConcatBarcodeList();
                    // The concatenated count is read only after Gen1DConcatBarcodeList has built
                    // the list.
                    concatBarcodeCount = GetConcat1DTotalBarcodeCount();
                    // barcodeNum and count are set to 1 again after the list is built, so paging
                    // starts from the first barcode.
                    barcodeNum = 1;
                    count = 1;
                    // In the concatenated layout, portrait moves the second column in to x=200.
                    // Landscape keeps x=480.
                    if (PageOrientation == PAGE_LANDSCAPE)
                    {
                        maxCaptionWidth = 400;
                        PageColumn[0] = 30;
                        PageColumn[1] = 480;
                    }
                    else
                    {
                        maxCaptionWidth = 400;
                        PageColumn[0] = 30;
                        PageColumn[1] = 200;
                    }
                }
                else
                {
                    Exceed2DbarcodeCapacity = false;
                    // All remaining barcode types are arranged either vertically or horizontally
                    // depending on vertialLayout.
                    if (vertialLayout)
                    {
                        ArrangeBarcodesVertically();
                    }
                    else
                    {
                        ArrangeBarcodesHorizontal();
                    }
                }
                // Created after the branch above so that it sees the final PageColumn values.
                // Column1Pos is LeftMargin + 30 + 20, and Column2Pos comes from
                // dlParsingColumn2Pos.
                dlPageData = new ReportPageData();
                dlPageData.FlowDocType = FlowDocType;
                dlPageData.FlowDocument = flowDocument;
                dlPageData.ConfigParams = ConfigParamBarcodes;
                dlPageData.LeftMargin = LeftMargin;
                dlPageData.RightMargin = RightMargin;
                dlPageData.TextIndent = 20;
                dlPageData.Column1Pos = LeftMargin + PageColumn[0] + 20;
                dlPageData.Column2Pos = dlParsingColumn2Pos;

                // Same setup as dlPageData, but with its second column taken from
                // udiParsingColumn2Pos.
                udiPageData = new ReportPageData();
                udiPageData.FlowDocType = FlowDocType;
                udiPageData.FlowDocument = flowDocument;
                udiPageData.ConfigParams = ConfigParamBarcodes;
                udiPageData.LeftMargin = LeftMargin;
                udiPageData.RightMargin = RightMargin;
                udiPageData.TextIndent = 20;
                udiPageData.Column1Pos = LeftMargin + PageColumn[0] + 20;
                udiPageData.Column2Pos = udiParsingColumn2Pos;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure can leave the layout fields only
                // partly reset.
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Draws the header at the top of a fixed page and moves Ypos down past everything it
        /// draws, so the caller continues drawing below the header. Fixed offsets of 25, 15, 30, 40
        /// and 20 set the spacing. Rows are labelled with resourceInfoObj titles and valued from
        /// summaryRptInfo and scannerObj. Optional rows appear only for ADF rules and for
        /// DataMatrix or PDF417 output.
        /// </summary>
        public void DrawPageHeader(System.Windows.Media.DrawingContext dc, int LeftMargin, ref int Ypos, ref FixedPage ReportPage)
        {
            try
            {
                //Report scanner name
                ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.ConfigFileName, 25) + ": " + resourceInfoObj.title[1] + summaryRptInfo.ScannerName, LeftMargin, Ypos, 20, ref ReportPage);

                //Report logo
                Ypos = Ypos + 25;
                // A 50×50 box anchored 50 units in from the right margin, level with the first
                // header row.
                Rect rect = new Rect(ReportPage.Width - (RightMargin + 50), Ypos, 50, 50);
                if (DisplayLogo)
                {
                    // The stream is rewound before every draw, because the header is drawn on each
                    // page and a previous read may have left the position at the end.
                    resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                     DrawPicture(resourceInfoObj.LogoBitmapStream, rect, ref ReportPage);
                }
                // With a logo shown, the summary bitmap moves 55 units further left, next to the
                // logo. Without a logo, the bitmap takes the logo's position.
                rect = DisplayLogo ? new Rect(ReportPage.Width - (RightMargin + 100 + 5), Ypos, 50, 50) : rect;
                DrawPicture(summaryRptInfo.BitmapStream, rect, ref ReportPage);

                //Report file name
                Ypos = Ypos + 15;
                ReportText.DrawReportPageText(resourceInfoObj.title[3], LeftMargin, Ypos, 12, ref ReportPage);
                // Value columns start HEADING_COLUMN2_LOCATION units right of the label. The file
                // names are passed to TrimString with limits of 65 and 63 characters.
                ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.ConfigFileName, 65), LeftMargin + HEADING_COLUMN2_LOCATION, Ypos, 12, ref ReportPage);

                //File modified date
                Ypos = Ypos + 15;
                ReportText.DrawReportPageText(resourceInfoObj.title[5], LeftMargin, Ypos, 12, ref ReportPage);
                ReportText.DrawReportPageText(summaryRptInfo.FileModifyDate, LeftMargin + HEADING_COLUMN2_LOCATION, Ypos, 12, ref ReportPage);

                //Windows file name
                Ypos = Ypos + 15;
                ReportText.DrawReportPageText(resourceInfoObj.title[6], LeftMargin, Ypos, 12, ref ReportPage);
                ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.WindowsFileName, 63), LeftMargin + HEADING_COLUMN2_LOCATION, Ypos, 12, ref ReportPage);

                //Plugin information
                Ypos = Ypos + 15;
                ReportText.DrawReportPageText(resourceInfoObj.title[7], LeftMargin, Ypos, 12, ref ReportPage);
                ReportText.DrawReportPageText(summaryRptInfo.PlugInName, LeftMargin + HEADING_COLUMN2_LOCATION, Ypos, 12, ref ReportPage);


                // The ADF version row appears only when the scanner has at least one ADF rule.
                if (scannerObj.ADFParameterCat.RuleList.Count > 0)
                {
                    configWithADFRule = true;

                    //ADF Version
                    Ypos = Ypos + 15;
                    ReportText.DrawReportPageText(resourceInfoObj.title[9], LeftMargin, Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText("v" + scannerObj.ADFParameterCat.GlobalData.Version, LeftMargin + HEADING_COLUMN2_LOCATION, Ypos, 12, ref ReportPage);
                }

                // The report-type row is added only for raw DataMatrix and PDF417 output.
                if ((barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_DT_RAW) || (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_PDF417))
                {
                    //report type
                    Ypos = Ypos + 15;
                    ReportText.DrawReportPageText(REPORT_TYPE_CAPTION, LeftMargin, Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText(reportType, LeftMargin + HEADING_COLUMN2_LOCATION, Ypos, 12, ref ReportPage);
                }

                if (configWithADFRule)
                {
                    // Only the first character of the version is compared with "2", which is the
                    // first character of "2.0". So "2.0" and "2.5" both show the extra note, while
                    // "1.9" does not.
                    if (scannerObj.ADFParameterCat.GlobalData.Version.Substring(0, 1).Equals("2.0".Substring(0, 1)))
                    {
                        Ypos = Ypos + 30;
                        ReportText.DrawReportPageText((resourceInfoObj.title[10] + scannerObj.ADFParameterCat.GlobalData.Version + ", \n" + resourceInfoObj.title[11]), LeftMargin, Ypos, 12, ref ReportPage);
                        Ypos = Ypos + 10;
                    }


                    // Cleared after use so that the next page's header decides the ADF rows again
                    // from the rule list.
                    configWithADFRule = false;
                }

                // Leaves a 40-unit gap, then draws a 1-unit black rule spanning the page between
                // the left and right margins.
                Ypos = Ypos + 40;

                //Draw Horizontal Line.
                Rectangle rLine = new Rectangle();
                rLine.Fill = System.Windows.Media.Brushes.Black;
                rLine.Width = (ReportPage.Width - (RightMargin + LeftMargin));
                rLine.Height = 1;
                FixedPage.SetLeft(rLine, LeftMargin);
                FixedPage.SetTop(rLine, Ypos);
                ReportPage.Children.Add(rLine);

                Ypos = Ypos + 20;
                // The instruction message is drawn only while totPages is still 0, the value
                // DocInitPage sets. It adds 25 more units below the rule.
                if (totPages == 0)
                {
                    ReportText.DrawReportPageText(instructionsMsg, LeftMargin, Ypos, 12, ref ReportPage);
                    Ypos = Ypos + 25;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with a resource-table prefix and swallowed, so Ypos keeps
                // whatever offset was reached before the failure.
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + ex.ToString(), ex);
            }
        }
    }
}
