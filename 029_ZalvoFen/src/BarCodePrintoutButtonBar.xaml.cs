using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using System.Windows.Resources;
using System.Windows.Threading;
using System.Windows.Shell;

namespace ZalvoFen
{
    public partial class BarCodePrintoutButtonBar : UserControl
    {
        #region Attributes

        // define delegate to start user control
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        /// <summary>
        /// The constructor attaches an empty handler, so raising this event in the Loaded handler
        /// needs no null check even when the host has not subscribed.
        /// </summary>
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        // define delegate to print report
        public delegate void PrintReportDelegate();
        /// <summary>
        /// This event and the two below get no default handler, so the host must subscribe to each
        /// before the matching button can be clicked.
        /// </summary>
        public event PrintReportDelegate PrintReport;

        // define delegate to save report to Word
        public delegate void SaveReportDelegate();
        public event SaveReportDelegate SaveReport;

        // define delegate to cancel printing
        public delegate void CancelPrintDelegate();
        public event CancelPrintDelegate CancelPrint;

        // store data for control
        private string DialogTitle = "";

        #endregion


        #region Constructor

        // Constructor
        public BarCodePrintoutButtonBar()
        {
            InitializeComponent();
            // Loaded is hooked here so the title is reported to the host each time the control is
            // loaded; WPF can raise Loaded more than once, for example after the control is
            // re-parented.
            GenerateEventHandlers();

            // load data to be used
            LoadDialogTitleValue += new LoadDialogTitleValueDelegate((string TitleValue) => {});
        }

        #endregion

        #region Event handlers and methods

        private void GenerateEventHandlers()
        {
            // window level events
            Loaded += ActionSelectActionsTree_Loaded;
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
            // get parameters - retrieve title from user control
            LoadDialogTitleValue(DialogTitle);
        }

        private void btnPrintBarcodesPrint_Click(object sender, RoutedEventArgs e)
        {
            // Raised directly, with no null check.
            PrintReport();
        }

        private void btnPrintBarcodesWord_Click(object sender, RoutedEventArgs e)
        {
            SaveReport();
        }

        private void btnPrintBarcodesCancel_Click(object sender, RoutedEventArgs e)
        {
            CancelPrint();
        }

        #endregion
    }
}
