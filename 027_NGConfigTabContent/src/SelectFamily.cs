/*
 * Hosts three family-list controls and a search box, and funnels a family chosen in any of them
 * into its own ScannerFamilySelected event. The recent, full and legacy lists each raise their own
 * event, and the three private handlers forward it unchanged, so a parent subscribes once here.
 * Search text goes only to the full list, and a resource placeholder string stands for the empty
 * state of the box. DataContext is set to the control itself so bindings can read
 * IsVisibleSelectFamilityOnlineCheck.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using MeltaLor;
using DorriLia;
using ZalvoFen;
using NGConfigTabContent.Properties;
using NGVendor;

namespace NGConfigTabContent
{
    public partial class SelectFamily : UserControl
    {

        /// <summary>
        /// Read from VendorInfo on each get; nothing raises a change notification, so a binding
        /// sees the value as it was when the binding evaluated.
        /// </summary>
        public bool IsVisibleSelectFamilityOnlineCheck { get { return VendorInfo.GetBoolean(VendorInfo.BooleanKey.Configuration_ISOnlineCheck); } }

        public SelectFamily()
        {
            InitializeComponent();
            this.DataContext = this;
            GenerateEventHandlers();
            // The empty handler keeps the event non-null, so the forwarding handlers below can
            // raise it without a null check.
            ScannerFamilySelected += new ScannerFamilySelectedDelegate((ScannerFamily SelectedItem) => { });
        }

        #region Template Events

        public event ScannerFamilySelectedDelegate ScannerFamilySelected;
        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);

        #endregion

        #region Methods

        private void GenerateEventHandlers()
        {
            ucRecentFamilyContent.ScannerFamilySelected += new SelectFamilyContent.ScannerFamilySelectedDelegate(ucRecentFamilyContent_ScannerFamilySelected);
            ucSelectedFamilyContent.ScannerFamilySelected += new SelectFamilyContent.ScannerFamilySelectedDelegate(ucSelectedFamilyContent_ScannerFamilySelected);
            ucLegacyFamilyContent.ScannerFamilySelected += new SelectFamilyContent.ScannerFamilySelectedDelegate(UcLegacyFamilyContent_ScannerFamilySelected);
        }

        #endregion

        #region Events

        private void UcLegacyFamilyContent_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            ScannerFamilySelected(SelectedItem);
        }

        private void ucRecentFamilyContent_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            ScannerFamilySelected(SelectedItem);
        }

        private void ucSelectedFamilyContent_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            ScannerFamilySelected(SelectedItem);
        }

        #region Search

        private void ScannerFamilySearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // TextChanged can fire while InitializeComponent is still building the tree, before
            // the named child has been assigned.
            if (ucSelectedFamilyContent == null)
                return;

            // Text equal to the placeholder is ignored, so restoring it on LostFocus does not
            // filter the list by the placeholder words; empty text passes through and shows every
            // item.
            if (ScannerFamilySearch.Text.Trim() != NGConfigTabContentRes.SearchForScannerFamily.Trim())
                ucSelectedFamilyContent.SearchScannerFamilies(ScannerFamilySearch.Text);
        }

        private void ScannerFamilySearch_GotFocus(object sender, RoutedEventArgs e)
        {
            if (ScannerFamilySearch.Text.Trim() == NGConfigTabContentRes.SearchForScannerFamily.Trim())
                ScannerFamilySearch.Text = "";
        }

        private void ScannerFamilySearch_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(ScannerFamilySearch.Text))
                ScannerFamilySearch.Text = NGConfigTabContentRes.SearchForScannerFamily;
        }

        #endregion

		#region Click Event for More Information
		private void btnClickForMoreInfo_Click(object sender, RoutedEventArgs e)
		{
            System.Diagnostics.Process.Start("https://support.example/s/article/000029974");
		}
		#endregion
		#endregion
	}
}
