/*
 * Provides the button for adding a device group to the staging master view. EnableAddDevice
 * switches between an enabled button and a visible max-limit notice. A click marks the next family
 * picker as an "Add" flow before asking the master view to add a rule.
 */
using System.Windows;
using System.Windows.Controls;
using MeltaLor;

namespace DorleRia
{
    /// <summary>
    /// Interaction logic for SFDAddNewDeviceGroupView.xaml
    /// </summary>
    public partial class SFDAddNewDeviceGroupView : UserControl
    {
        private SFDMasterView staging_master_view_ui;
        private SFDPanel staging_panel_ui;
        public SFDAddNewDeviceGroupView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Use this constructor when the button will be clicked, because the click handler calls
        /// into the master view stored here.
        /// </summary>
        public SFDAddNewDeviceGroupView(SFDPanel staging_panel, SFDMasterView staging_master_view) : this()
        {
            staging_panel_ui = staging_panel;
            staging_master_view_ui = staging_master_view;
        }

        /// <summary>
        /// Enables the add device.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void EnableAddDevice(bool enable)
        {
            // The two states are exclusive: either the button is enabled and the limit text is
            // hidden, or the button is disabled and the text is shown.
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
            // Set before AddRule_Click so that SFDSelectFamilyContent reads "Add" in its Loaded
            // handler and builds the add-specific family list.
            SFDSelectFamilyContent.Tag1 = "Add";
            staging_master_view_ui.AddRule_Click();
        }
    }
}
