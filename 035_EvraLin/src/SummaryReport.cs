/*
 * Builds a scanner configuration summary, either as fixed pages drawn at coordinates or as a flow
 * document built from tables. SetParamInfo walks the scanner's parameter groups and hands each one
 * to a group-specific loader. Every loader appends lines to one ScannerInfo, whose numbered table
 * becomes ConfigParams together with its entry count. DocInitPage then resets all paging state and
 * sets the per-page line budget from the orientation. CreatePage is called once per page: it draws
 * a header with DrawPageHeader or DrawFlowPageHeader, consumes table entries in sequence until the
 * budget or the table runs out, and returns whether entries remain. Data-lock and UDI parsing rows
 * go to ReportText.GenerateReportRaw through page-data objects whose counters persist from page to
 * page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Media;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;

using MeltaLor;
using NGReportGen.Properties;
using NGVendor;

namespace EvraLin
{
    /// <summary>
    /// Paging state lives in the fields below and carries over between CreatePage calls until
    /// DocInitPage resets it.
    /// </summary>
    public class SummaryReport : Report
    {
        /// <summary>
        /// Despite its name, after SetParamInfo this holds the total number of entries in
        /// ConfigParams. CreatePage stops once parameterCount passes it, and DocInitPage divides it
        /// by paramsPerPage to estimate TotalPages.
        /// </summary>
        private int parametersPerPage = 26;
        /// <summary>
        /// Used only by the flow header to size its first column: 850 - 370 = 480 in portrait, 850
        /// - 210 = 640 in landscape.
        /// </summary>
        private const int MAX_PAGE_WIDTH = 850;
        private const int MAX_PAGE_HEIGHT = 850;
        /// <summary>
        /// One more than the number of entries already consumed. While it is 1, CreatePage treats
        /// the page as the first page and applies the smaller first-page budget.
        /// </summary>
        private int parameterCount = 0;
        /// <summary>
        /// Pages finished so far in this document. While it is zero, both header methods add the
        /// report-info block, so only the first page shows it.
        /// </summary>
        private int totPages = 0;
        /// <summary>
        /// 1-based number of the next entry to read from ConfigParams, used as a string key. It
        /// advances in step with parameterCount.
        /// </summary>
        private int paramNum = 1;
        /// <summary>
        /// Number of entries handled per pass of CreatePage's inner loop. DocInitPage sets it to
        /// NUM_PAGE_COLS, so each pass takes one entry.
        /// </summary>
        private int PageColCount;
        /// <summary>
        /// Label and value column offsets from the left margin. The array is sized by MAX_PAGE_COLS
        /// and filled by DocInitPage with 10 and 250.
        /// </summary>
        private int[] PageColumn = new int[(int)MAX_PAGE_COLS];
        private Scanner scannerObj = null ;
        private SummaryReportInfo summaryRptInfo = null;

        /// <summary>
        /// Receives the lines from every loader called in SetParamInfo; its data becomes
        /// ConfigParams.
        /// </summary>
        private ScannerInfo scannerInfoObj = new ScannerInfo();
        private ResourceInfo resourceInfoObj = new ResourceInfo();

        /// <summary>
        /// When false, ordinary entries produce no caption or description output; headings and
        /// parsing rows are still drawn.
        /// </summary>
        private bool includeCaptions = true;
        /// <summary>
        /// Passed to the loaders in SetParamInfo and used there to skip PLI and UDI categories that
        /// are still at defaults. In CreatePage it also decides whether captions of changed entries
        /// are italic.
        /// </summary>
        private bool onlyChangedParams = true;

        /// <summary>
        /// Report lines keyed by their 1-based sequence number as a string, each cast to ParamInfo
        /// by CreatePage. SetParamInfo replaces this reference; it does not refill the existing
        /// table.
        /// </summary>
        private System.Collections.Hashtable ConfigParams = new System.Collections.Hashtable();

        /// <summary>
        /// Line budget per page: 26 in portrait, 18 in landscape, as set by DocInitPage.
        /// </summary>
        private int paramsPerPage = 26;
        /// <summary>
        /// Heading text for the current entry's group, recomputed for each entry and compared
        /// against titleText before any heading is drawn.
        /// </summary>
        private string paramGroupDesc = "";
        private string paramCatDesc = "";
        private string CurParamSubGroup = "";
        private string CurParamCategory = "";
        private int TotalPages;
        /// <summary>
        /// Its height plus 5 sets the vertical step between wrapped description lines on fixed
        /// pages.
        /// </summary>
        private System.Drawing.Font printFont;
        /// <summary>
        /// Group of the section currently open on the page; an entry from another group can start a
        /// new heading.
        /// </summary>
        private ParamGroup CurParamGroup;
        /// <summary>
        /// Subcategory of the open section; a change also triggers heading logic, for example when
        /// PLI lines give way to ordinary symbology lines.
        /// </summary>
        private ParamSubCategory CurParamSubCategory;

        /// <summary>
        /// Prefixes compared with upper-cased ADF item names to tell rule title lines from the
        /// other ADF lines.
        /// </summary>
        private string ADF_TITLE_GROUP_DESC = NGReportGen.Properties.NGReportGenRes.Rule;
        private string ADF_TITLE_RULESET_DESC = NGReportGen.Properties.NGReportGenRes.RuleBelongs;

        /// <summary>
        /// Text in the page header. It starts as a report title and later becomes the current
        /// category plus the continued marker, so the following pages name the running section.
        /// </summary>
        private string titleText = "";
        /// <summary>
        /// Rows taken from the first page's budget by the header: PARAM_HEADER_HEIGHT plus the
        /// notes line count when the notes span several lines.
        /// </summary>
        private int numberOfLinesInHeader = PARAM_HEADER_HEIGHT;
        /// <summary>
        /// Result of the last CreatePage call. It becomes false once the table is exhausted or
        /// drawing throws.
        /// </summary>
        private bool MorePages = true;

        public const int PAGE_COLUMN0_POS = 10;
        public const int PAGE_COLUMN1_POS = 250;
        private const int MAX_PAGE_COLS = 2;
        private const int NUM_PAGE_COLS = 1;
        /// <summary>
        /// Indent for subgroup headings on fixed pages, and the indent passed for flow captions.
        /// </summary>
        const int SUB_GROUP_TEXT_INDENT = 10;
        const int PARAM_HEADER_HEIGHT = 6;
        /// <summary>
        /// Second-column x position given to the data-lock page data.
        /// </summary>
        private int dlParsingColumn2Pos = PAGE_COLUMN1_POS;
        /// <summary>
        /// Sequence number where the data-lock section begins. It is set on the first data-lock row
        /// and then advanced by GenerateReportRaw, which receives it by reference.
        /// </summary>
        private int DLparamNumCol2 = 1;
        /// <summary>
        /// Rule counter for data-lock rows, also carried by reference through GenerateReportRaw
        /// across pages.
        /// </summary>
        private int dlRuleID = 1;
        const int HEADING_COLUMN2_LOCATION = 300;
        /// <summary>
        /// Set by GenerateReportRaw to signal that the second column is done; only DocInitPage
        /// clears it.
        /// </summary>
        bool DLparamCol2GenComplete = false;
        /// <summary>
        /// Makes the section start number be recorded only once per document.
        /// </summary>
        bool DLParamSectionStarted = false;
        /// <summary>
        /// Layout state shared with ReportText.GenerateReportRaw. It is built in DocInitPage and
        /// pointed at the current page by every CreatePage call.
        /// </summary>
        ReportPageData dlPageData = null;

        private int udiParsingColumn2Pos = PAGE_COLUMN1_POS;
        private int UDIparamNumCol2 = 1;
        private int udiRuleID = 1;
        /// <summary>
        /// Subgroup of the last UDI row seen. When it changes, the UDI rule number and completion
        /// flag restart.
        /// </summary>
        private string udiGroup = string.Empty;
        bool UDIparamCol2GenComplete = false;
        bool UDIParamSectionStarted = false;
        /// <summary>
        /// Plays the same role for UDI parsing rows that dlPageData plays for data-lock rows.
        /// </summary>
        ReportPageData udiPageData = null;
        #region Default Constructor
        public SummaryReport()
        {
            // Fills resourceInfoObj with the summary resources. The header methods read several
            // entries of its title array and its logo stream from here.
            LoadReportResources(MeltaLor.GlobalEnumerations.ReportTypes.Summary, ref this.resourceInfoObj);
        }
        #endregion
        #region Class Functions
        /// <summary>
        /// Stores the info read by both header methods, by the loaders' scanner-name argument and
        /// by the OnlyChangedParams setter, so it must come before any of them.
        /// </summary>
        public int SetSummaryInfo(SummaryReportInfo SummaryRptInfo)
        {
            this.summaryRptInfo = SummaryRptInfo;
            return ReporterUtil.RESULT_SUCCESS;
        }
        /// <summary>
        /// Replaces the resources loaded by the constructor; later headers use whatever object is
        /// set here.
        /// </summary>
        public int SetResourceInfo(ResourceInfo resInfoObj)
        {
            this.resourceInfoObj = resInfoObj;
            return ReporterUtil.RESULT_SUCCESS;
        }
        public ResourceInfo GetResourceInfo()
        {
            return this.resourceInfoObj;
        }

        /// <summary>
        /// Builds ConfigParams from a scanner. It must run before DocInitPage, which takes
        /// TotalPages from the entry count and gives the current ConfigParams reference to both
        /// parsing page-data objects. It reads summaryRptInfo, so SetSummaryInfo must come first.
        /// </summary>
        public void SetParamInfo(MeltaLor.Scanner ScannerObj)
        {
            scannerObj = ScannerObj;

            // Emptying both containers keeps lines from an earlier scanner out of this report.
            scannerInfoObj.ClearLineList();
            this.ConfigParams.Clear();

            // Each scanner group not yet registered gets this same ID. They all reach the final
            // branch of the dispatch below, and CreatePage later tells them apart by their
            // category text.
            int GroupCounter = (int)ParamGroup.OtherSettings;
            foreach (string scannerGroupName in this.scannerObj.RawParameterGroups.Keys)
            {
                // The root group never becomes a report group of its own; its parameters are only
                // checked below for the data-lock entry.
                if ((!SupportedReportGroups.ContainsKey(scannerGroupName)) 
                             && (scannerGroupName.ToUpper() != "ROOT"))
                {
                    ReportParamGroup reportParamGroup = new ReportParamGroup(GroupCounter,
                                                                      scannerGroupName,
                                                                      scannerObj.RawParameterGroups[scannerGroupName].Title);
                    SupportedReportGroups.Add(scannerGroupName, reportParamGroup);
                }
            }

            // When GENERAL is present it is taken out of SupportedReportGroups and re-added with
            // the General ID at the end of the working list, so its lines are loaded after every
            // other group.
            KeyValuePair<string, ReportParamGroup> generalGroup = new KeyValuePair<string, ReportParamGroup>();
            bool generalGroupFound = false;
            if (SupportedReportGroups.ContainsKey("GENERAL"))
            {
                generalGroup = new KeyValuePair<string, ReportParamGroup>(
                                       "GENERAL",
                                       new ReportParamGroup((int)ParamGroup.General,
                                                            "GENERAL",
                                                            SupportedReportGroups["GENERAL"].GroupDesc));
                SupportedReportGroups.Remove("GENERAL");
                generalGroupFound = true;
            }

            // This snapshot is what the loop walks. Its order is the order lines reach
            // scannerInfoObj, and so the order CreatePage prints them.
            List<KeyValuePair<string, ReportParamGroup>> reportGroups = new List<KeyValuePair<string, ReportParamGroup>>(SupportedReportGroups);
            if (generalGroupFound)
            {
                reportGroups.Add(generalGroup);
            }

            // The group ID selects the loader. Cables, symbologies, data-lock parsing and advanced
            // data formatting each have their own path; every other ID loads ordinary parameters.
            foreach (KeyValuePair<string, ReportParamGroup> keyvalue in reportGroups)
            {
                if (keyvalue.Value.GroupID == (int)ParamGroup.Cables)
                {
                    // Cable connections are loaded for this group instead of ordinary parameters.
                    LoadScannerCableConnections(ref scannerInfoObj, this.scannerObj, onlyChangedParams,
                            (ParamGroup)keyvalue.Value.GroupID, keyvalue.Value.GroupName,
                            keyvalue.Value.GroupDesc, this.summaryRptInfo.ScannerName,
                            false, null);
                }
                else if (keyvalue.Value.GroupID == (int)ParamGroup.Symbologies)
                {
                    // PLI lines are loaded ahead of the ordinary symbology lines, and only when
                    // the scanner supports PLI and has that category. In changed-only mode, a PLI
                    // category still at defaults is left out.
                    if (this.scannerObj.IsPLISupported && this.scannerObj.PliParameterCat != null)
                    {
                        if ((onlyChangedParams && !this.scannerObj.PliParameterCat.IsDefault) || !onlyChangedParams)
                        {
                            LoadScannerPLIParams(ref scannerInfoObj, this.scannerObj, NGReportGen.Properties.NGReportGenRes.PLI_SubGroupSummaryReport);
                        }
                    }

                    LoadScannerParameters(ref scannerInfoObj, this.scannerObj, onlyChangedParams,
                            this.summaryRptInfo.ScannerName, false, null,
                            (ParamGroup)keyvalue.Value.GroupID, keyvalue.Value.GroupName,
                            keyvalue.Value.GroupDesc);
                }
                else if (keyvalue.Value.GroupID == (int)ParamGroup.DLP)
                {
                    // Data-lock parsing is loaded only when the root group holds parameter 646. In
                    // changed-only mode with a default data-lock category, the continue only moves
                    // on to the next root parameter. Otherwise the break ensures the lines are
                    // loaded once.
                    foreach (Parameter param in scannerObj.RawParameterGroups["root"].Parameters)
                    {
                        if (param.ID == "646")
                        {
                            if (onlyChangedParams && this.scannerObj.DLParsingParameterCat.IsDefault)
                            {
                                continue;
                            }
                            
                            LoadDLParsingParams(ref scannerInfoObj, scannerObj, ParamGroup.DLP.ToString(), true);
                            break;
                        }
                    }
                }
                else if (keyvalue.Value.GroupID == (int)ParamGroup.AdvancedDataFormatting)
                {
                    // This group holds up to three categories, loaded in order: ADF rules if
                    // present, MDF rules if present and valid, and UDI parsing if changed or if
                    // all parameters are shown.
                    if (null != this.scannerObj.ADFParameterCat)
                    {
                        LoadScannerADFParams(ref scannerInfoObj, this.scannerObj, onlyChangedParams,
                                             this.summaryRptInfo.ScannerName, false, null, true);
                    }
                    if (null != this.scannerObj.MDFParameterCat)
                    {
                        if (this.scannerObj.MDFParameterCat.IsValid)
                        {
                            LoadScannerMDFParams(ref scannerInfoObj, this.scannerObj, true);
                        }
                    }
                    if (null != this.scannerObj.UdiParameterCat)
                    {
                        if ((onlyChangedParams && !this.scannerObj.UdiParameterCat.IsDefault) || !onlyChangedParams)
                        {
                            string subGroupDesc = "";
                            // The subgroup title is the resource named "U_" plus the selected
                            // standard's group index; for example, index 3 looks up "U_3". With no
                            // selected standard the title stays empty, and any exception from the
                            // lookup falls back to U_1.
                            try
                            {
                                if (null != this.scannerObj.UdiParameterCat.SelectedParsingStandard)
                                {
                                    subGroupDesc =
                                        NGReportGen.Properties.NGReportGenRes.ResourceManager.GetString(
                                            "U_" + this.scannerObj.UdiParameterCat.SelectedParsingStandard.GroupIndex);
                                }
                            }
                            catch
                            {
                                subGroupDesc = NGReportGen.Properties.NGReportGenRes.U_1;
                            }
                            // Uses the same ModifyData prefix that CreatePage gives data-lock
                            // headings.
                            subGroupDesc = NGReportGen.Properties.NGReportGenRes.ModifyData + " - " + subGroupDesc;
                            LoadUDIParsingParams(ref scannerInfoObj, scannerObj, subGroupDesc,
                                                 true, ParamGroup.UDI, ParamSubCategory.UDI);
                        }
                    }
                }
                else
                {
                    LoadScannerParameters(ref scannerInfoObj, this.scannerObj, onlyChangedParams,
                            this.summaryRptInfo.ScannerName, false, null,
                            (ParamGroup)keyvalue.Value.GroupID, keyvalue.Value.GroupName,
                            keyvalue.Value.GroupDesc);
                }
            }

            // The firmware list is always appended after the groups. Supported models are added
            // only when PrintAllScannerModels is set.
            LoadFirmwareList(ref scannerInfoObj, scannerObj, ParamGroup.FirmwareList);
            if (PrintAllScannerModels)
            {
                LoadSupporterScannerModels(ref scannerInfoObj, scannerObj, ParamGroup.SupportedScannerModels);
            }

            // Total entry count, not a per-page figure; see the field.
            parametersPerPage = scannerInfoObj.GetCount;
            // Replaces the table reference. Page-data objects built earlier still point at the old
            // one until DocInitPage runs again.
            this.ConfigParams = scannerInfoObj.getData();

            return;
        }
        public System.Windows.Documents.FixedDocument GenerateFixedDocumentReport(MeltaLor.Scanner ScannerObj)
        {
            // This only swaps the scanner. ConfigParams is not rebuilt, so SetParamInfo must
            // already have run for the same scanner.
            scannerObj = ScannerObj;
            return GenerateFixedDocumentReport();
        }
        public void InitSummaryReport()
        {
            // Returns options to their defaults: all parameters shown, captions on, portrait
            // budget.
            InitReport();
            scannerObj = null;
            parametersPerPage = 0;
            this.includeCaptions = true;
            // This writes the field directly, so unlike the property setter it leaves
            // summaryRptInfo.ReportType unchanged.
            this.onlyChangedParams = false;
            this.paramsPerPage = 26;
        }
        /// <summary>
        /// Resets every per-document paging value so rendering starts again from the first entry.
        /// Any exception is logged and not rethrown, which can leave the page data unset.
        /// </summary>
        public override void DocInitPage()
        {
            try
            {
                CurParamGroup = ParamGroup.General;
                CurParamSubGroup = "";
                CurParamCategory = "";
                CurParamSubCategory = ParamSubCategory.NONE;
                this.totPages = 0;
                // Both counters restart at 1, the first key of ConfigParams. A parameterCount of 1
                // also tells CreatePage it is on the first page.
                this.parameterCount = 1;
                this.paramNum = 1;
                this.numberOfLinesInHeader = PARAM_HEADER_HEIGHT;
                this.DLparamNumCol2 = 1;
                this.dlRuleID = 1;
                this.DLParamSectionStarted = false;
                this.DLparamCol2GenComplete = false;

                this.UDIparamNumCol2 = 1;
                this.udiRuleID = 1;
                this.udiGroup = string.Empty;
                this.UDIParamSectionStarted = false;
                this.UDIparamCol2GenComplete = false;
                
                // Landscape pages hold fewer entry lines than portrait ones: 18 against 26.
                if (PageOrientation == (int)System.Printing.PageOrientation.Landscape)
                {
                    this.paramsPerPage = 18;
                }
                else
                {
                    this.paramsPerPage = 26;
                }
                this.PageColCount = NUM_PAGE_COLS;
                this.PageColumn[0] = PAGE_COLUMN0_POS; 
                this.PageColumn[1] = PAGE_COLUMN1_POS;
                // For example, 60 entries in portrait give 60 / 26 = 2.31, rounded up to 3. The
                // estimate counts entries only, not heading lines or wrapped description lines.
                TotalPages = (int)Math.Ceiling((double)((double)parametersPerPage / (double)paramsPerPage));
                printFont = new System.Drawing.Font(DEFAULT_FONT_TYPE_1, 12, System.Drawing.FontStyle.Regular);
                // Initial header title; CreatePage replaces it when sections change.
                titleText = resourceInfoObj.title[3];

                // Data-lock rows are laid out through this object. It shares the flow document,
                // margins and the ConfigParams reference current at this moment, with column 1 at
                // left margin + 10 + 20 and column 2 at 250.
                dlPageData = new ReportPageData();
                dlPageData.FlowDocType = this.FlowDocType;
                dlPageData.FlowDocument = this.flowDocument;
                dlPageData.ConfigParams = this.ConfigParams;
                dlPageData.LeftMargin = this.LeftMargin;
                dlPageData.RightMargin = this.RightMargin;
                dlPageData.TextIndent = 20;
                dlPageData.Column1Pos = LeftMargin + PageColumn[0] + 20;
                dlPageData.Column2Pos = this.dlParsingColumn2Pos;

                // Same setup as the data-lock page data, used for UDI rows.
                udiPageData = new ReportPageData();
                udiPageData.FlowDocType = this.FlowDocType;
                udiPageData.FlowDocument = this.flowDocument;
                udiPageData.ConfigParams = this.ConfigParams;
                udiPageData.LeftMargin = this.LeftMargin;
                udiPageData.RightMargin = this.RightMargin;
                udiPageData.TextIndent = 20;
                udiPageData.Column1Pos = LeftMargin + PageColumn[0] + 20;
                udiPageData.Column2Pos = this.udiParsingColumn2Pos;
            }
            catch (Exception g)
            {
                ReporterUtil.LogError(g.ToString(), g);
            }
        }
        public void DrawPageHeader(int LeftMargin, ref int Ypos, ref System.Windows.Documents.FixedPage ReportPage, string HeaderText)
        {
            // Draws the fixed-page header from Ypos downward and leaves Ypos just below it for the
            // entries. Failures are logged and the page continues.
            try
            {
                int column = 0;
                System.Windows.Rect rect;

                // Top line: config file name cut to 25 characters, a title resource and the
                // scanner name at 20 points, followed by a 40-unit step.
                ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.ConfigFileName, 25) + " - "
                                                + resourceInfoObj.title[1] 
                                                + summaryRptInfo.ScannerName,
                                                LeftMargin, Ypos, 20, ref ReportPage);
                Ypos += 40;
                ReportText.DrawReportPageText( resourceInfoObj.title[2],
                                                LeftMargin, Ypos, 10, ref ReportPage);

                // An extra title line, 20 units further down, appears only when the vendor's
                // image-file flag is set.
                if (VendorInfo.GetBoolean(NGVendor.VendorInfo.BooleanKey.Resource_ImageFile_isVisible))
                {
                    Ypos += 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[11],
                                                     LeftMargin, Ypos, 10, ref ReportPage);
                }

                // The logo occupies a 50 by 50 box against the right margin. Its stream is rewound
                // before each draw, so it can be drawn on every page.
                rect = new Rect(ReportPage.Width - (RightMargin + 50), Ypos, 50, 50);
                if (DisplayLogo)
                {
                    resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                    base.DrawPicture(resourceInfoObj.LogoBitmapStream, rect, ref ReportPage);
                }

                // With a logo, the scanner picture sits 55 units further left (50 plus a 5-unit
                // gap); without one, it takes the logo's box.
                rect = (DisplayLogo) ? new Rect(ReportPage.Width - (RightMargin + 50 + 50 + 5), Ypos, 50, 50) : rect;
                base.DrawPicture(summaryRptInfo.BitmapStream, rect, ref ReportPage);
                Ypos += 30;
                ReportText.DrawReportPageText(HeaderText, LeftMargin, Ypos, 12,
                                                System.Windows.FontWeights.Bold, ref ReportPage);
                Ypos += 20;
                ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos,
                                           ref ReportPage);
                Ypos += 5;

                // First page only: report-info rows with labels in column 0 and values in column
                // 1, each 20 units below the previous row.
                if (totPages == 0)
                {
                    Ypos += 15;
                    ReportText.DrawReportPageText(resourceInfoObj.title[4],
                                                        LeftMargin + PageColumn[column] + 20, Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText(summaryRptInfo.ReportType, LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);

                    Ypos += 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[5],
                                                        LeftMargin + PageColumn[column] + 20, Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.ConfigFileName, 65), LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);

                    Ypos += 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[7],
                                                        LeftMargin + PageColumn[column] + 20, Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText(summaryRptInfo.FileModifyDate, LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);

                    Ypos += 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[8],
                                                          LeftMargin + PageColumn[column] + 20, Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText(ReportText.TrimString(summaryRptInfo.WindowsFileName, 60), LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);

                    Ypos += 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[9],
                                                        LeftMargin + PageColumn[column] + 20, Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageText(summaryRptInfo.PlugInName, LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);

                    // Notes wrap at 200 divided by the 12-point character width, using integer
                    // division; a width of 8 gives 25 characters per line. A count of 25 or more
                    // is capped at 25 lines.
                    int MaxNoteChars = 200 / ReportText.GetFontWidth(12);
                    int NumOfLines = ReportText.GetLineCount(summaryRptInfo.Notes, MaxNoteChars);
                    string Notes = summaryRptInfo.Notes;
                    if (NumOfLines >= 25)
                    {
                        Notes = ReportText.GetTextLines(Notes, 25);
                        NumOfLines = 25;
                    }
                    // Notes spanning more than one line take rows from the first page's budget.
                    // For example, 4 lines in portrait leave 26 - (6 + 4) = 16 entry lines. Empty
                    // or single-line notes cost nothing extra.
                    if ((!string.IsNullOrEmpty(Notes)) && NumOfLines > 1) 
                    { 
                        numberOfLinesInHeader += NumOfLines; 
                    }
                    Ypos += 20;
                    ReportText.DrawReportPageText(resourceInfoObj.title[10],
                                                        LeftMargin + PageColumn[column] + 20, Ypos, 12, ref ReportPage);
                    ReportText.DrawReportPageNotesTextBlock(Notes, LeftMargin + PageColumn[1] + 20, Ypos, 12, ref ReportPage);
                    // Skips past the notes block: one font height per notes line plus one for the
                    // label row.
                    Ypos += ((ReportText.GetFontHeight(12)) * (NumOfLines + 1));
                }
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + e.ToString(), e);
            }
        }
        public void DrawFlowPageHeader(int LeftMargin, ref int Ypos, ref System.Windows.Documents.FixedPage ReportPage, string HeaderText)
        {
            // Flow counterpart of DrawPageHeader. Text goes into flowDocument through ReportText,
            // and the used height is added to ContentHeight instead of drawing at coordinates.
            ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.ConfigFileName, 25) + " - "
                                                + resourceInfoObj.title[1] 
                                                + summaryRptInfo.ScannerName,
                                                20);
            ContentHeight += ReportText.MeasureText(20);
            ReportText.DrawFlowTextLine(REPORT_BLANK_LINE, 12, 0, 0);
            ContentHeight += ReportText.MeasureText(12);
            ReportText.DrawFlowTextLine(resourceInfoObj.title[2], 10 );
            ContentHeight += ReportText.MeasureText(10);
            
            if (VendorInfo.GetBoolean(NGVendor.VendorInfo.BooleanKey.Resource_ImageFile_isVisible))
            {
                ContentHeight += ReportText.MeasureText(10);
                ReportText.DrawFlowTextLine(resourceInfoObj.title[11], 10 );
            }

            // The first header table has three columns: text in the first, pictures in the other
            // two. The first column is 480 wide in portrait or 640 in landscape; the others are 70
            // each.
            flowTable = new Table();
            flowTable.BorderBrush = Brushes.White;
            flowTable.BorderThickness = new Thickness(1);
            flowTable.RowGroups.Add(new TableRowGroup());
            flowTable.RowGroups[curPage].Rows.Add(new TableRow());

            int column1Width = MAX_PAGE_WIDTH - 370;
            if (PageOrientation == (int)System.Printing.PageOrientation.Landscape)
            {
                column1Width = MAX_PAGE_HEIGHT - 210;
            }

            TableColumn column1 = new TableColumn();
            column1.Width = new GridLength(column1Width);
            flowTable.Columns.Add(column1);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn column2 = new TableColumn();
            column2.Width = new GridLength(70);
            flowTable.Columns.Add(column2);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            TableColumn column3 = new TableColumn();
            column3.Width = new GridLength(70);
            flowTable.Columns.Add(column3);
            flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

            // ReportText writes into whatever table is assigned here, so each new table must be
            // assigned before anything is drawn into it.
            ReportText.FlowTable = flowTable;

            // The logo goes into the third cell and the scanner picture into the second. Only the
            // picture box height, 50, is added to ContentHeight.
            System.Windows.Rect rect = new Rect(0, 0, 50, 50);
            if (DisplayLogo)
            {
                resourceInfoObj.LogoBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                DrawPicture(resourceInfoObj.LogoBitmapStream, rect, 0, 2, flowTable);
            }

            rect = (DisplayLogo) ? new Rect(LeftMargin + 400, Ypos, 50, 50) : rect;
            DrawPicture(summaryRptInfo.BitmapStream, rect, 0, 1, flowTable);

            ContentHeight += (int)rect.Height;

            // Each of the three cells gets a blank line, counted once because they sit side by
            // side in one row.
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
                // The header table joins the document only after its text is written, and the rule
                // is drawn after it.
                flowDocument.Blocks.Add(flowTable);
                ReportText.DrawHorizLine((int)ReportPage.Width);
                ContentHeight += ReportText.MeasureText(10);

                // First page only: a second table, with columns of 260 and 300, holds labels and
                // values, separated by 8-point spacer lines.
                if (totPages == 0)
                {
                    flowTable = new System.Windows.Documents.Table();
                    flowTable.BorderBrush = Brushes.White;
                    flowTable.BorderThickness = new Thickness(1);
                    flowTable.RowGroups.Add(new TableRowGroup());
                    flowTable.RowGroups[curPage].Rows.Add(new TableRow());

                    TableColumn column11 = new TableColumn();
                    column11.Width = new GridLength(260);
                    flowTable.Columns.Add(column11);
                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                    TableColumn column21 = new TableColumn();
                    column21.Width = new GridLength(300);
                    flowTable.Columns.Add(column21);
                    flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());
                    ReportText.FlowTable = flowTable;

                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[4], 12, 0, 0);
                    ReportText.DrawFlowTextLine(summaryRptInfo.ReportType, 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 1);
                    Ypos += 25;

                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[5], 12, 0, 0);
                    ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.ConfigFileName, 65), 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 1);
                    Ypos += 25;

                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[7], 12, 0, 0);
                    ReportText.DrawFlowTextLine(summaryRptInfo.FileModifyDate, 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 1);
                    Ypos += 25;

                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[8], 12, 0, 0);
                    ReportText.DrawFlowTextLine(ReportText.TrimString(summaryRptInfo.WindowsFileName, 65), 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 1);
                    Ypos += 25;

                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[9], 12, 0, 0);
                    ReportText.DrawFlowTextLine(summaryRptInfo.PlugInName, 12, 0, 1);
                    ReportText.DrawFlowTextLine("                       ", 8, 0, 0);
                    Ypos += 25;
                    // The info rows are counted as one block of six 12-point lines.
                    ContentHeight += ReportText.MeasureText(12) * 6;

                    // Uses the same notes wrapping and 25-line cap as the fixed header, with the
                    // same effect on numberOfLinesInHeader.
                    int MaxNoteChars = 200 / ReportText.GetFontWidth(12);
                    int NumOfLines = ReportText.GetLineCount(summaryRptInfo.Notes, MaxNoteChars);
                    string Notes = summaryRptInfo.Notes;
                    if (NumOfLines >= 25)
                    {
                        Notes = ReportText.GetTextLines(Notes, 25);
                        NumOfLines = 25;
                    }
                    if ((!string.IsNullOrEmpty(Notes)) && NumOfLines > 1) 
                    { 
                        numberOfLinesInHeader += NumOfLines; 
                    }
                    ReportText.DrawFlowIndentTextLine(resourceInfoObj.title[10], 12, 0, 0);
                    ReportText.DrawFlowTextLine(Notes, 12, 0, 1);
                    ContentHeight += (ReportText.MeasureText(12) * NumOfLines);
                    ReportText.DrawFlowTextLine("                       ", 8);
                    ContentHeight += ReportText.MeasureText(12);

                    Ypos += 25;

                    flowDocument.Blocks.Add(flowTable);
                }

                // Blank line between the header and the first entry.
                ReportText.DrawFlowTextLine("                       ", 12);
                ContentHeight += ReportText.MeasureText(12);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(reportResources[RES_ID_ERROR_MSG_HEADER_DISPLAY] + e.ToString(), e);
            }
        }
        //*****************************************************
        // Function:  CreatePage()
        // Abstract:  Creates A Page For Printing.
        //*****************************************************
        public override bool CreatePage(ref System.Windows.Media.DrawingVisual vis, ref System.Windows.Documents.FixedPage ReportPage, ref bool isEmpty)
        {
            // Draws one page: the header first, then entries read from ConfigParams in sequence.
            // It returns true while entries remain, and isEmpty tells the caller that no line was
            // counted on this page.
            isEmpty = false;
            Typeface italicFace = new Typeface(new System.Windows.Media.FontFamily(DEFAULT_FONT_TYPE_2)
                            , FontStyles.Italic, FontWeights.Normal, FontStretches.Normal);
            try
            {
                // ContentHeight and Ypos restart at the top of each page.
                ContentHeight = 0;
                int Ypos = TopMargin;

                int lines = 0;
                int maxlines = 0;
                string str = string.Empty;
                string pstr = string.Empty;

                // Both parsing page-data objects must point at this page before any parsing row is
                // generated.
                this.dlPageData.ReportPage = ReportPage;
                this.dlPageData.CurPage = curPage;

                this.udiPageData.ReportPage = ReportPage;
                this.udiPageData.CurPage = curPage;

                // Looks ahead at the next entry. If it opens a new section and is not the first
                // entry, the header shows its category instead of the continued title. A missing
                // key makes the member access throw, and the catch ends paging.
                ParamInfo param = (ParamInfo)ConfigParams[paramNum.ToString()];
                if (param.ParameterGroup != CurParamGroup ||
                    param.ParameterSubCategory != CurParamSubCategory ||
                    (param.ParameterGroup == ParamGroup.OtherSettings &&
                    param.ParamCategory != CurParamCategory))
                {
                    if (parameterCount != 1)
                    {
                        this.titleText = param.ParamCategory;
                    }
                }
                if (FlowDocType == true)
                {
                    this.ContentHeight = 0;
                    DrawFlowPageHeader(LeftMargin, ref Ypos, ref ReportPage, this.titleText);
                }
                else
                {
                    DrawPageHeader(LeftMargin, ref Ypos, ref ReportPage, this.titleText);
                }

                // First-page budget: portrait gives 26 - 6 = 20 lines. It is floored at 0, yet one
                // entry still gets through, because the loop tests lines <= maxlines.
                if (parameterCount == 1)
                {
                    maxlines = (paramsPerPage - numberOfLinesInHeader);
                    if (maxlines <= 0)
                    {
                        maxlines = 0;
                    }
                }
                else
                {
                    maxlines = paramsPerPage;
                }

                // The check runs before each entry, so the last entry on a page can push lines
                // past maxlines by its heading and wrapped lines. With PageColCount at 1, the
                // inner loop takes one entry per pass, and its increment advances parameterCount.
                while (lines <= maxlines && parameterCount <= parametersPerPage)
                {
                    for (int i = 0; i < PageColCount && parameterCount <= parametersPerPage; parameterCount++, i++)
                    {
                        ParamInfo lineParam = (ParamInfo)ConfigParams[(paramNum).ToString()];
                        // The caption is the item name. When the vendor flag is set, the item code
                        // is added in parentheses for every entry except PLI entries.
                        if (VendorInfo.GetBoolean(NGVendor.VendorInfo.BooleanKey.Resource_ImageFile_isVisible))
                        {
                            if (lineParam.ParameterSubCategory != ParamSubCategory.PLI)
                            {
                                str = lineParam.ItemName + "(" + lineParam.ItemCode + ")";
                            }
                            else
                            {
                                str = lineParam.ItemName;
                            }
                        }
                        else
                        {
                            str = lineParam.ItemName;
                        }

                        // Defaults that the group-specific branches may override: Description goes
                        // to the description column and the category becomes the heading.
                        pstr = lineParam.Description;
                        paramCatDesc = lineParam.ParamCategory;
                        if (lineParam.ParameterGroup == ParamGroup.Symbologies)
                        {
                            paramGroupDesc = lineParam.ParamCategory;
                            // In flow output, PLI entries are relabelled with another subgroup
                            // name. This changes the ParamInfo stored in ConfigParams itself.
                            if (FlowDocType && lineParam.ParameterSubCategory == ParamSubCategory.PLI)
                            {
                                lineParam.ParamSubGroup = NGReportGen.Properties.NGReportGenRes.PLI_SubGroupFixDoc;
                            }
                        }
                        else if (lineParam.ParameterGroup == ParamGroup.NameNotes || lineParam.ParameterGroup == ParamGroup.FirmwareList || lineParam.ParameterGroup == ParamGroup.SupportedScannerModels)
                        {
                            // For these groups the value becomes the caption, and both the
                            // description and the category are blank.
                            str = lineParam.paramValue;
                            paramGroupDesc = lineParam.ParamCategory;
                            paramCatDesc = "";
                            pstr = "";
                        }
                        else if (lineParam.ParameterGroup == ParamGroup.DLP)
                        {
                            // Data-lock entries show their value in the description column.
                            paramGroupDesc = NGReportGen.Properties.NGReportGenRes.ModifyData + " - " + lineParam.ParamCategory;
                            pstr = lineParam.paramValue;
                            str = lineParam.ItemName;
                        }
                        //ADF Category - Item Name
                        else if (lineParam.ParameterGroup == ParamGroup.AdvancedDataFormatting)
                        {
                            // An ADF line that starts with the rule prefix but not the rule-set
                            // prefix is a rule title: its name is the caption and it has no
                            // description. Other ADF lines put their name in the description
                            // column with an empty caption, and item code 235 also appends its
                            // description.
                            if (lineParam.ParameterSubCategory == ParamSubCategory.NONE)
                            {
                                paramGroupDesc = lineParam.ParamCategory + " " + NGReportGen.Properties.NGReportGenRes.AdvancedDataFormatti_Message;
                                if (lineParam.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_GROUP_DESC) &&
                                    !lineParam.ItemName.Trim().ToUpper().StartsWith(ADF_TITLE_RULESET_DESC))
                                {
                                    str = lineParam.ItemName;
                                    pstr = "";
                                }
                                else
                                {
                                    if (lineParam.ItemCode == "235")
                                    {
                                        pstr = lineParam.ItemName + " " + lineParam.Description;
                                    }
                                    else
                                    {
                                        pstr = lineParam.ItemName;
                                    }
                                    str = "";
                                }
                            }

                            if (lineParam.ParameterSubCategory == ParamSubCategory.MDF)
                            {
                                // MDF lines use the MDF heading with an ordinary caption and
                                // description.
                                paramGroupDesc = lineParam.ParamCategory + NGReportGen.Properties.NGReportGenRes.MulticodeDataFormatt_Message ;
                                str = lineParam.ItemName;
                                pstr = lineParam.Description;
                            }
                        }
                        else
                        {
                            paramGroupDesc = lineParam.ParamCategory;
                        }

                        // From here on, paramNum is one past this entry, so paramNum - 1 is this
                        // entry's number.
                        paramNum++;

                        // Headings, parsing rows and captions below are drawn only for entries
                        // outside the name/notes, firmware-list and supported-model groups.
                        if (lineParam.ParameterGroup != ParamGroup.NameNotes &&
                            lineParam.ParameterGroup != ParamGroup.FirmwareList &&
                            lineParam.ParameterGroup != ParamGroup.SupportedScannerModels)
                        {
                            // A section heading is considered when the group or subcategory
                            // changes, when an OtherSettings entry starts a new category, or when
                            // a General entry at the top of a page has a category that differs
                            // from the header title.
                            if (lineParam.ParameterGroup != CurParamGroup ||
                                lineParam.ParameterSubCategory != CurParamSubCategory ||
                                (lineParam.ParameterGroup == ParamGroup.OtherSettings &&
                                 lineParam.ParamCategory != CurParamCategory) ||
                                (lineParam.ParameterGroup == ParamGroup.General &&
                                 lines == 0 &&
                                 this.titleText != lineParam.ParamCategory))
                            {
                                // The heading is drawn, and the section trackers updated, only if
                                // the page header does not already show this group or its
                                // continuation. Non-General headings cost two lines, including the
                                // rule. In every case titleText becomes the category plus the
                                // continued text, for the next page's header.
                                string tempTitleText = lineParam.ParamCategory + this.reportResources[RES_ID_REPORT_DATA_CONTINUED_TEXT];
                                if (this.titleText != paramGroupDesc && this.titleText != tempTitleText)
                                {
                                    CurParamGroup = lineParam.ParameterGroup;
                                    CurParamSubCategory = lineParam.ParameterSubCategory;
                                    if (lineParam.ParameterGroup == ParamGroup.OtherSettings)
                                    {
                                        CurParamCategory = lineParam.ParamCategory;
                                        paramGroupDesc = lineParam.ParamCategory;
                                    }

                                    if (CurParamGroup != ParamGroup.General)
                                    {
                                        Ypos += 10;
                                        if (FlowDocType)
                                        {
                                            ReportText.DrawFlowTextLine(paramGroupDesc, 12, FontWeights.Bold);
                                            ContentHeight += ReportText.MeasureText(12);
                                            ReportText.DrawHorizLine((int)ReportPage.Width);
                                            ReportText.DrawFlowTextLine("                       ", 8);
                                        }
                                        else
                                        {
                                            ReportText.DrawReportPageText(paramGroupDesc, LeftMargin, Ypos, 12, FontWeights.Bold, ref ReportPage);
                                        }
                                        Ypos += 20;
                                        ReportText.DrawReportLine(LeftMargin, Ypos, (int)(ReportPage.Width - RightMargin), Ypos,
                                                                   ref ReportPage);
                                        Ypos += 5;
                                        lines += 2;
                                    }
                                }
                                this.titleText = tempTitleText;
                            }

                            // Subgroup headings apply to ordinary groups only and never to entry
                            // code 616. An empty subgroup updates the tracker without drawing; a
                            // non-empty one costs one line.
                            if (lineParam.paramCode != "616" &&
                            lineParam.ParameterGroup != ParamGroup.AdvancedDataFormatting &&
                            lineParam.ParameterGroup != ParamGroup.NameNotes &&
                            lineParam.ParameterGroup != ParamGroup.FirmwareList &&
                            lineParam.ParameterGroup != ParamGroup.SupportedScannerModels &&
                            lineParam.ParameterGroup != ParamGroup.General &&
                            lineParam.ParameterGroup != ParamGroup.End &&
                            lineParam.ParamSubGroup != CurParamSubGroup
                            )
                            {
                                CurParamSubGroup = lineParam.ParamSubGroup;

                                if (CurParamSubGroup != "")
                                {
                                    Ypos += 10;

                                    if (FlowDocType)
                                    {
                                        ReportText.DrawFlowTextLine("   " + CurParamSubGroup, 12, FontWeights.Bold);
                                        ContentHeight += ReportText.MeasureText(12);
                                        ReportText.DrawFlowTextLine("                       ", 8);
                                    }
                                    else
                                    {
                                        ReportText.DrawReportPageText(CurParamSubGroup, LeftMargin + SUB_GROUP_TEXT_INDENT,
                                                 Ypos, 12, FontWeights.Bold, ref ReportPage);
                                    }
                                    Ypos += 20;
                                    lines += 1;
                                }
                            }

                            #region new code for Data Lock Parsing
                            // Data-lock parsing rows, except code 645, are drawn by
                            // GenerateReportRaw. It shares the rule number, second-column index,
                            // Ypos and completion flag with every other page. The first row
                            // records its own sequence number as the second-column start, and each
                            // row counts as one line.
                            if (lineParam.ParameterGroup == ParamGroup.DLP &&
                                lineParam.ParamSubGroup == DLParsingReport.DL_PARSING_SUBGROUP_DESC &&
                                lineParam.paramCode != "645")
                            {
                                if (!DLParamSectionStarted)
                                {
                                    DLParamSectionStarted = true;
                                    DLparamNumCol2 = paramNum - 1;
                                }
                                ReportText.GenerateReportRaw(lineParam, ref this.dlPageData, ref this.dlRuleID, ref DLparamNumCol2, ref Ypos, ref DLparamCol2GenComplete);
                                lines += 1;
                            }
                            #endregion
                            #region new code for UDI Parsing
                             else if (lineParam.ParameterGroup == ParamGroup.UDI && lineParam.ItemCode == ParamSubCategory.UDI.ToString())
                            {
                                // UDI rows are entries whose ItemCode equals the name of
                                // ParamSubCategory.UDI. Like data-lock rows, the first one records
                                // the section start number.
                                if (!UDIParamSectionStarted)
                                {
                                    UDIParamSectionStarted = true;
                                    UDIparamNumCol2 = paramNum - 1;
                                }
                                // Each new UDI subgroup restarts rule numbering at 1 and clears
                                // the completion flag before its first row.
                                if (!lineParam.ParamSubGroup.Equals(this.udiGroup))
                                {
                                    this.udiRuleID = 1;
                                    this.UDIparamCol2GenComplete = false;
                                    this.udiGroup = lineParam.ParamSubGroup;
                                }
                                ReportText.GenerateReportRaw(lineParam,
                                                             ref this.udiPageData, ref this.udiRuleID,
                                                             ref this.UDIparamNumCol2, ref Ypos,
                                                             ref this.UDIparamCol2GenComplete);
                                lines += 1;
                            }
                            #endregion
                            else 
                            {
                                // Ordinary entries: caption on the left, wrapped description on
                                // the right.
                                if (includeCaptions)
                                {
                                    if (FlowDocType)
                                    {
                                        // In flow output, each ordinary entry gets its own
                                        // two-column table (260 and 300), added to the document
                                        // after its lines are written.
                                        flowTable = new System.Windows.Documents.Table();
                                        flowTable.BorderBrush = Brushes.White;
                                        flowTable.BorderThickness = new Thickness(1);
                                        flowTable.RowGroups.Add(new TableRowGroup());
                                        flowTable.RowGroups[curPage].Rows.Add(new TableRow());

                                        TableColumn column1 = new TableColumn();
                                        column1.Width = new GridLength(260);
                                        flowTable.Columns.Add(column1);
                                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                                        TableColumn column2 = new TableColumn();
                                        column2.Width = new GridLength(300);
                                        flowTable.Columns.Add(column2);
                                        flowTable.RowGroups[curPage].Rows[0].Cells.Add(new TableCell());

                                        ReportText.FlowTable = flowTable;
                                        // The caption turns italic only for a changed entry while
                                        // all parameters are shown.
                                        if (lineParam.Changed == true && !(onlyChangedParams))
                                        {
                                            ReportText.DrawFlowIndentTextLine(str, SUB_GROUP_TEXT_INDENT + 0, 0, 0, FontStyles.Italic);
                                            ContentHeight += ReportText.MeasureText(8);
                                        }
                                        else
                                        {
                                            ReportText.DrawFlowIndentTextLine(str, SUB_GROUP_TEXT_INDENT + 0, 0, 0 );
                                            ContentHeight += ReportText.MeasureText(8);
                                        }
                                    }
                                    else
                                    {
                                        if (lineParam.Changed == true && !(onlyChangedParams))
                                        {
                                            ReportText.DrawReportPageText(
                                            str, LeftMargin + PageColumn[0] + 20, Ypos, 12, ref ReportPage, FontStyles.Italic);
                                        }
                                        else
                                        {
                                            ReportText.DrawReportPageText(
                                             str, LeftMargin + PageColumn[0] + 20, Ypos, 12, ref ReportPage);
                                        }
                                    }

                                    // On fixed pages the description is italic for every changed
                                    // entry, whatever onlyChangedParams says. Flow output always
                                    // uses italic.
                                    FontStyle fstyle = lineParam.Changed == true ? FontStyles.Italic : FontStyles.Normal ;
                                     
                                    // A caret marks changed entries that ask for it.
                                    string desc = lineParam.Changed && lineParam.ShowChangedSymbol ? pstr+"^" : pstr;
                                    // Inserts a line break after every full run of 80 characters,
                                    // or 140 in landscape. The dot does not match existing line
                                    // breaks, so counting restarts after them. For example, 170
                                    // characters in portrait become pieces of 80, 80 and 10: three
                                    // lines.
                                    Regex regex = (PageOrientation == (int)System.Printing.PageOrientation.Landscape) ? new Regex(@".{140}") : new Regex(@".{80}");
                                    string wrappedDesc = regex.Replace(desc, "$&" + Environment.NewLine);
                                    // Every piece advances Ypos by the font height plus 5 and
                                    // costs one line. An empty description still yields one empty
                                    // piece.
                                    foreach (string currentLine in wrappedDesc.Split('\n').ToList())
                                    {
                                        if (FlowDocType)
                                        {
                                            ReportText.DrawFlowTextLine(currentLine, 10, 0, 1, FontStyles.Italic);
                                        }
                                        else
                                        {
                                            ReportText.DrawReportPageText(currentLine,
                                                LeftMargin + PageColumn[1] + 60, Ypos, 10, ref ReportPage,
                                                fstyle);
                                        }
                                        Ypos += ((int)printFont.GetHeight() + 5);
                                        lines += 1;
                                    }
                                    if (FlowDocType)
                                    {
                                        // The entry's table is added to the document, followed by
                                        // a 2-unit spacer.
                                        flowDocument.Blocks.Add(flowTable);
                                        ReportText.DrawFlowTextLine("                       ", 2);
                                        ContentHeight += 2;
                                    }
                                }
                            }
                        }
                    }
                }
                // Paging continues while entries remain. Incrementing totPages keeps the info
                // block off later pages, and a page with no counted lines is reported as empty.
                this.MorePages = ((parameterCount <= parametersPerPage));
                totPages++;
                isEmpty = (lines == 0);
            }
            catch (Exception e)
            {
                // Any failure is logged and ends paging for this document.
                ReporterUtil.LogError(e.ToString(), e);
                this.MorePages = false;
            }
            return MorePages;
        }
        #endregion
        #region Class Properties
        /// <summary>
        /// Set this before SetParamInfo to change which parameters are loaded. The setter writes
        /// through summaryRptInfo, so SetSummaryInfo must come first.
        /// </summary>
        public bool OnlyChangedParams
        {
            get { return this.onlyChangedParams; }
            set
            {
                this.onlyChangedParams = value;
                // Keeps the report-type row in the header in step with the filter.
                if (this.onlyChangedParams == true)
                {
                    this.summaryRptInfo.ReportType = NGReportGen.Properties.NGReportGenRes.OnlyParametersChange_Message;
                }
                else
                {
                    this.summaryRptInfo.ReportType = NGReportGen.Properties.NGReportGenRes.AllParametersShown;
                }
                return;
            }
        }
        #endregion
    }
}
