/*
 * Lays out barcode report pages: the parameter-barcode body for concatenated 1-D flow reports,
 * name-and-notes sections for both fixed pages and flow documents, and 2-D caption pages. The page
 * builders share cursor state held on the class, such as yPos1, count, barcodeCnt, curPage,
 * flowRowNum, the current group and subgroup, and the MorePages flag. Each builder appends to the
 * current page, moves that state forward and returns true when the caller should call it again for
 * another page. SetMilSize sets the ReportDef scale factors and PDF417 module height that the
 * drawing code reads, and DocDeinitPage later restores the saved mil size for flow documents. The
 * rest of the file stores layout options behind properties and works out how many barcodes a paper
 * size can hold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Printing;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls; // for TextBox data.
using DTMXGenerator;
using NGSynapseCodec; 
using MeltaLor;
using NGReportGen.Properties;

namespace EvraLin
{
	public partial class BarcodeReport : Report
	{
		/// <summary>
        /// A function to create flow report page for multiple 1-D barcodes.
		/// </summary>
        /// <returns>
        /// True for multi-pages, else false
        /// </returns>
		public bool Create1DConcatFlowReportPage(ref DrawingVisual vis, ref FixedPage ReportPage)
		{
            // Tab padding put in front of group titles for the current barcode; it stays empty
            // unless the layout is diagonal and the slot is even.
            string nextTab = "";
            // col is reset to the first column, so PageColumn[col] and the grid cells used below
            // start from column 0.
            col = 0;
            TextAlignment tbTA = TextAlignment.Left;

            // Full image height is the barcode height plus its top and bottom margins plus one
            // pixel; it is the vertical step after each drawn barcode.
            BarcodeImgHeight = barcodeGenerator.BarcodeHeight + barcodeGenerator.TopMargin + barcodeGenerator.BottomMargin + 1;

            // A two-cell row with white borders is added to the row group for the current page
            // before any barcode cells are drawn into the flow table.
            TableRow rowHead = new TableRow();
            TableCell cell = new TableCell();

            cell.BorderBrush = Brushes.White;
            cell.ColumnSpan = 1;
            cell.BorderThickness = new Thickness(1);

            TableCell cell2 = new TableCell();
            cell2.BorderBrush = Brushes.White;
            cell2.ColumnSpan = 1;
            cell2.BorderThickness = new Thickness(1);

            rowHead.Cells.Add(cell);
            rowHead.Cells.Add(cell2);

            // The row group is indexed by curPage, so that group must already exist in flowTable
            // when this method is called.
            flowTable.RowGroups[curPage].Rows.Add(rowHead);

            // Loop through and gen parameter barcodes
            for (int j = 1; count <= barcodeCnt && j <= barcodesPerPage && !barcodeGenComplete; j++)
            {
                // Each pass of the outer loop fills one barcode slot, numbered j from 1 up to
                // barcodesPerPage. The loop stops early when the parameter count passes barcodeCnt
                // or generation is complete. Every per-barcode string and flag is cleared first so
                // that nothing from the previous slot leaks into this one.
                BitmapSource barcodeBitmapSource = null;
                hasMoreParams = false;
                firstParam = true;
                firstSynapseParam = true;
                firstADFParam = true;
                barcodeDesc = "";
                textParam = false;
                textParams = false;

                paramBarcodeStr = "";
                N5CommSetBarcodeString = "";
                N5ADFBarcodeString = "";
                N6BarcodeString = "";
                DefaultBarcodeString = "";
                EraseAllADFRulesBarcodeString = "";
                DisableRuleSetsBarcodeString = "";

                // In a diagonal layout, odd slots are left-aligned with no padding and even slots
                // are right-aligned with seven tabs. For example, slots 1, 2, 3 come out left,
                // right, left.
                if (j % 2 == 1)
                {
                    tbTA = TextAlignment.Left;
                    nextTab = "";
                }
                else
                {
                    tbTA = TextAlignment.Right;
                    nextTab = "\t\t\t\t\t\t\t";
                }

                // Without diagonal layout the alternation above is cancelled and every slot is
                // left-aligned.
                if (!diagonalLayout)
                {
                    tbTA = TextAlignment.Left;
                    nextTab = "";
                }

                // Parameters are read in until one sets hasMoreParams or a text parameter is met;
                // these flags are set by the calls inside the loop. If generation finishes or a
                // text parameter ends the run, the table is attached and the method returns false
                // at once, and the current slot is not drawn.
                while (count <= barcodeCnt && (!hasMoreParams && !textParams))
                {
                    CheckNextParam();
                    Load1DConcatParamInfo();
                    if (barcodeGenComplete || textParams)
                    {
                        DataElementHeight = yPos1;
                        barcodeGenComplete = true;
                        flowDocument.Blocks.Add(flowTable);
                        MorePages = false;
                        return MorePages;
                    }
                }

                // A group title is drawn when the group changes, or, inside OtherSettings, when
                // the category changes. Start and End groups change the tracked group but get no
                // title. A drawn title moves the cursor 18 units; staying in the same group moves
                // it only 5.
                if (currentParamInfo.ParameterGroup != CurParamGroup
                    || (currentParamInfo.ParameterGroup == ParamGroup.OtherSettings && currentParamInfo.ParamCategory != CurParamCategory))
                {
                    CurParamGroup = currentParamInfo.ParameterGroup;
                    // For OtherSettings the category text itself becomes the title, so each
                    // category shows as its own heading.
                    if (currentParamInfo.ParameterGroup == ParamGroup.OtherSettings)
                    {
                        CurParamCategory = currentParamInfo.ParamCategory;
                        paramGroupDesc = currentParamInfo.ParamCategory;
                    }
                    groupTitle = true;
                    if (CurParamGroup != ParamGroup.Start
                        && CurParamGroup != ParamGroup.End)
                    {
                        ReportText.DrawFlowTextLineStr(nextTab + paramGroupDesc, FLOW_GROUP_TEXT_SIZE, FontWeights.Bold, flowRowNum, col, FLOW_ROW_HEIGHT);
                        yPos1 += 18;
                    }
                }
                else
                    yPos1 += 5;

                // Subgroup headings are only handled for CommunicationSettings. An empty subgroup
                // name updates the tracked value without drawing anything.
                if (currentParamInfo.ParameterGroup == ParamGroup.CommunicationSettings)
                {
                    if (currentParamInfo.ParamSubGroup != CurParamSubGroup)
                    {
                        CurParamSubGroup = currentParamInfo.ParamSubGroup;
                        groupSubTitle = true;
                        if (CurParamSubGroup != "")
                        {
                            ReportText.DrawFlowTextLineStr("   " + nextTab + CurParamSubGroup, FLOW_GROUP_TEXT_SIZE, FontWeights.Bold, flowRowNum, col, FLOW_ROW_HEIGHT);
                            yPos1 += 13;
                        }
                    }
                    else
                        yPos1 += 5;
                }
                else
                    yPos1 += 5;

                if(includeCaptions)
                {
                    // Caption height is 15 per line, and the line count is whole-number
                    // description length over MIN_CHARACTERS_PER_LINE plus one. For example, a
                    // description 2.5 times that limit gives 2 + 1 = 3 lines, which adds 45 to
                    // yPos1.
                    int paramDisplaylines = (int)(barcodeDesc.Length / MIN_CHARACTERS_PER_LINE) + 1;
                    yPos1 += paramDisplaylines * 15;
                }
                ConcatBarcodeNum++;
                // Label such as "   3/7." for the third of seven concatenated barcodes. The
                // counter is incremented even when no barcode is drawn for this slot.
                string ParamNum = "   " + ConcatBarcodeNum.ToString() + "/" + concatBarcodeCount.ToString() + ".";

                // A null or empty barcode string skips image generation and drawing; the slot
                // still counts toward PageCount.
                if (paramBarcodeStr != null && paramBarcodeStr != "")
                {
                    // A leading comma is removed from the description before it is printed as the
                    // caption.
                    if (barcodeDesc.StartsWith(","))
                    {
                        barcodeDesc = barcodeDesc.Substring(1);
                    }

                    //  1/3 size barcodes are too small to decode with newer readers. Print them like the original 2X size.
                    //
                    if (currentParamInfo.paramCode == 1000003.ToString())
                    {
                        // CodeR 2001; size=1/3
                        barcodeBitmapSource = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}"
                            + "1040600");
                    }
                    else if (currentParamInfo.paramCode == 1000002.ToString())
                    {
                        // CodeR 2000; size=1/3
                        barcodeBitmapSource = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}"
                            + "1040601");
                    }
                    else if (currentParamInfo.paramCode == "616" && summaryRptInfo.ScannerName == DS3407_SCANNER_DESC)
                    {
                        //  ping sync.
                        //  Use a different resolution for the DS3407 ping sync barcode, then restore it.
                        int tmpResolution = barcodeGenerator.Resolution;
                        barcodeGenerator.Resolution = HEADING_COLUMN2_LOCATION;
                        barcodeBitmapSource = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" + paramBarcodeStr);
                        barcodeGenerator.Resolution = tmpResolution;
                    }
                    else
                    {
                        barcodeBitmapSource = barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}" 
                            + paramBarcodeStr);
                    }

                    // The flow scale for concatenated 1-D barcodes is capped at 1.1 here, whatever
                    // SetMilSize set. For example, 1.2 becomes 1.1, while 0.8 is left as it is.
                    int barcodeLeftMargin = LeftMargin;
                    if(ReportDef.scaleFlowFactor1DConcat > 1.1)
                        ReportDef.scaleFlowFactor1DConcat = 1.1;

                    // A null image from the generator leaves the slot without a picture, height or
                    // cursor advance.
                    if (barcodeBitmapSource != null)
                    {
                        // The image is placed 15 units right of the column start, at the current
                        // cursor, at its natural bitmap size.
                        Rect barcodeImgRect = new Rect(barcodeLeftMargin + PageColumn[col] + 15,
                                                        yPos1,
                                                        barcodeBitmapSource.Width,
                                                        barcodeBitmapSource.Height);
                        ContentHeight += (int)barcodeImgRect.Height;

                        // The count label sits at the vertical middle of the image and 40 units
                        // left of the column. For example, a top of 100 and a height of 60 give Y
                        // = 130.
                        dispCountLocY = (int)barcodeImgRect.Top + (int)((double)(barcodeImgRect.Bottom - barcodeImgRect.Top) / 2.0);
                        dispCountLocX = LeftMargin + PageColumn[col] - 40;

                        // The same scale factor is passed for both X and Y, so the barcode keeps
                        // its aspect ratio inside the grid cell.
                        ReportText.DrawBarcodePictureFillGridIndentCell(dc, barcodeBitmapSource, barcodeImgRect, flowRowNum, col, ParamNum, includeCaptions, barcodeDesc, ReportDef.scaleFlowFactor1DConcat, ReportDef.scaleFlowFactor1DConcat, tbTA);

                        Dump1DConcatParamInfo(barcodeBitmapSource);

                        // Landscape pages step 40 less per barcode than portrait pages, which
                        // packs barcodes tighter on the shorter page.
                        if (PageOrientation == (int)PageOrientationValue.Landscape)
                        {
                            yPos1 += BarcodeImgHeight + BarcodeGap - 40;
                        }
                        else
                        {
                            yPos1 += BarcodeImgHeight + BarcodeGap;
                        }

                        // A blank bold line follows each barcode in the flow grid to space it from
                        // the next one.
                        ReportText.DrawFlowTextLineStr(" ", FLOW_GROUP_TEXT_SIZE, FontWeights.Bold, flowRowNum, col, FLOW_ROW_HEIGHT);
                    }
                }
                PageCount++;
            }
            // A closing gap of 10 is added, and the final cursor becomes the height used by the
            // page's data area.
            yPos1 += 10;
            DataElementHeight = yPos1;
            // More pages remain while count has not passed barcodeCnt; a completed or
            // text-parameter stop below overrides this to false.
            if (count <= barcodeCnt)
                MorePages = true;
            else
                MorePages = false;
            if (barcodeGenComplete || textParams)
            {
                barcodeGenComplete = true;
                MorePages = false;
            }
            // The table is attached to the flow document whether or not more pages follow.
            flowDocument.Blocks.Add(flowTable);
            return MorePages;
        }

        /// <summary>
        /// A function to add names and notes information in the report
        /// </summary>
        /// <param name="vis"></param>
        /// <returns></returns>
        private bool AddNameNotesInfo(ref DrawingVisual vis, ref FixedPage ReportPage)
        {
            // Any exception is logged and reported as "no more pages", so the caller stops paging
            // instead of retrying.
            try
            {
		        // A 30-unit gap separates this section from whatever was drawn above it on the
		        // page.
		        yPos1 += 30;
		        int j = 1;
                MorePages = false;
                // One parameter is handled per pass until all are used or the page is full. The
                // loader used depends on the generator's barcode type, and each loader fills
                // currentParamInfo and the description fields read below.
                while (count <= barcodeCnt && !MorePages)
		        {
			        col = 0;
                    if (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_1D)
                    {
				        Load1DReportParaminfo();
			        }
                    else if (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_1D_CONCAT)
                    {
				        Load1DConcatReportParaminfo();
			        }
			        else
			        {
				        LoadParaminfo();
			        }
			
			        // Verify that the current param will fit on the page, if not - reset job for next page
			        if (yPos1 + 18 + 13 + (14 * (numNotesLines + 1)) >( MaxPageDataHeight) 
                        && count < barcodeCnt)
			        {
                        // The fit test reserves room for a group title (18), a subgroup title (13)
                        // and a notes block of 14 per line plus one. For example, with three notes
                        // lines it needs yPos1 + 87 to fit. On overflow the method returns before
                        // count advances, so the same parameter is loaded again on the next page.
                        // The last parameter is drawn even if it overflows.
                        MorePages = true;
				        return MorePages;
			        }
			
			        // FirmwareList entries always redraw the group title, even when the group has
			        // not changed. Start and End advance the cursor without drawing a title.
			        if (currentParamInfo.ParameterGroup != CurParamGroup
					        || currentParamInfo.ParameterGroup == ParamGroup.FirmwareList)
			        {
				        CurParamGroup = currentParamInfo.ParameterGroup;
				        groupTitle = true;
                        if (CurParamGroup != ParamGroup.Start
								        && CurParamGroup != ParamGroup.End)
				        {
                            // Group titles are drawn 30 units left of the item column, in the bold
                            // group font.
                            ReportText.DrawReportPageText(paramGroupDesc, LeftMargin + PageColumn[col] - 30,
							        yPos1, FONT_SIZE_GROUP_TEXT, FontWeights.Bold, ref ReportPage);
                        }
                        yPos1 += 18;
			        }
			        else
				        yPos1 += 5;

			        // Subgroup headings are skipped for the ADF ruleset title code and for the
			        // listed information, formatting and boundary groups. Those cases just advance
			        // by 5.
			        if(currentParamInfo.paramCode != ADF_TITLE_RULESET_CODE &&
					        currentParamInfo.ParameterGroup != ParamGroup.AdvancedDataFormatting
				            && currentParamInfo.ParameterGroup != ParamGroup.NameNotes
				            && currentParamInfo.ParameterGroup != ParamGroup.FirmwareList
				            && currentParamInfo.ParameterGroup != ParamGroup.ScanToneDetails
				            && currentParamInfo.ParameterGroup != ParamGroup.SupportedScannerModels
				            && currentParamInfo.ParameterGroup != ParamGroup.Start
				            && currentParamInfo.ParameterGroup != ParamGroup.End)
			        {
					    if (currentParamInfo.ParamSubGroup != CurParamSubGroup)
					    {
						    CurParamSubGroup = currentParamInfo.ParamSubGroup;
						    groupSubTitle = true;
						    if (CurParamSubGroup != "")
						    {
							    ReportText.DrawReportPageText(CurParamSubGroup, LeftMargin + PageColumn[col] - 30 + SUB_GROUP_INDENT,
									    yPos1, FONT_SIZE_GROUP_SUBTEXT, FontWeights.Bold, ref ReportPage);
							    yPos1 += 13;
						    }
					    }
					    else
						    yPos1 += 5;
			        }
			        else
				        yPos1 += 5;

                    if (currentParamInfo.ParameterGroup == ParamGroup.NameNotes)
                    {
                        ReportText.DrawReportPageNotesTextBlock(NotesStr, LeftMargin + PageColumn[col] + titleIndent,
                                        yPos1, FONT_SIZE_ITEM_LABEL, ref ReportPage);
                        yPos1 += 14 * (numNotesLines + 1);
                    }
                    else
                    {
                        // Descriptions longer than MAX_DESC_LENGTH are cut to that many characters
                        // so they stay on one line.
                        if (paramBarcodeDesc.Length > MAX_DESC_LENGTH)
                        {
                            paramBarcodeDesc = paramBarcodeDesc.Substring(0, MAX_DESC_LENGTH);
                        }
			
                        ReportText.DrawReportPageText(paramBarcodeDesc, LeftMargin + PageColumn[col] + titleIndent,
					                yPos1, FONT_SIZE_ITEM_LABEL, ref ReportPage);
			            yPos1 += 15;
                    }

                    // The parameter counters advance only after drawing, which keeps them in step
                    // with what is on the page.
                    j++;
                    barcodeNum++;
                    count++;
			
			        DataElementHeight = yPos1;
			        // This overflow check ends the loop after a parameter that ran past the page
			        // bottom, unless it was the last one, so the next call continues on a new
			        // page.
			        if (DataElementHeight > MaxPageDataHeight && count < barcodeCnt)
                    {
                        MorePages = true;
                    }
		        }
                return MorePages;
            }
            catch(Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
                MorePages = false;
                return MorePages;
            }
	    }

        /// <summary>
        /// A function to add Flow names and notes information in the report
        /// </summary>
        /// <param name="vis"></param>
        /// <returns></returns>
        private bool AddFlowNameNotesInfo(ref DrawingVisual vis, ref FixedPage ReportPage)
        {
            // Exceptions are logged and reported as no more pages, just as in the fixed-page
            // version.
            try
            {
                // Set up 1d report
                TableRow rowHead = new TableRow();
                // A two-cell, white-bordered header row is added to the current page's row group
                // before any name or notes text goes into the flow table.
                TableCell cell = new TableCell();

                cell.BorderBrush = Brushes.White;
                cell.ColumnSpan = 1;
                cell.BorderThickness = new Thickness(1);

                TableCell cell2 = new TableCell();
                cell2.BorderBrush = Brushes.White;
                cell2.ColumnSpan = 1;
                cell2.BorderThickness = new Thickness(1);

                rowHead.Cells.Add(cell);
                rowHead.Cells.Add(cell2);

                flowTable.RowGroups[curPage].Rows.Add(rowHead);


                // Same 30-unit gap as the fixed-page version. Here yPos1 only tracks height for
                // the page-full test, since text goes into table cells.
                yPos1 += 30;

                MorePages = false;
                int j = 1;
                // Unlike the fixed-page version, there is no fit test before drawing. Paging
                // relies only on the overflow check after each parameter.
                while (count <= barcodeCnt && !MorePages)
                {
                    col = 0;
                    if (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_1D)
                    {
                        Load1DReportParaminfo();
                    }
                    else if (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_1D_CONCAT)
                    {
                        Load1DConcatReportParaminfo();
                    }
                    else
                    {
                        LoadParaminfo();
                    }

                    // A change of group draws a bold title, except for Start and End. The cursor
                    // advances 18 whether or not a title was drawn.
                    if (currentParamInfo.ParameterGroup != CurParamGroup)
                    {
                        CurParamGroup = currentParamInfo.ParameterGroup;
                        groupTitle = true;
                        if (CurParamGroup != ParamGroup.Start
                                        && CurParamGroup != ParamGroup.End)
                        {
                            ReportText.DrawFlowTextLine(paramGroupDesc, FLOW_GROUP_TEXT_SIZE, FontWeights.Bold,
                                    flowRowNum, col);
                        }
                        yPos1 += 18;
                    }
                    else
                        yPos1 += 5;

                    // Same exclusion list as the fixed-page version. When the subgroup changes, a
                    // blank flow line is added as the break and the cursor moves 13.
                    if (currentParamInfo.paramCode != ADF_TITLE_RULESET_CODE &&
                            currentParamInfo.ParameterGroup != ParamGroup.AdvancedDataFormatting
                            && currentParamInfo.ParameterGroup != ParamGroup.NameNotes
                            && currentParamInfo.ParameterGroup != ParamGroup.FirmwareList
                            && currentParamInfo.ParameterGroup != ParamGroup.ScanToneDetails
                            && currentParamInfo.ParameterGroup != ParamGroup.SupportedScannerModels
                            && currentParamInfo.ParameterGroup != ParamGroup.Start
                            && currentParamInfo.ParameterGroup != ParamGroup.End)
                    {
                        if (currentParamInfo.ParamSubGroup != CurParamSubGroup)
                        {
                            CurParamSubGroup = currentParamInfo.ParamSubGroup;
                            groupSubTitle = true;
                            if (CurParamSubGroup != "")
                            {
                                ReportText.DrawFlowTextLine(" ", FLOW_SUBGROUP_TEXT_SIZE, FontWeights.Normal,
                                        flowRowNum, col);
                                yPos1 += 13;
                            }
                        }
                        else
                            yPos1 += 5;
                    }
                    else
                        yPos1 += 5;

                    // Descriptions are cut to MAX_DESC_LENGTH before they go into the grid cell.
                    if (paramBarcodeDesc.Length > MAX_DESC_LENGTH)
                    {
                        paramBarcodeDesc = paramBarcodeDesc.Substring(0, MAX_DESC_LENGTH);
                    }

                    // Two grid cells per parameter: the description, then a spacer cell.
                    ReportText.DrawTextLineGridCell(dc, flowRowNum, col, " ", includeCaptions, paramBarcodeDesc);
                    ReportText.DrawTextLineGridCell(dc, flowRowNum, col, " ", includeCaptions, " ");
                    yPos1 += 15;

                    count++;
                    j++;
                    barcodeNum++;

                    DataElementHeight = yPos1;
                    // Overflow past MaxPageDataHeight ends this pass unless the parameter just
                    // drawn was the last one.
                    if (DataElementHeight > MaxPageDataHeight && count < barcodeCnt)
                    {
                        MorePages = true;
                    }
                }
                // The table is attached to the flow document even when more pages are still to
                // come.
                flowDocument.Blocks.Add(flowTable);
                return MorePages;
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
                MorePages = false;
                return MorePages;
            }
        }

        /// <summary>
        /// A function to display parameter captions for 2D barcodes
        /// </summary>
        /// <param name="vis"></param>
        /// <param name="ReportPage"></param>
        /// <returns></returns>
        public bool Display2DCaptions(ref DrawingVisual vis, ref FixedPage ReportPage)
        {
            // Italic typeface in the second default font family.
            Typeface typeface = new Typeface(new FontFamily(DEFAULT_FONT_TYPE_2),
                                            FontStyles.Italic,
                                            FontWeights.Normal, FontStretches.Normal);
            try
            {
                // The DL and UDI page data are pointed at the current page and page number so that
                // GenerateReportRaw draws their rows onto this page.
                dlPageData.ReportPage = ReportPage;
                dlPageData.CurPage = curPage;

                udiPageData.ReportPage = ReportPage;
                udiPageData.CurPage = curPage;

                int i = 0;
                i = 0;
                int k = 0;
                ContentHeight = 0;
                string ParamCode;
                int paramHeight;

                // Row budget for captions is paramsPerPage less the header rows. The counter i
                // counts rows used: group headers cost 2, subgroup headers 1, and each caption or
                // raw row 1.
                paramHeight = paramsPerPage - paramHeaderHeight;
                // The outer loop walks rows and the inner loop walks up to PageColCount columns.
                // Both stop once curParamIndex passes barcodeCount.
                while (i < paramHeight && curParamIndex <= barcodeCount)
                {
                    k = 0;

                    while (k < PageColCount && curParamIndex <= barcodeCount)
                    {
                        // Parameters are looked up by the string form of CaptionParamNum. A
                        // missing entry advances curParamIndex and ends the current row without
                        // advancing CaptionParamNum.
                        ParamInfo paramData = (ParamInfo)ConfigParamBarcodes[CaptionParamNum.ToString()];
                        if (paramData == null)
                        {
                            curParamIndex++;
                            break;
                        }

                        paramCatDesc = paramData.ParamCategory;
                        ParamCode = paramData.ItemName;
                        paramDescription = paramData.Description;

                        // Hidden parameters take up a column slot and advance both counters, but
                        // draw nothing.
                        if (paramData.ParamSubGroup == "HIDDEN")
                        {
                            CaptionParamNum++;
                            curParamIndex++;
                            k++;
                            continue;
                        }

                        // The switch decides what goes in the code column, the description column
                        // and the group title for each kind of parameter.
                        switch (paramData.ParameterGroup)
                        {
                            // For name and notes, firmware, supported models and scan tones, the
                            // stored value is shown in the code column, and the description and
                            // category are cleared.
                            case ParamGroup.NameNotes:
                            case ParamGroup.FirmwareList:
                            case ParamGroup.SupportedScannerModels:
                            case ParamGroup.ScanToneDetails:
                                ParamCode = paramData.paramValue;
                                paramGroupDesc = paramData.ParamCategory;
                                paramDescription = "";
                                paramCatDesc = "";
                                break;

                            // For Advanced Data Formatting, the MDF subcategory uses the multicode
                            // title and NONE uses the ADF title. Any other subcategory keeps the
                            // previous paramGroupDesc.
                            case ParamGroup.AdvancedDataFormatting:
                                if (paramData.ParameterSubCategory == ParamSubCategory.MDF)
                                {
                                    paramGroupDesc = paramData.ParamCategory + " " + NGReportGen.Properties.NGReportGenRes.MulticodeDataFormatt_Message;
                                }
                                else if(paramData.ParameterSubCategory == ParamSubCategory.NONE) 
                                {
                                    paramGroupDesc = paramData.ParamCategory + NGReportGen.Properties.NGReportGenRes.AdvancedDataFormatti_Message;
                                    // Items whose upper-cased name starts with the group title
                                    // text, but not the ruleset title text, are headings and show
                                    // their name in the code column. Other items move their name
                                    // into the description column and leave the code column empty.
                                    if (paramData.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_GROUP_DESC)
                                        && !paramData.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_RULESET_DESC))
                                    {
                                        ParamCode = paramData.ItemName;
                                        paramDescription = "";
                                    }
                                    else
                                    {
                                        // Only the software trigger item adds its description
                                        // after its name.
                                        if (paramData.ItemCode == ADF_SOFTWARE_TRIGGER_PARAM_NUM)
                                            paramDescription = paramData.ItemName + " " + paramData.Description;
                                        else
                                            paramDescription = paramData.ItemName;

                                        ParamCode = "";
                                    }
                                }
                                break;

                            // For DLP, the title is the ModifyData text plus the category, and the
                            // description column shows the parameter value.
                            case ParamGroup.DLP:
                                paramGroupDesc = NGReportGen.Properties.NGReportGenRes.ModifyData + " - " + paramData.ParamCategory;
                                paramDescription = paramData.paramValue;

                                break;

                            // MDF entries only advance CaptionParamNum. Here continue restarts the
                            // column loop without advancing curParamIndex or k, so the entry uses
                            // no slot.
                            case ParamGroup.MDF:
                                CaptionParamNum++;
                                continue;
                                

                            case ParamGroup.UDI:

                                // The UDI title is read from resources under "U_" plus the group
                                // index of the selected parsing standard, then prefixed with the
                                // ModifyData text.
                                paramGroupDesc = NGReportGen.Properties.NGReportGenRes.ResourceManager.GetString("U_" 
                                    + scannerObj.UdiParameterCat.SelectedParsingStandard.GroupIndex.ToString());
                                paramGroupDesc = NGReportGen.Properties.NGReportGenRes.ModifyData + " - " + paramGroupDesc;
                                break;

                            default:
                                paramGroupDesc = paramData.ParamCategory;
                                // In flow documents the PLI subcategory is given the
                                // fixed-document subgroup label from resources.
                                if (FlowDocType && paramData.ParameterSubCategory == ParamSubCategory.PLI)
                                    paramData.ParamSubGroup = NGReportGen.Properties.NGReportGenRes.PLI_SubGroupFixDoc;
                                break;

                        }

                        // CaptionParamNum is advanced before drawing, so the "CaptionParamNum - 1"
                        // used below refers to the parameter being drawn now.
                        CaptionParamNum++;

                        
                        // Information groups skip every header, raw row and caption step below.
                        // They still consume a column slot through the increments at the end of
                        // the loop.
                        if (paramData.ParameterGroup != ParamGroup.NameNotes
                            && paramData.ParameterGroup != ParamGroup.FirmwareList
                            && paramData.ParameterGroup != ParamGroup.SupportedScannerModels
                            && paramData.ParameterGroup != ParamGroup.ScanToneDetails)
                        {

                            // A header is drawn when the group, the subcategory, or the
                            // OtherSettings category changes. Start updates the tracked values but
                            // draws nothing.
                            if (paramData.ParameterGroup != CurParamGroup
                                || paramData.ParameterSubCategory != CurParamSubCategory
                                || (paramData.ParameterGroup == ParamGroup.OtherSettings && paramData.ParamCategory != CurParamCategory))
                            {
                                CurParamGroup = paramData.ParameterGroup;
                                CurParamSubCategory = paramData.ParameterSubCategory;
                                if (paramData.ParameterGroup == ParamGroup.OtherSettings)
                                {
                                    CurParamCategory = paramData.ParamCategory;
                                    paramGroupDesc = paramData.ParamCategory;
                                }
                                if (CurParamGroup != ParamGroup.Start)
                                {
                                    yPos1 += 10;
                                    // Flow documents get the title, its measured height added to
                                    // ContentHeight, a horizontal rule across the page width, and
                                    // a spacer line. Fixed pages get size-12 bold text at the left
                                    // margin.
                                    if (FlowDocType)
                                    {
                                        ReportText.DrawFlowTextLine(paramGroupDesc, FLOW_GROUP_TEXT_SIZE, FontWeights.Bold);
                                        ContentHeight += ReportText.MeasureText(FLOW_GROUP_TEXT_SIZE);
                                        ReportText.DrawHorizLine((int)ReportPage.Width);
                                        ReportText.DrawFlowTextLine("                       ", FLOW_ITEM_TEXT_SIZE);
                                    }
                                    else
                                    {
                                        ReportText.DrawReportPageText(paramGroupDesc,
                                                       LeftMargin, yPos1, 12, FontWeights.Bold, ref ReportPage);
                                    }
                                    yPos1 += 20;
                                    // A full-width line under the title is drawn on the fixed page
                                    // in both modes. After it, the cursor moves down 5 more.
                                    ReportText.DrawReportLine(LeftMargin, yPos1,
                                    		(int)(ReportPage.Width - RightMargin), yPos1, ref ReportPage);
                                    yPos1 += 5;
                                    i += 2;		// 2 lines 			
                                }
                            }

                            // Subgroup headings follow the same exclusion list as the other
                            // builders. An empty subgroup name changes the tracked value without
                            // drawing anything.
                            if (paramData.paramCode != ADF_TITLE_RULESET_CODE &&
                                        paramData.ParameterGroup != ParamGroup.AdvancedDataFormatting
                                         && paramData.ParameterGroup != ParamGroup.NameNotes
                                         && paramData.ParameterGroup != ParamGroup.FirmwareList
                                         && paramData.ParameterGroup != ParamGroup.SupportedScannerModels
                                         && paramData.ParameterGroup != ParamGroup.ScanToneDetails
                                         && paramData.ParameterGroup != ParamGroup.Start
                                         && paramData.ParameterGroup != ParamGroup.End)
                            {
                                if (paramData.ParamSubGroup != CurParamSubGroup)
                                {
                                    CurParamSubGroup = paramData.ParamSubGroup;
                                    if (CurParamSubGroup != "")
                                    {
                                        yPos1 += 10;
                                        if (FlowDocType)
                                        {
                                            ReportText.DrawFlowTextLine("   " + CurParamSubGroup,
                                                       FLOW_GROUP_TEXT_SIZE, FontWeights.Bold);
                                            ContentHeight += ReportText.MeasureText(FLOW_GROUP_TEXT_SIZE);
                                            ReportText.DrawFlowTextLine("                       ", FLOW_ITEM_TEXT_SIZE);
                                        }
                                        else
                                        {
                                            ReportText.DrawReportPageText(CurParamSubGroup, LeftMargin + 10, yPos1,
                                                       FONT_SIZE_GROUP_SUBTEXT, FontWeights.Bold, ref ReportPage);
                                        }
                                        yPos1 += 20;
                                        i++;
                                    }
                                }
                            }

                            // DL parsing rows, apart from the DL title ruleset, are drawn by
                            // GenerateReportRaw, which updates the rule ID, column counter, cursor
                            // and completion flag passed to it by reference.
                            if (paramData.ParameterGroup == ParamGroup.DLP && paramData.ParamSubGroup == DLParsingReport.DL_PARSING_SUBGROUP_DESC
                                && paramData.paramCode != DL_TITLE_RULESET_CODE)
                            {
                                if (!DLParamSectionStarted)
                                {
                                    DLParamSectionStarted = true;
                                    // The first DL parsing row records its own parameter number as
                                    // the starting point of the second-column counter.
                                    DLparamNumCol2 = CaptionParamNum - 1;
                                }
                                ReportText.GenerateReportRaw(paramData, ref dlPageData, ref dlRuleID, ref DLparamNumCol2, ref yPos1, ref DLparamCol2GenComplete);
                                i++;
                            }
                            else if (paramData.ParameterGroup == ParamGroup.UDI
                                && paramData.ItemCode == ParamSubCategory.UDI.ToString())
                            {
                                if (!UDIParamSectionStarted)
                                {
                                    UDIParamSectionStarted = true;
                                    UDIparamNumCol2 = CaptionParamNum - 1;
                                }
                                // When the UDI subgroup changes, the rule ID goes back to 1 and
                                // the completion flag is cleared, so numbering restarts for each
                                // subgroup.
                                if (!paramData.ParamSubGroup.Equals(udiGroup))
                                {
                                    udiRuleID = 1;
                                    UDIparamCol2GenComplete = false;
                                    udiGroup = paramData.ParamSubGroup;
                                }

                                ReportText.GenerateReportRaw(paramData, ref udiPageData, 
                                    ref udiRuleID, ref UDIparamNumCol2, ref yPos1, ref UDIparamCol2GenComplete);
                                i++;
                            }
                            else
                            {
                                // Plain parameters only draw when captions are on. With captions
                                // off the slot is still consumed and the counters still advance.
                                if (includeCaptions)
                                {
                                    if (FlowDocType)
                                    {
                                        // Each caption gets its own new two-column table (260 and
                                        // 300 wide) with one row of two cells. The table is given
                                        // to ReportText so that the draw calls after it write into
                                        // those cells.
                                        flowTable = new Table();
                                        flowTable.BorderBrush = Brushes.White;
                                        flowTable.BorderThickness = new Thickness(1);
                                        flowTable.RowGroups.Add(new TableRowGroup());
                                        flowTable.RowGroups[curPage].Rows.Add(new TableRow());

                                        TableColumn cola = new TableColumn();
                                        cola.Width = new GridLength(260);
                                        flowTable.Columns.Add(cola);
                                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                                        TableColumn colb = new TableColumn();
                                        colb.Width = new GridLength(300);

                                        flowTable.Columns.Add(colb);
                                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                                        ReportText.FlowTable = flowTable;

                                        // The code goes into row 0, cell 0 with an indent of 10,
                                        // and the description goes into cell 1. Fixed pages place
                                        // them at PageColumn[0] and PageColumn[1].
                                        ReportText.DrawFlowIndentTextLine(ParamCode, 
                                            10, 0, 0);
                                        ContentHeight += ReportText.MeasureText(FLOW_ITEM_TEXT_SIZE);

                                    }
                                    else
                                    {

                                        ReportText.DrawReportPageText(ParamCode, LeftMargin + PageColumn[0] + PARAM_ITEM_NAME_INDENT,
                                            yPos1, FONT_SIZE_ITEM_LABEL, ref ReportPage);
                                    }

                                    if (FlowDocType)
                                    {
                                        ReportText.DrawFlowTextLine(paramDescription, FONT_SIZE_ITEM_NAME,
                                            0, 1);
                                    }
                                    else
                                    {
                                        ReportText.DrawReportPageText(paramDescription,
                                            LeftMargin + PageColumn[1] + PARAM_ITEM_NAME_INDENT,
                                            yPos1, FONT_SIZE_ITEM_NAME, ref ReportPage);
                                    }

                                    // The cursor advances by the print font height plus 5 for each
                                    // caption row.
                                    yPos1 += (int)printFont.GetHeight() + 5;
                                    i++;
                                    if (FlowDocType)
                                    {
                                        // The caption table is appended to the document, followed
                                        // by a size-2 spacer that adds 2 to ContentHeight.
                                        flowDocument.Blocks.Add(flowTable);
                                        ReportText.DrawFlowTextLine("                       ", 2);
                                        ContentHeight += 2;
                                    }

                                }
                            }
                        }
                        // Each slot that reaches this point advances the parameter index and the
                        // column.
                        curParamIndex++;
                        k++;
                    }
                }

                // More pages remain while parameters are left. totPages counts every call that
                // finishes without an exception.
                if (curParamIndex <= barcodeCount)
                    MorePages = true;
                else
                    MorePages = false;
                totPages++;
            }
            catch (Exception ex)
            {
                // On an exception the run stops paging and the error is logged, and the method
                // still returns through the single return below.
                MorePages = false;
                ReporterUtil.LogError(ex.ToString(), ex);
            }
            return MorePages;
        }

		private void Dump1DConcatParamInfo(BitmapSource srcBarcodeBitmap)
		{
		}		

		private void DispDump1DBarcodes()
		{
		}

        /// <summary>
        /// A function to clean up after doc report generation.
        /// </summary>
        public override void DocDeinitPage()
        {
            //  Go back to previous mil size.
            //
            if (FlowDocType && barcodeGenerator.BarcodeType != (int)BarcodeGeneratorTypes.BARCODE_TYPE_DT_RAW)
            {
                // Only flow documents whose barcode type is not DT_RAW restore preMilSize. Every
                // other case keeps the current mil size.
                barcodeGenerator.MilSize = preMilSize;
            }
        }

        /// <summary>
        /// A function to set barcode MilSize for different size barcodes.
        /// </summary>
        /// <param name="milSize"></param>
        /// <returns></returns>
        public int SetMilSize(int milSize)
        {
            // Returns RESULT_SUCCESS or, after logging an exception, RESULT_FAIL.
            try
            {

                // The milSize argument only picks the size branch. Every value set below comes
                // from the defaultMilSize field.
                int figID = GetBarcodeFormatMilSize(milSize);

                // Patch to fix issue of 1/2 inch size barcode depth.
                double scaleMilSize = (double)defaultMilSize / 10.0;

                // tmpMilSize is defaultMilSize over 100, rounded up. For example, 20 gives
                // scaleMilSize 2.0 and tmpMilSize ceil(0.2) = 1, while 150 gives 15.0 and
                // ceil(1.5) = 2.
                int tmpMilSize = Convert.ToInt32(Math.Ceiling(scaleMilSize / 10));

                // Smallest listed size: base scale for the 2-D and 1-D factors, 0.9 for
                // concatenated barcodes, one module of PDF417 height, and a Code 128 size one
                // below the default.
                if (figID == (int)BarcodeFormat.MIL_SIZE_2D)
                {
                    ReportDef.scaleFactor = 1.0 * scaleMilSize;
                    ReportDef.scaleFactor1D = 1.0 * scaleMilSize;
                    ReportDef.scaleFactor1DConcat = 0.9 * scaleMilSize;
                    ReportDef.scaleFlowFactor1DConcat = 0.9 * scaleMilSize;
                    barcodeGenerator.PDFBarcode.PDF417ModuleHeight = tmpMilSize;
                    ReportDef.PDF417scaleFactor = 1.0 * scaleMilSize;
                    CurrentMilSize = tmpMilSize;
                    Code128MilSize = defaultMilSize - 1;
                }

                else if (figID == (int)BarcodeFormat.MIL_SIZE_D)
                {
                    // For the D size, 2-D barcodes grow to 1.5 times and 1-D to 1.1 times, and the
                    // PDF417 height and CurrentMilSize double.
                    ReportDef.scaleFactor = 1.5 * scaleMilSize;
                    ReportDef.scaleFactor1D = 1.1 * scaleMilSize;
                    ReportDef.scaleFactor1DConcat = 0.95 * scaleMilSize;
                    ReportDef.scaleFlowFactor1DConcat = 0.95 * scaleMilSize;
                    barcodeGenerator.PDFBarcode.PDF417ModuleHeight = (int)(2 * tmpMilSize);
                    ReportDef.PDF417scaleFactor = 1.1 * scaleMilSize;
                    CurrentMilSize = (int)(2 * tmpMilSize);
                    Code128MilSize = defaultMilSize;
                }

                else if (figID == (int)BarcodeFormat.MIL_SIZE_MAX_D)
                {
                    // For the largest size, with defaultMilSize 20: scaleFactor 4.0, scaleFactor1D
                    // 2.4, PDF417 height 3 (three times tmpMilSize 1), and Code128MilSize 21.
                    ReportDef.scaleFactor = 2.0 * scaleMilSize;
                    ReportDef.scaleFactor1D = 1.2 * scaleMilSize;
                    ReportDef.scaleFactor1DConcat = 1.0 * scaleMilSize;
                    ReportDef.scaleFlowFactor1DConcat = 1.0 * scaleMilSize;
                    barcodeGenerator.PDFBarcode.PDF417ModuleHeight = (int)(3 * tmpMilSize);
                    ReportDef.PDF417scaleFactor = 1.2 * scaleMilSize;
                    CurrentMilSize = (int)(3 * tmpMilSize);
                    Code128MilSize = defaultMilSize + 1;
                }

                else
                {
                    // Any other format uses base scales, 0.7 and 0.8 for concatenated 1-D, and a
                    // CurrentMilSize of twice tmpMilSize. Flow concat factors above 1.1 are capped
                    // later when the concat flow page is built.
                    barcodeGenerator.PDFBarcode.PDF417ModuleHeight = tmpMilSize;
                    ReportDef.scaleFactor1DConcat = 0.7 * scaleMilSize;
                    ReportDef.scaleFlowFactor1DConcat = 0.8 * scaleMilSize;
                    ReportDef.scaleFactor1D = 1 * scaleMilSize;
                    ReportDef.scaleFactor = 1.0 * scaleMilSize;
                    ReportDef.PDF417scaleFactor = 1.0 * scaleMilSize;
                    CurrentMilSize = (int)(2 * tmpMilSize);
                    Code128MilSize = defaultMilSize;

                }
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
                return ReporterUtil.RESULT_FAIL;
            }
            return ReporterUtil.RESULT_SUCCESS;
        }


        /// <summary>
        /// A function to set our barcode report layout options.
        /// </summary>
        /// <param name="IncludeCaptions"></param>
        /// <param name="OnlyChangedParams"></param>
        /// <param name="BarcodesPerPage"></param>
        public void SetBarcodeLayout(bool IncludeCaptions, bool OnlyChangedParams, int BarcodesPerPage, bool StartsWithSetDefaults)
        {
            // The fields are assigned directly, so the OnlyChangedParams property's reportType
            // text is not updated by this call.
            includeCaptions = IncludeCaptions;
            onlyChangedParams = OnlyChangedParams;
            barcodesPerPage = BarcodesPerPage;
            startsWithSetDefaults = StartsWithSetDefaults;
        }

        /// <summary>
        /// A function to get the list of barcodes per page choices.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetBarcodesPerPageList()
        {
            // Returns the class's own dictionary instance, so changes made by the caller show up
            // in later calls.
            return tblBarcodesPerPage;
        }

        private double GetMilSizeScale(int milSize)
        {
            // Converts a mil size to a scale; for example, 10 mils gives 0.96.
            return 0.096 * milSize;  //0.096 = 1/10.417
        }

        private int GetMilScaleHeight(int HeightPix)
        {
            // Inverse of the scale above, truncated to an int; for example, 96 pixels gives 1000.
            return (int)(HeightPix / 0.096);
        }


        /// <summary>
        /// A function to get max number of barcodes per page
        /// </summary>
        /// <param name="paperSizeIndex"></param>
        /// <param name="orientation"></param>
        /// <param name="MaxBarcodesPerPage"></param>
        public void GetMaxBarcodesPerPage(int paperSizeIndex, int orientation, ref int MaxBarcodesPerPage)
        {
            // Incoming values below 6 are left unchanged. Otherwise the value is replaced by the
            // limit for the paper size, which can raise it as well as lower it: for example, 7 on
            // A4 portrait becomes 14.
            if (MaxBarcodesPerPage < 6)
                return;

            // Landscape allows 6 on Letter, Legal and Ledger and 8 on A4. Portrait allows 8, 10,
            // 12 and 14 on those sizes. A6 always allows 6, and any unlisted paper size keeps the
            // incoming value.
            if (paperSizeIndex == (int)PrintPageSize.A6)	//Standard Label
            {
                MaxBarcodesPerPage = 6;
            }
            else if (paperSizeIndex == (int)PrintPageSize.Letter)	//US_Letter
            {
                if (orientation == (int)PageOrientationValue.Landscape)
                    MaxBarcodesPerPage = 6;
                else
                    MaxBarcodesPerPage = 8;
            }
            else if (paperSizeIndex == (int)PrintPageSize.Legal) //US_Legal
            {
                if (orientation == (int)PageOrientationValue.Landscape)
                    MaxBarcodesPerPage = 6;
                else
                    MaxBarcodesPerPage = 10;
            }
            else if (paperSizeIndex == (int)PrintPageSize.Ledger)
            {
                if (orientation == (int)PageOrientationValue.Landscape)
                    MaxBarcodesPerPage = 6;
                else
                    MaxBarcodesPerPage = 12;
            }
            else if (paperSizeIndex == (int)PrintPageSize.A4)
            {
                if (orientation == (int)PageOrientationValue.Landscape)
                    MaxBarcodesPerPage = 8;
                else
                    MaxBarcodesPerPage = 14;
            }
        }

		// Barcode layout properties
		public int BarcodeType
		{
			get
			{
				// The barcode type is stored on the generator, not on this class, so the page
				// builders that read it see a new value at once.
				return barcodeGenerator.BarcodeType;
			}
			set
			{
				barcodeGenerator.BarcodeType = value;
			}
		}

		public GlobalEnumerations.BarcodeProgrammingDefaultTypes DefaultType
		{
			get
			{
				return defaultType;
			}
			set
			{
				defaultType = value;
			}
		}

		public bool IncludeCaptions
		{
			get
			{
				return includeCaptions;
			}
			set
			{
				includeCaptions = value;
			}
		}

        public bool CableConnectionReport
        {
            get
            {
                return cableConnectionReport;
            }
            set
            {
                cableConnectionReport = value;
            }
        }

        public bool ImageSettingsReport
        {
            get
            {
                return imageSettingsReport;
            }
            set
            {
                imageSettingsReport = value;
            }
        }

		public bool OnlyChangedParams
		{
			get 
			{
				return onlyChangedParams;
			}
			set 
			{
				onlyChangedParams = value;
                // Changing this flag also switches the reportType text between the changed-only
                // and all-parameters messages.
                if (onlyChangedParams)
                    reportType = NGReportGen.Properties.NGReportGenRes.OnlyParametersChange_Message;
                else
                    reportType = NGReportGen.Properties.NGReportGenRes.AllParametersShown;
			}
		}

        public bool StartsWithSetDefaults
        {
            get
            {
                return startsWithSetDefaults;
            }
            set
            {
                startsWithSetDefaults = value;
            }
        }

        public bool DisplayEnableDisableParamBarcodes
        {
            get
            {
                return displayEnableDisableParamBarcodes;
            }
            set
            {
                displayEnableDisableParamBarcodes = value;
            }
        }

		public int BarcodesPerPage
		{
			get 
			{
				return barcodesPerPage;
			}
			set 
			{
				// This is the upper bound of the slot loop in Create1DConcatFlowReportPage.
				barcodesPerPage = value;
			}
		}
		public bool FirstBarcodeEnableReading
		{
			get 
			{
				return firstBarcodeEnableReading;
			}
			set
			{
				firstBarcodeEnableReading = value;
			}
		}

		public bool LastBarcodeDisableReading
		{
			get 
			{
				return lastBarcodeDisableReading; 
			}
			set 
			{
				lastBarcodeDisableReading = value; 
			}
		}

	}
}
