/*
 * Builds a report of a DL parsing rule's parameters as either fixed pages or a flow document.
 * SetParamInfo loads the rule's parameters from a scanner into a table keyed by their 1-based
 * number as a string and records how many there are. DocInitPage resets the paging cursors and
 * layout values. Each CreatePage call then draws a header and hands the next batch of DLP
 * parameters to ReportText.GenerateReportRaw, returning true while parameters remain.
 * SetDLParsingInfo must run before any page is drawn, because both headers read the rule name,
 * file names and image from that object.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Drawing;

using System.Drawing.Imaging;
using System.Windows.Controls;
using System.Windows.Documents;
using MeltaLor;
using NGVendor;

namespace EvraLin
{
    /// <summary>
	/// Report listing the settings of a DL parsing rule. 
	/// </summary>
    public class DLParsingReport : Report
    {
        ////////////////////////////////////////////////////
        #region Defines

        private const int MAX_PAGE_WIDTH = 850;
        private const int MAX_PAGE_HEIGHT = 850;
        private const int NUM_PAGE_COLS = 1;
        private const int MAX_PAGE_COLS = 2;
        /// <summary>
        /// Horizontal offsets that DocInitPage copies into PageColumn. In the fixed header, labels
        /// sit at LeftMargin + 10 and values at LeftMargin + 250, each plus PARAM_TEXT_INDENT.
        /// </summary>
        private const int PAGE_COLUMN0_POS = 10;
        private const int PAGE_COLUMN1_POS = 250;


        private const int PARAM_HEADER_HEIGHT = 6;
        private const int SUB_GROUP_TEXT_INDENT = 10;
        #endregion Defines

        ////////////////////////////////////////////////////
        #region Resource Constants

        private const int HEADING_COLUMN2_LOCATION = 300;

        /// <summary>
        /// Static field initializers, so each text is read from the resource class once, when the
        /// type is initialized, not once per report.
        /// </summary>
        public static string DL_PARSING_DESC = NGReportGen.Properties.NGReportGenRes.DlParsing;
        public static string DL_PARSING_HEADER_SUBGROUP_DESC = NGReportGen.Properties.NGReportGenRes.DlParsingOptions;
        public static string DL_PARSING_SUBGROUP_DESC = NGReportGen.Properties.NGReportGenRes.OutputFormatSampleOutput;
        public static string DL_PARSING_HEADER_RULE_NAME = NGReportGen.Properties.NGReportGenRes.RuleName;
        public static string DL_PARSING_HEADER_DATE_FORMAT = NGReportGen.Properties.NGReportGenRes.DateFormat;
        public static string DL_PARSING_HEADER_GENDER_OPTION = NGReportGen.Properties.NGReportGenRes.GenderOption;


        #endregion Resource Constants

        ////////////////////////////////////////////////////
        #region Attributes

        private MeltaLor.Scanner scannerObj;
        /// <summary>
        /// The constructor fills this through LoadReportResources, and SetResourceInfo can replace
        /// it. Headers index its title array and rewind its logo stream on every page.
        /// </summary>
        private ResourceInfo resourceInfoObj = new ResourceInfo(); // this is used to store `general configuration details`, default is blank
        private ScannerInfo scannerInfoObj = new ScannerInfo();
        /// <summary>
        /// Stays null until SetDLParsingInfo is called. Either header would then throw, and the
        /// exception is caught and logged inside that header method.
        /// </summary>
        private DLParsingReportInfo summaryRptInfo;
        /// <summary>
        /// Passed by ref to GenerateReportRaw on every parameter, so its value carries from one
        /// page to the next. DocInitPage resets it.
        /// </summary>
        private bool DLparamCol2GenComplete=false;
        /// <summary>
        /// Result of the last CreatePage call. It is false once every parameter has been drawn or
        /// an exception has stopped paging.
        /// </summary>
        private bool MorePages = true;

        /// <summary>
        /// Maps the parameter number as a string ("1", "2", …) to a ParamInfo. SetParamInfo
        /// replaces the whole table with the one from scannerInfoObj.
        /// </summary>
        private Hashtable ConfigParams = new Hashtable();
        
        /// <summary>
        /// DocInitPage resets this by page orientation, and it feeds only the TotalPages estimate.
        /// CreatePage fills each page using its own count, based on the space left.
        /// </summary>
        private int paramsPerPage = 26;
        /// <summary>
        /// Set from scannerInfoObj.GetCount in SetParamInfo. It is zero after InitDLParsingReport,
        /// and then no parameters are drawn.
        /// </summary>
        private int paramCnt = 26;

        /// <summary>
        /// 1-based cursor into ConfigParams. It is not reset between CreatePage calls, so each page
        /// continues where the previous one stopped.
        /// </summary>
        private int paramNum = 1;
        /// <summary>
        /// Like dlRuleID, this is handed by ref to GenerateReportRaw, which may advance it while
        /// laying out rows. DocInitPage sets both back to 1.
        /// </summary>
        private int DLparamNumCol2 = 1;
        private int dlRuleID = 1;
        /// <summary>
        /// Counts the pages already created. Zero means the page being drawn is the first, and only
        /// that page gets the date line and the rule/file block.
        /// </summary>
        private int totPages = 0;
        /// <summary>
        /// Estimated page count, rounded up. For example, 53 parameters at 26 per page give 53/26 =
        /// 2.04, which rounds up to 3.
        /// </summary>
        private int TotalPages = 0;
        /// <summary>
        /// Taken from title[3] in DocInitPage and passed to the header methods as their HeaderText.
        /// </summary>
        private string titleText = "";

        // dynamic format sample columns
        private int[] PageColumn = new int[MAX_PAGE_COLS];
        /// <summary>
        /// Starts at 250 and can be changed through DLParsingColumn2Pos. It places the second
        /// heading of the fixed sub-header and the second column of the flow column table, and it
        /// is copied into dlPageData.Column2Pos.
        /// </summary>
        private int dlParsingColumn2Pos = PAGE_COLUMN1_POS;

        private System.Drawing.Font printFont;

        //adhoc page content values

        ReportPageData dlPageData;

        #endregion Attributes

        
        ////////////////////////////////////////////////////
        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the DLParsingReport class.
        /// </summary>
        public DLParsingReport()
        {
            // Fills resourceInfoObj by ref with the resources for the DLParsing report type,
            // giving the header titles and logo stream a value before any setter is called.
            LoadReportResources(GlobalEnumerations.ReportTypes.DLParsing, ref resourceInfoObj);
          
        }

        /// <summary>
        /// Stores the summary report data.
        /// </summary>
        /// <returns>Success of the method call.</returns>
        public int SetDLParsingInfo(DLParsingReportInfo SummaryRptInfo)
        {
            // Must be called before pages are generated. The headers read DLParsingRuleName,
            // ConfigFileName, WindowsFileName and BitmapStream from this object.
            summaryRptInfo = SummaryRptInfo;

            // Always returns success; nothing here can fail short of an exception.
            return ReporterUtil.RESULT_SUCCESS;
        }
      
        /// Function is called to set resource data, `general configuration details`
        /// <param name="resInfoObj">stores `general configuration details`</param>
        public int SetResourceInfo(ResourceInfo resInfoObj)
        {
            // Replaces the resources loaded by the constructor, including the title array that the
            // headers index by fixed IDs.
            resourceInfoObj = resInfoObj;

            return ReporterUtil.RESULT_SUCCESS;
        }

        /// <summary>
        /// Returns the loaded resource data, which includes the  `general configuration details`
        /// as well as the page logo.
        /// </summary>
        public ResourceInfo GetResourceInfo()
        {
            return resourceInfoObj;
        }

        /// <summary>
        /// Loads the DL parsing parameters shown in the report.
        /// </summary>
        /// <param name="ScannerObj">Scanner Object whose contents will be displayed in the report.</param>
        public void SetParamInfo(MeltaLor.Scanner ScannerObj)
        {
            scannerObj = ScannerObj;

            // Empties the line list first, so parameters from an earlier scanner are not added to
            // the new ones.
            scannerInfoObj.ClearLineList();
            ConfigParams.Clear();

            // Loads only the parameters of the DLP group into scannerInfoObj. The count and table
            // are then read back from it, so both reflect this one load.
            LoadDLParsingParams(ref scannerInfoObj, scannerObj, ParamGroup.DLP.ToString(), false);
            paramCnt = scannerInfoObj.GetCount;
            ConfigParams = scannerInfoObj.getData();
        }

        /// <summary>
        /// Generates the report using a FixedDocument object.
        /// </summary>
        public FixedDocument GenerateFixedDocumentReport(MeltaLor.Scanner ScannerObj)
        {
            // Only the scanner is swapped here. The parameters drawn still come from whatever the
            // last SetParamInfo call put into ConfigParams.
            scannerObj = ScannerObj;

            return GenerateFixedDocumentReport();
        }

        /// <summary>
        /// Initializes the report class attributes.
        /// </summary>
        public void InitDLParsingReport()
        {
            // Runs the base reset, then clears the scanner and parameter count. Pages built before
            // SetParamInfo is called again will list no parameters.
            this.InitReport();

            scannerObj = null;

            paramCnt = 0;

            paramsPerPage = 26;
        }

        #endregion Public Methods

        ////////////////////////////////////////////////////
        #region Base Class Methods
        /// <summary>
        /// Initializes report members before creates a new report page.
        /// </summary>
        public override void DocInitPage()
        {
            try
            {
                // Resetting the cursors here lets the same object regenerate its document: paging
                // restarts at parameter 1, and the first-page header is drawn again.
                totPages = 0;

                paramNum = 1;
                DLparamNumCol2 = 1;
                dlRuleID = 1;
                DLparamCol2GenComplete = false;
                
                if (PageOrientation == PAGE_SIZE_ORIENT_LANDSCAPE)
                {
                    paramsPerPage = ReportText.PARAM_COUNT_LANDSCAPE;
                }
                else
                {
                    paramsPerPage = ReportText.PARAM_COUNT_PORTRAIT;
                }

                PageColumn[0] = PAGE_COLUMN0_POS;
                PageColumn[1] = PAGE_COLUMN1_POS;

                // Converts to double before dividing so a partial last page still counts. With 30
                // parameters at 26 per page, 1.15 rounds up to 2.
                TotalPages = (int)Math.Ceiling((double)paramCnt / (double)paramsPerPage);

                printFont = new System.Drawing.Font(DEFAULT_FONT_TYPE_1, 12, System.Drawing.FontStyle.Regular);

                // Index 3 of the title array is used as the report title text passed to every
                // header call.
                titleText = resourceInfoObj.title[3];

                //page variables
                dlPageData = new ReportPageData();

                // dlPageData carries the document type, flow document, parameter table, margins
                // and column positions to GenerateReportRaw, which lays out each parameter row
                // from them.
                dlPageData.FlowDocType = FlowDocType;
                dlPageData.FlowDocument = flowDocument;
                dlPageData.ConfigParams = ConfigParams;

                dlPageData.LeftMargin = LeftMargin;
                dlPageData.RightMargin = RightMargin;

                dlPageData.TextIndent = 20;
                // The first column sits at the left margin plus the column-0 offset plus the 20
                // indent. With a LeftMargin of 40, that is 40 + 10 + 20 = 70.
                dlPageData.Column1Pos = LeftMargin + PageColumn[0] + dlPageData.TextIndent;
                dlPageData.Column2Pos = dlParsingColumn2Pos;

            }
            catch (Exception Ex)
            {
                // Errors are logged and swallowed, so CreatePage still runs with whatever fields
                // were set before the failure.
                ReporterUtil.LogError(Ex.ToString(), Ex);
            }
        }

        /// <summary>
        /// Creates a report header. This used for all pages, and can be used to create 
        /// a header that spans multiple pages.
        /// </summary>
        /// <param name="LeftMargin">X position of text on page.</param>
        /// <param name="Ypos">Y position for the next line of text printed.</param>
        /// <param name="ReportPage">Page which content will be added to.</param>
        /// <param name="HeaderText">Title of report</param>
        public  void DrawPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
        {
            try
            {
                int col = 0;

                // Company name, trimmed to MAX_LENGTH_COMPANY_NAME, drawn at the current Ypos in
                // title size.
                ReportText.DrawReportPageText(ReportText.TrimString(resourceInfoObj.title[TITLE_ID_COMPANY_NAME], MAX_LENGTH_COMPANY_NAME),
                        LeftMargin, Ypos, ReportText.PARAM_FONT_SIZE_TITLE,
                        ref ReportPage);

                Ypos = Ypos + 40;

                // draw the page logo
                Rect recZoomLogoRect = new Rect((ReportPage.Width - (RightMargin + ReportText.ZOOM_LOGO_WIDTH)), Ypos,
                            ReportText.ZOOM_LOGO_WIDTH, ReportText.ZOOM_LOGO_HEIGHT);
                if(DisplayLogo)
                {
                    // Every page draws from the same logo stream. Rewinding it first lets pages
                    // after the first read the image again from the start.
                    resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                    DrawPicture(resourceInfoObj.LogoBitmapStream, recZoomLogoRect, ref ReportPage);
                }

                // Draw the report image, left of the page logo if that is shown
                recZoomLogoRect = DisplayLogo ? new System.Windows.Rect((ReportPage.Width - (RightMargin + 50 + 5 + 50)), Ypos, ReportText.ZOOM_LOGO_WIDTH, ReportText.ZOOM_LOGO_HEIGHT) : recZoomLogoRect;
                // With the logo shown, the report image moves left of it to x = Width −
                // (RightMargin + 105). For a 816-wide page with a 40 margin, that is 671. Without
                // the logo, it takes the logo's own rectangle.
                DrawPicture(summaryRptInfo.BitmapStream, recZoomLogoRect, ref ReportPage);

                Ypos = Ypos + 30;

                // The date line appears only on the first page. Ypos still advances by 20 below,
                // so later pages keep the same spacing above the rule.
                if (totPages == 0)
                {
                    ReportText.DrawReportPageText(resourceInfoObj.title[TITLE_ID_DateTime], LeftMargin,
                            Ypos, ReportText.PARAM_FONT_SIZE_TEXT, FontWeights.Bold, ref ReportPage);
                }
                Ypos = Ypos + 20;

                // Horizontal rule from the left margin to the page width minus the right margin.
                ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos, ref ReportPage);

                Ypos = Ypos + 5;
                //for the first page, print full header
                if (totPages == 0)
                {
                    Ypos = Ypos + 20;
                    // col stays 0, so each label starts at column 0 and its value at column 1
                    // (offset 250). Both get the same text indent.
                    ReportText.DrawReportPageText(resourceInfoObj.title[TITLE_ID_DLPRuleName], LeftMargin +
                                PageColumn[col] + ReportText.PARAM_TEXT_INDENT, Ypos, ReportText.PARAM_FONT_SIZE_TEXT, ref ReportPage);

                    // Values are trimmed to MAX_LENGTH_DEVICE_NAME so a long name cannot run past
                    // the page edge.
                    ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.DLParsingRuleName, MAX_LENGTH_DEVICE_NAME),
                        LeftMargin + PageColumn[1] + ReportText.PARAM_TEXT_INDENT,
                        Ypos, ReportText.PARAM_FONT_SIZE_TEXT, ref ReportPage);

                    Ypos = Ypos + 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[TITLE_ID_DLPConfigFileName], LeftMargin +
                                PageColumn[col] + ReportText.PARAM_TEXT_INDENT,
                            Ypos, ReportText.PARAM_FONT_SIZE_TEXT, ref ReportPage);

                    ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.ConfigFileName, MAX_LENGTH_DEVICE_NAME), LeftMargin + PageColumn[1] +
                        ReportText.PARAM_TEXT_INDENT, Ypos, ReportText.PARAM_FONT_SIZE_TEXT,
                            ref ReportPage);

                    Ypos = Ypos + 20;

                    ReportText.DrawReportPageText(resourceInfoObj.title[TITLE_ID_DLPParserFile], LeftMargin +
                                PageColumn[col] + ReportText.PARAM_TEXT_INDENT,
                            Ypos, ReportText.PARAM_FONT_SIZE_TEXT, ref ReportPage);

                    ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.WindowsFileName, MAX_LENGTH_DEVICE_NAME),
                            LeftMargin + PageColumn[1] + ReportText.PARAM_TEXT_INDENT, Ypos, ReportText.PARAM_FONT_SIZE_TEXT, ref ReportPage);
                    
                }
            }
            catch (Exception Ex)
            {
                // The error is prefixed with the resource message for a header display failure
                // before being logged.
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + Ex.ToString(), Ex);
            }
        }
        /// <summary>
        /// Creates a report subheader. This used for all pages, and can be used to create 
        /// a header that spans multiple pages.
        /// </summary>
        /// <param name="LeftMargin">X position of text on page.</param>
        /// <param name="Ypos">Y position for the next line of text printed.</param>
        /// <param name="ReportPage">Page which content will be added to.</param>
        /// <param name="HeaderText">Title of report</param>
        public void DrawPageSubHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
        {
            
            try
            {
                // add extra lines to put space between entity Id header and settings
                Ypos = Ypos + 30;

                // Two bold column headings, the second placed at dlParsingColumn2Pos. The rule is
                // drawn under them and Ypos is left 70 below where it started.
                ReportText.DrawReportPageText(resourceInfoObj.title[TITLE_ID_DLPHeader1], LeftMargin,
                    Ypos, ReportText.PARAM_FONT_SIZE_TEXT, FontWeights.Bold, ref ReportPage);
                ReportText.DrawReportPageText(resourceInfoObj.title[TITLE_ID_DLPHeader2], LeftMargin + dlParsingColumn2Pos + ReportText.PARAM_TEXT_INDENT,
                Ypos, ReportText.PARAM_FONT_SIZE_TEXT, FontWeights.Bold, ref ReportPage);
              
                Ypos = Ypos + 20;
                ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos, ref ReportPage);
                Ypos = Ypos + 20;
            }
            catch (Exception Ex)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + Ex.ToString(), Ex);
            }
        }




        /// <summary>
        /// Flow-document version of the fixed header. It appends tables and lines to flowDocument,
        /// adds each measured height to ContentHeight, and advances Ypos by the same steps as the
        /// fixed header. CreatePage uses that Ypos to size the page.
        /// </summary>
        public void DrawFlowPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
        {
            ReportText.DrawFlowTextLine(ReportText.TrimString(resourceInfoObj.title[TITLE_ID_COMPANY_NAME], MAX_LENGTH_COMPANY_NAME), ReportText.PARAM_FONT_SIZE_TITLE);
            ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TITLE);

            Ypos = Ypos + 40;

            //add a blank line
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, ReportText.PARAM_FONT_SIZE_TEXT, 0, 0);
            ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);

            // The first table has one row and three cells: header text, report image and page
            // logo. The text cell is 640 wide in landscape or 480 in portrait, and the other two
            // are 70 each.
            flowTable = new System.Windows.Documents.Table();
            flowTable.BorderBrush = System.Windows.Media.Brushes.White;
            flowTable.BorderThickness = new System.Windows.Thickness(1);
            flowTable.RowGroups.Add(new System.Windows.Documents.TableRowGroup());
            flowTable.RowGroups[curPage].Rows.Add(new System.Windows.Documents.TableRow());

            int paramColWidth = (PageOrientation == PAGE_SIZE_ORIENT_LANDSCAPE ? 640 : 480);

            // column for the header text
            System.Windows.Documents.TableColumn flowCol = new System.Windows.Documents.TableColumn();
            flowCol.Width = new GridLength(paramColWidth);
            flowTable.Columns.Add(flowCol);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new System.Windows.Documents.TableCell());

            // column for the report image
            System.Windows.Documents.TableColumn flowCol1 = new System.Windows.Documents.TableColumn();
            flowCol1.Width = new GridLength(70);
            flowTable.Columns.Add(flowCol1);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new System.Windows.Documents.TableCell());

            // column for the page logo
            System.Windows.Documents.TableColumn flowCol2 = new System.Windows.Documents.TableColumn();
            flowCol2.Width = new GridLength(70);
            flowTable.Columns.Add(flowCol2);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new System.Windows.Documents.TableCell());

            // Later DrawFlowTextLine calls with a row and cell index write into whichever table is
            // assigned here, so this must be set before those calls.
            ReportText.FlowTable = flowTable;

            // Draw the page logo
            Rect recZoomLogoRect = new System.Windows.Rect(LeftMargin + 500, Ypos, ReportText.ZOOM_LOGO_WIDTH,
                        ReportText.ZOOM_LOGO_HEIGHT);
            if (DisplayLogo)
            {
                resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                // The logo goes into cell 2. As in the fixed header, the stream is rewound first
                // because each page reads it again.
                DrawPicture(resourceInfoObj.LogoBitmapStream, recZoomLogoRect, 0, 2, flowTable);
            }

            // Draw the report image
            recZoomLogoRect = DisplayLogo ? new System.Windows.Rect(LeftMargin + 400, Ypos, 50, 50) : recZoomLogoRect;
            // The report image goes into cell 1, at 50×50 when the logo is shown and at the logo's
            // size otherwise. Its height is added to ContentHeight.
            DrawPicture(summaryRptInfo.BitmapStream, recZoomLogoRect, 0, 1, flowTable);
            ContentHeight += (int)recZoomLogoRect.Height;

            Ypos = Ypos + 30;

            //add a blank row
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, ReportText.PARAM_FONT_SIZE_TEXT, 0, 0);
            // A blank line is written into every cell so the row stays aligned across all three,
            // but it is counted in ContentHeight only once.
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, ReportText.PARAM_FONT_SIZE_TEXT, 0, 1);
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, ReportText.PARAM_FONT_SIZE_TEXT, 0, 2);
            ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);

            try
            {
                //add two blank lines
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, ReportText.PARAM_FONT_SIZE_TEXT, 0, 0);
                ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);

                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, ReportText.PARAM_FONT_SIZE_TEXT, 0, 0);
                ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);

                // Print full header on first page only
                if (totPages == 0)
                {
                    // The bold date line appears only on the first page, as in the fixed header.
                    ReportText.DrawFlowTextLine(resourceInfoObj.title[TITLE_ID_DateTime], ReportText.PARAM_FONT_SIZE_TEXT, FontWeights.Bold,
                            0, 0);
                    ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);
                }

                // Add blank space.
                Ypos = Ypos + 20;

                // The header table is added to the document only after all its cells are filled.
                flowDocument.Blocks.Add(flowTable);

                ReportText.DrawHorizLine((int)ReportPage.Width);
                ContentHeight += ReportText.MeasureText(ReportText.PARAM_SPACE_LINES_TEXT);

                Ypos = Ypos + 5;
                //for the first page, print full header
                if (totPages == 0)
                {
                    // The second table has two columns, 260 and 300 wide, pairing each label with
                    // its value. It is built and added only on the first page.
                    flowTable = new System.Windows.Documents.Table();
                    flowTable.BorderBrush = System.Windows.Media.Brushes.White;
                    flowTable.BorderThickness = new System.Windows.Thickness(1);
                    flowTable.RowGroups.Add(new System.Windows.Documents.TableRowGroup());
                    flowTable.RowGroups[curPage].Rows.Add(new System.Windows.Documents.TableRow());

                    System.Windows.Documents.TableColumn flowCol0 = new System.Windows.Documents.TableColumn();
                    flowCol0.Width = new GridLength(260);
                    flowTable.Columns.Add(flowCol0);
                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new System.Windows.Documents.TableCell());

                    System.Windows.Documents.TableColumn flowCol3 = new System.Windows.Documents.TableColumn();
                    flowCol3.Width = new GridLength(300);
                    flowTable.Columns.Add(flowCol3);
                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new System.Windows.Documents.TableCell());

                    ReportText.FlowTable = flowTable;

                    Ypos = Ypos + 20;


                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[TITLE_ID_DLPRuleName], ReportText.PARAM_FONT_SIZE_TEXT, 0, 0);

                    // Unlike the fixed header, the rule name and configuration file name are
                    // written untrimmed here; only the parser file name is trimmed.
                    ReportText.DrawFlowTextLine(summaryRptInfo.DLParsingRuleName, ReportText.PARAM_FONT_SIZE_TEXT, 0, 1);

                    // Blank lines in the format font size put space between the label/value pairs.
                    // ContentHeight counts both the text and the spacer height.
                    ReportText.DrawFlowTextLine("                       ", ReportText.PARAM_FONT_SIZE_FORMAT, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", ReportText.PARAM_FONT_SIZE_FORMAT, 0, 1);
                    ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);
                    ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_FORMAT);
                    Ypos = Ypos + 20;


                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[TITLE_ID_DLPConfigFileName], ReportText.PARAM_FONT_SIZE_TEXT, 0, 0);

                    ReportText.DrawFlowTextLine(summaryRptInfo.ConfigFileName, ReportText.PARAM_FONT_SIZE_TEXT, 0, 1);

                    ReportText.DrawFlowTextLine("                       ", ReportText.PARAM_FONT_SIZE_FORMAT, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", ReportText.PARAM_FONT_SIZE_FORMAT, 0, 1);

                    ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);
                    ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_FORMAT);
                    Ypos = Ypos + 20;


                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[TITLE_ID_DLPParserFile], ReportText.PARAM_FONT_SIZE_TEXT, 0, 0);

                    ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.WindowsFileName, MAX_LENGTH_DEVICE_NAME),
                            ReportText.PARAM_FONT_SIZE_TEXT, 0, 1);

                    ReportText.DrawFlowTextLine("                       ", ReportText.PARAM_FONT_SIZE_FORMAT, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", ReportText.PARAM_FONT_SIZE_FORMAT, 0, 1);

                    ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);
                    ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_FORMAT);

                    //add the table to the document
                    flowDocument.Blocks.Add(flowTable);

                }

                Ypos = Ypos + 30;


                // Column table for the parameter section, split at DLParsingColumn2Pos and sized
                // to the page width.
                Table SubTbl1 = ReportText.CreateColumnTable(curPage, DLParsingColumn2Pos, (int)ReportPage.Width);

                ReportText.FlowTable = SubTbl1;

                Ypos = Ypos + 20;

                // Bold headings for both columns, matching the fixed sub-header.
                ReportText.DrawFlowTextLine(resourceInfoObj.title[TITLE_ID_DLPHeader1], ReportText.PARAM_FONT_SIZE_TEXT, FontWeights.Bold, 0, 0);
                ReportText.DrawFlowTextLine(resourceInfoObj.title[TITLE_ID_DLPHeader2], ReportText.PARAM_FONT_SIZE_TEXT, FontWeights.Bold, 0, 1);
                ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);

                flowDocument.Blocks.Add(SubTbl1);
                Ypos = Ypos + 20;
                ReportText.DrawHorizLine((int)ReportPage.Width);
                // Blank line after the rule, so the first parameter row does not touch it.
                ReportText.DrawFlowTextLine("                       ", ReportText.PARAM_FONT_SIZE_TEXT);
                ContentHeight += ReportText.MeasureText(ReportText.PARAM_FONT_SIZE_TEXT);
            }
            catch (Exception Ex)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + Ex.ToString(), Ex);
            }

        }


        /// <summary>
        /// Base class function that gets called for each page. It will call the 
        /// specific device report page creator class.
        /// </summary>
        /// <param name="vis">Drawing object containing the drawing visuals that make up the report.</param>
        /// <param name="ReportPage">Page which content will be added to.</param>
        /// <param name="isEmpty">True if page is blank </param>
        /// <returns>False if the last page is completed.</returns>
        public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
        {
            Typeface headerTypeface = new Typeface(new System.Windows.Media.FontFamily(DEFAULT_FONT_TYPE_2), FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);

            //Variables common to all Flow and FixedDocument Reports
            try
            {

                // Each page starts from the top margin. The header methods move Ypos down by ref,
                // and the parameter loop keeps moving it from there.
                int Ypos = TopMargin;

                int iParamPerPageVar = 0;
                // Reset per page so the flow header measures this page's content only.
                ContentHeight = 0;
                int iParamsPerPage = 0;

                //Draw the Report Header
                if (FlowDocType)
                {
                    ContentHeight = 0;
                    DrawFlowPageHeader(LeftMargin, ref Ypos, ref ReportPage, titleText);

                    // Parameter rows that fit in the flow layout. Starting at a TopMargin of 40,
                    // the first-page header ends at Ypos 265. On a 1056-high page that leaves 40 +
                    // 1056 − 20 − 265 = 811, divided by PARAM_HEIGHT and truncated.
                    iParamsPerPage = (int)((TopMargin + ReportPage.Height - 20 - Ypos)/ReportText.PARAM_HEIGHT);
                }
                else       
                {            
                    DrawPageHeader(LeftMargin, ref Ypos, ref ReportPage, titleText);
                    DrawPageSubHeader(LeftMargin, ref Ypos, ref ReportPage, titleText);
                
                    // Rows left between the header and the bottom margin, truncated. The fixed
                    // headers end 225 below TopMargin on the first page and 165 below it on later
                    // pages.
                    iParamsPerPage = (int)((ReportPage.Height - (Ypos + BottomMargin))/ReportText.PARAM_HEIGHT);
                }

                // The page and page index are refreshed on the shared page data each time, because
                // GenerateReportRaw draws onto whatever page it holds.
                dlPageData.ReportPage = ReportPage;
                dlPageData.CurPage = curPage;

                // Every parameter uses one slot of the page's capacity, whether or not it belongs
                // to the DLP group and gets drawn.
                while (iParamPerPageVar < iParamsPerPage && paramNum <= paramCnt)
                {
                    // Looks up by the number as a string. A number with no entry gives null, the
                    // next line throws, and the catch below stops paging.
                    ParamInfo paramInfo = (ParamInfo)(ConfigParams[paramNum.ToString()]);

                    if (paramInfo.ParameterGroup == ParamGroup.DLP)
                    {
                        // GenerateReportRaw draws the row and moves Ypos. It also updates the rule
                        // id and the column-2 counter and flag, which carry over to the next page.
                        ReportText.GenerateReportRaw(paramInfo, ref dlPageData, ref dlRuleID, ref DLparamNumCol2,
                                                        ref Ypos, ref DLparamCol2GenComplete);
                    }
                    paramNum++;               
                    iParamPerPageVar++;

                }


                // More pages follow only while unread parameters remain. With 30 parameters and 26
                // slots, page one ends at paramNum 27 (true) and page two at 31 (false).
                if (paramNum <= paramCnt && paramCnt != 0)
                {
                    MorePages = true;
                }
                else
                {
                    MorePages = false;
                }

                // Incremented after drawing, so every page after the first skips the
                // first-page-only header blocks.
                totPages++;
            }
            catch (Exception Ex)
            {
                ReporterUtil.LogError(Ex.ToString(), Ex);
                MorePages = false;
            }

            // If an exception is caught, MorePages is set to false and paging stops.
            return MorePages;
        }

        #endregion Base Class Methods

        #region Property Accessors
        /// <summary>
        /// Set this before generation. DocInitPage copies it into the page data, and both
        /// sub-headers read it when each page is drawn.
        /// </summary>
        public int DLParsingColumn2Pos
        {
            get { return dlParsingColumn2Pos; }
            set { dlParsingColumn2Pos = value; }
        }
        #endregion Property Accessors

    }

}
