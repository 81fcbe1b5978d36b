/*
 * The application's main menu bar. Staging actions such as save, print, add or drop rule, and
 * email are raised as plain C# events for the parent view to handle. Configuration and navigation
 * actions are raised as a routed event that carries a GlobalActions value, so an ancestor element
 * can handle every one of them in one place.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using MeltaLor;
using NGVendor;

namespace DorleRia
{
    public partial class MainMenu : UserControl
    {
        /// <summary>
        /// Read from vendor settings on every get rather than cached; the control is its own
        /// DataContext, so XAML bindings can use this value.
        /// </summary>
        public bool IsSMSEnabled
        {

            get
            {
                return VendorInfo.GetBoolean(VendorInfo.BooleanKey.EnableSMS);
            }



        }
        //main menu events    
        public delegate void SaveSTAGINGFileDelegate();
        public event SaveSTAGINGFileDelegate SaveSTAGINGFile;

        public delegate void SaveSTAGINGFiletoFlashDriveDelegate();
        public event SaveSTAGINGFiletoFlashDriveDelegate SaveSTAGINGtoFlashDriveFile;


        public delegate void AddRuleDelegate();
        public event AddRuleDelegate AddRule;

        public delegate void DropRuleDelegate();
        public event DropRuleDelegate DropRule;

        public delegate void PrintSTAGDelegate();
        public event PrintSTAGDelegate PrintSTAGING;

        public delegate void EmailPackageDelegate();
        public event EmailPackageDelegate EmailStaging;


        public MainMenu()
        {
            InitializeComponent();

            
            // Making the control its own DataContext is what lets the menu markup bind directly to
            // members such as IsSMSEnabled.
            this.DataContext = this;
            SFDSelectFamilyContent.Tag1 = "";
        }



        /// <summary>
        /// SaveSTAGINGFile is invoked without a null check, so a handler must be attached before
        /// this menu item is clicked; the same holds for the AddRule, DropRule, PrintSTAGING and
        /// flash-drive events below.
        /// </summary>
        private void mnuSave_Click(object sender, RoutedEventArgs e)
        {
            SaveSTAGINGFile();
        }

        private void mnuAddRule_Click(object sender, RoutedEventArgs e)
        {
            AddRule();
        }

        private void mnuDropRule_Click(object sender, RoutedEventArgs e)
        {
            DropRule();
        }

        private void mnuPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintSTAGING();
        }

        private void mnuSaveFlashDrive_Click(object sender, RoutedEventArgs e)
        {
            SaveSTAGINGtoFlashDriveFile();
        }


        private void mniNewConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.NEW_CONFIGURATION);
        }

        private void mnOpenConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.LOAD_CONFIGURATION);
        }

        private void mnUpdate123Scan_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.LAUNCH_APP_INSTALLER);
        }

        private void mnLoadConfiguration_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SAVE_CONFIGURATION);
        }

        private void mnPrintBarcodes_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.PRINT_BARCODES);
        }

        private void mnViewLocalUSBScanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.VIEW_USB_SCANNERS);
        }

        private void mnViewLocalRS232Scanners_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.VIEW_RS232_SCANNERS);
        }

        private void mnModifyDataRulesLibrary_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.MODIFY_RULE_LIBRARY);
        }

        private void mnUpdateFirmware_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.UPDATE_FIRMWARE);
        }

        private void mnHelpForThisScreen_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.HELP_THIS_SCREEN);
        }

        private void mnQuitApplication_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.QUIT_APPLICATION);
        }
         
        private void mnuNewSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent( GlobalEnumerations.GlobalActions.SMS_NEW_STAGING);


        }

        private void mnuOpenSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SFD_OPEN_STAGING);
        }


        private void mnuOpenStatistics_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.SFD_OPEN_STATISTICS);
        }

        private void mnOpenStatsFile_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions.OPEN_STATISTICS_FIlE);
        }

        /// <summary>
        /// Fills in NGGlobalActionsRoutedEventArgs with the action and with NGActionRoutedEvent as
        /// the event identity, then raises it from this control. Ancestors that listen for that
        /// routed event receive it and can switch on ConfigMenuAction.
        /// </summary>
        private void RaiseNGActionRoutedEvent(GlobalEnumerations.GlobalActions GlobalAction)
        {

            NGGlobalActionsRoutedEventArgs ev = new NGGlobalActionsRoutedEventArgs();

            ev.ConfigMenuAction = GlobalAction;
            ev.RoutedEvent = NGGlobalActionsRoutedEvents.NGActionRoutedEvent;
            this.RaiseEvent(ev);





        }

        /// <summary>
        /// Unlike the other staging events, EmailStaging is checked for a handler first, so
        /// clicking this item does nothing when no handler is attached.
        /// </summary>
        private void mniStagingPkgEmail_Click(object sender, RoutedEventArgs e)
        {

            if (EmailStaging != null)
                EmailStaging();
        }


    }
}
