using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using DorleRia.Properties;
using MeltaLor;
namespace DorleRia
{
    // <summary>
    // Class defines class for summery summery item view
    // </summary>
    public partial class SummaryContentItem : UserControl
    {
        #region Delegates and Events
        /// <summary>
        /// ItemNumber identifies the summary section: 0 is name and notes, 2 is logging, 3 is
        /// activation trigger. 1, the cable row, is never raised.
        /// </summary>
        public delegate void StagingSummaryListViewActions(int ItemNumber);
        public event StagingSummaryListViewActions StagingSummaryListViewAction;
        #endregion
        #region Data Memders
        /// <summary>
        /// This package is read by Update; it is null after the parameterless constructor.
        /// </summary>
        private SMSPackage staging_package_obj; //[DL55533-7823]
        private SFDPanel staging_panel_uc_obj; //[DL55533-7823]
        #endregion
        #region Constructors
        public SummaryContentItem()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This overload does not set staging_panel_uc_obj and does not call Update, and Update
        /// would throw on that null panel.
        /// </summary>
        public SummaryContentItem(SMSPackage staging_package):this()
        {
            staging_package_obj = staging_package;
        }

        // <summary>
        // Constructor SummaryContentItem
        // </summary>
        //[DL55533-7823] changed the parameter to SFDPanel from SMSPackage
        public SummaryContentItem(SFDPanel staging_panel_uc)
            : this()
        {
            staging_panel_uc_obj = staging_panel_uc;
            // The package is read from the panel once, so a later change to Staging_Package on the
            // panel is not seen here.
            staging_package_obj = staging_panel_uc.Staging_Package; //[DL55533-7823]
            // This fills the list straight away, so the panel's rule container must already hold
            // its RulePanels.
            Update();//[DL55533-7823]
        }
        #endregion
        #region helper methods
        /// <summary>
        /// Based on whether rule has OnTime event or not
        /// returns value
        /// </summary>
        /// <returns></returns>
        private bool OnTime(SMSRule rule)
        {
            return rule.EventOnDateTime;
        }
        /// <summary>
        /// Based on whether rule has OnStart event or not
        /// returns value
        /// </summary>
        /// <returns></returns>
        private bool OnStart(SMSRule rule)
        {
            return rule.EventOnServiceStart;
        }
        /// <summary>
        /// Based on whether rule has OnConnect event or not
        /// returns value
        /// </summary>
        /// <returns></returns>
        private bool OnConnect(SMSRule rule)
        {
            return rule.EventOnScannerConnect;
        }
        /// <summary>
        /// Based on whether rule has OnPackage(OnUpdate) event or not
        /// returns value
        /// </summary>
        /// <returns></returns>
        private bool OnPackage(SMSRule rule)
        {
            return rule.EventOnPackageDownload;
        }
        // <summary>
        // Method to update the summaray item cotent
        // </summary>
        // [DL55533-7823]Updated method to remove dependency on Staging wizard
        public void Update()
        {
            // update file or configuration name
            spnConfigName.Text = staging_package_obj.Name;
            // update notes
            spnNotes.Text = staging_package_obj.Notes.Trim();
            // update version
            spnVersion.Text = staging_package_obj.Version;
            // update logging status
            tbkLoggingStatus.Text = (staging_package_obj.EnableLogging == true) ? DorleRiaRes.Enabled : DorleRiaRes.Disabled;

            // update execution mode
            runExecutionMode.Text = staging_package_obj.ExecutionMode.Caption;
            // Clear the spnAtivationTrigger.Inlines
            //[DL55533-7823]added to update rule summary part
            spnAtivationTrigger.Inlines.Clear();
            //[DL55533-7823]added to update rule summary part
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
            for (int i = 0; i < staging_panel_uc_obj.pnlRuleContainer.Children.Count; i++)
            {
                // Every child of pnlRuleContainer must be a RulePanel; any other child makes the
                // cast give null and this line throws.
                SummayDeviceListItem _summary_item = (staging_panel_uc_obj.pnlRuleContainer.Children[i] as RulePanel).summary_list_item;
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
            if (StagingSummaryListViewAction != null)
            {
                StagingSummaryListViewAction(0);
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
            if (StagingSummaryListViewAction != null)
            {
                StagingSummaryListViewAction(2);
            }
        }
        // <summary>
        // Event fires when change button is clicked for activation trigger summary
        // </summary>
        private void btnActivationTrigger_Click(object sender, RoutedEventArgs e)
        {
            if (StagingSummaryListViewAction != null)
            {
                StagingSummaryListViewAction(3);
            }
        }
        #endregion
    }
}
