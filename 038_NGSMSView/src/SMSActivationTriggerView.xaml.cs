/*
 * Lets the user choose whether SMS triggers apply to all devices at once or to each device, and
 * reacts to the operation mode. The package constructor builds two trigger panels over the same
 * SMSPackage, stacks them in one grid and makes the package the data source. The radio handlers
 * then show one panel, hide the other, record the choice in IsGlobalTriggersSelected and refresh
 * the shown panel from the package. Choosing the application operation mode forces the all-devices
 * panel and locks several of its trigger checkboxes, and a help button opens a modal explanation.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using NGSMSView.Properties;
using DorriLia;
using ZalvoFen;
using System.Windows.Data;
using static MeltaLor.GlobalEnumerations;
using NGVendor;

namespace NGSMSView
{
    /// <summary>
    /// View associated with SMSActivationTrigger
    /// </summary>
    public partial class SMSActivationTriggerView : UserControl
    {
        #region class members

        /// <summary>
        /// Shared model: the data provider, both trigger panels and the handlers all read or write
        /// this one package.
        /// </summary>
        private SMSPackage sms_package_obj;

        /// <summary>
        /// All-devices panel; SetEnableState locks or frees the checkboxes of its
        /// eventTriggeringLoad.
        /// </summary>
        private EventTriggereingAllContainer etac;
        /// <summary>
        /// Per-device panel, visible only while radioEachDevice is chosen.
        /// </summary>
        private EventTiggeringTabControl ettc;
        #endregion class members

        #region class constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public SMSActivationTriggerView()
        {
            InitializeComponent();
            // Group names can only be set after InitializeComponent, because the radio buttons
            // exist only from then on.
            UpdateGroupName();
        }

        /// <summary>
        /// The default constructor runs first, so the controls and group names exist before Setup
        /// uses them.
        /// </summary>
        public SMSActivationTriggerView(SMSPackage sms_package): this()
        {
            this.sms_package_obj = sms_package;
            Setup();                    
        }

        #endregion class constructors

        #region private methods

        private void Setup()
        {
            this.etac = new EventTriggereingAllContainer(this.sms_package_obj);
            this.ettc = new EventTiggeringTabControl(this.sms_package_obj);
            // Both panels go into the same grid, and the radio handlers later decide which one
            // shows by toggling Visibility.
            grdTriggeringLoadHolder.Children.Add(this.ettc);
            
           
            grdTriggeringLoadHolder.Children.Add(this.etac);
            //for setting datacontext 
            (this.FindResource("activeTriggerDataProvider") as ObjectDataProvider).ObjectInstance = this.sms_package_obj;
           
            //setting the selected radio button
            if (this.sms_package_obj.IsGlobalTriggers())
            {
                // The initial radio choice and IsGlobalTriggersSelected both follow what the
                // package reports, so the view opens in the package's current mode.
                this.radioAllDevice.IsChecked = true;
                this.sms_package_obj.IsGlobalTriggersSelected = true;
            }
            else
            {
                this.radioEachDevice.IsChecked = true;
                this.sms_package_obj.IsGlobalTriggersSelected = false;
            }
        
        }

        private void UpdateGroupName()
        {
            // WPF groups radio buttons by GroupName within the same visual root, so each instance
            // takes a name from its own hash code to keep two views from unchecking each other's
            // buttons.
            string codegroupstring = this.GetHashCode().ToString();
            this.radioAllDevice.GroupName = "deviceSelect" + codegroupstring;
            this.radioEachDevice.GroupName = "deviceSelect" + codegroupstring;
        }
        #endregion private methods

        /// <summary>
        /// Shows the all-devices panel, hides the per-device one, and reloads the shown panel so it
        /// matches the package's current triggers.
        /// </summary>
        private void radioAllDevice_Checked(object sender, RoutedEventArgs e)
        {
            this.ettc.Visibility = Visibility.Collapsed;
            this.etac.Visibility = Visibility.Visible;
            this.sms_package_obj.IsGlobalTriggersSelected = true;
            etac.RefreshFromPackage();
        }

        private void radioEachDevice_Checked(object sender, RoutedEventArgs e)
        {
            this.ettc.Visibility = Visibility.Visible;
            this.etac.Visibility = Visibility.Collapsed;
            this.sms_package_obj.IsGlobalTriggersSelected = false;
            
            this.ettc.RefreshFromPackage();
        }

        

        /// <summary>
        /// Example: a selected ParameterValue whose Value is exactly "application" (case-sensitive)
        /// locks the view into all-devices mode; any other value, or a selection that is not a
        /// ParameterValue, unlocks it.
        /// </summary>
        private void cmbOperationMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {           
            ComboBox cmb = sender as ComboBox;
            if (cmb != null)
            {
                ParameterValue pv = cmb.SelectedItem as ParameterValue;
                if (pv != null && pv.Value == "application")
                {
                    SetEnableState(true);
                    // The tooltip explains why per-device mode is disabled, and the else branch
                    // removes it.
                    this.radioEachDevice.ToolTip = NGSMSViewRes.ToSelectEachDeviceGr_Message;
                    this.etac.RefreshFromPackage();            
                }
                else
                {
                    this.radioEachDevice.ToolTip = null;
                    SetEnableState(false);
                }
            }
        }
        
        /// <summary>
        /// With true, it clears and disables the date/time, power-up and run-immediately checks,
        /// forces start-SMS on, selects all-devices mode and disables per-device mode. With false,
        /// it re-enables everything and drops the tooltips but leaves the checked states alone, so
        /// the cleared boxes stay cleared.
        /// </summary>
        private void SetEnableState(bool status)
        {
            if(status == true)
            {
                this.etac.eventTriggeringLoad.chkDateAndTime.IsChecked = false;
                this.etac.eventTriggeringLoad.chkDateAndTime.IsEnabled = false;
                this.etac.eventTriggeringLoad.chkDateAndTime.ToolTip = NGSMSViewRes.ToEnableThisTriggerO_Message;
                this.etac.eventTriggeringLoad.chkPowerUp.IsChecked = false;
                this.etac.eventTriggeringLoad.chkPowerUp.IsEnabled = false;
                this.etac.eventTriggeringLoad.chkPowerUp.ToolTip = NGSMSViewRes.ToEnableThisTriggerO_Message;
                this.etac.eventTriggeringLoad.chkRunImmediately.IsChecked = false;
                this.etac.eventTriggeringLoad.chkRunImmediately.IsEnabled = false;
                this.etac.eventTriggeringLoad.chkRunImmediately.ToolTip = NGSMSViewRes.ToEnableThisTriggerO_Message;
                this.etac.eventTriggeringLoad.chkStartSMS.IsChecked = true;
                // With IsHitTestVisible false the box still looks enabled but ignores clicks, so
                // it stays checked.
                this.etac.eventTriggeringLoad.chkStartSMS.IsHitTestVisible = false;
                this.radioAllDevice.IsChecked = true;
                this.radioEachDevice.IsEnabled = false;
            }
            else
            {
                this.etac.IsEnabled = true;
                this.radioEachDevice.IsEnabled = true;
                this.etac.eventTriggeringLoad.chkDateAndTime.IsEnabled = true;
                this.etac.eventTriggeringLoad.chkPowerUp.IsEnabled = true;
                this.etac.eventTriggeringLoad.chkRunImmediately.IsEnabled = true;
                this.etac.eventTriggeringLoad.chkStartSMS.IsEnabled = true;
                this.etac.eventTriggeringLoad.chkStartSMS.IsHitTestVisible = true;
                this.etac.eventTriggeringLoad.chkDateAndTime.ToolTip = null;
                this.etac.eventTriggeringLoad.chkPowerUp.ToolTip = null;
                this.etac.eventTriggeringLoad.chkRunImmediately.ToolTip = null;
            }
        }

        private void btnWhatIsThis_Click(object sender, RoutedEventArgs e)
        {
            // The program name is spliced into the text twice, the second time as the folder in
            // front of SmsService.exe.
            string programname = VendorInfo.GetString(VendorInfo.StringKey.NGSProgramName);
            // The first element is the dialog title and the second is the whole body, built from
            // resource strings with blank lines between paragraphs and bullet lines for the two
            // service steps.
            string[] msg = { 
                               NGSMSView.Properties.NGSMSViewRes.SmsOperationMode,

                               NGSMSViewRes.TheSmsAgentCanOperat_Message + Environment.NewLine + Environment.NewLine +
                               NGSMSViewRes.ISelectRunAsApplicat_Message + Environment.NewLine + Environment.NewLine +
                               NGSMSViewRes.ToLaunchTheSmsAgentR_Message + programname + NGSMSViewRes.AlternatelyExecuteTh + " " + programname + "\\SmsService.exe." + Environment.NewLine + Environment.NewLine +

                               NGSMSViewRes.IiSelectRunAsService_Message + Environment.NewLine + Environment.NewLine +
                               NGSMSViewRes.ToSetTheSmsToRunInSe_Message + Environment.NewLine + 
                               "     • " + NGSMSViewRes.FirstSelectRunAsServ_Message + Environment.NewLine + 
                               "     • " + NGSMSViewRes.SecondProgramTheSmsO_Message_01 + VendorInfo.GetString(VendorInfo.StringKey.NsgSoftware)
                               + NGSMSViewRes.SecondProgramTheSmsO_Message_02 + Environment.NewLine + Environment.NewLine +
                               NGSMSViewRes.NoteTheseDirectionsA_Message                             
                           };

            ZalvoFen.MessageDialog window = new ZalvoFen.MessageDialog();

            window.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.SMS_Activation_Trigger,
                                         msg);
            // The main window owns the dialog, and ShowDialog blocks until the dialog is closed.
            window.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;            
            window.ShowDialog();
        }



    }
}
