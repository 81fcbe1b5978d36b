/*
 * Builds report pages one call at a time and loads parameter entries into the shared fields that
 * the page drawers read. CreatePage is called repeatedly and returns whether another call is
 * needed. Each call first resets the layout through CreateReportHeader, then works by barcode
 * type: it places the next PDF417 or DataMatrix symbol, one symbol per page, or hands the page to
 * the 1D builders. For 2D reports, caption pages come after the last symbol, and name/notes pages
 * come last. The three loaders copy one ParamInfo from a keyed Hashtable into paramBarcodeStr,
 * paramBarcodeDesc, barcodeBitmap and the related flags. ArrangeBarcodesHorizontal rebuilds the 1D
 * table with heading flags and keys renumbered from 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Printing;
using System.Windows.Controls;
using System.Drawing.Imaging;
using System.Security.Cryptography;

using SDMessages = NGReportGen.Properties.NGReportGenRes;

using DTMXGenerator;
using MeltaLor;

using EvraLin;

namespace EvraLin
{
    public partial class BarcodeReport : Report
    {
        #region PDFReport
        /// <summary>
        /// Places one PDF417 symbol on the current page, in either the flow table or the fixed
        /// page, with an optional "n of m" line under it. pdf417BarcodeIndex is the 1-based number
        /// shown in that line. BarcodeCount and Barcode_Num are passed only to
        /// Draw2DBarcodePicture. The method reads and advances the shared layout fields yPos1,
        /// ContentHeight and dispCountLocY.
        /// </summary>
        public void CreatePDF417BarcodeReportPage(ref DrawingVisual vis, ref FixedPage ReportPage,
            BarcodeData pdfBarcodeData, int pdf417BarcodeIndex, int BarcodeCount, int Barcode_Num)
        {
            string BarcodeStr = pdfBarcodeData.StrData;
            string barcodeDesc = "";
            // A page gets drawn when there is either string data or a binary buffer.
            // DataBuff.Length is read only when StrData is null or empty. If neither is present,
            // the method only increments totPages.
            if ((!string.IsNullOrEmpty(BarcodeStr)) || (pdfBarcodeData.DataBuff.Length > 0))
            {
                // Landscape pages place the symbol right under the header. Portrait pages push it
                // down 50 units.
                if (PageOrientation == PAGE_LANDSCAPE)
                {
                    topIndent2D = 0;
                }
                else
                {
                    topIndent2D = 50;
                }

                int dataLength = 0;
                // In text mode the string is rewritten with PDF417 text-mode transitions before
                // encoding. The length returned through dataLength is not used afterwards.
                if(PDFTextMode)
                    BarcodeStr = barcodeGenerator.PDFBarcode.AddPDF417TextModeTransitions(BarcodeStr, ref dataLength);                
                // These generator settings are set again on every call, so a symbol never inherits
                // column or error-level settings from an earlier caller.
                barcodeGenerator.PDFBarcode.PDF417ParamBarcode = true;
                barcodeGenerator.PDFBarcode.PDF417NumCols = 0;
                barcodeGenerator.PDFBarcode.PDF417ErrorLevel = -1;
                // The generator receives these starting sizes by reference, and the sizes it
                // writes back are not read later in this method. The bitmap's own Width and Height
                // drive the layout.
                int barcodeHeight = 600;
                int barcodeWidth = 400;
                System.Drawing.Bitmap bmPDFImage = null;
                // Binary data becomes two segments in one symbol. StrData is encoded first with
                // Text compaction, and DataBuff follows with Binary compaction.
                if (pdfBarcodeData.BarcodeFormat == NGBarcodeDataFormat.BinaryData)
                {
                    List<PDFBarcodeData> pdfDataList = new List<PDFBarcodeData>();
                    PDFBarcodeData pdfAIMIdentifierData = new PDFBarcodeData(BarcodeStr);
                    pdfAIMIdentifierData.compactionMode = EnumPDF417Compaction.Text;
                    PDFBarcodeData pdfCodeData = new PDFBarcodeData(pdfBarcodeData.DataBuff);
                    pdfCodeData.compactionMode = EnumPDF417Compaction.Binary;
                    pdfDataList.Add(pdfAIMIdentifierData);
                    pdfDataList.Add(pdfCodeData);
                    bmPDFImage = barcodeGenerator.PDFBarcode.CreatePDF417BarcodeDataImage(pdfDataList, ref barcodeHeight, ref barcodeWidth);
                }
                else
                {
                    // Non-binary data becomes a single segment. PDFTextMode picks Text compaction,
                    // which matches the transitions added above, and otherwise Binary compaction
                    // is used.
                    if (PDFTextMode)
                    {
                        bmPDFImage = barcodeGenerator.PDFBarcode.CreatePDF417BarcodeImage(BarcodeStr, EnumPDF417Compaction.Text, ref barcodeHeight, ref barcodeWidth);
                    }
                    else
                    {
                        bmPDFImage = barcodeGenerator.PDFBarcode.CreatePDF417BarcodeImage(BarcodeStr, EnumPDF417Compaction.Binary, ref barcodeHeight, ref barcodeWidth);
                    }
                }
                // The clamp writes back into ReportDef, so every later PDF417 page, and anything
                // else that reads PDF417scaleFactor, sees at most 1.1.
                if (ReportDef.PDF417scaleFactor > 1.1) //Let's not scale too big so both portrait and landscape will fit on one page.
                    ReportDef.PDF417scaleFactor = 1.1;
                // If the generator returns no image, nothing is drawn and yPos1 does not move, but
                // totPages is still incremented below.
                if (bmPDFImage != null)
                {
                    BitmapSource barcodeBitmap;
                    // The GDI bitmap is disposed as soon as it has been converted. Only the WPF
                    // BitmapSource is used after this block.
                    using (bmPDFImage)
                    {
                        barcodeBitmap = ToBitmapSource(bmPDFImage);
                    }
                    // Centers the scaled symbol in the page width minus RightMargin. The cast to
                    // int happens before the integer division by 2. For example, with page width
                    // 816, image width 400, scale 1.1 and RightMargin 48: 816 − (440 + 48) = 328,
                    // so barLeft = 164.
                    int barLeft = (int)((ReportPage.Width - (barcodeBitmap.Width * ReportDef.PDF417scaleFactor + RightMargin))) / 2;
                    // The rectangle keeps the unscaled bitmap size. Scaling is applied later by
                    // the drawing calls, which receive the scale factor separately.
                    Rect rectImage = new Rect(barLeft, yPos1 + topIndent2D,
                       barcodeBitmap.Width, barcodeBitmap.Height);
                    ContentHeight += (int)rectImage.Height;
                    // Records the vertical midpoint of the unscaled image. For example, top 150
                    // and height 300 give 300.
                    dispCountLocY = (int)rectImage.Top + (int)((rectImage.Bottom - rectImage.Top) / 2);

                    // In flow mode a two-cell row with white borders is appended. The barcode is
                    // drawn into the grid cell at flowRowNum/col, and the second cell stays empty.
                    if (FlowDocType)
                    {
                        TableRow dmRow = new TableRow();
                        TableCell barcodeTableCell = new TableCell();
                        barcodeTableCell.BorderBrush = Brushes.White;
                        barcodeTableCell.ColumnSpan = 1;
                        barcodeTableCell.BorderThickness = new Thickness(1);
                        TableCell blankTableCell = new TableCell();
                        blankTableCell.BorderBrush = Brushes.White;
                        blankTableCell.ColumnSpan = 1;
                        blankTableCell.BorderThickness = new Thickness(1);

                        dmRow.Cells.Add(barcodeTableCell);
                        dmRow.Cells.Add(blankTableCell);
                        // The row goes into the row group whose index is curPage.
                        flowTable.RowGroups[curPage].Rows.Add(dmRow);

                        ReportText.DrawBarcodePictureFillGridCell2DCentered(dc, barcodeBitmap, rectImage, flowRowNum, col, barcodeDesc, includeCaptions, paramBarcodeDesc, ReportDef.PDF417scaleFactor, ReportDef.PDF417scaleFactor);

                        if (displayBarcodeNumber)
                        {
                            string barcodecount = NGReportGen.Properties.NGReportGenRes.BarcodeCountText;
                            // The count text fills both placeholders of the resource string. The
                            // total comes from the pdfBarcodeCount field, not from the
                            // BarcodeCount parameter.
                            barcodecount = barcodecount.Replace("%BarcodeIndex%", pdf417BarcodeIndex.ToString()).Replace("%BarcodeCount%", pdfBarcodeCount.ToString());

                            ReportText.DrawFlowTextLineCentered(barcodecount, 12, FontWeights.Bold, flowRowNum, col, 10);
                            // DisplayNote receives yPos1 by reference, so it can move the vertical
                            // cursor before the image height is added below.
                            DisplayNote(resourceInfoObj.title[12], LeftMargin, ref yPos1, 13, ref ReportPage);
                        }

                        // The table built in CreateReportHeader is attached to the flow document
                        // here, after its row has been filled.
                        flowDocument.Blocks.Add(flowTable);
                    }
                    else
                    {
                        int barcodeCountXpos = 18;
                        // In fixed mode the symbol is drawn onto the FixedPage at the same scale
                        // on both axes, using uniform stretch.
                        Draw2DBarcodePicture(barcodeBitmap, rectImage, ref ReportPage, ReportDef.PDF417scaleFactor, ReportDef.PDF417scaleFactor, Stretch.Uniform, SaveBarcodeImages, BarcodeCount, summaryRptInfo.ScannerName, Barcode_Num);

                        if (displayBarcodeNumber)
                        {
                            string barcodecount = NGReportGen.Properties.NGReportGenRes.BarcodeCountText;
                            barcodecount = barcodecount.Replace("%BarcodeIndex%", pdf417BarcodeIndex.ToString()).Replace("%BarcodeCount%", pdfBarcodeCount.ToString());
                            // The count line sits 18 units right of the symbol's left edge and 35
                            // units below the bottom of the unscaled rectangle.
                            ReportText.DrawReportPageTextCentered(barcodecount, barLeft + barcodeCountXpos, (int)rectImage.Bottom + 35, 12, ref ReportPage);

                            DisplayNote(resourceInfoObj.title[12], LeftMargin, ref yPos1, 13, ref ReportPage);
                        }
                    }

                    // Advances the cursor by the fixed height computed in CreateReportHeader, not
                    // by the symbol's actual height.
                    yPos1 += BarcodeImgHeight;
                }
            }
            // Counts the call whether or not anything was drawn. CreatePage also increments
            // totPages after calling this method.
            totPages++;
        }
        #endregion PDFReport
        #region DTMReport
        /// <summary>
        /// DataMatrix counterpart of the PDF417 page builder. It encodes the data, enlarges the
        /// symbol by 2 on each axis, places it centered with scaleFactor, and optionally writes the
        /// "n of m" line using dtmBarcodeIndex and the dtmBarcodeCount field.
        /// </summary>
        public void CreateDataMatrixBarcodeReportPage(ref DrawingVisual vis, ref FixedPage ReportPage, BarcodeData dataMatixBarcodeData, 
            int dtmBarcodeIndex, int BarcodeCount, int Barcode_Num)
        {
            string barcodeDesc = "";
            string DataMatrixBarcodeStr = dataMatixBarcodeData.StrData;
            if (((DataMatrixBarcodeStr != null) && (DataMatrixBarcodeStr != "")) || (dataMatixBarcodeData.DataBuff.Length > 0))
            {
                DataMatrix dtmGeneratorObj = new DataMatrix();
                dtmGeneratorObj.IsProgrammingSymbol = true;
                
                // For binary data, the ASCII bytes of StrData are placed in front of DataBuff, and
                // the combined buffer is encoded as one symbol with automatic encodation.
                if (dataMatixBarcodeData.BarcodeFormat == NGBarcodeDataFormat.BinaryData)
                {
                    List<byte> blist = new List<byte>();
                    blist.AddRange(Encoding.ASCII.GetBytes(dataMatixBarcodeData.StrData));
                    blist.AddRange(dataMatixBarcodeData.DataBuff);
                    dtmGeneratorObj.EncodeBuffer(blist.ToArray(), EncodingType.Auto);
                }
                else
                {
                    // Text data is encoded with C40 encodation.
                    dtmGeneratorObj.Encode(DataMatrixBarcodeStr, EncodingType.C40);
                }

                // This integer factor enlarges the raw symbol bitmap before conversion.
                // ReportDef.scaleFactor is then applied again when the symbol is drawn.
                int barcodeScalefactor = 2; // Default value for data matrix scale factor
                // As with PDF417, the clamp changes ReportDef itself, so the 1.4 ceiling stays in
                // force for later pages.
                if (ReportDef.scaleFactor > 1.4) //Let's not scale too big so both portrait and landscape will fit on one page.
                    ReportDef.scaleFactor = 1.4;

                BitmapSource barcodeBitmap;
                // The resized copy is disposed after conversion. Only the BitmapSource goes on to
                // the layout code.
                using (System.Drawing.Bitmap resizedDtmImage = DTMXGraphics.SimpleResizeBmp(dtmGeneratorObj.SymbolImage, barcodeScalefactor, barcodeScalefactor))
                {
                    barcodeBitmap = ToBitmapSource(resizedDtmImage);
                }
                
                // Same centering formula as the PDF417 page, using the DataMatrix scale factor.
                // For example: 816 − (200 × 1.4 + 48) = 488, so barLeft = 244.
                int barLeft = (int)((ReportPage.Width - (barcodeBitmap.Width * ReportDef.scaleFactor + RightMargin))) / 2;
                if (PageOrientation == PAGE_LANDSCAPE)
                {
                    topIndent2D = 0;
                }
                else
                {
                    topIndent2D = 50;
                }

                Rect rectImage = new Rect(barLeft, yPos1 + topIndent2D,
                   barcodeBitmap.Width, barcodeBitmap.Height);
               
                ContentHeight += (int)rectImage.Height;
                // Vertical midpoint of the unscaled rectangle, kept in the shared field for other
                // drawing code.
                dispCountLocY = (int)rectImage.Top + (int)((rectImage.Bottom - rectImage.Top) / 2);

                // Flow layout matches the PDF417 branch: a two-cell row, the barcode drawn in the
                // grid cell, an optional count line, and then the table is attached to the
                // document.
                if (FlowDocType)
                {
                    TableRow dmRow = new TableRow();
                    TableCell barcodeTableCell = new TableCell();
                    barcodeTableCell.BorderBrush = Brushes.White;
                    barcodeTableCell.ColumnSpan = 1;
                    barcodeTableCell.BorderThickness = new Thickness(1);
                    TableCell blankTableCell = new TableCell();
                    blankTableCell.BorderBrush = Brushes.White;
                    blankTableCell.ColumnSpan =1;
                    blankTableCell.BorderThickness = new Thickness(1);
                   
                    dmRow.Cells.Add(barcodeTableCell);
                    dmRow.Cells.Add(blankTableCell);
                    flowTable.RowGroups[curPage].Rows.Add(dmRow);

                    ReportText.DrawBarcodePictureFillGridCell2DCentered(dc, barcodeBitmap, rectImage, flowRowNum, col, barcodeDesc, 
                        includeCaptions, paramBarcodeDesc, ReportDef.scaleFactor, ReportDef.scaleFactor);
                    
                    if (displayBarcodeNumber)
                    {
                        string barcodecount = NGReportGen.Properties.NGReportGenRes.BarcodeCountText;
                        barcodecount = barcodecount.Replace("%BarcodeIndex%", dtmBarcodeIndex.ToString()).Replace("%BarcodeCount%", dtmBarcodeCount.ToString());

                        ReportText.DrawFlowTextLineCentered(barcodecount, 12, FontWeights.Bold, flowRowNum, col, 10);
                        DisplayNote(resourceInfoObj.title[12], LeftMargin, ref yPos1, 13, ref ReportPage);
                    }

                    flowDocument.Blocks.Add(flowTable);
                }
                else
                {
                    int barcodeCountXpos = barLeft;
                    // The count line goes 10 units below the scaled bottom edge and is
                    // left-aligned with the symbol. For example, top 150, height 100 and scale 1.4
                    // give 150 + 140 + 10 = 300.
                    int barcodeCountYpos = (int)(rectImage.Top + rectImage.Height * ReportDef.scaleFactor + 10);

                    Draw2DBarcodePicture(barcodeBitmap, rectImage, ref ReportPage,
                    ReportDef.scaleFactor, ReportDef.scaleFactor, Stretch.Uniform, SaveBarcodeImages, BarcodeCount, summaryRptInfo.ScannerName, Barcode_Num);
                    if (displayBarcodeNumber)
                    {
                        string barcodecount = NGReportGen.Properties.NGReportGenRes.BarcodeCountText;
                        barcodecount = barcodecount.Replace("%BarcodeIndex%", dtmBarcodeIndex.ToString()).Replace("%BarcodeCount%", dtmBarcodeCount.ToString());
                        ReportText.DrawReportPageTextCentered(barcodecount, barcodeCountXpos, barcodeCountYpos, 12, ref ReportPage);

                        DisplayNote(resourceInfoObj.title[12], LeftMargin, ref yPos1, 13, ref ReportPage);
                    }
                }
                // Moves the cursor by the shared BarcodeImgHeight, as the PDF417 page does.
                yPos1 += BarcodeImgHeight;
            }
            totPages++;
        }
        #endregion DTMReport
        #region DefaultReport
        // Create fixed document report header
        private void CreateReportHeader(ref DrawingVisual vis, ref FixedPage ReportPage)
        {
            // Resets every per-page layout field, because CreatePage calls this method at the
            // start of each page. Without the reset, positions and descriptions from the previous
            // page would carry over.
            yPos1 = TopMargin;
            PageCount = 0;
            col = 0;
            dispCountLocX = 0;
            dispCountLocY = 0;
            paramBarcodeStr = "";
            paramBarcodeDesc = "";
            rowPos = 0;
            preColHeight = 0;
            DataElementHeight = 0;

            // The row height for a linear barcode is the generator's bar height plus its top and
            // bottom margins plus 10 units of spacing.
            BarcodeImgHeight = barcodeGenerator.BarcodeHeight + barcodeGenerator.TopMargin + barcodeGenerator.BottomMargin + 10;

            // Flow documents get a fresh borderless table with a single row group on each page.
            // Fixed pages only draw the header.
            if (FlowDocType)
            {
                ContentHeight = 0;
                DrawFlowPageHeader(LeftMargin, ref yPos1, ref ReportPage);

                flowTable = new System.Windows.Documents.Table();
                flowTable.BorderBrush = Brushes.White;
                flowTable.BorderThickness = new Thickness(0);
                flowTable.RowGroups.Add(new System.Windows.Documents.TableRowGroup());

                // Column layout depends on type and orientation. PDF417 and DataMatrix reports use
                // one 600-wide column. Other landscape reports use two 450-wide columns. Other
                // portrait reports use one 640-wide column.
                if (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_PDF417 ||  barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_DT_RAW)
                {
                    System.Windows.Documents.TableColumn tcImageColumn = new System.Windows.Documents.TableColumn();
                    tcImageColumn.Width = new GridLength(600);
                    flowTable.Columns.Add(tcImageColumn);
                    flowRowNum = 0;
                    ReportText.FlowTable = flowTable;
                }
                else if (PageOrientation == PAGE_LANDSCAPE)
                {
                    System.Windows.Documents.TableColumn tcImageColumn = new System.Windows.Documents.TableColumn();
                    tcImageColumn.Width = new GridLength(450);
                    flowTable.Columns.Add(tcImageColumn);
                    System.Windows.Documents.TableColumn tcNameColumn = new System.Windows.Documents.TableColumn();
                    tcNameColumn.Width = new GridLength(450);
                    flowTable.Columns.Add(tcNameColumn);
                }
                else
                {
                    System.Windows.Documents.TableColumn tcColumn = new System.Windows.Documents.TableColumn();
                    tcColumn.Width = new GridLength(640);
                    flowTable.Columns.Add(tcColumn);
                }
                // Row numbering restarts at 0, and the text helper is pointed at the new table so
                // its cell-drawing calls target this page.
                flowRowNum = 0;
                ReportText.FlowTable = flowTable;
            }
            else
                DrawPageHeader(dc, LeftMargin, ref yPos1, ref ReportPage);
        }
        // Create fixed/flow document report page
        public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
        {
            // Builds one page and returns MorePages, which tells the caller whether to call again.
            // For 2D types the order is: one symbol per call until the list is exhausted, then
            // caption pages, then name/notes pages. Any exception is logged and ends paging.
            try
            {
                // newPage marks the call that drew the last 2D symbol, so that captions and notes
                // wait for the next call instead of sharing that page.
                newPage = false;
                CreateReportHeader(ref vis, ref ReportPage);

                switch (barcodeGenerator.BarcodeType)
                {
                    case (int)BarcodeGeneratorTypes.BARCODE_TYPE_PDF417:
                        if (PDF417BarcodeList.Count > 0)
                        {
                            BarcodeData pdfBarcodeData = null;
                            // pdfBarcodeIndex persists between calls and selects the symbol for
                            // this page. It is passed as a 1-based number for the count text.
                            if ((pdfBarcodeIndex < PDF417BarcodeList.Count) && !barcodeGenComplete)
                            {
                                pdfBarcodeData = PDF417BarcodeList[pdfBarcodeIndex];
                                CreatePDF417BarcodeReportPage(ref vis, ref ReportPage, pdfBarcodeData, pdfBarcodeIndex + 1, PDF417BarcodeList.Count, pdfBarcodeIndex + 1);

                                pdfBarcodeIndex++;
                                MorePages = true;
                                // After the last symbol, count becomes barcodeCnt − (barcodeCnt −
                                // TotalGenBarcodes) + 1, which is TotalGenBarcodes + 1. For
                                // example, barcodeCnt 40 and TotalGenBarcodes 3 give dtmCount 37
                                // and count 4.
                                if (pdfBarcodeIndex == PDF417BarcodeList.Count)
                                {
                                    barcodeGenComplete = true;
                                    int dtmCount = barcodeCnt - TotalGenBarcodes;
                                    count = barcodeCnt - dtmCount + 1;
                                    newPage = true;
                                }
                            }
                            bDefaultsBarcode = false;

                        }
                        else {
                            // An empty list is treated as already generated, so the same call can
                            // go straight to captions or notes.
                            barcodeGenComplete = true;
                        }
                        break;
                    case (int)BarcodeGeneratorTypes.BARCODE_TYPE_DT_RAW:
                        // Same paging as the PDF417 case, using DataMatrixBarcodeList and
                        // dtmBarcodeIndex.
                        if (DataMatrixBarcodeList.Count > 0)
                        {
                            BarcodeData dataMatixBarcodeData = null;
                            if ((dtmBarcodeIndex < DataMatrixBarcodeList.Count) && !barcodeGenComplete)
                            {
                                
                                dataMatixBarcodeData = DataMatrixBarcodeList[dtmBarcodeIndex];
                                CreateDataMatrixBarcodeReportPage(ref vis, ref ReportPage, dataMatixBarcodeData, 
                                    dtmBarcodeIndex + 1, DataMatrixBarcodeList.Count, dtmBarcodeIndex + 1);
                                dtmBarcodeIndex++;
                                MorePages = true;
                                if (dtmBarcodeIndex == DataMatrixBarcodeList.Count)
                                {
                                    barcodeGenComplete = true;
                                    int dtmCount = barcodeCnt - TotalGenBarcodes;
                                    count = barcodeCnt - dtmCount +1;
                                    newPage = true;
                                }
                            }
                            bDefaultsBarcode = false;

                        }
                        else {
                            barcodeGenComplete = true;
                        }
                        break;
                    case (int)BarcodeGeneratorTypes.BARCODE_TYPE_1D_CONCAT:
                        // The flag is cleared before the builder runs, so the following if is
                        // always entered. The builder's return value becomes MorePages.
                        barcodeGenComplete = false;
                        if (!barcodeGenComplete)
                        {
                            if (FlowDocType)
                            {
                                if (PageOrientation == PAGE_LANDSCAPE)
                                    MorePages = Create1DConcatFlowReportPageLandscape(ref vis, ref ReportPage);
                                else
                                    MorePages = Create1DConcatFlowReportPage(ref vis, ref ReportPage);
                            }
                            else
                                MorePages = Create1DConcatFixedReportPage(ref vis, ref ReportPage);
                        }
                        break;
                    case (int)BarcodeGeneratorTypes.BARCODE_TYPE_1D:
                        // Same pattern for single linear barcodes: choose the landscape flow,
                        // portrait flow or fixed builder.
                        barcodeGenComplete = false;
                        if (!barcodeGenComplete)
                        {
                            if (FlowDocType)
                            {
                                if (PageOrientation == PAGE_LANDSCAPE)
                                    MorePages = Create1DFlowReportPageLandscape(ref vis, ref ReportPage);
                                else
                                    MorePages = Create1DFlowReportPage(ref vis, ref ReportPage);
                            }
                            else
                                MorePages = Create1DReportPage(ref vis, ref ReportPage);
                        }
                        break;
                }
                // Captions apply only to 2D reports that include them. Every other case counts
                // captions as already done, so the notes step depends only on barcodeGenComplete
                // and newPage.
                if ((barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_PDF417) || (barcodeGenerator.BarcodeType == (int)BarcodeGeneratorTypes.BARCODE_TYPE_DT_RAW))
                {
                    if (includeCaptions)
                    {
                        //Draw the captions only after PDF or DataMatrix barcodes are displayed.
                        if (barcodeGenComplete && !newPage)
                        {
                            // Runs from the call after the last symbol onward. For example, with 3
                            // symbols, calls 1 to 3 draw them (call 3 sets newPage), and call 4
                            // draws captions. Captions stay pending while Display2DCaptions
                            // reports more pages.
                            MorePages = Display2DCaptions(ref vis, ref ReportPage);
                            CaptionGenComplete = !MorePages;
                        }
                    }
                    else
                    {
                        CaptionGenComplete = true;
                    }
                }
                else
                {
                    CaptionGenComplete = true;
                }

                // Name/notes pages begin only when barcodes are done, this is not the page of the
                // last 2D symbol, and captions are finished. For 1D types, barcodeGenComplete was
                // cleared at the start of the case, so it is true here only if the builder set it
                // again. The loaders below do that on text entries.
                if (barcodeGenComplete && !newPage && CaptionGenComplete)
                {
                    if (FlowDocType)
                        MorePages = AddFlowNameNotesInfo(ref vis, ref ReportPage);
                    else
                        MorePages = AddNameNotesInfo(ref vis, ref ReportPage);
                    // Clears the flag once the notes step has run on this page.
                    newPage = false;
                }

                // Incremented only when the page completes without an exception.
                totPages++;
            }
            catch (Exception ex)
            {
                // The error is logged and MorePages is forced to false, so a failure ends paging
                // instead of looping on the same page.
                ReporterUtil.LogError(ex.ToString(), ex);
                MorePages = false;
            }

            return MorePages;
        }

        /// <summary>
        /// Copies the entry stored in ConfigParamBarcodes under the current barcodeNum into the
        /// shared description, encoding and bitmap fields. The parameter group decides how the
        /// description is worded, whether a barcode image is used, and whether the entry is treated
        /// as plain text.
        /// </summary>
        private void LoadParaminfo()
        {
            // Keys are 1-based decimal strings; a missing key leaves currentParamInfo null and the next
            // line throws.
            currentParamInfo = (ParamInfo)ConfigParamBarcodes[barcodeNum.ToString()];

            // These defaults hold unless a branch below overrides them. The group text starts as
            // the enum name of ParameterGroup.
            paramCatDesc = currentParamInfo.ParamCategory;
            paramGroupDesc = currentParamInfo.ParameterGroup.ToString();

            // Flags are cleared on every load so a text or title state from the previous entry
            // does not leak into this one.
            textParam = false;
            groupTitle = false;
            groupSubTitle = false;

            if (currentParamInfo.ParameterGroup == ParamGroup.Symbologies)
            {
                // For NE items the description comes before the item name, and for every other
                // type the item name comes first. Symbology entries use a two-space separator.
                if (currentParamInfo.ItemDataType == GlobalEnumerations.NGParaDataType.NE)
                {
                    paramBarcodeDesc = currentParamInfo.Description + "  " + currentParamInfo.ItemName;
                }
                else
                {
                    paramBarcodeDesc = currentParamInfo.ItemName + "  " + currentParamInfo.Description;
                }
                paramBarcodeStr = currentParamInfo.ParamEncoding;
                paramGroupDesc = currentParamInfo.ParamCategory;
                // Symbology entries use the image already stored on the ParamInfo rather than
                // generating one.
                barcodeBitmap = currentParamInfo.ParamEncodingImage;
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.NameNotes)
            {
                // Notes have no barcode: the string is emptied and the stored value becomes the
                // text to print. barcodeBitmap is not changed by this branch. Setting
                // barcodeGenComplete marks the barcode phase as finished.
                paramBarcodeStr = "";
                paramBarcodeDesc = currentParamInfo.paramValue;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = ""; //Notes are printed in flowdoc and since there is no param surounded by rectangle we should not print category on summarry.

                textParam = true;
                barcodeGenComplete = true;

                NotesStr = paramBarcodeDesc;
                // Notes longer than 25 lines are cut to 25. Each kept line adds 5 to
                // DataElementHeight, so one notes entry adds at most 125. For example, 30 counted
                // lines become 25 and add 125.
                numNotesLines = ReportText.GetLineCount(NotesStr, 24);
                if (numNotesLines > 25)
                {
                    NotesStr = ReportText.GetTextLines(NotesStr, 25);
                    numNotesLines = 25;
                }
                DataElementHeight += 5 * numNotesLines;
            }
            else if ((currentParamInfo.ParameterGroup == ParamGroup.FirmwareList) ||
                (currentParamInfo.ParameterGroup == ParamGroup.SupportedScannerModels) ||
                (currentParamInfo.ParameterGroup == ParamGroup.ScanToneDetails))
            {
                // Firmware, scanner model and scan tone lists are also plain text, but unlike
                // notes they are neither truncated nor added to DataElementHeight.
                paramBarcodeStr = "";
                paramBarcodeDesc = currentParamInfo.paramValue;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = "";//these arn't printed in fixed doc so no point in printing them in flow doc.

                textParam = true;
                barcodeGenComplete = true;
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting
                && currentParamInfo.ParameterSubCategory == ParamSubCategory.BaseADF) //we only want to include the base records for the 2 and 4 digit lengths
            {
                // Item code "235" shows its description after the name. Other base ADF records
                // show the name alone.
                if (currentParamInfo.ItemCode == "235") //Excess portion of length barcode.
                    paramBarcodeDesc = currentParamInfo.ItemName + " " + currentParamInfo.Description;
                else
                    paramBarcodeDesc = currentParamInfo.ItemName;
                paramBarcodeStr = currentParamInfo.ParamEncoding;
                paramGroupDesc = currentParamInfo.ParamCategory;
                // ADF and communication entries render a new image from the encoding string
                // instead of using ParamEncodingImage.
                barcodeBitmap = barcodeGenerator.GenerateBarcodeImageSource(paramBarcodeStr);
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.CommunicationSettings)
            {
                paramBarcodeStr = currentParamInfo.ParamEncoding;
                paramBarcodeDesc = currentParamInfo.ItemName + "  " + currentParamInfo.Description;
                paramGroupDesc = currentParamInfo.ParamCategory;
                // Communication settings are the only branch that sets paramCatDesc explicitly to
                // the category. The text branches blank it.
                paramCatDesc = currentParamInfo.ParamCategory;
                barcodeBitmap = barcodeGenerator.GenerateBarcodeImageSource(paramBarcodeStr);
            }
            else
            {
                // Every other group follows the symbology wording rule, but with a single space as
                // separator.
                if (currentParamInfo.ItemDataType == GlobalEnumerations.NGParaDataType.NE)
                {
                    paramBarcodeDesc = currentParamInfo.Description + " " + currentParamInfo.ItemName;
                }
                else
                {
                    paramBarcodeDesc = currentParamInfo.ItemName + " " + currentParamInfo.Description;
                }
                paramBarcodeStr = currentParamInfo.ParamEncoding;
                paramGroupDesc = currentParamInfo.ParamCategory;
                barcodeBitmap = currentParamInfo.ParamEncodingImage;
            }
            // Cleared on every load, whatever the branch.
            bDefaultsBarcode = false;
        }
        #endregion DefaultReport
        #region 1DReport
        /// <summary>
        /// Same loading as LoadParaminfo, but reads ConfigParamBarcodes1D. It has two differences:
        /// Symbology entries in the PREFERRED_SYMBOL_TITLE subgroup leave the description, encoding
        /// and bitmap from the previous entry in place, and base ADF encodings get a length prefix
        /// inserted.
        /// </summary>
        private void Load1DReportParaminfo()
        {
            currentParamInfo = (ParamInfo)ConfigParamBarcodes1D[barcodeNum.ToString()];

            paramCatDesc = currentParamInfo.ParamCategory;
            paramGroupDesc = currentParamInfo.ParameterGroup.ToString();

            textParam = false;
            groupTitle = false;
            groupSubTitle = false;

            if (currentParamInfo.ParameterGroup == ParamGroup.Symbologies)
            {
                // Only the category and group text are refreshed for preferred-symbol title
                // entries. Everything else keeps the previous values.
                if (currentParamInfo.ParamSubGroup != PREFERRED_SYMBOL_TITLE)
                {
                    if (currentParamInfo.ItemDataType == GlobalEnumerations.NGParaDataType.NE)
                    {
                        paramBarcodeDesc = currentParamInfo.Description + "  " + currentParamInfo.ItemName;
                    }
                    else
                    {
                        paramBarcodeDesc = currentParamInfo.ItemName + "  " + currentParamInfo.Description;
                    }
                    paramGroupDesc = currentParamInfo.ParamCategory;
                    paramBarcodeStr = currentParamInfo.ParamEncoding;
                    barcodeBitmap = currentParamInfo.ParamEncodingImage;
                }
            }

            else if (currentParamInfo.ParameterGroup == ParamGroup.NameNotes)
            {
                paramBarcodeStr = "";
                paramBarcodeDesc = currentParamInfo.paramValue;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = ""; //Notes are printed in flowdoc and since there is no param surounded by rectangle we should not print category on summarry.
                textParam = true;
                barcodeGenComplete = true;

                NotesStr = paramBarcodeDesc;
                numNotesLines = ReportText.GetLineCount(NotesStr, 24);
                if (numNotesLines > 25)
                {
                    NotesStr = ReportText.GetTextLines(NotesStr, 25);
                    numNotesLines = 25;
                }
                DataElementHeight += 5 * numNotesLines;
            }
            else if ((currentParamInfo.ParameterGroup == ParamGroup.FirmwareList) ||
                (currentParamInfo.ParameterGroup == ParamGroup.SupportedScannerModels) ||
                (currentParamInfo.ParameterGroup == ParamGroup.ScanToneDetails))
            {
                paramBarcodeStr = "";
                paramBarcodeDesc = currentParamInfo.paramValue;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = "";//these arn't printed in fixed doc so no point in printing them in flow doc.

                textParam = true;
                barcodeGenComplete = true;
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting
                && currentParamInfo.ParameterSubCategory == ParamSubCategory.BaseADF) //we only want to include the base records for the 2 and 4 digit lengths
            {
                if (currentParamInfo.ItemCode == "235") //Excess portion of length barcode.
                    paramBarcodeDesc = currentParamInfo.ItemName + " " + currentParamInfo.Description;
                else
                    paramBarcodeDesc = currentParamInfo.ItemName;
                // Inserts the ADF length prefix directly after each "^{STARTCODE B}^{FNC3}"
                // marker. If the marker is absent, the encoding is used unchanged.
                paramBarcodeStr = currentParamInfo.ParamEncoding.Replace("^{STARTCODE B}^{FNC3}", "^{STARTCODE B}^{FNC3}" + currentParamInfo.ParamStartBarcodePrefixForAdfLength);
                paramGroupDesc = currentParamInfo.ParamCategory;
                barcodeBitmap = barcodeGenerator.GenerateBarcodeImageSource(paramBarcodeStr);
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.CommunicationSettings)
            {
                paramBarcodeStr = currentParamInfo.ParamEncoding;
                paramBarcodeDesc = currentParamInfo.ItemName + "  " + currentParamInfo.Description;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = currentParamInfo.ParamCategory;
                barcodeBitmap = barcodeGenerator.GenerateBarcodeImageSource(paramBarcodeStr);
            }
            else
            {
                // Default branch: the encoding and stored image are set before the description.
                // The NE rule and single-space separator match the other loaders.
                paramBarcodeStr = currentParamInfo.ParamEncoding;
                barcodeBitmap = currentParamInfo.ParamEncodingImage;
                if (currentParamInfo.ItemDataType == GlobalEnumerations.NGParaDataType.NE)
                {
                    paramBarcodeDesc = currentParamInfo.Description + " " + currentParamInfo.ItemName;
                }
                else
                {
                    paramBarcodeDesc = currentParamInfo.ItemName + " " + currentParamInfo.Description;
                }
                paramGroupDesc = currentParamInfo.ParamCategory;
            }
            bDefaultsBarcode = false;
        }

        /// <summary>
        /// Loader for the concatenated 1D table ConfigParamBarcodes1DConcat. It follows
        /// Load1DReportParaminfo, including the preferred-symbol skip, except that base ADF
        /// encodings are used without the length prefix.
        /// </summary>
        private void Load1DConcatReportParaminfo()
        {
            currentParamInfo = (ParamInfo)ConfigParamBarcodes1DConcat[barcodeNum.ToString()];

            paramCatDesc = currentParamInfo.ParamCategory;
            paramGroupDesc = currentParamInfo.ParameterGroup.ToString();

            textParam = false;
            groupTitle = false;
            groupSubTitle = false;

            if (currentParamInfo.ParameterGroup == ParamGroup.Symbologies)
            {
                if (currentParamInfo.ParamSubGroup != PREFERRED_SYMBOL_TITLE)
                {
                    if (currentParamInfo.ItemDataType == GlobalEnumerations.NGParaDataType.NE)
                    {
                        paramBarcodeDesc = currentParamInfo.Description + "  " + currentParamInfo.ItemName;
                    }
                    else
                    {
                        paramBarcodeDesc = currentParamInfo.ItemName + "  " + currentParamInfo.Description;
                    }
                    paramGroupDesc = currentParamInfo.ParamCategory;
                    paramBarcodeStr = currentParamInfo.ParamEncoding;
                    barcodeBitmap = currentParamInfo.ParamEncodingImage;
                }
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.NameNotes)
            {
                paramBarcodeStr = "";
                paramBarcodeDesc = currentParamInfo.paramValue;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = ""; //Notes are printed in flowdoc and since there is no param surounded by rectangle we should not print category on summarry.

                textParam = true;
                barcodeGenComplete = true;

                NotesStr = paramBarcodeDesc;
                numNotesLines = ReportText.GetLineCount(NotesStr, 24);
                if (numNotesLines > 25)
                {
                    NotesStr = ReportText.GetTextLines(NotesStr, 25);
                    numNotesLines = 25;
                }
                DataElementHeight += 5 * numNotesLines;
            }
            else if ((currentParamInfo.ParameterGroup == ParamGroup.FirmwareList) ||
                (currentParamInfo.ParameterGroup == ParamGroup.SupportedScannerModels) ||
                (currentParamInfo.ParameterGroup == ParamGroup.ScanToneDetails))
            {
                paramBarcodeStr = "";
                paramBarcodeDesc = currentParamInfo.paramValue;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = "";//these arn't printed in fixed doc so no point in printing them in flow doc.

                textParam = true;
                barcodeGenComplete = true;
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting
                && currentParamInfo.ParameterSubCategory == ParamSubCategory.BaseADF) //we only want to include the base records for the 2 and 4 digit lengths
            {
                if (currentParamInfo.ItemCode == "235") //Excess portion of length barcode.
                    paramBarcodeDesc = currentParamInfo.ItemName + " " + currentParamInfo.Description;
                else
                    paramBarcodeDesc = currentParamInfo.ItemName;
                // Unlike the 1D loader, no length prefix is spliced in here.
                paramBarcodeStr = currentParamInfo.ParamEncoding;
                paramGroupDesc = currentParamInfo.ParamCategory;
                barcodeBitmap = barcodeGenerator.GenerateBarcodeImageSource(paramBarcodeStr);
            }
            else if (currentParamInfo.ParameterGroup == ParamGroup.CommunicationSettings)
            {
                paramBarcodeStr = currentParamInfo.ParamEncoding;
                paramBarcodeDesc = currentParamInfo.ItemName + "  " + currentParamInfo.Description;
                paramGroupDesc = currentParamInfo.ParamCategory;
                paramCatDesc = currentParamInfo.ParamCategory;
                barcodeBitmap = barcodeGenerator.GenerateBarcodeImageSource(paramBarcodeStr);
            }

            else
            {
                paramBarcodeStr = currentParamInfo.ParamEncoding;
                barcodeBitmap = currentParamInfo.ParamEncodingImage;
                if (currentParamInfo.ItemDataType == GlobalEnumerations.NGParaDataType.NE)
                {
                    paramBarcodeDesc = currentParamInfo.Description + " " + currentParamInfo.ItemName;
                }
                else
                {
                    paramBarcodeDesc = currentParamInfo.ItemName + " " + currentParamInfo.Description;
                }
                paramGroupDesc = currentParamInfo.ParamCategory;
            }
            bDefaultsBarcode = false;
        }

        // Added to arrange barcode list as key value of their parameter group. 
        private void ArrangeBarcodesHorizontal()
        {
            // Rebuilds ConfigParamBarcodes1D from ConfigParamBarcodes: it sets the group and
            // subgroup heading flags on each entry, drops entry kinds that have no place in the 1D
            // list, and renumbers the kept entries with contiguous keys from "1".
            Hashtable ConfigParamBarcodeNew = new Hashtable();

            int iTmpKey = 1;
            int iNewKey = 1;

            // The old table object is emptied before the new one replaces it, so any other holder
            // of that reference also sees it empty.
            ConfigParamBarcodes1D.Clear();

            // Reads keys "1" through Count, so ConfigParamBarcodes must use contiguous 1-based
            // decimal keys. A gap makes the lookup return null.
            for (iTmpKey = 1; iTmpKey <= ConfigParamBarcodes.Count; iTmpKey++)
            {
                ParamInfo paramInfo = (ParamInfo)ConfigParamBarcodes[iTmpKey.ToString()];
                // The ParamInfo objects are shared with ConfigParamBarcodes, so the heading flags
                // set here are visible through both tables.
                paramInfo.ShowParamGroup = false;

                // A group heading is flagged when the group changes, or when the category changes
                // within OtherSettings. CurParamGroup and CurParamCategory are fields and are not
                // reset here, so the first entry is compared with whatever they already hold.
                // Title, NULL and End never get a heading.
                if ((paramInfo.ParameterGroup != CurParamGroup)
                    || ((paramInfo.ParameterGroup == ParamGroup.OtherSettings) && (paramInfo.ParamCategory != CurParamCategory)))
                {
                    CurParamGroup = paramInfo.ParameterGroup;
                    if (paramInfo.ParameterGroup == ParamGroup.OtherSettings)
                    {
                        CurParamCategory = paramInfo.ParamCategory;
                        paramGroupDesc = CurParamCategory;
                    }
                    CurParamGroup = paramInfo.ParameterGroup;
                    if ((CurParamGroup != ParamGroup.Title)
                        && (CurParamGroup != ParamGroup.NULL)
                        && (CurParamGroup != ParamGroup.End))
                    {
                        paramInfo.ShowParamGroup = true;
                    }
                }

                paramInfo.ShowParamSubGroup = false;
                // A subgroup heading is flagged when the subgroup changes, except for paramCode
                // "616" and the text, ADF, Title and End groups. An empty subgroup updates the
                // tracker without showing a heading.
                if ((paramInfo.paramCode != "616") && (paramInfo.ParameterGroup != ParamGroup.AdvancedDataFormatting)
                    && (paramInfo.ParameterGroup != ParamGroup.NameNotes) && (paramInfo.ParameterGroup != ParamGroup.FirmwareList)
                    && (paramInfo.ParameterGroup != ParamGroup.ScanToneDetails) && (paramInfo.ParameterGroup != ParamGroup.SupportedScannerModels)
                    && (paramInfo.ParameterGroup != ParamGroup.Title) && (paramInfo.ParameterGroup != ParamGroup.End)
                    && (paramInfo.ParamSubGroup != CurParamSubGroup))
                {
                    CurParamSubGroup = paramInfo.ParamSubGroup;
                    if (CurParamSubGroup != "")
                        paramInfo.ShowParamSubGroup = true;
                }

                // Filtering runs after heading tracking. An excluded entry therefore still
                // advances CurParamGroup and CurParamSubGroup, and a heading flagged on it is
                // dropped with it. The filter removes DLP, MDF, UDI, preferred-symbol title
                // entries and items whose code equals the UDI name.
                if ((paramInfo.ParameterGroup != ParamGroup.DLP) && (paramInfo.ParameterSubCategory != ParamSubCategory.MDF)
                    && (paramInfo.ParamSubGroup != PREFERRED_SYMBOL_TITLE) && (paramInfo.ParameterSubCategory != ParamSubCategory.UDI)
                    && (paramInfo.ItemCode != ParamSubCategory.UDI.ToString()))
                {
                    ConfigParamBarcodeNew.Add(iNewKey.ToString(), paramInfo);
                    iNewKey++;
                }
            }

            // Both counters take the filtered size. For example, 10 source entries with 2 DLP
            // entries removed give keys "1" to "8" and a barcodeCnt of 8.
            ConfigParamBarcodes1D = ConfigParamBarcodeNew;
            barcodeCount = ConfigParamBarcodeNew.Count;
            barcodeCnt = ConfigParamBarcodeNew.Count; //Total barcode count to print in the custom reports
        }
        #endregion 1DReport
    }
}
