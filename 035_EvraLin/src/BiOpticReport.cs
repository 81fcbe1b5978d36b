/*
 * Builds a paged report of scanner configuration parameters, either as fixed pages drawn at x/y
 * positions or as flow-document tables, depending on FlowDocType. SetBiOpticReportInfo supplies
 * the file name, date, notes and scanner name. SetParamInfo then loads every supported parameter
 * group into ConfigParams, keyed by 1-based sequence number strings, and stores the total count.
 * DocInitPage resets the paging counters before the first page. CreatePage is then called once per
 * page: it draws a header and consumes parameters through the shared count/paramNum cursor until
 * that page's row budget is spent, and returns true while parameters remain.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using MeltaLor;
using EvraLin;

namespace EvraLin
{
    /// <summary>
    /// Overrides DocInitPage and CreatePage from Report; all paging state lives in the fields below
    /// and persists between CreatePage calls.
    /// </summary>
    public class BiOpticReport : Report
    {
        #region Member Variables

        #region Constants
        
       
        //Margins and column spacing.
        // These numbers are for positional locations and sizes of output information on the report.
        private const int MAX_PAGE_WIDTH = 850; // Hundreds of Inches...same as MAX_HEIGHT.
        private const int MAX_PAGE_HEIGHT = 850; // Hundreds of Inches...same as MAX_WIDTH.
        private const int NUM_PAGE_COLS = 1; // Initial Number of columns of parameters on a page.
        private const int MAX_PAGE_COLS = 2; // Max column that's used for Description information.
        /// <summary>
        /// X offset added to LeftMargin + 20 for the left text column (parameter name or first-page
        /// labels).
        /// </summary>
        private const int PAGE_COLUMN0_POS = 10;
        /// <summary>
        /// X offset added to LeftMargin + 20 for the right text column (description, file name,
        /// date and notes).
        /// </summary>
        private const int PAGE_COLUMN1_POS = 250;
        /// <summary>
        /// Row budget for a portrait page; DocInitPage uses 25 - 7 = 18 rows for landscape.
        /// </summary>
        private const int BIOPTIC_PARAMS_PER_PAGE = 25;
        private const int PARAM_HEADER_HEIGHT = 6;

        /// <summary>
        /// Fixed-page sub-group headings are drawn at LeftMargin + 10, slightly right of group
        /// headings.
        /// </summary>
        private const int SUB_GROUP_TEXT_INDENT = 10;

        #endregion Constants


        private bool includeCaptions = true; // Included parameter name and description.
        private bool onlyChangedParams = false; // Only output params that don't have the factory default value.

        private Scanner scannerObj = null;
        private BiOpticReportInfo biopticRptInfo = null;
        /// <summary>
        /// Return value of CreatePage: true while count has not passed the total parameter count.
        /// </summary>
        private bool MorePages = true;
        /// <summary>
        /// 1-based position of the next parameter to consume, carried across pages; DocInitPage
        /// resets it to 1, and count == 1 marks the first page.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Row budget per page, set by DocInitPage from the orientation; group headings take 2
        /// rows, sub-group headings 1, and each parameter 1.
        /// </summary>
        private int paramsPerPage = BIOPTIC_PARAMS_PER_PAGE; // Number of parameters per page
        /// <summary>
        /// Pages drawn so far; 0 means the first page, which makes both header methods add the file
        /// name, date and notes block.
        /// </summary>
        private int totPages = 0;
        /// <summary>
        /// Parameters drawn side by side per row; DocInitPage sets it to 1, so the inner loop in
        /// CreatePage takes one parameter per pass.
        /// </summary>
        private int PageColCount;
        /// <summary>
        /// Page estimate from DocInitPage: total parameters divided by rows per page, rounded up.
        /// </summary>
        private int TotalPages;
        /// <summary>
        /// Fixed-page row step is this font's height plus 5.
        /// </summary>
        private System.Drawing.Font printFont = null;
        /// <summary>
        /// Heading passed to the page header; it starts as title[2] and, whenever the parameter
        /// group changes, becomes that category plus the "continued" text for later pages.
        /// </summary>
        private string titleText = "";

        /// <summary>
        /// Collects parameter lines from the loaders in SetParamInfo before they are copied into
        /// ConfigParams.
        /// </summary>
        private ScannerInfo scannerInfoObj = new ScannerInfo();

        private ResourceInfo resourceInfoObj = new ResourceInfo();

        /// <summary>
        /// Parameters by 1-based sequence number as a string ("1", "2", ...); CreatePage reads
        /// ConfigParams[paramNum.ToString()] and casts the result to ParamInfo.
        /// </summary>
        System.Collections.Hashtable ConfigParams = new System.Collections.Hashtable();
        /// <summary>
        /// After SetParamInfo this holds the total number of loaded parameters, not a per-page
        /// figure; it ends the page loop and feeds TotalPages.
        /// </summary>
        private int parametersPerPage = 26; // Number of parameters per page preset.

        // Page Column - 25 Parameters per column - There's 2 columns per page.

        // Only 1 Column,,, no need to change.
        int[] PageColumn = new int[MAX_PAGE_COLS];
        /// <summary>
        /// Key of the next ParamInfo to read; it advances together with count, once per parameter.
        /// </summary>
        int paramNum = 1;

        private const int HEADING_COLUMN2_LOCATION = 300;
        /// <summary>
        /// Group of the last heading drawn; starting at General means General parameters never get
        /// a group heading.
        /// </summary>
        private ParamGroup CurParamGroup = ParamGroup.General;
        private char newLineChar = System.Environment.NewLine[0];

        /// <summary>
        /// Heading text for the current parameter's group, taken from its ParamCategory.
        /// </summary>
        string paramGroupDesc = "";
        string paramCatDesc = "";
        /// <summary>
        /// Sub-group of the last sub-group heading; "" means none has been drawn yet.
        /// </summary>
        string CurParamSubGroup = "";

        // Number of lines in the report header. This is to calculate number of parameters filled in a page
        int numberOfLinesInHeader = 6;

        /// <summary>
        /// Both resource strings are compared as prefixes of the trimmed, upper-cased ItemName to
        /// pick out rule title lines in Advanced Data Formatting output.
        /// </summary>
        private string ADF_TITLE_GROUP_DESC = NGReportGen.Properties.NGReportGenRes.Rule;
        private string ADF_TITLE_RULESET_DESC = NGReportGen.Properties.NGReportGenRes.RuleBelongs;

        #endregion Member Variables


        //----------------------------------------------------------------------------
        #region Constructor

        

        /// <summary>
        /// Constructor for the report object.
        /// This sets up the report parameters with their defaults.
        /// The flags have defaults and can be used as class accessor methods if they are adjusted.
        /// </summary>
        public BiOpticReport()
            : base()
        {
            //Load the resources of report.
            LoadReportResources(GlobalEnumerations.ReportTypes.BiOptic, ref resourceInfoObj);
        }

        /// <summary>
        /// Set the report information with read BiOptic Configuration file information
        /// </summary>
        /// <param name="biopticReportInfo"></param>
        /// <returns><seealso cref=">See ReporterUtil Error Codes"/></returns>
        public int SetBiOpticReportInfo(BiOpticReportInfo biopticReportInfo)
        {
            // Only stores the reference; SetParamInfo reads ScannerName from it and the headers
            // read ConfigFileName, FileModifyDate and Notes, so call this first. It always returns
            // success.
            this.biopticRptInfo = biopticReportInfo;
            return ReporterUtil.RESULT_SUCCESS;
        }

        public int SetResourceInfo(ResourceInfo resInfoObj)
        {
            this.resourceInfoObj = resInfoObj;
            return ReporterUtil.RESULT_SUCCESS;
        }

        public ResourceInfo GetResourceInfo()
        {
            return resourceInfoObj;
        }

        /// <summary>
        /// Set the scanner parameter information, parameter names and values, on the report.
        /// </summary>
        /// <param name="ScannerObj"></param>
        public void SetParamInfo(Scanner ScannerObj)
        {
            // The scanner is kept for the ADFParameterCat check below and for later report
            // generation.
            this.scannerObj = ScannerObj;
            // Both collections are emptied so that repeated calls do not append to parameters from
            // an earlier scanner.
            scannerInfoObj.ClearLineList(); // Make sure the list start off empty
            ConfigParams.Clear(); // Make sure the parameters are empty.

            // Load the Scanner Parameter Information if it's a SUpported Report type at top of report file.
            foreach (System.Collections.Generic.KeyValuePair<string, ReportParamGroup> kvp in this.SupportedReportGroups)
            {
                // Groups are loaded in SupportedReportGroups order, which fixes the order of
                // parameters on the report; Cables uses the cable loader and every other group
                // except Advanced Data Formatting uses the general loader.
                if (kvp.Value.GroupID == (int)ParamGroup.Cables)
                {
                    LoadScannerCableConnections(ref scannerInfoObj, this.scannerObj, this.onlyChangedParams, (ParamGroup)kvp.Value.GroupID, kvp.Value.GroupName, kvp.Value.GroupDesc, this.biopticRptInfo.ScannerName, false, null);
                }
                else if (kvp.Value.GroupID == (int)ParamGroup.AdvancedDataFormatting)
                {
                    // If the Advanced Data Formatting parameter is not supported by the scanner objet then don't output the ADF parameters.
                    if (this.scannerObj.ADFParameterCat != null)
                    {
                        // Skipped entirely when the scanner's ADFParameterCat is null, so no
                        // Advanced Data Formatting rows appear in that case.
                        LoadScannerADFParams(ref scannerInfoObj, this.scannerObj, this.onlyChangedParams, this.biopticRptInfo.ScannerName, false, null, true);
                    }
                }
                else
                {
                    LoadScannerParameters(ref scannerInfoObj, this.scannerObj, this.onlyChangedParams, this.biopticRptInfo.ScannerName, false, null, (ParamGroup)kvp.Value.GroupID, kvp.Value.GroupName, kvp.Value.GroupDesc);
                }
            } // End of foreach loop

            // Total line count after all groups load; with 60 lines, CreatePage stops after the
            // 60th parameter.
            this.parametersPerPage = (int)scannerInfoObj.GetCount;

            // Replaces the cleared table with the loader data; CreatePage needs keys "1" through
            // the count to be present.
            ConfigParams = scannerInfoObj.getData();

        } // End of SetParamInfo method


        /// <summary>
        /// This function creates a FixedDocument object that can be printed to any printer.
        /// </summary>
        /// <param name="ScannerObj"><seealso cref="Scanner"/></param>
        /// <returns><seealso cref="http://msdn.microsoft.com/en-us/library/system.windows.documents.fixeddocument.aspx"/>
        /// See the FixedDocument below and the DocumentViewer control for an example.
        /// The purpose of this document is to be printed or for viewing with the document viewer tool.
        /// <see cref="http://msdn.microsoft.com/en-us/library/system.windows.controls.documentviewer.aspx"/>
        /// </returns>
        public FixedDocument GenerateFixedDocumentReport(MeltaLor.Scanner ScannerObj)
        {
            // Only the scanner is replaced; ConfigParams keeps whatever the last SetParamInfo
            // loaded.
            this.scannerObj = ScannerObj;

            // Calls the parameterless overload, which builds the document from the state set up
            // above.
            return GenerateFixedDocumentReport();
        } // End of GenerateFixedDocumentReport method


        /// <summary>
        /// The purpose of this function is to initialize the BiOpticReport<seealso cref="BiOpticReport"/> to it's default values WITHOUT
        /// re-creating a new object.
        /// </summary>
        public void InitBiOpticReport()
        {
            // Resets the shared report state first; until SetParamInfo runs again,
            // parametersPerPage = 0 makes CreatePage draw no parameters and report no more pages.
            InitReport();

            // Also Initialize BiOptic defaults
            this.scannerObj = null;
            this.parametersPerPage = 0;
            this.includeCaptions = true;
            this.onlyChangedParams = false;
            this.paramsPerPage = 26;
        }


        #endregion Constructor

        #region local functions

        /// <summary>
        /// Must run before the first CreatePage because it rewinds the cursor and sets the row
        /// budget; any exception is logged and not rethrown, so the fields may be left partly
        /// reset.
        /// </summary>
        public override void DocInitPage()
        {
           try
            {  
                CurParamGroup = ParamGroup.General;
                CurParamSubGroup = "";

                // totPages = 0 makes the next header a first-page header; count and paramNum
                // restart at the first parameter.
                totPages = 0;
                count = 1;
                paramNum = 1;

                // Number of lines in the report header
                numberOfLinesInHeader = 6;

                if (this.PageOrientation == GlobalEnumerations.PageOrientation.Landscape)
                {
                    this.paramsPerPage = BIOPTIC_PARAMS_PER_PAGE-7; // For OS Reports page size is limited to 18 in landscape orientation
                }
                else
                {
                    this.paramsPerPage = BIOPTIC_PARAMS_PER_PAGE;
                }

                // Initial number of page columns on report at the beginning of the report.
                PageColCount = NUM_PAGE_COLS;

                //Margins and column spacing.
                PageColumn[0] = PAGE_COLUMN0_POS; // 10;
                PageColumn[1] = PAGE_COLUMN1_POS; // 250;

                // With 60 parameters and 25 rows, 60 / 25 = 2.4, so 3 pages; with 0 parameters, 0.
                TotalPages = (int)Math.Ceiling((double)((double)parametersPerPage / (double)paramsPerPage));
                printFont = new System.Drawing.Font(DEFAULT_FONT_TYPE_1, 12, System.Drawing.FontStyle.Regular);
                // The first page header uses title[2]; CreatePage replaces titleText once a
                // non-General group starts.
                titleText = resourceInfoObj.title[2];
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
        }


        /// <summary>
        /// Display the device report header.
        /// </summary>
        /// <param name="LeftMargin"></param>
        /// <param name="Ypos"></param>
        /// <param name="ReportPage"></param>
        public void DrawPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
        {
            // Fixed-page header: the file name trimmed to 25 characters with title[1], an optional
            // logo, the bold section heading and a rule. On the first page it adds labelled file
            // name, modify date and notes. Ypos is passed by ref so CreatePage continues drawing
            // below the header.
            try
            {
                int page_col = 0;

                ReportText.DrawReportPageText(ReportText.TrimString(biopticRptInfo.ConfigFileName, 25) + " - " + resourceInfoObj.title[1], LeftMargin, Ypos, 20, ref ReportPage);
                Ypos += REPORT_CONTROL_SIZE_Y;
                Ypos += REPORT_CONTROL_SIZE_Y;

                // Display the company logo
                if (this.DisplayLogo)
                {
                    // Right-aligns the logo: x = page width - (right margin + logo width).
                    Rect Position = new Rect(ReportPage.Width - (this.RightMargin + LOGO_SIZEX), Ypos, LOGO_SIZEX, LOGO_SIZEY);
                    // The logo stream is reused on every page, so it is rewound before each draw.
                    this.resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                    DrawPicture(this.resourceInfoObj.LogoBitmapStream, Position, ref ReportPage);
                }

                Ypos += 30;

                ReportText.DrawReportPageText(HeaderText, LeftMargin, Ypos, (int)this.FontSize, FontWeights.Bold, ref ReportPage);

                Ypos += REPORT_CONTROL_SIZE_Y;

                ReportText.DrawReportLine(LeftMargin, Ypos, (int)((double)ReportPage.Width - this.RightMargin), Ypos, ref ReportPage);

                Ypos += REPORT_LINE_SIZE_Y;

                // True only on the first page, because CreatePage increments totPages after
                // drawing each page.
                if (totPages == 0)
                {
                    ReportText.DrawReportPageText(resourceInfoObj.title[3], LeftMargin + PageColumn[page_col] + 20, Ypos, (int)this.FontSize, ref ReportPage);

                    ReportText.DrawReportPageText(biopticRptInfo.ConfigFileName, LeftMargin + PageColumn[1] + 20, Ypos, (int)this.FontSize, ref ReportPage);

                    Ypos += REPORT_CONTROL_SIZE_Y;

                    ReportText.DrawReportPageText(resourceInfoObj.title[5], LeftMargin + PageColumn[page_col] + 20, Ypos, (int)this.FontSize, ref ReportPage);

                    ReportText.DrawReportPageText(biopticRptInfo.FileModifyDate, LeftMargin + PageColumn[1] + 20, Ypos, (int)this.FontSize, ref ReportPage);

                    // ---
                 // Test wordwrap/multi-line
                    int numberCharsPerLine = 200/ ReportText.GetFontWidth((int)this.FontSize);
                    // Notes wrap at 200 / font width characters per line; a font width of 8 gives
                    // 25 characters per line.
                    int numberLines = ReportText.GetLineCount(biopticRptInfo.Notes, numberCharsPerLine);
                    // truncate the string if too many lines...
                    string textLines = biopticRptInfo.Notes;
                    // Notes are capped at 25 lines so they cannot push the first page's rows far
                    // off the page.
                    if (numberLines >= 25)
                    {
                        textLines = ReportText.GetTextLines(biopticRptInfo.Notes, 25);
                        numberLines = 25;
                    }
                    // Only multi-line notes enlarge the header count; for example, 4 lines raise
                    // it from 6 to 10, which leaves 25 - 10 = 15 parameter rows on a portrait
                    // first page.
                    if ((!string.IsNullOrEmpty(textLines)) && (numberLines > 1))
                    {
                        numberOfLinesInHeader += numberLines;
                    }

                    Ypos += REPORT_CONTROL_SIZE_Y;

                    ReportText.DrawReportPageText(resourceInfoObj.title[7], LeftMargin + PageColumn[page_col] + 20, Ypos, (int)this.FontSize, ref ReportPage);
                    ReportText.DrawReportPageNotesTextBlock(textLines, LeftMargin + PageColumn[1] + 20, Ypos, (int)this.FontSize, ref ReportPage);

                    // Moves Ypos past the notes plus one extra line so that parameters start below
                    // them.
                    Ypos = Ypos + (ReportText.GetFontHeight((int)this.FontSize) * (numberLines + 1));
                    
                } // End of if first page
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + e.ToString(), e);
            }
        }

        /// <summary>
        /// Flow-document header, built as tables appended to flowDocument while ContentHeight sums
        /// estimated heights; it mirrors DrawPageHeader, but the title table has three columns so
        /// the logo can take the third cell.
        /// </summary>
        public void DrawFlowPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
        {
            ReportText.DrawFlowTextLine(ReportText.TrimString(biopticRptInfo.ConfigFileName, 25) + " - " + resourceInfoObj.title[1], 20);           
            ContentHeight += ReportText.MeasureText(20);
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, (int)FontSizeSmall, 0, 0);
            ContentHeight += ReportText.MeasureText((int)FontSizeSmall);
            ContentHeight += ReportText.MeasureText(10);

            
            flowTable = new Table();
            flowTable.BorderBrush = Brushes.White;
            flowTable.BorderThickness = new Thickness(1);

            flowTable.RowGroups.Add(new TableRowGroup());
            flowTable.RowGroups[curPage].Rows.Add(new TableRow());

            //Page Width is constrained by the space available within the margins
            int tableWidth = (int)ReportPage.Width - 140;
                // Landscape uses a fixed 640-unit first column; portrait uses page width minus
                // 140, so an 850-wide page gives 710.
                if (this.PageOrientation == GlobalEnumerations.PageOrientation.Landscape)
                {
                    tableWidth = 640;
                }
                TableColumn flowTableColumn1 = new TableColumn();
                flowTableColumn1.Width = new GridLength(tableWidth);

            flowTable.Columns.Add(flowTableColumn1);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn flowTableColumn2 = new TableColumn();
            flowTableColumn2.Width = new GridLength(70);

            flowTable.Columns.Add(flowTableColumn2);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn flowTableColumn3 = new TableColumn();
            flowTableColumn3.Width = new GridLength(70);

            flowTable.Columns.Add(flowTableColumn3);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            // From here ReportText draws into this table, and its last two arguments choose the
            // row and column cell.
            ReportText.FlowTable = flowTable;

            // Display the company logo
            Rect Position = new Rect(LeftMargin + 500, Ypos, LOGO_SIZEX, LOGO_SIZEY);
            if (this.DisplayLogo)
            {
                this.resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                // The logo goes into row 0, column 2, the narrow 70-wide column at the right.
                DrawPicture(this.resourceInfoObj.LogoBitmapStream, Position, 0, 2, flowTable);
            }
            // The logo height is added to ContentHeight whether or not DisplayLogo is set.
            ContentHeight += (int)Position.Height;

            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, (int)FontSizeSmall, 0, 0);
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, (int)FontSizeSmall, 0, 1);
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, (int)FontSizeSmall, 0, 2);
            ContentHeight += ReportText.MeasureText((int)FontSizeSmall);

            try
            {

                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, (int)FontSizeSmall, 0, 0);
                ContentHeight += ReportText.MeasureText((int)FontSizeSmall);
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, (int)FontSizeSmall, 0, 0);
                ContentHeight += ReportText.MeasureText((int)FontSizeSmall);
                ReportText.DrawFlowTextLine(HeaderText, (int)FontSizeSmall, FontWeights.Bold, 0, 0);
                ContentHeight += ReportText.MeasureText((int)FontSizeSmall);
                // The title table is added to the document only after its heading text has been
                // written into it.
                flowDocument.Blocks.Add(flowTable);

          
                ReportText.DrawHorizLine((int)ReportPage.Width);
                ContentHeight += ReportText.MeasureText(10);

                // First-page block only; it uses a new two-column 260/300 table, the same widths
                // as the parameter rows in CreatePage.
                if (totPages == 0)
                {
                    flowTable = new Table();
                    flowTable.BorderBrush = Brushes.White;
                    flowTable.BorderThickness = new Thickness(1);

                    flowTable.RowGroups.Add(new TableRowGroup());
                    flowTable.RowGroups[curPage].Rows.Add(new TableRow());

                    TableColumn flowTableColumn11 = new TableColumn();
                    flowTableColumn11.Width = new GridLength(260);
                    flowTable.Columns.Add(flowTableColumn11);
                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                    TableColumn flowTableColumn12 = new TableColumn();
                    flowTableColumn12.Width = new GridLength(300);
                    flowTable.Columns.Add(flowTableColumn12);
                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    ReportText.FlowTable = flowTable;

                
       
                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[3], (int)FontSizeSmall, 0, 0);
                    ReportText.DrawFlowTextLine((string)biopticRptInfo.ConfigFileName, (int)FontSizeSmall, 0, 1);

                    ReportText.DrawFlowTextLine("                       ", (int)FontSizeTiny, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", (int)FontSizeTiny, 0, 1);
                    Ypos += 25;

                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[5], (int)FontSizeSmall, 0, 0);
                    ReportText.DrawFlowTextLine((string)biopticRptInfo.FileModifyDate, (int)FontSizeSmall, 0, 1);

                    ReportText.DrawFlowTextLine("                       ", (int)FontSizeTiny, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", (int)FontSizeTiny, 0, 1);
                    Ypos += 25;
                    // Six small-font lines cover the two label rows and their spacer rows.
                    ContentHeight += ReportText.MeasureText((int)FontSizeSmall) * 6;

                    // Test wordwrap/multi-line
                    int numberCharsPerLine = 200 / ReportText.GetFontWidth((int)this.FontSize);
                    // Same line-count rule and 25-line cap as the fixed-page header, so both
                    // layouts reduce the first page's rows by the same amount.
                    int numberLines = ReportText.GetLineCount(biopticRptInfo.Notes, numberCharsPerLine);
                    // truncate the string if too many lines...
                    string textLines = biopticRptInfo.Notes;
                    if (numberLines >= 25)
                    {
                        textLines = ReportText.GetTextLines(biopticRptInfo.Notes, 25);
                        numberLines = 25;
                    }
                    if ((!string.IsNullOrEmpty(textLines)) && (numberLines > 1))
                    {
                        numberOfLinesInHeader += numberLines;
                    }
                    
                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[7], (int)FontSizeSmall, 0, 0);
                    ReportText.DrawFlowTextLine(textLines, (int)FontSizeSmall, 0, 1);
                    // Notes height scales with numberLines; empty notes give 0 lines and add no
                    // height here.
                    ContentHeight += ReportText.MeasureText((int)FontSizeSmall) * numberLines;

                    ReportText.DrawFlowTextLine("                       ", (int)FontSizeTiny);
                    ContentHeight += ReportText.MeasureText((int)FontSizeSmall);
                    Ypos += 25;

                    flowDocument.Blocks.Add(flowTable);
                 
                    
                }

         

                ReportText.DrawFlowTextLine("                       ", (int)FontSizeSmall);
                ContentHeight += ReportText.MeasureText((int)FontSizeSmall);

                
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + e.ToString(), e);
            }
        }

       /// <summary>
       /// Draws one page and returns whether another is needed. It draws the header for the chosen
       /// layout, then consumes parameters from ConfigParams until the row budget or the parameter
       /// list runs out. count, paramNum, CurParamGroup and CurParamSubGroup persist, so the next
       /// call resumes where this one stopped.
       /// </summary>
       public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
        {
            Typeface it = new Typeface(new FontFamily(DEFAULT_FONT_TYPE_2), FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);

            try
            {
                int Ypos = TopMargin;
                int page_col = 0;
                int currow = 0;

                // Height is estimated per page, so the flow-content total restarts at zero.
                ContentHeight = 0;

                string FirstDesc;
                string SecondDesc;
          
                int numHeaders = 0;


                if (FlowDocType)  //V3SDK3491
                {
                    ContentHeight = 0;
                    // Display the report header info
                    DrawFlowPageHeader(LeftMargin, ref Ypos, ref ReportPage, titleText);
                }
                else
                {
                    // Display the report header info
                    DrawPageHeader(LeftMargin, ref Ypos, ref ReportPage, titleText);
                }

                // On the first page the header rows come out of the budget: 25 - 6 = 19 rows, or
                // 25 - 16 = 9 with 10 lines of notes; a negative result is clamped to 0.
                if ( count == 1)
                {
                    //Calculate number of parameters filled with the header info
                    numHeaders = paramsPerPage - numberOfLinesInHeader;

                    if ( numHeaders <= 0)
                        numHeaders = 0;
                }
                else
                {
                    numHeaders = paramsPerPage;
                }
                // Because the test is <=, a budget of 19 with no headings takes rows 0 through 19,
                // which is 20 parameters.
                while (currow <= numHeaders && count <= parametersPerPage)
                {
                    for (page_col = 0; page_col < PageColCount && count <= parametersPerPage; page_col++)
                    {
                        // Now format the text the way that I want it.

                        ParamInfo pinfo = (ParamInfo)ConfigParams[paramNum.ToString()];

                        FirstDesc = pinfo.ItemName;
                        SecondDesc = pinfo.Description;
                        paramCatDesc = pinfo.ParamCategory;

                        // Chooses the left text (FirstDesc) and right text (SecondDesc) and the
                        // group heading for this parameter by its group.
                        if (pinfo.ParameterGroup == ParamGroup.Symbologies)
                        {
                            paramGroupDesc = pinfo.ParamCategory;
                        }
                        else if (pinfo.ParameterGroup == ParamGroup.NameNotes || pinfo.ParameterGroup == ParamGroup.FirmwareList || 
                            pinfo.ParameterGroup == ParamGroup.SupportedScannerModels || pinfo.ParameterGroup == ParamGroup.ScanToneDetails)
                        {
                            // For list-type groups the value becomes the left text and the
                            // description is cleared.
                            FirstDesc = pinfo.paramValue; ;
                            paramGroupDesc = pinfo.ParamCategory;
                            paramCatDesc = "";
                            SecondDesc = "";
                        }
                        else if (pinfo.ParameterGroup == ParamGroup.AdvancedDataFormatting)
                        {
                            paramGroupDesc = pinfo.ParamCategory;
                            // Advanced Data Formatting: a line starting with the rule text, but
                            // not the rule-set text, becomes a title in the left column; other
                            // lines go in the right column with the left column blank.
                            if (pinfo.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_GROUP_DESC) &&
                                !(pinfo.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_RULESET_DESC)))
                            {
                                FirstDesc = pinfo.ItemName;
                                SecondDesc = "";
                            }
                            else
                            {
                                // 235-Encoding of NGWedge Output vs 236-Delimiter
                                // If 235 is the item code the param name and description are on the same line. 
                                // For 236 the values are on 2 lines.
                                if ( pinfo.ItemCode == "235")
                                {
                                    SecondDesc = pinfo.ItemName + " " + pinfo.Description;
                                }
                                else
                                {
                                    SecondDesc = pinfo.ItemName;
                                }
                                FirstDesc = "";
                            }
                        }
                        else
                        {
                            paramGroupDesc = pinfo.ParamCategory;
                        }

                        // Advanced here so the next pass reads the next key even if drawing below
                        // throws.
                        paramNum++;

                        // Parameters in the four list-type groups draw nothing on these pages, but
                        // they still advance count and paramNum.
                        if (pinfo.ParameterGroup != ParamGroup.NameNotes && pinfo.ParameterGroup != ParamGroup.FirmwareList && 
                            pinfo.ParameterGroup != ParamGroup.SupportedScannerModels && pinfo.ParameterGroup != ParamGroup.ScanToneDetails)
                        {
                            // Separate the parameter groups/tables...
                            if (pinfo.ParameterGroup != CurParamGroup)
                            {
                                // A group change draws a heading, except for General, and sets
                                // titleText so that later page headers show this category as
                                // continued.
                                CurParamGroup = pinfo.ParameterGroup;

                                titleText = pinfo.ParamCategory + reportResources[RES_ID_REPORT_DATA_CONTINUED_TEXT];


                                if (CurParamGroup != ParamGroup.General)
                                {
                                    Ypos += 10;
                                    
                                    
                                    if (FlowDocType)  //SDK3402
                                    {
                                        ReportText.DrawFlowTextLine(paramGroupDesc, (int)FontSizeSmall, FontWeights.Bold);
                                        ContentHeight += ReportText.MeasureText((int)FontSizeSmall);
                                        ReportText.DrawHorizLine((int)ReportPage.Width);
                                        ReportText.DrawFlowTextLine("                       ", (int)FontSizeTiny);
                                        
                                    }
                                    else
                                    {
                                        ReportText.DrawReportPageText(paramGroupDesc, LeftMargin, Ypos, (int)FontSizeSmall, FontWeights.Bold, ref ReportPage);
                                    }
                                    Ypos += REPORT_CONTROL_SIZE_Y;

                                    ReportText.DrawReportLine(LeftMargin, Ypos, (int)((double)ReportPage.Width - this.RightMargin), Ypos, ref ReportPage);
                                    Ypos += REPORT_LINE_SIZE_Y;

                                    // A group heading uses two rows of the budget: the text and
                                    // the rule.
                                    currow += 2;
                                }
                            }

                            // We don't really want to display the alternate source serial number data. Who cares?

                            // ignore alt serial number parameter also...
                            if ((pinfo.paramCode != "616")
                                && (pinfo.ParameterGroup != ParamGroup.AdvancedDataFormatting)
                                && (pinfo.ParameterGroup != ParamGroup.NameNotes)
                                && (pinfo.ParameterGroup != ParamGroup.FirmwareList)
                                && (pinfo.ParameterGroup != ParamGroup.ScanToneDetails)
                                && (pinfo.ParameterGroup != ParamGroup.SupportedScannerModels)
                                && (pinfo.ParameterGroup != ParamGroup.General)
                                && (pinfo.ParameterGroup != ParamGroup.End)
                                && (pinfo.ParamSubGroup != CurParamSubGroup))
                            {
                                // Sub-group headings are drawn only when the sub-group differs
                                // from the previous one, outside the excluded groups and for codes
                                // other than "616".
                                CurParamSubGroup = pinfo.ParamSubGroup;
                                // An empty sub-group clears the current one without drawing a
                                // heading.
                                if (CurParamSubGroup != "")
                                {
                                    Ypos += 10;

                                    if (FlowDocType)  //SDK3402
                                    {
                                        ReportText.DrawFlowTextLine("   " + CurParamSubGroup, (int)FontSizeSmall, FontWeights.Bold);
                                        ContentHeight += ReportText.MeasureText((int)FontSizeSmall);
                                        ReportText.DrawFlowTextLine("                       ", (int)FontSizeTiny);

                                    }
                                    else
                                    {
                                        ReportText.DrawReportPageText(CurParamSubGroup, LeftMargin + SUB_GROUP_TEXT_INDENT, Ypos,
                                            (int)this.FontSize, FontWeights.Bold, ref ReportPage);
                                    }
                                    Ypos += REPORT_CONTROL_SIZE_Y;
                                    
                       
                                    // A sub-group heading uses one row of the budget.
                                    currow += 1;
                                }
                            }

                            // This draws the Parameter number and parameter name.

                            if (includeCaptions)
                            {

                                if (FlowDocType)  //SDK3479
                                {
                                    // In flow mode each parameter gets its own two-column 260/300
                                    // table, which is added to the document after both cells are
                                    // written.
                                    flowTable = new Table();
                                    flowTable.BorderBrush = Brushes.White;
                                    flowTable.BorderThickness = new Thickness(1);

                                    flowTable.RowGroups.Add(new TableRowGroup());
                                    flowTable.RowGroups[curPage].Rows.Add(new TableRow());


                                    TableColumn flowTableColumn1 = new TableColumn();
                                    flowTableColumn1.Width = new GridLength(260);
                                    flowTable.Columns.Add(flowTableColumn1);
                                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                                    TableColumn flowTableColumn2 = new TableColumn();
                                    flowTableColumn2.Width = new GridLength(300);
                                    flowTable.Columns.Add(flowTableColumn2);
                                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                                    ReportText.FlowTable = flowTable;

                                    ReportText.DrawFlowIndentTextLine(FirstDesc, (int)FontSizeSmall, 0, 0);

                                    ContentHeight += ReportText.MeasureText((int)FontSizeTiny);
                                }
                                else
                                {
                                    ReportText.DrawReportPageText(FirstDesc, LeftMargin + PageColumn[0] + 20, Ypos, (int)this.FontSize, ref ReportPage);
                                }


                                if (FlowDocType)  //SDK3402
                                {
                                    ReportText.DrawFlowTextLine(SecondDesc, (int)FontSizeSmall, 0, 1);
                                }
                                else
                                {
                                    ReportText.DrawReportPageText(SecondDesc, LeftMargin + PageColumn[1] + 20, Ypos, (int)this.FontSize, ref ReportPage);
                                }

                         

                                // Fixed-page row step; Ypos moves by this amount in flow mode too,
                                // although only the fixed layout uses it.
                                Ypos += (int)printFont.GetHeight() + 5;
                                currow++;

                                if (FlowDocType)  //SDK3402
                                {
                                    flowDocument.Blocks.Add(flowTable);
                                    ReportText.DrawFlowTextLine("                       ", 2);

                              
                                    ContentHeight += 2;
                                }

                            } // End of if item caption enabled to display.
                        } // End of group if statement.
                        // Counts every parameter consumed, drawn or not; the loop test compares it
                        // with the total.
                        count++ ;
                    }

               
                }


                // With 60 parameters and 20 used on this page, count is 21 and another page is
                // requested.
                MorePages = count <= parametersPerPage;

                // After the first page, later headers skip the first-page block.
                totPages++;
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
                // A failure stops paging instead of retrying the same parameter on a new page.
                MorePages = false;
            }
            // If an exception is caught, no further page is asked for.
            return MorePages;
        }

        #endregion local functions
    } // End of NGBiOpticReport class

}
