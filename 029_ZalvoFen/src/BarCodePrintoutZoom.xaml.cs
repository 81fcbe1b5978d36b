/*
 * Shows a zoom button for a barcode printout that raises Zoom with a percentage, and raises
 * LoadDialogTitleValue with its resource title once loaded.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoFen.Properties;

namespace ZalvoFen
{
    public partial class BarCodePrintoutZoom : UserControl
    {
        string DialogTitle = ZalvoFenRes.BarCodePrintPreviewZoom;

        public BarCodePrintoutZoom()
        {
            InitializeComponent();
            GenerateEventHandlers();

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

        public delegate void ZoomDelegate(double percentage);
        public event ZoomDelegate Zoom;

        /// <summary>
        /// The button always requests 100 percent. Zoom has no default subscriber, so the host must
        /// attach one before the button is clicked.
        /// </summary>
        private void btnButtonZoom_Click(object sender, RoutedEventArgs e)
        {
            Zoom(100);
        }
    }
}
