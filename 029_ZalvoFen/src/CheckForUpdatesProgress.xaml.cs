using System.Windows;
using System.Windows.Controls;
using MeltaLor;
namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for CheckForUpdatesProgress.xaml
    /// </summary>
    public partial class CheckForUpdatesProgress : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CheckForUpdatesProgress()
        {
            // A single download or install progress row; its bar runs from 0 to 100, and its
            // bindings are set by CheckForUpdates.
            InitializeComponent();
        }

    }
}
