using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using ZalvoFen.Properties;
using System.Windows.Xps.Packaging;

namespace ZalvoFen
{
    public partial class BarCodePrintoutPreviewDisplay : UserControl
    {
        string DialogTitle = ZalvoFenRes.BarCodePrintPagePrev_Message484;

        /// <summary>
        /// Created empty, and nothing in this class adds pages to it.
        /// </summary>
        FixedDocument fDoc = new FixedDocument();

        public BarCodePrintoutPreviewDisplay()
        {
            InitializeComponent();
            GenerateEventHandlers();
            
            // An empty handler keeps LoadDialogTitleValue from being null when Loaded raises it.
            LoadDialogTitleValue += (TitleValue =>
            {
            }
            );
        }

        private void GenerateEventHandlers()
        {
            Loaded += ActionSelectActionsTree_Loaded;
        }

        private void ActionSelectActionsTree_Loaded(object sender, RoutedEventArgs e)
        {
            LoadDialogTitleValue(DialogTitle);
        }

        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        /// <summary>
        /// Queues the UI update on the control's dispatcher at Normal priority, so it runs on the
        /// UI thread after the current work. The queued delegate receives fDoc as a FixedDocument.
        /// </summary>
        public void GenReport()
        {
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
            new UpdateUI(UpdateReportUI),
            fDoc);
        }

        delegate void UpdateUI(FixedDocument fDoc);

        void UpdateReportUI(FixedDocument xDoc)
        {
        }

    }
}
