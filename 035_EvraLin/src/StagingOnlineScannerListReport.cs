/*
 * Builds a scanner staging list report as fixed pages, as a flow document or as CSV text, each
 * drawn from one of two pairs of resource and staging data: an online pair and an offline pair.
 * IsOnlineList picks the pair for the getters, setters, headers and paging. DocInitPage resets an
 * enumerator over the chosen scanner list, and each CreatePage call then draws a header, a
 * six-column heading row and up to twelve scanner rows, returning whether scanners remain. The
 * paging state (queryScanners, count, scannerCount, totPages) lives in fields, so DocInitPage has
 * to run before the first CreatePage. The two CSV methods ignore IsOnlineList, each reads its own
 * fixed pair, and each replaces the same shared enumerator.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using MeltaLor;

namespace EvraLin
{
    /// <summary>
    /// Specialises the base Report with staging-list pages; margins, ReportText, flowDocument,
    /// curPage, DisplayLogo and the resource strings all come from the base class.
    /// </summary>
    public class StagingOnlineScannerListReport : EvraLin.Report
    {
        #region Private Constants
        private const int MAX_PAGE_WIDTH = 850;
        private const int MAX_PAGE_HEIGHT = 850;
        private const int PAGE_COLUMN0_POS = 50;
        private const int PAGE_COLUMN1_POS = 300;
        /// <summary>
        /// Also used by DocInitPage as the offset of the fourth page column, 450, which falls
        /// between the 350 and 600 offsets set beside it.
        /// </summary>
        private const int PAGE_COLUMN2_POS = 450;
        private const int PAGE_COLUMN3_POS = 520;
        private const int TEXT_INDENT = 20;             // Printing Text Indentation on Report
        /// <summary>
        /// Caps the scanner rows drawn per CreatePage call. It is also passed in the header and
        /// flow text calls in the argument slot that takes 20 for the title and 10 for data rows,
        /// so changing it changes both row count and that value.
        /// </summary>
        private const int NUM_LINES_PER_PAGE = 12;
        #endregion
        #region Private Data Members
        /// <summary>
        /// Expected page count derived from scannerCnt in DocInitPage; paging itself stops by
        /// comparing count with scannerCount, not by this value.
        /// </summary>
        private int TotalPages;

        private Scanner scannerObj;

        /// <summary>
        /// Online pair: loaded by the constructor when asked for the online list, and replaced
        /// through SetResourceInfo and SetStagingReportInfo while IsOnlineList is true.
        /// </summary>
        ResourceInfo resourceInfoObj = new ResourceInfo();
        StagingReportInfo stagingRptInfo = new StagingReportInfo();
        /// <summary>
        /// Offline pair: loaded by the constructor when asked for the offline list, and replaced
        /// through the same setters while IsOnlineList is false.
        /// </summary>
        ResourceInfo resourceOfflineInfoObj = new ResourceInfo();
        StagingReportInfo stagingOfflineRptInfo = new StagingReportInfo();

        /// <summary>
        /// Selects which pair every getter, setter, header and page method reads; it defaults to
        /// true and the constructor does not change it.
        /// </summary>
        bool _IsOnlineList = true;
        /// <summary>
        /// Number of scanners emitted since DocInitPage set it to 0; CreatePage compares it with
        /// scannerCount to decide whether another page follows.
        /// </summary>
        int count;

        /// <summary>
        /// Pages created since DocInitPage reset it; CreatePage adds one per call, including the
        /// call that draws the last rows.
        /// </summary>
        int totPages;

        /// <summary>
        /// Value CreatePage returns: true while scanners remain, false once they run out or an
        /// exception is caught.
        /// </summary>
        private bool MorePages = true;

        System.Drawing.Font printFont;

        int LinesPerPage;

        private Hashtable tblBarcodesPerPage = new Hashtable();
        private Hashtable ConfigParamBarcodes = new Hashtable();
        BarcodeGenerator barcodeGenerator = new BarcodeGenerator();
        ScannerInfo scannerInfoObj = new ScannerInfo();
        SummaryReportInfo summaryRptInfo = new SummaryReportInfo();
        /// <summary>
        /// Offsets from LeftMargin for the six fixed-page columns, filled by DocInitPage; only
        /// indexes 0 to 5 are ever set or read.
        /// </summary>
        private int[] PageColumn = new int[10];
        /// <summary>
        /// Per-row scratch for the formatted manufacture date, cleared before each row so a row
        /// whose date fails to parse never shows the previous row's date.
        /// </summary>
        private string MfgDateString = "";

        /// <summary>
        /// When true, both CSV methods write the title block and the column heading row before the
        /// data rows.
        /// </summary>
        private bool csvTitleRowVisable = true;
        /// <summary>
        /// One cursor shared by CreatePage and both CSV methods. DocInitPage and each CSV method
        /// replace it with a fresh enumerator. A CSV save runs it to the end, so CreatePage calls
        /// after a save get no rows until DocInitPage runs again.
        /// </summary>
        IEnumerator queryScanners;
        /// <summary>
        /// List count captured with the enumerator; the end-of-paging test uses it, whereas
        /// TotalPages uses scannerCnt.
        /// </summary>
        int scannerCount;
        #endregion

        #region Public Constructor

        /// <summary>
        /// Loads resources into just one pair, chosen by report type. IsOnlineList keeps its
        /// default of true, so an instance built with false still reads the online pair until
        /// IsOnlineList is set to false.
        /// </summary>
        public StagingOnlineScannerListReport(bool InitListOnline)
        {
            if (InitListOnline)
                this.LoadReportResources(MeltaLor.GlobalEnumerations.ReportTypes.StagingScannerListReport, ref resourceInfoObj, ref stagingRptInfo);
            else
                this.LoadReportResources(MeltaLor.GlobalEnumerations.ReportTypes.StagingOfflineScannerListReport, ref resourceOfflineInfoObj, ref stagingOfflineRptInfo);



        }

        public void InitScannerListReport()
        {
            this.InitReport();
        }

        /// <summary>
        /// Writes into whichever pair IsOnlineList selects and always returns RESULT_SUCCESS; the
        /// other pair is left as it was, so set IsOnlineList first to target it.
        /// </summary>
        public int SetStagingReportInfo(StagingReportInfo StagingRptInfo)
        {
            if (this.IsOnlineList)
            {
                this.stagingRptInfo = StagingRptInfo;
                return ReporterUtil.RESULT_SUCCESS;
            }
            else
            {
                this.stagingOfflineRptInfo = StagingRptInfo;
                return ReporterUtil.RESULT_SUCCESS;
            }
        }

        /// <summary>
        /// Returns the staging info of the pair IsOnlineList selects.
        /// </summary>
        public StagingReportInfo GetStagingReportInfo()
        {
            if (this.IsOnlineList)
            {
                return this.stagingRptInfo;
            }
            else
            {
                return this.stagingOfflineRptInfo;
            }
        }

        /// <summary>
        /// One summary object serves both modes; headers read its Hyperlink, FilePrintDate and
        /// ScannerName. The method always returns RESULT_SUCCESS.
        /// </summary>
        public int SetSummaryInfo(SummaryReportInfo SummaryRptInfo)
        {
            this.summaryRptInfo = SummaryRptInfo;
            return ReporterUtil.RESULT_SUCCESS;
        }

        public SummaryReportInfo GetSummaryInfo()
        {
            return this.summaryRptInfo;
        }

        /// <summary>
        /// Like SetStagingReportInfo, replaces only the resources of the selected pair and always
        /// returns RESULT_SUCCESS.
        /// </summary>
        public int SetResourceInfo(ResourceInfo resInfoObj)
        {
            if (this.IsOnlineList)
            {
                this.resourceInfoObj = resInfoObj;
                return ReporterUtil.RESULT_SUCCESS;
            }
            else
            {
                this.resourceOfflineInfoObj = resInfoObj;
                return ReporterUtil.RESULT_SUCCESS;
            }
        }

        /// <summary>
        /// Returns the resources of the pair IsOnlineList selects.
        /// </summary>
        public ResourceInfo GetResourceInfo()
        {
            if (this.IsOnlineList)
            {
                return this.resourceInfoObj;
            }
            else
            {
                return this.resourceOfflineInfoObj;
            }
        }

        /// <summary>
        /// Stores the scanner in scannerObj before handing off to the parameterless overload, which
        /// returns the document.
        /// </summary>
        public FixedDocument GenerateFixedDocumentReport(Scanner ScannerObj)
        {
            this.scannerObj = ScannerObj;

            return this.GenerateFixedDocumentReport();
        }
        public bool CSVTitleRowVisable
        {
            get { return this.csvTitleRowVisable; }
            set { this.csvTitleRowVisable = value; }
        }
        public bool IsOnlineList
        {
            get { return _IsOnlineList; }
            set { _IsOnlineList = value; }
        }
        #endregion
        
        #region Overrides

        /// <summary>
        /// Resets all paging state for the selected pair: column offsets, enumerator, row counters,
        /// font and the expected page count. Both branches set the same values and differ only in
        /// which staging info they read.
        /// </summary>
        public override void  DocInitPage()
        {
            if (this.IsOnlineList)
            {
                this.totPages = 0;
                // Column offsets 20, 180, 350, 450, 600 and 750 from LeftMargin, in the same order
                // as GroupTitle[0] to [5] and the six row fields.
                this.PageColumn[0] = 20;
                this.PageColumn[1] = 180;
                this.PageColumn[2] = 350;
                this.PageColumn[3] = PAGE_COLUMN2_POS;
                this.PageColumn[4] = 600;
                this.PageColumn[5] = 750;

                this.count = 1;


                this.LinesPerPage = NUM_LINES_PER_PAGE;

                // A fresh enumerator starts before the first scanner, so the first MoveNext in
                // CreatePage yields item one.
                queryScanners = this.stagingRptInfo.StagingScannerList.GetEnumerator();
                scannerCount = this.stagingRptInfo.StagingScannerList.Count;
                // This 0 replaces the 1 set above and is the value paging starts from, so count
                // always equals the number of scanners already drawn.
                count = 0;
                printFont = new System.Drawing.Font(DEFAULT_FONT_TYPE_1, 12);
                // Rounds up so a partial last page counts. For example, scannerCnt 25 gives 25 /
                // 12 = 2.08, rounded up to 3 pages; scannerCnt 24 gives exactly 2.
                TotalPages = (int)Math.Ceiling((double)this.stagingRptInfo.scannerCnt / (double)this.LinesPerPage);
            }
            else
            {
                // Same reset as the online branch, reading the offline staging info instead.
                this.totPages = 0;
                this.PageColumn[0] = 20;
                this.PageColumn[1] = 180;
                this.PageColumn[2] = 350;
                this.PageColumn[3] = PAGE_COLUMN2_POS;
                this.PageColumn[4] = 600;
                this.PageColumn[5] = 750;

                this.count = 1;


                this.LinesPerPage = NUM_LINES_PER_PAGE;

                queryScanners = this.stagingOfflineRptInfo.StagingScannerList.GetEnumerator();
                scannerCount = this.stagingOfflineRptInfo.StagingScannerList.Count;
                count = 0;
                printFont = new System.Drawing.Font(DEFAULT_FONT_TYPE_1, 12);
                TotalPages = (int)Math.Ceiling((double)this.stagingOfflineRptInfo.scannerCnt / (double)this.LinesPerPage);
            }
        }

        /// <summary>
        /// Draws the fixed-page header for the selected pair: an optional logo, the hyperlink, the
        /// title and three label/value rows.
        /// </summary>
        private void DrawPageHeader(FixedPage ReportPage)
        {
            if (this.IsOnlineList)
            {
                Typeface italicTypeface = new Typeface(new FontFamily(DEFAULT_FONT_TYPE_2),
                      FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);
                #region Draw Logo if specified
                // In the online branch a logo failure is logged here and the title text below
                // still draws.
                try
                {
                    if (DisplayLogo)
                    {
                        // The box starts 50 plus RightMargin in from the page's right edge, so the
                        // 50-wide logo ends exactly at the right margin. For a page 850 wide with
                        // a right margin of 50, it spans x 750 to 800.
                        Rect rectLogo = new Rect(ReportPage.Width - (RightMargin + 50), TopMargin, 50, 50);
                        // Rewinds the shared logo stream, because every page reads it again from
                        // the start.
                        resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                        this.DrawPicture(resourceInfoObj.LogoBitmapStream, rectLogo, ref ReportPage);
                    }
                }
                catch (Exception ex)
                {
                    ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_LOGO_FILE_DISPLAY], ex);
                }
                #endregion

                #region Draw Title

                try
                {
                    //Hyper link
                    this.ReportText.DrawReportPageText(summaryRptInfo.Hyperlink, LeftMargin + 500, TopMargin + 50 + 2,
                                                        10, ref ReportPage);
                    // Title at TopMargin, then label/value rows 15 apart at +40, +55 and +70;
                    // labels sit at LeftMargin and values 120 to the right of it.
                    this.ReportText.DrawReportPageText(resourceInfoObj.title[1],
                                                LeftMargin, TopMargin, 20, ref ReportPage);
                    this.ReportText.DrawReportPageText(resourceInfoObj.title[2],
                                    LeftMargin, TopMargin + 40,
                                    NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                    this.ReportText.DrawReportPageText(summaryRptInfo.FilePrintDate,
                                                        LeftMargin + 120, TopMargin + 40,
                                                        NUM_LINES_PER_PAGE, ref ReportPage);

                    this.ReportText.DrawReportPageText(resourceInfoObj.title[3],
                                        LeftMargin, TopMargin + 55,
                                        NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);

                    // Shows scannerCnt from the staging info, not the number of list items being
                    // drawn.
                    this.ReportText.DrawReportPageText(stagingRptInfo.scannerCnt.ToString(),
                                        LeftMargin + 120, TopMargin + 55,
                                        NUM_LINES_PER_PAGE, ref ReportPage);
                    this.ReportText.DrawReportPageText(resourceInfoObj.title[4],
                                        LeftMargin, TopMargin + 70,
                                        NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);

                   // Unlike the other values, the filter goes through the block variant, with 650
                   // as its extra last argument.
                   this.ReportText.DrawReportPageTextBlock(stagingRptInfo.Filter,
                                                        LeftMargin + 120, TopMargin + 70,
                                                        NUM_LINES_PER_PAGE, ref ReportPage, 650);
  
                }
                catch (Exception ex)
                {
                    ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_REPORT_TITLE], ex);
                }
                #endregion
            }
            else
            {
                Typeface italicTypeface = new Typeface(new FontFamily(DEFAULT_FONT_TYPE_2),
                                      FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);
                #region Draw Logo if specified
                // Here the logo step is outside any try, so a failure propagates to CreatePage's
                // catch, which logs it and ends paging.
                if (DisplayLogo)
                {
                    Rect rectLogo = new Rect(ReportPage.Width - (RightMargin + 50), TopMargin, 50, 50);
                    resourceOfflineInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                    this.DrawPicture(resourceOfflineInfoObj.LogoBitmapStream, rectLogo, ref ReportPage);
                }
                #endregion

                #region Draw Title

                try
                {
                    //Hyper link
                    this.ReportText.DrawReportPageText(summaryRptInfo.Hyperlink, LeftMargin + 500, TopMargin + 50 + 2,
                                                        10, ref ReportPage);
                    this.ReportText.DrawReportPageText(resourceOfflineInfoObj.title[1],
                                                LeftMargin, TopMargin, 20, ref ReportPage);
                    this.ReportText.DrawReportPageText(resourceOfflineInfoObj.title[2],
                                    LeftMargin, TopMargin + 40,
                                    NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                    this.ReportText.DrawReportPageText(summaryRptInfo.FilePrintDate,
                                                        LeftMargin + 120, TopMargin + 40,
                                                        NUM_LINES_PER_PAGE, ref ReportPage);

                    this.ReportText.DrawReportPageText(resourceOfflineInfoObj.title[3],
                                        LeftMargin, TopMargin + 55,
                                        NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);

                    // Shows the offline scannerCnt, mirroring the online branch.
                    this.ReportText.DrawReportPageText(stagingOfflineRptInfo.scannerCnt.ToString(),
                                        LeftMargin + 120, TopMargin + 55,
                                        NUM_LINES_PER_PAGE, ref ReportPage);
                    this.ReportText.DrawReportPageText(resourceOfflineInfoObj.title[4],
                                        LeftMargin, TopMargin + 70,
                                        NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);

                    this.ReportText.DrawReportPageTextBlock(stagingOfflineRptInfo.Filter,
                                                        LeftMargin + 120, TopMargin + 70,
                                                        NUM_LINES_PER_PAGE, ref ReportPage, 650);
  
                }
                catch (Exception ex)
                {
                    ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_REPORT_TITLE], ex);
                }
                #endregion
            }
        }

        /// <summary>
        /// Starts a flow-document page: a title line with the scanner name, then a three-column
        /// table holding the logo and the label/value pairs. Its height is added to ContentHeight
        /// along the way.
        /// </summary>
        public void DrawFlowPageHeader()
        {
            if (this.IsOnlineList)
            {
                #region Draw Title
                // Title, Line 1
                this.ReportText.DrawFlowTextLine(resourceInfoObj.title[1] + this.summaryRptInfo.ScannerName, 20);
                // ContentHeight is advanced by a size-14 measure for this title line.
                this.ContentHeight += this.ReportText.MeasureText(14);

                // A white border keeps the header table's grid lines blending into the page.
                this.flowTable = new Table();
                this.flowTable.BorderBrush = System.Windows.Media.Brushes.White;
                this.flowTable.BorderThickness = new Thickness(1);

                this.flowTable.RowGroups.Add(new TableRowGroup());
                // The new table has exactly one row group, so indexing it by curPage only works
                // while curPage is 0; any other value throws before anything is drawn.
                this.flowTable.RowGroups[this.curPage].Rows.Add(new TableRow());

                TableColumn tableColumn1 = new TableColumn();
                // Columns 200, 600 and 200 wide: labels, values and the logo cell, each with one
                // cell in row 0.
                tableColumn1.Width = new GridLength(200);
                this.flowTable.Columns.Add(tableColumn1);
                this.flowTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());

                TableColumn tableColumn2 = new TableColumn();
                tableColumn2.Width = new GridLength(600);
                this.flowTable.Columns.Add(tableColumn2);
                this.flowTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());

                TableColumn tableColumn3 = new TableColumn();
                tableColumn3.Width = new GridLength(200);
                this.flowTable.Columns.Add(tableColumn3);
                this.flowTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());

                // Points ReportText at this table, so later DrawFlowTextLine calls that pass a row
                // and column write into its cells.
                this.ReportText.FlowTable = this.flowTable;

                Rect rectLogo = new Rect(this.LeftMargin + 500, this.TopMargin, 50, 50);

                if (this.DisplayLogo)
                {
                    resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                    // The logo goes into row 0, column 2, the right-hand 200-wide cell.
                    this.DrawPicture(resourceInfoObj.LogoBitmapStream, rectLogo, 0, 2, this.flowTable);
                }

                // In the online branch the 50-unit logo height is added even when DisplayLogo is
                // false.
                this.ContentHeight += (int)rectLogo.Height;

                try
                {
                    // One blank line in each of the three cells, counted as a single measure
                    // because they share one row.
                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE, 0, 0);
                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE, 0, 1);
                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE, 0, 2);
                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                    // Every label goes to cell 0 and every value to cell 1 of the one row. The
                    // date shown is the current time, whereas the fixed-page header and the CSV
                    // use FilePrintDate.
                    this.ReportText.DrawFlowTextLine(resourceInfoObj.title[2], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 0);
                    this.ReportText.DrawFlowTextLine(System.DateTime.Now.ToString(), NUM_LINES_PER_PAGE, 0, 1);
                    this.ReportText.DrawFlowTextLine(resourceInfoObj.title[3], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 0);
                    this.ReportText.DrawFlowTextLine(stagingRptInfo.scannerCnt.ToString(), NUM_LINES_PER_PAGE, 0, 1);
                    this.ReportText.DrawFlowTextLine(resourceInfoObj.title[4], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 0);
                    this.ReportText.DrawFlowTextLine(stagingRptInfo.Filter, NUM_LINES_PER_PAGE, 0, 1);

                    // The table is added to the document only after its cells are filled, so it
                    // lands after the title line.
                    this.flowDocument.Blocks.Add(this.flowTable);

                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                }
                catch (Exception ex)
                {
                    // The error text carries both the header message and the full exception text.
                    ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + ex.ToString(), ex);
                }
                #endregion
            }
            else//offline
            {
                #region Draw Title
                // Title, Line 1
                this.ReportText.DrawFlowTextLine(resourceOfflineInfoObj.title[1] + this.summaryRptInfo.ScannerName, 20);
                // Same flow header for the offline pair.
                this.ContentHeight += this.ReportText.MeasureText(14);

                this.flowTable = new Table();
                this.flowTable.BorderBrush = System.Windows.Media.Brushes.White;
                this.flowTable.BorderThickness = new Thickness(1);

                this.flowTable.RowGroups.Add(new TableRowGroup());
                // The same single-row-group rule as the online branch applies: curPage must be 0
                // here.
                this.flowTable.RowGroups[this.curPage].Rows.Add(new TableRow());

                TableColumn tableColumn1 = new TableColumn();
                tableColumn1.Width = new GridLength(200);
                this.flowTable.Columns.Add(tableColumn1);
                this.flowTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());

                TableColumn tableColumn2 = new TableColumn();
                tableColumn2.Width = new GridLength(600);
                this.flowTable.Columns.Add(tableColumn2);
                this.flowTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());

                TableColumn tableColumn3 = new TableColumn();
                tableColumn3.Width = new GridLength(200);
                this.flowTable.Columns.Add(tableColumn3);
                this.flowTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());

                this.ReportText.FlowTable = this.flowTable;

                // In the offline branch the logo height is added only when the logo is actually
                // drawn.
                if (this.DisplayLogo)
                {
                    Rect rectLogo = new Rect(this.LeftMargin + 500, this.TopMargin, 50, 50);
                    resourceOfflineInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                    this.DrawPicture(resourceOfflineInfoObj.LogoBitmapStream, rectLogo, 0, 2, this.flowTable);
                    this.ContentHeight += (int)rectLogo.Height;
                }

                try
                {
                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE, 0, 0);
                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE, 0, 1);
                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE, 0, 2);
                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                    this.ReportText.DrawFlowTextLine(resourceOfflineInfoObj.title[2], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 0);
                    this.ReportText.DrawFlowTextLine(System.DateTime.Now.ToString(), NUM_LINES_PER_PAGE, 0, 1);
                    this.ReportText.DrawFlowTextLine(resourceOfflineInfoObj.title[3], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 0);
                    // Shows the offline scannerCnt beside its label, mirroring the online branch.
                    this.ReportText.DrawFlowTextLine(stagingOfflineRptInfo.scannerCnt.ToString(), NUM_LINES_PER_PAGE, 0, 1);
                    this.ReportText.DrawFlowTextLine(resourceOfflineInfoObj.title[4], NUM_LINES_PER_PAGE, FontWeights.Bold, 0, 0);
                    this.ReportText.DrawFlowTextLine(stagingOfflineRptInfo.Filter, NUM_LINES_PER_PAGE, 0, 1);

                    this.flowDocument.Blocks.Add(this.flowTable);

                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                }
                catch (Exception ex)
                {
                    ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + ex.ToString(), ex);
                }
                #endregion
            }
        }

        /// <summary>
        /// Draws one page and returns true if scanners remain after it. It uses a flow layout when
        /// FlowDocType is set and absolute fixed-page positions otherwise. Each call takes up to
        /// LinesPerPage items from the shared enumerator.
        /// </summary>
        public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
        {
            // Always false, even when no scanner rows are drawn; a list of zero scanners still
            // gives one page with header and headings.
            isEmpty = false;

            Typeface italicTypeface = new Typeface(new FontFamily(DEFAULT_FONT_TYPE_2),
                      FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);

            try
            {

                // Starts at TopMargin + 120, below the header's last label row at +70.
                float fHorizLineYPos = this.TopMargin + 120;
                // Next data-row index in the flow table; set to 1 in the flow branch because row 0
                // already exists.
                int crow = 0;
                double BarcodeHeight = barcodeGenerator.BarcodeHeight;
                int nTopMargin = barcodeGenerator.TopMargin;
                int nBottomMargin = barcodeGenerator.BottomMargin;
                Pen pen = new Pen(Brushes.Black, 1);
                int cnt = 0;
                if (this.FlowDocType)
                {
                    // Height is rebuilt from zero on every page, since the header and headings are
                    // drawn again.
                    this.ContentHeight = 0;
                    this.DrawFlowPageHeader();

                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                    this.ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, NUM_LINES_PER_PAGE);
                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                    // Heading table with one row of six cells; its column widths match the data
                    // table built below.
                    Table groupTable = new Table();
                    groupTable.BorderBrush = System.Windows.Media.Brushes.White;
                    groupTable.BorderThickness = new Thickness(1);

                    groupTable.RowGroups.Add(new TableRowGroup());
                    groupTable.RowGroups[this.curPage].Rows.Add(new TableRow());

                    // Widths 150, 200, 80, 200, 200 and 80 add up to 910, the same length passed
                    // to DrawHorizLine above and below the headings.
                    TableColumn tgableColumn1 = new TableColumn();
                    tgableColumn1.Width = new GridLength(150);
                    groupTable.Columns.Add(tgableColumn1);

                    TableColumn tgableColumn2 = new TableColumn();
                    tgableColumn2.Width = new GridLength(200);
                    groupTable.Columns.Add(tgableColumn2);

                    TableColumn tgableColumn3 = new TableColumn();
                    tgableColumn3.Width = new GridLength(80);
                    groupTable.Columns.Add(tgableColumn3);

                    TableColumn tgableColumn4 = new TableColumn();
                    tgableColumn4.Width = new GridLength(200);
                    groupTable.Columns.Add(tgableColumn4);

                    TableColumn tgableColumn5 = new TableColumn();
                    tgableColumn5.Width = new GridLength(200);
                    groupTable.Columns.Add(tgableColumn5);

                    TableColumn tgableColumn6 = new TableColumn();
                    tgableColumn6.Width = new GridLength(80);
                    groupTable.Columns.Add(tgableColumn6);

                    // Six cells in row 0, one per heading written below.
                    groupTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());
                    groupTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());
                    groupTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());
                    groupTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());
                    groupTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());
                    groupTable.RowGroups[this.curPage].Rows[0].Cells.Add(new TableCell());

                    // Redirects flow text into the heading table until the data table replaces it.
                    this.ReportText.FlowTable = groupTable;




                    this.ReportText.DrawHorizLine(910);
                    // GroupTitle[0] to [5] give the six headings, in the same column order as the
                    // data fields.
                    if (this.IsOnlineList)
                    {
                        this.ReportText.DrawFlowTextLine(this.stagingRptInfo.GroupTitle[0], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 0);
                        this.ReportText.DrawFlowTextLine(this.stagingRptInfo.GroupTitle[1], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 1);
                        this.ReportText.DrawFlowTextLine(this.stagingRptInfo.GroupTitle[2], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 2);
                        this.ReportText.DrawFlowTextLine(this.stagingRptInfo.GroupTitle[3], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 3);
                        this.ReportText.DrawFlowTextLine(this.stagingRptInfo.GroupTitle[4], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 4);
                        this.ReportText.DrawFlowTextLine(this.stagingRptInfo.GroupTitle[5], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 5);
                    }
                    else
                    {
                        this.ReportText.DrawFlowTextLine(this.stagingOfflineRptInfo.GroupTitle[0], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 0);
                        this.ReportText.DrawFlowTextLine(this.stagingOfflineRptInfo.GroupTitle[1], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 1);
                        this.ReportText.DrawFlowTextLine(this.stagingOfflineRptInfo.GroupTitle[2], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 2);
                        this.ReportText.DrawFlowTextLine(this.stagingOfflineRptInfo.GroupTitle[3], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 3);
                        this.ReportText.DrawFlowTextLine(this.stagingOfflineRptInfo.GroupTitle[4], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 4);
                        this.ReportText.DrawFlowTextLine(this.stagingOfflineRptInfo.GroupTitle[5], NUM_LINES_PER_PAGE, FontWeights.Bold,
                                                        0, 5);
                    }
                    // The headings are added as their own block, then ruled off before the data
                    // rows start.
                    this.flowDocument.Blocks.Add(groupTable);
                    this.ReportText.DrawHorizLine(910);

                    // A new data table per page, with the same six widths so values line up under
                    // their headings.
                    this.flowTable = new Table();
                    this.flowTable.BorderBrush = System.Windows.Media.Brushes.White;
                    this.flowTable.BorderThickness = new Thickness(1);

                    this.flowTable.RowGroups.Add(new TableRowGroup());
                    // Row 0 is added with no cells, so data rows start at index 1 and each row's
                    // index matches crow.
                    this.flowTable.RowGroups[this.curPage].Rows.Add(new TableRow());
                    TableColumn tableColumn1 = new TableColumn();
                    tableColumn1.Width = new GridLength(150);
                    this.flowTable.Columns.Add(tableColumn1);
                    

                    TableColumn tableColumn2 = new TableColumn();
                    tableColumn2.Width = new GridLength(200);
                    this.flowTable.Columns.Add(tableColumn2);
                  

                    TableColumn tableColumn3 = new TableColumn();
                    tableColumn3.Width = new GridLength(80);
                    this.flowTable.Columns.Add(tableColumn3);

                    TableColumn tableColumn4 = new TableColumn();
                    tableColumn4.Width = new GridLength(200);
                    this.flowTable.Columns.Add(tableColumn4);


                    TableColumn tableColumn5 = new TableColumn();
                    tableColumn5.Width = new GridLength(200);
                    this.flowTable.Columns.Add(tableColumn5);


                    TableColumn tableColumn6 = new TableColumn();
                    tableColumn6.Width = new GridLength(80);
                    this.flowTable.Columns.Add(tableColumn6);
                    // From here, row/column text calls write into the data table.
                    this.ReportText.FlowTable = this.flowTable;

                    this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                    // Matches the empty row 0 above: the first scanner goes into row 1.
                    crow = 1;
                }
                else
                {
                    this.DrawPageHeader(ReportPage);

                    // Top rule at TopMargin + 120, headings 15 lower at +135, and a second rule at
                    // +155 after the +20 step.
                    this.ReportText.DrawReportLine(this.LeftMargin, (int)fHorizLineYPos,
                                        (int)(ReportPage.Width - this.RightMargin),
                                        (int)fHorizLineYPos, ref ReportPage);
                    fHorizLineYPos += 15;

                    if (this.IsOnlineList)
                    {
                        // Each heading is drawn at LeftMargin plus the PageColumn offset for its
                        // column.
                        this.ReportText.DrawReportPageText(this.stagingRptInfo.GroupTitle[0],
                                                            LeftMargin + this.PageColumn[0], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingRptInfo.GroupTitle[1],
                                                            LeftMargin + this.PageColumn[1], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingRptInfo.GroupTitle[2],
                                                            LeftMargin + this.PageColumn[2], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingRptInfo.GroupTitle[3],
                                                            LeftMargin + this.PageColumn[3], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingRptInfo.GroupTitle[4],
                                                            LeftMargin + this.PageColumn[4], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingRptInfo.GroupTitle[5],
                                                            LeftMargin + this.PageColumn[5], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                    }
                    else
                    {
                        this.ReportText.DrawReportPageText(this.stagingOfflineRptInfo.GroupTitle[0],
                                                            LeftMargin + this.PageColumn[0], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingOfflineRptInfo.GroupTitle[1],
                                                            LeftMargin + this.PageColumn[1], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingOfflineRptInfo.GroupTitle[2],
                                                            LeftMargin + this.PageColumn[2], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingOfflineRptInfo.GroupTitle[3],
                                                            LeftMargin + this.PageColumn[3], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingOfflineRptInfo.GroupTitle[4],
                                                            LeftMargin + this.PageColumn[4], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                        this.ReportText.DrawReportPageText(this.stagingOfflineRptInfo.GroupTitle[5],
                                                            LeftMargin + this.PageColumn[5], (int)fHorizLineYPos,
                                                            NUM_LINES_PER_PAGE, FontWeights.Bold, ref ReportPage);
                    }
                    fHorizLineYPos += 20;

                    this.ReportText.DrawReportLine(LeftMargin, (int)fHorizLineYPos,
                                                   (int)(ReportPage.Width - this.RightMargin),
                                                   (int)fHorizLineYPos, ref ReportPage);
                }

                // Stops at LinesPerPage rows or when the enumerator runs out. The cnt test comes
                // first, so a full page does not take a scanner from the next page.
                while (cnt < this.LinesPerPage && this.queryScanners.MoveNext())
                {
                    ScannerStagingInfo stagingInfoObj = (ScannerStagingInfo)this.queryScanners.Current;
                    this.MfgDateString = "";
                    DateTime tmpDate;
                    // DateTime.TryParse reads the text in the current culture. A parsed date is
                    // reformatted with the FORMAT2 resource; anything unparsable shows as an empty
                    // cell.
                    if (DateTime.TryParse(stagingInfoObj.DateofManufacture, out tmpDate))
                    {
                        this.MfgDateString = (tmpDate).ToString(reportResources[RES_ID_REPORT_DATETIME_FORMAT2]);
                    }
                    else
                    {
                        MfgDateString = "";
                    }
                    if (this.FlowDocType)
                    {
                        // Adds the row and its six cells before writing; the new row's index
                        // equals crow because row 0 already exists.
                        this.flowTable.RowGroups[this.curPage].Rows.Add(new TableRow());
                        this.flowTable.RowGroups[this.curPage].Rows[crow].Cells.Add(new TableCell());

                        this.flowTable.RowGroups[this.curPage].Rows[crow].Cells.Add(new TableCell());

                        this.flowTable.RowGroups[this.curPage].Rows[crow].Cells.Add(new TableCell());

                        this.flowTable.RowGroups[this.curPage].Rows[crow].Cells.Add(new TableCell());

                        this.flowTable.RowGroups[this.curPage].Rows[crow].Cells.Add(new TableCell());

                        this.flowTable.RowGroups[this.curPage].Rows[crow].Cells.Add(new TableCell());

                        // A blank line goes into each cell first, then the value below it at size
                        // 10; ContentHeight counts one size-12 measure and two size-10 measures
                        // per row.
                        this.ReportText.DrawFlowTextLine(" ", NUM_LINES_PER_PAGE, crow, 0);
                        this.ReportText.DrawFlowTextLine(" ", NUM_LINES_PER_PAGE, crow, 1);
                        this.ReportText.DrawFlowTextLine(" ", NUM_LINES_PER_PAGE, crow, 2);
                        this.ReportText.DrawFlowTextLine(" ", NUM_LINES_PER_PAGE, crow, 3);
                        this.ReportText.DrawFlowTextLine(" ", NUM_LINES_PER_PAGE, crow, 4);
                        this.ReportText.DrawFlowTextLine(" ", NUM_LINES_PER_PAGE, crow, 5);

                        this.ContentHeight += this.ReportText.MeasureText(NUM_LINES_PER_PAGE);

                        // Each field passes through ReportText.TrimString with its own column
                        // number: 23, 25, 15, 18, 28 and 25.
                        this.ReportText.DrawFlowTextLine(ReportText.TrimString(stagingInfoObj.serialNumber, 23), 10, crow, 0);
                        this.ReportText.DrawFlowTextLine(ReportText.TrimString(stagingInfoObj.modelNumber, 25), 10, crow, 1);
                        this.ReportText.DrawFlowTextLine(ReportText.TrimString(MfgDateString, 15), 10, crow, 2);
                        this.ReportText.DrawFlowTextLine(ReportText.TrimString(stagingInfoObj.FirmwareVersion, 18), 10, crow, 3);
                        this.ReportText.DrawFlowTextLine(ReportText.TrimString(stagingInfoObj.ConfigFileName, 28), 10, crow, 4);
                        this.ReportText.DrawFlowTextLine(ReportText.TrimString(stagingInfoObj.Status, 25), 10, crow, 5);


                        this.ContentHeight += this.ReportText.MeasureText(10);
                        this.ContentHeight += this.ReportText.MeasureText(10);
                        crow++;

                    }
                    else
                    {
                        // Steps 15 before and 15 after each row, so rows are 30 apart. The first
                        // row is at TopMargin + 170 and the twelfth at TopMargin + 500.
                        fHorizLineYPos += 15;
                        this.ReportText.DrawReportPageText(ReportText.TrimString(stagingInfoObj.serialNumber, 23),
                                            LeftMargin + this.PageColumn[0], (int)fHorizLineYPos, 10, ref ReportPage);

                        this.ReportText.DrawReportPageText(ReportText.TrimString(stagingInfoObj.modelNumber, 25), LeftMargin + this.PageColumn[1],
                                            (int)fHorizLineYPos, 10, ref ReportPage);

                        this.ReportText.DrawReportPageText(ReportText.TrimString(MfgDateString, 15), LeftMargin + this.PageColumn[2],
                                            (int)fHorizLineYPos, 10, ref ReportPage);

                        this.ReportText.DrawReportPageText(ReportText.TrimString(stagingInfoObj.FirmwareVersion,18),
                                            LeftMargin + this.PageColumn[3], (int)fHorizLineYPos, 10, ref ReportPage);
                        this.ReportText.DrawReportPageText(ReportText.TrimString(stagingInfoObj.ConfigFileName,28), LeftMargin + this.PageColumn[4],
                                            (int)fHorizLineYPos, 10, ref ReportPage);

                        this.ReportText.DrawReportPageText(ReportText.TrimString(stagingInfoObj.Status,25), LeftMargin + this.PageColumn[5],
                                            (int)fHorizLineYPos, 10, ref ReportPage);
                        fHorizLineYPos += 15;

                    }

                    // count runs across pages and cnt only within this page.
                    this.count++;
                    cnt++;
                }
                #region Decide if there are more pages

                // For 25 scanners, count reaches 12, 24 and 25 on pages 1 to 3, so MorePages goes
                // true, true, false. With exactly 24, page 2 ends at 24, which is not below 24, so
                // no empty third page follows.
                if (this.count < this.scannerCount)
                    this.MorePages = true;
                else
                    this.MorePages = false;
                #endregion

                // Counts this page even when it is the last one.
                this.totPages++;

                // Adds this page's data table to the document after its rows are filled.
                if (this.flowDocType)
                {
                    this.flowDocument.Blocks.Add(this.flowTable);

                }

            }
            catch (Exception ex)
            {
                // An exception is logged and ends the paging.
                ReporterUtil.LogError(ex.ToString(), ex);
                this.MorePages = false;
            }

            return this.MorePages;
        }
        #endregion
        /// <summary>
        /// Writes the online pair's list to a CSV file whatever IsOnlineList holds. It returns
        /// RESULT_SUCCESS, or RESULT_FAIL after logging any exception.
        /// </summary>
        public int SaveCSVReport(string filename)
        {
            try
            {
                // Replaces the shared enumerator, so a save taken during paging leaves CreatePage
                // with no further rows.
                this.queryScanners = this.stagingRptInfo.StagingScannerList.GetEnumerator();
                this.scannerCount = this.stagingRptInfo.StagingScannerList.Count;
                // StreamWriter creates the file or overwrites an existing one; the using block
                // closes it on success and on exception alike.
                using (StreamWriter outputFile = new StreamWriter(filename))
                {
                    // The title block: the title alone, three label,value lines and the
                    // six-heading row.
                    if (this.csvTitleRowVisable)
                    {
                        outputFile.WriteLine(this.resourceInfoObj.title[1]);
                        outputFile.WriteLine(this.resourceInfoObj.title[2] + "," + this.summaryRptInfo.FilePrintDate);
                        outputFile.WriteLine(this.resourceInfoObj.title[3] + "," + this.stagingRptInfo.scannerCnt.ToString());
                        outputFile.WriteLine(this.resourceInfoObj.title[4] + "," + this.stagingRptInfo.Filter);
                        outputFile.WriteLine(this.stagingRptInfo.GroupTitle[0]+ "," + this.stagingRptInfo.GroupTitle[1]
                                             + "," + this.stagingRptInfo.GroupTitle[2] + "," + this.stagingRptInfo.GroupTitle[3]
                                             + "," + this.stagingRptInfo.GroupTitle[4] + "," + this.stagingRptInfo.GroupTitle[5]);
                    }
                    int crow = 0;
                    while (this.queryScanners.MoveNext())
                    {
                        ScannerStagingInfo stagingInfoObj = (ScannerStagingInfo)this.queryScanners.Current;
                        this.MfgDateString = "";
                        DateTime tmpDate;
                        // Uses the FORMAT resource rather than the FORMAT2 used on pages.
                        // Unparsable dates keep their raw text instead of becoming empty.
                        if (DateTime.TryParse(stagingInfoObj.DateofManufacture, out tmpDate))
                        {
                            this.MfgDateString = (tmpDate).ToString(reportResources[RES_ID_REPORT_DATETIME_FORMAT]);
                        }
                        else
                        {
                            this.MfgDateString = stagingInfoObj.DateofManufacture;
                        }

                        // Fields are joined with commas without quoting, so a value containing a
                        // comma adds an extra column on that line.
                        outputFile.WriteLine(stagingInfoObj.serialNumber + "," + stagingInfoObj.modelNumber + "," + this.MfgDateString + "," + stagingInfoObj.FirmwareVersion +  "," + stagingInfoObj.ConfigFileName + "," + stagingInfoObj.Status);
                        crow++;


                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the file failing to open or a list item that is not a
                // ScannerStagingInfo, ends the save.
                ReporterUtil.LogError(ex.ToString(), ex);
                return ReporterUtil.RESULT_FAIL;
            }

            return ReporterUtil.RESULT_SUCCESS;
        }
        /// <summary>
        /// Offline twin of SaveCSVReport: it always reads the offline pair and follows the same
        /// title, date and return-code rules.
        /// </summary>
        public int SaveOfflineCSVReport(string filename)
        {
            try
            {
                // Replaces the same shared enumerator as SaveCSVReport, with the same effect on
                // paging.
                this.queryScanners = this.stagingOfflineRptInfo.StagingScannerList.GetEnumerator();
                this.scannerCount = this.stagingOfflineRptInfo.StagingScannerList.Count;
                using (StreamWriter outputFile = new StreamWriter(filename))
                {
                    if (this.csvTitleRowVisable)
                    {
                        outputFile.WriteLine(this.resourceOfflineInfoObj.title[1]);
                        outputFile.WriteLine(this.resourceOfflineInfoObj.title[2] + "," + this.summaryRptInfo.FilePrintDate);
                        outputFile.WriteLine(this.resourceOfflineInfoObj.title[3] + "," + this.stagingOfflineRptInfo.scannerCnt.ToString());
                        outputFile.WriteLine(this.resourceOfflineInfoObj.title[4] + "," + this.stagingOfflineRptInfo.Filter);
                        outputFile.WriteLine(this.stagingOfflineRptInfo.GroupTitle[0] + "," + this.stagingOfflineRptInfo.GroupTitle[1]
                                             + "," + this.stagingOfflineRptInfo.GroupTitle[2] + "," + this.stagingOfflineRptInfo.GroupTitle[3]
                                             + "," + this.stagingOfflineRptInfo.GroupTitle[4] + "," + this.stagingOfflineRptInfo.GroupTitle[5]);
                    }
                    int crow = 0;
                    while (this.queryScanners.MoveNext())
                    {
                        ScannerStagingInfo stagingInfoObj = (ScannerStagingInfo)this.queryScanners.Current;
                        this.MfgDateString = "";
                        DateTime tmpDate;
                        if (DateTime.TryParse(stagingInfoObj.DateofManufacture, out tmpDate))
                        {
                            this.MfgDateString = (tmpDate).ToString(reportResources[RES_ID_REPORT_DATETIME_FORMAT]);
                        }
                        else
                        {
                            this.MfgDateString = stagingInfoObj.DateofManufacture;
                        }

                        // Same unquoted six-field layout as the online CSV, so a comma inside a
                        // value shifts the columns after it.
                        outputFile.WriteLine(stagingInfoObj.serialNumber + "," + stagingInfoObj.modelNumber + "," + this.MfgDateString + "," + stagingInfoObj.FirmwareVersion + "," + stagingInfoObj.ConfigFileName + "," + stagingInfoObj.Status);
                        crow++;


                    }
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
