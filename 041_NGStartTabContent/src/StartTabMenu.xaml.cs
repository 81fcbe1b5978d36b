/*
 * Provides the start-tab menu as a WPF user control whose click handlers each turn one menu item
 * into a global action value. Every handler passes its action to RaiseNGActionRoutedEvent, which
 * wraps it in routed event arguments and raises NGActionRoutedEvent from this control so that
 * elements further up the tree can act on it. The control binds to itself, which lets its markup
 * read IsSMSEnabled to decide whether SMS entries appear.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NGStartTabContent
{
    /// <summary>
    /// Interaction logic for StartTabMenu.xaml
    /// </summary>
    public partial class StartTabMenu : UserControl
    {

        // Holds the value of whether SMS menu entries should be shown
        public bool IsSMSEnabled
        {
            get
            {
                // The getter keeps no cached value, so every read queries the vendor setting
                // again.
                return NGVendor.VendorInfo.GetBoolean(NGVendor.VendorInfo.BooleanKey.OEM_IsSMSEnabled);
            }
        }

        public StartTabMenu()
        {
            // This must run first because it builds the menu items from the markup and attaches
            // the Click handlers below; the DataContext set afterwards is what the markup bindings
            // resolve against.
            InitializeComponent();
            
            // Sets the Datacontext to this instance so the NGVendor infomation can by data bound to this controls items.
            DataContext = this;
        }

        /// <summary>
        /// Each handler ignores its sender and event arguments, so the action raised depends only
        /// on which handler the markup wired to the item.
        /// </summary>
        private void mniNewConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.NewConfiguration);
        }

        private void mnOpenConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.LoadConfiguration);
        }

        private void mnUpdate123Scan_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ViewScannerSettingDatabase);
        }

        /// <summary>
        /// Despite the handler name, this item raises the upload-to-device action, not the load
        /// action used by mnOpenConfiguration.
        /// </summary>
        private void mnLoadConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.UploadConfigurationToDevice);
        }

        private void mnPrintBarcodes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.PrintBarcodes);
        }

        private void mnViewLocalUSBScanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.OpenFloatingPanel_USBScannerManager);
        }

        /// <summary>
        /// This item raises the RS232 settings-edit action, while the USB item above opens a
        /// floating panel instead.
        /// </summary>
        private void mnViewLocalRS232Scanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.EditRS232ScannerSettings);
        }

        private void mnModifyDataRulesLibrary_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.OpenFloatingPanel_DataRulesLibrary);
        }

        private void mnUpdateFirmware_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.UpdateScannerFirmware);
        }

        // Menu Help 
        private void mnHelpForThisScreen_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.ShowNGHelpHomeScreen);
        }

        private void mnQuitApplication_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.QuitApplication);
        }

        /// <summary>
        /// These two SMS handlers can only be reached through entries the markup shows, which are
        /// governed by IsSMSEnabled.
        /// </summary>
        private void mnuNewSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.SMS_NewPackage);
        }

        private void mnuOpenSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.SMS_OpenExistingPackage);
        }

        #region "Events"
        //This method raises the Action event to the main window with the appropriate parameters
        private void RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions GlobalAction)
        {
            // A new arguments object is built for every call, so each raised event carries only
            // its own action; RaiseEvent requires RoutedEvent to be set first, which is why it is
            // assigned before the raise.
            MeltaLor.NGGlobalActionsRoutedEventArgs lRoutedEvent = new MeltaLor.NGGlobalActionsRoutedEventArgs();

            //Sets the selected action in the arguments to be handled by the main window.
            lRoutedEvent.ConfigMenuAction = GlobalAction;

            //Sets the routed event to be raised.
            lRoutedEvent.RoutedEvent = MeltaLor.NGGlobalActionsRoutedEvents.NGActionRoutedEvent;

            //raises the event to be handled by the main window.
            RaiseEvent(lRoutedEvent);
        }

        private void mnuOpenStatistics_Click(object sender, RoutedEventArgs e)
        {
            // Raises the statistics-view action; the file variant below raises OpenStatisticsFile
            // instead.
            this.RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.OpenStatistics);

        }
        #endregion

        private void mnOpenStatsFile_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseNGActionRoutedEvent(MeltaLor.GlobalEnumerations.GlobalActions.OpenStatisticsFile);
        }
    }
}
