/*
 * Draws the header of a flow-document report page and counts how many concatenated 1D barcodes a
 * configuration's parameters produce. DrawFlowPageHeader writes a title line, then a four-column
 * table with the logo, the summary picture and label/value rows of configuration details. It then
 * adds an optional ADF version note, a horizontal rule and, on the first page only, the
 * instructions text. Gen1DConcatBarcodeList filters ConfigParamBarcodes into
 * ConfigParamBarcodes1DConcat and sets barcodeCnt, so it must run before GetConcat1DBarcodeCount,
 * which walks that filtered list and applies the split rules to count barcodes.
 * GetConcat1DTotalBarcodeCount counts barcodes through the CheckNextParam and
 * Load1DConcatParamInfo helpers, using shared fields such as count, barcodeCnt and textParams.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DTMXGenerator;
using System.Windows.Media;
using System.Windows;
using System.Windows.Documents;
using MeltaLor;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.IO;

namespace EvraLin
{
    public partial class BarcodeReport : Report
    {
        #region Methods

        #region DisplayMethods

        #region New Flow methods
        /// <summary>
        /// Draws the page header of the flow document.
        /// </summary>
        /// <param name="LeftMargin">the left margin</param>
        /// <param name="Ypos"> The y position</param>
        /// <param name="ReportPage">the report page</param>
        public void DrawFlowPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage)
        {
            #region Draw Header Block
            // ContentHeight restarts at zero for each header and adds up the title row, the
            // picture height and one detail cell. For example 20 + 50 + 15 gives 85, and the first
            // page adds another 15.
            ContentHeight = 0;

            // The title row is 20 units high, and the configuration name in it is trimmed to 25
            // characters before the scanner name is appended.
            CellHeight = 20;
            //First a block line with report type and the name of the configuration
            ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.ConfigFileName, 25) + ": " + resourceInfoObj.title[1] + summaryRptInfo.ScannerName, 20, CellHeight);
            // Blank spacer line, at size 8, between the title and the details table.
            ReportText.DrawFlowTextLine(ReportDef.REPORT_BLANK_LINE, 8);
            ContentHeight += CellHeight;
            //Create Table
            CellHeight = 15;
            // A new table is built for every header, with white borders and no cell spacing.
            flowTable = new Table();
            flowTable.BorderBrush = System.Windows.Media.Brushes.White;
            flowTable.BorderThickness = new Thickness(1);
            if (ReportText.showGuides)
            {
                flowTable.BorderThickness = new Thickness(1);
                flowTable.Margin = new Thickness(0);
            }
            flowTable.CellSpacing = 0;
            // The table gets exactly one row group at index 0, while rows below are reached
            // through RowGroups[curPage], so curPage has to be 0 at this point or the index is out
            // of range.
            flowTable.RowGroups.Add(new TableRowGroup());
            // Every header after the first page gets a page break before its table, so each report
            // page starts on a new printed page.
            if (totPages != 0)
                flowTable.BreakPageBefore = true;
            // One row is added, with one cell per column, so the table always has four cells in
            // row 0 to match its four columns.
            flowTable.RowGroups[curPage].Rows.Add(new TableRow());
            TableColumn col1 = new TableColumn();
            col1.Width = new GridLength(200);
            flowTable.Columns.Add(col1);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
            // The second column widens in landscape: 200 + 420 + 70 + 70 = 760 units, against 200
            // + 280 + 70 + 70 = 620 in portrait.
            int col2Size = (PageOrientation == PAGE_LANDSCAPE) ? 420 : 280;
            TableColumn col2 = new TableColumn();
            col2.Width = new GridLength(col2Size);//280, 420
            flowTable.Columns.Add(col2);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
            TableColumn col3 = new TableColumn();
            col3.Width = new GridLength(70);
            flowTable.Columns.Add(col3);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn col4 = new TableColumn();
            col4.Width = new GridLength(70);
            flowTable.Columns.Add(col4);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            // The table is handed to ReportText before any detail text is drawn, so the
            // cell-addressed DrawFlowTextLine calls below have it as their target.
            ReportText.FlowTable = flowTable;
            // The pictures are drawn in a 50 by 50 box at the left margin and current Y position.
            Rect img = new Rect(LeftMargin, Ypos, 50, 50);
            //XML Report Image
            if(DisplayLogo)
            {
             // The logo stream is read again for every page header, so it is rewound first;
             // without the Seek a second header would read from the end of the stream.
             resourceInfoObj.LogoBitmapStream.Seek(0, SeekOrigin.Begin);//Setting back to beginning
                // The logo goes into the table with arguments 0 and 3, and the summary picture
                // below uses 0 and 2.
                DrawPicture(resourceInfoObj.LogoBitmapStream, img, 0, 3, flowTable);
            }
            img=(DisplayLogo)?new Rect(LeftMargin, Ypos, 50, 50):img;
          
            // The summary bitmap is drawn whether or not the logo is shown.
            DrawPicture(summaryRptInfo.BitmapStream, img, 0, 2, flowTable);
            // The picture box height (50) is counted into the content height.
            ContentHeight += (int)img.Height;
            // A failure in the detail rows is logged in the catch below and not rethrown, so the
            // page can keep a partly filled header.
            try
            {
                // One cell height (15) is counted for the whole detail block, not one per row.
                ContentHeight += CellHeight;

                // Each pair of calls writes a caption with argument 0 and then its value with
                // argument 1. The file names are trimmed to 65 and 63 characters.
                ReportText.DrawFlowTextLine(resourceInfoObj.title[3], 12, 0, 0, CellHeight);
                ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.ConfigFileName, 65), 12, 0, 1, CellHeight);
                ReportText.DrawFlowTextLine(resourceInfoObj.title[5], 12, 0, 0, CellHeight);
                ReportText.DrawFlowTextLine(summaryRptInfo.FileModifyDate, 12, 0, 1, CellHeight);
                ReportText.DrawFlowTextLine(resourceInfoObj.title[6], 12, 0, 0, CellHeight);
                ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.WindowsFileName, 63), 12, 0, 1, CellHeight);
                ReportText.DrawFlowTextLine(resourceInfoObj.title[7], 12, 0, 0, CellHeight);
                ReportText.DrawFlowTextLine(summaryRptInfo.PlugInName, 12, 0, 1, CellHeight);//PlugIn Name
                // ADF rows appear only when the scanner has at least one ADF rule. The flag set
                // here also triggers the version note written after the table.
                if (scannerObj.ADFParameterCat.RuleList.Count > 0)
                {
                    configWithADFRule = true;
                    ReportText.DrawFlowTextLine(resourceInfoObj.title[9], 12, 0, 0, CellHeight);
                    ReportText.DrawFlowTextLine("v" + scannerObj.ADFParameterCat.GlobalData.Version, 12, 0, 1, CellHeight);
                }
                // The report type row is added only for the DT raw and PDF417 barcode types.
                if (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_DT_RAW || barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_PDF417)
                {
                    ReportText.DrawFlowTextLine(REPORT_TYPE_CAPTION, 12, 0, 0, CellHeight);
                    ReportText.DrawFlowTextLine(reportType, 12, 0, 1, CellHeight);
                }


                // The table is added to the document only after all its rows are filled, so it
                // appears before the note and rule that follow.
                flowDocument.Blocks.Add(flowTable);

                // The flag is used once and then cleared, so the next header decides again from
                // the rule count.
                if (configWithADFRule)
                {
                    // The note is written only when the version string equals "2.0" exactly.
                    if (scannerObj.ADFParameterCat.GlobalData.Version.Equals("2.0"))
                    {
                        ReportText.DrawFlowTextLine(resourceInfoObj.title[10] + scannerObj.ADFParameterCat.GlobalData.Version + ", \n" + resourceInfoObj.title[11], 12, CellHeight);
                    }

                    configWithADFRule = false;
                }


                ReportText.DrawFlowTextLine(reportResources[ReportDef.RES_ID_REPORT_BLANK_LINE], 12);                
                // The separator line spans the full width of the page.
                ReportText.DrawHorizLine((int)ReportPage.Width);
                

                // yPos1 moves down 160 for the header, or 185 in total on the first page, where
                // the instructions add 25.
                yPos1 += 160;

                // Only the first page (totPages of 0) shows the instructions message and counts
                // its extra cell height.
                if (totPages == 0)
                {
                    
                    ReportText.DrawFlowTextLine(ReportDef.REPORT_BLANK_LINE, 12);
                    ReportText.DrawFlowTextLine(instructionsMsg, 12, CellHeight);
                    ContentHeight += CellHeight;
                    yPos1 += 25;

                }
                ReportText.DrawFlowTextLine(ReportDef.REPORT_BLANK_LINE, 12);
               
            }
            catch (Exception exp)
            {
                // The error message is built from the header-display resource text followed by the
                // exception text.
                ReporterUtil.LogError(reportResources[ReportDef.RES_ID_ERROR_MSG_HEADER_DISPLAY] + exp.ToString(), exp);
            }
            #endregion

        }
        #endregion

        #endregion
        /// <summary>
        /// Copies every parameter from ConfigParamBarcodes (keyed "1" to "Count") except DLP-group,
        /// MDF, UDI and preferred-symbol entries into ConfigParamBarcodes1DConcat, renumbering the
        /// kept ones without gaps. For example, with 5 parameters where 2 and 4 are excluded,
        /// originals 1, 3 and 5 become keys "1", "2" and "3". The kept count goes into both
        /// this.barcodeCount and barcodeCnt.
        /// </summary>
        private void Gen1DConcatBarcodeList()
        {

            // The local barcodeCount walks the source keys and hides the field of the same name,
            // which is why the field is written through this below. cnt is the next key to use in
            // the filtered list.
            int barcodeCount = 1, cnt = 1;
            ConfigParamBarcodes1DConcat.Clear();
            // The source keys are read as consecutive strings from "1" up to the collection's
            // Count.
            while (barcodeCount <= ConfigParamBarcodes.Count)
            {
                ParamInfo param = (ParamInfo)ConfigParamBarcodes[barcodeCount.ToString()];
                if (param.ParameterGroup != ParamGroup.DLP && param.ParameterSubCategory != ParamSubCategory.MDF
                    && param.ParamSubGroup != PREFERRED_SYMBOL_TITLE
                    && param.ParameterSubCategory != ParamSubCategory.UDI
                     && param.ItemCode != ParamSubCategory.UDI.ToString())
                {
                    ConfigParamBarcodes1DConcat.Add(cnt.ToString(), param);
                    cnt++;
                }
                barcodeCount++;
            }
            // barcodeCnt is the upper bound for the counting loops below.
            this.barcodeCount = ConfigParamBarcodes1DConcat.Count;
            barcodeCnt = this.barcodeCount;

        }

        /// <summary>
        /// Runs the same grouping and split rules used to build concatenated 1D barcode strings,
        /// without drawing anything, and returns how many barcodes they give. Each outer pass is
        /// one barcode. The inner pass adds parameters until a split condition, a text parameter or
        /// the end of the list stops it. It reads ConfigParamBarcodes1DConcat, so
        /// Gen1DConcatBarcodeList must have run first.
        /// </summary>
        public int GetConcat1DBarcodeCount()
        {
            bool splitBarcodeString = false;
            bool bNextBarcodeString = true;
            bool csBarcode = true;
            bool textParam = false;
            bool N5Param = true;
            string N6Param = "";
            string N5CommSetParam = "";
            string ADFN5Param = "";
            string ADFRuleSuffix2 = "";
            string ADFRulePrefix = "";
            string barcodeDescList = "";
            ParamInfo param = null;
            Gen2DComplete = false;
            ConcatBarcodeList.Clear();
            // count advances on every inner iteration and limits both loops, while cnt is the key
            // of the parameter read and advances only for non-text parameters.
            int count = 1, cnt = 1;
            int BarcodeCount = 0;
            TotalGenBarcodes = 0;
            ConcatBarcodeNum = 0;

            try
            {
                // The outer loop needs count below barcodeCnt, while the inner loop allows count
                // equal to barcodeCnt. For example, with barcodeCnt 3 and no splits, one inner
                // pass reads keys 1 to 3, count ends at 4, and the method returns 1.
                while (count < barcodeCnt && !Gen2DComplete)
                {
                    // The per-barcode builder state is cleared, so each barcode's string and
                    // first-item flags start fresh.
                    paramBarcodeStr = "";
                    csBarcode = true;
                    bNextBarcodeString = true;
                    N5Param = true;
                    barcodeDescList = "";
                    // This resets the field this.textParam. The inner loop and the cnt advance
                    // below test the local textParam, which is set only in the name/notes branch.
                    this.textParam = false;
                    splitBarcodeString = false;
                    ADFRuleSuffix2 = "";
                    paramBarcodeStr = "";
                    N5CommSetParam = "";
                    ADFRulePrefix = "";
                    DisableRuleSetsBarcodeString = "";
                    ADFN5Param = "";
                    N6Param = "";
                    while (count <= barcodeCnt && !splitBarcodeString && !textParam)
                    {
                        // numberBarcodeParam is cleared for every parameter. It is set only by the
                        // look-ahead below and exempts this parameter from the length split.
                        numberBarcodeParam = false;
                        #region Load Next Param and Info
                        //Read next param in configuration
                        param = (ParamInfo)ConfigParamBarcodes1DConcat[cnt.ToString()];

                        // Look-ahead splits run only when a next parameter exists, so the last
                        // parameter never triggers them.
                        if (cnt < barcodeCnt)
                        {
                            ParamInfo nextParam = (ParamInfo)ConfigParamBarcodes1DConcat[(cnt + 1).ToString()];

                            // A change of parameter group always ends the current barcode after
                            // this parameter.
                            if (param.ParameterGroup != nextParam.ParameterGroup)
                            {
                                splitBarcodeString = true;
                            }
                            // Codes 1000001 to 1000005 always close their barcode after
                            // themselves, while the next-code checks below make codes 616, 607,
                            // 45050, 45138, 45083 and 45051 start a new barcode.
                            if (param.paramCode == "1000001" || param.paramCode == "1000004")
                            {
                                splitBarcodeString = true;
                            }
                            if (param.paramCode == "1000005")
                            {
                                splitBarcodeString = true;
                            }
                            if (param.paramCode == "1000003")
                            {
                                splitBarcodeString = true;
                            }
                            if (param.paramCode == "1000002")
                            {
                                splitBarcodeString = true;
                            }
                            if (nextParam.paramCode == "616")
                            {
                                splitBarcodeString = true;
                            }
                            if (nextParam.paramCode == "607")
                            {
                                splitBarcodeString = true;
                            }
                            if (nextParam.paramCode == "45050")
                            {
                                splitBarcodeString = true;
                            }
                            if (nextParam.paramCode == "45138")
                            {
                                splitBarcodeString = true;
                            }
                            if (nextParam.paramCode == "45083")
                            {
                                splitBarcodeString = true;
                            }

                            if (nextParam.paramCode == "45051")
                            {
                                splitBarcodeString = true;
                            }
                            // Communication settings split whenever the subgroup changes between
                            // this parameter and the next.
                            if (nextParam.ParameterGroup == ParamGroup.CommunicationSettings)
                            {
                                if (param.ParamSubGroup != nextParam.ParamSubGroup)
                                {
                                    splitBarcodeString = true;
                                }
                            }
                            if (nextParam.ParameterGroup == ParamGroup.AdvancedDataFormatting)
                            {
                                //Sub category is new rule
                                if (nextParam.ParameterSubCategory == ParamSubCategory.GeneralCat && nextParam.ParameterSubCategory == ParamSubCategory.GeneralCat)
                                {
                                    // The split checks compare only the data section of the next
                                    // parameter's encoding, taken through GetParamDataSection.
                                    string tempEncoding = ParamBarcodes.GetParamDataSection(nextParam.ParamEncoding);

                                    if (tempEncoding == ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}00"))
                                    {
                                        splitBarcodeString = true;
                                    }
                                    if (tempEncoding == "7B1211" || tempEncoding.Contains("7P18FE02FD0"))
                                    {
                                        splitBarcodeString = true;
                                    }
                                    if (Regex.IsMatch(tempEncoding, @"^6C1.(9|C)(\S|\s)*"))
                                    {
                                        splitBarcodeString = true;
                                    }
                                    // The next parameter's section starting with the STARTCODE B,
                                    // FNC3, A section does not split; it only lets the current
                                    // parameter exceed the length limit.
                                    if (tempEncoding.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}A")))
                                    {
                                        numberBarcodeParam = true;
                                    }
                                }
                            }
                            // When a text-type group comes next, this barcode closes and
                            // Gen2DComplete also ends the outer loop, so nothing after the text
                            // parameters is counted.
                            if (nextParam.ParameterGroup == ParamGroup.NameNotes
                                ||
                                nextParam.ParameterGroup == ParamGroup.FirmwareList
                                ||
                                nextParam.ParameterGroup == ParamGroup.SupportedScannerModels ||
                                nextParam.ParameterGroup == ParamGroup.ScanToneDetails)
                            {
                                splitBarcodeString = true;
                                this.textParam = true;
                                Gen2DComplete = true;
                            }


                        }
                        // This block builds description text. barcodeDescList collects
                        // comma-prefixed entries such as ",Name  Desc,Name  Desc", with List-type
                        // items putting Description first.
                        if (param.ParameterGroup == ParamGroup.Symbologies)
                        {
                            if (param.ParamSubGroup != PREFERRED_SYMBOL_TITLE)
                            {
                                if (param.ItemDataType == GlobalEnumerations.NGParaDataType.List)
                                {
                                    paramBarcodeDesc = param.Description + "  " + param.ItemName;
                                }
                                else
                                {
                                    paramBarcodeDesc = param.ItemName + "  " + param.Description;
                                }
                                paramGroupDesc = param.ParamCategory;
                                barcodeDescList = barcodeDescList + "," + paramBarcodeDesc;

                            }
                        }
                        else if (param.ParameterGroup == ParamGroup.NameNotes || param.ParameterGroup == ParamGroup.FirmwareList
                                      || param.ParameterGroup == ParamGroup.SupportedScannerModels || param.ParameterGroup == ParamGroup.ScanToneDetails)
                        {
                            // Text-type parameters use their value as the description and clear
                            // the category description.
                            paramBarcodeDesc = param.paramValue;
                            paramGroupDesc = param.ParamCategory;
                            paramCatDesc = "";
                            this.textParam = true;
                        }
                        else if (param.ParameterGroup == ParamGroup.AdvancedDataFormatting && param.ParameterSubCategory == ParamSubCategory.GeneralCat)
                        {
                            // Item code 235 is the only ADF item whose description includes the
                            // Description text.
                            if (param.ItemCode == "235")
                                paramBarcodeDesc = param.ItemName + " " + param.Description;
                            else
                                paramBarcodeDesc = param.ItemName;
                            paramGroupDesc = param.ParamCategory;
                            barcodeDescList = barcodeDescList + "," + paramBarcodeDesc;
                        }
                        else if (param.ParameterGroup == ParamGroup.CommunicationSettings)
                        {
                            paramBarcodeDesc = param.ItemName + "  " + param.Description;
                            paramGroupDesc = param.ParamCategory;
                            paramCatDesc = param.ParamCategory;
                            barcodeDescList = barcodeDescList + "," + paramBarcodeDesc;
                        }
                        else
                        {
                            if (param.ItemDataType == GlobalEnumerations.NGParaDataType.List)
                            {
                                paramBarcodeDesc = param.Description + " " + param.ItemName;
                            }
                            else
                            {
                                paramBarcodeDesc = param.ItemName + " " + param.Description;
                            }
                            paramGroupDesc = param.ParamCategory;
                            barcodeDescList = barcodeDescList + "," + paramBarcodeDesc;
                        }

                        #endregion
                        #region Add Param to Barcode String
                        #region Symb & other and Miscellaneous Parameter Output
                        // These groups feed the N6 string. The first parameter of a barcode starts
                        // a new rule (true, ""), and later ones are appended by passing the
                        // previous N6Param back in. Preferred-symbol entries are skipped.
                        if (param.ParameterGroup == ParamGroup.Symbologies
                            || param.ParameterGroup == ParamGroup.OtherSettings
                            || param.ParameterGroup == ParamGroup.General
                            || param.ParameterGroup == ParamGroup.ImageSettings)
                        {
                            if (!(param.ParamSubGroup == PREFERRED_SYMBOL_TITLE))
                            {
                                if (bNextBarcodeString)
                                {
                                    N6Param = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(param.paramCode), ParamBarcodes.toHexStr(param.paramValue), ParamBarcodes.toHexStr(param.paramValue), param.ItemDataType, true, "", false);
                                    bNextBarcodeString = false;
                                }
                                else
                                    N6Param = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(param.paramCode), ParamBarcodes.toHexStr(param.paramValue), ParamBarcodes.toHexStr(param.paramValue), param.ItemDataType, false, N6Param, false);
                            }

                        }
                        #endregion
                        #region Com Settings
                        else if (param.ParameterGroup == ParamGroup.CommunicationSettings)
                        {
                            // Communication settings whose data section starts with N0, 1 or 2 go
                            // into the N6 string. Others build a separate N5 string, with
                            // csBarcode marking its first item.
                            string parameterSection = ParamBarcodes.GetParamDataSection(param.ParamEncoding);
                            if (parameterSection.StartsWith("N0") || parameterSection.StartsWith("1") || parameterSection.StartsWith("2"))
                            {
                                if (bNextBarcodeString)
                                {
                                    N6Param = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(param.paramCode), ParamBarcodes.toHexStr(param.paramValue), ParamBarcodes.toHexStr(param.paramValue), param.ItemDataType, true, "", false);
                                    bNextBarcodeString = false;
                                }
                                else
                                    N6Param = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(param.paramCode), ParamBarcodes.toHexStr(param.paramValue), ParamBarcodes.toHexStr(param.paramValue), param.ItemDataType, false, N6Param, false);
                            }
                            else if (csBarcode)
                            {
                                N5CommSetParam = ParamBarcodes.GenericN5Rule(parameterSection, true, "", false);
                                csBarcode = false;
                            }
                            else
                            {
                                N5CommSetParam = ParamBarcodes.GenericN5Rule(parameterSection, false, N5CommSetParam, false);
                            }

                        }
                        #endregion
                        #region ADF Parameters
                        else if (param.ParameterGroup == ParamGroup.AdvancedDataFormatting && param.ParameterSubCategory == ParamSubCategory.GeneralCat)
                        {
                            // The encodings starting 6A6237, 6A6239 or 6A4236 have their last two
                            // characters removed before matching. Those prefixes already ensure at
                            // least six characters, so the Substring cannot go negative.
                            string tempEncoding = ParamBarcodes.GetParamDataSection(param.ParamEncoding);
                            if (tempEncoding.StartsWith( "6A6237" )|| tempEncoding.StartsWith("6A6239") | tempEncoding.StartsWith ("6A4236"))
                                tempEncoding = tempEncoding.Substring(0, tempEncoding.Length - 2);

                            bool splitBarcode = false;
                            // Prefix, suffix and data-format sections are passed to helpers that
                            // extend N6Param and update bNextBarcodeString through ref.
                            if (tempEncoding.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}50C0107")))
                            {
                                N6Param = GeneratePrefix(N6Param, ref bNextBarcodeString, true, ref splitBarcode);
                            }
                            else if (tempEncoding.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}50C0006")))
                            {
                                N6Param = GenerateSuffix1(N6Param, ref bNextBarcodeString, true, ref splitBarcode);
                            }
                            else if (tempEncoding.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}50C0208")))
                            {
                                N6Param = GenerateSuffix2(N6Param, ref bNextBarcodeString, true, ref splitBarcode);
                            }
                            else if (tempEncoding.StartsWith(ParamBarcodes.GetParamDataSection("20C1")))
                            {
                                N6Param = GenerateADFDataFormatParam(N6Param, ref bNextBarcodeString, true);
                            }
                            else if (tempEncoding.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}A")))
                            { }
                            else if (tempEncoding == "00")
                            {
                                // A section of exactly "00" sets the disable-rule-sets string to
                                // "N500" and ends the barcode.
                                DisableRuleSetsBarcodeString = "N500";
                                splitBarcodeString = true;
                            }
                            else if (tempEncoding == "80")
                            {
                                // A section of exactly "80" sets the ADF rule prefix to "N580" and
                                // ends the barcode.
                                ADFRulePrefix = "N580";
                                splitBarcodeString = true;
                            }
                            else if (N5Param)
                            {
                                // Any other ADF section goes into the ADF N5 string, with N5Param
                                // marking its first item in this barcode.
                                ADFN5Param = ParamBarcodes.GenericN5ADFRule(tempEncoding, true, "", false);
                                N5Param = false;
                            }
                            else
                            {
                                ADFN5Param = ParamBarcodes.GenericN5ADFRule(tempEncoding, false, ADFN5Param, false);
                            }
                        }
                        #endregion
                        #region Name, etc Parameters
                        else if (param.ParameterGroup == ParamGroup.NameNotes || param.ParameterGroup == ParamGroup.SupportedScannerModels ||
                                 param.ParameterGroup == ParamGroup.FirmwareList || param.ParameterGroup == ParamGroup.ScanToneDetails)
                        {
                            // These assignments hit the local textParam, which stops the inner
                            // loop and keeps cnt from advancing. Gen2DComplete stops the outer
                            // loop.
                            textParam = true;
                            Gen2DComplete = true;
                        }
                        #endregion
                        #region N5 , N6 Params
                        else
                        {
                            // Five-character item codes starting with "45" follow the same
                            // N6-or-N5 choice as communication settings. Every other parameter
                            // goes into the N6 string.
                            if (param.ItemCode.StartsWith("45") && param.ItemCode.Length == 5)
                            {
                                string parameterSection = ParamBarcodes.GetParamDataSection(param.ParamEncoding);
                                if (parameterSection.StartsWith("N0") || parameterSection.StartsWith("1") || parameterSection.StartsWith("2"))
                                {
                                    if (bNextBarcodeString)
                                    {
                                        N6Param = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(param.paramCode), ParamBarcodes.toHexStr(param.paramValue), ParamBarcodes.toHexStr(param.paramValue), param.ItemDataType, true, "", false);
                                        bNextBarcodeString = false;
                                    }
                                    else
                                        N6Param = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(param.paramCode), ParamBarcodes.toHexStr(param.paramValue), ParamBarcodes.toHexStr(param.paramValue), param.ItemDataType, false, N6Param, false);
                                }
                                else if (csBarcode)
                                {
                                    N5CommSetParam = ParamBarcodes.GenericN5Rule(parameterSection, true, "", false);
                                    csBarcode = false;
                                }
                                else
                                {
                                    N5CommSetParam = ParamBarcodes.GenericN5Rule(parameterSection, false, N5CommSetParam, false);
                                }
                            }
                            else if (bNextBarcodeString)
                            {
                                N6Param = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(param.paramCode), ParamBarcodes.toHexStr(param.paramValue), ParamBarcodes.toHexStr(param.paramValue), param.ItemDataType, true, "", false);
                                bNextBarcodeString = false;
                            }
                            else
                                N6Param = ParamBarcodes.GenericN6Rule(ParamBarcodes.toHexStr(param.paramCode), ParamBarcodes.toHexStr(param.paramValue), ParamBarcodes.toHexStr(param.paramValue), param.ItemDataType, false, N6Param, false);

                            // Parameter code 236 always ends its barcode after itself.
                            if (param.paramCode == "236")
                            {
                                splitBarcodeString = true;
                            }
                        }
                        #endregion
                        #endregion

                        #region generate new barcodes if length is close to 80
                        // Only non-text parameters move cnt forward and rebuild the candidate
                        // string used for the length check.
                        if (!textParam)
                        {
                            cnt++;
                            if (ADFRuleSuffix2 == "")
                            {
                                // The candidate string joins the ADF N5 part, the communication N5
                                // part, DisableADFRulesets, the rule prefix and the N6 part, in
                                // that order.
                                paramBarcodeStr = ADFN5Param + N5CommSetParam + DisableADFRulesets.ToString() + ADFRulePrefix + N6Param;
                            }
                            else
                            {
                                paramBarcodeStr = ADFRuleSuffix2 + N5CommSetParam + DisableADFRulesets.ToString() + ADFRulePrefix + N6Param + ADFN5Param;
                            }

                            // The length test runs after the parameter is added, so a barcode
                            // closes only once it is already longer than max1DConcatChars, unless
                            // the look-ahead exempted this parameter.
                            if (paramBarcodeStr.Length > max1DConcatChars && !numberBarcodeParam)
                            {
                                splitBarcodeString = true;
                            }
                        }

                        #endregion
                        // count advances for every parameter read, text ones included.
                        count++;
                    }
                    // One barcode is counted per outer pass, including the pass that ends on a
                    // text parameter.
                    BarcodeCount++;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method still returns the barcodes counted so
                // far.
                ReporterUtil.LogError(ex.ToString(), ex);

            }
            // Gen2DComplete is cleared on return, so a later counting or generation pass is not
            // stopped at once.
            Gen2DComplete = false;
            return BarcodeCount;
        }
        /// <summary>
        /// Copies the argument into the SaveBarcodeImages field.
        /// </summary>
        public void EnableBarcodeImageGeneration(bool SaveBarcodeImages)
        {
            if (SaveBarcodeImages)
                this.SaveBarcodeImages = true;
            else
                this.SaveBarcodeImages = false;
        }
        /// <summary>
        /// Counts barcodes through CheckNextParam and Load1DConcatParamInfo, which move through the
        /// parameters and set hasMoreParams, textParams and barcodeGenComplete. The field count is
        /// not reset here, so counting starts from wherever earlier code left it.
        /// </summary>
        public int GetConcat1DTotalBarcodeCount()
        {
            #region Local Variables for Barcode Generation
            hasMoreParams = false;
            textParams = false;
            Gen2DComplete = false;
            ConcatBarcodeList.Clear();

            int bCount = 0;
            #endregion
            try
            {

                // Each outer pass clears the shared builder strings and first-item flags before
                // the helpers fill them for one barcode.
                while (count < barcodeCnt && !Gen2DComplete)
                {
                    paramBarcodeStr = "";
                    firstParam = true;
                    firstSynapseParam = true;
                    firstADFParam = true;
                    barcodeDesc = "";
                    textParam = false;
                    hasMoreParams = false;
                    DefaultBarcodeString = "";
                    paramBarcodeStr = "";
                    N5CommSetBarcodeString = "";
                    EraseAllADFRulesBarcodeString = "";
                    DisableRuleSetsBarcodeString = "";
                    N5ADFBarcodeString = "";
                    N6BarcodeString = "";
                    while (count <= barcodeCnt && !hasMoreParams && !textParams)
                    {
                        CheckNextParam();
                        Load1DConcatParamInfo();
                        // When generation finishes or text parameters are reached, the inner loop
                        // stops and MorePages is set to false.
                        if (barcodeGenComplete || textParams)
                        {
                            barcodeGenComplete = true;
                            MorePages = false;
                            break;
                        }
                    }



                    #region prepare Barcode String
                    // A pass that ends with generation complete or on text parameters is not
                    // counted. Only passes that close normally add to bCount.
                    if (!barcodeGenComplete && !textParams)
                    {

                        bCount++;
                    }
                    #endregion


                }
            }
            catch (Exception ex)
            {

                // Exceptions are logged, and the count reached so far is returned.
                ReporterUtil.LogError(ex.ToString(), ex);

            }
            // Gen2DComplete is cleared before returning, as in GetConcat1DBarcodeCount.
            Gen2DComplete = false;
            return bCount;
        }
        #endregion



    }
}
