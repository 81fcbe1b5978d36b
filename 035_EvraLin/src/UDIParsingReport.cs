/*
 * Builds a printable UDI parsing report that lists a scanner's UDI parameters, either on fixed
 * pages or as a flow document, along with small data holders used by the report code. A caller
 * hands UDIParsingReport the report details through SetUDIParsingInfo and a scanner through
 * SetParamInfo, which loads the parameters into ConfigParams keyed by their number as a string.
 * DocInitPage then resets the paging counters and builds a ReportPageData that carries layout
 * values to ReportText. Each CreatePage call draws a header, renders as many parameters as fit
 * from where the last page stopped, and returns whether more pages remain.
 */
using System;
using System.IO;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections;
using System.Drawing;

namespace EvraLin
{
    /// <summary>
    /// Groups four strings describing one ADF rule; they are public fields, set together by the
    /// constructor and open to change afterwards.
    /// </summary>
    public class ADFRuleData
    {
        //constructor Acc in Prog Guide
        public ADFRuleData( string adfCodeType, string adfValue, string adfGroup , string adfBarcode)
        {
            this.ADFCodeType = adfCodeType;
            this.ADFValue = adfValue;
            this.ADFGroup = adfGroup;
            this.ADFBarcode = adfBarcode;
        }

        public string ADFCodeType;
        public string ADFValue;
        public string ADFGroup;
        public string ADFBarcode;

    }

    public class ReportParamGroup
    {
        private int groupID;
        private string groupDesc = "";
        private string groupName = "";
        /// <summary>
        /// Starts at -1, so a group with no sub-group assigned can be told apart from sub-group 0.
        /// </summary>
        private int subGroupID = -1;

        public ReportParamGroup(int grpID, string grpName, string grpDesc)
        {
            groupID = grpID;
            groupName = grpName;
            groupDesc = grpDesc;
        }

        public int GroupID { get { return groupID; } set { groupID = value; } }
        public int SubGroupID { get { return subGroupID; } set { subGroupID = value; } }
        public string GroupName { get { return groupName; } set { groupName = value; } }
        public string GroupDesc { get { return groupDesc; } set { groupDesc = value; } }

    }

    public class ReportResourceData
    {
        private int resID;
        private string resDesc = null;
        private string resData = null;

        public ReportResourceData(int resourceID, string resourceDesc, string resourceData)
        {
            resID = resourceID;
            resDesc = resourceDesc;
            resData = resourceData;
        }

        /// <summary>
        /// Returns the resource data, not its description, so anything that shows this object as
        /// text shows ResData, which is null when no data was given.
        /// </summary>
        public override string ToString()
        {
            return (resData);
        }

        public int ResID { get { return resID; } set { resID = value; } }
        public string ResDesc { get { return resDesc; } set { resDesc = value; } }
        public string ResData { get { return resData; } set { resData = value; } }
    }

    /// <summary>
    /// Bundles the page and layout values that CreatePage passes by reference to
    /// ReportText.GenerateReportRaw, so a single object carries the current page, document,
    /// margins, column positions and parameter table.
    /// </summary>
    class ReportPageData
    {
        bool flowDocType = false; //true for flow document type rather than fixed document type
        int curPage = 0;
        FlowDocument flowDocument;
        FixedPage reportPage;
        int leftMargin = 0;
        int rightMargin = 0;
        int textIndent = 0;
        int column1Pos = 0;
        int column2Pos = 0;
        Hashtable configParams;

        public bool FlowDocType { get { return flowDocType; } set { flowDocType = value; } }
        public int CurPage { get { return curPage; } set { curPage = value; } }
        public FlowDocument FlowDocument { get { return flowDocument; } set { flowDocument = value; } }
        public FixedPage ReportPage { get { return reportPage; } set { reportPage = value; } }
        public int LeftMargin { get { return leftMargin; } set { leftMargin = value; } }
        public int RightMargin { get { return rightMargin; } set { rightMargin = value; } }
        public int TextIndent { get { return textIndent; } set { textIndent = value; } }
        public int Column1Pos { get { return column1Pos; } set { column1Pos = value; } }
        public int Column2Pos { get { return column2Pos; } set { column2Pos = value; } }
        public Hashtable ConfigParams { get { return configParams; } set { configParams = value; } }
    }
        /// <summary>
        /// Holds the details printed in the UDI parsing report header, following the same property
        /// pattern as the statistics report data with rule name and format settings added. Setting
        /// ScannerBitmap also sets BitmapStream, and setting FooterBitmap stores a PNG-encoded,
        /// rewound copy in FooterBitmapStream.
        /// </summary>
        public class UDIParsingReportInfo
        {
            private string scannerName;
            private string serialNumber;
            private string modelNumber;
            private string configFileName;
            private string fileVersion;
            private string filePrintDate;
            private string fileModifyDate;
            private string imageFileName;
            private string scannerBitmap;
            private string firmwareVersion = ""; // for DocumentBarcode if we cannot get any consumer firmware version.
            private string hyperlink = "";
            private string location = "";
            private string reportType = "";
            private string windowsFileName = "";
            private string plugInName = "";
            private string notes = "";
            private BitmapSource footerBitmap;
            private MemoryStream footerbitmapStream;
            private string modifiedFromDefaults;
            private string bitmapStream;
            private string reportTitle = "";
            private string ruleName = "";
            private string dateFormat = "";
            private string graiFormat = "";
            private bool graiFormatSupported = true;
            /// <summary>
            /// Both support flags default to true, so they read as supported until a caller sets
            /// them false.
            /// </summary>
            private bool dateFormatSupported = true;


            public UDIParsingReportInfo() { }

            public string ScannerName { get { return (scannerName); } set { scannerName = value;; } }
            public string SerialNumber { get { return (serialNumber); } set { serialNumber = value; } }
            public string ModelNumber { get { return (modelNumber); } set { modelNumber = value; } }
            public string ConfigFileName { get { return (configFileName); } set { configFileName = value; } }
            public string FileVersion { get { return (fileVersion); } set { fileVersion = value; } }
            public string FilePrintDate { get { return (filePrintDate); } set { filePrintDate = value; } }
            public string FileModifyDate { get { return (fileModifyDate); } set { fileModifyDate = value; } }
            public string ImageFileName { get { return (imageFileName); } set { imageFileName = value; } }
            public string ScannerBitmap
            {
                get
                {
                    return (scannerBitmap);
                }
                set
                {
                    scannerBitmap = value;
                    bitmapStream = scannerBitmap;
                }
            }
            public string BitmapStream { get { return (bitmapStream); } }
             public string ModifiedFromDefaults { get { return (modifiedFromDefaults); } set { modifiedFromDefaults = value; } }

             public string FirmwareVersion { get { return (firmwareVersion); } set { firmwareVersion = value; } }
             public string Hyperlink { get { return (hyperlink); } set { hyperlink = value; } }
             public string Location { get { return (location); } set { location = value; } }
             public string WindowsFileName { get { return (windowsFileName); } set { windowsFileName = value; } }
             public string PlugInName { get { return (plugInName); } set { plugInName = value; } }
             public string Notes { get { return (notes); } set { notes = value; } }
             public BitmapSource FooterBitmap
             {
                 get
                 {
                     return (footerBitmap);
                 }
                 set
                 {
                     footerBitmap = value;
                     // A new stream is made on each assignment, and the rewind after Save lets
                     // readers get the whole PNG instead of starting at its end.
                     footerbitmapStream = new MemoryStream();
                     PngBitmapEncoder encoder = new PngBitmapEncoder();
                     encoder.Frames.Add(BitmapFrame.Create(footerBitmap));
                     encoder.Save(footerbitmapStream);
                     footerbitmapStream.Seek(0, SeekOrigin.Begin);
                 }
             }
             public MemoryStream FooterBitmapStream { get { return footerbitmapStream; } }
             public string ReportType { get { return (reportType); } set { reportType = value; } }
             public string UDIParsingReportTitle { get { return (reportTitle); } set { reportTitle = value; } }
             public string UDIParsingRuleName { get { return (ruleName); } set { ruleName = value; } }
             public string UDIParsingDateFormat { get { return (dateFormat); } set { dateFormat = value; } }
             public bool UDIParsingDateFormatSupported { get { return (dateFormatSupported); } set { dateFormatSupported = value; } }
             public string UDIParsingGraiFormat { get { return (graiFormat); } set { graiFormat = value; } }
             public bool UDIParsingGRAIFormatSupported { get { return (graiFormatSupported); } set { graiFormatSupported = value; } }
        }
        /// <summary>
        /// Pages through the UDI parameters loaded by SetParamInfo. Calls must come in this order:
        /// SetUDIParsingInfo and SetParamInfo, then DocInitPage, then CreatePage repeatedly until
        /// it returns false. The headers read summaryRptInfo and CreatePage writes into
        /// udiPageData, and only those earlier calls set them.
        /// </summary>
        public class UDIParsingReport : Report
        {
            const int MAX_PAGE_WIDTH = 850;             //only used if landscape page
            const int MAX_PAGE_HEIGHT = 850;            //only used if landscape page
            const int NUM_PAGE_COLS = 1;
            const int MAX_PAGE_COLS = 2;

            //all this stuff added for col2
            const int PAGE_COLUMN0_POS = 10;
            const int PAGE_COLUMN1_POS = 250;           //only used if landscape page
            const int PARAM_HEADER_HEIGHT = 6;          //only used if landscape page

            const int SUB_GROUP_TEXT_INDENT = 10;

            int paramsPerPage = 26;             //Portrait printed 45 lines first page, 49 lines for subsequent pages with header quite small
                                               //For docx with font 12 1inch top and bottom margins there are 26 lines per page which is probably OK.
                                               //only used if landscape page
            bool MorePages = true;
            /// <summary>
            /// Counts pages produced since DocInitPage; while it is 0 the headers add the
            /// first-page title and the rule, config and file-name lines.
            /// </summary>
            int totPages = 0;


            MeltaLor.Scanner scannerObj;
            ScannerInfo scannerInfoObj = new ScannerInfo();
            UDIParsingReportInfo summaryRptInfo;
            ResourceInfo resourceInfoObj = new ResourceInfo();

            /// <summary>
            /// SetParamInfo replaces this with the scanner's data; keys are parameter numbers as
            /// strings, from "1" up to paramCnt.
            /// </summary>
            Hashtable ConfigParams = new Hashtable();                                                 //stores all the params where key is the param num
            /// <summary>
            /// paramNum is the next parameter to render and keeps its value between CreatePage
            /// calls, which is how each page picks up where the previous one ended.
            /// </summary>
            int paramCnt = 26, paramNum = 1;
            string titleText = "";

            //variables used in DocAfterPrint(PrintPage eventargs to determine if more pages to print
            bool UDIparamCol2GenComplete = false;
            /// <summary>
            /// UDIparamNumCol2, udiRuleID and UDIparamCol2GenComplete are passed by reference to
            /// ReportText.GenerateReportRaw, which may update them; they carry over across pages
            /// and only DocInitPage resets them.
            /// </summary>
            int UDIparamNumCol2 = 1;
            int udiRuleID = 1;

            int TotalPages;
            /// <summary>
            /// Horizontal offsets of the two header columns, filled by DocInitPage with 10 and 250.
            /// </summary>
            int[] PageColumn = new int[2];

            System.Drawing.Font printFont;

            public const string UDI_PARSING_HEADER_SUBGROUP_DESC = "UDI Parsing Options";
            public const string UDI_PARSING_SUBGROUP_DESC = "Output Format:                                                  Sample Output";

            /// <summary>
            /// Default position 250 for the second column, exposed as UDIParsingColumn2Pos. The
            /// headings read it when they are drawn, but DocInitPage copies it into udiPageData, so
            /// a change made after DocInitPage moves only the headings and not the parameter rows.
            /// </summary>
            private int udiParsingColumn2Pos = 250;

            const int HEADING_COLUMN2_LOCATION = 300;

            ReportPageData udiPageData;

            public UDIParsingReport() : base()
            {
                // Loads the title strings and logo for the UDI report type into resourceInfoObj;
                // SetResourceInfo can replace them later.
                LoadReportResources(MeltaLor.GlobalEnumerations.ReportTypes.UDI_MR_DOC, ref resourceInfoObj);
            }

            /// <summary>
            /// Only stores the reference; the header methods read the rule name, file names and
            /// barcode image from it, so it must be set before CreatePage.
            /// </summary>
            public int SetUDIParsingInfo(UDIParsingReportInfo SummaryRptInfo)
            {
                summaryRptInfo = SummaryRptInfo;

                return ReporterUtil.RESULT_SUCCESS;
            }

            public int SetResourceInfo(ResourceInfo resInfoObj)
            {
                resourceInfoObj = resInfoObj;

                return ReporterUtil.RESULT_SUCCESS;
            }

            public ResourceInfo GetResourceInfo()
            {
                return (resourceInfoObj);
            }

            public void SetParamInfo(MeltaLor.Scanner ScannerObj)
            {
                scannerObj = ScannerObj;
                scannerInfoObj.ClearLineList();                                             //this must be done since using the same object
                ConfigParams.Clear();

                // Builds a resource key from the selected parsing standard's group index (index 3
                // gives "U_3") and looks up that standard's name, which is then prefixed with the
                // ModifyData text and a dash to form the title.
                string resourceKey = "U_" + (scannerObj.UdiParameterCat.SelectedParsingStandard.GroupIndex).ToString();
                string titleStr = NGReportGen.Properties.NGReportGenRes.ResourceManager.GetString(resourceKey);
                titleStr = NGReportGen.Properties.NGReportGenRes.ModifyData + " - " + titleStr;

                //False added to LoadUDIParsingParams, so as not to display the DPM Even and Odd Parameters.
                LoadUDIParsingParams(ref scannerInfoObj, scannerObj, titleStr, false, ParamGroup.UDI, ParamSubCategory.UDI);
                // paramCnt and ConfigParams must be refreshed after loading, because CreatePage
                // loops from 1 to paramCnt and looks each number up in ConfigParams.
                paramCnt = scannerInfoObj.GetCount;
                ConfigParams = scannerInfoObj.getData();
            }

            /// <summary>
            /// Records the scanner and delegates to the parameterless GenerateFixedDocumentReport.
            /// </summary>
            public FixedDocument GenerateFixedDocumentReport(MeltaLor.Scanner ScannerObj)
            {
                scannerObj = ScannerObj;
                return (GenerateFixedDocumentReport());
            }

            /// <summary>
            /// Resets the base report and clears the scanner and parameter count, so SetParamInfo
            /// has to run again before a report has anything to list.
            /// </summary>
            public void InitUDIParsingReport()
            {
                InitReport();
                scannerObj = null;
                paramCnt = 0;
                paramsPerPage = 26;          //Was 45 to print landscape for IMAGE_MODULE=False, future releases if Image_module is True OCR_Parm_RenderedImageLineHeight = 100
            }

            /// <summary>
            /// Resets all paging state to the first parameter and first page, so it has to run once
            /// before the first CreatePage; calling it between pages would restart the listing at
            /// parameter 1.
            /// </summary>
            override public void DocInitPage()
            {
                try
                {
                    //initialize variables for each new page
                    totPages = 0;
                    paramNum = 1;
                    UDIparamNumCol2 = 1;
                    udiRuleID = 1;

                    UDIparamCol2GenComplete = false;
                    // Landscape fits fewer lines per page. paramsPerPage only feeds the TotalPages
                    // estimate, because CreatePage works out its own line count from the space
                    // left under the header.
                    if (PageOrientation == MeltaLor.GlobalEnumerations.ReporterPageOrientation.LANDSCAPE)
                        paramsPerPage = 18;  //Was 35 when scanning landscape page and the param height was 12.3
                    else
                        paramsPerPage = 26;  //Was 28 when scanning landscape page and the param height was 15

                    //Two columns of params
                    PageColumn[0] = PAGE_COLUMN0_POS;
                    PageColumn[1] = PAGE_COLUMN1_POS;

                    // The cast to Double keeps the fraction so that Math.Ceiling rounds up: 40
                    // parameters at 26 per page give 40/26 = 1.54, so 2 pages; with no parameters
                    // the result is 0.
                    TotalPages = ((int)Math.Ceiling((Double)paramCnt / paramsPerPage));            //calculate number of pages to print
                    
                    printFont = new Font(DEFAULT_FONT_TYPE_1, 12, System.Drawing.FontStyle.Regular);
                    // titleText is passed to the header methods as their HeaderText argument.
                    titleText = resourceInfoObj.title[(int)ReportType.REPORT_LABEL1];

                    // A fresh ReportPageData is made on each initialisation; CreatePage fills in
                    // ReportPage and CurPage for every page before rendering.
                    udiPageData = new ReportPageData();
                    udiPageData.FlowDocType = FlowDocType;
                    udiPageData.FlowDocument = flowDocument;
                    udiPageData.ConfigParams = ConfigParams;
                    udiPageData.LeftMargin = LeftMargin;
                    udiPageData.RightMargin = RightMargin;
                    udiPageData.TextIndent = 20;
                    // Column1Pos adds the left margin, column 0 and a 20 indent, so LeftMargin 50
                    // gives 80, while Column2Pos takes UDIParsingColumn2Pos with no margin added.
                    udiPageData.Column1Pos = LeftMargin + PageColumn[0] + 20;
                    udiPageData.Column2Pos = udiParsingColumn2Pos;
                }
                catch (Exception ex)
                {
                    ReporterUtil.LogError(ex.ToString(), ex);
                }
            }
            /// <summary>
            /// Draws the fixed-page header and moves Ypos past everything it draws, so the caller
            /// knows where the sub-header and parameters may start.
            /// </summary>
            public void DrawPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
            {
                try
                {
                    int j = 0;

                    // Trims the report title to 25 characters and draws it at size 20, then moves
                    // down 40.
                    ReportText.DrawReportPageText(ReportText.TrimString(resourceInfoObj.title[(int)ReportType.REPORT_HEADER1], 25), LeftMargin, Ypos, 20, ref ReportPage);
                    
                    Ypos = Ypos + 40;

                    // The logo box is 50 by 50 and sits against the right margin; on a page 816
                    // wide with RightMargin 50 it starts at x = 716.
                    Rect Logorec = new Rect(ReportPage.Width - (RightMargin + 50), Ypos, 50, 50); //where logo is placed on page
                    if (this.DisplayLogo == true)
                    {
                        // Rewinds the shared logo stream first, because the same stream is drawn
                        // again for every page's header and would otherwise be read from where the
                        // last draw stopped.
                        resourceInfoObj.LogoBitmapStream.Seek(0, SeekOrigin.Begin);
                        DrawPicture(resourceInfoObj.LogoBitmapStream, Logorec, ref ReportPage);     //draws the logo
                    }

                    // When the logo is shown, the barcode image moves 55 further left (x = 661 in
                    // the same example); without the logo it takes the logo's place.
                    Logorec = this.DisplayLogo ? new Rect(ReportPage.Width - (RightMargin + 100 + 5), Ypos, 50, 50)
                                               : Logorec;
                    DrawPicture(summaryRptInfo.BitmapStream, Logorec, ref ReportPage);     //draws the Barcode Image        

                    Ypos = Ypos + 30;

                    // The report title and the rule, config and file lines appear only while
                    // totPages is 0, that is, on the first page.
                    if (totPages == 0)
                    {
                        ReportText.DrawReportPageText(resourceInfoObj.title[(int)ReportType.UDI_MR_DOC], LeftMargin, Ypos, 12, FontWeights.Bold, ref ReportPage);
                    }

                    Ypos = Ypos + 20;
                    ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos, ref ReportPage);
                    Ypos = Ypos + 5;

                    if (totPages == 0)
                    {
                        Ypos = Ypos + 20;
                        // j stays 0, so labels sit at LeftMargin + 30 and values at LeftMargin +
                        // 270, each value trimmed to 65 characters.
                        ReportText.DrawReportPageText(resourceInfoObj.title[(int)ReportType.REPORT_LABEL1], LeftMargin + PageColumn[j] + 20, Ypos, 12, ref ReportPage);
                        ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.UDIParsingRuleName, 65), LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);
                        Ypos = Ypos + 20;
                        ReportText.DrawReportPageText(resourceInfoObj.title[(int)ReportType.REPORT_LABEL2], LeftMargin + PageColumn[j] + 20, Ypos, 12, ref ReportPage);
                        ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.ConfigFileName, 65), LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);
                        Ypos = Ypos + 20;
                        ReportText.DrawReportPageText(resourceInfoObj.title[(int)ReportType.REPORT_LABEL3], LeftMargin + PageColumn[j] + 20, Ypos, 12, ref ReportPage);
                        ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.WindowsFileName, 65), LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);
                    }
                }
                catch (Exception ex)
                {
                    // Header errors are logged and swallowed; Ypos keeps the value it had reached,
                    // and CreatePage carries on from there.
                    ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + ex.ToString(), ex);
                }
            }
            /// <summary>
            /// Draws the two bold column headings with a rule beneath them and moves Ypos down 70
            /// in total; the second heading follows UDIParsingColumn2Pos, so changing that property
            /// moves it.
            /// </summary>
            public void DrawPageSubHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
            {
                try
                {

                    Ypos = Ypos + 30;

                    ReportText.DrawReportPageText(resourceInfoObj.title[(int)ReportType.REPORT_COLUMN2], LeftMargin, Ypos, 12, FontWeights.Bold, ref ReportPage);
                    ReportText.DrawReportPageText(resourceInfoObj.title[(int)ReportType.REPORT_COLUMN3], LeftMargin + UDIParsingColumn2Pos + 20, Ypos, 12, FontWeights.Bold, ref ReportPage);
                    Ypos = Ypos + 20;

                    ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos, ref ReportPage);
                    Ypos = Ypos + 20;

                }
                catch (Exception ex)
                {
                    ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + ex.ToString(), ex);
                }
            }

            /// <summary>
            /// Flow-document counterpart of DrawPageHeader and DrawPageSubHeader: instead of
            /// placing text at coordinates, it appends tables and lines to flowDocument and adds
            /// each row's measured height to ContentHeight. Ypos is still advanced, because
            /// CreatePage uses it to work out how many lines fit.
            /// </summary>
            public void DrawFlowPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
            {
                ReportText.DrawFlowTextLine(ReportText.TrimString(resourceInfoObj.title[(int)ReportType.REPORT_HEADER1], 25), 20);
                ContentHeight += ReportText.MeasureText(20);
                Ypos = Ypos + 40;
                //added for between 1st heading and logo /2nd heading
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
                ContentHeight += ReportText.MeasureText(12);

                // create a table that encompasses the logo images
                flowTable = new Table();

                flowTable.BorderBrush = System.Windows.Media.Brushes.White;                // Add a border around the table
                flowTable.BorderThickness = new Thickness(1);

                //Add rowgroup
                flowTable.RowGroups.Add(new TableRowGroup());
			    //Add row
                flowTable.RowGroups[curPage].Rows.Add(new TableRow());

				// Add column and cell to hold between 1st heading and logo /2nd heading
				int logoColumnWidth = 480;
				// The first cell widens from 480 to 640 in landscape, so the two 70-wide image
				// cells stay toward the right of the wider page.
				if (PageOrientation == MeltaLor.GlobalEnumerations.ReporterPageOrientation.LANDSCAPE)
					logoColumnWidth = 640;

                TableColumn Col1 = new TableColumn();
                Col1.Width = new GridLength(logoColumnWidth);
                flowTable.Columns.Add(Col1);
                flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                // Add column and cell to hold the logo that is not symbology specific.		
                TableColumn Col2 = new TableColumn();
                Col2.Width = new GridLength(70);
                flowTable.Columns.Add(Col2);
                flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

				// Add column and cell to hold symbology specific logo
                TableColumn Col3 = new TableColumn();
                Col3.Width = new GridLength(70);
                flowTable.Columns.Add(Col3);
                flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

				ReportText.FlowTable = flowTable;

                Rect Logorec = new Rect(LeftMargin + 500, Ypos, 50, 50); //where logo is placed on page
                if (this.DisplayLogo == true)
                {
                    resourceInfoObj.LogoBitmapStream.Seek(0, SeekOrigin.Begin);
                    DrawPicture(resourceInfoObj.LogoBitmapStream, Logorec, 0, 2, flowTable);    // draws the logo that is not symbology specific
                }

                Logorec = this.DisplayLogo ? new Rect(LeftMargin + 400, Ypos, 50, 50)
                                           : Logorec;
                DrawPicture(summaryRptInfo.BitmapStream, Logorec, 0, 1, flowTable);
                // Only one image height, 50, is added, because both images sit in the same table
                // row.
                ContentHeight += (int) Logorec.Height;

                Ypos = Ypos + 30;

                //To create space below the logo and before REPORT_LABEL1
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
                // Blank lines go into all three cells of the same row, so their height is counted
                // only once.
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 1);
                ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 2);
                ContentHeight += ReportText.MeasureText(12);

                try
                {
                    // to add in a blank to differentate between white frame and actual text
                    ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
                    ContentHeight += ReportText.MeasureText(12);

                    // to add in a blank to differentate between white frame and actual text
                    ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
                    ContentHeight += ReportText.MeasureText(12);

                    if (totPages == 0)
                    {
                        ReportText.DrawFlowTextLine(resourceInfoObj.title[(int)ReportType.UDI_MR_DOC], 12, FontWeights.Bold, 0, 0);
                        ContentHeight += ReportText.MeasureText(12);
                    }
                    Ypos = Ypos + 20;

                    flowDocument.Blocks.Add(flowTable);

                    // to draw a horizontal line under the second heading
                    ReportText.DrawHorizLine((int)ReportPage.Width);
                    ContentHeight += ReportText.MeasureText(10);
                    Ypos = Ypos + 5;

                    #region if marker for first page only

                    // On the first page a second table with columns 260 and 300 wide puts each
                    // label in cell 0 and its value in cell 1; the 8-point spacer lines add a gap
                    // under each pair, counted once per row.
                    if (totPages == 0)
                    {
                          //create new tables that houses the scanner, rule, config, and wfile name
                      flowTable = new Table();
                      flowTable.BorderBrush = System.Windows.Media.Brushes.White;            // Add a border around the table
                      flowTable.BorderThickness = new Thickness(1);
                      //Add rowgroup
                      flowTable.RowGroups.Add(new TableRowGroup());
                      //Add row
                      flowTable.RowGroups[curPage].Rows.Add(new TableRow());
                      // Add column and cell to hold the labels
                      TableColumn Col4 = new TableColumn();
                      Col4.Width = new GridLength(260);
                      flowTable.Columns.Add(Col4);
                      flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                      // Add column and cell to hold the values
                      TableColumn Col5 = new TableColumn();
                      Col5.Width = new GridLength(300);
                      flowTable.Columns.Add(Col5);
                      flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                      ReportText.FlowTable = flowTable;

                      Ypos = Ypos + 20;

                      ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[(int)ReportType.REPORT_LABEL1], 12, 0, 0);
                      // The rule name is written here without trimming, while the Windows file
                      // name below is cut to 65 characters.
                      ReportText.DrawFlowTextLine(summaryRptInfo.UDIParsingRuleName, 12, 0, 1);
                      ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                      ReportText.DrawFlowTextLine("                       ", 8, 0, 1);
                      ContentHeight += ReportText.MeasureText(12);
                      ContentHeight += ReportText.MeasureText(8);

                      Ypos = Ypos + 20;

                      ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[(int)ReportType.REPORT_LABEL2], 12, 0, 0);
                      ReportText.DrawFlowTextLine(summaryRptInfo.ConfigFileName, 12, 0, 1);
                      ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                      ReportText.DrawFlowTextLine("                       ", 8, 0, 1);
                      ContentHeight += ReportText.MeasureText(12);
                      ContentHeight += ReportText.MeasureText(8);

                      Ypos = Ypos + 20;

                      ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[(int)ReportType.REPORT_LABEL3], 12, 0, 0);
                      ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.WindowsFileName, 65), 12, 0, 1);
                      ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                      ReportText.DrawFlowTextLine("                       ", 8, 0, 1);
                      ContentHeight += ReportText.MeasureText(12);
                      ContentHeight += ReportText.MeasureText(8);
                      flowDocument.Blocks.Add(flowTable);
                    }
                    #endregion

                    Ypos = Ypos + 30;

                    // Create the first table cell area that houses the first heading
                    Table flow_header_table = ReportText.CreateColumnTable(curPage, UDIParsingColumn2Pos, (int)ReportPage.Width);

                    // The heading table splits at UDIParsingColumn2Pos, the same value DocInitPage
                    // copied into udiPageData for the parameter rows.
                    ReportText.FlowTable = flow_header_table;

                    Ypos = Ypos + 20;

                    ReportText.DrawFlowTextLine(resourceInfoObj.title[(int)ReportType.REPORT_COLUMN2], 12, FontWeights.Bold, 0, 0);
                    ReportText.DrawFlowTextLine(resourceInfoObj.title[(int)ReportType.REPORT_COLUMN3], 12, FontWeights.Bold, 0, 1);
                    
                    ContentHeight += ReportText.MeasureText(12);
                    flowDocument.Blocks.Add(flow_header_table);
                    
                    Ypos = Ypos + 20;

                    // to draw a horizontal line under the second heading
                    ReportText.DrawHorizLine((int)ReportPage.Width);
                    ReportText.DrawFlowTextLine("                       ", 12);
                    ContentHeight += ReportText.MeasureText(12);



                }
                catch (Exception ex)
                {
                    // As in the fixed header, errors are logged and the page continues with the
                    // height counted so far.
                    ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + ex.ToString(), ex);
                }
            }

            /// <summary>
            /// Renders one page and returns true while parameters remain; the caller keeps calling
            /// until it returns false.
            /// </summary>
            public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
            {
                Typeface TFace = new Typeface(new System.Windows.Media.FontFamily(DEFAULT_FONT_TYPE_2), FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);

                try
                {
                    int line, ypos;
                    ypos = TopMargin;
                    line = 0;
                    // ContentHeight restarts at 0 on each page, so the flow header's measurements
                    // describe only this page.
                    ContentHeight = 0;
                    int maxLinesPerPage;

                    if (FlowDocType == true)
                    {
                        ContentHeight = 0;
                        DrawFlowPageHeader(LeftMargin, ref ypos, ref ReportPage, titleText);
                        // Lines left under the header: a 1056-high page with TopMargin 96 and ypos
                        // 300 leaves (96 + 1056 - 20 - 300) / PARAM_HEIGHT, which is 55 for a
                        // PARAM_HEIGHT of 15.
                        maxLinesPerPage = (int)((TopMargin + ReportPage.Height - 20 - ypos) / ReportText.PARAM_HEIGHT);
                    }
                    else
                    {
                        DrawPageHeader(LeftMargin, ref ypos, ref ReportPage, titleText);
                        DrawPageSubHeader(LeftMargin, ref ypos, ref ReportPage, titleText);
                        // Fixed pages subtract the bottom margin instead: 1056 - (300 + 96) = 660,
                        // which gives 44 lines at a PARAM_HEIGHT of 15.
                        maxLinesPerPage = (int)((ReportPage.Height - (ypos + BottomMargin)) / ReportText.PARAM_HEIGHT);
                    }

                    // udiPageData comes from DocInitPage; here it is given this page's FixedPage
                    // and page number before the rows are drawn.
                    udiPageData.ReportPage = ReportPage;
                    udiPageData.CurPage = curPage;
                    
                    //display the parameters using a loop
                    for (line = 0; line < maxLinesPerPage && (paramNum <= paramCnt); line++)
                    {
                        // The loop runs until the page is full or paramNum passes paramCnt. Lookup
                        // is by the number as a string; a missing key or a value that is not a
                        // ParamInfo throws, and the catch then makes this the last page.
                        ParamInfo param = (ParamInfo)ConfigParams[paramNum.ToString()];

                        if (param.ParameterGroup == ParamGroup.UDI)
                        {
                            // Passing the counters by reference lets ReportText advance ypos and
                            // the rule and column-2 state, which carry on into the next call and
                            // the next page.
                            ReportText.GenerateReportRaw(param, ref udiPageData,
                                                         ref udiRuleID,
                                                         ref UDIparamNumCol2,
                                                         ref ypos,
                                                         ref UDIparamCol2GenComplete);
                        }

                        // Advances even when the parameter is outside the UDI group, so such
                        // entries use up a line slot without drawing anything.
                        paramNum++;
                    }
                    // With 30 parameters and 20 lines per page, page one ends with paramNum 21, so
                    // more pages follow; page two ends at 31 and paging stops. With paramCnt 0
                    // there is never a second page.
                    if ((paramNum <= paramCnt) && (paramCnt != 0))
                    {
                        MorePages = true;
                    }
                    else
                    {
                        MorePages = false;
                    }
                    totPages++;
                }
                catch (Exception ex)
                {
                    // Any error ends paging, so a page that fails is the last one.
                    ReporterUtil.LogError(ex.ToString(), ex);
                    MorePages = false;
                }
                return (MorePages);
            }

            /// <summary>
            /// Gets or sets the column 2 position for the Param Description
            /// </summary>
            public int UDIParsingColumn2Pos { get { return udiParsingColumn2Pos; } set { udiParsingColumn2Pos = value; } }

        }
}
