/*
 * Shows an SMS package's advanced options through data binding, with two help buttons that each
 * open a modal message dialog owned by the main window. The two handlers differ only in the title
 * and content resource strings they pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MeltaLor;
using DorriLia;
using ZalvoFen;
using NGSMSView.Properties;

namespace NGSMSView
{
    public partial class SMSAdvancedOptions : UserControl
    {
        public SMSAdvancedOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the XAML exists before the package becomes
        /// the DataContext its bindings read.
        /// </summary>
        public SMSAdvancedOptions(SMSPackage sms_package_obj)
            : this()
        {
            this.DataContext = sms_package_obj;
        }

        private void btnWhatisThisAdvanceOp2_Click(object sender, RoutedEventArgs e)
        {
            // The array holds title then content, in that order; both handlers use the
            // AddDeviceSame dialog type to show them.
            String[] arrMessage = new String[] { NGSMSViewRes.Whatisthis_DeleteSMSPackage_Title, NGSMSViewRes.Whatisthis_DeleteSMSPackage_Content }; 
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.AddDeviceSame, arrMessage);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }

        private void btnWhatisThisAdvanceOp1_Click(object sender, RoutedEventArgs e)
        {
            String[] arrMessage = new String[] { NGSMSViewRes.Whatisthis_ReloadSettings_Title, NGSMSViewRes.Whatisthis_ReloadSettings_Content }; 
            MessageDialog dialog = new MessageDialog();
            dialog.SetMessageDialogType(GlobalEnumerations.MessageDialogType.AddDeviceSame, arrMessage);
            dialog.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
            dialog.ShowDialog();
        }
    }
}
