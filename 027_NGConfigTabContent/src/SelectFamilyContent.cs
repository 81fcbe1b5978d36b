/*
 * Builds one clickable tile per scanner family inside a wrap panel and re-raises a tile's
 * selection as its own event. The Tag set on the control picks which list the application manager
 * supplies, and the list is rebuilt on every Loaded event. SearchScannerFamilies only hides tiles
 * without rebuilding them, so a filter lasts until the next rebuild.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using MeltaLor;
using DorriLia;
using System;
using System.Windows.Controls.Primitives;
using System.Linq;

namespace NGConfigTabContent
{
    public partial class SelectFamilyContent : UserControl
    {

        public SelectFamilyContent()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(SelectFamilyContent_Loaded);
            // An empty handler keeps ScannerFamilySelected non-null for
            // Builder_ScannerFamilySelected, which raises it without a check.
            ScannerFamilySelected += new ScannerFamilySelectedDelegate((ScannerFamily SelectedItem) => { });
        }

        private void CreateFamily()
        {
            ApplicationManager _AppManager = ApplicationManager.GetManager();
            List<ScannerFamily> _ScannerFamilyList;
            // Tag must be set before Loaded, since a null Tag throws here. "Recent" and "Legacy"
            // collapse the inner content when their list is empty; any other Tag loads the full
            // list and leaves visibility as it is.
            switch(this.Tag.ToString()){
                case "Recent":
                    _ScannerFamilyList = _AppManager.GetRecentScannerFamilyList();
                    ucSelectFamilyContent.Visibility = _ScannerFamilyList.Any() ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case "Legacy":
                    _ScannerFamilyList = _AppManager.GetLegacyScannerFamilyList();
                    ucSelectFamilyContent.Visibility = _ScannerFamilyList.Any() ? Visibility.Visible : Visibility.Collapsed;
                    break;
                default:
                    // Selected Family
                    _ScannerFamilyList = _AppManager.GetScannerFamilyList();
                    break;
            };

            // Loaded can fire again when the control re-enters the visual tree, so old tiles are
            // cleared rather than duplicated.
            wrpScannerFamily.Children.Clear();
            SelectFamilyItem _SelectFamilyItem = null;

            foreach (ScannerFamily _ScannerFamily in _ScannerFamilyList)
            {
                _SelectFamilyItem = new SelectFamilyItem();
                _SelectFamilyItem.CurrentObject = _ScannerFamily;
                _SelectFamilyItem.ScannerFamilySelected += new SelectFamilyItem.ScannerFamilySelectedDelegate(Builder_ScannerFamilySelected);
                _SelectFamilyItem.FocusVisualStyle = null;
                wrpScannerFamily.Children.Add(_SelectFamilyItem);
                _SelectFamilyItem = null;
            }
        }

        #region Template Events

        public event ScannerFamilySelectedDelegate ScannerFamilySelected;
        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);

        #endregion

        #region Events

        private void SelectFamilyContent_Loaded(object sender, RoutedEventArgs e)
        {
            CreateFamily();
        }
        #endregion

        #region Search
        public void SearchScannerFamilies(string searchtext)
        {
            foreach (SelectFamilyItem item in wrpScannerFamily.Children)
            {
                // Matching is a case-insensitive substring test made by upper-casing both sides:
                // "ab" matches a family named "XAB-1", and an empty search text matches every
                // tile.
                var toggle = item.CurrentObject.Name.ToUpper().Contains(searchtext.ToUpper());
                item.Visibility = toggle ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        #endregion

        #region Events

        private void Builder_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            ScannerFamilySelected(SelectedItem);
        }
        #endregion
    }
}
