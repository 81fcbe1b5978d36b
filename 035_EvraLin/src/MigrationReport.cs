/*
 * Builds a migration report of a scanner's configuration as a paginated document, drawn either on
 * fixed pages or into a flow document. SetMigrationInfo supplies the header data and must come
 * before the OnlyChangedParams setter, SetParamInfo and any drawing, since all of them read or
 * write summaryRptInfo. SetParamInfo walks the scanner's parameter groups, loads each one into a
 * ScannerInfo line list, and copies the result into ConfigParams, a table keyed by 1-based entry
 * number. DocInitPage resets the pagination cursors. Each CreatePage call then draws a header,
 * with the summary block only on the first page, and consumes entries until the page's line budget
 * is spent. It returns true while entries remain, and data layout and UDI rows go to
 * ReportText.GenerateReportRaw with state that carries over between pages.
 */
using MeltaLor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace EvraLin
{
    /// <summary>
    /// This class is derived from the Report class
    /// The purpose of this class is to generate migration reports on the configuration
    /// of scanner settings
    /// </summary>
    public class MigrationReport : Report
    {
        private const int MAX_PAGE_WIDTH = 850;
        private const int MAX_PAGE_HEIGHT = 850;
        /// <summary>
        /// DocInitPage copies NUM_PAGE_COLS into PageColCount, and with its value of 1 the column
        /// loop in CreatePage takes one entry per pass. MAX_PAGE_COLS only sizes the PageColumn
        /// offset array.
        /// </summary>
        private const int NUM_PAGE_COLS = 1;
        private const int MAX_PAGE_COLS = 2;
        /// <summary>
        /// These are horizontal offsets added to LeftMargin. Labels sit at LeftMargin + 10 + 20;
        /// header values sit at LeftMargin + 250 + 20, and parameter descriptions at LeftMargin +
        /// 250 + 60.
        /// </summary>
        public const int PAGE_COLUMN0_POS = 10;
        public const int PAGE_COLUMN1_POS = 250;
        private const int PARAM_HEADER_HEIGHT = 6;
        private const int SUB_GROUP_TEXT_INDENT = 10;


        //To handle the scanner configuration data to be displayed in the report

        private MeltaLor.Scanner scannerObj;

        //To handle the report header information
        private SummaryReportInfo summaryRptInfo;
        /// <summary>
        /// Holds the 1-based position of the next entry to draw across the whole report.
        /// DocInitPage resets it to 1, CreatePage's column loop advances it once per entry, and it
        /// is compared with parametersPerPage to decide whether pages remain. A value of 1 also
        /// marks the first page when the line budget is chosen.
        /// </summary>
        private int parameterCount;

        /// <summary>
        /// Counts the pages created so far in the current document. Zero means the header being
        /// drawn is the first one, and only then is the summary block with file names and notes
        /// drawn.
        /// </summary>
        private int totPages;

        //To handle options to control the report
        private bool includeCaptions = true;
        /// <summary>
        /// Chooses between listing only non-default parameters and listing all of them. Besides the
        /// filtering done while loading, it decides whether changed names are set in italics, which
        /// happens only when all parameters are listed.
        /// </summary>
        private bool onlyChangedParams = true;

        private const int HEADING_COLUMN2_LOCATION = 300;

        /// <summary>
        /// Line budget per page. DocInitPage replaces it with 18 for landscape or 26 for portrait,
        /// and headings, wrapped description lines and rule rows each take one or more lines from
        /// it.
        /// </summary>
        private int paramsPerPage = 26;

        /// <summary>
        /// Heading text passed to the page header. It starts as resourceInfoObj.title[3] and is
        /// later set to a category name, or to a category with the continued suffix, so that a
        /// section split across pages is labelled on the next page.
        /// </summary>
        private string titleText = "";
        private ResourceInfo resourceInfoObj = new ResourceInfo();

        //Handle Parameter group and subgroup here
        private ScannerInfo scannerInfoObj = new ScannerInfo();
        /// <summary>
        /// Holds the entries produced by SetParamInfo, keyed by the decimal string of their
        /// position ("1", "2", ...). CreatePage reads them in order through paramNum, and the same
        /// table is handed to dlPageData and udiPageData.
        /// </summary>
        private Hashtable ConfigParams = new Hashtable();
        /// <summary>
        /// Despite the name, after SetParamInfo this holds the total number of entries in
        /// ConfigParams. CreatePage compares parameterCount against it to detect the end of the
        /// report.
        /// </summary>
        private int parametersPerPage = 26;
        /// <summary>
        /// Key of the next ConfigParams entry to read. It is incremented as soon as an entry is
        /// taken, so inside the draw loop paramNum - 1 is the key of the entry being drawn.
        /// </summary>
        private int paramNum = 1;
        private int[] PageColumn = new int[MAX_PAGE_COLS];
        private string paramGroupDesc = "";
        private string paramCatDesc = "";
        private string CurParamSubGroup = "";
        /// <summary>
        /// Lines the first-page header takes from the budget: 6 for the fixed summary rows, plus
        /// the note line count when notes span more than one line. Example: a portrait budget of 26
        /// with 4 note lines leaves 26 - 10 = 16 lines for parameters.
        /// </summary>
        private int numberOfLinesInHeader = 6;

        private int PageColCount;
        private int TotalPages;
        private System.Drawing.Font printFont;

        //DLParsing Specific Variables for new data structure
        private ParamGroup CurParamGroup;
        /// <summary>
        /// Together with CurParamGroup and CurParamSubCategory, this marks the section currently
        /// being printed. CreatePage compares each entry's group, its subcategory and, for
        /// OtherSettings, its category against these markers to decide when a new heading is due.
        /// </summary>
        private string CurParamCategory = "";
        private ParamSubCategory CurParamSubCategory;
        /// <summary>
        /// Resource texts used to recognise ADF rule-heading rows. An item name that starts with
        /// the Rule text but not with the RuleBelongs text is printed as a name with no
        /// description.
        /// </summary>
        private string ADF_TITLE_GROUP_DESC = NGReportGen.Properties.NGReportGenRes.Rule;
        private string ADF_TITLE_RULESET_DESC = NGReportGen.Properties.NGReportGenRes.RuleBelongs;

        //DL Parsing 2nd Columnn Specific Variables
        private int dlParsingColumn2Pos = 250;
        /// <summary>
        /// These fields are passed by reference to ReportText.GenerateReportRaw for data layout
        /// rows. DLparamNumCol2 gets the key of the first such entry and dlRuleID the current rule
        /// number, while DLParamSectionStarted makes that starting key be recorded only once per
        /// document.
        /// </summary>
        private int DLparamNumCol2 = 1;
        private int dlRuleID = 1;
        private bool DLparamCol2GenComplete = false;
        private bool DLParamSectionStarted = false;
        private ReportPageData dlPageData;

        //UDI Specific Variables for new data structure
        //UDI 2nd Columnn Specific Variables
        private int udiParsingColumn2Pos = 250;
        /// <summary>
        /// The UDI counterparts of the data layout fields. udiGroup remembers the UDI subgroup
        /// being drawn, so that a change of subgroup restarts the rule number at 1 and clears the
        /// second-column flag.
        /// </summary>
        private int UDIparamNumCol2 = 1;
        private int udiRuleID = 1;
        private string udiGroup = string.Empty;
        private bool UDIparamCol2GenComplete = false;
        private bool UDIParamSectionStarted = false;
        private ReportPageData udiPageData;
        /// <summary>
        /// The Has More Pages Property
        /// </summary>
        private bool MorePages = true;

        /// <summary>
        /// The setter also writes the report-type label into summaryRptInfo, so SetMigrationInfo
        /// must have supplied that object first. Assigning the field directly, as
        /// InitMigrationReport does, leaves the label as it was.
        /// </summary>
        public bool OnlyChangedParams    //Included ByteStreams + Only Parameters that have changed
        {
            get
            {
                return onlyChangedParams;
            }
            set
            {
                onlyChangedParams = value;
                //Setting ReportType based on ByteStream and OnlyChangedParams values.
                if (onlyChangedParams == true)
                {
                    summaryRptInfo.ReportType = NGReportGen.Properties.NGReportGenRes.OnlyParametersChange_Message;
                }
                else
                {
                    summaryRptInfo.ReportType = NGReportGen.Properties.NGReportGenRes.AllParametersShown;
                }
            }
        }

        //
        // END Report Options
        //

        public MigrationReport()
            : base()
        {
            // Fills resourceInfoObj with the migration report texts. The headers read titles from
            // it by index: 1, 2, 3, 4, 5, 7, 8, 9, 10 and 11.
            LoadReportResources(GlobalEnumerations.ReportTypes.MIGRATION, ref resourceInfoObj);
        }


                

        /// <summary>
        /// The header reads scanner name, report type, file names, date, plug-in name, notes and
        /// bitmap from this object, and SetParamInfo reads the scanner name. The method returns the
        /// success code in every case.
        /// </summary>
        public int SetMigrationInfo(SummaryReportInfo SummaryRptInfo)
        {
            summaryRptInfo = SummaryRptInfo;
            return ReporterUtil.RESULT_SUCCESS;
        }

        /// <summary>
        /// This method is setting the resource object for the contents needs to  be shown in the header
        /// </summary>
        /// <param name="resInfoObj"></param>
        /// <returns></returns>
        public int SetResourceInfo(ResourceInfo resInfoObj)
        {
            // Replaces the resource set loaded by the constructor. The replacement needs every
            // title index the headers read, as well as a logo stream when DisplayLogo is set.
            resourceInfoObj = resInfoObj;
            return ReporterUtil.RESULT_SUCCESS;
        }

        /// <summary>
        /// This method is getting the resource object  and enabling to change content 
        /// needs to  be shown in the header
        /// </summary>
        /// <returns></returns>
        public ResourceInfo GetResourceInfo()
        {
            return resourceInfoObj;
        }

        //New Generation Report Change - Parsing Scanner Object
        //This method is parsing the required paramters to be displayed in the Summary report from scanner object
        public void SetParamInfo(Scanner ScannerObj)
        {
            //Retrieve the parameters to be displayed in the configuration summary report
            scannerObj = ScannerObj;
            // Both the line list and the table are emptied first, so a second call rebuilds the
            // entries from scratch instead of appending to those of the previous scanner.
            scannerInfoObj.ClearLineList();
            ConfigParams.Clear();

            // Every raw group added in the loop below receives this group ID, 8.
            int i = 8;  // Other settings start with 8.

            // Registers each raw parameter group the report does not yet know, so the dispatch
            // loop below visits it. The root group is skipped whatever its letter case.
            foreach (string rawParamKey in scannerObj.RawParameterGroups.Keys)
            {
                if (!SupportedReportGroups.ContainsKey(rawParamKey)
                    && rawParamKey.ToUpper() != "ROOT")
                {
                    ReportParamGroup rptParamGroup = new ReportParamGroup(i, rawParamKey, scannerObj.RawParameterGroups[rawParamKey].Title);
                    SupportedReportGroups.Add(rawParamKey, rptParamGroup);
                }
            }
            // GENERAL is taken out of the dictionary and rebuilt with group ID 7 so that it is
            // processed after every other group. The removal is made on the shared dictionary
            // itself, so GENERAL is absent from it after this method returns.
            KeyValuePair<string, ReportParamGroup> lastPair = new KeyValuePair<string, ReportParamGroup>();
            bool lastPairRemoved = false;
            if (SupportedReportGroups.ContainsKey("GENERAL"))
            {
                lastPair = new KeyValuePair<string, ReportParamGroup>("GENERAL", new ReportParamGroup(7, "GENERAL", SupportedReportGroups["GENERAL"].GroupDesc));
                SupportedReportGroups.Remove("GENERAL");
                lastPairRemoved = true;
            }
            // The dictionary enumerator is driven by hand. Once it is exhausted, the held-back
            // GENERAL pair runs as the final pass if it was present; otherwise the loop simply
            // ends.
            IEnumerator enumerator = SupportedReportGroups.GetEnumerator();
            bool moreGroups = true;
            while (moreGroups)
            {
                KeyValuePair<string, ReportParamGroup> pair;
                if (enumerator.MoveNext())
                    pair = (KeyValuePair<string, ReportParamGroup>)enumerator.Current;
                else
                {
                    if (lastPairRemoved)
                    {
                        // The General must be added to the last pair, otherwise,
                        // General parameters will be showd in parameters report page,
                        // if there are other parameters out side of General.
                        pair = lastPair;
                        moreGroups = false;
                    }
                    else
                    {
                        break;
                    }
                }

                // Each group is routed by its ID to the loader that knows its layout. Any ID not
                // matched here falls through to LoadScannerParameters in the final branch.
                if ((int)pair.Value.GroupID == (int)ParamGroup.BarcodeInfo)
                {
                    // BarcodeMenus
                    LoadScannerCableConnections(ref scannerInfoObj,
                                                    scannerObj,
                                                    onlyChangedParams,
                                                    (ParamGroup)pair.Value.GroupID,
                                                    pair.Value.GroupName,
                                                    pair.Value.GroupDesc,
                                                    summaryRptInfo.ScannerName,
                                                    false,
                                                    null);
                }
                else if ((int)pair.Value.GroupID == (int)ParamGroup.Symbologies)
                {
                    // Symbologies
                    //Display the PLI parameters only if PLI is supported
                    if (scannerObj.IsPLISupported && scannerObj.PliParameterCat != null)
                    {
                        // Load PLI Parameters First.
                        if ((onlyChangedParams && !scannerObj.PliParameterCat.IsDefault) ||
                            !onlyChangedParams)
                        {
                            // PLI entries are loaded before the regular symbology parameters, so
                            // they come first in that section. In changed-only mode they are
                            // skipped while the PLI category is still at its defaults.
                            LoadScannerPLIParams(ref scannerInfoObj,
                                                 scannerObj,
                                                 NGReportGen.Properties.NGReportGenRes.PLI_SubGroupSummaryReport);
                        }
                    }
                    LoadScannerParameters(ref scannerInfoObj,
                                            scannerObj,
                                            onlyChangedParams,
                                            summaryRptInfo.ScannerName,
                                            false,
                                            null,
                                            (ParamGroup)pair.Value.GroupID,
                                            pair.Value.GroupName,
                                            pair.Value.GroupDesc);

                }
                //if DataLayout is new. 
                else if ((int)pair.Value.GroupID == (int)ParamGroup.DLP)
                {
                    // Data layout parsing is loaded only if the group under the "root" key holds a
                    // parameter with ID "646", and the search stops at the first match. In
                    // changed-only mode the data layout category must also differ from its
                    // defaults.
                    foreach (Parameter param in scannerObj.RawParameterGroups["root"].Parameters)
                    {
                        if (param.ID == "646")
                        {
                            if (onlyChangedParams)
                            {
                                if (!(scannerObj.DLParsingParameterCat.IsDefault))
                                {
                                    LoadDLParsingParams(ref scannerInfoObj, scannerObj, ParamGroup.DLP.ToString(), true);
                                }
                            }
                            else
                            {
                                LoadDLParsingParams(ref scannerInfoObj, scannerObj, ParamGroup.DLP.ToString(), true);
                            }
                            break;
                        }
                    }
                }
                else if ((int)pair.Value.GroupID == (int)ParamGroup.AdvancedDataFormatting)
                {
                    // Within advanced data formatting, the ADF, MDF and UDI entries are loaded in
                    // that order, each only when its category object exists. MDF also needs
                    // IsValid, and UDI follows the same changed-only rule as PLI.
                    if (scannerObj.ADFParameterCat != null)
                    {
                        LoadScannerADFParams(ref scannerInfoObj,
                                                scannerObj,
                                                onlyChangedParams,
                                                summaryRptInfo.ScannerName,
                                                false,
                                                null, true);
                    }
                    //Handling the MDF rules seperately
                    if (scannerObj.MDFParameterCat != null)
                    {
                        if (scannerObj.MDFParameterCat.IsValid == true)
                            LoadScannerMDFParams(ref scannerInfoObj,
                                               scannerObj,
                                               true);
                    }
                    if (scannerObj.UdiParameterCat != null)
                    {
                        if ((onlyChangedParams && !(scannerObj.UdiParameterCat.IsDefault)) || !onlyChangedParams)
                        {
                            // The UDI label is the resource named "U_" plus the selected
                            // standard's group index, prefixed with the ModifyData text. Example:
                            // GroupIndex 2 looks up "U_2". If the lookup throws, the U_1 text is
                            // used, and with no selected standard the part after the dash stays
                            // empty.
                            string strGroup = string.Empty;
                            try
                            {
                                if (scannerObj.UdiParameterCat.SelectedParsingStandard != null)
                                {
                                    strGroup =
                                    NGReportGen.Properties.NGReportGenRes.ResourceManager.GetString("U_" + scannerObj.UdiParameterCat.SelectedParsingStandard.GroupIndex.ToString());
                                }
                            }
                            catch
                            {
                                strGroup = NGReportGen.Properties.NGReportGenRes.U_1;
                            }
                            strGroup = NGReportGen.Properties.NGReportGenRes.ModifyData + " - " + strGroup;
                            LoadUDIParsingParams(ref scannerInfoObj,
                                                        scannerObj,
                                                        strGroup,
                                                        true,
                                                        ParamGroup.UDI,
                                                        ParamSubCategory.UDI);
                        }
                    }
                }
                else
                {
                    //Load Scanner Parameters from the rest of the groups
                    LoadScannerParameters(ref scannerInfoObj,
                                            scannerObj,
                                            onlyChangedParams,
                                            summaryRptInfo.ScannerName,
                                            false,
                                            null,
                                            (ParamGroup)pair.Value.GroupID,
                                            pair.Value.GroupName,
                                            pair.Value.GroupDesc);
                }

            }

            //Display Firmware list if available
            LoadFirmwareList(ref scannerInfoObj,
                                    scannerObj,
                                    ParamGroup.FirmwareList);

            //Display Supported Scanner list if available
            if (PrintAllScannerModels == true)
            {
                // Supported scanner models are appended after the firmware list, and only when
                // PrintAllScannerModels is set, so both end up at the end of the report.
                LoadSupporterScannerModels(ref scannerInfoObj,
                                                scannerObj,
                                                ParamGroup.SupportedScannerModels);
            }

            // The entry count and the keyed table are captured together, and CreatePage relies on
            // keys "1" through this count all being present in ConfigParams.
            parametersPerPage = scannerInfoObj.GetCount;
            ConfigParams = scannerInfoObj.getData();
        }

        /// <summary>
        /// This method is building the Fixed Document
        /// Calls GenerateFixedDocument
        /// </summary>
        /// <param name="ScannerObj">Parses the Scanner Object given to generate the report </param>
        //New Generation Report Change - Parsing Scanner Object
        public FixedDocument GenerateFixedDocumentReport(Scanner ScannerObj)
        {
            // Only the reference is stored. The printed entries come from the last SetParamInfo
            // call, so that call has to be made first for the same scanner.
            scannerObj = ScannerObj; // Scanner object parsed in the SetParamInfo to generate a report
            return GenerateFixedDocumentReport();
        }



        /// <summary>
        /// This method is initilaizing the report values before report generation.
        /// </summary>
        public void InitMigrationReport()
        {
            // Resets base-class state and the report options. onlyChangedParams is written
            // directly here, so summaryRptInfo.ReportType keeps its earlier label.
            // parametersPerPage becomes 0, so SetParamInfo has to run again before pages are
            // created.
            InitReport();
            scannerObj = null;
            parametersPerPage = 0;
            includeCaptions = true;
            onlyChangedParams = false;
            paramsPerPage = 26;
        }


        /// <summary>
        /// Initializes the page state before the report pages are created
        /// </summary>
        public override void DocInitPage()
        {
            try
            {
                //Initialize the resources 
                CurParamGroup = ParamGroup.General;
                CurParamSubGroup = "";
                CurParamCategory = "";
                CurParamSubCategory = ParamSubCategory.NONE;
                totPages = 0;
                parameterCount = 1;
                paramNum = 1;
                numberOfLinesInHeader = 6; //number of lines in header for Page 1
                DLparamNumCol2 = 1;
                dlRuleID = 1;
                DLParamSectionStarted = false;
                DLparamCol2GenComplete = false;
                UDIparamNumCol2 = 1;
                udiRuleID = 1;
                udiGroup = string.Empty;
                UDIParamSectionStarted = false;
                UDIparamCol2GenComplete = false;
                // The line budget depends on orientation: 18 lines in landscape, 26 in portrait.
                paramsPerPage = PageOrientation == GlobalEnumerations.LANDSCAPE ? 18 : 26;


                PageColCount = NUM_PAGE_COLS;
                PageColumn[0] = PAGE_COLUMN0_POS;
                PageColumn[1] = PAGE_COLUMN1_POS;
                // Pages needed if every page had the full budget. Example: 60 entries in portrait
                // give Math.Ceiling(60 / 26.0) = 3. The smaller first-page budget and multi-line
                // descriptions are not counted in this figure.
                TotalPages = (int)Math.Ceiling(parametersPerPage / (double)paramsPerPage);

                //Initialized here to avoid multithreading issues
                printFont = new System.Drawing.Font(DEFAULT_FONT_TYPE_1, 12, System.Drawing.FontStyle.Regular);

                // First-page heading; CreatePage may later replace it with category text.
                titleText = resourceInfoObj.title[3];

                // dlPageData and udiPageData carry the layout that GenerateReportRaw uses, and
                // they share this report's ConfigParams and flowDocument. Their label column sits
                // at LeftMargin + 10 + 20, for example 70 with a left margin of 40. ReportPage and
                // CurPage are filled in by each CreatePage call.
                dlPageData = new ReportPageData();
                dlPageData.FlowDocType = FlowDocType;
                dlPageData.FlowDocument = flowDocument;
                dlPageData.ConfigParams = ConfigParams;

                dlPageData.LeftMargin = LeftMargin;
                dlPageData.RightMargin = RightMargin;
                dlPageData.TextIndent = 20;
                dlPageData.Column1Pos = LeftMargin + PageColumn[0] + 20;
                dlPageData.Column2Pos = dlParsingColumn2Pos;

                udiPageData = new ReportPageData();
                udiPageData.FlowDocType = FlowDocType;
                udiPageData.FlowDocument = flowDocument;
                udiPageData.ConfigParams = ConfigParams;

                udiPageData.LeftMargin = LeftMargin;
                udiPageData.RightMargin = RightMargin;
                udiPageData.TextIndent = 20;
                udiPageData.Column1Pos = LeftMargin + PageColumn[0] + 20;
                udiPageData.Column2Pos = udiParsingColumn2Pos;
            }
            catch (Exception exc)
            {

                // Failures are only logged, so page creation can still go ahead with whatever
                // state was set before the exception.
                ReporterUtil.LogError(exc.ToString(), exc);
            }

        }

        /// <summary>
        /// This method is used to draw page headers in the document
        /// </summary>
        public void DrawPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
        {
            try
            {
                int pageCol = 0;
                // Draws from the top down and advances Ypos by fixed steps after each element. The
                // caller's Ypos ends just below the header, which is where CreatePage starts
                // placing entries.
                ReportText.DrawReportPageText(resourceInfoObj.title[1] + summaryRptInfo.ScannerName, LeftMargin, Ypos, 20, ref ReportPage);
                Ypos = Ypos + 40;


                ReportText.DrawReportPageText(resourceInfoObj.title[2], LeftMargin, Ypos, 10, ref ReportPage);
                // When the vendor uses model part numbers, an extra line from title[11] is drawn
                // 20 units lower. The images below are then placed at the shifted Ypos.
                if (NGVendor.VendorInfo.GetBoolean(NGVendor.VendorInfo.BooleanKey.UseModelPartNumber))
                {
                    Ypos = Ypos + 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[11], LeftMargin, Ypos, 10, ref ReportPage);
                }
                // The logo fills a 50 by 50 square flush against the right margin, and when a logo
                // is shown the scanner bitmap moves 55 units to its left. Example: a page width of
                // 816 and a right margin of 40 put the logo at x 726 and the bitmap at x 671.
                Rect displayRect = new Rect(ReportPage.Width - (RightMargin + 50), Ypos, 50, 50);
                if (DisplayLogo)
                {
                    // The stream is rewound before every draw so that each page reads the same
                    // logo stream from its start.
                    resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);

                    DrawPicture(resourceInfoObj.LogoBitmapStream, displayRect, ref ReportPage);
                }
                displayRect = DisplayLogo ? new Rect(ReportPage.Width - (RightMargin + 100 + 5), Ypos, 50, 50) : displayRect;
                DrawPicture(summaryRptInfo.BitmapStream, displayRect, ref ReportPage);


                Ypos = Ypos + 30;
                ReportText.DrawReportPageText(HeaderText, LeftMargin, Ypos, 12, FontWeights.Bold,
                                                            ref ReportPage);
                Ypos = Ypos + 20;

                ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos, ref ReportPage);
                Ypos = Ypos + 5;
                // The summary block (report type, file names, date, plug-in and notes) appears
                // only on the first page, because totPages is incremented at the end of each
                // CreatePage.
                if (totPages == 0)
                {

                    Ypos = Ypos + 15;
                    ReportText.DrawReportPageText(resourceInfoObj.title[4], LeftMargin + PageColumn[pageCol] + 20, Ypos, 12,
                                                                    ref ReportPage);
                    ReportText.DrawReportPageText(summaryRptInfo.ReportType, LeftMargin + PageColumn[1] + 20, Ypos, 12,
                                                                     ref ReportPage);


                    Ypos = Ypos + 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[5],
                                                                         LeftMargin + PageColumn[pageCol] + 20, Ypos, 12,
                                                                         ref ReportPage);
                    // The configuration file name is cut to 65 characters and the Windows file
                    // name to 60, so both fit the value column.
                    ReportText.DrawReportPageText(
                        ReportText.TrimString(summaryRptInfo.ConfigFileName, 65),
                        LeftMargin + PageColumn[1] + 20, Ypos, 12,
                        ref ReportPage);

					Ypos = Ypos + 20;
					ReportText.DrawReportPageText(resourceInfoObj.title[7],
												 LeftMargin + PageColumn[pageCol] + 20, Ypos, 12,
												 ref ReportPage);
					ReportText.DrawReportPageText(summaryRptInfo.FileModifyDate,
						LeftMargin + PageColumn[1] + 20, Ypos, 12,
						ref ReportPage);

					Ypos = Ypos + 20;
					ReportText.DrawReportPageText(resourceInfoObj.title[8],
												 LeftMargin + PageColumn[pageCol] + 20, Ypos, 12,
												 ref ReportPage);
					ReportText.DrawReportPageText(
						ReportText.TrimString(summaryRptInfo.WindowsFileName, 60),
						LeftMargin + PageColumn[1] + 20, Ypos, 12,
						ref ReportPage);

					Ypos = Ypos + 20;
					ReportText.DrawReportPageText(resourceInfoObj.title[9],
												 LeftMargin + PageColumn[pageCol] + 20, Ypos, 12,
												 ref ReportPage);
					ReportText.DrawReportPageText(summaryRptInfo.PlugInName,
						LeftMargin + PageColumn[1] + 20, Ypos, 12,
						ref ReportPage);

                    // Characters per notes line: a 200-unit column divided by the font width,
                    // using integer division. Example: a width of 7 gives 28 characters per line.
                    int stringWidth = 200 / ReportText.GetFontWidth(12);//event note col width div by font width

                    int numLines = ReportText.GetLineCount(summaryRptInfo.Notes, stringWidth);

                    string displayNotes = summaryRptInfo.Notes;

                    // Notes are cut to 25 lines. Only notes longer than one line add to
                    // numberOfLinesInHeader, which CreatePage reads right after the header to size
                    // the first page.
                    if (numLines >= 25)
                    {
                        displayNotes = ReportText.GetTextLines(displayNotes, 25);
                        numLines = 25;
                    }
                    if ((!String.IsNullOrEmpty(displayNotes)) && (numLines > 1))
                    {
                        numberOfLinesInHeader += numLines;
                    }
                    Ypos = Ypos + 20;

                    ReportText.DrawReportPageText(resourceInfoObj.title[10],
                        LeftMargin + PageColumn[pageCol] + 20, Ypos, 12,
                        ref ReportPage);
                    ReportText.DrawReportPageNotesTextBlock(displayNotes,
                        LeftMargin + PageColumn[1] + 20, Ypos, 12,
                        ref ReportPage);

                    // Moves past the notes plus one spacing line. Example: 3 note lines at a font
                    // height of 16 move Ypos by 64.
                    Ypos = Ypos + (ReportText.GetFontHeight(12) * (numLines + 1));
                }
            }
            catch (Exception exc)
            {
                // Errors are logged with the header-error resource prefix and swallowed, so the
                // page is still filled with entries.
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + exc.ToString(), exc);
            }
        }

        /// <summary>
        /// This method is used to draw page headers in the document in Flow mode
        /// using the Table and tableRow/Cell components
        /// </summary>
        public void DrawFlowPageHeader(int LeftMargin, ref int Ypos, ref FixedPage ReportPage, string HeaderText)
        {
            // In flow mode, positions come from the flow layout. Instead of moving Ypos, this
            // method adds the measured height of each line it draws to ContentHeight.
            ReportText.DrawFlowTextLine(resourceInfoObj.title[1] + summaryRptInfo.ScannerName, 20);
            ContentHeight += ReportText.MeasureText(20);
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
            ContentHeight += ReportText.MeasureText(12);

            ReportText.DrawFlowTextLine(resourceInfoObj.title[2], 10);
            ContentHeight += ReportText.MeasureText(10);
            if (NGVendor.VendorInfo.GetBoolean(NGVendor.VendorInfo.BooleanKey.UseModelPartNumber))
            {
                ContentHeight += ReportText.MeasureText(10);
                ReportText.DrawFlowTextLine(resourceInfoObj.title[11], 10);
            }
            // A three-column table holds the header and the two images. The first column is wide
            // (480, or 640 in landscape), and the two 70-wide columns hold the scanner bitmap
            // (column 1) and the logo (column 2).
            flowTable = new Table();
            flowTable.BorderBrush = System.Windows.Media.Brushes.White;
            flowTable.BorderThickness = new System.Windows.Thickness(1);
            flowTable.RowGroups.Add(new TableRowGroup());
            flowTable.RowGroups[curPage].Rows.Add(new TableRow());
            int sizeWidth = 480;
            if (PageOrientation == GlobalEnumerations.LANDSCAPE)
            {
                sizeWidth = 640;
            }

            TableColumn firstColumn = new TableColumn();
            firstColumn.Width = new GridLength(sizeWidth);
            flowTable.Columns.Add(firstColumn);

            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
            TableColumn secondColumn = new TableColumn();
            secondColumn.Width = new GridLength(70);
            flowTable.Columns.Add(secondColumn);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
            TableColumn thirdColumn = new TableColumn();
            thirdColumn.Width = new GridLength(70);
            flowTable.Columns.Add(thirdColumn);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            // The cell-addressed text and picture calls that follow draw into this table, so it is
            // assigned first.
            ReportText.FlowTable = flowTable;

            Rect displayRect = new Rect(0, 0, 50, 50);
            if (DisplayLogo)
            {
                resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);

                DrawPicture(resourceInfoObj.LogoBitmapStream, displayRect, 0, 2, flowTable);
            }
            // Without a logo, the scanner bitmap keeps the 0,0 rectangle. In either case the
            // rectangle's height of 50 is added to ContentHeight.
            displayRect = DisplayLogo ? new Rect(LeftMargin + 400, Ypos, 50, 50) : displayRect;
            DrawPicture(summaryRptInfo.BitmapStream, displayRect, 0, 1, flowTable);
            ContentHeight += (int)displayRect.Height;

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

                // The header table joins the document before the horizontal rule is drawn, so the
                // rule comes after the header.
                flowDocument.Blocks.Add(flowTable);

                ReportText.DrawHorizLine((int)ReportPage.Width);
                ContentHeight += ReportText.MeasureText(10);
                // First page only: a second table, with columns 260 and 300 wide, pairs each
                // summary label with its value and puts small spacer lines between rows. Ypos
                // still advances by 25 per row, although nothing here is positioned with it.
                if (totPages == 0)
                {

                    flowTable = new Table();
                    flowTable.BorderBrush = System.Windows.Media.Brushes.White;
                    flowTable.BorderThickness = new System.Windows.Thickness(1);
                    flowTable.RowGroups.Add(new TableRowGroup());
                    flowTable.RowGroups[curPage].Rows.Add(new TableRow());
                    firstColumn = new TableColumn();
                    firstColumn.Width = new GridLength(260);
                    flowTable.Columns.Add(firstColumn);
                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    secondColumn = new TableColumn();
                    secondColumn.Width = new GridLength(300);
                    flowTable.Columns.Add(secondColumn);
                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                    ReportText.FlowTable = flowTable;

                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[4], 12, 0, 0);
                    ReportText.DrawFlowTextLine(summaryRptInfo.ReportType, 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 1);

                    Ypos = Ypos + 25;
                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[5], 12, 0, 0);
                    ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.ConfigFileName, 65), 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 1);

                    Ypos = Ypos + 25;
                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[7], 12, 0, 0);
                    ReportText.DrawFlowTextLine(summaryRptInfo.FileModifyDate, 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 1);

                    Ypos = Ypos + 25;
                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[8], 12, 0, 0);
                    ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.WindowsFileName, 65), 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 1);

                    Ypos = Ypos + 25;
                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[9], 12, 0, 0);
                    ReportText.DrawFlowTextLine(summaryRptInfo.PlugInName, 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    Ypos = Ypos + 25;
                    // The five label rows and their spacing are counted as six lines at size 12.
                    ContentHeight += ReportText.MeasureText(12) * 6;

                    // Notes are sized as in the fixed header: the column width in characters, at
                    // most 25 lines, and an addition to numberOfLinesInHeader only when notes span
                    // more than one line.
                    int stringWidth = 200 / ReportText.GetFontWidth(12);//event note col width div by font width

                    int numLines = ReportText.GetLineCount(summaryRptInfo.Notes, stringWidth);

                    string displayNotes = summaryRptInfo.Notes;

                    if (numLines >= 25)
                    {
                        displayNotes = ReportText.GetTextLines(displayNotes, 25);
                        numLines = 25;
                    }
                    if ((!String.IsNullOrEmpty(displayNotes)) && (numLines > 1))
                    {
                        numberOfLinesInHeader += numLines;
                    }

                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[10], 12, 0, 0);
                    ReportText.DrawFlowTextLine(displayNotes, 12, 0, 1);

                    // The notes height is added apart from the fixed rows, as one size-12 line per
                    // note line.
                    ContentHeight += ReportText.MeasureText(12) * numLines;
                    ReportText.DrawFlowTextLine("                       ", 8);

                    ContentHeight += ReportText.MeasureText(12);

                    Ypos = Ypos + 25;
                    flowDocument.Blocks.Add(flowTable);
                }
                ReportText.DrawFlowTextLine("                       ", 12);
                ContentHeight += ReportText.MeasureText(12);


            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + exc.ToString(), exc);
            }
        }

        /// <summary>
        /// This method is used to generate Document pages   
        /// </summary>
        /// <param name="Vis"></param> 
        /// <param name="ReportPage"></param> 
        /// <returns></returns>
        public override bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty)
        {
            // Set before the try block, so a caught exception still reports the page as non-empty.
            isEmpty = false;

            Typeface italicType = new System.Windows.Media.Typeface(new FontFamily(DEFAULT_FONT_TYPE_2),
                                                                                    FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);

            try
            {
                ContentHeight = 0;

                // In fixed mode, Y starts at the top margin and is moved down by the header and by
                // each drawn line.
                int Ypos = TopMargin;
                int paramCountForPage = 0;
                int maxParamCountForPage = 0;
                string displayName;
                string displayDescription;
                // The data layout and UDI helpers draw on this page, so they get the current page
                // and its number before any entry is processed.
                dlPageData.ReportPage = ReportPage;
                dlPageData.CurPage = curPage;

                udiPageData.ReportPage = ReportPage;
                udiPageData.CurPage = curPage;

                // Looks at the next entry without consuming it. If that entry opens a new section
                // and it is not the report's first entry, its category becomes this page's
                // heading. With an empty ConfigParams the lookup yields null, the property access
                // throws, and the catch turns that into a false return.
                ParamInfo param = (ParamInfo)ConfigParams[paramNum.ToString()];
                if (param.ParameterGroup != CurParamGroup ||
                    param.ParameterSubCategory != CurParamSubCategory ||
                    ((param.ParameterGroup == ParamGroup.OtherSettings)
                        && (param.ParamCategory != CurParamCategory)))
                {
                    if (parameterCount != 1)
                    {
                        titleText = param.ParamCategory;
                    }
                }

                //Call header
                if (FlowDocType)
                {
                    ContentHeight = 0;
                    DrawFlowPageHeader(LeftMargin, ref Ypos, ref ReportPage, titleText);
                }

                else
                    DrawPageHeader(LeftMargin, ref Ypos, ref ReportPage, titleText);

                // The header is drawn before the budget is chosen, because drawing it adds the
                // note lines to numberOfLinesInHeader. Example: portrait with 3 note lines gives
                // 26 - 9 = 17 lines for the first page, and a negative result is raised to 0.
                if (parameterCount == 1)
                {
                    maxParamCountForPage = paramsPerPage - numberOfLinesInHeader;
                    if (maxParamCountForPage < 0)
                    {
                        maxParamCountForPage = 0;
                    }
                }
                else
                    maxParamCountForPage = paramsPerPage;

                //Draw parameters	
                while (paramCountForPage <= maxParamCountForPage && parameterCount <= parametersPerPage) // page breaking
                {
                    //Draw columns here
                    for (int pCol = 0; (pCol < PageColCount) && (parameterCount <= parametersPerPage); parameterCount++, pCol++)
                    {
                        ParamInfo paramObj = (ParamInfo)ConfigParams[paramNum.ToString()];
                        if (NGVendor.VendorInfo.GetBoolean(NGVendor.VendorInfo.BooleanKey.UseModelPartNumber))
                        {
                            // With model part numbers enabled, the name carries the item code in
                            // brackets, as Name(Code).
                            displayName = paramObj.ItemName + "(" + paramObj.ItemCode + ")";
                        }
                        else
                            displayName = paramObj.ItemName;
                        displayDescription = paramObj.Description;
                        paramCatDesc = paramObj.ParamCategory;

                        // Rules per group choose the section heading text and which fields fill
                        // the name and description columns.
                        if (paramObj.ParameterGroup == ParamGroup.Symbologies)
                        {
                            paramGroupDesc = paramObj.ParamCategory;
                            if ((FlowDocType) && (paramObj.ParameterSubCategory == ParamSubCategory.PLI))
                                paramObj.ParamSubGroup = NGReportGen.Properties.NGReportGenRes.PLI_SubGroupFixDoc;
                        }
                        else if (paramObj.ParameterGroup == ParamGroup.NameNotes || paramObj.ParameterGroup == ParamGroup.FirmwareList
                            || paramObj.ParameterGroup == ParamGroup.SupportedScannerModels)
                        {
                            // Entries of the name/notes, firmware and model-list groups take their
                            // value as the name and have no description and no category.
                            displayName = paramObj.paramValue;
                            paramGroupDesc = paramObj.ParamCategory;
                            paramCatDesc = "";
                            displayDescription = "";
                        }
                        else if (paramObj.ParameterGroup == ParamGroup.DLP)
                        {
                            // Data layout entries put their value in the description column, under
                            // a heading prefixed with the ModifyData text.
                            paramGroupDesc = NGReportGen.Properties.NGReportGenRes.ModifyData + " - " + paramObj.ParamCategory;
                            displayDescription = paramObj.paramValue;
                            displayName = paramObj.ItemName;
                        }
                        else if (paramObj.ParameterGroup == ParamGroup.AdvancedDataFormatting)
                        {
                            if (paramObj.ParameterSubCategory == ParamSubCategory.ADF)
                            {
                                paramGroupDesc = paramObj.ParamCategory + " " + NGReportGen.Properties.NGReportGenRes.AdvancedDataFormatti_Message;
                                // Rule heading rows keep their name and drop the description.
                                // Other ADF rows move their name into the description column and
                                // leave the name empty, and item code "235" also appends its
                                // description.
                                if ((paramObj.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_GROUP_DESC)) &&
                                    !(paramObj.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_RULESET_DESC)))
                                {
                                    displayName = paramObj.ItemName;
                                    displayDescription = "";
                                }
                                else
                                {
                                    if (paramObj.ItemCode == "235")
                                    {
                                        displayDescription = paramObj.ItemName + " " + paramObj.Description;
                                    }
                                    else
                                    {
                                        displayDescription = paramObj.ItemName;
                                    }

                                    displayName = "";
                                }
                            }
                            // Multicode Data Formatting
                            if (paramObj.ParameterSubCategory == ParamSubCategory.MDF)
                            {
                                // Multicode data formatting rows keep the usual name and
                                // description under the category plus the MDF title.
                                paramGroupDesc = paramObj.ParamCategory + NGReportGen.Properties.NGReportGenRes.MulticodeDataFormatt_Message;
                                displayName = paramObj.ItemName;
                                displayDescription = paramObj.Description;
                            }
                        }
                        else
                        {
                            paramGroupDesc = paramObj.ParamCategory;
                        }
                        // The entry is consumed here, before any heading or row is drawn, so every
                        // path, including the continue statements, moves on to the next key.
                        paramNum++;

                        // Entries of these three groups pass this test with their fields set
                        // above, but this method draws nothing and counts nothing for them.
                        if ((paramObj.ParameterGroup != ParamGroup.NameNotes) &&
                            (paramObj.ParameterGroup != ParamGroup.FirmwareList) &&
                            (paramObj.ParameterGroup != ParamGroup.SupportedScannerModels))
                        {
                            // A heading is due when the group or subcategory changes, when an
                            // OtherSettings category changes, or when a General entry opens a page
                            // whose title differs from its category.
                            if ((paramObj.ParameterGroup != CurParamGroup) ||
                                (paramObj.ParameterSubCategory != CurParamSubCategory) ||
                                ((paramObj.ParameterGroup == ParamGroup.OtherSettings)
                                    && (paramObj.ParamCategory != CurParamCategory)) ||
                                ((paramObj.ParameterGroup == ParamGroup.General) &&
                                    (paramCountForPage == 0) && (titleText != paramObj.ParamCategory)))
                            {
                                // tmpTitle is the category with the continued suffix. The heading
                                // is skipped when the current title already equals either the
                                // group text or this continued text, so a page that opens
                                // mid-section does not repeat it. The section markers change only
                                // on that drawn path.
                                string tmpTitle =
                                    paramObj.ParamCategory + reportResources[RES_ID_REPORT_DATA_CONTINUED_TEXT];
                                if ((titleText != paramGroupDesc) && (titleText != tmpTitle))
                                {
                                    CurParamGroup = paramObj.ParameterGroup;
                                    CurParamSubCategory = paramObj.ParameterSubCategory;
                                    if (paramObj.ParameterGroup == ParamGroup.OtherSettings)
                                    {
                                        CurParamCategory = paramObj.ParamCategory;
                                        paramGroupDesc = paramObj.ParamCategory;
                                    }
                                    // General sections get no visible heading. Every other heading
                                    // costs two lines: the bold text, and the rule line with the
                                    // space it needs.
                                    if (CurParamGroup != ParamGroup.General)
                                    {
                                        Ypos = Ypos + 10;
                                        if (FlowDocType)
                                        {
                                            ReportText.DrawFlowTextLine(paramGroupDesc, 12, FontWeights.Bold);
                                            ContentHeight += ReportText.MeasureText(12);
                                            ReportText.DrawHorizLine((int)ReportPage.Width);

                                            ReportText.DrawFlowTextLine("                       ", 8);
                                        }

                                        else
                                        {
                                            ReportText.DrawReportPageText(paramGroupDesc,
                                                LeftMargin,
                                                Ypos, 12,
                                                FontWeights.Bold,
                                                ref ReportPage);
                                        }
                                        Ypos = Ypos + 20;

                                        ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos, ref ReportPage);
                                        // increase parameter count by two to make room for underline and image above it,
                                        // otherwise paragraph can go past the bottom margin.
                                        Ypos = Ypos + 5;
                                        paramCountForPage = paramCountForPage + 2;
                                    }
                                }
                                // This is stored even when no heading is drawn, so a page break at
                                // this point labels the next page's header with the continued
                                // category.
                                titleText = tmpTitle;
                            }

                            // Subgroup headings apply only to ordinary groups and never to entries
                            // with code "616". The marker is updated even when the new subgroup is
                            // empty, but an empty subgroup draws nothing and costs no line.
                            if (paramObj.paramCode != "616" &&
                                paramObj.ParameterGroup != ParamGroup.AdvancedDataFormatting &&
                                paramObj.ParameterGroup != ParamGroup.NameNotes &&
                                paramObj.ParameterGroup != ParamGroup.FirmwareList &&
                                paramObj.ParameterGroup != ParamGroup.SupportedScannerModels &&
                                paramObj.ParameterGroup != ParamGroup.General &&
                                paramObj.ParameterGroup != ParamGroup.End &&
                                paramObj.ParamSubGroup != CurParamSubGroup)
                            {
                                CurParamSubGroup = paramObj.ParamSubGroup;
                                if (CurParamSubGroup != "")
                                {
                                    Ypos = Ypos + 10;
                                    if (FlowDocType)
                                    {
                                        ReportText.DrawFlowTextLine("   " + CurParamSubGroup, 12, FontWeights.Bold);
                                        ContentHeight += ReportText.MeasureText(12);
                                        ReportText.DrawFlowTextLine("                       ", 8);
                                    }
                                    else
                                    {
                                        ReportText.DrawReportPageText(CurParamSubGroup, LeftMargin + 10,
                                            Ypos, 12,
                                            FontWeights.Bold,
                                            ref ReportPage);
                                    }
                                    Ypos = Ypos + 20;
                                    paramCountForPage++;
                                }
                            }

                            #region Data Layout Summary Display
                            //Check for Data Layout
                            if (paramObj.ParameterGroup == ParamGroup.DLP &&
                                paramObj.ParamSubGroup == DLParsingReport.DL_PARSING_SUBGROUP_DESC &&
                                //Skip Generating the Script Parameter
                                paramObj.paramCode != "645")
                            {
                                //Add DLparamNumCol2 //To change to 2nd Colum , when 16 rules display is complete
                                if (!DLParamSectionStarted)
                                {
                                    DLParamSectionStarted = true;

                                    // paramNum has already been advanced, so paramNum - 1 is this
                                    // entry's key; a first rule at key 40 records 40. It is
                                    // recorded once per document, because only DocInitPage clears
                                    // DLParamSectionStarted.
                                    DLparamNumCol2 = paramNum - 1; //Tweak
                                }

                                ReportText.GenerateReportRaw(paramObj, ref dlPageData, ref dlRuleID, ref DLparamNumCol2, ref Ypos, ref DLparamCol2GenComplete);

                                //count the line for data layout
                                paramCountForPage++;
                                continue;
                            }
                            #endregion

                            #region UDI Display
                            // ItemCode is compared with the enum's name, so only entries whose
                            // item code is the text "UDI" take this path.
                            if (paramObj.ParameterGroup == ParamGroup.UDI &&
                                paramObj.ItemCode == ParamSubCategory.UDI.ToString()
                                )
                            {
                                //Add DLparamNumCol2 //To change to 2nd Colum , when 16 rules display is complete
                                if (!UDIParamSectionStarted)
                                {
                                    UDIParamSectionStarted = true;
                                    UDIparamNumCol2 = paramNum - 1; //Tweak
                                }
                                // A new UDI subgroup restarts rule numbering at 1 and clears the
                                // second-column flag, so each subgroup is numbered on its own.
                                if (!(paramObj.ParamSubGroup.Equals(udiGroup)))
                                {
                                    udiRuleID = 1; //Reset Rule Instance
                                    UDIparamCol2GenComplete = false;
                                    udiGroup = paramObj.ParamSubGroup;
                                }

                                ReportText.GenerateReportRaw(paramObj, ref udiPageData, ref udiRuleID, ref UDIparamNumCol2, ref Ypos, ref UDIparamCol2GenComplete);

                                //count the line for UDI
                                paramCountForPage++;
                                continue;
                            }
                            #endregion

                            //Draw out the value of the parameter here
                            if (includeCaptions)
                            {
                                //Flow Document Table Code Here
                                if (FlowDocType)
                                {
                                    // In flow mode each entry gets its own two-column table, name
                                    // at 260 wide and description at 300. The table joins the
                                    // document after its lines are drawn.
                                    flowTable = new Table();
                                    flowTable.BorderBrush = System.Windows.Media.Brushes.White;
                                    flowTable.BorderThickness = new System.Windows.Thickness(1);
                                    flowTable.RowGroups.Add(new TableRowGroup());
                                    flowTable.RowGroups[curPage].Rows.Add(new TableRow());

                                    TableColumn firstColumn = new TableColumn();
                                    firstColumn.Width = new GridLength(260);
                                    flowTable.Columns.Add(firstColumn);
                                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                                    TableColumn secondColumn = new TableColumn();
                                    secondColumn.Width = new GridLength(300);
                                    flowTable.Columns.Add(secondColumn);
                                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                                    ReportText.FlowTable = flowTable;

                                    // Changed names are set in italics only when all parameters
                                    // are listed.
                                    if (paramObj.Changed && !onlyChangedParams)
                                    {
                                        ReportText.DrawFlowIndentTextLine(displayName, 10, 0, 0,
                                                FontStyles.Italic);
                                        ContentHeight += ReportText.MeasureText(8);
                                    }
                                    else
                                    {
                                        ReportText.DrawFlowIndentTextLine(displayName, 10, 0, 0);
                                        ContentHeight += ReportText.MeasureText(8);
                                    }
                                }
                                else
                                    if (paramObj.Changed && !onlyChangedParams)
                                    {
                                        ReportText.DrawReportPageText(displayName, LeftMargin + PageColumn[0] + 20, Ypos, 12,
                                            ref ReportPage, FontStyles.Italic);
                                    }
                                    else
                                    {
                                        ReportText.DrawReportPageText(displayName, LeftMargin + PageColumn[0] + 20, Ypos, 12,
                                            ref ReportPage);
                                    }
                                // In fixed mode, a changed entry's description is italic in either
                                // listing mode. A caret is appended when the entry also asks for
                                // the changed symbol.
                                FontStyle italicStyle = paramObj.Changed ? FontStyles.Italic : FontStyles.Normal;
                                string displayPlusChangedSymbol = paramObj.Changed && paramObj.ShowChangedSymbol
                                                    ? displayDescription + "^"
                                                    : displayDescription;

                                // Descriptions are wrapped by inserting a newline after every run
                                // of 80 characters (140 in landscape) and splitting on '\n'.
                                // Example: 170 characters become lines of 80, 80 and 10, which
                                // cost three budget lines. Exactly 80 characters give a second,
                                // empty piece that still costs a line. With a "\r\n" newline,
                                // every piece except the last keeps its carriage return.
                                string pattern = PageOrientation == GlobalEnumerations.LANDSCAPE ? ".{140}" : ".{80}";
                                var displayPlusChangedSymbols = (new Regex(pattern)
                                                                            .Replace(displayPlusChangedSymbol, "$&" + Environment.NewLine)).Split('\n').ToList();

                                foreach (string paramText in displayPlusChangedSymbols)
                                {
                                    //Flow Document Table
                                    if (FlowDocType)
                                    {
                                        ReportText.DrawFlowTextLine(paramText, 10, 0, 1, FontStyles.Italic);
                                    }
                                    else
                                        ReportText.DrawReportPageText(paramText, LeftMargin + PageColumn[1] + 60, Ypos,
                                            10, ref ReportPage, italicStyle);
                                    // Each wrapped line moves Ypos down by the print font's height
                                    // plus 5 and takes one line of the page budget.
                                    Ypos = Ypos + (int)(printFont.GetHeight()) + 5;
                                    paramCountForPage++;
                                }

                                //Flow Document Table
                                if (FlowDocType)
                                {
                                    // The entry's table is added followed by a 2-unit spacer,
                                    // which is counted as 2 in ContentHeight.
                                    flowDocument.Blocks.Add(flowTable);
                                    ReportText.DrawFlowTextLine("                       ", 2);
                                    ContentHeight += 2;
                                }

                            }
                        }
                    } // page breaking
                }
                // More pages remain while parameterCount has not passed the entry total. Example:
                // with 40 entries, finishing entry 40 leaves parameterCount at 41, so the result
                // is false.
                MorePages = !(parameterCount > parametersPerPage);
                // Counting the page here makes the next header skip the first-page summary.
                totPages++;

                // A page whose entries added no counted line is flagged as empty for the caller.
                isEmpty = (paramCountForPage == 0); // Nothing was printed
            }
            catch (Exception exc)
            {
                ReporterUtil.LogError(exc.ToString(), exc);
                // Any failure ends pagination: the error is logged and false is returned.
                MorePages = false;
            }
            return MorePages;
        }

    }
}
