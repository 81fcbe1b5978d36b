/*
 * Builds the concatenated 1D programming-barcode report one page per call.
 * Create1DConcatReportPage walks the ParamInfo entries in ConfigParamBarcodes1DConcat and merges
 * consecutive entries into one barcode string until a group change, a length limit or a special
 * entry closes it. It then draws that barcode with its caption and counter, either onto a
 * FixedPage or into rows of a flow table. Cursors shared with the rest of the class (count,
 * barcodeNum, yPos1, DataElementHeight, CurParamGroup, bDefaultsBarcode) let each call resume
 * where the previous page stopped. The save helpers encode one programming string as a PDF417 or
 * Data Matrix image and write it under a BarcodeTemp folder. ToBitmapSource converts GDI+ bitmaps
 * for WPF, and DisplayNote draws a bold note for Bluetooth scanners that hold parameter 45001.
 */
using System;
using System.IO;
using System.Printing;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DTMXGenerator;
using MeltaLor;
using static MeltaLor.GlobalEnumerations;
using NGReportGen.Properties;
//v2.2.7
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Markup;

namespace EvraLin
{
    public partial class BarcodeReport : Report
    {
        /// <summary>
        /// Builds one report page of concatenated 1D programming barcodes, filling up to
        /// PageColCount columns per row and adding rows until DataElementHeight reaches
        /// ElementPageHeight. Returns true while count is not above barcodeCnt, so the caller
        /// keeps asking for pages.
        /// </summary>
        public bool Create1DConcatReportPage(ref DrawingVisual vis, ref FixedPage ReportPage)
        {
            // The first* flags tell each rule builder whether to start a new string or extend the
            // one passed back in. stopParsing is tested by all three loops, so setting it ends the
            // row, the column and the merge loop together.
            bool pageFull = false;
            bool firstPage = true;
            bool firstElement = true;
            bool stopParsing = false;
            bool firstN5 = true;
            // captionString collects one description per merged entry, each preceded by a comma;
            // the leading comma is stripped just before drawing.
            string captionString = "";
            string concatN5Str = "";
            string concatN6Str = "";
            string concatN5ADFStr = "";
            string paramCodes = "";
            string disableRuleSetsStr = "";
            ParamInfo paramInfo = null;

            // This is the fixed vertical step used after each drawn barcode, whatever the image's
            // own height. For example, a bar height of 50 with margins of 5 and 5 gives 61.
            BarcodeImgHeight = barcodeGenerator.BarcodeHeight + barcodeGenerator.TopMargin + barcodeGenerator.BottomMargin + 1;

            // There is one pass per row of barcodes. The loop also ends through the page-height
            // check at the bottom, which allows a row to start only while DataElementHeight is
            // below ElementPageHeight.
            while ((count <= barcodeCnt) && (!stopParsing))
            {
                col = 0;

                // In flow mode each row starts with a spacer row of two empty, white-bordered
                // cells, added to the row group of the current page.
                if (FlowDocType)
                {
                    TableRow Blankset = new TableRow();

                    TableCell c0 = new TableCell();
                    c0.BorderBrush = Brushes.White;
                    c0.ColumnSpan = 1;
                    c0.BorderThickness = new Thickness(1.0);
                    TableCell c1 = new TableCell();
                    c1.BorderBrush = Brushes.White;
                    c1.ColumnSpan = 1;
                    c1.BorderThickness = new Thickness(1.0);

                    Blankset.Cells.Add(c0);
                    Blankset.Cells.Add(c1);
                    flowTable.RowGroups[curPage].Rows.Add(Blankset);
                }

                // There is one concatenated barcode per column, so a row holds at most
                // PageColCount barcodes.
                while ((col < PageColCount) && ((count <= barcodeCnt) && (!stopParsing)))
                {
                    // Every accumulator is cleared here so each barcode starts new rule strings
                    // and a new caption. Without this, entries from the previous column would leak
                    // into the next barcode.
                    BitmapSource outputImage = null;
                    pageFull = false;
                    firstElement = true;
                    firstPage = true;
                    firstN5 = true;
                    paramCodes = "";
                    textParam = false;
                    paramBarcodeStr = "";
                    concatN6Str = "";
                    concatN5ADFStr = "";
                    disableRuleSetsStr = "";
                    DisableRuleSetsBarcodeString = "";
                    concatN5Str = "";
                    captionString = "";

                    // pageFull means the current barcode is closed, not the page. The loop keeps
                    // merging entries until a look-ahead rule, a special entry or the length limit
                    // sets it.
                    while ((count <= barcodeCnt) && (!pageFull) && (!stopParsing))
                    {
                        // The defaults barcode is produced once, as a barcode of its own. It
                        // advances count but not barcodeNum, so the keys used to read
                        // ConfigParamBarcodes1DConcat are not shifted by it.
                        if (bDefaultsBarcode)
                        {
                            paramInfo = new ParamInfo();

                            // The regular set-defaults encoding is used when a scanner object
                            // exists and is not RSM2, or when defaultType is Regular. In every
                            // other case, including a null scannerObj with a non-Regular type, the
                            // factory-defaults encoding is used.
                            if ((scannerObj != null && !scannerObj.IsRSM2) ||
                                defaultType == BarcodeProgrammingDefaultTypes.Regular)          //v2.2.7
                            {
                                paramBarcodeStr = ParamBarcodes.GetParamDataSection(
                                    ParamBarcodes.GetBarcodeEncoding(NGReportGenRes.SetDefaults, "1000001",
                                        "", "", NGParaDataType.ParaCodePayloadNone, summaryRptInfo.ScannerName));
                            }
                            else
                            {
                                paramBarcodeStr = ParamBarcodes.GetParamDataSection(
                                    ParamBarcodes.GetBarcodeEncoding(NGReportGenRes.SetFactoryDefaults, "1000004",
                                        "", "", NGParaDataType.ParaCodePayloadNone, summaryRptInfo.ScannerName));
                            }

                            paramBarcodeDesc = reportResources[RES_ID_DEFAULTS_BARCODE_TITLE];
                            captionString = reportResources[RES_ID_DEFAULTS_BARCODE_TITLE];
                            outputImage = barcodeGenerator.GenerateBarcodeImageSource(paramBarcodeStr);
                            // Setting pageFull straight away keeps any parameter entry out of the
                            // defaults barcode.
                            bDefaultsBarcode = false;
                            textParam = false;
                            pageFull = true;
                            count++;
                        }
                        else
                        {
                            // Entries are keyed by their running number as a string. barcodeNum
                            // therefore points at the next unread entry, and the value stays in
                            // the field between calls.
                            paramInfo = (ParamInfo)ConfigParamBarcodes1DConcat[barcodeNum.ToString()];
                            if (barcodeNum <= barcodeCnt)
                            {
                                // The next entry is read ahead so that the current barcode can be
                                // closed after this entry whenever the next one must start a new
                                // barcode.
                                ParamInfo nextParamInfo = (ParamInfo)ConfigParamBarcodes1DConcat[(barcodeNum + 1).ToString()];
                                // A barcode never spans two parameter groups.
                                if (paramInfo.ParameterGroup != nextParamInfo.ParameterGroup)
                                {
                                    pageFull = true;
                                }
                                // An entry with code 616 always begins a barcode of its own start,
                                // so the barcode before it is closed here.
                                if (nextParamInfo.paramCode == "616")
                                {
                                    pageFull = true;
                                }

                                // Within communication settings, a change of subgroup also starts
                                // a new barcode, which matches the subgroup headings drawn further
                                // down.
                                if ((nextParamInfo.ParameterGroup == ParamGroup.CommunicationSettings) &&
                                    (paramInfo.ParamSubGroup != nextParamInfo.ParamSubGroup))
                                {
                                    pageFull = true;
                                }

                                // These checks apply only to advanced data formatting entries with
                                // no subcategory. If the next entry's data section matches any of
                                // the listed forms, the current barcode ends before it.
                                if ((nextParamInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting) &&
                                    (nextParamInfo.ParameterSubCategory == ParamSubCategory.None))
                                {
                                    string nextDataSection = ParamBarcodes.GetParamDataSection(nextParamInfo.ParamEncoding);
                                    if ((nextDataSection == "7B1211") ||
                                        (nextDataSection.Contains("7P18FE02FD0")))
                                    {
                                        pageFull = true;
                                    }

                                    if (nextDataSection == ParamBarcodes.GetParamDataSection(
                                        "^{STARTCODE B}^{FNC3}00"))
                                    {
                                        pageFull = true;
                                    }

                                    // The pattern matches any data section that begins with 6C1,
                                    // then any one character, then 9 or C. For example, 6C1A9
                                    // followed by anything matches, but 6C1A8 does not.
                                    if (Regex.IsMatch(nextDataSection, "^6C1.(9|C)(\\S|\\s)*"))
                                    {
                                        pageFull = true;
                                    }
                                }

                                // When the next entry belongs to a text-only group, the current
                                // barcode is closed and Gen2DComplete is set before that entry is
                                // reached.
                                if ((nextParamInfo.ParameterGroup == ParamGroup.NameNotes) ||
                                    (nextParamInfo.ParameterGroup == ParamGroup.FirmwareList) ||
                                    (nextParamInfo.ParameterGroup == ParamGroup.SupportedScannerModels) ||
                                    (nextParamInfo.ParameterGroup == ParamGroup.ScanToneDetails))
                                {
                                    pageFull = true;
                                    textParam = true;
                                    Gen2DComplete = true;
                                }
                            }

                            // textParam is worked out again from the current entry alone. The
                            // caption branches below set it back to true only for the text-only
                            // groups.
                            textParam = false;
                            groupTitle = false;
                            groupSubTitle = false;
                            // Symbology entries in the PREFERRED_SYMBOL_TITLE subgroup add no
                            // caption text. Range-of-characters entries put Description before
                            // ItemName. For example, with an empty caption, ItemName A and
                            // Description B, the caption becomes ",A  B".
                            if (paramInfo.ParameterGroup == ParamGroup.Symbologies)
                            {
                                if (paramInfo.ParamSubGroup != PREFERRED_SYMBOL_TITLE)
                                {
                                    if (paramInfo.ItemDataType == NGParaDataType.ParaCodeRangeChars)
                                    {
                                        paramBarcodeDesc = paramInfo.Description + "  " + paramInfo.ItemName;
                                    }
                                    else
                                    {
                                        paramBarcodeDesc = paramInfo.ItemName + "  " + paramInfo.Description;
                                    }

                                    paramGroupDesc = paramInfo.ParamCategory;
                                    captionString = captionString + "," + paramBarcodeDesc;
                                }
                            }
                            else if ((paramInfo.ParameterGroup == ParamGroup.NameNotes) ||
                                     (paramInfo.ParameterGroup == ParamGroup.FirmwareList) ||
                                     (paramInfo.ParameterGroup == ParamGroup.SupportedScannerModels) ||
                                     (paramInfo.ParameterGroup == ParamGroup.ScanToneDetails))
                            {
                                paramBarcodeDesc = paramInfo.paramValue;

                                paramGroupDesc = paramInfo.ParamCategory;
                                paramCatDesc = "";
                                textParam = true;
                            }
                            else if ((paramInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting) &&
                                (paramInfo.ParameterSubCategory == ParamSubCategory.None))
                            {
                                // Among advanced data formatting entries, only item code 235 also
                                // shows its Description. The others show ItemName alone.
                                if (paramInfo.ItemCode == "235")
                                {
                                    paramBarcodeDesc = paramInfo.ItemName + " " + paramInfo.Description;
                                }
                                else
                                {
                                    paramBarcodeDesc = paramInfo.ItemName;
                                }

                                paramGroupDesc = paramInfo.ParamCategory;
                                captionString = captionString + "," + paramBarcodeDesc;
                            }
                            else if (paramInfo.ParameterGroup == ParamGroup.CommunicationSettings)
                            {
                                // Communication settings also set paramCatDesc, so the category
                                // text follows the entry being merged.
                                paramBarcodeDesc = paramInfo.ItemName + "  " + paramInfo.Description;
                                paramGroupDesc = paramInfo.ParamCategory;
                                paramCatDesc = paramInfo.ParamCategory;
                                captionString = captionString + "," + paramBarcodeDesc;

                            } //release 6.0
                            else
                            {
                                // This branch covers the remaining groups. It uses the same order
                                // rule as symbologies but joins the two parts with a single space.
                                if (paramInfo.ItemDataType == NGParaDataType.ParaCodeRangeChars)
                                {
                                    paramBarcodeDesc = paramInfo.Description + " " + paramInfo.ItemName;
                                }
                                else
                                {
                                    paramBarcodeDesc = paramInfo.ItemName + " " + paramInfo.Description;
                                }

                                paramGroupDesc = paramInfo.ParamCategory;
                                captionString = captionString + "," + paramBarcodeDesc;
                            }

                            // Entries of these four groups go into the N6 string. The first call
                            // starts the string, and each later call receives the string built so
                            // far and returns it extended. Preferred-symbol entries are left out.
                            if ((paramInfo.ParameterGroup == ParamGroup.Symbologies) ||
                                (paramInfo.ParameterGroup == ParamGroup.OtherSettings) ||
                                (paramInfo.ParameterGroup == ParamGroup.General) ||
                                (paramInfo.ParameterGroup == ParamGroup.ImageSettings))
                            {
                                if (!(paramInfo.ParamSubGroup == PREFERRED_SYMBOL_TITLE))
                                {
                                    if (firstElement)
                                    {
                                        concatN6Str = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                            ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                            paramInfo.ItemDataType, true, "", false);
                                        firstElement = false;
                                    }
                                    else
                                    {
                                        concatN6Str = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                            ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                            paramInfo.ItemDataType, false, concatN6Str, false);
                                    }
                                }
                            }
                            else if (paramInfo.ParameterGroup == ParamGroup.CommunicationSettings)
                            {
                                // Communication settings are split by data section. Sections
                                // beginning with N0, 1 or 2 join the N6 string, and every other
                                // section joins the N5 string through GenericN5Rule.
                                string dataSection = ParamBarcodes.GetParamDataSection(paramInfo.ParamEncoding);
                                if ((dataSection.StartsWith("N0")) || (dataSection.StartsWith("1")) || (dataSection.StartsWith("2")))
                                {
                                    if (firstElement)
                                    {
                                        concatN6Str = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                            ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                            paramInfo.ItemDataType, true, "", false);
                                        firstElement = false;
                                    }
                                    else
                                    {
                                        concatN6Str = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                            ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                            paramInfo.ItemDataType, false, concatN6Str, false);
                                    }
                                }
                                else
                                {
                                    //generate N5 rule here
                                    if (firstPage)
                                    {
                                        // firstPage serves here only as the start marker of the N5
                                        // string for this barcode, since it is reset before each
                                        // barcode.
                                        concatN5Str = ParamBarcodes.GenericN5Rule(dataSection, true, "", false);
                                        firstPage = false;
                                    }
                                    else
                                    {
                                        concatN5Str = ParamBarcodes.GenericN5Rule(dataSection, false, concatN5Str, false);
                                    }
                                } //if  dataSection.StartsWith("N0"           
                            } //if paramInfo.ParameterGroup==ParamGroup.CommunicationSettings 
                            else if ((paramInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting) &&
                                (paramInfo.ParameterSubCategory == ParamSubCategory.None))
                            {
                                string dataSection = ParamBarcodes.GetParamDataSection(paramInfo.ParamEncoding);
                                // Data sections with these three starts lose their last two
                                // characters before the matching below. For example, 6A6237AB
                                // becomes 6A6237.
                                if (dataSection.StartsWith("6A6237") || dataSection.StartsWith("6A6239") | dataSection.StartsWith("6A4236"))//Specail case (double reg-ex)
                                {
                                    dataSection = dataSection.Substring(0, dataSection.Length - 2);
                                }

                                // The prefix, suffix and format helpers extend concatN6Str and may
                                // clear firstElement through its reference. This keeps later N6
                                // entries appending to their output instead of starting over.
                                bool prefixParam = false;
                                //These are special case ADF params for the ruleset prefix.
                                if (dataSection.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}" +
                                    "50C0107")))
                                {
                                    concatN6Str = GeneratePrefix(concatN6Str, ref firstElement, true, ref prefixParam);
                                }//These are special case ADF params for the ruleset suffix.
                                else if (dataSection.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}" +
                                    "50C0006")))
                                {
                                    concatN6Str = GenerateSuffix1(concatN6Str, ref firstElement, true, ref prefixParam);
                                }//These are special case ADF params for the ruleset suffix.
                                else if (dataSection.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}" +
                                        "50C0208")))
                                {
                                    concatN6Str = GenerateSuffix2(concatN6Str, ref firstElement, true, ref prefixParam);
                                }//These are special case ADF params for the ruleset format.
                                else if (dataSection.StartsWith(ParamBarcodes.GetParamDataSection("20C1")))
                                {
                                    concatN6Str = GenerateADFDataFormatParam(concatN6Str, ref firstElement, true);
                                }
                                else if (!dataSection.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}" +
                                    "A")))
                                {
                                    if (dataSection == "00")
                                    {
                                        // This value goes into the member
                                        // DisableRuleSetsBarcodeString, while the 80 case below
                                        // goes into the local disableRuleSetsStr that is joined
                                        // into paramBarcodeStr.
                                        DisableRuleSetsBarcodeString = "N500";
                                        pageFull = true;
                                    }
                                    else if (dataSection == "80")
                                    {
                                        disableRuleSetsStr = "N580";
                                        pageFull = true;
                                    }
                                    else
                                    {
                                        if (firstN5)
                                        {
                                            concatN5ADFStr = ParamBarcodes.GenericN5ADFRule(dataSection, true, "", false);
                                            firstN5 = false;
                                        }
                                        else
                                        {
                                            concatN5ADFStr = ParamBarcodes.GenericN5ADFRule(dataSection, false, concatN5ADFStr, false);
                                        }
                                    }
                                }
                            } //if  paramInfo.ParameterGroup==ParamGroup.AdvancedDataFormatting
                            else if ((paramInfo.ParameterGroup == ParamGroup.NameNotes) ||
                                     (paramInfo.ParameterGroup == ParamGroup.SupportedScannerModels) ||
                                     (paramInfo.ParameterGroup == ParamGroup.FirmwareList) ||
                                     (paramInfo.ParameterGroup == ParamGroup.ScanToneDetails))
                            {
                                stopParsing = true;
								Gen2DComplete = true;
                            }
                            else //non ADF parameter non symb, non text
                            {
                                // Other groups are routed by item code. A five-character code
                                // beginning with 45, such as 45001, is split by data section like
                                // communication settings, and any other code goes straight into
                                // the N6 string.
                                if (paramInfo.ItemCode.StartsWith("45") && (paramInfo.ItemCode.Length == 5))
                                {
                                    string dataSection = ParamBarcodes.GetParamDataSection(paramInfo.ParamEncoding);
                                    if ((dataSection.StartsWith("N0")) || (dataSection.StartsWith("1")) || (dataSection.StartsWith("2")))
                                    {
                                        if (firstElement)
                                        {
                                            concatN6Str = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                                ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                                paramInfo.ItemDataType, true, "", false);
                                            firstElement = false;
                                        }
                                        else
                                        {
                                            concatN6Str = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                                ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                                paramInfo.ItemDataType, false, concatN6Str, false);
                                        }
                                    }
                                    else
                                    {
                                        //generate N5 rule here
                                        if (firstPage)
                                        {
                                            concatN5Str = ParamBarcodes.GenericN5Rule(dataSection, true, "", false);
                                            firstPage = false;
                                        }
                                        else
                                        {
                                            concatN5Str = ParamBarcodes.GenericN5Rule(dataSection, false, concatN5Str, false);
                                        }
                                    }
                                }
                                else
                                {
                                    if (firstElement)
                                    {
                                        concatN6Str = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                            ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                            paramInfo.ItemDataType, true, "", false);
                                        firstElement = false;
                                    }
                                    else
                                    {
                                        concatN6Str = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(paramInfo.paramCode),
                                            ParamBarcodes.toHexStr(paramInfo.paramValue), ParamBarcodes.toHexStr(paramInfo.paramValue),
                                            paramInfo.ItemDataType, false, concatN6Str, false);
                                    }
                                }

                                // An entry with code 236 is always the last entry in its barcode.
                                if (paramInfo.paramCode == "236")
                                {
                                    pageFull = true;
                                }
                            } //end else normal Parameter

                            // The entry is consumed only here, so count and barcodeNum move
                            // together, one step per merged entry.
                            if (!stopParsing)
                            {
                                barcodeNum++;
                                count++;

                                // The parts are joined in a fixed order. The ADF N5 string comes
                                // first when paramCodes is empty and last otherwise. The
                                // DisableADFRulesets member is always placed before the disable
                                // string.
                                if (paramCodes == "")
                                {
                                    paramBarcodeStr = concatN5ADFStr + concatN5Str + DisableADFRulesets + disableRuleSetsStr + concatN6Str;
                                }
                                else
                                {
                                    paramBarcodeStr = paramCodes + concatN5Str + DisableADFRulesets + disableRuleSetsStr + concatN6Str + concatN5ADFStr;
                                }

                                // The limit is checked after the entry has been added, so the
                                // entry that crosses it stays in this barcode. For example, with a
                                // limit of 100, a string that grows from 96 to 104 characters
                                // closes at 104.
                                if (paramBarcodeStr.Length > max1DConcatChars)
                                {
                                    pageFull = true;
                                }
                            }
                        }

                        // This flag is cleared after every pass, so the defaults barcode can only
                        // be the very first barcode a page builds.
                        bDefaultsBarcode = false;
                    }//While(!pageFull)


                    // paramInfo now holds the last entry merged into the barcode. Column 0 marks
                    // the top of the row and adds that entry's DisplayHeight to the page total.
                    // Column 1 moves yPos1 back to the row top so both columns start level.
                    if (col == 0)
                    {
                        rowPos = yPos1;
                        DataElementHeight += paramInfo.DisplayHeight;
                    }
                    else if (col == 1)
                    {
                        yPos1 = rowPos;
                    }

                    // A group heading is drawn only when the group differs from the one last
                    // drawn, and never for None, SetParameterRanges or End. CurParamGroup is a
                    // member, so a group that continues from the previous page gets no new
                    // heading.
                    if (paramInfo.ParameterGroup != CurParamGroup)
                    {
                        CurParamGroup = paramInfo.ParameterGroup;
                        groupTitle = true;
                        if ((CurParamGroup != ParamGroup.None) && (CurParamGroup != ParamGroup.SetParameterRanges) &&
                            (CurParamGroup != ParamGroup.End))
                        {
                            if (FlowDocType)
                            {
                                ReportText.DrawFlowTextLine(paramGroupDesc, 12, FontWeights.Bold, flowRowNum, col);
                                ContentHeight += ReportText.MeasureText(12);
                            }
                            else
                            {
                                // On a fixed page a heading moves the cursor down 2 + 15 = 17
                                // units in total and adds 3 to DataElementHeight. When no heading
                                // is drawn, the cursor moves down only 5 units.
                                yPos1 += 2;
                                ReportText.DrawReportPageText(paramGroupDesc, LeftMargin + PageColumn[col], yPos1, 14, FontWeights.Bold, ref ReportPage);
                                DataElementHeight += 3;
                                yPos1 += 15;
                            }
                        }
                    }
                    else
                    {
                        yPos1 += 5;
                    }

                    // A communication subgroup heading is drawn 10 units to the right of the
                    // column. Both modes then move yPos1 down 13, and an empty subgroup name draws
                    // nothing and adds no space.
                    if (paramInfo.ParameterGroup == ParamGroup.CommunicationSettings && paramInfo.ParamSubGroup != CurParamSubGroup)
                    {
                        CurParamSubGroup = paramInfo.ParamSubGroup;
                        groupSubTitle = true;
                        if (CurParamSubGroup != "")
                        {
                            if (FlowDocType)
                            {
                                ReportText.DrawFlowTextLine("   " + CurParamSubGroup, 12, FontWeights.Bold, flowRowNum, col);
                                ContentHeight += ReportText.MeasureText(12);
                            }
                            else
                            {
                                ReportText.DrawReportPageText(CurParamSubGroup, LeftMargin + PageColumn[col] + 10, yPos1, 12, FontWeights.Bold, ref ReportPage);
                            }
                            yPos1 += 13;
                        }
                    }
                    else
                    {
                        yPos1 += 5;
                    }
                 
                    // ConcatBarcodeNum runs across pages. For example, the third of twelve
                    // barcodes is labelled "   3/12.".
                    ConcatBarcodeNum++;
                    string barcodeNumStr = "   " + ConcatBarcodeNum.ToString() + "/" +
                        concatBarcodeCount.ToString() + ".";
                    if (paramBarcodeStr != null && paramBarcodeStr != "")
                    {
                        // This removes the comma added before the first description. For example,
                        // ",A,B" becomes "A,B".
                        if (captionString.StartsWith(","))
                        {
                            captionString = captionString.Substring(1);
                        }
                        //v2.2.7 start
                        if ((paramInfo.paramCode == "616") && (summaryRptInfo.ScannerName == DS3407_SCANNER_DESC))
                        {
                            int curResolution = barcodeGenerator.Resolution;
                            barcodeGenerator.Resolution = HEADING_COLUMN2_LOCATION;
                            outputImage = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" + paramBarcodeStr);
                            barcodeGenerator.Resolution = curResolution;
                        }
                        else
                        {
                        //v2.2.7 end
                            outputImage = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" + paramBarcodeStr);
                        }

                        // Captions are drawn here only on fixed pages; in flow mode they go into
                        // the grid cell instead. A landscape page moves the cursor 2 + 40 units
                        // and a portrait page 2 + 25 units.
                        if (includeCaptions)
                        {
                            if (!FlowDocType)
                            {
                                yPos1 += 2;
                                ReportText.DrawReportPageTextBlock(captionString, LeftMargin + PageColumn[col], yPos1, 12, ref ReportPage, maxCaptionWidth);
                                if (PageOrientation == PAGE_LANDSCAPE)
                                    yPos1 += 40;
                                else
                                    yPos1 += 25;
                            }
                        }
                        else if (textParam && !FlowDocType)
                        {
                            yPos1 += 2;
                            ReportText.DrawReportPageTextBlock(captionString, LeftMargin + PageColumn[col], yPos1, 12, ref ReportPage, maxCaptionWidth);
                            if (PageOrientation == PAGE_LANDSCAPE)
                                yPos1 += 30;
                            else
                                yPos1 += 16;
                        }

                        int BarcodeImgXPos;
                        BarcodeImgXPos = LeftMargin;
                        if (null != outputImage)
                        {
                            // The image sits 15 units to the right of its column. The counter is
                            // placed 40 units to the left of the column, 10 above the image's
                            // vertical middle. For example, Top 200 and height 60 give a middle of
                            // 230, so the text is drawn at 220.
                            Rect rectangle = new Rect(BarcodeImgXPos + PageColumn[col] + 15, yPos1, outputImage.Width, outputImage.Height);
                            ContentHeight += (int)rectangle.Height;
                            dispCountLocY = (int)rectangle.Top + (int)((rectangle.Bottom - rectangle.Top) / 2);
                            dispCountLocX = LeftMargin + PageColumn[col] - 40;

                            // The counter goes onto the fixed page for every non-text barcode and,
                            // in either mode, for code 616.
                            if ((!FlowDocType && !textParam) ||
							    (paramInfo.paramCode == "616"))
                            {
                                ReportText.DrawReportPageText(barcodeNumStr, dispCountLocX, dispCountLocY - 10, 12, ref ReportPage);
                            }

                            // Flow mode adds a new two-cell row and draws the image, counter and
                            // caption into the cell at flowRowNum and col, using
                            // scaleFactor1DConcat for both scales. The blank lines add spacing,
                            // with two more in landscape.
                            if (FlowDocType)
                            {
                                TableRow NewRow = new TableRow();
                                TableCell c0 = new TableCell();
                                c0.BorderBrush = Brushes.White;
                                c0.ColumnSpan = 1;
                                c0.BorderThickness = new Thickness(1.0);
                                TableCell c1 = new TableCell();
                                c1.BorderBrush = Brushes.White;
                                c1.ColumnSpan = 1;
                                c1.BorderThickness = new Thickness(1.0);

                                NewRow.Cells.Add(c0);
                                NewRow.Cells.Add(c1);
                                flowTable.RowGroups[curPage].Rows.Add(NewRow);

                                ReportText.DrawBarcodePictureFillGridCell1D(dc, outputImage, rectangle, flowRowNum, col, barcodeNumStr, includeCaptions,
                                    captionString, ReportDef.scaleFactor1DConcat, ReportDef.scaleFactor1DConcat);
                                ReportText.DrawFlowTextLine(" ", 8, FontWeights.Normal, flowRowNum, col);
                                if (PageOrientation == PAGE_LANDSCAPE)
                                {
                                    ReportText.DrawFlowTextLine(" ", 8, FontWeights.Normal, flowRowNum, col);
                                    ReportText.DrawFlowTextLine(" ", 8, FontWeights.Normal, flowRowNum, col);
                                }
                            }
                            else
                            {
                                // A fixed page draws the image with Uniform stretch into the
                                // computed rectangle.
                                DrawBarcodePicture(outputImage, rectangle, ref ReportPage, 1.0, ReportDef.scaleFlowFactor1DConcat, Stretch.Uniform);
                            }
                            // The cursor moves by the fixed BarcodeImgHeight plus BarcodeGap, not
                            // by outputImage.Height.
                            yPos1 += (int)(BarcodeImgHeight + BarcodeGap);
                        }
                    }
                    else
                    {
                        //blank barcode and display name
                        if (FlowDocType)
                        {
                            ReportText.DrawTextLineGridCell(dc, flowRowNum, col, barcodeNumStr, includeCaptions, captionString);
                            ReportText.DrawTextLineGridCell(dc, flowRowNum, col, barcodeNumStr, includeCaptions, " ");
                        }
                    }

                    // Column 0 remembers how far it went below the row top. Column 1 then sets
                    // yPos1 below the taller of the two. For example, with a row top of 100,
                    // column 0 ending at 260 and column 1 at 230, the result is 100 + 160 +
                    // InterRowGap.
                    if (col == 0)
                    {
                        preColHeight = yPos1 - rowPos;
                    }

                    if (col == 1)
                    {
                        yPos1 = rowPos + (int)Math.Max(preColHeight, yPos1 - rowPos) + InterRowGap;
                    }

                    // PageCount grows once per column, so it counts barcodes placed rather than
                    // pages.
                    PageCount++;
                    col++;//end while column < PageColCount

                    // The column loop is left as soon as the row is full, the entries run out or a
                    // text-only group has been reached.
                    if (col >= PageColCount || count > (barcodeCnt) || stopParsing)//afterEofParams parsed and printed quit and show note on main report page
                    {
                        break;
                    }
                } //for col=0; col < PageColCount

                // The page limit is checked once per row, so a row is never split. A page can
                // therefore go past ElementPageHeight by up to the height of its last row.
                if ((DataElementHeight >= ElementPageHeight))
                {
                    break;//add page
                }

            }

            yPos1 += 10;

            totPages++;
            // Finally write the complete document
            if (FlowDocType)
            {
                // In flow mode, flowTable is appended to flowDocument's blocks on every call.
                flowDocument.Blocks.Add(flowTable);
            }

            // While count has not passed barcodeCnt the method returns true, so the last item is
            // still drawn on a further page.
            if (count <= barcodeCnt)
            {
                MorePages = true;
            }
            else
            {
                MorePages = false;
            }

            return MorePages;
        }//end Create1DConcatReportPage

        /// <summary>
        /// Encodes one string as a PDF417 image and writes it to BarcodeTemp\PDF417 under the
        /// current directory. Any exception is logged and not rethrown, so the caller carries on
        /// even when nothing was written.
        /// </summary>
        private void SavePDF417Barcode(string barcodeString, int cnt)
        {
            try
            {
                if (!Directory.Exists(Directory.GetCurrentDirectory() + @"\BarcodeTemp\PDF417"))
                {
                    Directory.CreateDirectory(Directory.GetCurrentDirectory() + @"\BarcodeTemp\PDF417");
                }
                // The file name is the count padded to three digits, an underscore and the
                // string's data section. For example, count 7 gives "007_" followed by that
                // section and ".bmp".
                String BarcodeNameNum = cnt.ToString();
                BarcodeNameNum = BarcodeNameNum.PadLeft(3, '0');
                string fileName = Directory.GetCurrentDirectory() + @"\BarcodeTemp\PDF417\" + BarcodeNameNum + "_" + ParamBarcodes.GetParamDataSection(barcodeString) + ".bmp";

                string formattedBarcode = barcodeGenerator.PDFBarcode.AddPDF417TextModeTransitions(barcodeString);
                // When the text-mode conversion gives null or an empty string, no file is written.
                if ((null != formattedBarcode) && (formattedBarcode != ""))
                {
                    // These settings stay on the shared PDFBarcode object after this method
                    // returns. The width and height passed by reference start at 600 and 400.
                    barcodeGenerator.PDFBarcode.PDF417ParamBarcode = true; // to scale barcode height
                    barcodeGenerator.PDFBarcode.PDF417NumCols = 0;
                    barcodeGenerator.PDFBarcode.PDF417ErrorLevel = -1;
                    int width = 600;
                    int height = 400;
                    BitmapSource barcodeImage = ToBitmapSource(barcodeGenerator.PDFBarcode.CreatePDF417BarcodeImage(formattedBarcode, EnumPDF417Compaction.Text, ref width, ref height));

                    // The image is written with PngBitmapEncoder to the name built above.
                    // FileMode.Create replaces any earlier file with the same count and data
                    // section.
                    FileStream stream = new FileStream(fileName, FileMode.Create);
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(barcodeImage));
                    encoder.Save(stream);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Encodes one string as a Data Matrix programming symbol and writes it to
        /// BarcodeTemp\DMATRIX under the current directory. It uses the same three-digit naming as
        /// the PDF417 helper, and failures are only logged.
        /// </summary>
        private void SaveDataMatrixBarcode(string barcodeString, int cnt)
        {
            try
            {
                if (!Directory.Exists(Directory.GetCurrentDirectory() + @"\BarcodeTemp\DMATRIX"))
                {
                    Directory.CreateDirectory(Directory.GetCurrentDirectory() + @"\BarcodeTemp\DMATRIX");
                }

                string BarcodeNameNum = cnt.ToString();
                BarcodeNameNum = BarcodeNameNum.PadLeft(3, '0');
                string fileName = Directory.GetCurrentDirectory() + @"\BarcodeTemp\DMATRIX\" + BarcodeNameNum + "_" + ParamBarcodes.GetParamDataSection(barcodeString) + ".bmp";

                // A new DataMatrix is created per call, so no encoder state is shared between
                // saved barcodes.
                DataMatrix DMatrix = new DataMatrix();
                DMatrix.IsProgrammingSymbol = true;
                // The value 2 is passed as both resize arguments, so the symbol image is scaled
                // the same way in both directions.
                int imageSize = 2;

                DMatrix.Encode(barcodeString, EncodingType.Auto);
                BitmapSource barcodeImage = ToBitmapSource(DTMXGraphics.SimpleResizeBmp(DMatrix.SymbolImage, imageSize, imageSize));

                FileStream stream = new FileStream(fileName, FileMode.Create);
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(barcodeImage));
                encoder.Save(stream);
                stream.Close();
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Writes a PDF417 image plus a text file holding the unchanged input string under the
        /// application startup path. The files are named only by the padded count, for example
        /// 007.bmp and 007.txt.
        /// </summary>
        private void SaveCompletePDF417Barcode(string barcodeString, int cnt)
        {
            try
            {
                // This uses the same DMATRIX folder and naming as SaveCompleteDataMatrixBarcode,
                // so both helpers called with the same count write to the same two file names.
                if (!Directory.Exists(System.Windows.Forms.Application.StartupPath + @"\BarcodeTemp\DMATRIX"))
                {
                    Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + @"\BarcodeTemp\DMATRIX");
                }

                string BarcodeNameNum = cnt.ToString();
                BarcodeNameNum = BarcodeNameNum.PadLeft(3, '0');
                string fileName = System.Windows.Forms.Application.StartupPath + @"\BarcodeTemp\DMATRIX\" + BarcodeNameNum + ".bmp";
                string textFilename = System.Windows.Forms.Application.StartupPath + @"\BarcodeTemp\DMATRIX\" + BarcodeNameNum + ".txt";

                string formattedBarcode = barcodeGenerator.PDFBarcode.AddPDF417TextModeTransitions(barcodeString);

                // When the text-mode conversion gives null or empty, neither the image nor the
                // text file is written.
                if ((null != formattedBarcode) && (formattedBarcode != ""))
                {
                    barcodeGenerator.PDFBarcode.PDF417ParamBarcode = true; // to scale barcode height
                    barcodeGenerator.PDFBarcode.PDF417NumCols = 0;
                    barcodeGenerator.PDFBarcode.PDF417ErrorLevel = -1;
                    int width = 600;
                    int height = 400;
                    // Unlike ToBitmapSource, this converts the HBITMAP inline.
                    BitmapSource barcodeImage =
                        Imaging.CreateBitmapSourceFromHBitmap(barcodeGenerator.PDFBarcode.CreatePDF417BarcodeImage(formattedBarcode, EnumPDF417Compaction.Text, ref width, ref height).GetHbitmap(),
                           IntPtr.Zero, System.Windows.Int32Rect.Empty, null);

                    FileStream stream = new FileStream(fileName, FileMode.Create);
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(barcodeImage));
                    encoder.Save(stream);
                    stream.Close();
                    // The text file stores barcodeString as passed in, before the text-mode
                    // transitions were added.
                    StreamWriter textFile = new StreamWriter(textFilename);
                    textFile.WriteLine(barcodeString);
                    textFile.Close();
                }
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Writes a Data Matrix image plus a text file with the raw string under the startup path,
        /// named only by the padded count. Exceptions are logged and not rethrown.
        /// </summary>
        private void SaveCompleteDataMatrixBarcode(string barcodeString, int cnt)
        {
            try
            {
                if (!Directory.Exists(System.Windows.Forms.Application.StartupPath + @"\BarcodeTemp\DMATRIX"))
                {
                    Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + @"\BarcodeTemp\DMATRIX");
                }

                string BarcodeNameNum = cnt.ToString();
                BarcodeNameNum = BarcodeNameNum.PadLeft(3, '0');
                string fileName = System.Windows.Forms.Application.StartupPath + @"\BarcodeTemp\DMATRIX\" + BarcodeNameNum + ".bmp";
                string textFilename = System.Windows.Forms.Application.StartupPath + @"\BarcodeTemp\DMATRIX\" + BarcodeNameNum + ".txt";

                DataMatrix DMatrix = new DataMatrix();
                DMatrix.IsProgrammingSymbol = true;
                int imageSize = 2;

                DMatrix.Encode(barcodeString, EncodingType.Auto);
                // The resized symbol is converted through its HBITMAP inline rather than through
                // ToBitmapSource.
                BitmapSource barcodeImage =
                    Imaging.CreateBitmapSourceFromHBitmap(
                        DTMXGraphics.SimpleResizeBmp(DMatrix.SymbolImage, imageSize, imageSize).GetHbitmap(),
                       IntPtr.Zero, System.Windows.Int32Rect.Empty, null);

                FileStream stream = new FileStream(fileName, FileMode.Create);
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(barcodeImage));
                encoder.Save(stream);
                stream.Close();
                // The text file records the exact string that was encoded, one line per file.
                StreamWriter textFile = new StreamWriter(textFilename);
                textFile.WriteLine(barcodeString);
                textFile.Close();
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// This GDI import is used by ToBitmapSource to release the HBITMAP that GetHbitmap
        /// creates.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteGdiObject(IntPtr hObject);

        /// <summary>
        /// Copies a GDI+ bitmap into a WPF bitmap and frees the GDI handle made for the copy.
        /// </summary>
        private static BitmapSource ToBitmapSource(System.Drawing.Bitmap bitmap)
        {
            // The handle is released in finally, so it is freed even when the conversion throws.
            IntPtr hBitmap = bitmap.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(hBitmap,
                   IntPtr.Zero, System.Windows.Int32Rect.Empty, null);
            }
            finally
            {
                DeleteGdiObject(hBitmap);
            }
        }

        //v2.2.7 start
        public void DisplayNote(string msg, int LeftMargin, ref int Ypos, int fontSize, ref FixedPage ReportPage)
        {
            // The note is drawn only for a Bluetooth scanner whose raw parameters contain key
            // 45001. Otherwise Ypos is left unchanged. The note is drawn at size 13 in bold, and
            // the same text is added as a flow line using CellHeight.
            if (scannerObj.IsBluetoothScanner && scannerObj.RawParameterDictionary.ContainsKey("45001"))
            {
                // The cursor goes up 10 before drawing and down 50 after, a net gain of 40. For
                // example, 300 becomes 290 for the text and then 340.
                Ypos = Ypos - 10;
                ReportText.DrawReportPageText(msg, LeftMargin, Ypos, 13, FontWeights.Bold, ref ReportPage);
                ReportText.DrawFlowTextLine(msg, 13, FontWeights.Bold, CellHeight);
                Ypos = Ypos + 50;
            }
        }//v2.2.7 end

    } //end class BarcodeReport
} // end namespace EvraLin
