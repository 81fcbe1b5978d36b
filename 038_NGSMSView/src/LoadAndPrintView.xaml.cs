/*
 * Provides the save, print, email and loading-instructions buttons for an SMS package by
 * forwarding each click to the SMSMasterView passed to the constructor; this view holds no package
 * state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for LoadAndPrintView.xaml
    /// </summary>
    public partial class LoadAndPrintView : UserControl
    {
        /// <summary>
        /// Set only by the constructor that takes the master view; every button handler calls into
        /// it, so a view built with the parameterless constructor has nowhere to send clicks.
        /// </summary>
        private NGSMSView.SMSMasterView sms_master_view_ui;

        public LoadAndPrintView()
        {
            InitializeComponent();
        }

        public LoadAndPrintView(NGSMSView.SMSMasterView sms_master_view)
            : this()
        {
            this.sms_master_view_ui = sms_master_view;
        }

        private void btnSaveToPC_Click(object sender, RoutedEventArgs e)
        {
            sms_master_view_ui.SaveSMSFile_Click();
        }

        private void btnPrintSMSReport_Click(object sender, RoutedEventArgs e)
        {
            sms_master_view_ui.PrintSMS_Click();
        }

        private void btnEmailSMSPackage_Click(object sender, RoutedEventArgs e)
        {
            sms_master_view_ui.EmailSMS_Click();

        }

        private void btnLoadingInstructions_Click(object sender, RoutedEventArgs e)
        {
            sms_master_view_ui.SMSLoadingInstructions_Clicked();
        }

    }
}
