/*
 * Shows the result of an update check. The list of added items and the list of updated items each
 * become visible when the user releases the left mouse button on the matching element.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;
namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for CheckForUpdatesReport.xaml
    /// </summary>
    public partial class CheckForUpdatesReport : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CheckForUpdatesReport()
        {
            InitializeComponent();
           
        }

        #region Event Handlers
        private void NewPlugins_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // These handlers only ever show a list. Nothing in this file hides it again.
            lvC4UReportAddedDetails.Visibility = Visibility.Visible;
        }
        private void UpdatedPlugins_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            lvC4UReportUpdatedDetails.Visibility = Visibility.Visible;
        }
        #endregion
    }
}
