using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using NGSMSView.Properties;
using MeltaLor;
namespace NGSMSView
{
    // <summary>
    // Summary of an SMS package: name and notes, one row per device group, logging and activation trigger
    // </summary>
    public partial class SMSSummaryContentItem : UserControl
    {
        #region Delegates and Events
        /// <summary>
        /// ItemNumber identifies the summary section: 0 is name and notes, 2 is logging, 3 is
        /// activation trigger. 1, the cable row, is never raised.
        /// </summary>
        public delegate void SMSSummaryListViewActions(int ItemNumber);
        public event SMSSummaryListViewActions SMSSummaryListViewAction;
        #endregion
        #region Data Memders
        /// <summary>
        /// This package is read by Update; it is null after the parameterless constructor.
        /// </summary>
        private SMSPackage sms_package_obj;
        private SMSPanel sms_panel_uc_obj;
        #endregion
        #region Constructors
        public SMSSummaryContentItem()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shows the package of the given panel and one row per device group in its rule container.
        /// </summary>
        public SMSSummaryContentItem(SMSPanel sms_panel_uc)
            : this()
        {
            sms_panel_uc_obj = sms_panel_uc;
            // The package is read from the panel once, so a later change to Sms_Package on the
            // panel is not seen here.
            sms_package_obj = sms_panel_uc.Sms_Package;
            // This fills the list straight away, so the panel's rule container must already hold
            // its RulePanels.
            Update();
        }
        #endregion
        #region helper methods
        // <summary>
        // Method to update the summaray item cotent
        // </summary>
        public void Update()
        {
            // update file or configuration name
            spnConfigName.Text = sms_package_obj.Name;
            // update notes
            spnNotes.Text = sms_package_obj.Notes.Trim();
            // update version
            spnVersion.Text = sms_package_obj.Version;
            // update logging status
            tbkLoggingStatus.Text = (sms_package_obj.EnableLogging == true) ? NGSMSViewRes.Enabled : NGSMSViewRes.Disabled;

            // update execution mode
            runExecutionMode.Text = sms_package_obj.ExecutionMode.Caption;
            // Clear the spnAtivationTrigger.Inlines
            spnAtivationTrigger.Inlines.Clear();
            if (lvSummaryList.Items.Count > 2)
            {
                object file_name_item = lvSummaryList.Items[0];
                object cable_item = lvSummaryList.Items[1];

                // The last two items are the logging and trigger rows, whatever rule rows came
                // between; e.g. with 6 items they are at indexes 4 and 5.
                object modify_data_item = lvSummaryList.Items[(lvSummaryList.Items.Count - 1) - 1];
                object trigger_item = lvSummaryList.Items[lvSummaryList.Items.Count - 1];
                // Clearing and re-adding the four fixed rows drops the rule rows added by an
                // earlier Update, so repeated calls do not duplicate them.
                lvSummaryList.Items.Clear();
                lvSummaryList.Items.Add(file_name_item);
                lvSummaryList.Items.Add(cable_item);
                lvSummaryList.Items.Add(modify_data_item);

                lvSummaryList.Items.Add(trigger_item);
            }
            for (int i = 0; i < sms_panel_uc_obj.pnlRuleContainer.Children.Count; i++)
            {
                // Every child of pnlRuleContainer must be a RulePanel; any other child makes the
                // cast give null and this line throws.
                SMSSummayDeviceListItem _summary_item = (sms_panel_uc_obj.pnlRuleContainer.Children[i] as RulePanel).summary_list_item;
                _summary_item.Setup();
                // Rule rows go after the name and cable rows in container order, e.g. three rules
                // land at indexes 2, 3 and 4.
                lvSummaryList.Items.Insert(i + 2, _summary_item);
            }
        }
        #endregion 
        #region  Event definition

        // <summary>
        // Event fires when file name notes item is selectected
        //</summary>
        private void lviSmsNameNotes_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A mouse press anywhere on the row acts like the Change button; because this is a
            // Preview event it fires before the button's own click.
            btnChangeFileNameNotes_Click(sender, e);
        }


        // <summary>
        // Event fires when change button is clicked for file name summary
        // </summary>
        private void btnChangeFileNameNotes_Click(object sender, RoutedEventArgs e)
        {
            if (SMSSummaryListViewAction != null)
            {
                SMSSummaryListViewAction(0);
            }
        }


        // <summary>
        // Event fires when logging item is selectected
        //</summary>
        private void lviLogging_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            btnLogging_Click(sender, e);
        }

        // <summary>
        // Event fires when activation trigger item is selectected
        //</summary>
        private void lviActivationTrigger_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            btnActivationTrigger_Click(sender, e);
        }

        // <summary>
        // Event fires when change button is clicked for logging summary
        // </summary>
        private void btnLogging_Click(object sender, RoutedEventArgs e)
        {
            if (SMSSummaryListViewAction != null)
            {
                SMSSummaryListViewAction(2);
            }
        }
        // <summary>
        // Event fires when change button is clicked for activation trigger summary
        // </summary>
        private void btnActivationTrigger_Click(object sender, RoutedEventArgs e)
        {
            if (SMSSummaryListViewAction != null)
            {
                SMSSummaryListViewAction(3);
            }
        }
        #endregion
    }
}
