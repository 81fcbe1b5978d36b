/*
 * Lays out a report of scanned data items, which may be text or images, either as fixed pages or
 * as tables in a flow document, and can also write the same items to a CSV file. DocInitPage must
 * run first. It picks the items for the chosen report type, builds the enumerator, sets the column
 * offsets and resets the paging state that the other methods read. Each CreatePage call draws a
 * header and then as many item rows as fit, and returns true while items remain. Progress is kept
 * in fields between calls, including the next item index and the pieces of a raw-data item too
 * tall for one page, so that item carries on over the following pages. Header values trimmed on
 * the first page are saved and redrawn as they are on later pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.IO;
using MeltaLor;

namespace EvraLin
{
    /// <summary>
    /// Many members used here come from Report and are not declared in this class, among them the
    /// margins, ContentHeight, flowTable, flowDocument, flowDocType, curPage, ReportText and
    /// DrawPicture.
    /// </summary>
    public class DataViewReport : Report
    {
        const int MAX_PAGE_WIDTH = 850;
        const int MAX_PAGE_HEIGHT = 850;
        const int PAGE_COLUMN0_POS = 50;
        const int PAGE_COLUMN1_POS = 300;
        const int PAGE_COLUMN2_POS = 450;
        const int PAGE_COLUMN3_POS = 520;
        const int NUM_LINES_PER_PAGE = 25;
        const int IMAGE_PAGE_CONTENT_HEIGHT = 400;
        /// <summary>
        /// Height taken off the page height to get the room left for item rows. For example, an
        /// 850-high page with top and bottom margins of 50 leaves 850 - 220 - 100 = 530 in fixed
        /// mode.
        /// </summary>
        const int HEADER_HEIGHT = 220;
        const string IMAGE_DESC = "IMAGE";
        /// <summary>
        /// Values compared with DataViewInfo.ItemType to choose between drawing text and drawing a
        /// picture, and to filter items in DocInitPage.
        /// </summary>
        const int DV_TEXT_DATA_TYPE = 0;
        const int DV_IMAGE_DATA_TYPE = 1;
        /// <summary>
        /// Size of each item picture. The height is also used as the item's row height when
        /// CreatePage checks whether a row still fits on the page.
        /// </summary>
        protected const int DV_IMAGE_WIDTH = 200;
        protected const int DV_IMAGE_HEIGHT = 170;
        const int INTER_ROW_GAP = 15;

        /// <summary>
        /// Horizontal offsets from LeftMargin, set in DocInitPage. Only indexes 0 to 4 are used.
        /// Index 3 (165) lies left of index 2 (240), so the columns run 0, 1, 3, 2, 4 from left to
        /// right.
        /// </summary>
        int[] PageColumn = new int[10];
        ResourceInfo resourceInfoObj = new ResourceInfo();
        DataViewReportInfo dataViewRptInfo = new DataViewReportInfo();
        /// <summary>
        /// Walks the item list chosen in DocInitPage. SaveCSVReport reads it, so the CSV holds the
        /// same items as the drawn report.
        /// </summary>
        IEnumerator queryScans;

        /// <summary>
        /// Items that CreatePage draws, indexed by currentItemIndex.
        /// </summary>
        List<DataViewInfo> scanItems = new List<DataViewInfo>();
        /// <summary>
        /// Counts the pages CreatePage has finished. DocInitPage resets it to zero.
        /// </summary>
        int totPages = 0;
        /// <summary>
        /// Width left for the raw-data column. Each CreatePage call sets it again from the page
        /// width before it lays out any text.
        /// </summary>
        int maxScanDataLength = 100;
        /// <summary>
        /// Result of the last CreatePage call: true while currentItemIndex is still below
        /// itemCount.
        /// </summary>
        bool MorePages = true;
        /// <summary>
        /// Next item to draw. It moves past an item only once its row fits, or once the last piece
        /// of a split item has been drawn.
        /// </summary>
        int currentItemIndex = 0;
        int itemCount = 0;
        /// <summary>
        /// Height that rows may fill on one page. Each CreatePage call recomputes it from the page
        /// size, so the start value only matters before the first call.
        /// </summary>
        int PageContentHeight = 200;
        /// <summary>
        /// True while a raw-data item split over pages still has pieces left in paraList. The next
        /// CreatePage call then draws the next piece before any new item.
        /// </summary>
        bool moreParaText = false;
        int curParaIndex = 0;
        /// <summary>
        /// Height of the last piece of a split item. It becomes ContentHeight once that piece is
        /// drawn, so later rows on that page start below it.
        /// </summary>
        int lastPageContentHeight = 0;
        /// <summary>
        /// Set after a row is drawn. A continued piece then leaves the time and length blank
        /// instead of repeating them.
        /// </summary>
        bool paraDescDisplayed = false;
        Hashtable tblBarcodesPerPage = new Hashtable();
        private Hashtable ConfigParamBarcodes = new Hashtable();

        private SummaryReportInfo summaryRptInfo = new SummaryReportInfo();

        /// <summary>
        /// Running x boundaries of the flow header columns. DrawFlowPageHeader uses indexes 0 to 5,
        /// and each column width is the gap between two neighbouring entries.
        /// </summary>
        int[] headerCols = new int[7];
        /// <summary>
        /// Header values trimmed to their column on the first page. Later pages draw these saved
        /// strings without trimming again.
        /// </summary>
        string saveModelNum = "";
        string saveSerialNum = "";
        string saveFWVersion = "";
        string saveConfigName = "";
        string savePlugInName = "";

        Scanner scannerObj;

        /// <summary>
        /// Tells the header methods to trim and save the values on this call. They clear it
        /// afterwards, and DocInitPage sets it again.
        /// </summary>
        private bool firstPage = true;

        /// <summary>
        /// Pieces of a split raw-data item, one per page, taken in order through curParaIndex.
        /// </summary>
        private List<Paragraph> paraList = new List<Paragraph>();
        /// <summary>
        /// When false, SaveCSVReport writes only item rows, with no title block and no column-title
        /// line.
        /// </summary>
        private bool csvTitleRowVisable = true;
        /// <summary>
        /// Passed to the ReportText buffer calls, which build the raw-data paragraph with or
        /// without special-character tags.
        /// </summary>
        private bool displaySpecialChars = true;

        /// <summary>
        /// Fills resourceInfoObj and dataViewRptInfo with the resources for the data view report
        /// type. Both are passed by ref, so the loader can replace the objects.
        /// </summary>
        public DataViewReport()
        {
            LoadReportResources(MeltaLor.GlobalEnumerations.ReportTypes.DATA_VIEW, ref resourceInfoObj, ref dataViewRptInfo);
        }
        public void InitDataViewReport()
        {
            InitReport();
        }
        /// <summary>
        /// Replaces the report data. DocInitPage reads this object to pick items, so it should be
        /// set before DocInitPage runs. Always returns RESULT_SUCCESS.
        /// </summary>
        public int SetDataViewReportInfo(DataViewReportInfo rptInfo)
        {
            dataViewRptInfo = rptInfo;
            return (ReporterUtil.RESULT_SUCCESS);
        }

        public DataViewReportInfo GetDataReportViewInfo()
        {
            return dataViewRptInfo;
        }

        /// <summary>
        /// Replaces the summary info. Both header methods read the logo stream from it, and the
        /// flow header also reads the scanner name. Always returns RESULT_SUCCESS.
        /// </summary>
        public int SetSummaryInfo(SummaryReportInfo SummaryRptInfo)
        {
            summaryRptInfo = SummaryRptInfo;
            return (ReporterUtil.RESULT_SUCCESS);
        }

        public SummaryReportInfo GetSummaryInfo()
        {
            return summaryRptInfo;
        }

        /// <summary>
        /// Replaces the titles used as header labels and as the CSV title block. Always returns
        /// RESULT_SUCCESS.
        /// </summary>
        public int SetResourceInfo(ResourceInfo resInfoObj)
        {
            resourceInfoObj = resInfoObj;
            return (ReporterUtil.RESULT_SUCCESS);
        }

        public ResourceInfo GetResourceInfo()
        {
            return resourceInfoObj;
        }

        /// <summary>
        /// Chooses whether SaveCSVReport writes the title block and the column-title line before
        /// the item rows.
        /// </summary>
        public bool CSVTitleRowVisable
        {
            get { return this.csvTitleRowVisable; }
            set { this.csvTitleRowVisable = value; }
        }
        
        /// <summary>
        /// Read by CreatePage when it builds raw-data paragraphs for both fixed and flow output.
        /// </summary>
        public bool DisplaySpecialChars
        {
            get { return displaySpecialChars; }
            set { displaySpecialChars = value; }
        }

        /// <summary>
        /// Stores the scanner and then hands over to the parameterless overload from the base
        /// class, which builds the document.
        /// </summary>
        public FixedDocument GenerateFixedDocumentReport(Scanner ScannerObj)
        {
            scannerObj = ScannerObj;
            return GenerateFixedDocumentReport();
        }

        /// <summary>
        /// Resets all paging and header state and chooses the items for the report type. Calling it
        /// again starts the report over from the first item.
        /// </summary>
        public override void DocInitPage()
        {
            totPages = 0;
            // Offsets from LeftMargin. Index 3 is set before index 2 but lies to its left, so the
            // mode column is drawn left of the length column.
            PageColumn[0] = 5;
            PageColumn[1] = 50;
            PageColumn[3] = 165;
            PageColumn[2] = 240;
            PageColumn[4] = 285;

            // Clearing these and setting firstPage makes the next header trim and save the values
            // again for this run.
            saveModelNum = "";
            saveSerialNum = "";
            saveFWVersion = "";
            saveConfigName = "";
            savePlugInName = "";

            firstPage = true;

            // data view report types
            //      all
            //      scans only
            //      images only
            if (dataViewRptInfo.ReportType == MeltaLor.GlobalEnumerations.DataViewReportTypes.SCANS_ONLY)
            {
                // Scans-only keeps items whose ItemType is the text value. The enumerator and the
                // count both come from the filtered list.
                scanItems.Clear();
                for (int i = 0; i < dataViewRptInfo.DataVieItemList.Count; i++)
                {
                    if (dataViewRptInfo.DataVieItemList[i].ItemType == DV_TEXT_DATA_TYPE)
                    {   //text ok
                        scanItems.Add(dataViewRptInfo.DataVieItemList[i]);
                    }
                }
                queryScans = scanItems.GetEnumerator();
                itemCount = scanItems.Count;
                // TotalScans is overwritten with the filtered count, so the header and the CSV
                // show how many items the report really holds. The all branch keeps the supplied
                // TotalScans.
                dataViewRptInfo.TotalScans = itemCount;
            }
            else if (dataViewRptInfo.ReportType == MeltaLor.GlobalEnumerations.DataViewReportTypes.IMAGES_ONLY)
            {
                scanItems.Clear();
                for (int i = 0; i < dataViewRptInfo.DataVieItemList.Count; i++)
                {
                    // Images-only keeps items whose ItemType is the image value. For example, a
                    // list of three text items and two images gives itemCount = 2.
                    if (dataViewRptInfo.DataVieItemList[i].ItemType == DV_IMAGE_DATA_TYPE)
                    {   // image ok
                        scanItems.Add(dataViewRptInfo.DataVieItemList[i]);
                    }
                }
                queryScans = scanItems.GetEnumerator();
                itemCount = scanItems.Count;
                dataViewRptInfo.TotalScans = itemCount;
            }

            else
            {   //all
                // The enumerator walks the original list, while scanItems is a new list copied
                // from it. So CreatePage and SaveCSVReport read different list objects holding the
                // same items.
                queryScans = dataViewRptInfo.DataVieItemList.GetEnumerator();
                scanItems = new List<DataViewInfo>(dataViewRptInfo.DataVieItemList);
                itemCount = dataViewRptInfo.DataVieItemList.Count;
            }
            // These are reset so that an item left half-drawn by an earlier run does not carry
            // into this one.
            currentItemIndex = 0;
            curParaIndex = 0;
            moreParaText = false;
            paraList.Clear();
        }

        /// <summary>
        /// Draws the fixed-page header: the logo at the top right, then labelled values in three
        /// columns. Any exception is logged, and the rest of the page still gets drawn.
        /// </summary>
        private void DrawPageHeader(FixedPage ReportPage)
        {
            Typeface font = new Typeface
                   (new FontFamily(DEFAULT_FONT_TYPE_2),
                    FontStyles.Italic,
                    FontWeights.Normal,
                    FontStretches.Normal);
            try
            {
                // The 50×50 logo sits 50 in from the right margin and 40 below the top margin.
                System.Windows.Rect rect = new Rect((double)(ReportPage.Width - (RightMargin + 50)), (double)(TopMargin + 40), 50, 50);
                DrawPicture(summaryRptInfo.BitmapStream, rect, ref ReportPage);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_LOGO_FILE_DISPLAY] + e.ToString(), e);
            }

            try
            {
                // With an 850-wide page and 50 margins, the width is 750, the middle column starts
                // at 50 + 375 - 185 = 240 and the right column at 50 + 750 - 280 = 520.
                int reportRectWidth = (int)ReportPage.Width - (LeftMargin + RightMargin);
                int ConfigNamePosStart = 210;
                int PageColumn1Pos = LeftMargin + (reportRectWidth / 2 - 185);
                int PageColumn2Pos = LeftMargin + (reportRectWidth - (ConfigNamePosStart + 70));

                // The first page trims each value to the space before the next column and saves
                // it. Later pages draw the saved strings.
                if (firstPage)
                {
                    ReportText.DrawReportPageText(resourceInfoObj.title[1], LeftMargin, TopMargin, 20, ref ReportPage);
                    ReportText.DrawReportPageText(resourceInfoObj.title[2], LeftMargin, TopMargin + 40, 12, FontWeights.Bold, ref ReportPage);
                    // Width left for the value: from LeftMargin + 110 up to the middle column.
                    // With the positions above, that is 240 - 160 = 80.
                    saveModelNum = ReportText.ColumnWidthTrimString(dataViewRptInfo.ModelNumber, 11, ((PageColumn1Pos - (LeftMargin + 110))));
                    ReportText.DrawReportPageText(saveModelNum, LeftMargin + 110, TopMargin + 40, 11, ref ReportPage);
                    
                    ReportText.DrawReportPageText(resourceInfoObj.title[3], LeftMargin, TopMargin + 55, 12, FontWeights.Bold, ref ReportPage);
                    saveSerialNum = ReportText.ColumnWidthTrimString(dataViewRptInfo.SerialNumber, 11, ((PageColumn1Pos - (LeftMargin + 110))));
                    ReportText.DrawReportPageText(saveSerialNum, LeftMargin + 110, TopMargin + 55, 11, ref ReportPage);

                    ReportText.DrawReportPageText(resourceInfoObj.title[4], LeftMargin, TopMargin + 70, 12, FontWeights.Bold, ref ReportPage);
                    saveFWVersion = ReportText.ColumnWidthTrimString(dataViewRptInfo.FirmwareVersion, 11, ((PageColumn1Pos - (LeftMargin + 110))));
                    ReportText.DrawReportPageText(saveFWVersion, LeftMargin + 110, TopMargin + 70, 11, ref ReportPage);

                    ReportText.DrawReportPageText(resourceInfoObj.title[5], PageColumn1Pos, TopMargin + 40, 12, FontWeights.Bold, ref ReportPage);
                    // Config name and plug-in name are trimmed to the room left before the right
                    // column. Their labels differ in width, so they use different offsets, 127 and
                    // 88.
                    saveConfigName = ReportText.ColumnWidthTrimString(dataViewRptInfo.ConfigName, 11, ((PageColumn2Pos - (PageColumn1Pos + 127))));
                    ReportText.DrawReportPageTextBlock(saveConfigName, PageColumn1Pos + 127, TopMargin + 40, 11, ref ReportPage, 650);

                    ReportText.DrawReportPageText(resourceInfoObj.title[6], PageColumn1Pos, TopMargin + 55, 12, FontWeights.Bold, ref ReportPage);
                    savePlugInName = ReportText.ColumnWidthTrimString(dataViewRptInfo.PlugInName, 11, ((PageColumn2Pos - (PageColumn1Pos + 88))));
                    ReportText.DrawReportPageTextBlock(savePlugInName, PageColumn1Pos + 88, TopMargin + 55, 10, ref ReportPage, 650);

                    ReportText.DrawReportPageText(resourceInfoObj.title[7], PageColumn2Pos, TopMargin + 40, 12, FontWeights.Bold, ref ReportPage);
                    // Session start, mode and total are drawn without trimming and read fresh from
                    // dataViewRptInfo on every page.
                    ReportText.DrawReportPageTextBlock(dataViewRptInfo.SessionStart, PageColumn2Pos + 82, TopMargin + 40, 11, ref ReportPage, 650);
                    
                    ReportText.DrawReportPageText(resourceInfoObj.title[8], PageColumn2Pos, TopMargin + 55, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageTextBlock(dataViewRptInfo.Mode, PageColumn2Pos + 82, TopMargin + 55, 11, ref ReportPage, 650);

                    ReportText.DrawReportPageText(resourceInfoObj.title[9], PageColumn2Pos, TopMargin + 70, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageTextBlock(dataViewRptInfo.TotalScans.ToString(), PageColumn2Pos + 82, TopMargin + 70, 11, ref ReportPage, 650);

                    firstPage = false;
                }
                else
                {
                    // Later pages repeat the layout with the values saved on the first page.
                    ReportText.DrawReportPageText(resourceInfoObj.title[1], LeftMargin, TopMargin, 20, ref ReportPage);
                    ReportText.DrawReportPageText(resourceInfoObj.title[2], LeftMargin, TopMargin + 40, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageText(saveModelNum, LeftMargin + 110, TopMargin + 40, 11, ref ReportPage);
                    
                    ReportText.DrawReportPageText(resourceInfoObj.title[3], LeftMargin, TopMargin + 55, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageText(saveSerialNum, LeftMargin + 110, TopMargin + 55, 11, ref ReportPage);

                    ReportText.DrawReportPageText(resourceInfoObj.title[4], LeftMargin, TopMargin + 70, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageText(saveFWVersion, LeftMargin + 110, TopMargin + 70, 11, ref ReportPage);

                    ReportText.DrawReportPageText(resourceInfoObj.title[5], PageColumn1Pos, TopMargin + 40, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageTextBlock(saveConfigName, PageColumn1Pos + 127, TopMargin + 40, 11, ref ReportPage, 650);

                    ReportText.DrawReportPageText(resourceInfoObj.title[6], PageColumn1Pos, TopMargin + 55, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageTextBlock(savePlugInName, PageColumn1Pos + 88, TopMargin + 55, 10, ref ReportPage, 650);

                    ReportText.DrawReportPageText(resourceInfoObj.title[7], PageColumn2Pos, TopMargin + 40, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageTextBlock(dataViewRptInfo.SessionStart, PageColumn2Pos + 82, TopMargin + 40, 11, ref ReportPage, 650);

                    ReportText.DrawReportPageText(resourceInfoObj.title[8], PageColumn2Pos, TopMargin + 55, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageTextBlock(dataViewRptInfo.Mode, PageColumn2Pos + 82, TopMargin + 55, 11, ref ReportPage, 650);

                    ReportText.DrawReportPageText(resourceInfoObj.title[9], PageColumn2Pos, TopMargin + 70, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageTextBlock(dataViewRptInfo.TotalScans.ToString(), PageColumn2Pos + 82, TopMargin + 70, 11, ref ReportPage, 650);
                }
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_REPORT_TITLE], e);
            }

       }

        /// <summary>
        /// Builds the flow-document header as a six-column borderless table: model, serial and
        /// firmware in columns 0 and 1, config and plug-in in 2, session, mode and total in 3 and
        /// 4, and the logo in 5. The table is added to flowDocument at the end. Errors in each part
        /// are logged, and the method goes on.
        /// </summary>
        public void DrawFlowPageHeader(FixedPage ReportPage)
        {
            // create table for header holding title and dash fields 

            ReportText.DrawFlowTextLine(resourceInfoObj.title[1] + summaryRptInfo.ScannerName, 20);
            // Adds the height of a size-14 line to ContentHeight for the title just drawn.
            ContentHeight += ReportText.MeasureText(14);

            // column widths for next row
            flowTable = new Table();
            flowTable.BorderBrush = Brushes.White;
            flowTable.BorderThickness = new Thickness(1);
            // One row is made at first. The DrawFlowTextLine calls below add their lines into the
            // cells of that row.
            flowTable.RowGroups.Add(new TableRowGroup());
            flowTable.RowGroups[curPage].Rows.Add(new TableRow());
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12);

            // The column fractions below are taken of the page width plus 150.
            double pageContentWidth = ReportPage.Width + 150;

            // widths set with explicit values are not working for some reason
            // using percentages of total page width
            double w1Perc = 5.5 / 38.0;
            // The five fractions add up to 38/38, so columns 0 to 4 fill the whole width. With an
            // 850 page the width is 1000, giving 145, 185, 382, 145 and 145, so headerCols becomes
            // 0, 145, 330, 712, 857, 1002.
            double w2Perc = 7.0 / 38.0;
            double w3Perc = 14.5 / 38.0;
            double w4Perc = 5.5 / 38.0;
            double w5Perc = 5.5 / 38.0;
            // Each boundary adds the rounded-up width of one column to the previous one. So each
            // width below is a difference of two neighbouring entries.
            headerCols[0] = 0;
            headerCols[1] = headerCols[0] + (int)Math.Ceiling(w1Perc * pageContentWidth);
            headerCols[2] = headerCols[1] + (int)Math.Ceiling(w2Perc * pageContentWidth);
            headerCols[3] = headerCols[2] + (int)Math.Ceiling(w3Perc * pageContentWidth);
            headerCols[4] = headerCols[3] + (int)Math.Ceiling(w4Perc * pageContentWidth);
            headerCols[5] = headerCols[4] + (int)Math.Ceiling(w5Perc * pageContentWidth);

            TableColumn tc0 = new TableColumn();
            tc0.Width = new GridLength(headerCols[1] - headerCols[0]);
            flowTable.Columns.Add(tc0);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn tc1 = new TableColumn();
            tc1.Width = new GridLength(headerCols[2] - headerCols[1]);
            flowTable.Columns.Add(tc1);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn tc2 = new TableColumn();
            tc2.Width = new GridLength(headerCols[3] - headerCols[2]);
            flowTable.Columns.Add(tc2);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn tc3 = new TableColumn();
            tc3.Width = new GridLength(headerCols[4] - headerCols[3]);
            flowTable.Columns.Add(tc3);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn tc4 = new TableColumn();
            tc4.Width = new GridLength(headerCols[5] - headerCols[4]);
            flowTable.Columns.Add(tc4);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn tc5 = new TableColumn();
            // The sixth column is a fixed 50 wide, matching the 50×50 logo placed in it.
            tc5.Width = new GridLength(50);
            flowTable.Columns.Add(tc5);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            // Setting FlowTable sends the row and column arguments of later DrawFlowTextLine calls
            // into this table.
            ReportText.FlowTable = flowTable;
         
            try
            {
                     // The logo goes in row 0, column 5. Only its 50 height is added to
                     // ContentHeight, as the rest of the row is text beside it.
                     System.Windows.Rect rect = new Rect((double)(LeftMargin + 500), TopMargin, 50, 50);
                     DrawPicture(summaryRptInfo.BitmapStream, rect, 0, 5, flowTable);
                     ContentHeight += (int)rect.Height;
            }
            catch (Exception e)
            {
                      ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_LOGO_FILE_DISPLAY], e);
            }

            try
            {
                // The first page trims and saves the values, as in DrawPageHeader, but trims to
                // the flow column widths.
                if (firstPage)
                {
                    ReportText.DrawFlowTextLine(resourceInfoObj.title[2], 11, FontWeights.Bold, 0, 0);
                    // Model, serial and firmware are trimmed to the width of column 1 (185 in the
                    // 850 example).
                    saveModelNum = ReportText.ColumnWidthTrimString(dataViewRptInfo.ModelNumber, 11,
                        (int)tc1.Width.Value);
                    ReportText.DrawFlowTextLine(saveModelNum, 11, FontWeights.Normal, 0, 1);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[3], 11, FontWeights.Bold, 0, 0);
                    saveSerialNum = ReportText.ColumnWidthTrimString(dataViewRptInfo.SerialNumber, 11,
                        (int)tc1.Width.Value);
                    ReportText.DrawFlowTextLine(saveSerialNum, 11, FontWeights.Normal, 0, 1);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[4], 11, FontWeights.Bold, 0, 0);
                    saveFWVersion = ReportText.ColumnWidthTrimString(dataViewRptInfo.FirmwareVersion, 11,
                        (int)tc1.Width.Value);
                    ReportText.DrawFlowTextLine(saveFWVersion, 11, FontWeights.Normal, 0, 1);

                    // Config and plug-in share column 2 with their labels. Each value gets the
                    // column width minus its label width and 15.
                    int titleWidth = ReportText.MeasureTextWidth(resourceInfoObj.title[5], 11) + 15;
                    saveConfigName = ReportText.ColumnWidthTrimString(dataViewRptInfo.ConfigName, 10,
                        (int)tc2.Width.Value - titleWidth);
                    ReportText.DrawFlowTextHeaderLine(resourceInfoObj.title[5], saveConfigName, 10, FontWeights.Normal, 0, 2);

                    titleWidth = ReportText.MeasureTextWidth(resourceInfoObj.title[6], 11) + 15;
                    savePlugInName = ReportText.ColumnWidthTrimString(dataViewRptInfo.PlugInName, 10,
                        (int)tc2.Width.Value - titleWidth);
                    ReportText.DrawFlowTextHeaderLine(resourceInfoObj.title[6], savePlugInName, 10, FontWeights.Normal, 0, 2);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[7], 11, FontWeights.Bold, 0, 3);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.SessionStart, 11, FontWeights.Normal, 0, 4);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[8], 11, FontWeights.Bold, 0, 3);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.Mode, 11, FontWeights.Normal, 0, 4);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[9], 11, FontWeights.Bold, 0, 3);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.TotalScans.ToString(), 11, FontWeights.Normal, 0, 4);

                    firstPage = false;
                }
                else
                {
                    // Later pages draw the saved strings into the same cells without trimming.
                    ReportText.DrawFlowTextLine(resourceInfoObj.title[2], 11, FontWeights.Bold, 0, 0);
                    ReportText.DrawFlowTextLine(saveModelNum, 11, FontWeights.Normal, 0, 1);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[3], 11, FontWeights.Bold, 0, 0);
                    ReportText.DrawFlowTextLine(saveSerialNum, 11, FontWeights.Normal, 0, 1);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[4], 11, FontWeights.Bold, 0, 0);
                    ReportText.DrawFlowTextLine(saveFWVersion, 11, FontWeights.Normal, 0, 1);

                    int titleWidth = ReportText.MeasureTextWidth(resourceInfoObj.title[5], 11);
                    ReportText.DrawFlowTextHeaderLine(resourceInfoObj.title[5], saveConfigName, 10, FontWeights.Normal, 0, 2);

                    titleWidth = ReportText.MeasureTextWidth(resourceInfoObj.title[6], 11);
                    ReportText.DrawFlowTextHeaderLine(resourceInfoObj.title[6], savePlugInName, 10, FontWeights.Normal, 0, 2);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[7], 11, FontWeights.Bold, 0, 3);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.SessionStart, 11, FontWeights.Normal, 0, 4);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[8], 11, FontWeights.Bold, 0, 3);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.Mode, 11, FontWeights.Normal, 0, 4);

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[9], 11, FontWeights.Bold, 0, 3);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.TotalScans.ToString(), 11, FontWeights.Normal, 0, 4);
                }
                // The header table is added only once all its cells are filled. An exception in
                // between means no header table is added.
                flowDocument.Blocks.Add(flowTable);


            }
            catch (Exception e)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + e.ToString(), e);
            }
        }

        /// <summary>
        /// Draws one page of rows into either the fixed page or the flowing document and returns
        /// whether more pages are needed. Errors are logged and end the report, so no further
        /// pages are requested.
        /// </summary>
        public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
        {
            Typeface font = new Typeface
                  (new FontFamily(DEFAULT_FONT_TYPE_2),
                   FontStyles.Italic,
                   FontWeights.Normal,
                   FontStretches.Normal);
            // Per-row values copied from the item. Time and length may be blanked for a continued
            // piece of a split item.
            string scanItemImageDesc = "";  //time
            string scanItemTypeDesc = "";   //type
            string scanItemLength = "";     //length
            string scanItemSanDataOutput = ""; //mode
            int lastPosInBuffer = 0;

            try
            {
                // In fixed mode, the first rule is drawn 110 below the top margin, under the
                // header.
                float vertPos = TopMargin + 110;
                int rowCount = 0;
                Pen pen = new Pen(Brushes.Black, 1);
                // Fixed mode draws a rule, the column titles and a second rule straight onto the
                // page at absolute positions.
                if (FlowDocType == false)
                {
                    // Rows may fill the page height minus the header and both margins.
                    PageContentHeight = (int)ReportPage.Height - HEADER_HEIGHT - (TopMargin + BottomMargin);
                    // Raw data gets the width to the right of column 4. With an 850 page and 50
                    // margins that is 850 - 285 - 100 = 465.
                    maxScanDataLength = (int)(ReportPage.Width - PageColumn[4] - (LeftMargin + RightMargin));
                    DrawPageHeader(ReportPage);

                    ReportText.DrawReportLine(LeftMargin, (int)vertPos, (int)(ReportPage.Width - RightMargin),
                        (int)vertPos, ref ReportPage);

                    vertPos = vertPos + 10;
                    // Each title goes at its column offset. Titles 3 and 2 sit at 165 and 240, so
                    // the fourth title from the left is GroupTitle[2].
                    ReportText.DrawReportPageText(dataViewRptInfo.GroupTitle[0], LeftMargin + PageColumn[0], (int)vertPos, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageText(dataViewRptInfo.GroupTitle[1], LeftMargin + PageColumn[1], (int)vertPos, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageText(dataViewRptInfo.GroupTitle[2], LeftMargin + PageColumn[2], (int)vertPos, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageText(dataViewRptInfo.GroupTitle[3], LeftMargin + PageColumn[3], (int)vertPos, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageText(dataViewRptInfo.GroupTitle[4], LeftMargin + PageColumn[4], (int)vertPos, 12, FontWeights.Bold, ref ReportPage);

                    vertPos = vertPos + 20;
                    ReportText.DrawReportLine(LeftMargin, (int)vertPos, (int)(ReportPage.Width - RightMargin),
                        (int)vertPos, ref ReportPage);
                }
                else  //auto fit needed for Flow Document but not for Fixed Document
                {
                    // Flow mode subtracts only the header height and leaves out the margins.
                    PageContentHeight = (int)(ReportPage.Height - HEADER_HEIGHT);
                    // In flow mode raw data gets the width right of column 3, for example 850 -
                    // 165 = 685.
                    maxScanDataLength = (int)(ReportPage.Width - PageColumn[3]);
                    //header row
                    ContentHeight = 0;
                    DrawFlowPageHeader(ReportPage); 
                    ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12);
                    //table for 5 columns in this table with adjacento titles
                    Table titleTable = new Table();
                    // Separate title table with lines above and below and no cell spacing. Its
                    // five columns match the data table built after it.
                    titleTable.BorderBrush = Brushes.Black;
                    titleTable.BorderThickness = new Thickness(0, 1, 0, 1);
                    titleTable.Margin = new Thickness(0, 1, 0, 1);
                    titleTable.CellSpacing = 0d;
                    titleTable.RowGroups.Add(new TableRowGroup());
                    titleTable.RowGroups[curPage].Rows.Add(new TableRow());

                    TableColumn tc0 = new TableColumn();
                    // From PageColumn these give 50, 110, 65 and 50. The fifth column gets the
                    // raw-data width.
                    tc0.Width = new GridLength(PageColumn[1] - PageColumn[0] + 5);
                    titleTable.Columns.Add(tc0);

                    TableColumn tc1 = new TableColumn();
                    tc1.Width = new GridLength(PageColumn[2] - PageColumn[1] - 80);
                    titleTable.Columns.Add(tc1);

                    TableColumn tc2 = new TableColumn();
                    tc2.Width = new GridLength(Math.Abs(PageColumn[3] - PageColumn[2]) - 10);
                    titleTable.Columns.Add(tc2);

                    TableColumn tc3 = new TableColumn();
                    tc3.Width = new GridLength(Math.Abs(PageColumn[4] - PageColumn[3]) - 70);
                    titleTable.Columns.Add(tc3);

                    TableColumn tc4 = new TableColumn();
                    tc4.Width = new GridLength(maxScanDataLength);
                    titleTable.Columns.Add(tc4);

                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                    ReportText.FlowTable = titleTable;
                    // Cells 2 and 3 get titles 3 and 2, so the left-to-right order matches the
                    // fixed page, where column 3 lies left of column 2.
                    ReportText.DrawFlowTextLine(" " + dataViewRptInfo.GroupTitle[0], 12, FontWeights.Bold, 0, 0);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.GroupTitle[1], 12, FontWeights.Bold, 0, 1);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.GroupTitle[3], 12, FontWeights.Bold, 0, 2);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.GroupTitle[2], 12, FontWeights.Bold, 0, 3);
                    ReportText.DrawFlowTextLine(dataViewRptInfo.GroupTitle[4], 12, FontWeights.Bold, 0, 4);

                    flowDocument.Blocks.Add(titleTable);

                    // same column widths in this table for the data rows
                    flowTable = new Table();
                    // The data table has the same five widths as the title table, so each row
                    // lines up under its title.
                    flowTable.BorderBrush = Brushes.White;
                    flowTable.BorderThickness = new Thickness(1);
                    flowTable.RowGroups.Add(new TableRowGroup());
                    flowTable.RowGroups[curPage].Rows.Add(new TableRow());

                    TableColumn fc0 = new TableColumn();
                    fc0.Width = new GridLength((PageColumn[1] - PageColumn[0]+5));
                    flowTable.Columns.Add(fc0);

                    TableColumn fc1 = new TableColumn();
                    fc1.Width = new GridLength(PageColumn[2] - PageColumn[1] - 80);
                    flowTable.Columns.Add(fc1);

                    TableColumn fc2 = new TableColumn();
                    fc2.Width = new GridLength(Math.Abs(PageColumn[3] - PageColumn[2]) - 10);
                    flowTable.Columns.Add(fc2);

                    TableColumn fc3 = new TableColumn();
                    fc3.Width = new GridLength(Math.Abs(PageColumn[4] - PageColumn[3]) - 70);
                    flowTable.Columns.Add(fc3);

                    TableColumn fc4 = new TableColumn();
                    fc4.Width = new GridLength(maxScanDataLength);
                    flowTable.Columns.Add(fc4);

                    // Rows written by the loop go into this table.
                    ReportText.FlowTable = flowTable;
                    ContentHeight += ReportText.MeasureText(12);
                    // Row 0 of the data table already exists and stays empty, so item rows start
                    // at index 1.
                    rowCount = 1;
                }

                // Both modes start fitting rows with ContentHeight at zero, so only item rows
                // count against PageContentHeight.
                ContentHeight = 0;
                // Stops when the items run out or the page is full. A row that would overflow
                // breaks out inside the loop instead.
                while (currentItemIndex < itemCount && ContentHeight < PageContentHeight)
                {
                    DataViewInfo scanItem = scanItems[currentItemIndex];
                    Paragraph scanItemRawData = new Paragraph();
                    int itemSize = 0;

                    scanItemImageDesc = scanItem.ItemTime;
                    scanItemLength = scanItem.ItemLength;
                    scanItemTypeDesc = scanItem.ItemTypeDesc;
                    scanItemSanDataOutput = scanItem.ItemMode;       //mode (scan or edit)

                    // A continued split item takes its next piece. A middle piece sets
                    // ContentHeight to the full page height, so that piece fills the page on its
                    // own.
                    if (moreParaText)
                    {
                        scanItemRawData = paraList[curParaIndex];
                        curParaIndex++;
                        // After the last piece the item counts as done. ContentHeight becomes that
                        // piece's height plus 15, so more items can follow below it on the same
                        // page.
                        if (curParaIndex >= paraList.Count)
                        {
                            moreParaText = false;
                            ContentHeight = lastPageContentHeight + 15;
                            currentItemIndex++;
                            itemSize = lastPageContentHeight + 15;
                        }
                        else
                            ContentHeight = PageContentHeight;

                        // Once a row of this item has been drawn, continued pieces leave time and
                        // length blank. Type and mode are still shown.
                        if (paraDescDisplayed == true)
                        {
                            scanItemImageDesc = "";
                            scanItemLength = "";
                        }
                    }
                    else
                    {
                        // A new item is measured first. ReportText returns its paragraph and sets
                        // itemSize to its height at the raw-data width.
                        curParaIndex = 0;
                        int curContentHeight = ContentHeight;
                        scanItemRawData = ReportText.GetSpecialCharTagBuffer(scanItem.RawData,
                            maxScanDataLength, ref itemSize, displaySpecialChars);

                        // An item taller than a whole page (with the 15 gap) is split into one
                        // paragraph per page. The first piece is drawn now, and the rest wait in
                        // paraList for the next calls.
                        if (itemSize + 15 > PageContentHeight)
                        {
                            paraList = ReportText.GetMultiPageSpecialCharTagBuffer(scanItem.RawData,
                                maxScanDataLength, ref curContentHeight, displaySpecialChars, PageContentHeight, 15, out lastPosInBuffer);
                            scanItemRawData = paraList[curParaIndex];
                            lastPageContentHeight = curContentHeight;
                            itemSize = lastPosInBuffer;
                            moreParaText = true;
                            paraDescDisplayed = false;
                            curParaIndex++;
                        }
                        // An image row counts as the picture height, whatever its text measured.
                        if (scanItem.ItemType == DV_IMAGE_DATA_TYPE)
                        {
                            itemSize = DV_IMAGE_HEIGHT;
                        }

                        // Each row adds its height plus a 15 gap. For example, with a 530-high
                        // area and 30-high rows, eleven rows reach 495. The twelfth reaches 540
                        // and breaks out, so that item opens the next page.
                        ContentHeight += itemSize + 15;
                        // An item that does not fit is left at currentItemIndex for the next page.
                        // A split item is drawn even past the limit, as its piece was sized for a
                        // page.
                        if ((ContentHeight > PageContentHeight) && (moreParaText == false))
                            break;

                        // A split item stays current until its last piece is drawn.
                        if (moreParaText == false)
                            currentItemIndex++;
                    }

                    // Each row is appended to the data table at index rowCount with five cells. A
                    // blank line is written first in every cell to space the rows.
                    if (FlowDocType == true)
                    {
                        flowTable.RowGroups[curPage].Rows.Add(new TableRow());
                        flowTable.RowGroups[curPage].Rows[rowCount].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[rowCount].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[rowCount].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[rowCount].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[rowCount].Cells.Add(new TableCell());

                        // blank line at top of table title
                        ReportText.DrawFlowTextLine(" ", 12, rowCount, 0);
                        ReportText.DrawFlowTextLine(" ", 12, rowCount, 1);
                        ReportText.DrawFlowTextLine(" ", 12, rowCount, 2);
                        ReportText.DrawFlowTextLine(" ", 12, rowCount, 3);
                        ReportText.DrawFlowTextLine(" ", 12, rowCount, 4);

                        // data with blank lie next after
                        ReportText.DrawFlowTextLine(" " + scanItemImageDesc, 10, rowCount, 0);
                        ReportText.DrawFlowTextLine(scanItemTypeDesc, 10, rowCount, 1);
                        // Image rows put the mode in cell 2 and the picture in cell 4. Then they
                        // add two more blank lines per cell, so the row text is spaced around the
                        // picture.
                        if (scanItem.ItemType == DV_IMAGE_DATA_TYPE)
                        {
                            System.Windows.Rect rect = new Rect(0, 0, DV_IMAGE_WIDTH, DV_IMAGE_HEIGHT);
                            ReportText.DrawFlowTextLine(scanItemSanDataOutput, 10, rowCount, 2);
                            DrawPicture(scanItem.ImageData, rect, rowCount, 4, flowTable);

                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 0);
                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 1);
                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 2);
                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 3);
                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 4);

                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 0);
                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 1);
                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 2);
                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 3);
                            ReportText.DrawFlowTextLine(" ", 12, rowCount, 4);
                        }
                        else
                        {
                            // Text rows put mode, length and the raw-data paragraph into cells 2
                            // to 4, matching the title order.
                            ReportText.DrawFlowTextLine(scanItemSanDataOutput, 10, rowCount, 2);
                            ReportText.DrawFlowTextLine(scanItemLength, 10, rowCount, 3);
                            ReportText.DrawFlowSpecialChars(scanItemRawData, 10, rowCount, 4);
                        }
                        rowCount += 1;   // last data text item - add another row for next scan item cells
                        // not drawing line under row - the row cells have borders
                    }
                    else
                    {   //fixed doc
                        // Each fixed row starts 15 below the previous one, the same gap counted
                        // when checking the fit.
                        vertPos = vertPos + 15;
                        ReportText.DrawReportPageText(scanItemImageDesc, LeftMargin + PageColumn[0], (int)vertPos, 10, ref ReportPage);
                        ReportText.DrawReportPageText(scanItemTypeDesc, LeftMargin + PageColumn[1], (int)vertPos, 10, ref ReportPage);
                        if (scanItem.ItemType == DV_IMAGE_DATA_TYPE)
                        {
                            ReportText.DrawReportPageText(scanItemSanDataOutput, LeftMargin + PageColumn[3], (int)vertPos, 10, ref ReportPage);
                            // The picture's top-left corner is at column 4 on the row's line, and
                            // the next row starts below the picture's full height.
                            DrawPicture(scanItem.ImageData,
                                new System.Windows.Rect(LeftMargin + PageColumn[4], vertPos,  DV_IMAGE_WIDTH, DV_IMAGE_HEIGHT),
                                ref ReportPage);
                            vertPos = vertPos + DV_IMAGE_HEIGHT;

                        }
                        else
                        {

                            ReportText.DrawReportPageText(scanItemSanDataOutput, LeftMargin + PageColumn[3], (int)vertPos, 10, ref ReportPage);
                            ReportText.DrawReportPageText(scanItemLength, LeftMargin + PageColumn[2], (int)vertPos, 10, ref ReportPage);
                            ReportText.DrawReportPageSpecialChars(scanItemRawData, LeftMargin + PageColumn[4], (int)vertPos,
                                10, ref ReportPage, maxScanDataLength);
                            // Text rows move down by the measured paragraph height.
                            vertPos += itemSize;

                        }
                    }

                    // Marks that a row was drawn, so any later piece of the same split item leaves
                    // the time and length blank.
                    paraDescDisplayed = true;
                }

                // A false result ends the report. A split item with pieces left has not moved
                // currentItemIndex, so it keeps the result true.
                if (currentItemIndex < itemCount)
                    MorePages = true;
                else MorePages = false;
                totPages += 1;
                // The filled data table is added to the flow document only after the page's rows
                // are in it.
                if (flowDocType == true)
                {
                    flowDocument.Blocks.Add(flowTable);
                }
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
                MorePages = false;
            }
            return MorePages;

        }

        /// <summary>
        /// Writes the report to a CSV file and returns RESULT_SUCCESS, or RESULT_FAIL after logging
        /// any exception. DocInitPage must have run first, since the item rows come from its
        /// enumerator.
        /// </summary>
        public int SaveCSVReport(string filename)
        {
            int scanItemCount = 0;

            try
            {
                StreamWriter sw = new StreamWriter(filename);

                // The title block gives one label,value line per header field, then one line of
                // column titles.
                if (csvTitleRowVisable)
                {
                    sw.WriteLine(resourceInfoObj.title[1]);
                    sw.WriteLine(resourceInfoObj.title[2] + "," + dataViewRptInfo.ModelNumber);
                    sw.WriteLine(resourceInfoObj.title[3] + "," + dataViewRptInfo.SerialNumber);
                    sw.WriteLine(resourceInfoObj.title[4] + "," + dataViewRptInfo.FirmwareVersion);
                    sw.WriteLine(resourceInfoObj.title[5] + "," + dataViewRptInfo.ConfigName);
                    sw.WriteLine(resourceInfoObj.title[6] + "," + dataViewRptInfo.PlugInName);
                    sw.WriteLine(resourceInfoObj.title[7] + "," + dataViewRptInfo.SessionStart);
                    sw.WriteLine(resourceInfoObj.title[8] + "," + dataViewRptInfo.Mode);
                    sw.WriteLine(resourceInfoObj.title[9] + "," + dataViewRptInfo.TotalScans.ToString());
                    // Only the first four column titles are written, matching the four fields on
                    // each item line.
                    sw.WriteLine(dataViewRptInfo.GroupTitle[0] + "," + dataViewRptInfo.GroupTitle[1] + "," + dataViewRptInfo.GroupTitle[2] + "," + dataViewRptInfo.GroupTitle[3]);
                }

                scanItemCount = 0;
                // Reads the enumerator set in DocInitPage, so only the items chosen for the report
                // type are written. It is reset first, so a second save writes the items again.
                queryScans.Reset();
                while (queryScans.MoveNext())
                {
                    DataViewInfo scanItem = (DataViewInfo)(queryScans.Current);
                    // Each line holds the time, the numeric ItemType, the length and
                    // SanDataOutput. The drawn report shows ItemMode in the mode column instead of
                    // SanDataOutput.
                    sw.WriteLine(scanItem.ItemTime + "," + scanItem.ItemType.ToString() +
                                    "," + scanItem.ItemLength + "," + scanItem.SanDataOutput);
                    scanItemCount += 1;
                }

                sw.Close();

            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            // Returning here skips the success return, so callers can tell a failed save from a
            // complete one.
            return (ReporterUtil.RESULT_FAIL);
            }

            return (ReporterUtil.RESULT_SUCCESS);

        }

    }
}
