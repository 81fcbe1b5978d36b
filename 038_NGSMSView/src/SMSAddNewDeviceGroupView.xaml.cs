/*
 * User control whose add-device-group button forwards clicks to the master view's AddRule_Click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for SMSAddNewDeviceGroupView.xaml
    /// </summary>
    public partial class SMSAddNewDeviceGroupView : UserControl
    {
        private SMSMasterView sms_master_view_ui;
        private SMSPanel sms_panel_ui;
        public SMSAddNewDeviceGroupView()
        {
            InitializeComponent();
        }
        public SMSAddNewDeviceGroupView(SMSPanel sms_panel, SMSMasterView sms_master_view) : this()
        {
            sms_panel_ui = sms_panel;
            sms_master_view_ui = sms_master_view;
        }

        /// <summary>
        /// true enables the button and hides the limit text; Hidden rather than Collapsed keeps its
        /// layout space reserved. false disables the button and shows the text, so the two always
        /// change together.
        /// </summary>
        public void EnableAddDevice(Boolean enable)
        {
            if (enable)
            {
                btnAddDeviceGroup.IsEnabled = true;
                txtblkMaxLimit.Visibility = Visibility.Hidden;
            }
            else
            {
                btnAddDeviceGroup.IsEnabled = false;
                txtblkMaxLimit.Visibility = Visibility.Visible;
            }
        }

        private void btnAddDeviceGroup_Click(object sender, RoutedEventArgs e)
        {
            sms_master_view_ui.AddRule_Click();
        }
    }
}
