using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using MeltaLor;

namespace EvraLin
{
    /// <summary>
    /// Page engine of every report: margins, paper, the page loop that asks the report for one
    /// page after another (DocInitPage, CreatePage, DocDeinitPage), picture drawing, and the
    /// loaders that fill a ScannerInfo from a Scanner.
    /// </summary>
    public class Report : ReportDef
    {
        /// <summary>
        /// The order here matches the order GetPaperSizeList adds papers and the ids those papers
        /// get.
        /// </summary>
        public enum PrintPageSize { Letter, Legal, A4, Ledger, A6 }
        public enum PageOrientationValue { Portrait = 0, Landscape = 1 }
        public enum ReportType { REPORT_HEADER1 = 1, UDI_MR_DOC, REPORT_LABEL1, REPORT_LABEL2, REPORT_LABEL3, REPORT_COLUMN2, REPORT_COLUMN3 }

        #region layout constants
        protected const int FLOW_GROUP_TEXT_SIZE = 12;
        protected const int FLOW_SUBGROUP_TEXT_SIZE = 10;
        protected const int FLOW_ITEM_TEXT_SIZE = 10;
        protected const int FLOW_ROW_HEIGHT = 15;
        protected const int FONT_SIZE_GROUP_TEXT = 12;
        protected const int FONT_SIZE_GROUP_SUBTEXT = 11;
        protected const int FONT_SIZE_ITEM_NAME = 10;
        protected const int FONT_SIZE_ITEM_LABEL = 10;
        protected const int REPORT_CONTROL_SIZE_Y = 20;
        protected const int REPORT_LINE_SIZE_Y = 20;
        protected const int LOGO_SIZEX = 50;
        protected const int LOGO_SIZEY = 50;
        protected const int SUB_GROUP_INDENT = 20;
        protected const int PARAM_ITEM_NAME_INDENT = 20;
        protected const int MIN_CHARACTERS_PER_LINE = 40;
        protected const int MAX_LENGTH_DEVICE_NAME = 40;
        protected const int MAX_LENGTH_COMPANY_NAME = 40;
        protected const int PAGE_SIZE_ORIENT_LANDSCAPE = 1;
        protected const int LandscapeOrientation = 1;
        protected const int TITLE_ID_COMPANY_NAME = 1;
        protected const int TITLE_ID_DateTime = 2;
        protected const int TITLE_ID_DLPHeader2 = 3;
        protected const int TITLE_ID_DLPRuleName = 4;
        protected const int TITLE_ID_DLPConfigFileName = 5;
        protected const int TITLE_ID_DLPParserFile = 6;
        protected const int TITLE_ID_DLPHeader1 = 7;
        /// <summary>paramCode of the title line a loader adds before an ADF / DL rule set.</summary>
        protected const string ADF_TITLE_RULESET_CODE = "ADF_RULESET_TITLE";
        protected const string DL_TITLE_RULESET_CODE = "DL_RULESET_TITLE";
        protected const string ADF_SOFTWARE_TRIGGER_PARAM_NUM = "ADF_SOFTWARE_TRIGGER";
        /// <summary>
        /// Upper bound on numbered pages per report, so a page loop that never ends still stops.
        /// </summary>
        private const int MAX_PAGES = 1000;
        private const int FOOTER_TEXT_OFFSET = 30;
        #endregion

        public int LeftMargin = 40;
        public int RightMargin = 40;
        public int TopMargin = 40;
        public int BottomMargin = 40;
        /// <summary>1 is landscape.</summary>
        public int PageOrientation = 0;
        /// <summary>Index into GetPaperSizeList (PrintPageSize order).</summary>
        public int PaperSizeIndex = 0;

        public double FontSize = 12;
        public double FontSizeSmall = 10;
        public double FontSizeTiny = 6;

        public bool DisplayLogo = true;
        public bool PrintAllScannerModels = false;
        protected string LeftFooterText = "";
        protected string RightFooterText = "";

        protected bool flowDocType = false;
        /// <summary>True: the report is laid out as a flow document (for RTF); false: fixed pages.</summary>
        public bool FlowDocType { get { return flowDocType; } set { flowDocType = value; } }

        protected FlowDocument flowDocument;
        protected Table flowTable;
        protected int curPage = 0;
        protected int ContentHeight = 0;
        protected long TotalElementHeight = 0;
        protected ReportText ReportText = new ReportText();

        #region BarcodeReport members
        /// <summary>Host number parameter sent with the MIA cable barcodes (none unless set).</summary>
        protected Parameter spHostNum = null;
        protected string cableConnMIAHostEncoding = "";
        protected string paramDescription = "";
        /// <summary>N5 command that disables all ADF rule sets, put in front of new rules.</summary>
        protected string DisableADFRulesets = "";
        /// <summary>Parameters programmed after all others; LoadLastScannerParamList adds them.</summary>
        protected List<Parameter> AppendLastParamBarcodesList = new List<Parameter>();
        #endregion

        /// <summary>Raised when GenerateFixedDocumentReport has laid out a report; fixedDoc holds it.</summary>
        public event ReportGenEventHandler ReportGenCompleteEvent;
        /// <summary>The report last laid out by GenerateFixedDocumentReport.</summary>
        public FixedDocument fixedDoc;
        private const string WAIT_MESSAGE_TEXT = "Generating report. Please wait...";

        /// <summary>Every report reads its texts (ReportResData.xml) before its own constructor loads its titles.</summary>
        public Report()
        {
            // Runs in the base constructor, so the resources are loaded before any derived
            // constructor reads them.
            LoadReportResourceData(reportResources);
        }

        public virtual void DocInitPage() { }
        public virtual void DocDeinitPage() { }
        /// <summary>Draws one page; returns true while more pages follow. isEmpty false keeps the page.</summary>
        public virtual bool CreatePage(ref DrawingVisual vis, ref FixedPage ReportPage, ref bool isEmpty) { return false; }

        /// <summary>Back to the settings a new report starts with.</summary>
        public void InitReport()
        {
            curPage = 0;
            ContentHeight = 0;
            TotalElementHeight = 0;
            flowDocument = null;
            flowTable = null;
            LeftFooterText = "";
            RightFooterText = "";
            // A fresh ReportText has no flow document until GenerateFixedDocumentReport assigns
            // one.
            ReportText = new ReportText();
        }

        #region paper and page loop

        public Dictionary<string, PaperType> GetPaperSizeList()
        {
            Dictionary<string, PaperType> list = new Dictionary<string, PaperType>();
            list.Add(PrintPageSize.Letter.ToString(), new PaperType((int)PrintPageSize.Letter, "NorthAmericaLetter", 816, 1056, "Letter", PaperType.RTF_CODE_PAPER_SIZE_LETTER));
            list.Add(PrintPageSize.Legal.ToString(), new PaperType((int)PrintPageSize.Legal, "NorthAmericaLegal", 816, 1344, "Legal", PaperType.RTF_CODE_PAPER_SIZE_LEGAL));
            list.Add(PrintPageSize.A4.ToString(), new PaperType((int)PrintPageSize.A4, "ISOA4", 793.7, 1122.5, "A4", PaperType.RTF_CODE_PAPER_SIZE_A4));
            list.Add(PrintPageSize.Ledger.ToString(), new PaperType((int)PrintPageSize.Ledger, "NorthAmericaTabloid", 1056, 1632, "Ledger", PaperType.RTF_CODE_PAPER_SIZE_LETTER));
            list.Add(PrintPageSize.A6.ToString(), new PaperType((int)PrintPageSize.A6, "ISOA6", 396.9, 559.4, "A6", PaperType.RTF_CODE_PAPER_SIZE_DEFAULT));
            return list;
        }

        protected PaperType GetPaperType()
        {
            // PaperSizeIndex is read against the values in the order GetPaperSizeList enumerates
            // them.
            List<PaperType> list = new List<PaperType>(GetPaperSizeList().Values);
            // An index outside the list falls back to the first entry instead of throwing.
            return list[(PaperSizeIndex >= 0 && PaperSizeIndex < list.Count) ? PaperSizeIndex : 0];
        }

        /// <summary>
        /// The whole report as fixed pages: DocInitPage once, then CreatePage until it returns
        /// false, each kept page getting the footer (texts and page number).
        /// </summary>
        public FixedDocument GenerateFixedDocumentReport()
        {
            FixedDocument doc = new FixedDocument();
            try
            {
                PaperType paper = GetPaperType();
                // Only an orientation of exactly 1 swaps the sides; Letter at 816 x 1056 becomes
                // 1056 x 816 in landscape.
                double w = PageOrientation == PAGE_SIZE_ORIENT_LANDSCAPE ? paper.Height : paper.Width;
                double h = PageOrientation == PAGE_SIZE_ORIENT_LANDSCAPE ? paper.Width : paper.Height;
                doc.DocumentPaginator.PageSize = new Size(w, h);

                flowDocument = new FlowDocument();
                flowDocument.PageWidth = w;
                flowDocument.PageHeight = h;
                flowDocument.ColumnWidth = w;
                flowDocument.PagePadding = new Thickness(LeftMargin, TopMargin, RightMargin, BottomMargin);
                // ReportText writes into this new flow document, so it must be set before
                // DocInitPage starts laying out content.
                ReportText.FlowDocument = flowDocument;
                // Resetting here lets the same report be generated again from page zero.
                curPage = 0;

                DocInitPage();
                bool more = true;
                int pageNum = 0;
                // The cap counts kept pages only, so a report stops after MAX_PAGES numbered pages
                // even while CreatePage still returns true.
                while (more && pageNum < MAX_PAGES)
                {
                    FixedPage page = new FixedPage();
                    page.Width = w;
                    page.Height = h;
                    DrawingVisual vis = new DrawingVisual();
                    bool isEmpty = true;
                    more = CreatePage(ref vis, ref page, ref isEmpty);
                    // A page CreatePage leaves empty is dropped without a number, so kept pages
                    // are numbered 1, 2, 3 with no gaps.
                    if (!isEmpty)
                    {
                        pageNum++;
                        DrawFooter(ref page, pageNum);
                        PageContent content = new PageContent();
                        ((IAddChild)content).AddChild(page);
                        doc.Pages.Add(content);
                    }
                    // DocDeinitPage runs after every CreatePage call, whether or not that page was
                    // kept.
                    DocDeinitPage();
                }
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
            // Reached after a caught failure too, so fixedDoc and the event carry whatever pages
            // were added before the exception.
            fixedDoc = doc;
            ReportGenCompleteEvent?.Invoke(this, new ReportEventArgs() { fixedDoc = doc });
            return doc;
        }

        /// <summary>
        /// A one-page document in the report's paper size that says the report is being made; a
        /// preview shows it until ReportGenCompleteEvent brings the report.
        /// </summary>
        public FixedDocument GenerateWaitMessageReport()
        {
            FixedDocument doc = new FixedDocument();
            PaperType paper = GetPaperType();
            // The wait page uses the portrait size whatever PageOrientation is set to.
            doc.DocumentPaginator.PageSize = new Size(paper.Width, paper.Height);
            FixedPage page = new FixedPage();
            page.Width = paper.Width;
            page.Height = paper.Height;
            page.Background = Brushes.White;
            // The text is placed at the top-left margin corner, in size 24.
            ReportText.DrawReportPageText(WAIT_MESSAGE_TEXT, LeftMargin, TopMargin, 24, ref page);
            PageContent content = new PageContent();
            ((IAddChild)content).AddChild(page);
            doc.Pages.Add(content);
            return doc;
        }

        private void DrawFooter(ref FixedPage page, int pageNum)
        {
            // The footer sits on the bottom margin line; Letter in portrait puts it at 1056 - 40 =
            // 1016.
            int y = (int)page.Height - BottomMargin;
            if (!string.IsNullOrEmpty(LeftFooterText))
                ReportText.DrawReportPageText(LeftFooterText, LeftMargin, y, 8, ref page);
            if (!string.IsNullOrEmpty(RightFooterText))
                ReportText.DrawReportPageText(RightFooterText, (int)page.Width / 2, y, 8, ref page);
            // The page number starts FOOTER_TEXT_OFFSET left of the right margin, 816 - 40 - 30 =
            // 746 on Letter in portrait.
            ReportText.DrawReportPageText(pageNum.ToString(), (int)page.Width - RightMargin - FOOTER_TEXT_OFFSET, y, 8, ref page);
        }

        /// <summary>Sends the report to the default printer.</summary>
        public void PrintReport()
        {
            try
            {
                FixedDocument doc = GenerateFixedDocumentReport();
                PrintDialog dlg = new PrintDialog();
                // The print job is named after the report's class name.
                dlg.PrintDocument(doc.DocumentPaginator, GetType().Name);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
        }

        /// <summary>Writes the report as an XPS file.</summary>
        public void SaveXPSReport(string fileName)
        {
            try
            {
                FixedDocument doc = GenerateFixedDocumentReport();
                using (XpsDocument xps = new XpsDocument(fileName, FileAccess.ReadWrite))
                {
                    XpsDocument.CreateXpsDocumentWriter(xps).Write(doc);
                }
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
        }

        /// <summary>Lays the report out as a flow document and writes it as RTF.</summary>
        public void SaveRTFReport(string fileName)
        {
            // The flow layout is forced only for this save; finally puts the caller's choice back
            // even when layout or writing fails.
            bool savedType = flowDocType;
            try
            {
                flowDocType = true;
                GenerateFixedDocumentReport();
                // This is the flow document that GenerateFixedDocumentReport just filled, not one
                // from an earlier run.
                TextRange range = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
                // FileMode.Create replaces an existing file of the same name.
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    range.Save(fs, DataFormats.Rtf);
                }
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
            finally
            {
                flowDocType = savedType;
            }
        }

        #endregion

        #region pictures

        private static BitmapSource LoadBitmap(Stream stream)
        {
            if (stream == null)
                return null;
            BitmapImage bmp = new BitmapImage();
            bmp.BeginInit();
            // OnLoad reads all pixels during EndInit, so the caller may close the stream once this
            // returns, as the file overload does.
            bmp.CacheOption = BitmapCacheOption.OnLoad;
            bmp.StreamSource = stream;
            bmp.EndInit();
            // Freezing makes the bitmap read-only and usable from other threads.
            bmp.Freeze();
            return bmp;
        }

        private static BitmapSource LoadBitmap(string file)
        {
            // A missing or empty path gives null, and callers then draw nothing and log nothing.
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return null;
            using (FileStream fs = File.OpenRead(file))
                return LoadBitmap(fs);
        }

        private static Image NewImage(BitmapSource bmp, Rect r, Stretch stretch)
        {
            Image img = new Image();
            img.Source = bmp;
            // A zero-size rectangle still yields a 1 x 1 image.
            img.Width = Math.Max(1, r.Width);
            img.Height = Math.Max(1, r.Height);
            img.Stretch = stretch;
            return img;
        }

        /// <summary>Picture from a stream placed in rectangle r of the page.</summary>
        public void DrawPicture(Stream stream, Rect r, ref FixedPage page)
        {
            try
            {
                BitmapSource bmp = LoadBitmap(stream);
                if (bmp != null)
                    PlaceImage(NewImage(bmp, r, Stretch.Uniform), r, page);
            }
            catch (Exception e)
            {
                // The resource text leads the message when ReportResData has it; otherwise the
                // bare exception text is logged.
                ReporterUtil.LogError(reportResources.ContainsKey(RES_ID_ERROR_MSG_BITMAP_DISPLAY) ? reportResources[RES_ID_ERROR_MSG_BITMAP_DISPLAY] + e : e.ToString(), e);
            }
        }

        /// <summary>Picture from a file placed in rectangle r of the page.</summary>
        public void DrawPicture(string file, Rect r, ref FixedPage page)
        {
            try
            {
                BitmapSource bmp = LoadBitmap(file);
                if (bmp != null)
                    PlaceImage(NewImage(bmp, r, Stretch.Uniform), r, page);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
        }

        /// <summary>Picture put into cell (row, col) of the flow table.</summary>
        public void DrawPicture(Stream stream, Rect r, int row, int col, Table table)
        {
            try
            {
                BitmapSource bmp = LoadBitmap(stream);
                if (bmp != null)
                    AddToCell(NewImage(bmp, r, Stretch.Uniform), row, col, table);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
        }

        public void DrawPicture(string file, Rect r, int row, int col, Table table)
        {
            try
            {
                BitmapSource bmp = LoadBitmap(file);
                if (bmp != null)
                    AddToCell(NewImage(bmp, r, Stretch.Uniform), row, col, table);
            }
            catch (Exception e)
            {
                ReporterUtil.LogError(e.ToString(), e);
            }
        }

        private void AddToCell(UIElement e, int row, int col, Table table)
        {
            // GetCell works on ReportText.FlowTable, so the target table is swapped in for the
            // call and the previous table put back afterwards.
            Table saved = ReportText.FlowTable;
            ReportText.FlowTable = table;
            ReportText.GetCell(row, col).Blocks.Add(new BlockUIContainer(e));
            // When no table was set before, the passed table stays as ReportText's table.
            ReportText.FlowTable = saved ?? table;
        }

        private static void PlaceImage(UIElement e, Rect r, FixedPage page)
        {
            FixedPage.SetLeft(e, r.Left);
            FixedPage.SetTop(e, r.Top);
            page.Children.Add(e);
        }

        /// <summary>A 1D barcode scaled by scaleX/scaleY into rectangle r.</summary>
        public void DrawBarcodePicture(BitmapSource bmp, Rect r, ref FixedPage page, double scaleX, double scaleY, Stretch stretch)
        {
            if (bmp == null)
                return;
            // Only the size is scaled and the top-left corner stays put; 200 x 50 with scaleX 2
            // and scaleY 1 becomes 400 x 50.
            Rect scaled = new Rect(r.Left, r.Top, r.Width * scaleX, r.Height * scaleY);
            PlaceImage(NewImage(bmp, scaled, stretch), scaled, page);
        }

        /// <summary>A 2D barcode; with saveImage the bitmap is also written as PNG named after the scanner and number.</summary>
        public void Draw2DBarcodePicture(BitmapSource bmp, Rect r, ref FixedPage page, double scaleX, double scaleY, Stretch stretch, bool saveImage, int barcodeCount, string scannerName, int barcodeNum)
        {
            DrawBarcodePicture(bmp, r, ref page, scaleX, scaleY, stretch);
            // No PNG is written when there is no bitmap, even with saveImage set.
            if (saveImage && bmp != null)
            {
                try
                {
                    PngBitmapEncoder enc = new PngBitmapEncoder();
                    enc.Frames.Add(BitmapFrame.Create(bmp));
                    // A null scanner name becomes "scanner", so scanner 3 of 10 is
                    // "scanner_3_10.png"; the relative name puts the file in the current
                    // directory.
                    string name = (scannerName ?? "scanner") + "_" + barcodeNum + "_" + barcodeCount + ".png";
                    // Characters not allowed in file names become '_', so a scanner name such as
                    // "A/B" cannot point into another folder.
                    foreach (char c in Path.GetInvalidFileNameChars())
                        name = name.Replace(c, '_');
                    using (FileStream fs = new FileStream(name, FileMode.Create))
                        enc.Save(fs);
                }
                catch (Exception e)
                {
                    ReporterUtil.LogError(e.ToString(), e);
                }
            }
        }

        #endregion

        #region loaders: ScannerInfo from Scanner

        /// <summary>All parameters below a group of the scanner's tree, depth first.</summary>
        protected static List<Parameter> GetGroupParameters(Scanner scanner, string groupName)
        {
            List<Parameter> list = new List<Parameter>();
            // A scanner without a parameter tree gives an empty list, so the loaders add nothing.
            if (scanner == null || scanner.ScannerParameters == null)
                return list;
            ParameterGroup g = scanner.SearchScannerParaGroup(scanner.ScannerParameters, groupName);
            if (g != null)
                CollectParameters(g.Items, list);
            return list;
        }

        private static void CollectParameters(List<ParameterItem> items, List<Parameter> list)
        {
            if (items == null)
                return;
            foreach (ParameterItem item in items)
            {
                // Items that are neither a parameter nor a group are skipped; groups are walked
                // depth first, so order follows the tree.
                if (item.Item is Parameter)
                    list.Add((Parameter)item.Item);
                else if (item.Item is ParameterGroup)
                    CollectParameters(((ParameterGroup)item.Item).Items, list);
            }
        }

        protected void LoadScannerParameters(ref ScannerInfo info, Scanner scanner, bool onlyChanged, string scannerName, bool genBarcode, BarcodeGenerator bGen, ParamGroup group, string groupName, string groupDesc)
        {
            foreach (Parameter p in GetGroupParameters(scanner, groupName))
            {
                if (!onlyChanged || p.ChangedStatus)
                    info.AddParam(p, group, groupDesc, p.ChangedStatus, scanner.Family, genBarcode, bGen);
            }
        }

        protected void LoadScannerParameters(ref ScannerInfo info, Scanner scanner, bool onlyChanged, string scannerName, bool genBarcode, BarcodeGenerator bGen, ParamGroup group, string groupName, string groupDesc, BarcodeType barcodeType)
        {
            LoadScannerParameters(ref info, scanner, onlyChanged, scannerName, genBarcode, bGen, group, groupName, groupDesc);
            // Only 1D barcode types get tone details, and only after every parameter of the group
            // has been added.
            if (barcodeType == BarcodeType.Type1D || barcodeType == BarcodeType.Type1DConcat)
            {
                foreach (Parameter p in GetGroupParameters(scanner, groupName))
                {
                    // Parameters with no ID or no title are skipped; the title match ignores case,
                    // so "Beep Tone" and "TONE" both count.
                    if (p.ID != null && p.Title != null && p.Title.IndexOf("tone", StringComparison.OrdinalIgnoreCase) >= 0)
                        info.SetToneDetails(p, group, groupDesc, p.Title, "");
                }
            }
        }

        protected void LoadScannerConfigName(ref ScannerInfo info, Scanner scanner, bool onlyChanged, string scannerName, bool genBarcode, BarcodeGenerator bGen, ParamGroup group, string groupName, string groupDesc)
        {
            foreach (Parameter p in GetGroupParameters(scanner, groupName))
                info.AddConfigNameParam(p, group, groupDesc, p.ChangedStatus, scanner.Family, genBarcode, bGen);
        }

        protected void LoadLastScannerParamList(ref ScannerInfo info, Scanner scanner, bool onlyChanged, string scannerName, bool genBarcode, BarcodeGenerator bGen, ParamGroup group, string groupName, string groupDesc)
        {
            // These come from AppendLastParamBarcodesList, not from the scanner's tree, so they
            // follow whatever the group load added.
            foreach (Parameter p in AppendLastParamBarcodesList)
            {
                if (!onlyChanged || p.ChangedStatus)
                    info.AddParam(p, group, groupDesc, p.ChangedStatus, scanner.Family, genBarcode, bGen);
            }
        }

        protected void LoadScannerCableConnections(ref ScannerInfo info, Scanner scanner, bool onlyChanged, ParamGroup group, string groupName, string groupDesc, string scannerName, bool genBarcode, BarcodeGenerator bGen)
        {
            LoadScannerParameters(ref info, scanner, onlyChanged, scannerName, genBarcode, bGen, group, groupName, groupDesc);
        }

        /// <summary>One description line per ADF rule, led by the rule set title line.</summary>
        protected void LoadScannerADFParams(ref ScannerInfo info, Scanner scanner, bool onlyChanged, string scannerName, bool genBarcode, BarcodeGenerator bGen, bool withTitle)
        {
            // With no ADF rules even the title line is left out.
            if (scanner == null || scanner.ADFParameterCat == null || scanner.ADFParameterCat.RuleList == null || scanner.ADFParameterCat.RuleList.Count == 0)
                return;
            if (withTitle)
                info.AddCustomParam(ADF_TITLE_RULESET_CODE, PARAMCAT_ADF_KEY, PARAMCAT_ADF_KEY, ParamGroup.AdvancedDataFormatting, 20);
            foreach (AdfRuleViewModel rule in scanner.ADFParameterCat.RuleList)
                info.AddADFDescParam(rule.ToString(), PARAMCAT_ADF_KEY, (int)ParamGroup.AdvancedDataFormatting);
        }

        /// <summary>Each DL parsing rule's output fields, under the rule name.</summary>
        protected void LoadDLParsingParams(ref ScannerInfo info, Scanner scanner, string group, bool summary)
        {
            if (scanner == null || scanner.DLParsingParameterCat == null || scanner.DLParsingParameterCat.Rules == null)
                return;
            foreach (DLParsingRule rule in scanner.DLParsingParameterCat.Rules)
            {
                // The rule name line comes first, and a rule with no output fields still gets it.
                info.AddDLParam(rule.RuleName, "", group, rule.RuleName, ParamGroup.DLP, 20, default(GlobalEnumerations.DLFieldTypes));
                if (rule.OutputFields == null)
                    continue;
                foreach (DLParsingField f in rule.OutputFields)
                    info.AddDLParam(f.Name, f.Value, group, rule.RuleName, ParamGroup.DLP, 20, f.FieldType);
            }
        }

        /// <summary>The UDI rule's output fields.</summary>
        protected void LoadUDIParsingParams(ref ScannerInfo info, Scanner scanner, string group, bool summary, ParamGroup pGroup, ParamSubCategory subCategory)
        {
            if (scanner == null || scanner.UdiParameterCat == null || scanner.UdiParameterCat.OutputFields == null)
                return;
            foreach (UDIParsingField f in scanner.UdiParameterCat.OutputFields)
                info.AddUDIParam(f.FieldName, f.Description ?? f.FieldValue, group, pGroup, subCategory);
        }

        /// <summary>The programmable label fields that differ from their defaults.</summary>
        protected void LoadScannerPLIParams(ref ScannerInfo info, Scanner scanner, string subGroup)
        {
            if (scanner == null || scanner.PliParameterCat == null || scanner.PliParameterCat.ProgrammableLabelFields == null)
                return;
            foreach (ProgrammableLabelField f in scanner.PliParameterCat.ProgrammableLabelFields.Values)
            {
                // Fields still at their defaults are left out of the report.
                if (!f.IsDefault)
                    info.AddPLIParam(f.Name, f.Description, PARAMCAT_SYMBOLOGIES_KEY, subGroup, ParamGroup.Symbologies, ParamSubCategory.PLI);
            }
        }

        /// <summary>The multicode rules, as one description line for the MDF group.</summary>
        protected void LoadScannerMDFParams(ref ScannerInfo info, Scanner scanner, bool summary)
        {
            // Both the MDF category and the scanner's MDF support are needed before the line is
            // added.
            if (scanner == null || scanner.MDFParameterCat == null || !scanner.IsMDFSupported)
                return;
            info.AddMDFDescParam(MDF_CRITERIA, MDF_CRITERIA, PARAMCAT_ADF_KEY);
        }

        protected void LoadSupporterScannerModels(ref ScannerInfo info, Scanner scanner, ParamGroup group)
        {
            if (scanner == null || scanner.Plugin == null || scanner.Plugin.Models == null)
                return;
            foreach (string model in scanner.Plugin.Models)
                info.AddCustomParam(model, "", group.ToString(), group, 15);
        }

        protected void LoadFirmwareList(ref ScannerInfo info, Scanner scanner, ParamGroup group)
        {
            if (scanner == null || scanner.Plugin == null)
                return;
            info.AddCustomParam(scanner.Plugin.FirmwareDisplayName, "", group.ToString(), group, 15);
        }

        protected void LoadNotes(ref ScannerInfo info, Scanner scanner, ParamGroup group)
        {
            if (scanner == null || string.IsNullOrEmpty(scanner.Notes))
                return;
            // The line height allows 15 per wrapped line at 80 characters each; three lines give a
            // height of 45.
            info.AddCustomParam(scanner.Notes, scanner.Notes, group.ToString(), group, ReportText.GetLineCount(scanner.Notes, 80) * 15);
        }

        protected void LoadScanToneList(ref ScannerInfo info)
        {
            info.AddScanToneDetails();
        }

        #endregion
    }
}
