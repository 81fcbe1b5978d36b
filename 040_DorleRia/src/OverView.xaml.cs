/*
 * An overview screen with a button that opens the feature-matrix help and a button that opens the
 * vendor support web page. The page is launched through the shell, and errors are shown in message
 * boxes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Diagnostics;
using NGVendor;

namespace DorleRia
{
    /// <summary>
    /// Summary description for Overview.
    /// </summary>
    public partial class Overview : UserControl
    {
        public Overview()
        {
            InitializeComponent();
        }

        private void btnOverviewHelp_Click(object sender, RoutedEventArgs e)
        {
            NGHelp.NGHelpProvider.ShowFeatureMatrix();
        }

        private void btnVisitWeb_Click(object sender, RoutedEventArgs e)
        {
            // The support address comes from vendor settings at click time, not from a fixed
            // string.
            showWebPage(VendorInfo.GetString(VendorInfo.StringKey.SupportUrl));
        }


        /// <summary>
        /// Process.Start hands the address to the shell's default program. A Win32Exception is
        /// reported only for the single ErrorCode tested below, and any other exception's message
        /// is shown to the user.
        /// </summary>
        void showWebPage(string URL)
        {
            try
            {
                System.Diagnostics.Process.Start(URL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                if (noBrowser.ErrorCode == -2147467259)
                    MessageBox.Show(noBrowser.Message);
            }
            catch (System.Exception other)
            {
                MessageBox.Show(other.Message);
            }
        }
    }
}
