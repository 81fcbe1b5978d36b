/*
 * Lays out one-dimensional barcodes, each with an optional group title, subgroup title, caption
 * and an "n/total." counter. Items are placed either on fixed pages by absolute coordinates or
 * into rows of a two-cell flow table. ArrangeBarcodesVertically rebuilds the barcode table in
 * row-by-row order, marks where titles appear and drops some kinds of item. Each page builder
 * loops while count stays within barcodeCnt and its per-page budget, loads the current item with
 * Load1DReportParaminfo, advances yPos1, count and barcodeNum, and returns whether another page is
 * needed. count, barcodeNum, yPos1, col, the running group, subgroup and category, ContentHeight
 * and MorePages are class state shared across calls, so they must carry over from page to page.
 * CheckNextParam looks one item ahead and raises hasMoreParams and related flags when the current
 * or next item calls for a break.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Printing;
using System.Windows.Xps.Packaging;
using System.Text.RegularExpressions;
using System.Resources;
using Microsoft.Win32;

namespace EvraLin
{
    public partial class BarcodeReport :Report 
    {
        /// Make reporting orientation configurable via Excel spreadsheet.
        /// section start
        private void ArrangeBarcodesVertically()
        {
            // ConfigParamBarcodesVert collects the kept items under int keys 1, 2, 3 and so on.
            // The source table uses 1-based string keys instead. The new table replaces
            // ConfigParamBarcodes1D at the end.
            Hashtable ConfigParamBarcodesVert = new Hashtable();
            int totalBarcodes = ConfigParamBarcodes.Count;
            // barcodesPerPage is split over two columns with integer division, so an odd value
            // loses one slot. For example, 9 gives 4 rows per column and 8 items per block.
            int barcodesPerColumn = barcodesPerPage/2;
            int itemNum;
            int curNum = 0;
            int newNum = 1;
            // The old contents are emptied first and then replaced wholesale by the new table
            // after the loop.
            ConfigParamBarcodes1D.Clear();
            // Each pass handles one block of barcodesPerColumn * 2 source positions starting at
            // curNum. Passes continue until curNum moves past the source count.
            while(curNum <= totalBarcodes)
            {
                for (int curRow = 0; curRow < barcodesPerColumn; curRow++)
                {
                    for (int curCol = 0; curCol < 2; curCol++)
                    {
                        // Worked example with 4 rows per column and curNum 0: row 0 takes index 0
                        // and then index 4 (keys "1" and "5"), and row 1 takes 1 and then 5. The
                        // source, read down each column, comes out reading across rows.
                        itemNum = curNum + curRow + (curCol * barcodesPerColumn);
                        // Positions past the end of the source have no key, so a partial last
                        // block is simply skipped.
                        if (ConfigParamBarcodes.ContainsKey((itemNum+1).ToString()))
                        {
                            ParamInfo item = (ParamInfo)ConfigParamBarcodes[(itemNum+1).ToString()];
                            // ShowParamGroup is cleared and then set only when the group, or the
                            // category for OtherSettings, differs from the running CurParamGroup
                            // and CurParamCategory. That running state is not reset here, so it
                            // continues from whatever it held before this method ran.
                            item.ShowParamGroup = false;
                            if (item.ParameterGroup != CurParamGroup || ((item.ParameterGroup == ParamGroup.OtherSettings) && item.ParamCategory != CurParamCategory))
                            {
                                CurParamGroup = item.ParameterGroup;
                                if (item.ParameterGroup == ParamGroup.OtherSettings)
                                { // if param group OtherSettings get Param Categoty Desc from ParamGroup sheet
                                    CurParamCategory = item.ParamCategory;
                                    // Only for OtherSettings does the group title text change
                                    // here, to the category. For any other group, paramGroupDesc
                                    // is left as it was.
                                    paramGroupDesc = CurParamCategory; // pull desc from ParamCategory field
                                }
                                // Start, Appendix and End still become the running group but never
                                // get a visible title.
                                if (CurParamGroup != ParamGroup.Start && CurParamGroup != ParamGroup.Appendix && CurParamGroup != ParamGroup.End)
                                {
                                    item.ShowParamGroup = true;
                                }
                            }
                            item.ShowParamSubGroup = false;
                            // Item code 616 and items in the listed groups skip the subgroup check
                            // entirely. They never show a subgroup title and leave
                            // CurParamSubGroup untouched.
                            if (item.paramCode != 616.ToString() && item.ParameterGroup != ParamGroup.AdvancedDataFormatting &&
                                item.ParameterGroup != ParamGroup.NameNotes && item.ParameterGroup != ParamGroup.FirmwareList &&
                                item.ParameterGroup != ParamGroup.ScanToneDetails && item.ParameterGroup != ParamGroup.SupportedScannerModels &&
                                item.ParameterGroup != ParamGroup.Start && item.ParameterGroup != ParamGroup.End)
                            {
                                if ((item.ParamSubGroup != CurParamSubGroup))
                                {
                                    CurParamSubGroup = item.ParamSubGroup;
                                    // An empty subgroup still becomes the running value. So the
                                    // sequence "X", "", "X" shows the "X" title twice.
                                    if (CurParamSubGroup != "")
                                    {
                                        item.ShowParamSubGroup = true;
                                    }
                                }
                            }
                            // Items in group DLP, subcategory MDF or UDI, subgroup
                            // PREFERRED_SYMBOL_TITLE, or with an ItemCode equal to the UDI name
                            // are left out of the new table. The running group and subgroup state
                            // has already moved for them, so a title they triggered is not shown
                            // again for the next kept item.
                            if (item.ParameterGroup != ParamGroup.DLP && item.ParameterSubCategory != ParamSubCategory.MDF && item.ParamSubGroup != PREFERRED_SYMBOL_TITLE && item.ParameterSubCategory != ParamSubCategory.UDI)
                            {
                                if(item.ItemCode != ParamSubCategory.UDI.ToString())
                                {
                                    // newNum counts only kept items, so the new keys stay dense
                                    // from 1 with no holes.
                                    ConfigParamBarcodesVert.Add(newNum, item);
                                    newNum = newNum + 1;
                                }
                            }
                        }
                    }
                }
                curNum = curNum + (barcodesPerColumn * 2);
            }
            // barcodeCount and barcodeCnt take the kept count. The page builders use barcodeCnt as
            // the upper bound for count.
            ConfigParamBarcodes1D = ConfigParamBarcodesVert;
            barcodeCount = ConfigParamBarcodesVert.Count;
            barcodeCnt = barcodeCount;
        }

		/// <summary>
		/// Draws 1D barcodes on a fixed page by absolute coordinates, at most barcodesPerPage per
		/// call, continuing from the shared count and yPos1. It returns true while items remain
		/// after this page. Any exception is logged and returns false, which ends paging.
		/// </summary>
		private Boolean Create1DReportPage(ref DrawingVisual vis, ref FixedPage ReportPage)
        {
            try
            {
                int barcodesDisp = 1;
                // count is 1-based and carries across calls, while barcodesDisp is local, so every
                // call starts a fresh page budget.
                while (count <= barcodeCnt && barcodesDisp <= barcodesPerPage && !barcodeGenComplete) 
                {
                    // Make reporting orientation configurable via Excel spreadsheet.
                    if(diagonalLayout || PageOrientation == PAGE_LANDSCAPE) { // if orientation is diagonal or printer orientation is landscape
                        // In diagonal or landscape mode, odd counts go to column 0 and even counts
                        // to column 1. For example, count 3 gives 1 - 1 = 0, and count 4 gives 1 -
                        // 0 = 1.
                        this.col = 1 - count % 2;
                    }
                    else
                    {
                        this.col = 0;
                    }
                    
                    // barcodeGenComplete is checked again just after this call as well as in the
                    // loop condition.
                    Load1DReportParaminfo();

                    // The column is chosen before the item is loaded. Only code 616 on a
                    // non-landscape page changes it afterwards, forcing column 0.
                    if (currentParamInfo.paramCode == 616.ToString() && PageOrientation != PAGE_LANDSCAPE)
                    {
                        col = 0;
                    }
                    if (barcodeGenComplete)
                    {
                        // On an early end, the height reached so far is recorded and no further
                        // page is requested.
                        this.DataElementHeight = this.yPos1;
                        MorePages = false;
                        return MorePages;
                    }
                    // This builder does not compare groups itself; it relies on ShowParamGroup
                    // already set on the item, as ArrangeBarcodesVertically does.
                    if (currentParamInfo.ShowParamGroup)
                    {   //Draw ParamGroup Title
						// The title starts 30 left of the column edge. For example, LeftMargin 50
						// and PageColumn[0] 0 give x = 20.
						ReportText.DrawReportPageText(paramGroupDesc, (LeftMargin + PageColumn[col]) - 30, yPos1, 14, FontWeights.Bold, ref ReportPage);
                        // With both titles yPos1 grows by 18 + 13 = 31 before the caption. With
                        // neither title it grows by 5 + 5 = 10.
                        yPos1 = yPos1 + 18;
                    }
                    else
                    {
                        yPos1 = yPos1 + 5;
                    }

                    if(currentParamInfo.ShowParamSubGroup)
                    { // Display ParamSubGroup Title if it has changed and is not blank
						ReportText.DrawReportPageText(currentParamInfo.ParamSubGroup, (LeftMargin + PageColumn[col]) - 30 + 10, yPos1, 12, FontWeights.Bold, ref ReportPage);
                        yPos1 = yPos1 + 13;
                    }
                    else
                    {
                        yPos1 = yPos1 + 5;
                    }
                    
                    // The counter is placed at the caption's starting height, 20 left of the
                    // column edge (minus 30, plus 10).
                    dispCountLocY = yPos1;
                    dispCountLocX = (LeftMargin + PageColumn[col] - 30) + 10;

                    if (includeCaptions)
                    {
						ReportText.DrawReportPageText(paramBarcodeDesc, LeftMargin + PageColumn[col] + titleIndent + captionIndent, yPos1, 10, ref ReportPage);
                        // Worked example: a 130-character barcodeDesc gives 130 / 60.0 = 2.17,
                        // plus 1 is 3.17, truncated to 3 lines, so yPos1 moves 45. The count is
                        // taken from barcodeDesc, while the drawn text is paramBarcodeDesc.
                        int displayLines = (int)((barcodeDesc.Length / 60.0) + 1);
                        yPos1 = yPos1 + (displayLines * 15);
                    }

					// The cap of 1.320 is written into the shared ReportDef.scaleFactor1D, so it
					// stays in force for later pages and for any other reader.
					if (ReportDef.scaleFactor1D > 1.320)
						ReportDef.scaleFactor1D = 1.320;

                    // An item with no barcode string draws no image but still gets its counter and
                    // a full vertical step.
                    if (paramBarcodeStr != null && paramBarcodeStr != "")
                    {
                        Rect r;
                        // if param 607 then leave no gap on left margin
                        if(currentParamInfo.paramCode == 607.ToString() && PageOrientation == PAGE_LANDSCAPE && col == 0)
                        {
                            // For code 607 in column 0 on a landscape page, the image starts 20
                            // left of LeftMargin and ignores the column offset and both indents.
                            r = new Rect((LeftMargin-20), yPos1, barcodeBitmap.PixelWidth, barcodeBitmap.PixelHeight);
                        }
                        else
                        {
                            r = new Rect(LeftMargin + PageColumn[col] + barcodeIndent + captionIndent, yPos1, barcodeBitmap.PixelWidth, barcodeBitmap.PixelHeight);
                        }
                        // ContentHeight adds the bitmap's unscaled pixel height, not the height
                        // after scaleFactor1D is applied.
                        ContentHeight += (int)r.Height;
						DrawBarcodePicture(barcodeBitmap, r, ref ReportPage, ReportDef.scaleFactor1D, ReportDef.scaleFactor1D, System.Windows.Media.Stretch.UniformToFill);
                        DispDump1DBarcodes();
                    }
					// For example, count 7 of 40 prints "7/40.".
					ReportText.DrawReportPageText(count.ToString() + "/" + TotalNumBarcodes.ToString() + ".", (dispCountLocX), dispCountLocY, 10, ref ReportPage);
                    if(PageOrientation == PAGE_LANDSCAPE)
                    {
                        // Landscape steps are 40 shorter than portrait. The step uses
                        // BarcodeImgHeight, not the height of the bitmap just drawn.
                        yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap - 40;
                    }
                    else
                    {
                        yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap;
                    }
                    // count and barcodeNum advance together. barcodeNum is the key that
                    // CheckNextParam looks up.
                    count = count + 1;
                    barcodesDisp = barcodesDisp + 1;
                    barcodeNum = barcodeNum + 1;
                }
                // count has already moved past the last item drawn, so count <= barcodeCnt means
                // at least one item is still left.
                if (count <= barcodeCnt)
                {
                    MorePages = true;
                }
                else
                {
                    MorePages = false;
                }
                // The final yPos1, the bottom of what this page drew, becomes DataElementHeight.
                this.DataElementHeight = this.yPos1;
                return MorePages;
            }
            catch (Exception excp)
            {
                ReporterUtil.LogError(excp.ToString(), excp);
                MorePages = false;
                return MorePages;
            }

        }

		/// <summary>
		/// Uses the same page loop and return contract as Create1DReportPage, but tracks groups and
		/// subgroups itself. In vertialLayout mode it moves to column 1 from the fourth item of the
		/// page, and it scales images with MilScaleFactor vertically.
		/// </summary>
		private Boolean Create1DReportPageVert(ref DrawingVisual vis, ref FixedPage ReportPage)
        {
            try
            {
                int barcodesDisp = 1;
                int curCol = 0;
                // pageStartY keeps this page's starting height so column 1 can be placed relative
                // to it.
                int pageStartY = yPos1;
                // row counts items in this call only. It is compared with 4 to decide the column
                // switch.
                int row = 1;
                while (count <= barcodeCnt && barcodesDisp <= barcodesPerPage && !barcodeGenComplete)
                {
                    Load1DReportParaminfo();
                    if (vertialLayout)
                    {
                        if (currentParamInfo.ParameterGroup != ParamGroup.NameNotes || currentParamInfo.ParameterGroup != ParamGroup.FirmwareList ||
                            currentParamInfo.ParameterGroup == ParamGroup.SupportedScannerModels || currentParamInfo.ParameterGroup == ParamGroup.ScanToneDetails)
                        {
                            // From the fourth item on, col is 1 and yPos1 restarts below
                            // pageStartY. For example, pageStartY 100, BarcodeHeight 150 and
                            // BarcodeGap 20 give 100 + 150 + 20 + 10 = 280.
                            if (row == 4)
                            {
                                col = 1;
                                yPos1 = pageStartY + barcodeGenerator.BarcodeHeight + BarcodeGap + 10;
                            }
                            row++;
                        }

						else
                            col = 0;
                    }
                    else if (diagonalLayout || PageOrientation == PAGE_LANDSCAPE)
                    {
                        // Outside vertialLayout, the same parity rule as the fixed-page builder
                        // applies: odd counts go left, even counts go right.
                        this.col = 1 - count % 2;
                    }
                    else
                    {
                        this.col = 0;
                    }

                    if (currentParamInfo.paramCode == 616.ToString() && PageOrientation != PAGE_LANDSCAPE)
                    {
                        col = 0;
                    }

                    // On an early end this builder returns without updating DataElementHeight.
                    if (barcodeGenComplete)
                    {
                        MorePages = false;
                        return MorePages;
                    }

					// The group title is decided by a direct comparison with CurParamGroup, with
					// no OtherSettings category check. paramGroupDesc is not changed here. yPos1
					// moves 18 on any group change, even when the title is suppressed for Start,
					// Appendix or End.
					if (currentParamInfo.ParameterGroup != CurParamGroup)
                    {
                        CurParamGroup = currentParamInfo.ParameterGroup;
                        if (CurParamGroup != ParamGroup.Start && CurParamGroup != ParamGroup.Appendix && CurParamGroup != ParamGroup.End)
                        {
							// The group title sits at the column edge, with no minus-30 offset as
							// in Create1DReportPage.
							ReportText.DrawReportPageText(paramGroupDesc, (LeftMargin + PageColumn[col]), yPos1, 14, FontWeights.Bold, ref ReportPage);
                        }
                        yPos1 = yPos1+ 18;
                    }
                    else
                    {
                        yPos1 = yPos1+5;
                    }

					// When the subgroup changes to an empty value, the running value becomes empty
					// and yPos1 does not move at all, neither 13 nor 5.
					if(currentParamInfo.paramCode != 616.ToString() && currentParamInfo.ParameterGroup != ParamGroup.AdvancedDataFormatting && currentParamInfo.ParameterGroup != ParamGroup.NameNotes &&
                        currentParamInfo.ParameterGroup != ParamGroup.FirmwareList && currentParamInfo.ParameterGroup != ParamGroup.ScanToneDetails && currentParamInfo.ParameterGroup != ParamGroup.SupportedScannerModels &&
                        currentParamInfo.ParameterGroup != ParamGroup.Start && currentParamInfo.ParameterGroup != ParamGroup.End && currentParamInfo.ParamSubGroup != CurParamSubGroup)
                    { // Display ParamSubGroup Title if it has changed and is not blank
                        CurParamSubGroup = currentParamInfo.ParamSubGroup;
                        if (CurParamSubGroup != "")
                        {
							ReportText.DrawReportPageText(CurParamSubGroup, (LeftMargin + PageColumn[col] + 10), yPos1, 12, FontWeights.Bold, ref ReportPage);
                            yPos1 = yPos1 + 13;
                        }
                    }
                    else
                    {
                        yPos1 = yPos1 + 5;
                    }
                    if (includeCaptions)
                    {
                        // The caption is cut to MAX_DESC_LENGTH characters and the shorter text is
                        // stored back into the shared paramBarcodeDesc. One 15-unit line is
                        // reserved for it.
                        if (paramBarcodeDesc.Length > MAX_DESC_LENGTH)
                            paramBarcodeDesc = paramBarcodeDesc.Substring(0, MAX_DESC_LENGTH);
						ReportText.DrawReportPageText(paramBarcodeDesc, LeftMargin + PageColumn[col] + titleIndent, yPos1, 12, ref ReportPage);
                        yPos1 = yPos1+ 15;
                    }

                    if (paramBarcodeStr != null && paramBarcodeStr != "")
                    {
                        // No barcode or caption indent applies here; the image starts at the
                        // column edge.
                        Rect r = new Rect(LeftMargin + PageColumn[col], yPos1, barcodeBitmap.PixelWidth, barcodeBitmap.PixelHeight);
                        ContentHeight += (int)r.Height;
                        // The counter is centred on the image. For example, Top 200 and height 60
                        // give 230, the text is drawn 10 higher at 220, and it starts 40 left of
                        // the column edge.
                        dispCountLocY = (int)r.Top + (int)((r.Bottom - r.Top) / 2.0);
                        dispCountLocX = LeftMargin + PageColumn[col] - 40;
						// Horizontal scale is 1.0 and vertical scale is MilScaleFactor. The other
						// builders use scaleFactor1D on both axes.
						DrawBarcodePicture(barcodeBitmap, r, ref ReportPage, 1.0, this.MilScaleFactor, System.Windows.Media.Stretch.UniformToFill);
                        DispDump1DBarcodes();
                    }
					// With no barcode string, dispCountLocX and dispCountLocY keep the positions
					// from an earlier item.
					ReportText.DrawReportPageText("   " + count.ToString() + "/" + TotalNumBarcodes.ToString() + ".", dispCountLocX, dispCountLocY - 10, 12, ref ReportPage);
                    if (vertialLayout)
                    {
                        if (PageOrientation == PAGE_LANDSCAPE)
                        {
                            // In vertialLayout the step is doubled. For example, in portrait with
                            // BarcodeImgHeight 100 and BarcodeGap 20, yPos1 moves (100 + 20) * 2 =
                            // 240.
                            yPos1  = yPos1 + (BarcodeImgHeight + BarcodeGap - 40)*2;
                        }
                        else
                        {
                            yPos1  = yPos1 + (BarcodeImgHeight + BarcodeGap)*2;
                        }
                    }
                    else
                    {
                        if (PageOrientation == PAGE_LANDSCAPE)
                        {
                            yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap - 40;
                        }
                        else
                        {
                            yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap;
                        }
                    }
                    count = count + 1;
                    barcodesDisp = barcodesDisp + 1;
                    barcodeNum = barcodeNum + 1;

                    // This builder grows DataElementHeight by BarcodeImgHeight per item instead of
                    // setting it from yPos1.
                    DataElementHeight  = DataElementHeight  + BarcodeImgHeight;
                }
                if (count <= barcodeCnt)
                {
                    MorePages = true;
                }
                else
                {
                    MorePages = false;
                }
                return MorePages;
            }
            catch (Exception excp)
            {
                ReporterUtil.LogError(excp.ToString(), excp);
                MorePages = false;
                return MorePages;
            }

        }
        /// Make reporting orientation configurable via Excel spreadsheet.
        /// section end
        
        
        private Boolean Create1DFlowReportPageLandscape(ref DrawingVisual vis, ref FixedPage ReportPage)
        {
            // Builds the page as one new two-cell row in the curPage row group of flowTable. Text
            // lines and barcode images go into cells addressed by flowRowNum and col through
            // ReportText. flowTable is added to flowDocument's blocks when generation completes or
            // the loop ends; an exception is logged and returns false.
            try
            {
                TableRow rowOne = new TableRow();
                TableCell cellOne = new TableCell();
                // Both cells get a white border one unit thick.
                cellOne.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Media.Brushes.White;
                cellOne.ColumnSpan = 1;
                cellOne.BorderThickness = new Thickness(1);
                TableCell cellTwo = new TableCell();
                cellTwo.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Media.Brushes.White;
                cellTwo.ColumnSpan = 1;
                cellTwo.BorderThickness = new Thickness(1);
                rowOne.Cells.Add(cellOne);
                rowOne.Cells.Add(cellTwo);
                // The row group for curPage must already exist. Otherwise the indexer throws, and
                // the catch logs it and returns false.
                flowTable.RowGroups[curPage].Rows.Add(rowOne);

                int barcodesDisp = 1;
                while (count <= barcodeCnt && barcodesDisp <= barcodesPerPage && !barcodeGenComplete)
                {
                    // Odd counts fill column 0 and even counts fill column 1.
                    this.col = 1 - count % 2;
                    if (col == 1)
                    {
						// Before each right-hand item, blank bold 12-point lines go into column 1:
						// one line on landscape pages and four otherwise.
						ReportText.DrawFlowTextLine(" ", 12, FontWeights.Bold, flowRowNum, col);
                        if (PageOrientation != PAGE_LANDSCAPE)
                        {
							ReportText.DrawFlowTextLine(" ", 12, FontWeights.Bold, flowRowNum, col);
							ReportText.DrawFlowTextLine(" ", 12, FontWeights.Bold, flowRowNum, col);
							ReportText.DrawFlowTextLine(" ", 12, FontWeights.Bold, flowRowNum, col);
                        }
                    }

                    Load1DReportParaminfo();
                    if (barcodeGenComplete)
                    {
						this.DataElementHeight = this.yPos1;
                        MorePages = false;
                        this.flowDocument.Blocks.Add(flowTable);
                        return MorePages;
                    }

                    // Uses the same group-or-category rule as ArrangeBarcodesVertically, applied
                    // here to the loaded item. groupTitle is set on any change, even for Start,
                    // Appendix or End, whose title is not drawn.
                    if (currentParamInfo.ParameterGroup != CurParamGroup || ((currentParamInfo.ParameterGroup == ParamGroup.OtherSettings) && currentParamInfo.ParamCategory != CurParamCategory))
                    {
                        CurParamGroup = currentParamInfo.ParameterGroup;
                        if (currentParamInfo.ParameterGroup == ParamGroup.OtherSettings)
                        { // if param group OtherSettings get Param Categoty Desc from ParamGroup sheet
                            CurParamCategory = currentParamInfo.ParamCategory;
                            paramGroupDesc = CurParamCategory; // pull desc from ParamCategory field
                        }
                        if (CurParamGroup != ParamGroup.Start && CurParamGroup != ParamGroup.Appendix && CurParamGroup != ParamGroup.End)
                        {
							ReportText.DrawFlowTextLine(paramGroupDesc, 12, FontWeights.Bold, flowRowNum, col);
                            // ContentHeight grows by the measured height of one 12-point line for
                            // each title added.
                            this.ContentHeight += ReportText.MeasureText(12);
                        }
                        this.groupTitle = true;
                        yPos1 = yPos1+ 18;
                    }
                    else
                    {
                        this.yPos1 = yPos1+5;
                        this.groupTitle = false;
                    }

					if (currentParamInfo.paramCode != 616.ToString() && currentParamInfo.ParameterGroup != ParamGroup.AdvancedDataFormatting && currentParamInfo.ParameterGroup != ParamGroup.NameNotes &&
                        currentParamInfo.ParameterGroup != ParamGroup.FirmwareList && currentParamInfo.ParameterGroup != ParamGroup.ScanToneDetails && currentParamInfo.ParameterGroup != ParamGroup.SupportedScannerModels &&
                        currentParamInfo.ParameterGroup != ParamGroup.Start && currentParamInfo.ParameterGroup != ParamGroup.End && currentParamInfo.ParamSubGroup != CurParamSubGroup)
                    { // Display ParamSubGroup Title if it has changed and is not blank
                        CurParamSubGroup = currentParamInfo.ParamSubGroup;
                        if (CurParamSubGroup != "")
                        {
							ReportText.DrawFlowTextLine("   " + CurParamSubGroup, 12, FontWeights.Bold, flowRowNum, col);
                            this.ContentHeight += ReportText.MeasureText(12);
                            this.yPos1 = yPos1+ 13;
                        }
                        // groupSubTitle is set on any subgroup change, even one to an empty value
                        // that draws nothing.
                        this.groupSubTitle = true;
                    }
                    else
                    {
                        this.yPos1 = yPos1+5;
                        this.groupSubTitle = false;
                    }

					// Items in FirmwareList, SupportedScannerModels and ScanToneDetails never
					// receive the two blank 10- and 8-point lines.
					if (!groupTitle && !groupSubTitle && currentParamInfo.ParameterGroup != ParamGroup.FirmwareList && currentParamInfo.ParameterGroup != ParamGroup.SupportedScannerModels && currentParamInfo.ParameterGroup != ParamGroup.ScanToneDetails)
                    {   // add an empty, invisible line to the flow table to make it line up with the 2D version
						ReportText.DrawFlowTextLine(" ", 10, FontWeights.Normal, flowRowNum, col);
						ReportText.DrawFlowTextLine(" ", 8, FontWeights.Normal, flowRowNum, col);
                    }

                    // For example, count 12 of 50 gives "   12/50.". The same text is passed to
                    // both cell calls below.
                    string prefixText = "   " + this.count.ToString() + "/" + this.TotalNumBarcodes.ToString() + ".";

                    // For codes 1000003 and 1000002, the loaded bitmap is replaced by one
                    // generated from a fixed encoding. paramBarcodeStr is unchanged, so it must
                    // still be non-empty for the image to be drawn.
                    if (currentParamInfo.paramCode == 1000003.ToString())
                    {
                        barcodeBitmap = this.barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}1040600");
                    }
                    else if (currentParamInfo.paramCode == 1000002.ToString())
                    {
                        barcodeBitmap = this.barcodeGenerator.GenerateBarcodeImageSource("^{STARTCODE B}^{FNC3}1040601");
                    }

                    if (includeCaptions)
                    {
                        // Only yPos1 moves for the caption here; the caption text itself is handed
                        // to the cell call below.
                        this.yPos1 = yPos1+15;
                    }

					if (ReportDef.scaleFactor1D > 1.320)
						ReportDef.scaleFactor1D = 1.320;

                    // Unlike the fixed-page builders, this one also requires a non-null bitmap
                    // before drawing.
                    if (paramBarcodeStr != null && paramBarcodeStr != "" && barcodeBitmap != null)
                    {
                        Rect r = new Rect(LeftMargin + PageColumn[col], yPos1, barcodeBitmap.PixelWidth, barcodeBitmap.PixelHeight);
                        ContentHeight += (int)r.Height;
                        dispCountLocY = (int)r.Top + (int)((r.Bottom - r.Top) / 2.0);
                        dispCountLocX = LeftMargin + PageColumn[col] - 40;
						// The grid-cell call receives the counter text, caption flag, description
						// and scaleFactor1D on both axes, along with the Rect computed as in the
						// fixed-page builders.
						ReportText.DrawBarcodePictureFillGridCellLandscape(dc, barcodeBitmap, r, flowRowNum, col, prefixText, includeCaptions, paramBarcodeDesc, ReportDef.scaleFactor1D, ReportDef.scaleFactor1D);
                        DispDump1DBarcodes();
                    }
                    if (PageOrientation == PAGE_LANDSCAPE)
                    {
                        // In flow mode, landscape shortens the step by 30 rather than 40.
                        yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap - 30;
                    }
                    else
                    {
                        yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap;
                    }
                    count = count + 1;
                    barcodesDisp = barcodesDisp + 1;
                    barcodeNum = barcodeNum + 1;
					
					// After each item the same cell also receives DrawTextLineGridCell with a
					// single space.
					ReportText.DrawTextLineGridCell(dc, flowRowNum, col, prefixText, includeCaptions, " ");
                    // After a right-hand item on a non-landscape page, three blank lines go into
                    // column 0, so both cells receive extra lines.
                    if (col == 1 && PageOrientation != PAGE_LANDSCAPE)
                    {
						ReportText.DrawFlowTextLine(" ", 12, FontWeights.Bold, flowRowNum, 0);
						ReportText.DrawFlowTextLine(" ", 12, FontWeights.Bold, flowRowNum, 0);
						ReportText.DrawFlowTextLine(" ", 12, FontWeights.Bold, flowRowNum, 0);
                    }
                }
                if (count <= barcodeCnt)
                {
                    MorePages = true;
                }
                else
                {
                    MorePages = false;
                }
                // On a normal exit the table is also added to the document, and yPos1 is kept as
                // DataElementHeight.
                this.flowDocument.Blocks.Add(flowTable);
                DataElementHeight = yPos1;
                return MorePages;
            }
            catch (Exception excp)
            {
                ReporterUtil.LogError(excp.ToString(), excp);
                MorePages = false;
                return MorePages;
            }

        }

		/// <summary>
		/// Works like the landscape flow builder, but every item goes into cell column 0. With
		/// diagonalLayout, even counts are right-aligned and their titles are prefixed with seven
		/// tabs, so items alternate sides within one cell. The page budget is counted in rows.
		/// </summary>
		private Boolean Create1DFlowReportPage(ref DrawingVisual vis, ref FixedPage ReportPage)
        {
            try
            {
                // col is fixed at 0 for the whole call, so PageColumn[0] is the only column offset
                // used.
                col = 0; // 0 is first column
                string tabs = "";
                int rows = 1;
                TextAlignment alignment = TextAlignment.Left;
                // Create the cells
                TableRow rowOne = new TableRow();
                TableCell cellOne = new TableCell();
                cellOne.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Media.Brushes.White;
                cellOne.ColumnSpan = 1;
                cellOne.BorderThickness = new Thickness(1);
                TableCell cellTwo = new TableCell();
                cellTwo.BorderBrush = (System.Windows.Media.SolidColorBrush)System.Windows.Media.Brushes.White;
                cellTwo.ColumnSpan = 1;
                cellTwo.BorderThickness = new Thickness(1);
                rowOne.Cells.Add(cellOne);
                rowOne.Cells.Add(cellTwo);
                flowTable.RowGroups[curPage].Rows.Add(rowOne);

                while( count <= barcodeCnt && rows <= barcodesPerPage && !barcodeGenComplete )
                {
                    // For example, count 5 is left-aligned with no tabs, and count 6 is
                    // right-aligned with seven tabs. Without diagonalLayout, every item is
                    // left-aligned with no tabs.
                    if (count % 2 == 1)
                    {
                        alignment = TextAlignment.Left;
                        tabs = "";
                    }
                    else
                    {
                        alignment = TextAlignment.Right;
                        tabs = "\t\t\t\t\t\t\t";
                    }
                    if (!this.diagonalLayout)
                    {
                        alignment = TextAlignment.Left;
                        tabs = "";
                    }
                    Load1DReportParaminfo();
                    if (barcodeGenComplete)
                    {
                        this.DataElementHeight = this.yPos1;
                        MorePages = false;
                        this.flowDocument.Blocks.Add(flowTable);
                        return MorePages;
                    }


                    if (currentParamInfo.ParameterGroup != CurParamGroup || ((currentParamInfo.ParameterGroup == ParamGroup.OtherSettings) && currentParamInfo.ParamCategory != CurParamCategory))
                    {
                        CurParamGroup = currentParamInfo.ParameterGroup;
                        if (currentParamInfo.ParameterGroup == ParamGroup.OtherSettings)
                        { // if param group OtherSettings get Param Categoty Desc from ParamGroup sheet
                            CurParamCategory = currentParamInfo.ParamCategory;
                            paramGroupDesc = CurParamCategory; // pull desc from ParamCategory field
                        }

                        if (CurParamGroup != ParamGroup.Start && CurParamGroup != ParamGroup.Appendix && CurParamGroup != ParamGroup.End)
                        {
                            // The tabbed text is written back into the shared paramGroupDesc
                            // field, not into a local.
                            paramGroupDesc = tabs + paramGroupDesc;
							ReportText.DrawFlowTextLine(paramGroupDesc, 12, FontWeights.Bold, flowRowNum, col, 10);
                            this.ContentHeight += ReportText.MeasureText(12);
                            // groupTitle is set only when a title is drawn. On a change to Start,
                            // Appendix or End it keeps its previous value, and so does
                            // groupSubTitle when the new subgroup is empty.
                            this.groupTitle = true;
                            this.yPos1 = yPos1+ 18;
                        }
                    }
                    else
                    {
                        this.groupTitle = false;
                        this.yPos1 = yPos1 + 5;
                    }
					if (currentParamInfo.paramCode != 616.ToString() && currentParamInfo.ParameterGroup != ParamGroup.AdvancedDataFormatting && currentParamInfo.ParameterGroup != ParamGroup.NameNotes &&
                        currentParamInfo.ParameterGroup != ParamGroup.ScanToneDetails && currentParamInfo.ParameterGroup != ParamGroup.FirmwareList && currentParamInfo.ParameterGroup != ParamGroup.SupportedScannerModels &&
                        currentParamInfo.ParameterGroup != ParamGroup.Start && currentParamInfo.ParameterGroup != ParamGroup.End && currentParamInfo.ParamSubGroup != CurParamSubGroup)
                    { // Display ParamSubGroup Title if it has changed and is not blank
                        CurParamSubGroup = currentParamInfo.ParamSubGroup;
                        if (CurParamSubGroup != "")
                        {
							ReportText.DrawFlowTextLine("   " + tabs + CurParamSubGroup, 12, FontWeights.Bold, flowRowNum, col, 10);
                            this.ContentHeight += ReportText.MeasureText(12);
                            this.groupSubTitle = true;
                            this.yPos1 = yPos1+ 13;
                        }
                    }
                    else
                    {
                        this.groupSubTitle = false;
                        this.yPos1 = yPos1 + 5;
                    }
                    if (!groupTitle && !groupSubTitle && currentParamInfo.ParameterGroup != ParamGroup.FirmwareList && currentParamInfo.ParameterGroup != ParamGroup.SupportedScannerModels && currentParamInfo.ParameterGroup != ParamGroup.ScanToneDetails)
                    {
						// Same padding rule as the landscape builder: two blank lines when no
						// title was added, except for the three listed groups.
						ReportText.DrawFlowTextLine(" ", 10, FontWeights.Normal, flowRowNum, col);
						ReportText.DrawFlowTextLine(" ", 8, FontWeights.Normal, flowRowNum, col);
                    }

                    string prefixText = "   " + count.ToString() + "/" + TotalNumBarcodes.ToString() + ".";
                    if (includeCaptions)
                        this.yPos1 = yPos1+ 15;

					if (ReportDef.scaleFactor1D > 1.320)
						ReportDef.scaleFactor1D = 1.320;

                    if (paramBarcodeStr != null && paramBarcodeStr != "")
                    {
                        Rect r = new Rect(LeftMargin + PageColumn[col], yPos1, barcodeBitmap.PixelWidth, barcodeBitmap.PixelHeight);
                        ContentHeight += (int)r.Height;
                        dispCountLocY = (int)r.Top + (int)((r.Bottom - r.Top) / 2.0);
                        dispCountLocX = LeftMargin + PageColumn[col] - 40;
						// The alignment chosen from count parity is passed to the column-cell
						// helper; col is always 0 here.
						ReportText.DrawBarcodePictureFillGridColumnCell(dc, barcodeBitmap, r, flowRowNum, col, prefixText, includeCaptions, paramBarcodeDesc, ReportDef.scaleFactor1D, ReportDef.scaleFactor1D, alignment);
                        DispDump1DBarcodes();
                    }

                    if (PageOrientation == PAGE_LANDSCAPE)
                    {
                        // Landscape steps here are shortened by 30, as in the other flow builder.
                        yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap - 30;
                    }
                    else
                    {
                        yPos1 = yPos1 + BarcodeImgHeight + BarcodeGap;
                    }

                    count = count + 1;
                    // rows plays the part of barcodesDisp and bounds the loop by barcodesPerPage.
                    rows = rows + 1;
                    barcodeNum = barcodeNum + 1;

                }
                if (count <= barcodeCnt)
                {
                    MorePages = true;
                }
                else
                {
                    MorePages = false;
                }
                // DataElementHeight is set before the table is added to the document.
                DataElementHeight = yPos1;
                this.flowDocument.Blocks.Add(flowTable);
                return MorePages;
            }
            catch (Exception excp)
            {
                ReporterUtil.LogError(excp.ToString(), excp);
                MorePages = false;
                return MorePages;
            }

        }

        /// <summary>
        /// Checks the item at barcodeNum and the one after it, setting hasMoreParams when the
        /// current item has one of several codes, or the next item starts a new group, category or
        /// communication subgroup, has one of the listed codes, or matches certain data sections.
        /// hasMoreParams, textParam and Gen2DComplete are only ever set true here, never cleared.
        /// </summary>
        private void CheckNextParam()
        {
            // numberBarcodeParam is reset on every call, unlike the other flags this method sets.
            numberBarcodeParam = false;
            // Looks up the current item and the one after it by 1-based string key. A missing key
            // gives null. barcodeNum must have a matching entry here, because currentParamInfo is used
            // without a check.
            currentParamInfo = (ParamInfo)ConfigParamBarcodes1DConcat[barcodeNum.ToString()];
			// At barcodeNum == barcodeCnt the next key is past the end. A Hashtable returns null
			// for a missing key, which the null checks below handle.
			if (barcodeNum <= barcodeCnt)
            {
                ParamInfo nextParamInfo = (ParamInfo)ConfigParamBarcodes1DConcat[(barcodeNum + 1).ToString()];

                if (nextParamInfo != null)
                {
                    // Any group change between the current and next items raises the flag.
                    if (currentParamInfo.ParameterGroup != nextParamInfo.ParameterGroup)
                    {
                        hasMoreParams = true;
                    }
                    // Within OtherSettings, a change of category alone is enough.
                    if (currentParamInfo.ParameterGroup == ParamGroup.OtherSettings && nextParamInfo.ParameterGroup == ParamGroup.OtherSettings && currentParamInfo.ParamCategory != nextParamInfo.ParamCategory)
                    {
                        hasMoreParams = true;
                    }
                    // A next item with code 616 or 607 raises the flag.
                    if (nextParamInfo.paramCode == 616.ToString())
                    {
                        hasMoreParams = true;
                    }

                    if (nextParamInfo.paramCode == 607.ToString())
                    {
                        hasMoreParams = true;
                    }

                    // USB settings, SSI requested intercharacter and intermessage delay must be on their own page
                    if (nextParamInfo.paramCode == 45050.ToString())
                    {
                        hasMoreParams = true;
                    }
                    if (nextParamInfo.paramCode == 45138.ToString())
                    {
                        hasMoreParams = true;
                    }

                    // RS232 settings, SSI requested intercharacter and intermessage delay must be on their own page
                    if (nextParamInfo.paramCode == 45083.ToString())
                    {
                        hasMoreParams = true;
                    }

                    if (nextParamInfo.paramCode == 45051.ToString())
                    {
                        hasMoreParams = true;
                    }
                }

                // Current codes 1000001 to 1000005 raise the flag whatever the next item is. These
                // checks run even when nextParamInfo is null.
                if ((currentParamInfo.paramCode == 1000001.ToString()) || (currentParamInfo.paramCode == 1000004.ToString()))
                {
                    hasMoreParams = true;
                }
                if (currentParamInfo.paramCode == 1000005.ToString())
                {
                    hasMoreParams = true;
                }

                if (currentParamInfo.paramCode == 1000003.ToString())
                {
                    hasMoreParams = true;
                }
                if (currentParamInfo.paramCode == 1000002.ToString())
                {
                    hasMoreParams = true;
                }

                if (nextParamInfo != null)
                {
                    // A next item in CommunicationSettings whose subgroup differs from the current
                    // item's raises the flag, even if the current item is in another group.
                    if (nextParamInfo.ParameterGroup == ParamGroup.CommunicationSettings && currentParamInfo.ParamSubGroup != nextParamInfo.ParamSubGroup)
                    {
                        hasMoreParams = true;
                    }

                    // AIM Identifier, SSI data processing flag 1 and 2 must be on their own page
                    if (nextParamInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting && nextParamInfo.ParameterSubCategory == 0)
                    {
                        // The data section is taken from the next item's ParamEncoding through
                        // ParamBarcodes.GetParamDataSection.
                        string nextDataSection = ParamBarcodes.GetParamDataSection(nextParamInfo.ParamEncoding);
                        // One test is an exact match and the other a substring match.
                        if (nextDataSection == "7B1211" || nextDataSection.Contains("7P18FE02FD0"))
                            hasMoreParams = true;
                        // The pattern needs "6C1", any one character, then 9 or C. The trailing
                        // (\S|\s)* accepts anything, so this is a prefix test: "6C1A9" matches and
                        // "6C1A8" does not.
                        if (Regex.IsMatch(nextDataSection, @"^6C1.(9|C)(\S|\s)*"))
                            hasMoreParams = true;
                        // The prefix is built by passing a fixed encoding through the same
                        // GetParamDataSection, so both sides are compared in the same form.
                        if(nextDataSection.StartsWith(ParamBarcodes.GetParamDataSection("^{STARTCODE B}^{FNC3}A")))
                            numberBarcodeParam = true;
                    }

                    if (nextParamInfo.ParameterGroup == ParamGroup.NameNotes || nextParamInfo.ParameterGroup == ParamGroup.FirmwareList ||
                        nextParamInfo.ParameterGroup == ParamGroup.SupportedScannerModels || nextParamInfo.ParameterGroup == ParamGroup.ScanToneDetails)
                    {
                        // A next item in NameNotes, FirmwareList, SupportedScannerModels or
                        // ScanToneDetails sets all three flags.
                        hasMoreParams = true;
                        textParam = true;
                        Gen2DComplete = true;
                    }
                }
            }
        }
    }
}
