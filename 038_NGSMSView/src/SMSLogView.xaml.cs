/*
 * Lets the user configure SMS logging for one SMSPackage: either every rule logs, or logging is
 * chosen rule by rule in a list, with three help buttons alongside. The constructor loads the
 * XAML, stores the package, gives the two radio buttons a group name unique to this instance, and
 * then binds the "loggingData" ObjectDataProvider resource to the package. Checking the
 * all-devices radio button sets EnableLogging on every rule and hides the per-device grid; the
 * other radio button only shows that grid. Select All and Clear All write the same flag to every
 * rule. Each help button shows a modal MessageDialog owned by the main window.
 */
namespace NGSMSView
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using ZalvoFen;
    using MeltaLor;
    using DorriLia;
    using NGSMSView.Properties;
    using NGVendor;
    using XCodersSpinnerControl;

    public class SMSLogView : UserControl, IComponentConnector
    {
        private System.Windows.Controls.CheckBox chkLogEnable;
        private System.Windows.Controls.TextBlock lblGenLogFile;
        private System.Windows.Controls.TextBlock lblRuleName1;
        private System.Windows.Controls.RadioButton rdoLogAllDevices;
        private System.Windows.Controls.RadioButton rdoLogIndividualDevice;
        private Button btnWhatisThisGenLogFile;
        private Button btnWhatisThisLocation;
        private Button btnWhatisThisMethodFileCount;
        private Button btnSelectAll;
        private Button btnClearAll;
        private Grid grdPerDeviceList;
        private ListView listView1;
        /// <summary>
        /// Package whose Rules are edited. It is set once in the constructor and also becomes the
        /// data provider's object, so the bindings and these handlers change the same rules.
        /// </summary>
        private SMSPackage sms_package_obj;
        private System.Windows.Controls.TextBlock textBlock2;
        private ObjectDataProvider loggingDataProvide;
        private System.Windows.Controls.TextBlock textBlock1;
        private TextBlock txtLogFileCount;
        private Spinner spnDisplayValueFileCount;
        private TextBox textBox2;
        private bool _contentLoaded;

        public SMSLogView(SMSPackage sms_package)
        {
            // Must come first: loading the XAML is what assigns the control fields through
            // Connect, and every later line reads them.
            this.InitializeComponent();
            this.sms_package_obj = sms_package;
            // This radio button is only checked here when every rule already logs, so the
            // rdoButton_Checked it raises leaves per-rule choices as they are.
            this.rdoLogAllDevices.IsChecked = this.sms_package_obj.IsLogAllDevices();
            // Gives both radio buttons a group name specific to this instance, so two log views
            // shown at the same time do not uncheck each other's buttons.
            this.UpdateGroupName();
            this.SetupLogging();

        }

        public void SetupLogging()
        {
            // FindResource throws if no "loggingData" resource is in scope. The as cast gives null
            // for a resource of another type, and the next line then throws.
            this.loggingDataProvide = this.FindResource("loggingData") as ObjectDataProvider;
            this.loggingDataProvide.ObjectInstance = this.sms_package_obj;
            // InitialLoad makes the provider run its first query now, so bindings on the
            // "loggingData" source see this package.
            this.loggingDataProvide.InitialLoad();

            // Sets the grid and the radio button again from the package. Checking a radio button
            // raises rdoButton_Checked; in the all-devices case that calls SelectAllDevices(true),
            // which changes nothing here because every rule already logs. Hidden, unlike
            // Collapsed, keeps the grid's layout space.
            if (this.sms_package_obj.IsLogAllDevices() == true)
            {
                this.grdPerDeviceList.Visibility = Visibility.Hidden;
                rdoLogAllDevices.IsChecked = true;
            }
            else
            {
                this.grdPerDeviceList.Visibility = Visibility.Visible;
                rdoLogIndividualDevice.IsChecked = true;
            }

        }

        private void UpdateGroupName()
        {
            // Uses the hash code as text; for example, a hash of 4519 gives the group name
            // "logingMethod4519" to both buttons.
            string id = this.GetHashCode().ToString();
            rdoLogAllDevices.GroupName = "logingMethod" + id;
            rdoLogIndividualDevice.GroupName = "logingMethod" + id;
        }

        /// <summary>
        /// Shared Checked handler for both radio buttons. It tells them apart by the Name set in
        /// XAML, so renaming rdoLogAllDevices there would send every check to the per-device
        /// branch. Any exception thrown inside is caught and dropped.
        /// </summary>
        private void rdoButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rButton = sender as RadioButton;

            if (rButton != null)
            {
                try
                {
                    if (rButton.Name == "rdoLogAllDevices")
                    {
                        // Turns logging on for every rule before hiding the list. Switching back
                        // to per-device later shows the list with all rules still enabled, because
                        // the earlier per-rule choices are not kept.
                        this.SelectAllDevices(true);
                        this.grdPerDeviceList.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        this.grdPerDeviceList.Visibility = Visibility.Visible;
                    }


                }
                catch (Exception)
                {
                }

            }
        }

        /// <summary>
        /// Writes one flag to each rule in the package; with no rules it does nothing. It is shared
        /// by the all-devices radio button (true), Select All (true) and Clear All (false).
        /// </summary>
        private void SelectAllDevices(bool selectAll)
        {
            foreach (SMSRule rule in sms_package_obj.Rules)
            {
                rule.EnableLogging = selectAll;
            }


        }

        private void btnSelectAll_Click(object sender, RoutedEventArgs e)
        {
            this.SelectAllDevices(true);
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            this.SelectAllDevices(false);
        }

        private void btnWhatisThisLocation_Click(object sender, RoutedEventArgs e)
        {
            // Vendor log location with the Download\Logs subfolder appended. In the text shown
            // below, a literal %ProgramFiles% token is replaced by the real Program Files path, so
            // "%ProgramFiles%\X" becomes that folder followed by \X.
            string initialFolder = NGVendor.VendorInfo.GetString(NGVendor.VendorInfo.StringKey.ProductLogFileLocation) + "\\Download\\Logs";

            // Passes two strings to the dialog: the TargetLocation resource, then the explanation,
            // a blank line and the expanded folder indented by four spaces.
            string[] message = { Properties.NGSMSViewRes.TargetLocation,
                                 Properties.NGSMSViewRes.TheTargetLocationIsT_Message + Environment.NewLine + Environment.NewLine +
                                 "    " + initialFolder.Replace("%ProgramFiles%", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles ) ) };

            ZalvoFen.MessageDialog msgdialog = new ZalvoFen.MessageDialog();
            msgdialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DisplayGenericMessage, message);
            // Owner ties the modal dialog to the main window. If MainWindowObject is not a Window,
            // the cast yields null and the dialog has no owner.
            msgdialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgdialog.ShowDialog();
        }

        private void btnWhatisThisMethodFileCount_Click(object sender, RoutedEventArgs e)
        {
            // The message is the LogFileCount resource plus the explanation text followed by two
            // line breaks.
            string[] message = {Properties.NGSMSViewRes.LogFileCount,Properties.NGSMSViewRes.LogFileCountWhatIsThis + Environment.NewLine + Environment.NewLine };

            ZalvoFen.MessageDialog msgdialog = new ZalvoFen.MessageDialog();
            msgdialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DisplayGenericMessage, message);
            msgdialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgdialog.ShowDialog();
        }

        private void btnWhatisThisGenLogFile_Click(object sender, RoutedEventArgs e)
        {
            string loguploadFolder = NGVendor.VendorInfo.GetString(NGVendor.VendorInfo.StringKey.ProductLogFileLocation) + "\\Download\\Logs";
            // Passes four strings: the heading resource; a body that names the log folder twice,
            // with blank lines between its paragraphs; a further resource text; and the technical
            // support email from VendorInfo.
            string[] message = { Properties.NGSMSViewRes.SmsLogFile,
                                 Properties.NGSMSViewRes.TheSmsLogFileContain_Message + loguploadFolder + Environment.NewLine + Environment.NewLine +

                                   Properties.NGSMSViewRes.AssetTrackingInforma_Message + Environment.NewLine + Environment.NewLine +
                                   Properties.NGSMSViewRes.IQueryTheSmsLogFileA_Message + loguploadFolder +  ". ", 
                                 Properties.NGSMSViewRes.IiForCustomersUsingA_Message,
                                NGVendor.VendorInfo.GetString(NGVendor.VendorInfo.StringKey.TechnicalSupportEmail) };

            ZalvoFen.MessageDialog msgdialog = new ZalvoFen.MessageDialog();
            msgdialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.DisplayGenericMessage, message);
            msgdialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            msgdialog.ShowDialog();
        }


        /// <summary>
        /// Loads the XAML at most once per instance, because _contentLoaded makes later calls
        /// return. LoadComponent calls Connect for each named element as it builds the tree.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            Uri resourceLocator = new Uri("/NGSMSView;component/src/smslogview.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        /// <summary>
        /// Maps each connection id from the XAML to its field and attaches the Click and Checked
        /// handlers. Ids run from 1 to 17 (0x10 and 0x11 are 16 and 17) and must match the ids
        /// recorded for the markup, or fields receive the wrong controls. An id outside these cases
        /// only sets _contentLoaded.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.textBlock1 = (TextBlock)target;
                    return;

                case 2:
                    this.chkLogEnable = (System.Windows.Controls.CheckBox)target;
                    return;

                case 3:
                    this.btnWhatisThisGenLogFile = (Button)target;
                    this.btnWhatisThisGenLogFile.Click += new RoutedEventHandler(this.btnWhatisThisGenLogFile_Click);
                    return;

                case 4:
                    this.lblGenLogFile = (System.Windows.Controls.TextBlock)target;
                    return;

                case 5:
                    this.rdoLogAllDevices = (System.Windows.Controls.RadioButton)target;
                    this.rdoLogAllDevices.Checked += new RoutedEventHandler(this.rdoButton_Checked);
                    return;

                case 6:
                    this.rdoLogIndividualDevice = (System.Windows.Controls.RadioButton)target;
                    this.rdoLogIndividualDevice.Checked += new RoutedEventHandler(this.rdoButton_Checked);
                    return;

                case 7:
                    this.textBlock2 = (System.Windows.Controls.TextBlock)target;
                    return;

                case 8:
                    this.txtLogFileCount = (TextBlock)target;
                    return;

                case 9:
                    this.spnDisplayValueFileCount = (Spinner)target;
                    return;

                case 10:
                    this.btnWhatisThisMethodFileCount = (Button)target;
                    this.btnWhatisThisMethodFileCount.Click += new RoutedEventHandler(this.btnWhatisThisMethodFileCount_Click);
                    return;

                case 11:
                    this.textBox2 = (TextBox)target;
                    return;

                case 12:
                    this.btnWhatisThisLocation = (Button)target;
                    this.btnWhatisThisLocation.Click += new RoutedEventHandler(this.btnWhatisThisLocation_Click);
                    return;

                case 13:
                    this.lblRuleName1 = (System.Windows.Controls.TextBlock)target;
                    return;

                case 14:
                    this.grdPerDeviceList = (Grid)target;
                    return;

                case 15:
                    this.listView1 = (ListView)target;
                    return;

                case 0x10:
                    this.btnSelectAll = (Button)target;
                    this.btnSelectAll.Click += new RoutedEventHandler(this.btnSelectAll_Click);
                    return;

                case 0x11:
                    this.btnClearAll = (Button)target;
                    this.btnClearAll.Click += new RoutedEventHandler(this.btnClearAll_Click);
                    return;
            }

            this._contentLoaded = true;
        }
    }
}
