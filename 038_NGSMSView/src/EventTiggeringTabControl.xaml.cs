/*
 * Binds a tab control of event-trigger rules to an SMS package through the tabDataProvider
 * ObjectDataProvider resource, and on request copies the package's download-event setting onto the
 * selected rule.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using MeltaLor;

namespace NGSMSView
{
    /// <summary>
    /// An ObservableCollection raises change notifications, so bound views update as rules are
    /// added or removed.
    /// </summary>
    public class EventTriggerUIOC : ObservableCollection<SMSRule>
    {
        public EventTriggerUIOC()
        {
        }
    }

    public partial class EventTiggeringTabControl : UserControl
    {
        SMSPackage sms_package_obj;
        public EventTiggeringTabControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent runs before SetupUI looks
        /// up the resource.
        /// </summary>
        public EventTiggeringTabControl(SMSPackage sms_package)
            : this()
        {
            sms_package_obj = sms_package;
            SetupUI();
        }

        public void RefreshFromPackage()
        {
            // With no selected tab there is nothing to update.
            if(tabctrlEventTriggerDevices.SelectedItem != null)
            {
                (tabctrlEventTriggerDevices.SelectedItem as SMSRule).EventOnPackageDownload = sms_package_obj.GlobalData.EventOnPackageDownload;
            }   
        }
        
        private void SetupUI()
        {
            tabctrlEventTriggerDevices.Items.Clear();
            ObjectDataProvider odp = (ObjectDataProvider)(this.FindResource("tabDataProvider"));
            odp.ObjectInstance = sms_package_obj;
        }
    }
}
