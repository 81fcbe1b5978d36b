/*
 * Code-behind for a report options panel with three settings grids: page setup, barcode format and
 * configuration. Each button or expander handler sets at most one grid Visible and the other two
 * Collapsed, so no more than one grid shows at a time. Expanding an expander also closes the other
 * two. Collapsing an expander hides only its own grid, while the close button hides all three
 * grids and closes every expander.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoFen
{
    public partial class NGReportCombo : UserControl
    {
        #region // Constructor
        public NGReportCombo()
        {
            InitializeComponent();
            // All three grids start hidden, so nothing shows until a button or an expander picks
            // one.
            gdBarcodeFmt.Visibility = Visibility.Collapsed;
            gdConfig.Visibility = Visibility.Collapsed;
            gdPageSetup.Visibility = Visibility.Collapsed;
        }
        #endregion

        # region // NG Reports menu handlers
        /// <summary>
        /// Passes through the index that the ucOptionType child control reports; what each index
        /// means is decided there.
        /// </summary>
        public int GetSelectedViewType()
        {
            return ucOptionType.GetSelectedViewIndex();
        }
        private void btnCloseBarcodeFmt_Click(object sender, RoutedEventArgs e)
        {
            // collapse the report settings menu
            gdBarcodeFmt.Visibility = Visibility.Collapsed;
            // Grids are hidden before the expanders close; any Collapsed handler that closing
            // fires only hides a grid again, so this order does no harm.
            gdConfig.Visibility = Visibility.Collapsed;
            gdPageSetup.Visibility = Visibility.Collapsed;

            // set the expanders to false
            expPageSetup.IsExpanded = false;
            expBarcodeFmt.IsExpanded = false;
            expConfigRpt.IsExpanded = false;

        }
        /// <summary>
        /// Unlike the expanders, these buttons change only grid visibility and leave expander
        /// states alone, so an expander can stay open while a different grid shows.
        /// </summary>
        private void btnReportPageSetup_Click(object sender, RoutedEventArgs e)
        {
            gdBarcodeFmt.Visibility = Visibility.Collapsed;
            gdConfig.Visibility = Visibility.Collapsed;
            gdPageSetup.Visibility = Visibility.Visible;
        }
        private void btnBarcodeRpt_Click(object sender, RoutedEventArgs e)
        {
            gdBarcodeFmt.Visibility = Visibility.Visible;
            gdConfig.Visibility = Visibility.Collapsed;
            gdPageSetup.Visibility = Visibility.Collapsed;
        }
        private void btnConfigRpt_Click(object sender, RoutedEventArgs e)
        {
            gdBarcodeFmt.Visibility = Visibility.Collapsed;
            gdConfig.Visibility = Visibility.Visible;
            gdPageSetup.Visibility = Visibility.Collapsed;
        }
        private void expPageSetup_Expanded(object sender, RoutedEventArgs e)
        {
            // The grids are set before the other expanders close, so their Collapsed handlers only
            // re-hide grids already collapsed here and this grid stays visible.
            gdBarcodeFmt.Visibility = Visibility.Collapsed;
            gdConfig.Visibility = Visibility.Collapsed;
            gdPageSetup.Visibility = Visibility.Visible;

            // collapse others
            expBarcodeFmt.IsExpanded = false;
            expConfigRpt.IsExpanded = false;
        }
        private void expBarcodeFmt_Expanded(object sender, RoutedEventArgs e)
        {
            gdBarcodeFmt.Visibility = Visibility.Visible;
            gdConfig.Visibility = Visibility.Collapsed;
            gdPageSetup.Visibility = Visibility.Collapsed;

            // collapse others
            expPageSetup.IsExpanded = false;
            expConfigRpt.IsExpanded = false;
        }
        private void expConfigRpt_Expanded(object sender, RoutedEventArgs e)
        {
            gdBarcodeFmt.Visibility = Visibility.Collapsed;
            gdConfig.Visibility = Visibility.Visible;
            gdPageSetup.Visibility = Visibility.Collapsed;

            // collapse others
            expPageSetup.IsExpanded = false;
            expBarcodeFmt.IsExpanded = false;
        }

        /// <summary>
        /// Hides only this expander's own grid; when this runs because another expander opened,
        /// that grid was already collapsed.
        /// </summary>
        private void expPageSetup_Collapsed(object sender, RoutedEventArgs e)
        {
            gdPageSetup.Visibility = Visibility.Collapsed;
        }

        private void expBarcodeFmt_Collapsed(object sender, RoutedEventArgs e)
        {
            gdBarcodeFmt.Visibility = Visibility.Collapsed;
        }

        private void expConfigRpt_Collapsed(object sender, RoutedEventArgs e)
        {
            gdConfig.Visibility = Visibility.Collapsed;
        }
        #endregion
    }
}
