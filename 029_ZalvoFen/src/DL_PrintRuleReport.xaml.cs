/*
 * Shows a print preview of a scanner's summary parameter-settings report and lets the user print
 * it, save it as an RTF file or close the dialog. When the control loads, it raises its title,
 * builds an NGPrint binder from the scanner's plugin, and has the shared ApplicationManager
 * initialize and then refresh the report through that binder. The finished FixedDocument arrives
 * through the report object's completion event and is placed in the viewer on the UI thread.
 * Refreshes run from a one-shot timer and are skipped while GeneratingReport is set. Printing,
 * saving and report building only act for the Summary_Parameters_Settings type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using System.Threading;
using System.Windows.Threading;

using DorriLia;
using MeltaLor;
using NGVendor;
using EvraLin;

namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for DL_PrintRuleReport.xaml
    /// </summary>
    public partial class DL_PrintRuleReport : System.Windows.Controls.UserControl
    {
        //Fields
        private Scanner _Scanner = null;

        /// <summary>
        /// Binder for the print options, created in CreateBinder on Loaded. It is null before then
        /// and is passed by reference to the manager's print, initialize and refresh calls.
        /// </summary>
        private NGPrint PrintBINDER;
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);        
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        public delegate void CloseDialogDelegate();
        public event CloseDialogDelegate CloseDialog;

        private string DialogTitle = "Print";
        private string SaveWordButtonCaption = "SAVE AS MS WORD";

        // use regular constant values. 
        private string MSWordExtension = ".rtf";
        private string MSWordFilter = "Rich Text Format (*.rtf)|*.rtf";
        /// <summary>
        /// One-shot timer that starts each deferred refresh; every refresh that is not skipped
        /// replaces it with a new one.
        /// </summary>
        private Timer rptTimer;
        /// <summary>
        /// Set when a refresh is scheduled and cleared on the UI thread by RefreshReportAsync or
        /// OnReportUpdate, so overlapping RefreshReport calls do not start a second timer.
        /// </summary>
        private bool GeneratingReport = false;

        private MeltaLor.GlobalEnumerations.ReportTypes _BarcodeReportType;
        public MeltaLor.GlobalEnumerations.ReportTypes BarcodeReportType
        {
            get
            {
                return _BarcodeReportType;
            }
            set
            {
                _BarcodeReportType = value;
            }
        }

        private Report rptObj = new Report();

        #region CONSTRUCTOR

        /// <summary>
        /// The wait cursor set here stays until a refresh finishes, when RefreshReportAsync or
        /// OnReportUpdate puts the arrow back.
        /// </summary>
        public DL_PrintRuleReport(Scanner ScannerObj, MeltaLor.GlobalEnumerations.ReportTypes ReportType  )
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            _Scanner = ScannerObj;
            _BarcodeReportType = ReportType;
            InitializeComponent();

            GenerateEventHandlers();
        }

        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// Report building waits for Loaded, while the button bar's print, save and cancel actions
        /// map straight to the methods below.
        /// </summary>
        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(PrintDialog_Loaded);
            ucPrintButtonBar.PrintReport += new BarCodePrintoutButtonBar.PrintReportDelegate(PrintReport);
            ucPrintButtonBar.SaveReport += new BarCodePrintoutButtonBar.SaveReportDelegate(SaveReport);
            ucPrintButtonBar.CancelPrint += new BarCodePrintoutButtonBar.CancelPrintDelegate(CancelPrint);
        }

        // Right Menu button bar events
        private void PrintReport()
        {
            ApplicationManager ManagerObj = ApplicationManager.GetManager();
            if (_BarcodeReportType == GlobalEnumerations.ReportTypes.Summary_Parameters_Settings)
            {
                // Printing uses the binder built in CreateBinder, so the user's current options
                // reach the manager; other report types do nothing.
                ManagerObj.PrintSummaryBarcodeReport(ref PrintBINDER);
            }
        }

        private void SaveReport()
        {
            String filename = null;                                    

            ApplicationManager MngrObj = ApplicationManager.GetManager();
            if (_BarcodeReportType == GlobalEnumerations.ReportTypes.Summary_Parameters_Settings)
            {
                // Summary
                string sFilename = "Parameter Settings_" + _Scanner.Family + "_" + _Scanner.ConfigName;
                // The suggested name joins the scanner's family and configuration, for example
                // Parameter Settings_F_C for family F and configuration C. A null result means the
                // user cancelled, and nothing is saved.
                filename = NGCommonDialogs.SaveReport(Paths.ReportPath, sFilename, MSWordExtension, MSWordFilter);
                if (filename == null)
                {
                    return;
                }
                MngrObj.SaveSummaryReport(filename);
            }
        }

        private void CancelPrint()
        {
            if (CloseDialog != null)
                CloseDialog();
        }

        /// <summary>
        /// The title is raised before the binder exists, so the host can show it while the first
        /// report is built.
        /// </summary>
        private void PrintDialog_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.LoadDialogTitleValue != null)
                this.LoadDialogTitleValue(DialogTitle);
            CreateBinder();
        }


        void PrintBINDER_RefreshReport()
        {
            this.RefreshReport();
        }

        #endregion

        #region "Methods"

        private void CreateBinder()
        {
            ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;
            PrintBINDER = new NGPrint();

            // The report type is copied onto the binder before InitPrint, so the manager sees it
            // during initialization.
            PrintBINDER.BarcodeReportType = _BarcodeReportType;
            
            
            if (_BarcodeReportType == GlobalEnumerations.ReportTypes.Summary_Parameters_Settings)
            {

                PrintBINDER.ConfigName = _Scanner.Plugin.FullName;
                PrintBINDER.HeaderImage = _Scanner.Plugin.Picture;                      

                ucPrintButtonBar.btnSaveReport.Content = SaveWordButtonCaption;

            }
           
            // InitPrint runs before the binder becomes the data context and before its
            // RefreshReport handler is attached, so the first report comes only from the explicit
            // RefreshReport inside InitPrint.
            InitPrint();

            this.gdPrint.DataContext = PrintBINDER;

            // want this logic to execute only when user changes an (x) check box not from code
            PrintBINDER.AutoRefresh = true;

            // After setup, each refresh request the binder raises rebuilds the preview through
            // RefreshReport.
            PrintBINDER.RefreshReport += new MeltaLor.NGPrint.RefreshReportDelegate(PrintBINDER_RefreshReport);
        }

        private void InitPrint()
        {
            // The completion handler is attached before initialization and the first refresh, so a
            // report finished by these calls still reaches OnReportUpdate.
            ApplicationManager MngrObj = ApplicationManager.GetManager();

            ((Report)MngrObj.BarcodeReportObj).ReportGenCompleteEvent += OnReportUpdate;

            if (_BarcodeReportType == GlobalEnumerations.ReportTypes.Summary_Parameters_Settings)
            {
                MngrObj.InitializeSummaryReportPrintDialog(_Scanner, ref PrintBINDER, false);
            }

            RefreshReport();
        }

        private void RefreshReport()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // The viewer is emptied at once, even when a refresh is already running and this
            // request is skipped.
            this.docViewer.Document = new FixedDocument();
            System.Threading.Thread.Sleep(10);
            
            if(!GeneratingReport)
            {
                GeneratingReport = true;
                // Due in 100 ms with an infinite period, the timer fires once on a thread-pool
                // thread; keeping it in a field holds a reference to it until then.
                rptTimer = new Timer(RefreshReportAsync, null, 100, Timeout.Infinite);
            }
           
        }

        /// <summary>
        /// Runs on the timer's thread, so all work is sent to the UI thread with Dispatcher.Invoke,
        /// which blocks until the delegate returns.
        /// </summary>
        private void RefreshReportAsync(object sender)
        {           
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
            {
                
                ApplicationManager MngrObj = ApplicationManager.GetManager();
                if (_BarcodeReportType == GlobalEnumerations.ReportTypes.Summary_Parameters_Settings)
                {
                    MngrObj.RefreshSummaryReportPrintDialog(_Scanner, ref PrintBINDER);
                    System.Threading.Thread.Sleep(300);
                }

                // Clearing the flag and cursor here lets the next RefreshReport schedule a new
                // timer even if the completion event has not fired.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                GeneratingReport = false;
                return null;
            }), null);
        }

        /// <summary>
        /// Replaces the viewer's content with one white page, sized the same as the paginator's
        /// page size, carrying the wait text 72 units in from the top-left corner.
        /// </summary>
        public void DisplayWaitMsg()
        {
            docViewer.Document = null;

            FixedDocument doc = new FixedDocument();
            doc.DocumentPaginator.PageSize = new Size(816, 1056);
            PageContent page = new PageContent();
            FixedPage fixedPage = new FixedPage();
            fixedPage.Background = System.Windows.Media.Brushes.White;
            fixedPage.Width = 816;
            fixedPage.Height = 1056;
            page.Child = fixedPage;
            TextBlock waitText = new TextBlock();
            waitText.Text = "Generating Report Please Wait...";
            waitText.FontSize = 24;
            waitText.FontFamily = new System.Windows.Media.FontFamily("Arial");
            FixedPage.SetLeft(waitText, 72);
            FixedPage.SetTop(waitText, 72);
            fixedPage.Children.Add(waitText);
            doc.Pages.Add(page);
            docViewer.Document = doc;
        }

        /// <summary>
        /// Marshalled through the Dispatcher so the viewer and cursor are changed on the UI thread,
        /// whichever thread raises the event.
        /// </summary>
        public void OnReportUpdate(object sender, ReportEventArgs e)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
            {


                ApplicationManager MngrObj = ApplicationManager.GetManager();

                // Shows the FixedDocument held by the manager's report object, replacing the empty
                // document set by RefreshReport.
                docViewer.Document = ((Report)MngrObj.BarcodeReportObj).fixedDoc;

                Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
                GeneratingReport = false;
                return null;
            }), null);
        }

        #endregion
    }
}
