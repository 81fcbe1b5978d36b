using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using MeltaLor; //using for Framework project referenced project
using System.Windows.Media.Animation;
using DorriLia; //using for Framework project referenced project

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for SelectFamilyContent.xaml
    /// </summary>
    public partial class SMSSelectFamilyContent : UserControl
    {
        #region Internal Events
        //**********************
        //**Local Events Setup
        //**********************

        //Internal events list
        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);
        /// <summary>
        /// A no-op handler is attached in the constructor, so raising this event never needs a null
        /// check.
        /// </summary>
        public event ScannerFamilySelectedDelegate ScannerFamilySelected;
        #endregion
        #region Public Methods
        public SMSSelectFamilyContent()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(SelectFamilyContent_Loaded);
            
            //Fired by SelectFamilyPanel when ever there is a new selection
            ScannerFamilySelected += new ScannerFamilySelectedDelegate(delegate(ScannerFamily SelectedItem) { });
        }
        #endregion
        #region Private Methods
        private void CreateFamily()
        {
            //Get list of ScannerFamily
            ApplicationManager AM = ApplicationManager.GetManager();

            List<ScannerFamily> familyList;
            // Tag picks the list source and must be set before Loaded; a null Tag throws here.
            switch (Tag.ToString())
            {
                case "Legacy":
                    familyList = AM.GetLegacyScannerFamilyList();
                    // The Legacy and Recent views hide the whole control when their list is empty;
                    // the default list stays visible even when empty.
                    ucSelectFamilyContent.Visibility = familyList.Any() ? Visibility.Visible : Visibility.Collapsed;
                    break;

                case "Recent":
                    familyList = AM.GetRecentScannerFamilyListSMS();
                    ucSelectFamilyContent.Visibility = familyList.Any() ? Visibility.Visible : Visibility.Collapsed;
                    break;
                default:
                    // Any Tag other than "Legacy" or "Recent" falls back to the full family list.
                    familyList = AM.GetScannerFamilyList();
                    break;
            }

            //Clear anything in the panel;
            this.wrpScannerFamily.Children.Clear();

            //need reference temporarily to ScannerFamilyBINDER object class in order to get at static methods
            ScannerFamilyBINDER dummyBINDER = new ScannerFamilyBINDER();

            //builds out new ScannerFamily Panel items
            SMSSelectFamilyItem tempItem = null;
            //The assumption is the list is sorted in the order that it should display                        
            foreach (ScannerFamily fam in familyList)
            {
                tempItem = new SMSSelectFamilyItem();
                tempItem.CurrentObject = fam;

                //Wire up events from SelectFamilyItem
                tempItem.ScannerFamilySelected += new SMSSelectFamilyItem.ScannerFamilySelectedDelegate(Builder_ScannerFamilySelected);
                // Removes the dashed keyboard-focus rectangle from each tile.
                tempItem.FocusVisualStyle = null;

                this.wrpScannerFamily.Children.Add(tempItem);
                tempItem = null;
            }
        }

        private void SelectFamilyContent_Loaded(object sender, RoutedEventArgs e)
        {
            // The panel is rebuilt on every Loaded, so it is cleared first to avoid duplicate
            // tiles.
            CreateFamily();
        }
        #endregion
        #region "Public methods"
        public void SearchScannerFamilies(string searchtext)
        {
            foreach (SMSSelectFamilyItem item in this.wrpScannerFamily.Children)
            {
                //get children
                SMSSelectFamilyItem content = item as SMSSelectFamilyItem;

                // Only the family name is upper-cased, so callers must pass search text already in
                // upper case or mixed-case text will never match. An empty string matches every
                // family.
                bool bmatch = content.CurrentObject.Name.ToUpper().Contains(searchtext);

                if (bmatch)
                {
                    content.Visibility = Visibility.Visible;
                }
                else
                {
                    content.Visibility = Visibility.Collapsed;
                }

            }
        }
        #endregion

        void Builder_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            //Pass up the event
            ScannerFamilySelected(SelectedItem);
        }
       
    }
}
