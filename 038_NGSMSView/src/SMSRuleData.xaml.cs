/*
 * Provides the WPF control where an SMS package's name, description and version are entered, with
 * help sections beside them. The package comes in through the second constructor and is handed to
 * the "nameNoteData" data provider when the control loads, so it must be passed before the control
 * is shown. The control is its own DataContext, so XAML bindings such as the help-videos flag
 * resolve against it. Four expanders behave as an accordion, the name box falls back to its last
 * accepted value on bad input, and the version box accepts digits only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MeltaLor;      //using for Framework project refrenced project
using DorriLia;   // using for Framework project refrenced project
using ZalvoFen;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for SMSRuleData.xaml
    /// </summary>
    public partial class SMSRuleData : UserControl
    {
        #region Private Variables
        /// <summary>
        /// Set only by the second constructor; with the parameterless one, UserControl_Loaded gives
        /// the data provider a null instance.
        /// </summary>
        private SMSPackage sms_Package = null;
        /// <summary>
        /// Built from the same package as soon as it is stored.
        /// </summary>
        private SMSAdvancedOptions sms_advanced_option = null;
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets the Vendor is visible how to videos.
        /// </summary>
        /// <value>The is visible how to videos.</value>

        public bool IsVisibleHowToVideos // This property serves as the Declarative Resource
        {
            get
            {
                // Read from the vendor settings on every get.
                return NGVendor.VendorInfo.GetBoolean(NGVendor.VendorInfo.BooleanKey.IsSmsHowToVideosTabVisible);
            }
        }

        #endregion
        public SMSRuleData()
        {
            InitializeComponent();

            this.DataContext = this;
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent and sets DataContext before the package
        /// fields are assigned.
        /// </summary>
        public SMSRuleData(SMSPackage sms_package)
            : this()
        {
            this.sms_Package = sms_package;
            this.sms_advanced_option = new SMSAdvancedOptions(this.sms_Package);
            
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Shows how many characters are left, e.g. MaxLength 100 with 30 typed shows 70.
            this.spnRemainingSpace.Text = (this.txtRuleDesc.MaxLength - this.txtRuleDesc.Text.Length).ToString();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ObjectDataProvider objProvider = this.FindResource("nameNoteData") as ObjectDataProvider;
            objProvider.ObjectInstance = this.sms_Package;
         }

        /// <summary>
        /// Each of the four Expanded handlers collapses the other three, so opening one section
        /// closes whichever was open.
        /// </summary>
        private void expHowToVideos_Expanded(object sender, RoutedEventArgs e)
        {
            this.expSMSOverview.IsExpanded = false;
            this.expWhatIsSMS.IsExpanded = false;
            this.expDeploySMS.IsExpanded = false;
        }

        private void expWhatIsSMS_Expanded(object sender, RoutedEventArgs e)
        {
            this.expSMSOverview.IsExpanded = false;
            this.expHowToVideos.IsExpanded = false;
            this.expDeploySMS.IsExpanded = false;
        }

        private void expSMSOverview_Expanded(object sender, RoutedEventArgs e)
        {
            this.expHowToVideos.IsExpanded = false;
            this.expWhatIsSMS.IsExpanded = false;
            this.expDeploySMS.IsExpanded = false;
        }

        private void expDeploySMS_Expanded(object sender, RoutedEventArgs e)
        {
            this.expHowToVideos.IsExpanded = false;
            this.expWhatIsSMS.IsExpanded = false;
            this.expSMSOverview.IsExpanded = false;
        }

        private void txtSmsPackageName_Changed(object sender, TextChangedEventArgs e)
        {
            // Rejects the name if it holds a character the file system forbids in file names, or
            // any character outside the range FileNameValidationEx allows.
            if (this.txtSmsPackageName.Text.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1 || !FileNameValidationEx(this.txtSmsPackageName.Text))
            {
                // Setting Text runs this handler again with the last accepted name, which passes
                // and collapses the message; the next line then shows it, so the message stays
                // visible.
                this.txtSmsPackageName.Text = validName;
                this.tbkNameValidationError.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                validName = this.txtSmsPackageName.Text;
                this.tbkNameValidationError.Visibility = System.Windows.Visibility.Collapsed;
            }

        }

        private bool FileNameValidationEx(string input)
        {
            foreach (char c in input)
            {
                // Allowed range is space (0x20) through 0x7F inclusive; a tab or "é" fails, and an
                // empty string passes.
                if ((c < ' ') || (c > '\u007f'))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Last name that passed validation; it starts empty, so an invalid first keystroke clears
        /// the box.
        /// </summary>
        private string validName = "";
                                             
        private void btnWhatisThis_Click(object sender, RoutedEventArgs e)
        {
            string[] strMessage = new string[2] { NGSMSView.Properties.NGSMSViewRes.SmsPackageName, NGSMSView.Properties.NGSMSViewRes.TheSmsPackageNameIsT_Message };

            MessageDialog errorDialog = new MessageDialog();
            errorDialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.TextAndMessageDialog, strMessage);

            ApplicationManager AM = ApplicationManager.GetManager();
            // Owning the dialog to the main window keeps it above that window.
            errorDialog.Owner = AM.MainWindowObject as Window;

            errorDialog.ShowDialog();

        }

        private void txtVersion_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Handled=true blocks the typed text, e.g. "7" goes through but "-" or "a" is dropped;
            // empty text counts as valid.
            e.Handled = !AreAllValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);
        }

        private bool AreAllValidNumericChars(string str)
        {
            bool ret = true;

            int strCount = str.Length;

            for (int i = 0; i < strCount; i++)
            {
                Char c = str[i];
                // The non-short-circuit & still checks every character, and the result is false
                // once any character fails; Char.IsDigit also accepts non-ASCII decimal digits.
                ret = ret & Char.IsDigit(c);
            }
            return ret;
        }

    }
}
