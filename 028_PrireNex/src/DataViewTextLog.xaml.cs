using System.Collections.ObjectModel;
using System.Windows.Controls;
using MeltaLor;

namespace PrireNex
{
    /// <summary>
    /// Scan log of the data view content page, bound to the content page's scan data collection.
    /// </summary>
    public partial class DataViewTextLog : UserControl
    {
        /// <summary>
        /// Rows the log holds before DataViewContent reports it full (the image log stops at 100).
        /// </summary>
        public const int MaxRows = 1000;

        public DataViewTextLog()
        {
            InitializeComponent();
        }

        public void SetBinding(ObservableCollection<ScanData> scanData)
        {
            lvScanLog.ItemsSource = scanData;
        }

        public bool IsLogFull()
        {
            return RowCount >= MaxRows;
        }

        public int RowCount
        {
            get { return lvScanLog.Items.Count; }
        }

        public int SelectedIndex
        {
            get { return lvScanLog.SelectedIndex; }
            set { lvScanLog.SelectedIndex = value; }
        }

        /// <summary>
        /// Brings the selected row into view.
        /// </summary>
        public void ScrollIntoView()
        {
            if (lvScanLog.SelectedItem != null)
                lvScanLog.ScrollIntoView(lvScanLog.SelectedItem);
        }
    }
}
