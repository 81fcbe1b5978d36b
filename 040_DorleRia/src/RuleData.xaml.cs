/*
 * Backs a form for naming and describing a staging package. Once loaded, the view points its XAML
 * data provider at the package given to the constructor. Text handlers keep a remaining-character
 * count, reject package names with file-name-invalid or non-ASCII characters, and block non-digit
 * input to the version box. Expander handlers collapse sibling sections, and a help button shows a
 * modal message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using DorriLia;
using MeltaLor;

namespace DorleRia
{
    /// <summary>
    /// Interaction logic for RuleData.xaml
    /// </summary>
    public partial class SFDRuleData : UserControl
    {
        private SMSPackage staging_Package;
        /// <summary>
        /// Last accepted package name; a rejected edit restores this text.
        /// </summary>
        private string validName = "";

        #region Constructor's
        public SFDRuleData()
        {
            InitializeComponent();
        }

        public SFDRuleData(SMSPackage staging_package) : this()
        {
            staging_Package = staging_package;
        }
        #endregion

        #region Event Handler's
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A limit of 200 with 30 characters typed shows 170.
            spnRemainingSpace.Text = (txtRuleDesc.MaxLength - txtRuleDesc.Text.Length).ToString();
        }

        /// <summary>
        /// Binds through the nameNoteData provider to the package; FindResource throws if the key
        /// is missing.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ((ObjectDataProvider)FindResource("nameNoteData")).ObjectInstance = staging_Package;
        }
        #endregion

        #region Expander Code
        //Expanders
        private void expHowToVideos_Expanded(object sender, RoutedEventArgs e)
        {
            // Collapses the overview and deploy sections.
            expSMSOverview.IsExpanded = false;
            expDeploySMS.IsExpanded = false;
        }

        private void expWhatIsSMS_Expanded(object sender, RoutedEventArgs e)
        {
            expSMSOverview.IsExpanded = false;
            expDeploySMS.IsExpanded = false;
        }

        private void expSMSOverview_Expanded(object sender, RoutedEventArgs e)
        {
            expDeploySMS.IsExpanded = false;
        }

        private void expDeploySMS_Expanded(object sender, RoutedEventArgs e)
        {
            expSMSOverview.IsExpanded = false;
        }
        #endregion


        private void txtSmsPackageName_Changed(object sender, TextChangedEventArgs e)
        {
            if (txtSmsPackageName.Text.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1 || !FileNameValidationEx(txtSmsPackageName.Text))
            {
                // Assigning Text re-enters this handler, and the restored text passes, so the
                // nested call hides the error; the next line must follow it to show the error
                // again.
                txtSmsPackageName.Text = validName;
                tbkNameValidationError.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                validName = txtSmsPackageName.Text;
                
                tbkNameValidationError.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void btnWhatisThis_Click(object sender, RoutedEventArgs e)
        {
            string[] sLines = new string[] {DorleRia.Properties.DorleRiaRes.StagingFlashDriveNam_Message, DorleRia.Properties.DorleRiaRes.TheStagingFlashDrive_Message};
            ZalvoFen.MessageDialog msgDialog = new ZalvoFen.MessageDialog();
            msgDialog.SetMessageDialogType(MeltaLor.GlobalEnumerations.MessageDialogType.TextBlockMessageTypeOK, sLines);
            msgDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            msgDialog.ShowDialog();
        }

        private void txtVersion_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Handling the event drops the input unless every character is a digit: '12' passes
            // and '1a' is blocked.
            e.Handled = !AreAllValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);
        }


        private static bool FileNameValidationEx(string input)
        {
            // Allows 0x20 through 0x7F inclusive, so control and non-ASCII characters fail; an
            // empty name passes.
            foreach (char c in input)
                if (c < 0x20 || c > 0x7F)
                       return false;
            return true;
        }

        bool AreAllValidNumericChars(string str)
        {
            bool ret = true;

            foreach (char c in str)
            {
                // Char.IsDigit accepts any Unicode decimal digit, not only 0-9; empty input
                // returns true.
                ret &= Char.IsDigit(c);
            }

            return ret;
        }
    }
}
