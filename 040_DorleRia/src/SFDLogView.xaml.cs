using System.Windows;
using System.Windows.Controls;
using DorriLia;
using ZalvoFen;
using MeltaLor;
using NGVendor;
using System;
using System.Windows.Data;

namespace DorleRia
{
    /// <summary>
    /// Interaction logic for SFDLogView.xaml
    /// </summary>
    public partial class SFDLogView : UserControl
    {
        private ObjectDataProvider loggingDataProvide;
        private SMSPackage staging_package_obj;

        /// <summary>
        /// Initializes a new instance of the <see cref="SFDLogView"/> class.
        /// </summary>
        public SFDLogView()
        {
            InitializeComponent();
            // Called before any package is set, because it only needs the radio buttons created by
            // InitializeComponent.
            UpdateGroupName();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SFDLogView"/> class.
        /// </summary>
        /// <param name="staging_package">The staging package.</param>
        public SFDLogView(SMSPackage staging_package) : this()
        {
            staging_package_obj = staging_package;

            // Needs the package assigned above; SetupLogging on the parameterless instance would
            // dereference a null package.
            SetupLogging();
        }


        /// <summary>
        /// Setups the logging.
        /// </summary>
        public void SetupLogging()
        {
            loggingDataProvide = this.FindResource("loggingData") as ObjectDataProvider;
            // Binds the XAML logging resource to this package and refreshes it so the bindings
            // read the new values.
            loggingDataProvide.ObjectInstance = staging_package_obj;
            loggingDataProvide.InitialLoad();
            // The radio state mirrors the package; setting IsChecked raises Checked, and for
            // all-devices that also turns logging on for every rule.
            if (staging_package_obj.IsLogAllDevices())
            {
                grdPerDeviceList.Visibility = Visibility.Hidden;
                rdoLogAllDevices.IsChecked = true;
            }
            else
            {
                grdPerDeviceList.Visibility = Visibility.Visible;
                rdoLogIndividualDevice.IsChecked = true;
            }
        }

        private void UpdateGroupName()
        {
            // Builds group names from this instance's hash code so radio buttons in several
            // SFDLogView instances don't uncheck one another.
            string hashCode = this.GetHashCode().ToString();
            rdoLogAllDevices.GroupName = "logingMethod" + hashCode;
            rdoLogIndividualDevice.GroupName = "logingMethod" + hashCode;
        }
        
        /// <summary>
        /// Handles the Checked event of the rdoButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void rdoButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rdoBtn = sender as RadioButton;
            if (rdoBtn != null)
                try
                {
                    if (rdoBtn.Name == "rdoLogAllDevices")
                    {
                        // Choosing all-devices turns logging on for every rule before the
                        // per-device list is hidden.
                        SelectAllDevices(true);
                        grdPerDeviceList.Visibility = Visibility.Hidden;
                    }
                    else
                        grdPerDeviceList.Visibility = Visibility.Visible;
                }
                catch (Exception)
                {
                }
        }

        /// <summary>
        /// Selects all devices.
        /// </summary>
        /// <param name="selectAll">if set to <c>true</c> [select all].</param>
        private void SelectAllDevices(bool selectAll)
        {
            foreach (SMSRule smsRuleItem in staging_package_obj.Rules)
            {
                smsRuleItem.EnableLogging = selectAll;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnSelectAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            SelectAllDevices(true);
        }

        /// <summary>
        /// Handles the Click event of the btnClearAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            SelectAllDevices(false);
        }

        /// <summary>
        /// Handles the Click event of the btnWhatisThisLocation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnWhatisThisLocation_Click(object sender, RoutedEventArgs e)
        {            
            // The first path line shows %ProgramFiles% expanded; the second shows the unexpanded
            // text for advanced users.
            string message = VendorInfo.GetString(VendorInfo.StringKey.LogDownloadPath) + "\\Download\\Logs";
            string directoryToMonitor = VendorInfo.GetString(VendorInfo.StringKey.AppName);
            string[] messageList = { Properties.DorleRiaRes.TargetLocation,
                Properties.DorleRiaRes.TheTargetLocationIsT_Message + System.Environment.NewLine + System.Environment.NewLine + "    " +
                message.Replace(@"%ProgramFiles%", System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)) + System.Environment.NewLine + System.Environment.NewLine +
                Properties.DorleRiaRes.ForAdvancedUsersThis_Message + System.Environment.NewLine + System.Environment.NewLine + "    " +                
                message
            };

            MessageDialog diag = new MessageDialog();
            diag.SetMessageDialogType(GlobalEnumerations.MessageDialogType.GeneralMessage_1_Button_Right, messageList);
            diag.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
             diag.ShowDialog();
        }

        /// <summary>
        /// Handles the Click event of the btnWhatisThisMethod control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnWhatisThisMethod_Click(object sender, RoutedEventArgs e)
        {
            string[] messageList = { Properties.DorleRiaRes.LogMethod,
                Properties.DorleRiaRes.TwoLogMethodOptionsE_Message + System.Environment.NewLine + System.Environment.NewLine +  
                Properties.DorleRiaRes.K1CircularLogFileDefa_Message + System.Environment.NewLine + System.Environment.NewLine +
                Properties.DorleRiaRes.K2AccumulatingLogFile_Message + System.Environment.NewLine + System.Environment.NewLine +
                Properties.DorleRiaRes.NoteAllLogFilesAreTi_Message
            };

            MessageDialog diag = new MessageDialog();
            diag.SetMessageDialogType(GlobalEnumerations.MessageDialogType.GeneralMessage_1_Button_Right, messageList);
            diag.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            diag.ShowDialog();
        }
    }
}
