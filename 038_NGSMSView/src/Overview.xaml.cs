/*
 * Overview screen that shows vendor text and a button whose caption is the vendor's web address.
 * Clicking it opens that address in the default browser. A vendor setting can hide both the extra
 * text and the button. The help button opens the feature matrix. Browser errors are reported in a
 * message box instead of escaping.
 */
namespace NGSMSView
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    using NGVendor;

    using MeltaLor;
    using NGHelp;
    using DorriLia;
    using ZalvoFen;
    using System.ComponentModel; 

    public partial class Overview : UserControl
    {

        public Overview()
        {
            InitializeComponent();
            // The button's caption and the address it opens both come from the same vendor string,
            // so what the user reads is what gets opened.
            btnVisitWeb.Content = VendorInfo.GetString(VendorInfo.StringKey.WebSiteUrl);

            ConfigureVendorSpecificFeatures();
        }

        private void ConfigureVendorSpecificFeatures()
        {
            // Both elements are collapsed together, so a vendor without extended content sees
            // neither the text nor a link to follow.
            if (!VendorInfo.GetBoolean(VendorInfo.BooleanKey.ShowExtendedOverviewContent))
            {
                txtAdditionalInformation.Visibility = Visibility.Collapsed;
                btnVisitWeb.Visibility = Visibility.Collapsed;
            }
        }

        private void btnOverviewHelp_Click(object sender, RoutedEventArgs e)
        {
            NGHelpProvider.ShowFeatureMatrix();
        }

        private void btnVisitWeb_Click(object sender, RoutedEventArgs e)
        {
            showWebPage( VendorInfo.GetString( VendorInfo.StringKey.WebSiteUrl ) );
        }

        private void showWebPage(String URL)
        {
            try
            {
                Process.Start(URL);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Only a Win32Exception with this HRESULT bit pattern shows a message; any other
                // Win32 error is ignored without notice.
                if (((uint)ex.ErrorCode) == 0x80004005)
                {
                    MessageBox.Show( ex.Message );
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show( e.Message );
            }
        }
    }
}
