using System.Windows.Controls;

namespace NGStartTabContent
{
    /// <summary>
    /// The update-check panel of the start page. Its buttons are wired by TabStart and its
    /// DataContext is the background update process.
    /// </summary>
    public partial class StartUpdaterItem : UserControl
    {
        public StartUpdaterItem()
        {
            InitializeComponent();
        }
    }
}
