/*
 * Builds a paged report of a scanner's configuration, drawn either onto fixed pages or into a flow
 * document. SetSummaryInfo supplies the file and scanner details, and SetParamInfo walks the
 * supported report groups, loads each group's entries into one list and copies them into
 * ConfigParams, keyed by the string form of a 1-based entry number. DocInitPage resets the paging
 * counters and sets how many lines fit per page from the orientation. CreatePage is then called
 * once per page. It draws a header, which carries a summary block on the first page only, then
 * emits entries in number order, with headings when the group or subgroup changes, and returns
 * whether entries remain. Calls must follow that order, because later steps read smsRptInfo,
 * ConfigParams and the counters without checking them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Annotations;
using System.Windows.Annotations.Storage;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using MeltaLor;
using NGReportGen.Properties;

namespace EvraLin
{
    public class SMSReport : Report
    {
        private const int HEADING_COLUMN2_LOCATION = 300;

        private const int MAX_PAGE_WIDTH = 850;
        private const int MAX_PAGE_HEIGHT = 850;

        private const int NUM_PAGE_COLS = 1;
        private const int MAX_PAGE_COLS = 2;
        private const int PAGE_COLUMN0_POS = 10;
        private const int PAGE_COLUMN1_POS = 250;
        
        /// <summary>
        /// CreatePage compares these against the trimmed, upper-cased item name with StartsWith, so
        /// they match only in their upper-case form.
        /// </summary>
        private string ADF_TITLE_GROUP_DESC = NGReportGenRes.Rule;
        private string ADF_TITLE_RULESET_DESC = NGReportGenRes.RuleBelongs;

        /// <summary>
        /// Number of lines the first page reserves for its header; DocInitPage resets
        /// numberOfLinesInHeader to this, and the header adds to it when the notes run to more than
        /// one line.
        /// </summary>
        private const int PARAM_HEADER_HEIGHT = 6;
    
        // Sub Group indent from Param Group label
        private const int SUB_GROUP_TEXT_INDENT = 10;

        // Number of lines to use in defining the page header
        private int numberOfLinesInHeader = PARAM_HEADER_HEIGHT;
        private bool includeCaptions = true;
        /// <summary>
        /// Passed to every loader in SetParamInfo and also hides the title[2] line in the flow
        /// header; InitSMSReport sets it back to false.
        /// </summary>
        private bool onlyChangedParams= false;

        /// <summary>
        /// Lines that fit on one page; DocInitPage sets 26 for portrait and 18 for landscape.
        /// </summary>
        private int paramsPerPage = 26;
        private Scanner scannerObj;
        private SMSReportInfo smsRptInfo;
        /// <summary>
        /// 1-based number of the next entry to draw, kept across pages; CreatePage stops once it
        /// passes parametersPerPage.
        /// </summary>
        private int count;
        /// <summary>
        /// Pages drawn so far in this pass; while it is zero the header adds the file summary
        /// block.
        /// </summary>
        private int totPages;
        private bool MorePages = true;
        private ScannerInfo scannerInfoObj = new ScannerInfo();
        private ResourceInfo resourceInfoObj = new ResourceInfo();
        private Hashtable ConfigParams = new Hashtable();
        /// <summary>
        /// Despite its name, SetParamInfo stores the total number of loaded entries here, not a
        /// per-page count.
        /// </summary>
        private int parametersPerPage = 26;
        private string titleText = "";
        /// <summary>
        /// Key of the next entry in ConfigParams, looked up by its string form; it advances in step
        /// with count.
        /// </summary>
        private int paramNum = 1;
        private char newLineChar = System.Environment.NewLine[0];
        private int PageColCount, TotalPages;
        /// <summary>
        /// X offsets of the name column and the description column, added to LeftMargin when
        /// drawing.
        /// </summary>
        private int[] PageColumn = new int[MAX_PAGE_COLS];
        private System.Drawing.Font printFont;
        /// <summary>
        /// CurParamGroup and CurParamSubGroup remember the last heading drawn, so a heading appears
        /// only when an entry's group or subgroup differs from them.
        /// </summary>
        private ParamGroup CurParamGroup;
        private string paramGroupDesc = "";
        private string paramCatDesc = "";
        private string CurParamSubGroup = "";

        /// <summary>
        /// Fills resourceInfoObj with the SMS resources, whose title strings and logo stream the
        /// headers use unless SetResourceInfo replaces them.
        /// </summary>
        public SMSReport()
        {
            LoadReportResources(GlobalEnumerations.ReportTypes.SMS, ref resourceInfoObj);
        }

        /// <summary>
        /// Must run before SetParamInfo and before any page is drawn, since both read smsRptInfo
        /// without a null check.
        /// </summary>
        public int SetSummaryInfo(SMSReportInfo SummaryRptInfo)
        {
            smsRptInfo = SummaryRptInfo;
            return ReporterUtil.RESULT_SUCCESS;
        }

        /// <summary>
        /// Replaces the whole resource object, including the title strings and the logo stream the
        /// headers draw.
        /// </summary>
        public int SetResourceInfo(ResourceInfo resInfoObj)
        {
            resourceInfoObj = resInfoObj;
            return ReporterUtil.RESULT_SUCCESS;
        }

        public ResourceInfo GetResourceInfo()
        {
            return resourceInfoObj;
        }

        public void SetParamInfo(Scanner ScannerObj)
        {
            scannerObj = ScannerObj;

            // Both collections are emptied first, so calling this again rebuilds the list instead
            // of adding to it.
            scannerInfoObj.ClearLineList();
            ConfigParams.Clear();

            // The enumeration is non-generic and each item is cast to KeyValuePair<string,
            // ReportParamGroup>, so the groups collection must yield exactly that pair type or the
            // cast throws.
            IEnumerator iterator = SupportedReportGroups.GetEnumerator();


            while (iterator.MoveNext())
            {
                KeyValuePair<string, ReportParamGroup> pair = (KeyValuePair<string, ReportParamGroup>) iterator.Current;

                // Each group is routed to a loader: scanner cables have their own, advanced data
                // formatting has another, and every other group goes to the general parameter
                // loader.
                if (pair.Value.GroupID == (int)ParamGroup.ScannerCables)
                {
                    this.LoadScannerCableConnections(ref scannerInfoObj, scannerObj, onlyChangedParams,
                    (ParamGroup)pair.Value.GroupID, pair.Value.GroupName, pair.Value.GroupDesc, smsRptInfo.ScannerName, false, null);
                }
                else if (pair.Value.GroupID == (int)ParamGroup.AdvancedDataFormatting)
                {
                    // With no ADF category on the scanner the group is skipped, so the report
                    // shows no advanced data formatting entries.
                    if (scannerObj.ADFParameterCat != null)
                    {
                        LoadScannerADFParams(ref scannerInfoObj, scannerObj, onlyChangedParams, smsRptInfo.ScannerName, false, null, true);
                    }
                }
                else
                {
                    LoadScannerParameters(ref scannerInfoObj, scannerObj, onlyChangedParams, smsRptInfo.ScannerName, false, null,
                        (ParamGroup)pair.Value.GroupID, pair.Value.GroupName, pair.Value.GroupDesc);
                }
            }

            // DocInitPage divides this total by the per-page line count to get TotalPages, and
            // CreatePage compares count against it.
            parametersPerPage = scannerInfoObj.GetCount;

            // Entries are keyed by their 1-based number as a string, matching the
            // paramNum.ToString() lookup in CreatePage.
            ConfigParams = scannerInfoObj.getData();
        }

        /// <summary>
        /// Only swaps in the scanner before the base report generation; it does not reload entries,
        /// so SetParamInfo must already have run for this scanner.
        /// </summary>
        public System.Windows.Documents.FixedDocument GenerateFixedDocumentReport(Scanner ScannerObj)
        {
            this.scannerObj = ScannerObj;
            return GenerateFixedDocumentReport();
        }

        /// <summary>
        /// Zeroes parametersPerPage but leaves ConfigParams as it was, so until SetParamInfo runs
        /// again CreatePage draws no entries: count starts at 1, and 1 &lt;= 0 fails.
        /// </summary>
        public void InitSMSReport()
        {
            InitReport();
            this.scannerObj = null;
            parametersPerPage = 0;
            includeCaptions = true;
            onlyChangedParams = false;
            paramsPerPage = 26;
        }

        /// <summary>
        /// Resets all paging state for a new rendering pass; it must run before the first
        /// CreatePage, or counts from the previous pass carry over.
        /// </summary>
        public override void DocInitPage()
        {    
         try
            {
                CurParamGroup = ParamGroup.General;
                CurParamSubGroup = "";


                totPages = 0;
                count = 1;
                paramNum = 1;

                numberOfLinesInHeader = PARAM_HEADER_HEIGHT;

                // Example: with 100 entries, landscape gives ceil(100 / 18) = 6 pages and portrait
                // gives ceil(100 / 26) = 4.
                if (PageOrientation == LandscapeOrientation)
                {
                    paramsPerPage = 18;
                }
                else
                {
                    paramsPerPage = 26;
                }

                PageColCount = NUM_PAGE_COLS;

                PageColumn[0] = PAGE_COLUMN0_POS;
                PageColumn[1] = PAGE_COLUMN1_POS;

                // Dividing as a double lets Ceiling count a partly filled last page; integer
                // division would drop it.
                TotalPages = (int)(Math.Ceiling(parametersPerPage / (double)paramsPerPage));

                printFont = new System.Drawing.Font(DEFAULT_FONT_TYPE_1, 12f, System.Drawing.FontStyle.Regular);

                // Starting title; CreatePage replaces it with the current category plus a
                // continued suffix, so later page headers name the group in progress.
                titleText = resourceInfoObj.title[3];
            }
            catch (Exception e) { ReporterUtil.LogError(e.ToString(), e); }	
	   }

       /// <summary>
       /// Draws the fixed-page header and advances Ypos by reference, so the caller continues
       /// drawing below it; the first page also gets the configuration file, modify date, Windows
       /// file name and notes.
       /// </summary>
       public void DrawPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
       {
            try 
            {
                //Draw the program file name
                ReportText.DrawReportPageText(ReportText.TrimString(smsRptInfo.ConfigFileName, 25) +
                                        " - " + resourceInfoObj.title[1] + smsRptInfo.ScannerName,
                                        LeftMargin, Ypos, 20, ref ReportPage);
       
                // Draw LOGO if enabled
                Ypos = Ypos + 40;
       
                // Now reset Ypos to print the logo and text
       
                if (DisplayLogo == true)
                {
                    // The 50 by 50 logo sits against the right margin: x = page width -
                    // (RightMargin + 50).
                    System.Windows.Rect myRect = new System.Windows.Rect(ReportPage.Width - (RightMargin + 50), Ypos,
                                                        50, 50);
                    // The same logo stream is drawn on every page, so it is rewound first to read
                    // from its start.
                    resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin );
                    DrawPicture(resourceInfoObj.LogoBitmapStream, myRect, ref ReportPage);
                }
       
                Ypos = Ypos + 30;

                ReportText.DrawReportPageText(HeaderText, LeftMargin, Ypos, 12, FontWeights.Bold, ref ReportPage);
       
                // Draw the header bar under the title
                Ypos = Ypos + 20;
                ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos, ref ReportPage);
                Ypos = Ypos + 5;
                if (totPages == 0)
                {
                    ReportText.DrawReportPageText(resourceInfoObj.title[5],
                        LeftMargin + PageColumn[0] + 20, Ypos, 12, ref ReportPage);
                    // Max 65 chars to fit column
                    ReportText.DrawReportPageText(ReportText.TrimString(smsRptInfo.ConfigFileName, 65),
                                       LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);
                    Ypos = Ypos + 20;

                    ReportText.DrawReportPageText(resourceInfoObj.title[7],
                                     LeftMargin + PageColumn[0] + 20, Ypos, 12, ref ReportPage);

                    ReportText.DrawReportPageText(smsRptInfo.FileModifyDate,
                                       LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);
                    Ypos = Ypos + 20;

                    ReportText.DrawReportPageText(resourceInfoObj.title[8],
                                     LeftMargin + PageColumn[0] + 20, Ypos, 12, ref ReportPage);

                    ReportText.DrawReportPageText(ReportText.TrimString(smsRptInfo.WindowsFileName, 60),
                                       LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);
                    // Characters per note line in a 200-unit column; for example, a font width of
                    // 8 gives 25 characters.
                    int noteWidth = 200/ReportText.GetFontWidth(12);
                    int curPrintLineCount = ReportText.GetLineCount(smsRptInfo.Notes, noteWidth);
                    string txt = smsRptInfo.Notes;
                    // Notes are cut to at most 25 lines, so a long note cannot push the header off
                    // the page.
                    if (curPrintLineCount >= 25)
                    {
                        txt = ReportText.GetTextLines(smsRptInfo.Notes, 25);
                        curPrintLineCount = 25;
                    }
                    // A single-line note fits in the reserved header lines; longer notes take
                    // lines from the first page's budget. For example, 4 note lines make the
                    // header 6 + 4 = 10, leaving 16 entry lines in portrait.
                    if (!String.IsNullOrEmpty(txt) && curPrintLineCount > 1)
                        numberOfLinesInHeader += curPrintLineCount;

                    Ypos = Ypos + 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[10],
                                     LeftMargin + PageColumn[0] + 20, Ypos, 12, ref ReportPage);

                    ReportText.DrawReportPageNotesTextBlock(txt, LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);
                    // Moves below the note lines plus one blank line of spacing.
                    Ypos = Ypos + (ReportText.GetFontHeight(12) * curPrintLineCount) + ReportText.GetFontHeight(12);

                }

            }
            catch (Exception e)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + e.ToString(), e);
            }
       }

         /// <summary>
         /// Builds the same header for the flow document, adding each element's height to
         /// ContentHeight instead of positioning it by Ypos. A three-column table holds the title
         /// row and the logo, and on the first page a second, two-column table holds the summary.
         /// </summary>
         public void DrawFlowPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
         {

             ReportText.DrawFlowTextLine(ReportText.TrimString(smsRptInfo.ConfigFileName, 25) +
                                        " - " + resourceInfoObj.title[1] + smsRptInfo.ScannerName, 20);
             ContentHeight += ReportText.MeasureText(20);
             ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
             ContentHeight += ReportText.MeasureText(12);
             // ContentHeight still grows by one 10-point line even when this line is hidden.
             if (!onlyChangedParams)
             {
                 ReportText.DrawFlowTextLine(resourceInfoObj.title[2], 10);
             }
             ContentHeight += ReportText.MeasureText(10);

             flowTable = new Table();
             flowTable.BorderBrush = System.Windows.Media.Brushes.White;
             flowTable.BorderThickness = new System.Windows.Thickness(1);
             flowTable.RowGroups.Add(new TableRowGroup());
             // Rows are reached through RowGroups[curPage] while each new table has a single row
             // group, so these lines need curPage to be 0.
             flowTable.RowGroups[curPage].Rows.Add(new TableRow());
             int tableColWidth1 = 480;
             // The wide first column is 480 in portrait and 640 in landscape; two 70-wide columns
             // follow, the last one holding the logo.
             if (PageOrientation == LandscapeOrientation) { tableColWidth1 = 640; }
             TableColumn tc1 = new TableColumn();
             tc1.Width = new GridLength(tableColWidth1);
             flowTable.Columns.Add(tc1);

             flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
             TableColumn tc2 = new TableColumn();
             tc2.Width = new GridLength(70);
             flowTable.Columns.Add(tc2);

             flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
             TableColumn tc3 = new TableColumn();
             tc3.Width = new GridLength(70);
             flowTable.Columns.Add(tc3);
             flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

             ReportText.FlowTable = flowTable;
             
             Rect myRect = new Rect(LeftMargin + 500, Ypos, 50, 50);
             if (DisplayLogo == true)
             {
                 resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                 // The logo goes into row 0, column 2 of the header table.
                 DrawPicture(resourceInfoObj.LogoBitmapStream, myRect, 0, 2, flowTable);
             }
             ContentHeight += (int)myRect.Height;

             ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
             ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 1);
             ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 2);
             ContentHeight += ReportText.MeasureText(12);


            try
             {
                 ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
                 ContentHeight += ReportText.MeasureText(12);

                 ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
                 ContentHeight += ReportText.MeasureText(12);

                 ReportText.DrawFlowTextLine(HeaderText, 12, FontWeights.Bold, 0, 0);
                 ContentHeight += ReportText.MeasureText(12);

                 // The header table is added only after its heading text is written, so the title
                 // lands inside it.
                 flowDocument.Blocks.Add(flowTable);

                 // Draw the header bar under the title  
                 ReportText.DrawHorizLine((int)ReportPage.Width);
                 ContentHeight += ReportText.MeasureText(10);

                 if (totPages == 0) //if first page go
                 {
                     // The summary table uses 260 and 300 column widths, the same as the entry
                     // tables in CreatePage, so labels and values line up with the entries below.
                     flowTable = new Table();
                     flowTable.BorderBrush = System.Windows.Media.Brushes.White;
                     flowTable.BorderThickness = new System.Windows.Thickness(1);
                     flowTable.RowGroups.Add(new TableRowGroup());
                     flowTable.RowGroups[curPage].Rows.Add(new TableRow());
                     int tableColWidth1A = 260;
                     TableColumn tc1B = new TableColumn();
                     tc1B.Width = new GridLength(tableColWidth1A);
                     flowTable.Columns.Add(tc1B);

                     flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                     int tableColWidth2A = 300;
                     TableColumn tc2B = new TableColumn();
                     tc2B.Width = new GridLength(tableColWidth2A);
                     flowTable.Columns.Add(tc2B);

                     flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                     ReportText.FlowTable = flowTable;

                     ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[5], 12, 0, 0);
                     ReportText.DrawFlowTextLine(ReportText.TrimString(smsRptInfo.ConfigFileName, 65), 12, 0, 1);
                     ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                     ReportText.DrawFlowTextLine("                       ", 8, 0, 1);

                     Ypos = Ypos + 25;
                     ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[7], 12, 0, 0);
                     ReportText.DrawFlowTextLine(smsRptInfo.FileModifyDate, 12, 0, 1);
                     ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                     ReportText.DrawFlowTextLine("                       ", 8, 0, 1);

                     Ypos = Ypos + 25;
                     ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[8], 12, 0, 0);
                     ReportText.DrawFlowTextLine(ReportText.TrimString(smsRptInfo.WindowsFileName, 65), 12, 0, 1);
                     ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                     ReportText.DrawFlowTextLine("                       ", 8, 0, 1);

                     Ypos = Ypos + 25;
                     // Counts six lines for the three label rows and their three 8-point spacer
                     // rows, each measured at 12-point height.
                     ContentHeight += ReportText.MeasureText(12) * 6;
                     int noteWidthA = 200 / ReportText.GetFontWidth(12);
                     int curPrintLineCountA = ReportText.GetLineCount(smsRptInfo.Notes, noteWidthA);
                     string txtA = smsRptInfo.Notes;
                     if (curPrintLineCountA >= 25)
                     {
                         txtA = ReportText.GetTextLines(smsRptInfo.Notes, 25);
                         curPrintLineCountA = 25;
                     }
                     if (!String.IsNullOrEmpty(txtA) && curPrintLineCountA > 1)
                         numberOfLinesInHeader += curPrintLineCountA;


                     ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[10], 12, 0, 0);
                     ReportText.DrawFlowTextLine(txtA, 12, 0, 1);
                     ContentHeight += ReportText.MeasureText(12) * curPrintLineCountA;
                     ReportText.DrawFlowTextLine("                       ", 8);
                     ContentHeight += ReportText.MeasureText(12);
                     Ypos = Ypos + 25;

                     flowDocument.Blocks.Add(flowTable);
                 }
                 ReportText.DrawFlowTextLine("                       ", 12);
                 ContentHeight += ReportText.MeasureText(12);
             }
             catch (Exception e)
             {
                 ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + e.ToString(), e);
             }
         }

       /// <summary>
       /// Draws one page and returns true while entries remain, so the caller keeps calling it
       /// until it returns false.
       /// </summary>
       public override bool CreatePage(ref System.Windows.Media.DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
       {
         Typeface textTypeface = new Typeface(new System.Windows.Media.FontFamily(DEFAULT_FONT_TYPE_2),
                                 System.Windows.FontStyles.Italic,
                                 System.Windows.FontWeights.Normal,
                                 System.Windows.FontStretches.Normal);

         try
         {
            int start = TopMargin;
            int curLines = 0;

            int linesPerPage = 0;

            int i = 0;
            ContentHeight = 0;

            string paramName = "";
            string paramDescr = "";

            // FlowDocType picks flow or fixed rendering for the whole page; both read entries from
            // the same ConfigParams.
            if (FlowDocType)
            {
                ContentHeight = 0;
                DrawFlowPageHeader(LeftMargin, ref start, ref ReportPage, titleText);
            }
            else
                DrawPageHeader(LeftMargin, ref start, ref ReportPage, titleText);

            // Only the first page subtracts the header lines: portrait gives 26 - 6 = 20, and the
            // value stops at zero when long notes outgrow the page.
            if (count == 1)
            {
                linesPerPage = paramsPerPage - numberOfLinesInHeader;
                if (linesPerPage < 0) { linesPerPage = 0; }
            }
            else
            {
                linesPerPage = paramsPerPage;
            }

            // Headings also add to curLines, so a page with several group changes holds fewer
            // entries.
            while (curLines <= linesPerPage && count <= parametersPerPage)
            {
               // PageColCount is set to 1 in DocInitPage, so each pass of the outer loop draws one
               // entry.
               for (i = 0; i < PageColCount && (count <= parametersPerPage); i++ )
               {
                 //config file params are setup with the param number in the hash table
                 ParamInfo paramInfo = (ParamInfo)ConfigParams[paramNum.ToString()];

                 paramName = paramInfo.ItemName;
                 paramDescr = paramInfo.Description;

                 paramCatDesc = paramInfo.ParamCategory;

                 // Symbology entries use their category as the group heading; name, firmware and
                 // model list entries put their value in the name column and leave the description
                 // blank.
                 if (paramInfo.ParameterGroup == ParamGroup.Symbologies)
                 {
                    paramGroupDesc = paramInfo.ParamCategory;
                 }
                 else if (paramInfo.ParameterGroup == ParamGroup.NameNotes ||
                          paramInfo.ParameterGroup == ParamGroup.FirmwareList ||
                          paramInfo.ParameterGroup == ParamGroup.SupportedScannerModels)
                 {
                     paramName = paramInfo.paramValue;
                     paramGroupDesc = paramInfo.ParamCategory;
                     paramCatDesc = "";
                     paramDescr = "";
                 }
                 else if (paramInfo.ParameterGroup == ParamGroup.AdvancedDataFormatting)
                 {
                     paramGroupDesc = paramInfo.ParamCategory;

                     // ADF lines that start with the rule text but not the rule-set text act as
                     // rule titles in the name column; every other ADF line goes to the
                     // description column with an empty name.
                     if (paramInfo.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_GROUP_DESC) &&
                            !paramInfo.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_RULESET_DESC))
                     {
                        paramName = paramInfo.ItemName;
                        paramDescr = "";
                     }
                     else
                     {
                        if (paramInfo.ItemCode == "235")
                            paramDescr = paramInfo.ItemName + " " + paramInfo.Description;
                        else
                            paramDescr = paramInfo.ItemName;

                        paramName = "";
                     }
                 }
                 else
                    paramGroupDesc = paramInfo.ParamCategory;
                 // Advanced before the heading checks so the next lookup stays one ahead, in step
                 // with count.
                 paramNum++;
 
                // Dont use NameNotes or Firmware list to determine the change of current param catagory
                if (paramInfo.ParameterGroup != ParamGroup.NameNotes &&
                    paramInfo.ParameterGroup != ParamGroup.FirmwareList &&
                    paramInfo.ParameterGroup != ParamGroup.SupportedScannerModels)
                {
                    // Has the param category changed since the last param?
                    if (paramInfo.ParameterGroup != CurParamGroup)
                    {
                       CurParamGroup = paramInfo.ParameterGroup;

                       // Read by the next page's header, so continuation pages name the group
                       // being listed.
                       titleText = paramInfo.ParamCategory + reportResources[RES_ID_REPORT_DATA_CONTINUED_TEXT];

                       // CurParamGroup starts as General, so General entries at the top of the
                       // list get no heading.
                       if (CurParamGroup != ParamGroup.General)
                       {
                        // Give some extra room under the last param
                        start = start + 10;
        
                        //FlowDoc use
                        if (FlowDocType)
                        {
                            ReportText.DrawFlowTextLine(paramGroupDesc, 12, FontWeights.Bold);
                            ContentHeight += ReportText.MeasureText(12);
                            ReportText.DrawHorizLine((int)ReportPage.Width);
                            ReportText.DrawFlowTextLine("                       ", 8);
                        }
                        else
                            ReportText.DrawReportPageText(paramGroupDesc, LeftMargin, start,
                                      12, FontWeights.Bold, ref ReportPage);
                        start = start + 20;
                        ReportText.DrawReportLine(LeftMargin, start, (int)(ReportPage.Width - RightMargin), start, ref ReportPage);
                        start = start + 5;
        
                        // A group heading uses two lines of the page budget: the label and the
                        // rule beneath it.
                        curLines = curLines + 2;
                       }
                    }

                    //Lets not put up a group name of "616-HIDClinicalValidation" .  This is only for backward compatibility and will be ignored
                    //If a name is there just don't print it.  
                    if (paramInfo.paramCode != "616" && paramInfo.ParameterGroup != ParamGroup.AdvancedDataFormatting &&
                        paramInfo.ParameterGroup != ParamGroup.NameNotes &&
                        paramInfo.ParameterGroup != ParamGroup.FirmwareList &&
                        paramInfo.ParameterGroup != ParamGroup.SupportedScannerModels &&
                        paramInfo.ParameterGroup != ParamGroup.General &&
                        paramInfo.ParameterGroup != ParamGroup.End &&
                        paramInfo.ParamSubGroup != CurParamSubGroup)
                    {
                        // Updated even when the new subgroup is empty, so moving to an entry
                        // without a subgroup prints nothing but lets the next named subgroup show
                        // again.
                        CurParamSubGroup = paramInfo.ParamSubGroup;
                        if (CurParamSubGroup != "")
                        {
                            start = start + SUB_GROUP_TEXT_INDENT;
                            if (FlowDocType){
                                ReportText.DrawFlowTextLine("   " + CurParamSubGroup, 12, FontWeights.Bold);
                                ContentHeight += ReportText.MeasureText(12);
                                ReportText.DrawFlowTextLine("                       ", 8);
                            }
                            else
                                ReportText.DrawReportPageText(CurParamSubGroup, LeftMargin + SUB_GROUP_TEXT_INDENT,
                                                  start, 12, FontWeights.Bold, ref ReportPage);
                            start = start + 20;
                            curLines = curLines + 1;
                        }
                    }

                // When captions are off, entries are still counted and consumed but nothing is
                // drawn.
                if (includeCaptions)
                {
                    if (FlowDocType)
                    {
                        // In flow mode each entry gets its own two-column table, 260 and 300 wide,
                        // matching the summary block.
                        flowTable = new Table();
                        flowTable.BorderBrush = System.Windows.Media.Brushes.White;
                        flowTable.BorderThickness = new System.Windows.Thickness(1);
                        flowTable.RowGroups.Add(new TableRowGroup());
                        flowTable.RowGroups[curPage].Rows.Add(new TableRow());
                        int tableColWidth1 = 260;
                        TableColumn tc1 = new TableColumn();
                        tc1.Width = new GridLength(tableColWidth1);
                        flowTable.Columns.Add(tc1);

                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                        int tableColWidth2 = 300; 
                        TableColumn tc2 = new TableColumn();
                        tc2.Width = new GridLength(tableColWidth2);
                        flowTable.Columns.Add(tc2);

                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                        ReportText.FlowTable = flowTable;

                        ReportText.DrawFlowIndentTextLine(paramName, 12, 0, 0);
                        ContentHeight += ReportText.MeasureText(8);
                    }
                    else
                        ReportText.DrawReportPageText(paramName, LeftMargin + PageColumn[0] + 20, start,
                            12, ref  ReportPage);

                    if (FlowDocType)
                    {
                        ReportText.DrawFlowTextLine(paramDescr, 12, 0, 1);
                    }
                    else
                      ReportText.DrawReportPageText(paramDescr, LeftMargin + PageColumn[1] + 20, start,
                            12, ref  ReportPage);

                    // Fixed-page row pitch is the print font's height plus 5.
                    start = start + (int)printFont.GetHeight() +
                            5;
                    curLines = curLines + 1;

                    if (FlowDocType)
                    {
                        // The entry table is added to the document, followed by a 2-point spacer
                        // line.
                        flowDocument.Blocks.Add(flowTable);
                        ReportText.DrawFlowTextLine("                       ", 2);
                        ContentHeight += 2;
                    }
                }
                }
                // Counts every entry handled, drawn or not, which moves paging forward.
                count++;
               }
            }

            // See if we've produced enough pages
            MorePages = (count <= parametersPerPage);
            // After the first page, totPages is non-zero and the header leaves out the summary
            // block.
            totPages++ ;
         }
         catch (Exception e)
         { 
             ReporterUtil.LogError(e.ToString(), e);;
             // A failed page stops paging instead of being retried on every following call.
             MorePages = false;
         }
         return MorePages;
       }
       
    }


}
