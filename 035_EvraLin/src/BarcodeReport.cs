using NGReportGen.Properties;
using MeltaLor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Properties = NGReportGen.Properties;

namespace EvraLin
{
    public partial class BarcodeReport : Report
    {
        /// <summary>
        /// The default number of barcodes per page
        /// </summary>
        private const int DEFAULT_BARCODES_PERPAGE = 4;

        /// <summary>
        /// The barcodes per page
        /// </summary>
        private int barcodesPerPage = DEFAULT_BARCODES_PERPAGE;

        /// <summary>
        /// The include captions
        /// </summary>
        private bool includeCaptions = true;

        /// <summary>
        /// The flag for starting with the set defaults barcode
        /// </summary>
        private bool startsWithSetDefaults = true;

        /// <summary>
        /// The report only changed parameters.
        /// </summary>
        private bool onlyChangedParams = false;

        /// <summary>
        /// The scanner object
        /// </summary>
        private Scanner scannerObj = null;

        /// <summary>
        /// The summary report information object
        /// </summary>
        private SummaryReportInfo summaryRptInfo = null;

        /// <summary>
        /// The resource information object
        /// </summary>
        private ResourceInfo resourceInfoObj = new ResourceInfo();

        /// <summary>
        /// The scanner information object
        /// </summary>
        private ScannerInfo scannerInfoObj = new ScannerInfo();

        /// <summary>
        /// The configuration parameter barcodes
        /// </summary>
        private Hashtable ConfigParamBarcodes = new Hashtable();

        /// <summary>
        /// The configuration parameter barcodes1 d
        /// </summary>
        private Hashtable ConfigParamBarcodes1D = new Hashtable();

        /// <summary>
        /// The configuration parameter barcodes1 d concat
        /// </summary>
        private Hashtable ConfigParamBarcodes1DConcat = new Hashtable();

        /// <summary>
        /// The barcode generator
        /// </summary>
        private BarcodeGenerator barcodeGenerator = new BarcodeGenerator();

        /// <summary>
        /// The DL parsing parameter
        /// </summary>
        private Parameter DLParsingParam = null;

        /// <summary>
        /// The flexi script parameter
        /// </summary>
        private Parameter FlexiScriptParam = null;

        /// <summary>
        /// The flag for showing if DL parsing buffer is being set
        /// </summary>
        private bool ProcessDLParsingBuffer = false;

        /// <summary>
        /// The flag for showing if flexi script buffer is being set
        /// </summary>
        private bool ProcessFlexiScriptBuffer = false;

        /// <summary>
        /// The PLI parameter
        /// </summary>
        private Parameter PLIParam = null;

        /// <summary>
        /// The flag for showing if PLI Parameter is being set
        /// </summary>
        private bool ProcessPLIBuffer = false;

        /// <summary>
        /// The save barcode images
        /// </summary>
        private bool saveBarcodeImages = false;

        /// <summary>
        /// The barcode cache
        /// </summary>                
        private Dictionary<int, BitmapSource> barcodeImageCache = new Dictionary<int, BitmapSource>();

        /// <summary>
        /// The MorePages
        /// </summary>
        private bool MorePages = true;

        /// <summary>
        /// The displayEnableDisableParamBarcodes
        /// </summary>
        private bool displayEnableDisableParamBarcodes = true;

        /// <summary>
        /// The barcodeCount
        /// </summary>
        private int barcodeCount = 10;

        /// <summary>
        /// The barcodeCount
        /// </summary>
        private int barcodeCnt = 10;

        /// <summary>
        /// The bDefaultsBarcode
        /// </summary>
        private bool bDefaultsBarcode = false;

        /// <summary>
        /// The 2D generation complete indicator
        /// </summary>
        private bool Gen2DComplete = false;

        /// <summary>
        /// The total generated barcodes
        /// </summary>
        private int TotalGenBarcodes;

        /// <summary>
        /// The total number of barcodes
        /// </summary>
        private int TotalNumBarcodes;

        /// <summary>
        /// The count
        /// </summary>
        private int count;

        /// <summary>
        /// The total pages
        /// </summary>
        private int totPages;

        /// <summary>
        /// The flow row number
        /// </summary>
        private int flowRowNum;

        /// <summary>
        /// The barcodeNum
        /// </summary>
        private int barcodeNum = 1;

        /// <summary>
        /// The milScaleFactor
        /// </summary>
        private double MilScaleFactor = 1.0;

        /// <summary>
        /// The PageColCount
        /// </summary>
        private int PageColCount = 2;

        /// <summary>
        /// The PageColumn
        /// </summary>
        private int[] PageColumn = new int[2];

        /// <summary>
        /// The caption indent
        /// </summary>
        private int captionIndent = 10;

        /// <summary>
        /// The title indent
        /// </summary>
        private int titleIndent = 20;

        /// <summary>
        /// The barcode indent
        /// </summary>
        private int barcodeIndent = 10;

        /// <summary>
        /// The preMilSize
        /// </summary>
        private int preMilSize = 1;

        /// <summary>
        /// The cell height
        /// </summary>
        private int CellHeight = 10;

        /// <summary>
        /// The paramGroupDesc
        /// </summary>
        private string paramGroupDesc = "";

        /// <summary>
        /// The CurParamSubGroup
        /// </summary>
        private string CurParamSubGroup = "";

        /// <summary>
        /// The current parameter group
        /// </summary>
        private ParamGroup CurParamGroup;

        /// <summary>
        /// The current parameter sub category
        /// </summary>
        private ParamSubCategory CurParamSubCategory;

        /// <summary>
        /// The CurParamCategory
        /// </summary>
        private string CurParamCategory = "";

        /// <summary>
        /// The textParam
        /// </summary>
        private bool textParam = false;

        /// <summary>
        /// The configWithADFRule
        /// </summary>
        private bool configWithADFRule = false;

        /// <summary>
        /// The firstBarcodeEnableReading
        /// </summary>
        private bool firstBarcodeEnableReading = false;

        /// <summary>
        /// The lastBarcodeDisableReading
        /// </summary>
        private bool lastBarcodeDisableReading = false;

        /// <summary>
        /// The CurrentMilSize
        /// </summary>
        private int CurrentMilSize = 1;

        /// <summary>
        /// The code128 barcode MilSize
        /// </summary>
        private int Code128MilSize = 11;

        /// <summary>
        /// The ConcatBarcodeNum
        /// </summary>
        private int ConcatBarcodeNum = 0;

        /// <summary>
        /// The maximum caption width
        /// </summary>
        private int maxCaptionWidth = 600;

        /// <summary>
        /// The displayPrefix
        /// </summary>
        private bool displayPrefix = false;

        /// <summary>
        /// The displaySuffix1
        /// </summary>
        private bool displaySuffix1 = false;

        /// <summary>
        /// The displaySuffix2
        /// </summary>
        private bool displaySuffix2 = false;

        /// <summary>
        /// The tblBarcodesPerPage
        /// </summary>
        private Dictionary<string, string> tblBarcodesPerPage = new Dictionary<string, string>();

        /// <summary>
        /// The tblBarcodeTypes
        /// </summary>
        private List<String> tblBarcodeTypes = new List<string>();

        /// <summary>
        /// The tblBarcodeFormats
        /// </summary>
        private Dictionary<string, Object> tblBarcodeFormats = new Dictionary<string, Object>();

        /// <summary>
        /// The PDF417BarcodeList
        /// </summary>
        private List<BarcodeData> PDF417BarcodeList = new List<BarcodeData>();

        /// <summary>
        /// The DataMatrixBarcodeList
        /// </summary>
        private List<BarcodeData> DataMatrixBarcodeList = new List<BarcodeData>();

        /// <summary>
        /// The ConcatBarcodeList
        /// </summary>
        private List<String> ConcatBarcodeList = new List<string>();

        /// <summary>
        /// The newPage
        /// </summary>
        private bool newPage = false;

        /// <summary>
        /// The groupTitle
        /// </summary>
        private bool groupTitle = false;

        /// <summary>
        /// The groupSubTitle
        /// </summary>
        private bool groupSubTitle = false;

        /// <summary>
        /// The supported barcode types
        /// </summary>
        private List<ProgrammingBarcodeType> supportedBarcodeTypes;

        /// <summary>
        /// The maximum pdf chars
        /// </summary>
        private int maxPDFChars = BarcodeReport.MAX_PDF417_CHARS;

        /// <summary>
        /// The maximum data matrix chars
        /// </summary>
        private int maxDataMatrixChars = BarcodeReport.MAX_DATAMATRIX_CHARS;

        /// <summary>
        /// The maximum 1 d concat chars
        /// </summary>
        private int max1DConcatChars = BarcodeReport.MAX_1DCONCAT_CHARS;

        /// <summary>
        /// The maximum 1 d chars
        /// </summary>
        private int max1DChars = BarcodeReport.MAX_1D_CHARS;

        /// <summary>
        /// The maximum page data height
        /// </summary>
        private int MaxPageDataHeight = 850;

        /// <summary>
        /// The y position1
        /// </summary>
        private int yPos1 = 0;

        /// <summary>
        /// The page count
        /// </summary>
        private int PageCount = 0;

        /// <summary>
        /// The col
        /// </summary>
        private int col = 0;

        /// <summary>
        /// The parameter barcode string
        /// </summary>
        private string paramBarcodeStr = "";

        /// <summary>
        /// The parameter barcode desc
        /// </summary>
        private string paramBarcodeDesc = "";

        /// <summary>
        /// The parameter category desc
        /// </summary>
        private string paramCatDesc = "";

        /// <summary>
        /// The instructions MSG
        /// </summary>
        private string instructionsMsg = "";

        /// <summary>
        /// The NotesStr
        /// </summary>
        private string NotesStr = "";

        /// <summary>
        /// The disp count loc x
        /// </summary>
        private int dispCountLocX;

        /// <summary>
        /// The disp count loc y
        /// </summary>
        private int dispCountLocY;

        /// <summary>
        /// The row position
        /// </summary>
        private int rowPos = 0;

        /// <summary>
        /// The pre column height
        /// </summary>
        private int preColHeight = 0;

        /// <summary>
        /// The barcode img height
        /// </summary>
        private int BarcodeImgHeight;

        /// <summary>
        /// The data element height
        /// </summary>
        private long DataElementHeight;

        /// <summary>
        /// The total pages
        /// </summary>
        private int TotalPages = 0;

        /// <summary>
        /// The inter row gap
        /// </summary>
        private int InterRowGap = 5;

        /// <summary>
        /// The barcode gap
        /// </summary>
        private int BarcodeGap = 0;

        /// <summary>
        /// The element page height
        /// </summary>
        private int ElementPageHeight = 160;

        /// <summary>
        /// The print font
        /// </summary>
        private System.Drawing.Font printFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Regular);

        /// <summary>
        /// The number notes lines
        /// </summary>
        private int numNotesLines = 0;

        /// <summary>
        /// The PDF417 barcode index
        /// </summary>
        private int pdfBarcodeIndex = 0;

        /// <summary>
        /// The data matrix barcode index
        /// </summary>
        private int dtmBarcodeIndex = 0;

        /// <summary>
        /// The PDF417 barcode count
        /// </summary>
        private int pdfBarcodeCount = 0;

        /// <summary>
        /// The data matrix barcode count
        /// </summary>
        private int dtmBarcodeCount = 0;

        /// <summary>
        /// The concat barcode count
        /// </summary>
        private int concatBarcodeCount = 0;

        /// <summary>
        /// The display barcode number
        /// </summary>
        private bool displayBarcodeNumber;

        /// <summary>
        /// The number barcode parameter
        /// </summary>
        private bool numberBarcodeParam;

        /// <summary>
        /// The cable connection report
        /// </summary>
        private bool cableConnectionReport = false;

        /// <summary>
        /// The image settings report
        /// </summary>
        private bool imageSettingsReport = false;

        /// <summary>
        /// The first synapse parameter
        /// </summary>
        private bool firstSynapseParam = true;

        /// <summary>
        /// The AppendPrefixSuffixBarcodes
        /// </summary>
        private bool AppendPrefixSuffixBarcodes = false;

        /// <summary>
        /// The indicator if Prefix Suffix barcodes were displayed.
        /// </summary>
        private bool PrefixSuffixBarcodesGenerated = false;

        /// <summary>
        /// The indicator if Erase All Rules barcode was displayed.
        /// </summary>
        private bool EraseAllRulesAdded = false;

        /// <summary>
        /// The indicator if Disable RuleSets barcodes were displayed.
        /// </summary>
        private bool DisableAllRuleSetsAdded = false;

        /// <summary>
        /// The first parameter
        /// </summary>
        private bool firstParam = true;

        /// <summary>
        /// The first ADF parameter
        /// </summary>
        private bool firstADFParam = true;

        /// <summary>
        /// The N6BarcodeString
        /// </summary>
        private string N6BarcodeString = "";

        /// <summary>
        /// The N5CommSetBarcodeString
        /// </summary>
        private string N5CommSetBarcodeString = "";

        /// <summary>
        /// The N5ADFBarcodeString
        /// </summary>
        private string N5ADFBarcodeString = "";

        /// <summary>
        /// The default barcode string
        /// </summary>
        private string DefaultBarcodeString = "";

        /// <summary>
        /// The Custom default barcode string
        /// </summary>
        private string CustomDefaultBarcodeString = "";

        /// <summary>
        /// The erase all ADF rules barcode string
        /// </summary>
        private string EraseAllADFRulesBarcodeString = "";

        /// <summary>
        /// The disable rule sets barcode string
        /// </summary>
        private string DisableRuleSetsBarcodeString = "";

        /// <summary>
        /// The barcodeDesc
        /// </summary>
        private string barcodeDesc = "";

        /// <summary>
        /// The reportType
        /// </summary>
        private string reportType = "";

        /// <summary>
        /// The defaultMilSize
        /// </summary>
        private int defaultMilSize = 11;

        /// <summary>
        /// dl parsing buffer set message
        /// </summary>
        private const string DL_PARSING_BUFFER_SET_MESSAGE = "[DL parsing buffer set]";

        /// <summary>
        /// The dl parsing title page
        /// </summary>
        private bool DLParamSectionStarted = false;

        /// <summary>
        /// The dl parsing column2 position
        /// </summary>
        private int dlParsingColumn2Pos = 250;

        /// <summary>
        /// The DLparamNumCol2
        /// </summary>
        private int DLparamNumCol2 = 1;

        /// <summary>
        /// The DLparamCol2GenComplete
        /// </summary>
        private bool DLparamCol2GenComplete = false;

        /// <summary>
        /// The dlPageData
        /// </summary>
        private ReportPageData dlPageData;

        /// <summary>
        /// The dl rule identifier
        /// </summary>
        private int dlRuleID = 1;

        /// <summary>
        /// The udi title page
        /// </summary>
        private bool UDIParamSectionStarted = false;

        /// <summary>
        /// The udi parsing column2 position
        /// </summary>
        private int udiParsingColumn2Pos = 250;

        /// <summary>
        /// The UDIparamNumCol2
        /// </summary>
        private int UDIparamNumCol2 = 1;

        /// <summary>
        /// The UDIparamCol2GenComplete
        /// </summary>
        private bool UDIparamCol2GenComplete = false;

        /// <summary>
        /// The udiPageData
        /// </summary>
        private ReportPageData udiPageData;

        /// <summary>
        /// The udi rule identifier
        /// </summary>
        private int udiRuleID = 1;

        /// <summary>
        /// The udiGroup
        /// </summary>
        private string udiGroup = string.Empty;

        /// <summary>
        /// The paramsPerPage
        /// </summary>
        private int paramsPerPage = 26;

        /// <summary>
        /// The paramHeaderHeight
        /// </summary>
        private int paramHeaderHeight = 6;

        /// <summary>
        /// The CaptionParamNum
        /// </summary>
        private int CaptionParamNum = 1;

        /// <summary>
        /// The parameter currently being laid out
        /// </summary>
        private ParamInfo currentParamInfo;

        /// <summary>
        /// The cur parameter index
        /// </summary>
        private int curParamIndex = 1;

        /// <summary>
        /// The barcode bitmap
        /// </summary>
        private BitmapSource barcodeBitmap = null;

        /// <summary>
        /// the dc
        /// </summary>
        private DrawingContext dc;

        /// <summary>
        /// The barcode milimeter height
        /// </summary>
        private int barcodeMilHeight = 500;

        /// <summary>
        /// The hasMoreParams
        /// </summary>
        private bool hasMoreParams = false;

        /// <summary>
        /// The textParams
        /// </summary>
        private bool textParams = false;

        /// <summary>
        /// The barcode generation complete indicator
        /// </summary>
        private bool barcodeGenComplete = false;

        /// <summary>
        /// The MIL_SIZE_10
        /// </summary>
        private const double MIL_SIZE_10 = 0.96;

        /// <summary>
        /// The MIL_SIZE_11
        /// </summary>
        private const double MIL_SIZE_11 = 1.056;

        /// <summary>
        /// The MIL_SIZE_12
        /// </summary>
        private const double MIL_SIZE_12 = 1.152;

        /// <summary>
        /// The MIL_SIZE_13
        /// </summary>
        private const double MIL_SIZE_13 = 1.248;

        /// <summary>
        /// The MIL_SIZE_14
        /// </summary>
        private const double MIL_SIZE_14 = 1.344;

        /// <summary>
        /// The MIL_SIZE_15
        /// </summary>
        private const double MIL_SIZE_15 = 1.44;

        /// <summary>
        /// The MIL_SIZE_20
        /// </summary>
        private const double MIL_SIZE_20 = 1.92;

        /// <summary>
        /// The MIL_SIZE_24
        /// </summary>
        private const double MIL_SIZE_24 = 2.4;

        /// <summary>
        /// The MIL_SIZE_30
        /// </summary>
        private const double MIL_SIZE_30 = 2.88;

        /// <summary>
        /// a boolean telling the report data written is in vertial layout.
        /// </summary>
        private bool vertialLayout = false;

        /// <summary>
        /// The CaptionGenComplete
        /// </summary>
        private bool CaptionGenComplete = false;

        /// <summary>
        /// The diagonalLayout
        /// </summary>
        private bool diagonalLayout = true;

        /// <summary>
        /// The topIndent2D
        /// </summary>
        private int topIndent2D = 50;

        /// <summary>
        /// The PDF text mode
        /// </summary>
        private bool PDFTextMode = true;

        /// <summary>
        /// The default type
        /// </summary>
        private GlobalEnumerations.BarcodeProgrammingDefaultTypes defaultType;

        /// <summary>
        /// The maximum barcode heights
        /// </summary>
        private Dictionary<string, int> maxBarcodeHeights = new Dictionary<string, int>();

        /// <summary>
        /// The maximum barcode mil sizes
        /// </summary>
        private Dictionary<string, int> maxBarcodeMilSizes = new Dictionary<string, int>();

        /// <summary>
        /// The REPORT_TYPE_CAPTION
        /// </summary>
        private string REPORT_TYPE_CAPTION = Properties.NGReportGenRes.ReportType + " : ";

        /// <summary>
        /// The ADF_TITLE_GROUP_DESC
        /// </summary>
        private string ADF_TITLE_GROUP_DESC = Properties.NGReportGenRes.Rule;

        /// <summary>
        /// The ADF_TITLE_RULESET_DESC
        /// </summary>
        private string ADF_TITLE_RULESET_DESC = Properties.NGReportGenRes.RuleBelongs;

        /// <summary>
        /// The paper size letter
        /// </summary>
        private const int PAPER_SIZE_LETTER = 0;

        /// <summary>
        /// The paper size a4
        /// </summary>
        private const int PAPER_SIZE_A4 = 1;
        /// <summary>
        /// The paper size legal
        /// </summary>
        private const int PAPER_SIZE_LEGAL = 2;
        /// <summary>
        /// The paper size legal extra
        /// </summary>
        private const int PAPER_SIZE_LEGAL_EXTRA = 3;
        /// <summary>
        /// The paper size tabloid
        /// </summary>
        private const int PAPER_SIZE_TABLOID = 4;

        /// <summary>
        /// The maximum pdf chars
        /// </summary>
        private const int MAX_PDF417_CHARS = 2000;
        /// <summary>
        /// The maxim data matrix chars
        /// </summary>
        private const int MAX_DATAMATRIX_CHARS = 1500;
        /// <summary>
        /// The maxim 1 d chars
        /// </summary>
        private const int MAX_1D_CHARS = 20;

        /// <summary>
        /// The maxim 1 d concat chars
        /// </summary>
        private const int MAX_1DCONCAT_CHARS = 20;

        /// <summary>
        /// The sub group text indent
        /// </summary>
        private const int SUB_GROUP_TEXT_INDENT = 10;

        /// <summary>
        /// The page column1 location
        /// </summary>
        private const int PAGE_COLUMN1_LOCATION = 30;
        /// <summary>
        /// The page column2 location
        /// </summary>
        private const int PAGE_COLUMN2_LOCATION = 470;

        /// <summary>
        /// The heading column2 location
        /// </summary>
        private const int HEADING_COLUMN2_LOCATION = 200;
        /// <summary>
        /// maximum description length
        /// </summary>
        private const int MAX_DESC_LENGTH = 70;

        /// <summary>
        /// The concat barcode indent
        /// </summary>
        private const int CONCAT_BARCODE_INDENT = 15;

        /// <summary>
        /// The concat barcode indent left shift
        /// </summary>
        private const int CONCAT_BARCODE_INDENT_LEFT_SHIFT = 30;

        /// <summary>
        /// The maximum col width
        /// </summary>
        private const int MAX_COL_WIDTH = 50;

        /// <summary>
        /// The page landscape
        /// </summary>
        public const int PAGE_LANDSCAPE = 1;        

        /// <summary>
        /// The default name for the ds3407 scanner
        /// </summary>
        private const string DS3407_SCANNER_DESC = "DS3407";        

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeReport" /> class.
        /// </summary>
        public BarcodeReport()
        {
            // Construction never throws: any failure while loading the lookup tables, parameter
            // barcode table or report resources is logged and swallowed, leaving a partly
            // initialised report.
            try
            {
                // Keys are the string form of a page-layout list index and values are the barcode
                // count for that choice, e.g. index "2" means 4 barcodes per page. Keys must stay
                // unique because Dictionary.Add throws on a duplicate.
                tblBarcodesPerPage.Add("0", "1");
                tblBarcodesPerPage.Add("1", "2");
                tblBarcodesPerPage.Add("2", "4");
                tblBarcodesPerPage.Add("3", "6");
                tblBarcodesPerPage.Add("4", "8");
                tblBarcodesPerPage.Add("5", BARCODES_PER_PAGE_10);
                tblBarcodesPerPage.Add("6", BARCODES_PER_PAGE_12);
                tblBarcodesPerPage.Add("7", BARCODES_PER_PAGE_14);
                tblBarcodesPerPage.Add("8", BARCODES_PER_PAGE_16);

                // The order here is significant: the position of each description is the list
                // index later compared with BarcodeType.Type1D and BarcodeType.Type1DConcat in
                // SetBarcodeInfo.
                tblBarcodeTypes.Add(BARCODE_TYPE_1D_DESC);
                tblBarcodeTypes.Add(BARCODE_TYPE_1D_CONCAT_DESC);
                tblBarcodeTypes.Add(BARCODE_TYPE_2D_PDF417_DESC);
                tblBarcodeTypes.Add(BARCODE_TYPE_2D_DATAMATRIX_DESC);

                // Each format key maps to a milSizeInfo pairing a size level (1 to 3) with its
                // display text; the first entry also carries the default marker text appended to
                // the small size.
                tblBarcodeFormats.Add("0", new milSizeInfo(1, MIL_SIZE_SMALL + MIL_SIZE_DEFAULT));
                tblBarcodeFormats.Add("1", new milSizeInfo(2, MIL_SIZE_MEDIUM));
                tblBarcodeFormats.Add("2", new milSizeInfo(3, MIL_SIZE_LARGE));

                // The parameter barcode table is loaded before the report resources and
                // InitBarcodeReport, so the later lookups of barcode suffixes have data to use.
                ParamBarcodes.LoadParamBarcodeTable();

                LoadReportResources(GlobalEnumerations.ReportTypes.Barcode, ref resourceInfoObj);

                InitBarcodeReport();
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Set by callers when the gathered data will not fit the 2D barcode capacity; nothing in
        /// this class reads or resets it.
        /// </summary>
        public bool Exceed2DbarcodeCapacity { get; set; }

        /// <summary>
        /// Initializes the barcode report.
        /// </summary>
        public void InitBarcodeReport()
        {
            // Resets the per-report state so one instance can be reused for another scanner; the
            // per-page count returns to DEFAULT_BARCODES_PERPAGE (4).
            try
            {
                InitReport();
                scannerObj = null;
                barcodeCount = 0;
                ConcatBarcodeNum = 0;
                includeCaptions = true;
                onlyChangedParams = false;
                startsWithSetDefaults = true;
                EraseAllRulesAdded = false;
                DisableAllRuleSetsAdded = false;

                // Clearing this lets 2D generation start again from the first barcode on the next
                // run.
                Gen2DComplete = false;

                displayPrefix = false;
                displaySuffix1 = false;
                displaySuffix2 = false;

                // These flags are set again later in SetBarcodeInfo; clearing them here keeps a
                // previous scanner's DL parsing, scripting or PLI buffer out of a new report.
                ProcessDLParsingBuffer = false;
                ProcessFlexiScriptBuffer = false;
                ProcessPLIBuffer = false;
                barcodesPerPage = DEFAULT_BARCODES_PERPAGE;
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Sets the barcode information.
        /// </summary>
        /// <param name="ScannerObj">The scanner object.</param>
        public void SetBarcodeInfo(Scanner ScannerObj, int BarcodeTypeListIndex)
        {
            // Builds the full ordered list of programming entries for one scanner. Entries come
            // out in the order they are added: enable-reading, set defaults, grouped parameters,
            // config name, custom defaults, trailing params, disable-reading, notes, scan tones,
            // firmware and models.
            try
            {
                // A null scanner leaves all previous report state untouched, including the cached
                // parameter tables.
                if (ScannerObj == null)
                {
                    return;
                }

                scannerObj = ScannerObj;
                // The line list and barcode tables are cleared first so entries from an earlier
                // scanner are not appended to this one.
                scannerInfoObj.ClearLineList();
                ConfigParamBarcodes.Clear();
                AppendLastParamBarcodesList.Clear();
                TotalElementHeight = 0;

                // The height is fixed before any parameter is added because AddParam receives
                // barcodeGenerator and may render with its current settings.
                barcodeGenerator.BarcodeHeight = GetScaledBarcodeHeight();

                // Code128MilSize is written back to the field, so each call can only hold it at or
                // below the page limit; it never grows back within this instance.
                Code128MilSize = ScaleDefaultBarcodeMilWidth(Code128MilSize);
                // Resolution is 960 divided by the mil width, e.g. 960 / 11 = 87.27, truncated to
                // 87; a smaller mil width gives a higher resolution. A zero mil width would give
                // infinity, and the cast to int would not yield a usable value.
                barcodeGenerator.Resolution = (int)(960 / (double)Code128MilSize);

                // The enable-reading barcode must come first so the scanner accepts the parameter
                // barcodes that follow.
                if (firstBarcodeEnableReading)
                {
                    // summaryRptInfo is dereferenced here and below without a null check; it must
                    // be set before this method runs, or the call throws and is only logged.
                    scannerInfoObj.AddParam(reportResources[RES_ID_ENABLE_PARAM_BARCODE_TITLE], " ", "1",
                        GlobalEnumerations.SystemSetupBarcodeSuffixIDs.EnableParamBarcode.GetHashCode().ToString(CultureInfo.InvariantCulture), GlobalEnumerations.NGParaDataType.Boolean, ParamGroup.Start, "", false, summaryRptInfo.ScannerName, true, barcodeGenerator);

                }

                // Set Start defaults barcodes
                if (startsWithSetDefaults)
                {
                    // && binds tighter than ||, so this reads (scanner is not RSM2) or (default
                    // type is SetDefaults). A non-RSM2 scanner always gets Set Defaults; an RSM2
                    // scanner gets Set Factory Defaults unless SetDefaults was chosen.
                    bool isSetDefault = scannerObj != null && !scannerObj.IsRSM2 || defaultType == GlobalEnumerations.BarcodeProgrammingDefaultTypes.SetDefaults;
                    string title = isSetDefault ? Properties.NGReportGenRes.SetDefaults : Properties.NGReportGenRes.SetFactoryDefaults;
                    string suffix = isSetDefault ? GlobalEnumerations.SystemSetupBarcodeSuffixIDs.SetDefaults.GetHashCode().ToString(CultureInfo.InvariantCulture) : GlobalEnumerations.SystemSetupBarcodeSuffixIDs.SetFactoryDefaults.GetHashCode().ToString();

                    scannerInfoObj.AddParam(
                        title,
                        " ", // no prefix bytes
                        "1", // enumerated value of 1
                        suffix,
                        GlobalEnumerations.NGParaDataType.Boolean, // true condition,
                        ParamGroup.Start, // reporting all info in Options
                        "", // no change in value
                        false, // do not display Scanner name
                        summaryRptInfo.ScannerName, // report scanner type
                        true, // reporting only parameters one unit of scanner supports
                        barcodeGenerator);
                }

                // The report groups must be loaded before raw groups are merged into
                // SupportedReportGroups below.
                GetReportParamGroups();
                var systemGrp = new KeyValuePair<string, ReportParamGroup>();

                // Every group not already known shares order 8, which places it after decoder
                // setup. "ROOT" is excluded because it holds the special parameters handled
                // separately.
                int orderID = 8; // Get Misc parameters to be ordered after decoder setup

                foreach (string grp in scannerObj.RawParameterGroups.Keys)
                {
                    // The name is compared in upper case here, but "root" is looked up in lower
                    // case elsewhere, so the raw group key is expected to be exactly "root".
                    if (!SupportedReportGroups.ContainsKey(grp) && grp.ToUpper() != "ROOT")
                    {
                        var rg = new ReportParamGroup(orderID, grp, scannerObj.RawParameterGroups[grp].Title);                        
                        SupportedReportGroups.Add(grp, rg);
                    }
                }

                var generalGrp = new KeyValuePair<string, ReportParamGroup>();
                // GENERAL is removed and re-appended with order 7, so it is enumerated last among
                // the groups whatever its original position.
                int systemOrderID = 7;
                bool hasSystemGroup = false;
                if (SupportedReportGroups.ContainsKey("GENERAL"))
                {                   
                    generalGrp = new KeyValuePair<string, ReportParamGroup>("GENERAL", new ReportParamGroup(systemOrderID, "GENERAL", SupportedReportGroups["GENERAL"].GroupDesc));                                                            
                    SupportedReportGroups.Remove("GENERAL");
                    hasSystemGroup = true;                    
                }
                // Concat is lazy and reads the dictionary while iterating, so
                // SupportedReportGroups must not be changed inside this loop.
                foreach (var grpKeyVal in hasSystemGroup ? SupportedReportGroups.Concat(new[] { generalGrp }) : SupportedReportGroups)
                {
                    if (grpKeyVal.Value.GroupID == (int)ParamGroup.Cable)
                    {
                        if (!imageSettingsReport)
                        {
                            LoadScannerCableConnections(ref scannerInfoObj, scannerObj, onlyChangedParams, ParamGroup.Cable, grpKeyVal.Value.GroupName, grpKeyVal.Value.GroupDesc, summaryRptInfo.ScannerName, true, barcodeGenerator);
                        }

                        // In a cable report the cable group becomes the group used for the config
                        // name and trailing parameter barcodes.
                        if (cableConnectionReport)
                        {
                            systemGrp = grpKeyVal;
                        }
                    }
                    else if (grpKeyVal.Value.GroupID == (int)ParamGroup.Options)
                    {
                        if (scannerObj.IsPLISupported && scannerObj.PliParameterCat != null)
                        {
                            // This is equivalent to (not onlyChangedParams or PLI is not default):
                            // PLI is skipped only when reporting changes and PLI is unchanged.
                            if ((onlyChangedParams && !scannerObj.PliParameterCat.IsDefault) || !onlyChangedParams)
                            {
                               LoadScannerPLIParams(ref scannerInfoObj, scannerObj, Properties.NGReportGenRes.PLI_SubGroupBarcodeReport);
                            }
                        }                                         
                        
                        // Option parameters are loaded after the PLI entries, so the PLI barcodes
                        // appear at the start of the Options group.
                        LoadScannerParameters(ref scannerInfoObj, scannerObj, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator, (ParamGroup)grpKeyVal.Value.GroupID, grpKeyVal.Value.GroupName, grpKeyVal.Value.GroupDesc);
                    }
                    else if (grpKeyVal.Value.GroupID == (int)ParamGroup.DataOptions)
                    {
                        // "root" is checked on ScannerObj (the argument), which is the same object
                        // as scannerObj here.
                        if (ScannerObj.RawParameterGroups.ContainsKey("root"))
                        {                            
                            Parameter param;                            

                            if ((scannerObj.RawParameterDictionary.ContainsKey("646")))
                            {
                                param = scannerObj.RawParameterDictionary["646"];                                
                                if (onlyChangedParams)
                                {
                                    if (!scannerObj.DLParsingParameterCat.IsDefault)
                                    {
                                        // When reporting only changes, DL parsing barcodes are
                                        // added only if its category differs from defaults.
                                        // DLParsingParameterCat must not be null in either branch.
                                        LoadDLParsingParams(ref scannerInfoObj, scannerObj, ParamGroup.DLP.ToString(), true);
                                    }
                                }
                                else
                                {
                                    LoadDLParsingParams(ref scannerInfoObj, scannerObj, ParamGroup.DLP.ToString(), true);
                                }
                            }

                            if ((scannerObj.RawParameterDictionary.ContainsKey("645")))
                            {   
                                param = scannerObj.RawParameterDictionary["645"];
                                // Attribute 645 is added only when its value differs from the
                                // default, in both report modes.
                                if (param.CurrentValue.Value != param.DefaultValue.Value)
                                {
                                    scannerInfoObj.AddParam(param, ParamGroup.OtherSettings, "", onlyChangedParams, scannerObj.Family, true, barcodeGenerator);
                                }                                    
                            }                                                        
                        }
                    }
                    else if (grpKeyVal.Value.GroupID == (int)ParamGroup.FlexiScript)
                    {
                        // Scripting rules are left out of cable and image settings reports
                        // entirely.
                        if (!cableConnectionReport && !imageSettingsReport)
                        {
                            string scriptingHeader = Properties.NGReportGenRes.ModifyData + " " + Properties.NGReportGenRes.ScriptingCapabilities_ReportHeader;

                            // ADF rules are loaded before MDF or UDI, so they appear first under
                            // scripting.
                            if (scannerObj.ADFParameterCat != null)
                            {
                                LoadScannerADFParams(ref scannerInfoObj, scannerObj, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator, false);
                            }

                            // MDF is emitted when its category is valid and differs from either
                            // its default or its PS default. Attributes 880 and 881 are then
                            // indexed directly and must exist, or a KeyNotFoundException aborts
                            // the rest of the report build.
                            if (scannerObj.IsMDFSupported && scannerObj.MDFParameterCat != null && scannerObj.MDFParameterCat.IsValid &&
                                ((!scannerObj.MDFParameterCat.IsDefault) ||
                                (!scannerObj.MDFParameterCat.IsPSDefault())))
                            {                                
                                Parameter param = scannerObj.RawParameterDictionary["880"];

                                // In this and the similar checks below, the condition is true for
                                // every parameter when not reporting changes, and only for values
                                // off their default when reporting changes.
                                if ((onlyChangedParams && param.CurrentValue.Value != param.DefaultValue.Value) || !onlyChangedParams)
                                {                                        
                                    scannerInfoObj.AddConfigNameParam(param, ParamGroup.FlexiScript, scriptingHeader, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator);
                                }

                                param = scannerObj.RawParameterDictionary["881"];

                                if ((onlyChangedParams && param.CurrentValue.Value != param.DefaultValue.Value) || !onlyChangedParams)
                                {
                                    scannerInfoObj.AddConfigNameParam(param, ParamGroup.FlexiScript, scriptingHeader, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator);
                                }

                                // ToList takes a snapshot of the rule sets before the loop adds
                                // parameters.
                                foreach (MDFRuleSet rs in scannerObj.MDFParameterCat.RuleSets.Values.ToList())
                                {
                                    // Each rule set's AttributeID must be a key in
                                    // RawParameterDictionary, or the lookup throws.
                                    param = scannerObj.RawParameterDictionary[rs.AttributeID];

                                    if (onlyChangedParams && param.CurrentValue.Value != param.DefaultValue.Value || !onlyChangedParams)
                                    {                                            
                                        scannerInfoObj.AddConfigNameParam(param, ParamGroup.FlexiScript, scriptingHeader, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator);
                                    }
                                }

                                if ((onlyChangedParams && !scannerObj.MDFParameterCat.IsDefault) || !onlyChangedParams)
                                {
                                    LoadScannerMDFParams(ref scannerInfoObj, scannerObj, true);                                        
                                }
                            }//end of if (scannerObj.IsMDFSupported && scannerObj.MDFParameterCat != null)
                            else if (scannerObj.IsUDISupported && scannerObj.UdiParameterCat != null && !scannerObj.UdiParameterCat.IsDefault)
                            {
                                Parameter parameter = scannerObj.RawParameterDictionary["880"];

                                if (onlyChangedParams && parameter.CurrentValue.Value != parameter.DefaultValue.Value || !onlyChangedParams)
                                {
                                    scannerInfoObj.AddConfigNameParam(parameter, ParamGroup.FlexiScript, scriptingHeader, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator);
                                }

                                // In changes-only mode only enabled standards are listed, without
                                // Distinct; otherwise every standard's attribute is listed once.
                                // Duplicate enabled attribute IDs would add the same barcode
                                // twice.
                                List<string> parsingAttrIDs = (onlyChangedParams) ? scannerObj.UdiParameterCat.ParsingStandards.Values.Where(o => o.IsEnabled == true).Select(o => o.AttributeID).ToList() : scannerObj.UdiParameterCat.ParsingStandards.Values.Select(o => o.AttributeID).Distinct().ToList();

                                foreach (string attrId in parsingAttrIDs)
                                {
                                    parameter = scannerObj.RawParameterDictionary[attrId];

                                    if (onlyChangedParams && parameter.CurrentValue.Value != parameter.DefaultValue.Value || !onlyChangedParams)
                                    {
                                        scannerInfoObj.AddConfigNameParam(parameter, ParamGroup.FlexiScript, scriptingHeader, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator);
                                    }
                                }
                                
                                // Attribute 881 is added only when attribute 2373 is among the
                                // listed IDs. Unlike the other entries it uses AddParam and checks
                                // that the key exists first.
                                if (parsingAttrIDs.Contains("2373") && scannerObj.RawParameterDictionary.ContainsKey("881"))
                                {
                                    Parameter param = scannerObj.RawParameterDictionary["881"];
                                    scannerInfoObj.AddParam(param, ParamGroup.FlexiScript, scriptingHeader, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator);
                                }

                                // UdiParameterCat is already known to be non-default here, so this
                                // condition is always true.
                                if ((onlyChangedParams && !scannerObj.UdiParameterCat.IsDefault) || !onlyChangedParams)
                                {
                                    LoadUDIParsingParams(ref scannerInfoObj, scannerObj, Properties.NGReportGenRes.ModifyData, true, ParamGroup.UDI, ParamSubCategory.UDI);
                                }
                            }
                        } // end of if (!cableConnectionReport && !imageSettingsReport)
                    }
                    else if (!cableConnectionReport)
                    {
                        // An image settings report keeps only the Image group and ignores all
                        // others.
                        if (imageSettingsReport)
                        {
                            if (grpKeyVal.Value.GroupID == (int)ParamGroup.Image)
                            {
                                LoadScannerParameters(ref scannerInfoObj, scannerObj, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator, (ParamGroup)grpKeyVal.Value.GroupID, grpKeyVal.Value.GroupName, grpKeyVal.Value.GroupDesc);
                                systemGrp = grpKeyVal;
                            }
                        }
                        else
                        {                            
                            // The 1D and 1D concat types pass the barcode type on to the loader.
                            // Both branches clear the scan tone list first, so only the tones from
                            // the last group loaded remain for LoadScanToneList.
                            if (BarcodeTypeListIndex == (int)EvraLin.BarcodeType.Type1D || BarcodeTypeListIndex == (int)EvraLin.BarcodeType.Type1DConcat)
                            {
                                scannerInfoObj.ScanToneList.Clear();
                                LoadScannerParameters(ref scannerInfoObj, scannerObj, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator, (ParamGroup)grpKeyVal.Value.GroupID, grpKeyVal.Value.GroupName, grpKeyVal.Value.GroupDesc, (BarcodeType)BarcodeTypeListIndex);
                            }
                            else
                            {
                                scannerInfoObj.ScanToneList.Clear();
                                LoadScannerParameters(ref scannerInfoObj, scannerObj, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator, (ParamGroup)grpKeyVal.Value.GroupID, grpKeyVal.Value.GroupName, grpKeyVal.Value.GroupDesc);
                            }

                            // systemGrp ends up as the last group enumerated, which is GENERAL
                            // when it exists because it was appended last.
                            systemGrp = grpKeyVal;
                        }
                    }
                }                
                // If no group ever set systemGrp, its Value is null and reading GroupID throws.
                // The exception is logged and all later entries are skipped.
                if (!imageSettingsReport)
                {
                    LoadScannerConfigName(ref scannerInfoObj, scannerObj, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator, (ParamGroup)systemGrp.Value.GroupID, systemGrp.Value.GroupName, systemGrp.Value.GroupDesc);
                }

                if (scannerObj.ConfigOptionsDictionary != null)
                {
                    // The custom defaults barcode is added only when that option's current value
                    // is exactly the string "1".
                    if (scannerObj.ConfigOptionsDictionary.ContainsKey(ParamBarcodes.CUSTOM_DEFAULTS_PARAM_ID) && scannerObj.ConfigOptionsDictionary[ParamBarcodes.CUSTOM_DEFAULTS_PARAM_ID].CurrentValue.Value == "1")
                    {
                        scannerInfoObj.AddParam(
                        Properties.NGReportGenRes.CustomDefaults,
                        " ", // no prefix bytes
                        "1", // enumerated value of 1
                        GlobalEnumerations.SystemSetupBarcodeSuffixIDs.SetCustomDefaults.GetHashCode().ToString(CultureInfo.InvariantCulture),
                        GlobalEnumerations.NGParaDataType.Boolean, // true condition,
                        ParamGroup.Start, // reporting all info in Options
                        "", // no change in value
                        false, // do not display Scanner name
                        summaryRptInfo.ScannerName, // report names info type
                        true, // reporting only parameters one unit of scanner supports
                        barcodeGenerator);
                    }                    
                    // Trailing parameter barcodes are listed after custom defaults, so they are
                    // applied after the defaults are restored.
                    LoadLastScannerParamList(ref scannerInfoObj, scannerObj, onlyChangedParams, summaryRptInfo.ScannerName, true, barcodeGenerator, (ParamGroup)systemGrp.Value.GroupID, systemGrp.Value.GroupName, systemGrp.Value.GroupDesc);
                }

                // Set End defaults barcodes
                if (lastBarcodeDisableReading)
                {
                    scannerInfoObj.AddParam(reportResources[RES_ID_DISABLE_PARAM_BARCODE_TITLE], " ", "0",
                        GlobalEnumerations.SystemSetupBarcodeSuffixIDs.DisableParamBarcode.GetHashCode().ToString(CultureInfo.InvariantCulture), GlobalEnumerations.NGParaDataType.Boolean, ParamGroup.Start, "", false, summaryRptInfo.ScannerName, true, barcodeGenerator);
                }

                LoadNotes(ref scannerInfoObj, scannerObj, ParamGroup.NameNotes);                
                if ((BarcodeTypeListIndex == (int)EvraLin.BarcodeType.Type1D) || (BarcodeTypeListIndex == (int)EvraLin.BarcodeType.Type1DConcat))
                {
                    LoadScanToneList(ref scannerInfoObj);
                }

                // Load Firmware info
                LoadFirmwareList(ref scannerInfoObj, scannerObj, ParamGroup.FirmwareList);

                if (PrintAllScannerModels)
                {
                    LoadSupporterScannerModels(ref scannerInfoObj, scannerObj, ParamGroup.SupportedScannerModels);
                }

                // The count and data are read only after every entry has been added; adding
                // entries after this point would not reach ConfigParamBarcodes.
                barcodeCount = scannerInfoObj.GetCount;

                ConfigParamBarcodes = scannerInfoObj.getData();
                            
                // Get the DL Parsing Param to process DLParsingParameterList
                ProcessDLParsingBuffer = false;
                // SingleOrDefault throws if attribute 646 appears more than once under "root", and
                // a missing "root" key throws here.
                Parameter bufferParam = scannerObj.RawParameterGroups["root"].Parameters.Where(o => o.ID == "646").SingleOrDefault();
                if (bufferParam != null)
                {
                    if (onlyChangedParams)
                    {
                        // A null DLParsingParameterCat would throw here when reporting only
                        // changes.
                        if (!scannerObj.DLParsingParameterCat.IsDefault)
                        {
                            DLParsingParam = bufferParam;
                            ProcessDLParsingBuffer = true;
                        }
                    }
                    else
                    {
                        DLParsingParam = bufferParam;
                        ProcessDLParsingBuffer = true;
                    }
                }

                // Get the FlexiScript Param to process flexiScript config
                ProcessFlexiScriptBuffer = false;
                bufferParam = scannerObj.RawParameterGroups["root"].Parameters.Where(o => o.ID == "834").SingleOrDefault();
                if (bufferParam != null)
                {
                    if (onlyChangedParams)
                    {
                        // When reporting only changes, the script buffer is also processed if the
                        // MDF preferred symbol is valid even though the rules are default.
                        if ((scannerObj.MDFParameterCat != null && (!scannerObj.MDFParameterCat.IsDefault || scannerObj.MDFParameterCat.PreferredSymbol.IsValid)) ||                             
                            (scannerObj.UdiParameterCat != null && !scannerObj.UdiParameterCat.IsDefault))
                        {
                            FlexiScriptParam = bufferParam;
                            ProcessFlexiScriptBuffer = true;
                        }
                    }
                    else
                    {
                        FlexiScriptParam = bufferParam;
                        ProcessFlexiScriptBuffer = true;
                    }
                }

                // Get the PLIParam to process PLI Parameter
                ProcessPLIBuffer = false;
                bufferParam = scannerObj.RawParameterGroups["root"].Parameters.Where(o => o.ID == "2115").SingleOrDefault();
                if (bufferParam != null)
                {
                    // A null PLI category prevents PLI processing only in changes-only mode; in
                    // full mode attribute 2115 is always processed.
                    if ((onlyChangedParams && scannerObj.PliParameterCat != null && !scannerObj.PliParameterCat.IsDefault) || !onlyChangedParams)
                    {
                        PLIParam = bufferParam;
                        ProcessPLIBuffer = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }
        }

        /// <summary>
        /// Gets the height of the scaled barcode.
        /// </summary>
        /// <returns>The scaled barcode height.</returns>
        private int GetScaledBarcodeHeight()
        {
            // If the lookup fails, the height stays 0 and 0 is passed to the scaling.
            int height = 0;

            try
            {
                string barcodesPerPageStr = barcodesPerPage.ToString();

                // Landscape limits are stored under the count with an "L" suffix, e.g. 4 per page
                // landscape uses the key "4L".
                if (PageOrientation == PAGE_LANDSCAPE)
                {
                    barcodesPerPageStr += "L";
                }

                // When no limit is configured for this layout, 500 is the cap.
                int maxHeight = 500;

                if (maxBarcodeHeights.ContainsKey(barcodesPerPageStr))
                {
                    maxHeight = maxBarcodeHeights[barcodesPerPageStr];
                }

                // The configured height is clamped to the layout limit, e.g. 500 with a limit of
                // 300 gives 300, before mil scaling.
                if (barcodeMilHeight > maxHeight)
                {
                    height = maxHeight;
                }
                else
                {
                    height = barcodeMilHeight;
                }
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }

            return (int)GetMilSizeScale(height);
        }

        /// <summary>
        /// Scales the width of the barcode mil.
        /// </summary>
        /// <param name="inMilSize">Mil size of the scale.</param>
        /// <returns></returns>
        private int ScaleDefaultBarcodeMilWidth(int inMilSize)
        {
            // When no configured limit applies, the input mil size is returned unchanged; 11 is
            // never used in that case.
            int maxMilSize = 11;
            int milSize = inMilSize;

            try
            {
                // A landscape page with a single barcode has its own limit, checked before the
                // general landscape limit.
                if (PageOrientation == PAGE_LANDSCAPE && barcodesPerPage == 1)
                {
                    if (maxBarcodeMilSizes.ContainsKey("landscapeOneBarcode"))
                    {
                        maxMilSize = maxBarcodeMilSizes["landscapeOneBarcode"];

                        // The value is only clamped downward, e.g. an input of 15 with a limit of
                        // 13 gives 13, and an input of 10 stays 10.
                        if (inMilSize > maxMilSize)
                        {
                            milSize = maxMilSize;
                        }
                    }
                }
                else if (PageOrientation == PAGE_LANDSCAPE)
                {
                    if (maxBarcodeMilSizes.ContainsKey("landscape"))
                    {
                        maxMilSize = maxBarcodeMilSizes["landscape"];

                        if (inMilSize > maxMilSize)
                        {
                            milSize = maxMilSize;
                        }
                    }
                }
                else
                {
                    if (maxBarcodeMilSizes.ContainsKey("default"))
                    {
                        maxMilSize = maxBarcodeMilSizes["default"];

                        if (inMilSize > maxMilSize)
                        {
                            milSize = maxMilSize;
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                ReporterUtil.LogError(ex.ToString(), ex);
            }

            return milSize;
        }
    }
}
