/*
 * A WPF user control that previews, prints and saves scanner barcode, configuration, inventory,
 * statistics and training reports, with the report type given at construction choosing every
 * branch. Each constructor stores its one data source (a scanner, report config data, statistics
 * data or a barcode string) and then calls CreateBinder, which builds the NGPrint object held in
 * PrintBINDER, sets which option panels are shown, has ApplicationManager initialize the report
 * and binds PrintBINDER to the UI. When PrintBINDER raises its RefreshReport event, or the pairing
 * button is clicked, RefreshReport shows a wait page and starts a one-shot timer whose callback,
 * RefreshReportAsync, goes back to the UI thread, regenerates the report through
 * ApplicationManager and puts the result in docViewer. The GeneratingReport flag keeps two of
 * these passes from running at once. The button bar's print, save and cancel events each switch on
 * the same report type to pick the matching ApplicationManager call.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Xps.Packaging;
using System.IO;
using System.Windows.Markup;
using System.Printing;

using System.Windows.Controls;
using System.Windows.Input;

using MeltaLor;
using DorriLia;
using NGVendor;

namespace ZalvoFen
{
    public partial class BarCodePrintoutContent : UserControl
    {
        private const int TAB_MENU_CLOSE_HEIGHT = 18;
        private const int TAB_MENU_OPEN_HEIGHT = 170;

        #region Fields

        /// <summary>
        /// Copied into PrintBINDER.CableBasicReport, and only for PROGRAM_BARCODES. Only the two
        /// constructors that take basicCableRpt set it, and they do so before CreateBinder reads
        /// it; the other constructors leave it false.
        /// </summary>
        private bool basicCableReport = false;
        /// <summary>
        /// Set only by the constructor that takes the imageSettingsReport flag. When true,
        /// CreateBinder turns off PrintBINDER.BarcodeLayoutResetToDefaults and hides the
        /// erase-all-rules checkbox for PROGRAM_BARCODES.
        /// </summary>
        private bool imageSettingsReport = false;
        /// <summary>
        /// Set by SaveReport for PROGRAM_BARCODES just before it saves. RefreshReportAsync reads it
        /// to skip the DL, MDF/UDI and PLI warning dialogs, then clears it once the document is
        /// shown, so the flag stays true until the next PROGRAM_BARCODES refresh pass.
        /// </summary>
        private bool isSaveBarcodeReport = false;
        /// <summary>
        /// Default title sent through LoadDialogTitleValue when the control loads;
        /// PrintDialog_Loaded swaps in a DL or UDI parsing title for those two report types before
        /// raising the event.
        /// </summary>
        private string DialogTitle = Properties.ZalvoFenRes.PrintSingle;
        /// <summary>
        /// CreateBinder first puts the Word caption on the save button and then switches to the CSV
        /// caption for the activity, inventory and TEST_REPORT types, whose SaveReport branches
        /// write CSV files.
        /// </summary>
        private string SaveWordButtonCaption = Properties.ZalvoFenRes.SaveAsMsWord202;
        private string SaveCSVButtonCaption = Properties.ZalvoFenRes.SaveToCsv162;
        private string SaveReportTitle = Properties.ZalvoFenRes.Report64;
        /// <summary>
        /// Extension and filter pairs handed to NGCommonDialogs.SaveReport: the Word pair for
        /// document reports, the CSV pair for the activity, inventory and statistics exports.
        /// </summary>
        private string MSWordExtension = Properties.ZalvoFenRes.Rtf25;
        private string MSWordFilter = Properties.ZalvoFenRes.RichTextFormatRtf_Message561;
        private string CSVExtension = Properties.ZalvoFenRes.Csv24;
        private string CSVFilter = Properties.ZalvoFenRes.CsvCommaDelimited_Message881;

        /// <summary>
        /// The binding object for the preview: created in CreateBinder, set as gdPrint's
        /// DataContext, and passed by ref to each ApplicationManager initialize, refresh, print and
        /// save call. Because it goes by ref, any of those calls may replace the object the field
        /// refers to, so code reads PrintBINDER.Document or DocumentSequence only after the call
        /// returns.
        /// </summary>
        private NGPrint PrintBINDER;
        /// <summary>
        /// Start value for _DefaultPairingBarcode; it is only kept when the string constructor is
        /// given a type other than PAIRING, or when any other constructor is used.
        /// </summary>
        private const string DEFAULT_PAIRING_VALUE = "000000000000";
        /// <summary>
        /// Barcode text for the PAIRING, BATCH, QA, MAINTENANCE, TRAINING, CONTACTSCAN, NANO and
        /// similar types: InitPrint and RefreshReportAsync pass it to ApplicationManager for them.
        /// It changes in the string constructor for PAIRING and in btnGenPairingBarcode_Click, and
        /// CreateBinder copies it into txtPairingBarcode and, for several types, into
        /// PrintBINDER.PairingBarcode.
        /// </summary>
        private string _DefaultPairingBarcode = DEFAULT_PAIRING_VALUE;
        /// <summary>
        /// Barcode text from the string constructor for every type but PAIRING; the other
        /// constructors leave it empty. It feeds the SINGLEBARCODE, SELECTION, TRIGGER, comm,
        /// sample and mode-change reports and the SINGLEBARCODE and SELECTION save file names.
        /// </summary>
        private string _SingleBarcode = string.Empty;

        /// <summary>
        /// Data sources, of which each constructor fills only its own: the scanner constructors set
        /// _Scanner, the ReportConfigData constructor sets _ScannerConfigData, the statistics
        /// constructor sets _StatisticsData and _StatScanner, and the string constructor sets none.
        /// The report type decides which one is read, so the constructor must match it; for example
        /// SaveReport reads _Scanner.Family for SUMMARY_REPORT and _StatScanner.Model for
        /// TEST_REPORT.
        /// </summary>
        private Scanner _Scanner = null;
        private StatScanner _StatScanner = null;
        private ReportConfigData _ScannerConfigData = null;
        private StatisticsReportData _StatisticsData = null;
        /// <summary>
        /// Copied from StatisticsReportData.HideCSVSave; for TEST_REPORT CreateBinder collapses the
        /// save button when this is true and shows it otherwise.
        /// </summary>
        private bool _HideCSVOption = false;

        #endregion Fields

        #region Delegates

        public delegate void CloseDialogDelegate();
        private delegate void GenerateDocument(System.Windows.Documents.FixedDocument doc);
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        private delegate void UpdateUI(System.IO.MemoryStream doc);

        #endregion Delegates

        #region Event Handlers

        /// <summary>
        /// Raised by PrintDialog_Loaded with the title to show. Every constructor adds an empty
        /// anonymous handler, so the event has a subscriber from construction on and the host need
        /// not attach one.
        /// </summary>
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue = null;
        /// <summary>
        /// Raised by CancelPrint after the index reset; no default handler is added, so CancelPrint
        /// checks it for null first.
        /// </summary>
        public event CloseDialogDelegate CloseDialog = null;
      
        #endregion

        #region Properties

        private object dialogWindowObject = null;

        public object DialogWindowObject
        {
            get { return dialogWindowObject; }
            set { dialogWindowObject = value; }
        }

        /// <summary>
        /// Gets or sets the report type.
        /// </summary>
        /// <value>The type of the barcode report.</value>
        public GlobalEnumerations.ReportTypes BarcodeReportType
        {
            get { return _BarcodeReportType; }
            set { _BarcodeReportType = value; }
        }
        /// <summary>
        /// Backing field read by every switch in the class. Constructors set it before
        /// CreateBinder, so changing BarcodeReportType afterwards changes which print, save and
        /// refresh branch runs but not the panels or the binder setup chosen at construction.
        /// </summary>
        private GlobalEnumerations.ReportTypes _BarcodeReportType;

        #endregion

        #region ADF Training Properties

        /// <summary>
        /// The string constructor sets this to its barcode whatever the type; only ADFTRAINING
        /// reads it, in InitPrint and RefreshReportAsync. A value set after construction reaches
        /// only refreshes that run after it, because InitPrint has already used the old one.
        /// </summary>
        public string ADFTrainingReportName { get; set; } = string.Empty;
        #endregion

        #region For Report Display
        System.Windows.Documents.FixedDocument doc = new System.Windows.Documents.FixedDocument();
        System.Windows.Documents.FixedDocument ReportDoc = new System.Windows.Documents.FixedDocument();
        /// <summary>
        /// Page that RefreshReport puts in docViewer while a report is generated. The scanner
        /// constructors and the statistics constructor create it from rptObj; the ReportConfigData
        /// and string constructors leave it null, so for those RefreshReport clears the viewer
        /// instead of showing a wait page.
        /// </summary>
        FixedDocument waitMsgDoc = null;
        /// <summary>
        /// Holds the one-shot timer made by RefreshReport, keeping a reference to it until it
        /// fires; each newly scheduled refresh replaces it.
        /// </summary>
        System.Threading.Timer rptTimer = null;
        /// <summary>
        /// True from the moment RefreshReport schedules a pass until RefreshReportAsync or
        /// OnReportUpdate finishes. While true, RefreshReport still shows the wait page but
        /// schedules nothing, so the pass already queued is the one that replaces that page.
        /// </summary>
        bool GeneratingReport = false;

        /// <summary>
        /// In the shown code this report object only supplies the wait-message page; the real
        /// reports come from ApplicationManager.BarcodeReportObj.
        /// </summary>
        EvraLin.Report rptObj = new EvraLin.Report();

        /// <summary>
        /// Backing fields for the four tab-visibility properties, all starting Collapsed; the
        /// setters push each value to the matching NGReportTabMenu or pairing-panel element.
        /// </summary>
        private System.Windows.Visibility _ConfigSummaryTab = System.Windows.Visibility.Collapsed;
        private System.Windows.Visibility _BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
        private System.Windows.Visibility _PageSettingsTab = System.Windows.Visibility.Collapsed;
        private System.Windows.Visibility _PairingTab = System.Windows.Visibility.Collapsed;


        #endregion For Report Display

        #region Functions

        //! New Constructor call from NGStagingReport.cs
        public BarCodePrintoutContent(Scanner ScannerObj, GlobalEnumerations.ReportTypes ReportType,bool basicCableRpt)
        {
            // The wait cursor set here stays until RefreshReportAsync or OnReportUpdate puts the
            // arrow back after the first preview. InitializeComponent must run before
            // GenerateEventHandlers and CreateBinder, because both touch named XAML elements such
            // as ucPrintButtonBar, NGReportTabMenu and docViewer.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _Scanner = ScannerObj;
            _BarcodeReportType = ReportType;
            InitializeComponent();
            GenerateEventHandlers();
            // An empty handler, so PrintDialog_Loaded finds the event non-null even if the host
            // never subscribes.
            LoadDialogTitleValue += new LoadDialogTitleValueDelegate(delegate(string TitleValue) { });
            basicCableReport = basicCableRpt;
            CreateBinder();
            // Assigned after CreateBinder, whose InitPrint already calls RefreshReport; the first
            // refresh from this constructor therefore has no wait page to show, and only later
            // refreshes display it.
            waitMsgDoc = rptObj.GenerateWaitMessageReport();
            //disable the context menu for the preview tab
            this.docViewer.ContextMenu.IsEnabled = false;
        }

        //! New Constructor call from NGBarcodeReport.cs, added imageSettingsReport flag 
        public BarCodePrintoutContent(Scanner ScannerObj, GlobalEnumerations.ReportTypes ReportType,bool basicCableRpt, bool imageSettingsReport)
        {
            // Same sequence as the constructor above, plus the imageSettingsReport flag, which is
            // stored before CreateBinder because CreateBinder reads it for PROGRAM_BARCODES.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _Scanner = ScannerObj;
            _BarcodeReportType = ReportType;
            InitializeComponent();
            GenerateEventHandlers();
            LoadDialogTitleValue += new LoadDialogTitleValueDelegate(delegate(string TitleValue) { });
            basicCableReport = basicCableRpt;
            this.imageSettingsReport = imageSettingsReport;  
            CreateBinder();
            waitMsgDoc = rptObj.GenerateWaitMessageReport();
            //disable the context menu for the preview tab
            this.docViewer.ContextMenu.IsEnabled = false;
        }

        public BarCodePrintoutContent(Scanner ScannerObj, GlobalEnumerations.ReportTypes ReportType)
        {
            // Scanner constructor without the cable and image-settings flags, so both stay false.
            // Here waitMsgDoc is built before CreateBinder, so even the first refresh shows the
            // wait page.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _Scanner = ScannerObj;
            _BarcodeReportType = ReportType;
            InitializeComponent();
            waitMsgDoc = rptObj.GenerateWaitMessageReport();
            GenerateEventHandlers();
            LoadDialogTitleValue += new LoadDialogTitleValueDelegate(delegate(string TitleValue) { });
            CreateBinder();
        }

        public BarCodePrintoutContent(ReportConfigData scannerConfigData, GlobalEnumerations.ReportTypes ReportType)
        {
            // Used by the activity, inventory and data-view reports, whose refresh and save
            // branches read _ScannerConfigData. _Scanner stays null, so InitPrint skips the
            // Bluetooth check and the scanner-guarded initializations, and waitMsgDoc stays null.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _ScannerConfigData = scannerConfigData;
            _BarcodeReportType = ReportType;
            InitializeComponent();
            GenerateEventHandlers();
            LoadDialogTitleValue += new LoadDialogTitleValueDelegate(delegate(string TitleValue) { });
            CreateBinder();
        }

        public BarCodePrintoutContent(StatisticsReportData statData, GlobalEnumerations.ReportTypes ReportType)
        {
            // statData is dereferenced at once for StatScanner and HideCSVSave, so it must not be
            // null. _HideCSVOption is set before CreateBinder, which uses it to show or collapse
            // the save button for TEST_REPORT.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _StatisticsData = statData;
            _BarcodeReportType = ReportType;
            _StatScanner = statData.StatScanner;
            _HideCSVOption = statData.HideCSVSave;
            InitializeComponent();
            GenerateEventHandlers();
            LoadDialogTitleValue += new LoadDialogTitleValueDelegate(delegate(string TitleValue) { });
            waitMsgDoc = rptObj.GenerateWaitMessageReport();
            CreateBinder();
        }

        //Constructor for print summary, passing barcode
        public BarCodePrintoutContent(string Barcode, GlobalEnumerations.ReportTypes ReportType)
        {
            // Routes the barcode by type: ("ABC", PAIRING) gives _DefaultPairingBarcode "ABC" with
            // _SingleBarcode left empty, while ("ABC", TRIGGER_BAR) gives _SingleBarcode "ABC" and
            // leaves _DefaultPairingBarcode at its default. In both cases ADFTrainingReportName
            // becomes "ABC".
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            if (ReportType == GlobalEnumerations.ReportTypes.PAIRING)
            {
                _DefaultPairingBarcode = Barcode;
            }
            else 
            {
                _SingleBarcode = Barcode;
            }
            ADFTrainingReportName = Barcode;
            _BarcodeReportType = ReportType;
            InitializeComponent();
            GenerateEventHandlers();
            LoadDialogTitleValue += new LoadDialogTitleValueDelegate(delegate(string TitleValue) { });
            CreateBinder();
        }

        /// <summary>
        /// Each constructor calls this exactly once, so the Loaded handler and the three button-bar
        /// handlers are attached once per instance.
        /// </summary>
        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(PrintDialog_Loaded);
            this.ucPrintButtonBar.PrintReport += new BarCodePrintoutButtonBar.PrintReportDelegate(PrintReport);
            this.ucPrintButtonBar.SaveReport += new BarCodePrintoutButtonBar.SaveReportDelegate(SaveReport);
            this.ucPrintButtonBar.CancelPrint += new BarCodePrintoutButtonBar.CancelPrintDelegate(CancelPrint);
            
        }

        private void ucNavigation_MoveLast()
        {
        }


        private void ucNavigation_MoveNext()
        {
        }

        private void ucNavigation_MovePrevious()
        {
        }

        private void ucNavigation_MoveFirst()
        {
        }

        /// <summary>
        /// Sends the current report to a printer. Most types hand PrintBINDER to an
        /// ApplicationManager print method named for the report; the fixed sheets print straight
        /// from docViewer; TEST_REPORT runs its own print dialog. A type matching no case does
        /// nothing.
        /// </summary>
        private void PrintReport()
        {
            ApplicationManager appMgr = ApplicationManager.GetManager();
            switch (_BarcodeReportType)
            {
                case GlobalEnumerations.ReportTypes.PROGRAM_BARCODES:
                    // Only the programming-barcode print takes the view type currently chosen in
                    // the tab menu.
                    int viewType = this.NGReportTabMenu.GetSelectedViewType();
                    appMgr.PrintBarcodeReport(_Scanner, viewType, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SUMMARY_REPORT:
                    appMgr.PrintSummaryBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SYNC_REPORT:
                    appMgr.PrintMigrationBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.ACTIVITY_REPORT:
                    appMgr.PrintStagingReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.INVENTORY_REPORT:
                    appMgr.PrintStagingScannerListReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.ONLINE_INVENTORY_REPORT:
                    appMgr.PrintOnlineStagingScannerListReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.OFFLINE_INVENTORY_REPORT:
                    appMgr.PrintOfflineStagingScannerListReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_USB_COMM:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_RS232_COMM:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_REBOOT:
                case GlobalEnumerations.ReportTypes.BATCH_REPORT:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.PAIRING:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.TRIGGER_BAR:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.TRIGGER_SELECTION_BAR:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.QA_REPORT:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.MAINTENANCE_REPORT:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.TRAINING_CARD:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SINGLEBARCODE_REPORT:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SELECTION_BARCODE_REPORT:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.TRAINING_REPORT:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.CONTACTSCAN_RPT:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.NANO_REPORT:
                    appMgr.PrintSingleBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.DATAVIEW_REPORT:
                    appMgr.PrintDataViewReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.OPERATINGBARCODE:
                case GlobalEnumerations.ReportTypes.ADFTRAINING:
                case GlobalEnumerations.ReportTypes.ADFTRAININGCAP:
                case GlobalEnumerations.ReportTypes.FAQTRAINING:
                case GlobalEnumerations.ReportTypes.BIOPTICTRAINING:
                case GlobalEnumerations.ReportTypes.BATTERYTRAINING:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_FACTORY_DEFAULTS:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_TROUBLESHOOT:
                case GlobalEnumerations.ReportTypes.SAMPLE_BARCODE_REPORT:
                case GlobalEnumerations.ReportTypes.MODE_CHANGE_BARCODE_REPORT:
                case GlobalEnumerations.ReportTypes.MODE_CHANGE_BARCODE_REPORT_NONSNAPI:
                case GlobalEnumerations.ReportTypes.SMS_LOADING_INSTRUCTIONS_REPORT:
                case GlobalEnumerations.ReportTypes.BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST:
                    // These sheets are printed from what docViewer currently holds, through the
                    // viewer's own print command, rather than through an ApplicationManager
                    // method.
                    docViewer.Print();
                    break;
                case GlobalEnumerations.ReportTypes.SMS_REPORT:
                    appMgr.PrintSMSBarcodeReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.DL_PARSING_REPORT:
                    appMgr.PrintDLParsingReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.UDI_PARSING_REPORT:
                    appMgr.PrintUDIParsingReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.BIOPTICPRINT:
                    appMgr.PrintBiOpticReport(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.TEST_REPORT:
                    // Builds its own PrintDialog so it can preset the default queue, that queue's
                    // default ticket and an orientation from PrintBINDER.Landscape, and allow a
                    // user page range. Nothing prints unless ShowDialog returns true.
                    try
                    {
                        PrintDialog dialogBox = new PrintDialog();
                        dialogBox.PrintQueue = LocalPrintServer.GetDefaultPrintQueue();
                        dialogBox.PrintTicket = dialogBox.PrintQueue.DefaultPrintTicket;
                        dialogBox.PrintTicket.PageOrientation = PrintBINDER.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                        dialogBox.UserPageRangeEnabled = true;
                        if (dialogBox.ShowDialog() == true)
                        {
                            // The as-cast gives null when the viewer holds something other than a
                            // FixedDocument; the resulting exception lands in the catch below.
                            DocumentPaginator paginator = (docViewer.Document as FixedDocument).DocumentPaginator;
                            if (dialogBox.PageRangeSelection == System.Windows.Controls.PageRangeSelection.UserPages)
                            {
                                // When the user chose specific pages, the paginator is wrapped so
                                // only PageRange is sent; otherwise every page of the displayed
                                // document goes to the printer.
                                paginator = new PageRangeDocumentPaginator((docViewer.Document as FixedDocument).DocumentPaginator, dialogBox.PageRange);
                            }
                            dialogBox.PrintDocument(paginator, "");
                        }
                    }
                    catch (Exception)
                    {
                        docViewer.Print(); //fall back on the preview print if there is an exception when printing
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the current report to a file. Each branch builds a default file name, asks
        /// NGCommonDialogs.SaveReport for a path in a report folder with a Word or CSV extension
        /// and filter, and stops at once when that returns null. Otherwise it calls the
        /// ApplicationManager save method for the type. Types with no case, such as the fixed
        /// sheets whose save button CreateBinder hides, do nothing.
        /// </summary>
        private void SaveReport()
        {
            string saveFilename = null;

            // Cleared first so that a refresh run as part of saving does not show the 2D-capacity
            // warning, which RefreshReportAsync shows only when this flag is true.
            IsFromPrintReportFlow = false;

            ApplicationManager appMgr = ApplicationManager.GetManager();
            switch (_BarcodeReportType)
            {
                case GlobalEnumerations.ReportTypes.PROGRAM_BARCODES:

                    string barcodeFilename = Properties.ZalvoFenRes.ProgrammingBarcode408 + _Scanner.Family + "_" + _Scanner.ConfigName;

                    // A null path ends the branch through the break below, leaving PrintBINDER and
                    // isSaveBarcodeReport untouched.
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, barcodeFilename, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;
                    
                    int viewType = this.NGReportTabMenu.GetSelectedViewType();
                    // Marks the save so the next PROGRAM_BARCODES refresh pass skips its warning
                    // dialogs; that pass then clears the flag.
                    isSaveBarcodeReport = true;

                    // The report is rebuilt from the current PrintBINDER settings right before
                    // SaveBarcodeReport writes it.
                    appMgr.RefreshPrintDialog(_Scanner, ref PrintBINDER, false);
                    appMgr.SaveBarcodeReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.SUMMARY_REPORT:

                    string summaryFilename = Properties.ZalvoFenRes.ParameterSettings + _Scanner.Family + "_" + _Scanner.ConfigName;

                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, summaryFilename, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.RefreshSummaryReportPrintDialog(_Scanner, ref PrintBINDER);
                    appMgr.SaveSummaryReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.SYNC_REPORT:
                    string syncFilename = Properties.ZalvoFenRes.MigratedSettings + _Scanner.Family + "_" + _Scanner.ConfigName;

                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, syncFilename, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.RefreshMigrationReportPrintDialog(_Scanner, ref PrintBINDER);
                    appMgr.SaveMigrationReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.ACTIVITY_REPORT:
                    // "hh" is the 12-hour hour, so a report saved at 14:05:09 gets "02-05-09" as
                    // its time part. DateTime.Now is read separately for the date part and the
                    // time part.
                    string activityFilename = Properties.ZalvoFenRes.ActivityReport298 + System.DateTime.Now.ToString("yyyy.MM.dd") + "_" + System.DateTime.Now.ToString("hh-mm-ss");

                    // The activity and all three inventory reports go to ActivityReportPath as
                    // CSV, not to the general ReportPath.
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ActivityReportPath, activityFilename, CSVExtension, CSVFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveStagingReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.INVENTORY_REPORT:
                    string invenFilename = Properties.ZalvoFenRes.InventoryReport331 + System.DateTime.Now.ToString("yyyy.MM.dd") + "_" + System.DateTime.Now.ToString("hh-mm-ss");

                    saveFilename = NGCommonDialogs.SaveReport(Paths.ActivityReportPath, invenFilename, CSVExtension, CSVFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveStagingScannerListReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.ONLINE_INVENTORY_REPORT:
                    string onlineinvenFilename = Properties.ZalvoFenRes.InventoryReportOnli_Message645 + System.DateTime.Now.ToString("yyyy.MM.dd") + "_" + System.DateTime.Now.ToString("hh-mm-ss");

                    saveFilename = NGCommonDialogs.SaveReport(Paths.ActivityReportPath, onlineinvenFilename, CSVExtension, CSVFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveOnlineStagingScannerListReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.OFFLINE_INVENTORY_REPORT:
                    string offlineinvenFilename = Properties.ZalvoFenRes.InventoryReportOffl_Message660 + System.DateTime.Now.ToString("yyyy.MM.dd") + "_" + System.DateTime.Now.ToString("hh-mm-ss");

                    saveFilename = NGCommonDialogs.SaveReport(Paths.ActivityReportPath, offlineinvenFilename, CSVExtension, CSVFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveOfflineStagingScannerListReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_USB_COMM:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_RS232_COMM:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_REBOOT:
                case GlobalEnumerations.ReportTypes.BATCH_REPORT:
                    // These grouped single-barcode types all share one generic default name,
                    // SaveReportTitle, unlike the SINGLEBARCODE and SELECTION types, which build
                    // their name from the barcode.
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.PAIRING:
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;
                case GlobalEnumerations.ReportTypes.TRIGGER_BAR:
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;
                case GlobalEnumerations.ReportTypes.TRIGGER_SELECTION_BAR:
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;
                case GlobalEnumerations.ReportTypes.QA_REPORT:
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.MAINTENANCE_REPORT:
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.TRAINING_CARD:
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.TRAINING_REPORT:
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.CONTACTSCAN_RPT:
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.NANO_REPORT:
                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, SaveReportTitle, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSingleBarcodeReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.DATAVIEW_REPORT:
                    // Needs the ReportConfigData constructor, since the name comes from
                    // _ScannerConfigData.DataViewScannerObj; the file goes to DataViewReportPath.
                    string DataViewFilename = Properties.ZalvoFenRes.ValidationReport357 + 
                        _ScannerConfigData.DataViewScannerObj.Family + "_" + 
                        _ScannerConfigData.DataViewScannerObj.ConfigFileName + "_" + 
                        System.DateTime.Now.ToString("yyyy.MM.dd") + "_" + 
                        System.DateTime.Now.ToString("hh-mm-ss");

                    saveFilename = NGCommonDialogs.SaveReport(Paths.DataViewReportPath, DataViewFilename, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveDataViewReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.SMS_REPORT:

                    string somsFilename = Properties.ZalvoFenRes.SmsReport163 + _Scanner.ConfigName + "_" + System.DateTime.Now.ToString("yyyy.MM.dd") + "_" + System.DateTime.Now.ToString("hh-mm-ss");

                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, somsFilename, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveSMSReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.DL_PARSING_REPORT:

                    string dlFilename = Properties.ZalvoFenRes.DlParsingReport328 + _Scanner.Family + "_" + _Scanner.ConfigName;

                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, dlFilename, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;


                    appMgr.SaveDLParsingReport(saveFilename);

                    break;

                case GlobalEnumerations.ReportTypes.UDI_PARSING_REPORT:

                    // This name puts an extra "_" between the title and the family, unlike the DL
                    // parsing name above, which joins them directly.
                    string udiFilename = Properties.ZalvoFenRes.UDI_ReportTitle + "_" + _Scanner.Family + "_" + _Scanner.ConfigName;

                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, udiFilename, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveUDIParsingReport(saveFilename);

                    break;
                case GlobalEnumerations.ReportTypes.BIOPTICPRINT:
                    string bpFilename = Properties.ZalvoFenRes.FlashDriveReport355 + _Scanner.ConfigName + "_" + System.DateTime.Now.ToString("yyyy.MM.dd") + "_" + System.DateTime.Now.ToString("hh-mm-ss");

                    saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, bpFilename, MSWordExtension, MSWordFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.SaveBiOpticReport(saveFilename);
                    break;

                case GlobalEnumerations.ReportTypes.TEST_REPORT:
                    // Built from the statistics scanner's model, serial number and own TimeStamp
                    // rather than the current time, then followed by an extension read from the
                    // application settings node. CSVExtension and CSVFilter are handed to the
                    // dialog separately.
                    string statFilename = Properties.ZalvoFenRes.StatisticsCsv264 +
                        _StatScanner.Model + "_" +
                        _StatScanner.SerialNumber + "_" +
                        _StatScanner.TimeStamp.ToString("yyyy.MM.dd") + "_" +
                        _StatScanner.TimeStamp.ToString("hh-mm-ss") +
                        DorriLia.ApplicationManager.GetManager().Resources.GetSettingNode("/appconfig/settings/file/statistics-CSV/extension");

                    saveFilename = NGCommonDialogs.SaveReport(Paths.StatisticsPath, statFilename, CSVExtension, CSVFilter);
                    if (saveFilename == null)
                        break;

                    appMgr.ExportStatisticsToCSV(_StatScanner, saveFilename);
                    break;

                // The braces give this section its own scope, because a C# switch shares one scope
                // across sections and SELECTION_BARCODE_REPORT below declares the same local
                // names.
                case GlobalEnumerations.ReportTypes.SINGLEBARCODE_REPORT:
                    {
                        //We are going to fixed the Illegal characters like : backslash, forwardslash, etc. to dash -.
                        string saveWordFilename = "";
                        // When the barcode holds no invalid file-name character, it goes into the
                        // name unchanged. An empty barcode also passes and gives just the prefix
                        // and the extension.
                        if (_SingleBarcode.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) == -1)
                        {
                            saveWordFilename = VendorInfo.GetString(VendorInfo.StringKey.CompanyName) + Properties.ZalvoFenRes.K123Scan2TriggerBar_Message523 + _SingleBarcode + MSWordExtension;
                        }
                        else
                        {
                            string badCharacters = _SingleBarcode;

                            // Joins the invalid file-name and invalid path characters and replaces
                            // each one with "-". For example, on Windows "AB/12:3" becomes
                            // "AB-12-3".
                            string temp = new string(System.IO.Path.GetInvalidFileNameChars()) + new string(System.IO.Path.GetInvalidPathChars());
                            for (int charCount = 0; charCount < temp.Length; charCount++)
                            {
                                char badChar = temp[charCount];
                                badCharacters = badCharacters.Replace(badChar.ToString(), "-");
                            }
                            saveWordFilename = VendorInfo.GetString(VendorInfo.StringKey.CompanyName) + Properties.ZalvoFenRes.K123Scan2TriggerBar_Message523 + badCharacters + MSWordExtension;
                        }


                        // The suggested name already ends in MSWordExtension, and the same
                        // extension and filter are given to the dialog as well.
                        saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, saveWordFilename, MSWordExtension, MSWordFilter);
                        if (saveFilename == null)
                            break;

                        appMgr.SaveSingleBarcodeReport(saveFilename);
                        break;
                    }
                // Same naming and saving steps as SINGLEBARCODE_REPORT; only the report type
                // differs.
                case GlobalEnumerations.ReportTypes.SELECTION_BARCODE_REPORT:
                    {
                        string saveWordFilename = "";
                        if (_SingleBarcode.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) == -1)
                        {
                            saveWordFilename = VendorInfo.GetString(VendorInfo.StringKey.CompanyName) + Properties.ZalvoFenRes.K123Scan2TriggerBar_Message523 + _SingleBarcode + MSWordExtension;
                        }
                        else
                        {
                            string badCharacters = _SingleBarcode;
                            string temp = new string(System.IO.Path.GetInvalidFileNameChars()) + new string(System.IO.Path.GetInvalidPathChars());
                            for (int charCount = 0; charCount < temp.Length; charCount++)
                            {
                                char badChar = temp[charCount];
                                badCharacters = badCharacters.Replace(badChar.ToString(), "-");
                            }
                            saveWordFilename = VendorInfo.GetString(VendorInfo.StringKey.CompanyName) + Properties.ZalvoFenRes.K123Scan2TriggerBar_Message523 + badCharacters + MSWordExtension;
                        }


                        saveFilename = NGCommonDialogs.SaveReport(Paths.ReportPath, saveWordFilename, MSWordExtension, MSWordFilter);
                        if (saveFilename == null)
                            break;

                        appMgr.SaveSingleBarcodeReport(saveFilename);
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs when the button bar cancels. It clears the print-flow flag, resets the barcode-type
        /// index for programming barcodes and then asks the host to close through CloseDialog.
        /// </summary>
        private void CancelPrint()
        {
            IsFromPrintReportFlow = false;

            // Selects the last entry: with three barcode types the index becomes 2. With an empty
            // list, Count - 1 is -1, which the byte cast turns into 255 in the default unchecked
            // context.
            if (_BarcodeReportType == GlobalEnumerations.ReportTypes.PROGRAM_BARCODES)
                PrintBINDER.BarcodeTypeListIndex = (byte)(PrintBINDER.BarcodeTypeList.Count - 1);

            if (CloseDialog != null)
                CloseDialog();
        }

        /// <summary>
        /// Public form of the same index reset that CancelPrint does, for callers that need it
        /// without closing the dialog.
        /// </summary>
        public void SetIndexValue()
        {
            if (_BarcodeReportType == GlobalEnumerations.ReportTypes.PROGRAM_BARCODES)
                PrintBINDER.BarcodeTypeListIndex = (byte)(PrintBINDER.BarcodeTypeList.Count - 1);
        }

        /// <summary>
        /// Configures everything per report type. It creates PrintBINDER, fills its header fields,
        /// sets the four tab-visibility properties (whose setters drive NGReportTabMenu), shows or
        /// hides single menu controls and sets the save caption. Then it sets the page-setup
        /// margin, seeds the pairing text box, runs InitPrint, binds gdPrint and only then turns on
        /// auto refresh.
        /// </summary>
        private void CreateBinder()
        {
            // Default caption; the types that never set Content themselves keep the Word caption.
            this.ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;

            PrintBINDER = new NGPrint();
            PrintBINDER.BarcodeReportType = _BarcodeReportType;
            switch (_BarcodeReportType)
            {
                case GlobalEnumerations.ReportTypes.PROGRAM_BARCODES:

                    // The programming-barcode setup takes the plugin's name and picture for the
                    // report header and shows the barcode-format and page-setup panels together
                    // with both checkboxes.
                    PrintBINDER.ConfigName = _Scanner.Plugin.FullName;
                    PrintBINDER.HeaderImage = _Scanner.Plugin.Picture;
                    PrintBINDER.CableBasicReport = basicCableReport;
                    PrintBINDER.ImageSettingsReport = imageSettingsReport;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Visible;
                    this.NGReportTabMenu.chkPrintAllSkus.Visibility = System.Windows.Visibility.Visible;
                    // The image-settings form of the programming report keeps the layout from
                    // being reset to defaults and hides the erase-all-rules choice.
                    if (imageSettingsReport)
                    {
                        PrintBINDER.BarcodeLayoutResetToDefaults = false;
                        this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    break;
                  
                case GlobalEnumerations.ReportTypes.SUMMARY_REPORT:
                    PrintBINDER.ConfigName = _Scanner.Plugin.FullName;
                    PrintBINDER.HeaderImage = _Scanner.Plugin.Picture;
                    this.ConfigSummaryTab = System.Windows.Visibility.Visible;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                   
                case GlobalEnumerations.ReportTypes.SYNC_REPORT:
                    PrintBINDER.ConfigName = _Scanner.Plugin.FullName;
                    PrintBINDER.HeaderImage = _Scanner.Plugin.Picture;
                    this.ConfigSummaryTab = System.Windows.Visibility.Visible;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                   
                    break;

                case GlobalEnumerations.ReportTypes.ACTIVITY_REPORT:
                    // The activity and inventory setups use "N/A" as the config name with no
                    // header image, the CSV caption and only the page-setup panel, with its
                    // orientation controls hidden.
                    PrintBINDER.ConfigName = "N/A";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveCSVButtonCaption;
                    this.NGReportTabMenu.ucPageLayout2.tbkPrintoutsPageLayoutOrientationLabel.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValueLandscape.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValuePortrait.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    break;

                case GlobalEnumerations.ReportTypes.INVENTORY_REPORT:
                    PrintBINDER.ConfigName = "N/A";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveCSVButtonCaption;
                    this.NGReportTabMenu.ucPageLayout2.tbkPrintoutsPageLayoutOrientationLabel.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValueLandscape.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValuePortrait.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    break;

                case GlobalEnumerations.ReportTypes.ONLINE_INVENTORY_REPORT:
                    PrintBINDER.ConfigName = "N/A";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveCSVButtonCaption;
                    this.NGReportTabMenu.ucPageLayout2.tbkPrintoutsPageLayoutOrientationLabel.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValueLandscape.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValuePortrait.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    break;

                case GlobalEnumerations.ReportTypes.OFFLINE_INVENTORY_REPORT:
                    PrintBINDER.ConfigName = "N/A";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveCSVButtonCaption;
                    this.NGReportTabMenu.ucPageLayout2.tbkPrintoutsPageLayoutOrientationLabel.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValueLandscape.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValuePortrait.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    break;

                case GlobalEnumerations.ReportTypes.PAIRING:
                    // The pairing setup copies the pairing barcode into PrintBINDER and shows the
                    // pairing panel, but hides the layout, parameter-scan and type options; the
                    // format options move to a 20-unit margin to fill the space.
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _DefaultPairingBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Visible;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                   
                    break;

                // BATCH_REPORT matches PAIRING except that it also hides the print-all-SKUs
                // checkbox.
                case GlobalEnumerations.ReportTypes.BATCH_REPORT:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _DefaultPairingBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Visible;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkPrintAllSkus.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                   
                    break;
                case GlobalEnumerations.ReportTypes.TRIGGER_BAR:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _DefaultPairingBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Visible;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkPrintAllSkus.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                   
                    break;
                // TRIGGER_SELECTION_BAR and QA_REPORT below set PrintBINDER.PairingBarcode but
                // keep the pairing panel collapsed, so the barcode cannot be edited from this
                // control.
                case GlobalEnumerations.ReportTypes.TRIGGER_SELECTION_BAR:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _DefaultPairingBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkPrintAllSkus.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                   
                    break;
                case GlobalEnumerations.ReportTypes.QA_REPORT:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _DefaultPairingBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkPrintAllSkus.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                   
                    break;

                // MAINTENANCE_REPORT and the other fixed-content types below collapse all four
                // panels and set the save button to Hidden, which keeps its space in the layout
                // where Collapsed would release it.
                case GlobalEnumerations.ReportTypes.MAINTENANCE_REPORT:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Visibility = System.Windows.Visibility.Hidden;
                    
                    break;

                case GlobalEnumerations.ReportTypes.TRAINING_CARD:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Visibility = System.Windows.Visibility.Hidden;
                   
                    break;

                case GlobalEnumerations.ReportTypes.TRAINING_REPORT:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _DefaultPairingBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                    
                    break;

                case GlobalEnumerations.ReportTypes.CONTACTSCAN_RPT:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _DefaultPairingBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                   
                    break;

                case GlobalEnumerations.ReportTypes.NANO_REPORT:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _DefaultPairingBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkPrintAllSkus.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                   
                    break;

                case GlobalEnumerations.ReportTypes.OPERATINGBARCODE:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case GlobalEnumerations.ReportTypes.ADFTRAINING:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    // ADFTRAINING also collapses gdRptMenu, the one setup that hides the whole
                    // report menu grid.
                    this.NGReportTabMenu.gdRptMenu.Visibility = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Visibility = System.Windows.Visibility.Hidden;
                    break;

                // The data-view setup keeps the Word caption but hides the orientation controls,
                // like the CSV inventory reports.
                case GlobalEnumerations.ReportTypes.DATAVIEW_REPORT:
                    PrintBINDER.ConfigName = "N/A";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;
                    this.NGReportTabMenu.ucPageLayout2.tbkPrintoutsPageLayoutOrientationLabel.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValueLandscape.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucPageLayout2.rbPrintoutsPageLayoutOrientationValuePortrait.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    break;

                case GlobalEnumerations.ReportTypes.FAQTRAINING:
                case GlobalEnumerations.ReportTypes.BATTERYTRAINING:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_FACTORY_DEFAULTS:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_TROUBLESHOOT:
                case GlobalEnumerations.ReportTypes.SAMPLE_BARCODE_REPORT:
                case GlobalEnumerations.ReportTypes.MODE_CHANGE_BARCODE_REPORT:
                case GlobalEnumerations.ReportTypes.MODE_CHANGE_BARCODE_REPORT_NONSNAPI:
                case GlobalEnumerations.ReportTypes.SMS_LOADING_INSTRUCTIONS_REPORT:
                case GlobalEnumerations.ReportTypes.BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Visibility = System.Windows.Visibility.Hidden;
                    break;

                // The SMS report takes the plugin's name for its header but, unlike the parsing
                // and flash-drive reports, no header image.
                case GlobalEnumerations.ReportTypes.SMS_REPORT:
                    PrintBINDER.ConfigName = _Scanner.Plugin.FullName;
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                   
                    break;

                case GlobalEnumerations.ReportTypes.ADFTRAININGCAP:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Visibility = System.Windows.Visibility.Hidden;
                    break;
                
                case GlobalEnumerations.ReportTypes.DL_PARSING_REPORT:
                    PrintBINDER.ConfigName = _Scanner.Plugin.FullName;
                    PrintBINDER.HeaderImage = _Scanner.Plugin.Picture;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                   
                    break;

                case GlobalEnumerations.ReportTypes.UDI_PARSING_REPORT:
                    PrintBINDER.ConfigName = _Scanner.Plugin.FullName;
                    PrintBINDER.HeaderImage = _Scanner.Plugin.Picture;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    
                    break;
                case GlobalEnumerations.ReportTypes.BIOPTICPRINT:
                    PrintBINDER.ConfigName = _Scanner.Plugin.FullName;
                    PrintBINDER.HeaderImage = _Scanner.Plugin.Picture;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    
                    break;
                case GlobalEnumerations.ReportTypes.BIOPTICTRAINING:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Visibility = System.Windows.Visibility.Hidden;
                    break;
                // TEST_REPORT leaves ConfigName and HeaderImage as the new NGPrint has them, and
                // sets the save button's visibility both ways from _HideCSVOption.
                case GlobalEnumerations.ReportTypes.TEST_REPORT:
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Collapsed;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.ucPrintButtonBar.btnSaveReport.Content = SaveCSVButtonCaption;

                    if (_HideCSVOption)
                        this.ucPrintButtonBar.btnSaveReport.Visibility = System.Windows.Visibility.Collapsed;
                    else
                        this.ucPrintButtonBar.btnSaveReport.Visibility = System.Windows.Visibility.Visible;

                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    break;
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_USB_COMM:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_RS232_COMM:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE:
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_REBOOT:
                // These types put _SingleBarcode into PrintBINDER.PairingBarcode; for the comm and
                // reboot types, RefreshReportAsync later passes PrintBINDER.PairingBarcode rather
                // than the field.
                case GlobalEnumerations.ReportTypes.SINGLEBARCODE_REPORT:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _SingleBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkPrintAllSkus.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                    
                    break;
                case GlobalEnumerations.ReportTypes.SELECTION_BARCODE_REPORT:
                    PrintBINDER.ConfigName = "";
                    PrintBINDER.HeaderImage = null;
                    PrintBINDER.PairingBarcode = _SingleBarcode;
                    this.ConfigSummaryTab = System.Windows.Visibility.Collapsed;
                    this.BarcodeSettingsTab = System.Windows.Visibility.Visible;
                    this.PageSettingsTab = System.Windows.Visibility.Visible;
                    this.PairingTab = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionLayout.Visibility = System.Windows.Visibility.Collapsed; 
                    this.NGReportTabMenu.gdParamScan.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionType.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkEraseAllRules.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.chkPrintAllSkus.Visibility = System.Windows.Visibility.Collapsed;
                    this.NGReportTabMenu.ucOptionFormat.Margin = new Thickness(20, 20, 0, 20);
                   
                    break;
            }

            // The page-setup grid is shifted 150 units when the barcode-format panel shows, or 160
            // when the config panel shows and is wider than 1. The width test matters because
            // setting ConfigSummaryTab to Collapsed only shrinks that panel to width 1 without
            // hiding it.
            if (this.NGReportTabMenu.expBarcodeFmt.Visibility == System.Windows.Visibility.Visible)
            {
                this.NGReportTabMenu.gdPageSetup.Margin = new Thickness(150, 0, 0, 0);
            }
            else if (this.NGReportTabMenu.expConfigRpt.Visibility == System.Windows.Visibility.Visible && this.NGReportTabMenu.expConfigRpt.Width > 1) 
            {
                this.NGReportTabMenu.gdPageSetup.Margin = new Thickness(160, 0, 0, 0);
            }
            // Seeded with the pairing value for every type, including those whose pairing panel
            // stays collapsed.
            this.txtPairingBarcode.Text = _DefaultPairingBarcode;
            // InitPrint runs before the DataContext is set and before the RefreshReport handler is
            // attached, so anything PrintBINDER raises during initialization does not reach
            // PrintBINDER_RefreshReport through this subscription.
            InitPrint();

            gdPrint.DataContext = PrintBINDER;
            // From here on PrintBINDER can ask for a new preview through its RefreshReport event.
            PrintBINDER.AutoRefresh = true;
            PrintBINDER.RefreshReport += new NGPrint.RefreshReportDelegate(PrintBINDER_RefreshReport);
        }

        /// <summary>
        /// Adapts PrintBINDER's parameterless RefreshReport event to RefreshReport.
        /// </summary>
        private void PrintBINDER_RefreshReport()
        {
            RefreshReport();
        }

        /// <summary>
        /// Initializes report printing content
        /// </summary>
        private void InitPrint()
        {
            // Subscribes OnReportUpdate to the shared report object's completion event, marks
            // PrintBINDER as Bluetooth when the scanner has a Bluetooth parameter group, runs the
            // ApplicationManager initializer for the type and then requests the first preview.
            ApplicationManager appMgr = ApplicationManager.GetManager();
            ((EvraLin.Report)appMgr.BarcodeReportObj).ReportGenCompleteEvent += new EvraLin.ReportGenEventHandler(OnReportUpdate);

            // Without a scanner, IsBluetoothScanner keeps whatever the new NGPrint holds. With
            // one, it is set false and turns true at the first T_PARAMETER item whose group name
            // contains "BLUETOOTH"; the loop then stops.
            if (null != _Scanner)
            {
                //BT Scanner check
                PrintBINDER.IsBluetoothScanner = false;
                foreach (Object param in _Scanner.ScannerParameters)
                {
                    // check if we actually got parameter
                    if ((param as ParameterItem).ItemType != GlobalEnumerations.NGItemTypes.T_PARAMETER)
                        continue;

                    // string.Contains compares ordinally and is case-sensitive, so a group named
                    // "Bluetooth" would not match.
                    if (((param as ParameterItem).Item as ParameterGroup).Name.Contains("BLUETOOTH"))
                    {
                        PrintBINDER.IsBluetoothScanner = true;
                     
                        break;
                    }
                }
            }

            // The scanner-based initializers are skipped when _Scanner is null; the other branches
            // take a barcode string, the config or statistics data, or nothing.
            switch (_BarcodeReportType)
            {
                case GlobalEnumerations.ReportTypes.PROGRAM_BARCODES:
                    if (null != _Scanner)
                        appMgr.InitializePrintDialog(_Scanner, ref PrintBINDER, false);
                    break;
                case GlobalEnumerations.ReportTypes.SUMMARY_REPORT:
                    if (null != _Scanner)
                        appMgr.InitializeSummaryReportPrintDialog(_Scanner, ref PrintBINDER, false);
                    break;
                case GlobalEnumerations.ReportTypes.SYNC_REPORT:
                    if (null != _Scanner)
                        appMgr.InitializeMigrationReportPrintDialog(_Scanner, ref PrintBINDER, false);
                    break;
                case GlobalEnumerations.ReportTypes.ACTIVITY_REPORT:
                    appMgr.InitializeStagingReportPrintDialog(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.INVENTORY_REPORT:
                    appMgr.InitializeStagingScannerListReportPrintDialog(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.ONLINE_INVENTORY_REPORT:
                    appMgr.InitializeOnlineStagingScannerListReportPrintDialog(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.OFFLINE_INVENTORY_REPORT:
                    appMgr.InitializeOfflineStagingScannerListReportPrintDialog(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.DATAVIEW_REPORT:
                    appMgr.InitializeDataViewReportPrintDialog(ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SINGLEBARCODE_REPORT:
                    // SINGLEBARCODE passes _SingleBarcode, while BATCH, PAIRING and most
                    // single-sheet types below pass _DefaultPairingBarcode.
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.SINGLEBARCODE_REPORT, _SingleBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.BATCH_REPORT:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.BATCH_REPORT, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.PAIRING:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.PAIRING, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.QA_REPORT:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.QA_REPORT, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.MAINTENANCE_REPORT:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.MAINTENANCE_REPORT, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.TRAINING_CARD:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.TRAINING_CARD, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.TRAINING_REPORT:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.TRAINING_REPORT, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.CONTACTSCAN_RPT:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.CONTACTSCAN_RPT, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.NANO_REPORT:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.NANO_REPORT, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.OPERATINGBARCODE:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.OPERATINGBARCODE, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.ADFTRAINING:
                    // ADFTRAINING passes ADFTrainingReportName, which the string constructor set
                    // to the barcode it was given.
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.ADFTRAINING, ADFTrainingReportName, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.FAQTRAINING:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.FAQTRAINING, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.BATTERYTRAINING:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.BATTERYTRAINING, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SMS_REPORT:
                    if (null != _Scanner)
                        appMgr.InitializeSMSReportPrintDialog(_Scanner, ref PrintBINDER);
                    break;

                case GlobalEnumerations.ReportTypes.ADFTRAININGCAP:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.ADFTRAININGCAP, _DefaultPairingBarcode, ref PrintBINDER);
                    break;

                case GlobalEnumerations.ReportTypes.DL_PARSING_REPORT:
                    if (null != _Scanner)
                        appMgr.InitializeDLParsingReportPrintDialog(_Scanner, ref PrintBINDER);
                    break;

                case GlobalEnumerations.ReportTypes.UDI_PARSING_REPORT:
                    if (null != _Scanner)
                        appMgr.InitializeUDIParsingReportPrintDialog(_Scanner, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.BIOPTICPRINT:
                    if (null != _Scanner)
                        appMgr.InitializeBiOpticReportPrintDialog(_Scanner, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.BIOPTICTRAINING:
                    appMgr.InitializeSingleBarcodeReport(GlobalEnumerations.ReportTypes.BIOPTICTRAINING, _DefaultPairingBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.TEST_REPORT:
                    appMgr.InitializeStatisticsReportPrintDialog(_StatisticsData, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.TRIGGER_BAR:
                    // Same initializer for TRIGGER_BAR with true, and for TRIGGER_SELECTION_BAR
                    // and SELECTION_BARCODE_REPORT with false.
                    appMgr.InitializeTriggerBarcodePrintDialog(_SingleBarcode, ref PrintBINDER,true);
                    break;
                case GlobalEnumerations.ReportTypes.TRIGGER_SELECTION_BAR:
                    appMgr.InitializeTriggerBarcodePrintDialog(_SingleBarcode, ref PrintBINDER,false);
                    break;
                case GlobalEnumerations.ReportTypes.SELECTION_BARCODE_REPORT:
                    appMgr.InitializeTriggerBarcodePrintDialog(_SingleBarcode, ref PrintBINDER, false);
                    break;
                // The one-barcode sheets encode the barcode their Initialize reads from the
                // settings; the fixed sheets (mode change has no Initialize) load Reports\*.xps.
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_USB_COMM:
                    appMgr.InitializeUSBCommBarcodePrintDialog(_SingleBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_RS232_COMM:
                    appMgr.InitializeSPCIBarcodePrintDialog(_SingleBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE:
                    appMgr.InitializeHIDProfileSlavePrintDialog(_SingleBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_REBOOT:
                    appMgr.InitializeRebootScannerBarcodePrintDialog(_SingleBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_FACTORY_DEFAULTS:
                    appMgr.InitializeDefaultsBarcodePrintDialog(_SingleBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_TROUBLESHOOT:
                    appMgr.InitializeBluetoothTroubleshootBarcodePrintDialog(_SingleBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SAMPLE_BARCODE_REPORT:
                    appMgr.InitializeSampleBarcodePrintDialog(_SingleBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.SMS_LOADING_INSTRUCTIONS_REPORT:
                    appMgr.InitializeSMSLoadingInstructionsPrintDialog(_SingleBarcode, ref PrintBINDER);
                    break;
                case GlobalEnumerations.ReportTypes.BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST:
                    // The flash-drive checklist initializer is the only one in this group given no
                    // barcode.
                    appMgr.InitializeBiopticFlashDriveChecklistPrintDialog(ref PrintBINDER);
                    break;
            }
            // Schedules the first preview for every type once the initializer has filled
            // PrintBINDER.
            RefreshReport();
        }

        public void respondToPropertyChange(object sender, EventArgs e)
        {
            MessageBox.Show("Propr");
        }

        /// <summary>
        /// On Loaded, sends the dialog title to the host: the DL and UDI parsing types get their
        /// own resource title and all others keep DialogTitle's default.
        /// </summary>
        private void PrintDialog_Loaded(object sender, RoutedEventArgs e)
        {
            if (_BarcodeReportType == GlobalEnumerations.ReportTypes.DL_PARSING_REPORT)
            {
                DialogTitle = Properties.ZalvoFenRes.DlParsingPreview327;
            }
            else if (_BarcodeReportType == GlobalEnumerations.ReportTypes.UDI_PARSING_REPORT)
            {
                DialogTitle = Properties.ZalvoFenRes.UDI_ReportTitle;
            }

            // The constructors' empty handler keeps this check true for every instance built here.
            if (LoadDialogTitleValue != null)
            {
                LoadDialogTitleValue(DialogTitle);
            }

        }

        private void GenerateReportAsync1()
        {
            doc.DocumentPaginator.PageSize = new System.Windows.Size(816, 1056);
            PageContent pgCon = new PageContent();
            FixedPage fixedPg = new FixedPage();
            fixedPg.Background = System.Windows.Media.Brushes.White;
            fixedPg.Width = 816;
            fixedPg.Height = 1056;
            ((IAddChild)pgCon).AddChild(fixedPg);

            TextBlock textBlock = new TextBlock();
            textBlock.Text = "NG123 Report Testing (Data Bound View)";
            textBlock.FontSize = 24;
            textBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");
            FixedPage.SetLeft(textBlock, 72);
            FixedPage.SetTop(textBlock, 72);
            fixedPg.Children.Add(textBlock);
            doc.Pages.Add(pgCon);
        }

        private void GenerateReportAsync()
        {
            System.IO.MemoryStream reportStream = new System.IO.MemoryStream();
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateUI(UpdateReportUI), reportStream);
        }

        private void UpdateReportUI(System.IO.MemoryStream stream)
        {
            PrintBINDER.Document = ReportDoc;
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread. The whole body goes through
        /// Dispatcher.Invoke, which runs it on the UI thread and blocks the timer thread until it
        /// ends. It regenerates the report through the ApplicationManager refresh method for the
        /// type, puts PrintBINDER's Document or DocumentSequence into docViewer and then clears
        /// GeneratingReport.
        /// </summary>
        private void RefreshReportAsync(object sender)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate(object arg)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                ApplicationManager appMgr = ApplicationManager.GetManager();

                switch (_BarcodeReportType)
                {
                    case GlobalEnumerations.ReportTypes.PROGRAM_BARCODES:
                        // Finds where the entry picked in BarcodeTypeList sits in BarcodeTypes.
                        // For example, with BarcodeTypeListIndex 2 selecting an entry found at
                        // position 1, firstBarcodeTypes is true and the warnings below may appear;
                        // an entry at position 2 or later skips them.
                        int barcodeTypeIndex = PrintBINDER.BarcodeTypes.IndexOf(PrintBINDER.BarcodeTypeList[PrintBINDER.BarcodeTypeListIndex]);
                        bool firstBarcodeTypes = (barcodeTypeIndex == 0 || barcodeTypeIndex == 1);

                        // With DL parsing enabled and one of the first two barcode types chosen, a
                        // modal note owned by the main window is shown, except on a save pass.
                        if (_Scanner.DLParsingParameterCat.IsEnabled && firstBarcodeTypes && !isSaveBarcodeReport)
                        {
                            MessageDialog dlDialog = new MessageDialog();
                            dlDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DLParsingNotPrinted, null);
                            dlDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            dlDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            dlDialog.ShowDialog();
                        }

                        if (!isSaveBarcodeReport && firstBarcodeTypes)
                        {
                            // Warns when the MDF category is non-default or its PS setting
                            // changed, or the UDI category is non-default; a null category counts
                            // as no change.
                            if ((_Scanner.MDFParameterCat != null && (!_Scanner.MDFParameterCat.IsDefault || _Scanner.MDFParameterCat.IsPSSettingChanged())) ||
                                (_Scanner.UdiParameterCat != null && !_Scanner.UdiParameterCat.IsDefault))
                            {
                                MessageDialog mdfDialog = new MessageDialog();
                                mdfDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MDFSettingsNotPrinted, null);
                                mdfDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                mdfDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                mdfDialog.ShowDialog();
                            }
                        }

                        if (!isSaveBarcodeReport && firstBarcodeTypes)
                        {
                            // The third warning, for a non-default PLI category; like the two
                            // above it is skipped on a save pass and for other barcode types.
                            if (_Scanner.PliParameterCat != null && !_Scanner.PliParameterCat.IsDefault)
                            {
                                MessageDialog pliDialog = new MessageDialog();
                                pliDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.PLISettingsNotPrinted, null);
                                pliDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                                pliDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                pliDialog.ShowDialog();
                            }
                        }

                        // The preview itself is regenerated after the warnings are dismissed,
                        // since ShowDialog blocks until each one closes.
                        appMgr.RefreshPrintDialog(_Scanner, ref PrintBINDER, false);

                        // The capacity warning appears only when IsFromPrintReportFlow was set by
                        // the host and the report object reports exceeded 2D capacity after the
                        // refresh.
                        if (IsFromPrintReportFlow && appMgr.BarcodeReportObj.Exceed2DbarcodeCapacity)
                        {
                            MessageDialog capacityDialog = new MessageDialog();
                            capacityDialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.Exceed2DBarcodeCapacity, null);
                            capacityDialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                            capacityDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            capacityDialog.ShowDialog();
                        }

                        // Pauses the UI thread for 300 ms between the refresh and showing its
                        // document; the same pause follows most document-based refreshes below.
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        // The save pass has now skipped its warnings once, so later refreshes warn
                        // again.
                        if (isSaveBarcodeReport)
                            isSaveBarcodeReport = false;
                        break;

                    case GlobalEnumerations.ReportTypes.SUMMARY_REPORT:
                        appMgr.RefreshSummaryReportPrintDialog(_Scanner, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.SYNC_REPORT:
                        appMgr.RefreshMigrationReportPrintDialog(_Scanner, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.ACTIVITY_REPORT:
                        appMgr.RefreshStagingReportPrintDialog(_ScannerConfigData, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.INVENTORY_REPORT:
                        appMgr.RefreshStagingScannerListReportPrintDialog(_ScannerConfigData, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.ONLINE_INVENTORY_REPORT:
                        appMgr.RefreshOnlineStagingScannerListReportPrintDialog(_ScannerConfigData, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.OFFLINE_INVENTORY_REPORT:
                        appMgr.RefreshOfflineStagingScannerListReportPrintDialog(_ScannerConfigData, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.DATAVIEW_REPORT:
                        appMgr.RefreshDataViewReportPrintDialog(_ScannerConfigData, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.PAIRING:
                    case GlobalEnumerations.ReportTypes.BATCH_REPORT:
                    case GlobalEnumerations.ReportTypes.QA_REPORT:
                    case GlobalEnumerations.ReportTypes.CONTACTSCAN_RPT:
                    case GlobalEnumerations.ReportTypes.NANO_REPORT:
                    case GlobalEnumerations.ReportTypes.TRAINING_REPORT:
                        // The pairing value is passed as the barcode for every type in this group.
                        // SINGLEBARCODE, SELECTION and TRIGGER types use _SingleBarcode instead.
                        appMgr.RefreshSingleBarcodeReport(_BarcodeReportType, _DefaultPairingBarcode, ref PrintBINDER);
                        // This group shows PrintBINDER.Document, while the next group shows
                        // PrintBINDER.DocumentSequence for the same refresh call.
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    // These types use the same refresh call and pairing value as the group above,
                    // but their result is read from DocumentSequence.
                    case GlobalEnumerations.ReportTypes.MAINTENANCE_REPORT:
                    case GlobalEnumerations.ReportTypes.TRAINING_CARD:
                    case GlobalEnumerations.ReportTypes.OPERATINGBARCODE:
                    case GlobalEnumerations.ReportTypes.FAQTRAINING:
                    case GlobalEnumerations.ReportTypes.BATTERYTRAINING:
                    case GlobalEnumerations.ReportTypes.ADFTRAININGCAP:
                    case GlobalEnumerations.ReportTypes.BIOPTICTRAINING:
                        appMgr.RefreshSingleBarcodeReport(_BarcodeReportType, _DefaultPairingBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.DocumentSequence;
                        break;

                    case GlobalEnumerations.ReportTypes.ADFTRAINING:
                        // ADFTRAINING refreshes by the ADFTrainingReportName value at the time of
                        // this pass.
                        appMgr.RefreshADFTrainingPrintDialog(ADFTrainingReportName, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.DocumentSequence;
                        break;

                    case GlobalEnumerations.ReportTypes.SMS_REPORT:
                        appMgr.RefreshSMSReportPrintDialog(_Scanner, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.DL_PARSING_REPORT:
                        appMgr.RefreshDLParsingReportPrintDialog(_Scanner, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.UDI_PARSING_REPORT:
                        appMgr.RefreshUDIParsingReportPrintDialog(_Scanner, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.BIOPTICPRINT:
                        appMgr.RefreshBiOpticReportPrintDialog(_Scanner, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.TEST_REPORT:
                        appMgr.RefreshStatisticsReportPrintDialog(_StatisticsData, ref PrintBINDER);
                        System.Threading.Thread.Sleep(300);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.SINGLEBARCODE_REPORT:
                    case GlobalEnumerations.ReportTypes.SELECTION_BARCODE_REPORT:
                    case GlobalEnumerations.ReportTypes.TRIGGER_BAR:
                    case GlobalEnumerations.ReportTypes.TRIGGER_SELECTION_BAR:
                        // These four types refresh with _SingleBarcode, as set by the string
                        // constructor.
                        appMgr.RefreshSingleBarcodeReport(_BarcodeReportType, _SingleBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_USB_COMM:
                        // The comm, HID-profile, reboot, defaults and Bluetooth-troubleshoot
                        // refreshes read PrintBINDER.PairingBarcode, which CreateBinder filled
                        // from _SingleBarcode for most of them.
                        appMgr.RefreshUSBCommBarcodePrintDialog(PrintBINDER.PairingBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.Document;
                        break;
                    case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_RS232_COMM:
                        appMgr.RefreshSPCIBarcodePrintDialog(PrintBINDER.PairingBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.Document;
                        break;
                    case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_HIDP_SLAVE:
                        appMgr.RefreshHIDProfileSlavePrintDialog(PrintBINDER.PairingBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.Document;
                        break;
                    case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_REBOOT:
                        appMgr.RefreshRebootScannerBarcodePrintDialog(PrintBINDER.PairingBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.Document;
                        break;

                    // The fixed sheets are document sequences, as the training sheets are.
                    case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_FACTORY_DEFAULTS:
                        appMgr.RefreshDefaultsBarcodePrintDialog(PrintBINDER.PairingBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.DocumentSequence;
                        break;
                    case GlobalEnumerations.ReportTypes.SINGLE_BARCODE_REPORT_BLUETOOTH_TROUBLESHOOT:
                        appMgr.RefreshBluetoothTroubleshootBarcodePrintDialog(PrintBINDER.PairingBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.DocumentSequence;
                        break;
                    case GlobalEnumerations.ReportTypes.SAMPLE_BARCODE_REPORT:
                        appMgr.RefreshSampleBarcodePrintDialog(_SingleBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.DocumentSequence;
                        break;
                    case GlobalEnumerations.ReportTypes.MODE_CHANGE_BARCODE_REPORT:
                    case GlobalEnumerations.ReportTypes.MODE_CHANGE_BARCODE_REPORT_NONSNAPI:
                        // The flag is true for MODE_CHANGE_BARCODE_REPORT and false for the
                        // NONSNAPI variant.
                        appMgr.RefreshModeChangeBarcodePrintDialog(_BarcodeReportType == GlobalEnumerations.ReportTypes.MODE_CHANGE_BARCODE_REPORT, _SingleBarcode, ref PrintBINDER);
                        docViewer.Document = PrintBINDER.DocumentSequence;
                        break;
                    case GlobalEnumerations.ReportTypes.SMS_LOADING_INSTRUCTIONS_REPORT:
                        appMgr.RefreshSMSLoadingInstructionsPrintDialog(ref PrintBINDER);
                        docViewer.Document = PrintBINDER.DocumentSequence;
                        break;
                    case GlobalEnumerations.ReportTypes.BIOPTIC_STAGING_FLASHDRIVE_DEPLOYMENT_CHECKLIST:
                        appMgr.RefreshBiopticFlashDriveChecklistPrintDialog(ref PrintBINDER);
                        docViewer.Document = PrintBINDER.DocumentSequence;
                        break;
                }

                // Reached after every type, including one with no matching case, so the cursor is
                // restored and GeneratingReport cleared even when nothing was regenerated.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                EnableCtrls();
                GeneratingReport = false;
                // DispatcherOperationCallback must return an object; nothing reads this value.
                return null;
            }), null);
        }

        /// <summary>
        /// Shows the wait page and, unless a pass is already pending, schedules RefreshReportAsync
        /// 100 ms later on a timer that fires once, so the wait page can be displayed before the
        /// refresh runs.
        /// </summary>
        private void RefreshReport()
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // With waitMsgDoc null (ReportConfigData and string constructors), this clears the
            // viewer instead.
            docViewer.Document = waitMsgDoc;
            System.Threading.Thread.Sleep(10);

            // A request arriving while a pass is pending only shows the wait page; the pending
            // pass then draws the current settings when it runs.
            if (!GeneratingReport)
            {
                GeneratingReport = true;
                DisableCtrls();
                // Due time 100 ms and period Infinite make the timer fire exactly once; its state
                // argument is null, so RefreshReportAsync receives null as sender.
                rptTimer = new System.Threading.Timer(new System.Threading.TimerCallback(RefreshReportAsync), null, 100, System.Threading.Timeout.Infinite);
            }
        }

        private void DisableCtrls()
        {
        }

        private void EnableCtrls()
        {
        }

        /// <summary>
        /// Handler for the shared report object's completion event, attached in InitPrint. It hops
        /// to the UI thread, shows that object's fixedDoc, restores the arrow cursor and clears
        /// GeneratingReport.
        /// </summary>
        public void OnReportUpdate(object sender, EvraLin.ReportEventArgs e)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate(object arg)
            {
                ApplicationManager appMgr = ApplicationManager.GetManager();
                docViewer.Document = ((EvraLin.Report)appMgr.BarcodeReportObj).fixedDoc;
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                GeneratingReport = false;
                return null;
            }), null);
        }

        public void OnCheckForUpdatesError(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a one-page letter-sized wait document and shows it, clearing the viewer first.
        /// </summary>
        public void DisplayWaitMsg()
        {
            docViewer.Document = null;

            FixedDocument waitDoc = new FixedDocument();
            // Sizes are in WPF device-independent units of 1/96 inch: 816 by 1056 is 8.5 by 11
            // inches.
            waitDoc.DocumentPaginator.PageSize = new System.Windows.Size(816, 1056);
            PageContent pgCon = new PageContent();
            FixedPage fixedPg = new FixedPage();
            fixedPg.Background = System.Windows.Media.Brushes.White;
            fixedPg.Width = 816;
            fixedPg.Height = 1056;
            ((IAddChild)pgCon).AddChild(fixedPg);

            TextBlock textBlock = new TextBlock();
            textBlock.Text = Properties.ZalvoFenRes.GeneratingReportPlea_Message597;
            textBlock.FontSize = 24;
            textBlock.FontFamily = new System.Windows.Media.FontFamily("Arial");
            // 72 units place the text 0.75 inch from the top-left corner.
            FixedPage.SetLeft(textBlock, 72);
            FixedPage.SetTop(textBlock, 72);
            fixedPg.Children.Add(textBlock);
            waitDoc.Pages.Add(pgCon);

            docViewer.Document = waitDoc;
        }

        /// <summary>
        /// Stores the value and drives the config-report expander. A non-Collapsed value is copied
        /// to the expander's Visibility, but Collapsed only sets its Width to 1 and leaves its
        /// Visibility unchanged. The expander is then opened whenever it is visible, whatever value
        /// was passed.
        /// </summary>
        public System.Windows.Visibility ConfigSummaryTab
        {
            get { return this._ConfigSummaryTab; }
            set
            {
                this._ConfigSummaryTab = value;

                if (this._ConfigSummaryTab != System.Windows.Visibility.Collapsed)
                {
                    this.NGReportTabMenu.expConfigRpt.Visibility = value;
                }
                else
                {
                    // Shrinking rather than collapsing is why CreateBinder's margin check also
                    // tests Width > 1.
                    this.NGReportTabMenu.expConfigRpt.Width = 1;
                }
                
                // Reads the expander's actual Visibility, so after a Collapsed value an expander
                // that was already visible is still expanded.
                if (this.NGReportTabMenu.expConfigRpt.Visibility == System.Windows.Visibility.Visible)
                {
                    this.NGReportTabMenu.expConfigRpt.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Determines whether this instance is from print report flow.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is from print report flow; otherwise, <c>false</c>.
        /// </returns>
        public bool IsFromPrintReportFlow
        {
            // Public flag cleared by SaveReport and CancelPrint; RefreshReportAsync reads it to
            // decide whether to show the 2D-capacity warning for programming barcodes.
            get;
            set;
        }

        /// <summary>
        /// Stores the value, copies it to the barcode-format expander and opens the expander when
        /// it becomes visible.
        /// </summary>
        public System.Windows.Visibility BarcodeSettingsTab
        {
            get { return this._BarcodeSettingsTab; }
            set
            {
                this._BarcodeSettingsTab = value;

                this.NGReportTabMenu.expBarcodeFmt.Visibility = value;
                if (this.NGReportTabMenu.expBarcodeFmt.Visibility == System.Windows.Visibility.Visible)
                {
                    this.NGReportTabMenu.expBarcodeFmt.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Stores the value and copies it to the page-setup expander without expanding it.
        /// </summary>
        public System.Windows.Visibility PageSettingsTab
        {
            get { return this._PageSettingsTab; }
            set
            {
                this._PageSettingsTab = value;
                this.NGReportTabMenu.expPageSetup.Visibility = value;
            }
        }

        /// <summary>
        /// Stores the value and copies it to pnlTabPairing, the panel holding the pairing text box.
        /// </summary>
        public System.Windows.Visibility PairingTab
        {
            get { return this._PairingTab; }
            set
            {
                this._PairingTab = value;
                this.pnlTabPairing.Visibility = value;
            }
        }

        private void grdTabMenu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void grdTabMenu_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion Functions

        /// <summary>
        /// Takes the barcode typed in the pairing panel and asks for a new preview. The types that
        /// read _DefaultPairingBarcode in RefreshReportAsync pick it up; PrintBINDER.PairingBarcode
        /// keeps the value set in CreateBinder. Any text, including an empty string, is accepted as
        /// is.
        /// </summary>
        private void btnGenPairingBarcode_Click(object sender, RoutedEventArgs e)
        {
            _DefaultPairingBarcode = this.txtPairingBarcode.Text;
            RefreshReport();
        }

        /// <summary>
        /// Prints through the same PrintReport path as the button bar's print event.
        /// </summary>
        private void PrintButton_Click_1(object sender, RoutedEventArgs e)
        {
            this.PrintReport();
        }

    }//end of BarCodePrintoutContent class

}
