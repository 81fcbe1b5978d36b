/*
 * Builds a staging report of scanner entries in one of three forms: fixed pages, a flow document,
 * or a CSV file. DocInitPage must run first. It resets the counters and group keys, sorts the
 * entries, counts the distinct groups, and takes one enumerator that later CreatePage calls share.
 * Each CreatePage call draws a header and up to ten rows, and returns whether entries remain. A
 * row that repeats the previous row's serial, model and manufacture date is drawn without those
 * three columns, so each group shows them once. SaveCSVReport reruns the sorted query from the
 * start and writes every entry as one comma-separated line.
 */
using System;
using System.IO;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MeltaLor;
using System.Drawing;

namespace EvraLin
{
    /// <summary>
    /// All state lives in fields between calls, so one instance builds one report at a time. The
    /// info setters come first, then DocInitPage, then either repeated CreatePage calls or
    /// SaveCSVReport.
    /// </summary>
    public class StagingReport : Report
    {
        private const int MAX_PAGE_WIDTH = 850;
        private const int MAX_PAGE_HEIGHT = 850;
        /// <summary>
        /// Column x offsets, each added to LeftMargin when fixed-page text is drawn. DocInitPage
        /// copies them into PageColumn in this order, so the seventh column starts at LeftMargin +
        /// 765.
        /// </summary>
        private const int PAGE_COLUMN0_POS = 5;
        private const int PAGE_COLUMN1_POS = 180;
        private const int PAGE_COLUMN2_POS = 300;
        private const int PAGE_COLUMN3_POS = 380;
        private const int PAGE_COLUMN4_POS = 480;
        private const int PAGE_COLUMN5_POS = 610;
        private const int PAGE_COLUMN6_POS = 765;
        /// <summary>
        /// Counts rows, not groups, so a group of twelve entries spans two pages.
        /// </summary>
        private const int NUM_LINES_PER_PAGE = 10;
        private const int MAX_PAGE_COLS = 7;
        private const int TEXT_INDENT = 20;

        //Input Parameters
        private Scanner scannerObj = null;      //Scanner object is an unused parameter

        private ResourceInfo resourceInfoObj = new ResourceInfo();
        private System.Collections.Hashtable tblBarcodesPerPage = new System.Collections.Hashtable();
        private System.Collections.Hashtable ConfigParamBarcodes = new System.Collections.Hashtable();
        private BarcodeGenerator barcodeGenerator = new BarcodeGenerator();

        //Data objects
        private ScannerInfo scannerInfoObj = new ScannerInfo();
        /// <summary>
        /// Replaced by SetStagingReportInfo. Its StagingScannerList supplies every row, and
        /// GroupTitle indices 0 to 6 are the seven column titles.
        /// </summary>
        private StagingReportInfo stagingRptInfo = new StagingReportInfo();
        private SummaryReportInfo summaryRptInfo = new SummaryReportInfo();

        /// <summary>
        /// A deferred LINQ query: each GetEnumerator call sorts StagingScannerList again as it
        /// stands at that moment.
        /// </summary>
        IEnumerable<ScannerStagingInfo> queryStagingScannerList;
        /// <summary>
        /// Shared by successive CreatePage calls, so each page resumes after the last row drawn on
        /// the previous page. SaveCSVReport replaces it with a fresh enumerator.
        /// </summary>
        System.Collections.IEnumerator queryScanners;

        //Counters
        private int count = 0;
        /// <summary>
        /// Pages produced since DocInitPage; it rises once per CreatePage call.
        /// </summary>
        private int totPages = 0;

        //Control variables & flags
        private bool MorePages = true;
        /// <summary>
        /// Serial, model and manufacture date of the group being drawn; a row opens a new group
        /// when any of the three differs. DocInitPage starts its counting pass with "[-]" and then
        /// sets all three to empty strings for CreatePage.
        /// </summary>
        private string sSereialNo = "[-]";
        private string sModelNo = "[-]";
        private string sMfgDate = "[-]";

        /// <summary>
        /// Set for each row by CreatePage. When it is false, that row leaves the serial, model and
        /// manufacture date columns blank.
        /// </summary>
        private bool newGroup = true;
        private string MfgDateString = "";
        private string DateTimeString = "";

        //Page settings
        private int[] PageColumn = new int[MAX_PAGE_COLS];
        private int LinesPerPage;

        private int TotalPages;
        /// <summary>
        /// Number of raw entries in StagingScannerList, duplicates included. CreatePage stops
        /// asking for pages once count reaches it.
        /// </summary>
        private int scannerCount;
        /// <summary>
        /// Number of distinct serial/model/manufacture-date groups, shown as the scanner total on
        /// fixed pages and in the CSV.
        /// </summary>
        private int TotalScanners;
        /// <summary>
        /// When true, SaveCSVReport writes six heading lines before the data rows.
        /// </summary>
        private bool csvTitleRowVisable = true;

        //Default Fonts - calculate with these for now
        private Font printFont = null;

        public StagingReport()
        {
            // Both fields are passed by ref, so the loader can replace them. A later
            // setResourceInfo or SetStagingReportInfo call overrides what was loaded here.
            LoadReportResources(GlobalEnumerations.ReportTypes.STAGING, ref resourceInfoObj, ref stagingRptInfo);
        }


        public void InitStagingReport()
        {
            InitReport();
        }

        /// <summary>
        /// Replaces the whole info object. Call it before DocInitPage, which reads its entry list
        /// and overwrites its SessionEndDate with the current time.
        /// </summary>
        public int SetStagingReportInfo(StagingReportInfo StagingRptInfo)
        {
            stagingRptInfo = StagingRptInfo;
            return ReporterUtil.RESULT_SUCCESS;
        }
        public StagingReportInfo GetStagingReportInfo()
        {
            return stagingRptInfo;
        }

        /// <summary>
        /// Supplies FilePrintDate and ScannerName, which the headers and the CSV read.
        /// </summary>
        public int SetSummaryInfo(SummaryReportInfo SummaryRptInfo)
        {
            summaryRptInfo = SummaryRptInfo;
            return ReporterUtil.RESULT_SUCCESS;
        }
        public SummaryReportInfo GetSummaryInfo()
        {
            return summaryRptInfo;
        }

        /// <summary>
        /// Replaces the resources whose title entries 1 to 5 and logo stream every header reads.
        /// </summary>
        public int setResourceInfo(ResourceInfo resInfoObj)
        {
            resourceInfoObj = resInfoObj;
            return ReporterUtil.RESULT_SUCCESS;
        }
        public ResourceInfo GetResourceInfo()
        {
            return resourceInfoObj;
        }

        //This GenerateFixedDocumentReport is needed because GenerateReport (without ScannerObj)
        //is already defined in the parent class, Report.
        public System.Windows.Documents.FixedDocument GenerateFixedDocumentReport(Scanner ScannerObj)
        {
            this.scannerObj = ScannerObj;
            return GenerateFixedDocumentReport();
        }
        public bool CSVTitleRowVisable
        {
            get { return csvTitleRowVisable; }
            set { csvTitleRowVisable = value; }
        }


        //Called once per document, independently of the actual page generation
        public override void DocInitPage()
        {
            totPages = 0;

            PageColumn[0] = PAGE_COLUMN0_POS;
            PageColumn[1] = PAGE_COLUMN1_POS;
            PageColumn[2] = PAGE_COLUMN2_POS;
            PageColumn[3] = PAGE_COLUMN3_POS;
            PageColumn[4] = PAGE_COLUMN4_POS;
            PageColumn[5] = PAGE_COLUMN5_POS;
            PageColumn[6] = PAGE_COLUMN6_POS;
            LinesPerPage = NUM_LINES_PER_PAGE;

            // The session end shown in every header is the moment the document starts; any value
            // the caller set is replaced.
            stagingRptInfo.SessionEndDate = System.DateTime.Now;
            // count tracks rows drawn across all pages and decides MorePages, so it must restart
            // at zero for each document.
            count = 0;

            // Sentinel keys for the counting pass below. The first sorted entry counts as a group
            // unless all three of its fields equal "[-]".
            sSereialNo = "[-]";
            sModelNo = "[-]";
            sMfgDate = "[-]";
            newGroup = true;

            TotalPages = (int)Math.Ceiling((double)scannerCount / (double)LinesPerPage);

            printFont = new Font(DEFAULT_FONT_TYPE_1, 12, System.Drawing.FontStyle.Regular);

            // Sorts ascending by model, then serial, then the manufacture date string; only the
            // last key, the timestamp, is descending, so the newest entry of a group comes first.
            // Equal triples end up adjacent, and both the group count below and the row grouping
            // in CreatePage rely on that.
            queryStagingScannerList = from ScannerStagingInfo scannerData in stagingRptInfo.StagingScannerList.Cast<ScannerStagingInfo>()
                                       orderby scannerData.modelNumber, scannerData.serialNumber, scannerData.DateofManufacture, scannerData.DateTimeStamp descending
                                       select scannerData;
            // Taken before the counting loop. The foreach gets its own enumerator, so this one
            // still starts at the first entry.
            queryScanners = queryStagingScannerList.GetEnumerator();

            int modelCount = 0;
            // Counts groups by comparing each entry with the one before it. Example: sorted
            // triples (M1,S1,d), (M1,S1,d), (M1,S2,d) give 2, because only the first and third
            // differ from their predecessor.
            foreach (ScannerStagingInfo e1 in queryStagingScannerList)
            {
                if (e1.serialNumber != sSereialNo || e1.modelNumber != sModelNo || e1.DateofManufacture != sMfgDate)
                {
                    modelCount++;
                    sSereialNo = e1.serialNumber;
                    sModelNo = e1.modelNumber;
                    sMfgDate = e1.DateofManufacture;
                }
            }
            TotalScanners = modelCount;
            // Raw entry count, duplicates included; for the example above it is 3, against a
            // TotalScanners of 2.
            scannerCount = (int)stagingRptInfo.StagingScannerList.Count;

            // Starting keys for CreatePage. Its first row opens a new group unless that entry's
            // serial, model and manufacture date are all empty strings.
            sSereialNo = "";
            sModelNo = "";
            sMfgDate = "";
            return;
        }

        /// <summary>
        /// Fixed-page header: the logo top right, the title at 20 points, then two label/value rows
        /// at TopMargin+40 and +60. Labels sit at LeftMargin and LeftMargin+500, and each value
        /// follows 120 or 100 further right.
        /// </summary>
        private void DrawPageHeader(FixedPage ReportPage)
        {
            Typeface typefaceText = new Typeface(new System.Windows.Media.FontFamily(DEFAULT_FONT_TYPE_2), System.Windows.FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);

            //Add logo to page
            try
            {
                if (DisplayLogo)
                {
					// A 50x50 box whose right edge lies RightMargin in from the page edge. On an
					// 850-wide page with RightMargin 50, it spans x 750 to 800.
					Rect imageHolder = new Rect(ReportPage.Width - (RightMargin + 50), TopMargin, 50, 50);
					// The same stream is drawn on every page, so it is rewound to the start before
					// each read.
					this.resourceInfoObj.LogoBitmapStream.Seek(0, SeekOrigin.Begin);
					DrawPicture(this.resourceInfoObj.LogoBitmapStream, imageHolder, ref ReportPage);
                }
            }
            catch (Exception ex)
            {
                // A logo failure is only logged; the separate try below still draws the header
                // text.
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_LOGO_FILE_DISPLAY], ex);
            }

            try
            {
                ReportText.DrawReportPageText(resourceInfoObj.title[1], LeftMargin, TopMargin, 20/*fontSize*/, ref ReportPage);

                ReportText.DrawReportPageText(resourceInfoObj.title[2], LeftMargin, TopMargin + 40, 12/*fontSize*/, FontWeights.Bold, ref ReportPage);
                ReportText.DrawReportPageText(summaryRptInfo.FilePrintDate, LeftMargin + 120, TopMargin + 40, 12/*fontSize*/, ref ReportPage);

                ReportText.DrawReportPageText(resourceInfoObj.title[3], LeftMargin, TopMargin + 60, 12/*fontSize*/, FontWeights.Bold, ref ReportPage);
                // Session start and end form one string of short dates and times in the current
                // culture.
                ReportText.DrawReportPageText(reportResources[RES_ID_STAGING_REPORT_SESSION_START_DESC] + stagingRptInfo.SessionStartDate.ToShortDateString() + " " + stagingRptInfo.SessionStartDate.ToShortTimeString() + " "
                    + reportResources[RES_ID_STAGING_REPORT_SESSION_END_DESC] + stagingRptInfo.SessionEndDate.ToShortDateString() + " " + stagingRptInfo.SessionEndDate.ToShortTimeString(), LeftMargin + 120, TopMargin + 60, 12/*fontSize*/, ref ReportPage);

                ReportText.DrawReportPageText(resourceInfoObj.title[4], LeftMargin + 500, TopMargin + 40, 12/*fontSize*/, FontWeights.Bold, ref ReportPage);
                // Shows the distinct group count, not the raw entry count.
                ReportText.DrawReportPageText(TotalScanners.ToString(), LeftMargin + 600, TopMargin + 40, 12/*fontSize*/, ref ReportPage);

                ReportText.DrawReportPageText(resourceInfoObj.title[5], LeftMargin + 500, TopMargin + 60, 12/*fontSize*/, FontWeights.Bold, ref ReportPage);
                ReportText.DrawReportPageText(stagingRptInfo.errors, LeftMargin + 600, TopMargin + 60, 12/*fontSize*/, ref ReportPage);
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_REPORT_TITLE], ex);
            }
        }

        /// <summary>
        /// Flow-document counterpart of DrawPageHeader. It writes the title with the scanner name,
        /// then builds a five-column table (widths 200, 400, 100, 100, 200) that holds the logo and
        /// the label/value cells. Each drawn height is added to ContentHeight.
        /// </summary>
        public void DrawFlowPageHeader()
        {
            ReportText.DrawFlowTextLine(resourceInfoObj.title[1] + summaryRptInfo.ScannerName, TEXT_INDENT);
            ContentHeight += ReportText.MeasureText((int)ReportText.FONT_SIZES.HEADER);

            flowTable = new Table();
            //Enable borders to see table borders
            flowTable.BorderBrush = System.Windows.Media.Brushes.White;
            flowTable.BorderThickness = new Thickness(1);

            TableRowGroup rowg = new TableRowGroup();
            flowTable.RowGroups.Add(rowg);

            TableRow row = new TableRow();
            // Each new table holds one row group, so RowGroups[curPage] resolves only while
            // curPage is 0.
            flowTable.RowGroups[curPage].Rows.Add(row);

            TableColumn col0 = new TableColumn();
            col0.Width = new GridLength(200);
            flowTable.Columns.Add(col0);

            // One empty cell is added per column, five in all, before any text is drawn into a
            // column index.
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn col1 = new TableColumn();
            col1.Width = new GridLength(400);
            flowTable.Columns.Add(col1);

            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn col2 = new TableColumn();
            col2.Width = new GridLength(100);
            flowTable.Columns.Add(col2);

            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
            TableColumn col3 = new TableColumn();
            col3.Width = new GridLength(100);
            flowTable.Columns.Add(col3);

            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
            TableColumn col4 = new TableColumn();
            col4.Width = new GridLength(200);
            flowTable.Columns.Add(col4);

            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            // The text calls below name only a row and a column, not a table, so this assignment
            // must come before them.
            ReportText.FlowTable = flowTable;

            Rect imageHolder = new Rect((LeftMargin + 500), TopMargin, 50, 50);
            if (DisplayLogo)
            {
                this.resourceInfoObj.LogoBitmapStream.Seek(0, SeekOrigin.Begin);
                DrawPicture(this.resourceInfoObj.LogoBitmapStream, imageHolder, 0, 4, flowTable);
            }
            // The 50-unit logo height is counted whether or not a logo is shown.
            ContentHeight += (int)imageHolder.Height;
            try
            {
                // A blank line goes into each of the five header columns before the label/value
                // pairs, and one normal line height is counted for it.
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE,
                    (int)ReportText.FONT_SIZES.NORMAL,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.FIELD);
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE,
                    (int)ReportText.FONT_SIZES.NORMAL,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.UPDATE_RESULT);
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE,
                    (int)ReportText.FONT_SIZES.NORMAL,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.MODEL_NUMBER);
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE,
                    (int)ReportText.FONT_SIZES.NORMAL,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.MFG_DATE);
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE,
                    (int)ReportText.FONT_SIZES.NORMAL,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.FIRMWARE_VERSION);
                ContentHeight += ReportText.MeasureText((int)ReportText.FONT_SIZES.NORMAL);

                ReportText.DrawFlowTextLine(resourceInfoObj.title[2],
                    (int)ReportText.FONT_SIZES.NORMAL,
                    FontWeights.Bold,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.FIELD);
                ReportText.DrawFlowTextLine(System.DateTime.Now.ToString(), (int)ReportText.FONT_SIZES.NORMAL,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.UPDATE_RESULT);
                ReportText.DrawFlowTextLine(resourceInfoObj.title[3], (int)ReportText.FONT_SIZES.NORMAL,
                    FontWeights.Bold,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.FIELD);
                // The session cell repeats title[3] ahead of the start and end text, while the
                // bare label is also drawn in the first column.
                ReportText.DrawFlowTextLine(resourceInfoObj.title[3] +
                    reportResources[RES_ID_STAGING_REPORT_SESSION_START_DESC] + stagingRptInfo.SessionStartDate.ToShortDateString() + " " + stagingRptInfo.SessionStartDate.ToShortTimeString() + " "
                    + reportResources[RES_ID_STAGING_REPORT_SESSION_END_DESC] + stagingRptInfo.SessionEndDate.ToShortDateString() + " " + stagingRptInfo.SessionEndDate.ToShortTimeString(),
                    (int)ReportText.FONT_SIZES.NORMAL,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.UPDATE_RESULT);

                ReportText.DrawFlowTextLine(resourceInfoObj.title[4], (int)ReportText.FONT_SIZES.NORMAL,
                    FontWeights.Bold,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.MODEL_NUMBER);
                // The flow header shows the raw entry count, where the fixed-page header and the
                // CSV show the distinct group count.
                ReportText.DrawFlowTextLine(scannerCount.ToString(), (int)ReportText.FONT_SIZES.NORMAL,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.MFG_DATE);


                ReportText.DrawFlowTextLine(resourceInfoObj.title[5],
                    (int)ReportText.FONT_SIZES.NORMAL,
                    FontWeights.Bold,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.MODEL_NUMBER);
                ReportText.DrawFlowTextLine(stagingRptInfo.errors, (int)ReportText.FONT_SIZES.NORMAL,
                    (int)ReportText.HEADER_ROWS.FIRST_HEADER, (int)ReportText.COLUMNS.MFG_DATE);

                // The table joins the document only when every header call succeeds. If any call
                // throws, the exception is logged and the table is left out.
                flowDocument.Blocks.Add(flowTable);
            }
            catch (Exception headerException)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + headerException.ToString(), headerException);
            }
        }

        //Main report code
        public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
        {
            // Always cleared: even with no entries, the page carries its header.
            isEmpty = false;

            try
            {
                // Fixed-page vertical cursor, starting 90 below the top margin, beneath the
                // header's second row at +60.
                float curPos = TopMargin + 90;
                int lineCount = 0;
                // Rows drawn on this page, capped at LinesPerPage.
                int curCount = 0;

                if (FlowDocType)
                {
                    // ContentHeight restarts at zero for each page and grows with every header and
                    // row height drawn below.
                    ContentHeight = 0;
                    DrawFlowPageHeader();

                    // Column-title table of seven columns: 125+125+80+100+150+150+180 = 910, the
                    // same length as the rules drawn above and below it.
                    Table titleTable = new Table();
                    //Enable borders to see table borders
                    titleTable.BorderBrush = System.Windows.Media.Brushes.White;
                    titleTable.BorderThickness = new Thickness(1);

                    TableRowGroup rowg = new TableRowGroup();
                    titleTable.RowGroups.Add(rowg);

                    TableRow row = new TableRow();
                    titleTable.RowGroups[curPage].Rows.Add(row);

                    TableColumn col0 = new TableColumn();
                    col0.Width = new GridLength(125);
                    titleTable.Columns.Add(col0);
                    TableColumn col1 = new TableColumn();
                    col1.Width = new GridLength(125);
                    titleTable.Columns.Add(col1);
                    TableColumn col2 = new TableColumn();
                    col2.Width = new GridLength(80);
                    titleTable.Columns.Add(col2);
                    TableColumn col3 = new TableColumn();
                    col3.Width = new GridLength(100);
                    titleTable.Columns.Add(col3);
                    TableColumn col4 = new TableColumn();
                    col4.Width = new GridLength(150);
                    titleTable.Columns.Add(col4);
                    TableColumn col5 = new TableColumn();
                    col5.Width = new GridLength(150);
                    titleTable.Columns.Add(col5);
                    TableColumn col6 = new TableColumn();
                    col6.Width = new GridLength(180);
                    titleTable.Columns.Add(col6);

                    // One cell per column, so each of the seven GroupTitle entries has a cell to
                    // go into.
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    titleTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                    ReportText.FlowTable = titleTable;
                    ReportText.DrawHorizLine(910);
                    ReportText.DrawFlowTextLine(stagingRptInfo.GroupTitle[0], (int)ReportText.FONT_SIZES.NORMAL,
                        FontWeights.Bold,
                        (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.FIELD);
                    ReportText.DrawFlowTextLine(stagingRptInfo.GroupTitle[1], (int)ReportText.FONT_SIZES.NORMAL,
                        FontWeights.Bold,
                        (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.UPDATE_RESULT);
                    ReportText.DrawFlowTextLine(stagingRptInfo.GroupTitle[2], (int)ReportText.FONT_SIZES.NORMAL,
                        FontWeights.Bold,
                        (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.MODEL_NUMBER);
                    ReportText.DrawFlowTextLine(stagingRptInfo.GroupTitle[3], (int)ReportText.FONT_SIZES.NORMAL,
                        FontWeights.Bold,
                        (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.MFG_DATE);
                    ReportText.DrawFlowTextLine(stagingRptInfo.GroupTitle[4], (int)ReportText.FONT_SIZES.NORMAL,
                        FontWeights.Bold,
                        (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.FIRMWARE_VERSION);
                    ReportText.DrawFlowTextLine(stagingRptInfo.GroupTitle[5], (int)ReportText.FONT_SIZES.NORMAL,
                        FontWeights.Bold,
                        (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.CONFIG_VERSION);
                    ReportText.DrawFlowTextLine(stagingRptInfo.GroupTitle[6], (int)ReportText.FONT_SIZES.NORMAL,
                        FontWeights.Bold,
                        (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.ACTIVITY);

                    flowDocument.Blocks.Add(titleTable);
                    ReportText.DrawHorizLine(910);
                    ContentHeight += ReportText.MeasureText((int)ReportText.FONT_SIZES.NORMAL);

                    // The title row counts as the first flow line of the page.
                    lineCount++;
                }
                else
                {
                    // Fixed layout: the header, a rule at TopMargin+90, column titles at +110, and
                    // a second rule at +135, under which the rows start.
                    DrawPageHeader(ReportPage);
                    ReportText.DrawReportLine(LeftMargin, (int)curPos, (int)(ReportPage.Width - RightMargin), (int)curPos,
                        ref ReportPage);
                    curPos = curPos + 20;

                    ReportText.DrawReportPageText(stagingRptInfo.GroupTitle[0], LeftMargin + PageColumn[0], (int)curPos, 12/*fontSize*/, FontWeights.Bold,
                        ref ReportPage);
                    ReportText.DrawReportPageText(stagingRptInfo.GroupTitle[1], LeftMargin + PageColumn[1], (int)curPos, 12/*fontSize*/, FontWeights.Bold,
                        ref ReportPage);
                    ReportText.DrawReportPageText(stagingRptInfo.GroupTitle[2], LeftMargin + PageColumn[2], (int)curPos, 12/*fontSize*/, FontWeights.Bold,
                        ref ReportPage);
                    ReportText.DrawReportPageText(stagingRptInfo.GroupTitle[3], LeftMargin + PageColumn[3], (int)curPos, 12/*fontSize*/, FontWeights.Bold,
                        ref ReportPage);
                    ReportText.DrawReportPageText(stagingRptInfo.GroupTitle[4], LeftMargin + PageColumn[4], (int)curPos, 12/*fontSize*/, FontWeights.Bold,
                        ref ReportPage);
                    ReportText.DrawReportPageText(stagingRptInfo.GroupTitle[5], LeftMargin + PageColumn[5], (int)curPos, 12/*fontSize*/, FontWeights.Bold,
                        ref ReportPage);
                    ReportText.DrawReportPageText(stagingRptInfo.GroupTitle[6], LeftMargin + PageColumn[6], (int)curPos, 12/*fontSize*/, FontWeights.Bold,
                        ref ReportPage);

                    curPos = curPos + 25;
                    ReportText.DrawReportLine(LeftMargin, (int)curPos, (int)(ReportPage.Width - RightMargin), (int)curPos,
                        ref ReportPage);
                }

                // curCount is tested first so MoveNext is not called once the page is full.
                // Otherwise the entry it advanced to would never be drawn, because the next page
                // continues from the enumerator's position.
                while ((curCount < LinesPerPage) && queryScanners.MoveNext())
                {
                    ScannerStagingInfo item = (ScannerStagingInfo)queryScanners.Current;

                    // Consecutive entries with the same serial, model and manufacture date form
                    // one group. The keys survive between calls, so a group that continues onto
                    // the next page starts that page without these three columns.
                    if ((item.serialNumber == sSereialNo) && (item.modelNumber == sModelNo) && (item.DateofManufacture == sMfgDate))
                    {
                        newGroup = false;
                    }
                    else
                    {
                        sSereialNo = item.serialNumber;
                        sModelNo = item.modelNumber;
                        sMfgDate = item.DateofManufacture;
                        newGroup = true;
                    }

                    // The timestamp as a current-culture short date and short time, using the "d"
                    // and "t" standard formats.
                    DateTimeString = item.DateTimeStamp.ToString("d", DateTimeFormatInfo.CurrentInfo) + " " + item.DateTimeStamp.ToString("t", DateTimeFormatInfo.CurrentInfo);

                    MfgDateString = "";
                    DateTime mfgDate;
                    // TryParse uses the current culture. An unparsable manufacture date leaves the
                    // column empty on the page, whereas the CSV writes the raw string.
                    if (DateTime.TryParse(item.DateofManufacture, out mfgDate))
                    {
                        MfgDateString = mfgDate.ToString(reportResources[RES_ID_REPORT_DATETIME_FORMAT]);
                    }
                    else
                    {
                        MfgDateString = "";
                    }

                    if (FlowDocType)
                    {
                        // Each entry gets its own seven-column table with the title table's
                        // widths, so its cells line up under the column titles.
                        flowTable = new Table();
                        //Enable borders to see table borders
                        flowTable.BorderBrush = System.Windows.Media.Brushes.White;
                        flowTable.BorderThickness = new Thickness(1);

                        TableRowGroup rowg = new TableRowGroup();
                        flowTable.RowGroups.Add(rowg);
                        TableRow row = new TableRow();
                        flowTable.RowGroups[curPage].Rows.Add(row);

                        TableColumn col0 = new TableColumn();
                        col0.Width = new GridLength(125);
                        flowTable.Columns.Add(col0);
                        TableColumn col1 = new TableColumn();
                        col1.Width = new GridLength(125);
                        flowTable.Columns.Add(col1);
                        TableColumn col2 = new TableColumn();
                        col2.Width = new GridLength(80);
                        flowTable.Columns.Add(col2);
                        TableColumn col3 = new TableColumn();
                        col3.Width = new GridLength(100);
                        flowTable.Columns.Add(col3);
                        TableColumn col4 = new TableColumn();
                        col4.Width = new GridLength(150);
                        flowTable.Columns.Add(col4);
                        TableColumn col5 = new TableColumn();
                        col5.Width = new GridLength(150);
                        flowTable.Columns.Add(col5);
                        TableColumn col6 = new TableColumn();
                        col6.Width = new GridLength(180);
                        flowTable.Columns.Add(col6);

                        ReportText.FlowTable = flowTable;

                        // A second row is appended, but the cells below go into Rows[0], the row
                        // added just after the row group.
                        flowTable.RowGroups[curPage].Rows.Add(new TableRow());
                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                        // A blank line and its height come before the entry's cells.
                        ReportText.DrawFlowTextLine(" ", (int)ReportText.FONT_SIZES.NORMAL);
                        ContentHeight += ReportText.MeasureText((int)ReportText.FONT_SIZES.NORMAL);

                        if (newGroup)
                        {
                            // No rule is drawn before the very first row of the report. count is
                            // cumulative, so a new group at the top of a later page still gets
                            // one.
                            if (count != 0)
                            {
                                ReportText.DrawHorizLine(910);
                            }

                            // Serial, model and manufacture date appear only on a group's first
                            // row; later rows fill only the last four columns.
                            ReportText.DrawFlowTextLine(ReportText.TrimString(item.serialNumber, 32), (int)ReportText.FONT_SIZES.SMALL,
                                (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.FIELD);
                            ReportText.DrawFlowTextLine(ReportText.TrimString(item.modelNumber, 18), (int)ReportText.FONT_SIZES.SMALL,
                                (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.UPDATE_RESULT);
                            ReportText.DrawFlowTextLine(ReportText.TrimString(MfgDateString, 15), (int)ReportText.FONT_SIZES.SMALL,
                                (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.MODEL_NUMBER);
                        }

                        ReportText.DrawFlowTextLine(ReportText.TrimString(DateTimeString, 22), (int)ReportText.FONT_SIZES.SMALL,
                            (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.MFG_DATE);
                        ReportText.DrawFlowTextLine(ReportText.TrimString(item.FirmwareVersion, 18), (int)ReportText.FONT_SIZES.SMALL,
                            (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.FIRMWARE_VERSION);
                        ReportText.DrawFlowTextLine(ReportText.TrimString(item.ConfigFileName, 25), (int)ReportText.FONT_SIZES.SMALL,
                            (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.CONFIG_VERSION);
                        ReportText.DrawFlowTextLine(ReportText.TrimString(item.Activity, 28), (int)ReportText.FONT_SIZES.SMALL,
                            (int)ReportText.HEADER_ROWS.FIRST_ROW, (int)ReportText.COLUMNS.ACTIVITY);

                        flowDocument.Blocks.Add(flowTable);
                        ContentHeight += ReportText.MeasureText((int)ReportText.FONT_SIZES.SMALL);

                        // A trailing blank line follows each entry and is counted into
                        // ContentHeight like the row itself.
                        ReportText.DrawFlowTextLine(" ", (int)ReportText.FONT_SIZES.SMALL,
                            lineCount, (int)ReportText.COLUMNS.FIELD);
                        ContentHeight += ReportText.MeasureText((int)ReportText.FONT_SIZES.SMALL);
                        lineCount++;
                    }
                    else     //Plain non-flow layout
                    {
                        // Each row takes 15 above and 15 below its text, plus 15 more (5 and 10
                        // around the rule) when it opens a group after the report's first row.
                        // Measured from the +135 rule, ten separated rows end at most at
                        // TopMargin+585, since 10 × 45 = 450.
                        curPos = curPos + 15;
                        if (newGroup)
                        {
                            if (count != 0)
                            {
                                curPos = curPos + 5;
                                ReportText.DrawReportLine(LeftMargin, (int)curPos, (int)(ReportPage.Width - RightMargin), (int)curPos,
                                    ref ReportPage);
                                curPos = curPos + 10;
                            }
                            // Fixed-page text is 10 points, with its own trim limits, such as 23
                            // characters for the serial against 32 in flow mode.
                            ReportText.DrawReportPageText(ReportText.TrimString(item.serialNumber, 23), LeftMargin + PageColumn[0], (int)curPos, 10/*fontSize*/, ref ReportPage);
                            ReportText.DrawReportPageText(ReportText.TrimString(item.modelNumber, 17), LeftMargin + PageColumn[1], (int)curPos, 10/*fontSize*/, ref ReportPage);
                            ReportText.DrawReportPageText(ReportText.TrimString(MfgDateString, 15), LeftMargin + PageColumn[2], (int)curPos, 10/*fontSize*/, ref ReportPage);
                        }

                        ReportText.DrawReportPageText(ReportText.TrimString(DateTimeString, 22), LeftMargin + PageColumn[3], (int)curPos, 10/*fontSize*/, ref ReportPage);
                        ReportText.DrawReportPageText(ReportText.TrimString(item.FirmwareVersion, 17), LeftMargin + PageColumn[4], (int)curPos, 10/*fontSize*/, ref ReportPage);
                        ReportText.DrawReportPageText(ReportText.TrimString(item.ConfigFileName, 25), LeftMargin + PageColumn[5], (int)curPos, 10/*fontSize*/, ref ReportPage);
                        ReportText.DrawReportPageText(ReportText.TrimString(item.Activity, 28), LeftMargin + PageColumn[6], (int)curPos, 10/*fontSize*/, ref ReportPage);

                        curPos = curPos + 15;
                    }
                    // count is per document and curCount per page; both rise once per entry,
                    // whether or not the entry opened a group.
                    count++;
                    curCount++;
                }

                // More pages are wanted while the rows drawn so far trail the raw entry count.
                // With 23 entries, count is 20 after the second page, so the result is true. The
                // third page draws 3, count reaches 23, and the result is false. With no entries,
                // the first page already returns false.
                if (count < (scannerCount))
                { MorePages = true; }
                else
                {
                    MorePages = false;
                }

                totPages++;
                if (flowDocType)
                {
                    flowDocument.Blocks.Add(flowTable);
                }
            }
            catch (Exception ex)
            {
                // After an error no further page is asked for.
                ReporterUtil.LogError(ex.ToString(), ex);
                MorePages = false;
            }

            return MorePages;
        }

        /// <summary>
        /// Writes the report as CSV and returns RESULT_SUCCESS, or RESULT_FAIL after logging any
        /// exception. It needs the sorted query that DocInitPage builds; without it, the
        /// GetEnumerator call throws inside the try and the result is RESULT_FAIL.
        /// </summary>
        public int SaveCSVReport(String filename)
        {
            try
            {
                // A fresh enumerator restarts at the first sorted entry. It also replaces the one
                // CreatePage shares, so exporting between pages makes the next page start over.
                queryScanners = queryStagingScannerList.GetEnumerator();
                using (StreamWriter writer = new StreamWriter(@filename))
                {
                    // Six heading lines: the title, the print date, the session, the group count,
                    // the errors and the seven column titles. The session line puts its labels,
                    // dates and times in separate cells.
                    if (csvTitleRowVisable)
                    {
                        writer.WriteLine("" + resourceInfoObj.title[1]);
                        writer.WriteLine(resourceInfoObj.title[2] + "," + summaryRptInfo.FilePrintDate);
                        writer.WriteLine(resourceInfoObj.title[3] + "," + reportResources[RES_ID_STAGING_REPORT_SESSION_START_DESC] +
                            "," + stagingRptInfo.SessionStartDate.ToShortDateString() + "," + stagingRptInfo.SessionStartDate.ToShortTimeString() +
                            "," + reportResources[RES_ID_STAGING_REPORT_SESSION_END_DESC] + "," + stagingRptInfo.SessionEndDate.ToShortDateString() +
                            "," + stagingRptInfo.SessionEndDate.ToShortTimeString());
                        writer.WriteLine(resourceInfoObj.title[4] + "," + TotalScanners.ToString());
                        writer.WriteLine(resourceInfoObj.title[5] + "," + stagingRptInfo.errors);
                        writer.WriteLine(stagingRptInfo.GroupTitle[0] + "," + stagingRptInfo.GroupTitle[1] + "," + stagingRptInfo.GroupTitle[2] + "," + stagingRptInfo.GroupTitle[3] + "," + stagingRptInfo.GroupTitle[4]
                            + "," + stagingRptInfo.GroupTitle[5] + "," + stagingRptInfo.GroupTitle[6]);
                    }

                    int curCount = 0;
                    // Every entry is written with no grouping, so each line repeats the serial,
                    // model and manufacture date.
                    while (queryScanners.MoveNext())
                    {
                        ScannerStagingInfo item = (ScannerStagingInfo)queryScanners.Current;

                        DateTimeString = "";
                        DateTimeString = item.DateTimeStamp.ToShortDateString() + " " + item.DateTimeStamp.ToShortTimeString();

                        MfgDateString = "";
                        DateTime mfgDate;
                        if (DateTime.TryParse(item.DateofManufacture, out mfgDate))
                        {
                            MfgDateString = mfgDate.ToString(reportResources[RES_ID_REPORT_DATETIME_FORMAT]);
                        }
                        else
                        {
                            // Unlike the page layout, an unparsable manufacture date is kept as
                            // given.
                            MfgDateString = item.DateofManufacture;
                        }

                        // Values are written as they stand between commas, so each must be free of
                        // commas to keep seven columns per line.
                        writer.WriteLine(item.serialNumber + "," + item.modelNumber + "," + MfgDateString + "," + DateTimeString + "," + item.FirmwareVersion
                            + "," + item.ConfigFileName + "," + item.Activity);
                        curCount++;
                    }
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
                return ReporterUtil.RESULT_FAIL;
            }

            return ReporterUtil.RESULT_SUCCESS;
        }

    }
}
