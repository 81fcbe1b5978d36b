using System.Windows.Controls;

namespace NGStatisticsView
{
    /// <summary>
    /// Header of a scanner item in the statistics scanner list.
    /// </summary>
    public partial class StatisticsViewScannerHeader : UserControl
    {
        public StatisticsViewScannerHeader()
        {
            InitializeComponent();
        }
    }
}
