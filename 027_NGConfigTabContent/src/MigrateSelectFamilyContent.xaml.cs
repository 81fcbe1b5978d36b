/*
 * Fills a wrap panel with one MigrateSelectFamilyItem per scanner family each time the control
 * loads, and re-raises a family chosen in any item as its own ScannerFamilySelected event. The Tag
 * value picks the list: "Legacy" loads the legacy families, and any other value loads the normal
 * ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DorriLia;
using MeltaLor;
using ZalvoFen;
using Application = System.Windows.Application;

namespace NGConfigTabContent
{
    /// <summary>
    /// Interaction logic for MigrateSelectFamilyContent.xaml
    /// </summary>
    public partial class MigrateSelectFamilyContent : UserControl
    {
        #region constructor
     
       public MigrateSelectFamilyContent()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(SelectFamilyContent_Loaded);
            // The empty handler keeps raising ScannerFamilySelected valid when no parent has
            // subscribed.
            this.ScannerFamilySelected += new ScannerFamilySelectedDelegate(delegate { });
        }

       
        #endregion

        #region scanner family setup method

        private void CreateFamily()
        {
            ApplicationManager _AppManager = DorriLia.ApplicationManager.GetManager();
            List<ScannerFamily> _FamilyList;

            // Tag must be set before Loaded, because ToString is called on it directly.
            if (this.Tag.ToString() != "Legacy")
            {
                _FamilyList = _AppManager.GetScannerFamilyList();
            }
            else
            {
                _FamilyList = _AppManager.GetLegacyScannerFamilyList();
                // The legacy section hides itself when there are no legacy families, so an empty
                // block is not shown.
                this.ucMigrateSelectFamilyContent.Visibility = _FamilyList.Any() ? Visibility.Visible : Visibility.Collapsed;
            }


           
            // The panel is cleared first, so a control that loads again does not list its families
            // twice.
            this.wrpScannerFamily.Children.Clear();
            MigrateSelectFamilyItem _Builder = null;

            foreach (ScannerFamily _Family in _FamilyList)
            {
                _Builder = new MigrateSelectFamilyItem();
                _Builder.CurrentObject = _Family;
                // Setting CurrentObject fills the item's name and picture. The subscription routes
                // the item's click back through Builder_ScannerFamilySelected.
                _Builder.ScannerFamilySelected +=new MigrateSelectFamilyItem.ScannerFamilySelectedDelegate(Builder_ScannerFamilySelected);
                _Builder.FocusVisualStyle = null;
                this.wrpScannerFamily.Children.Add(_Builder);
                _Builder = null;
            }
        }

        #endregion

        public delegate void ScannerFamilySelectedDelegate(ScannerFamily SelectedItem);
        public event ScannerFamilySelectedDelegate ScannerFamilySelected;

        #region UC event methods
        #region Events

        /// <summary>
        /// The families are built on load, not in the constructor, so the Tag value from XAML is
        /// already set when it is read.
        /// </summary>
        private void SelectFamilyContent_Loaded(object sender, RoutedEventArgs e)
        {
            CreateFamily();
        }


        #endregion

        #region delegate event and event invoker handlers
        /// <summary>
        /// Forwards the family chosen in any item to this control's subscribers.
        /// </summary>
        private void Builder_ScannerFamilySelected(ScannerFamily SelectedItem)
        {
            //Trigger parent delegate
            this.ScannerFamilySelected(SelectedItem);
        }
        #endregion
        #endregion
    }
}
