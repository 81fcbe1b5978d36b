/*
 * Hosts the trigger check boxes, date picker, time picker and recurrence combo for one SMS rule.
 * When loaded, it takes the rule from its DataContext. It also folds time picker changes into the
 * selected date and marks key presses on the date picker handled. It stops the user from clearing
 * the last of the date/time, power-up and service-start triggers, and shows the help dialogs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using ZalvoFen;
using MeltaLor;
using DorriLia;
using NGSMSView.Properties;

namespace NGSMSView
{
	/// <summary>
	/// Interaction logic for EventTriggeringLoad.xaml
	/// </summary>
	public partial class EventTriggeringLoad : UserControl
	{
        /// <summary>
        /// The rule last taken from DataContext in UserControl_Loaded; chkBoxes_Unchecked returns
        /// at once while it is null.
        /// </summary>
        private MeltaLor.SMSRule rule;
        private MeltaLor.SMSRule sms_rule_obj;
        private bool for_all_devices;

        public EventTriggeringLoad()
		{
            InitializeComponent();
            // Starting with today selected gives timePicker_TimeChanged a date whose Value it can
            // read.
            datePicker1.SelectedDate = DateTime.Now;
		}

        public EventTriggeringLoad(MeltaLor.SMSRule sms_rule, bool ForAllDeices)
            : this()
        {
            this.sms_rule_obj = sms_rule;
            this.for_all_devices = ForAllDeices;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            MeltaLor.SMSRule sms_rule = this.DataContext as MeltaLor.SMSRule;
            if (sms_rule != null)
            {
                // The TimeChanged handler is added only when a rule with a different Id arrives,
                // so reloading with the same rule does not attach it again.
                if (rule == null || rule.Id != sms_rule.Id)
                {
                    rule = this.DataContext as MeltaLor.SMSRule;
                    timePicker.TimeChanged += new TimePicker.TimeChange(timePicker_TimeChanged);
                }
            }
        }

        void timePicker_TimeChanged(TimeSpan ts)
        {
            // DateTime is immutable, so the result of Add is stored back as the selected date with
            // the chosen time of day.
            datePicker1.SelectedDate = datePicker1.SelectedDate.Value.Date.Add(ts);
        }

        private void btnWhatIsThis_Click(object sender, RoutedEventArgs e)
        {
            // Both help buttons use the same dialog type and differ only in the title and message
            // strings passed as arguments; Owner ties the modal dialog to the main window.
            string[] arguments = { NGSMSViewRes.Reoccurrence, NGSMSViewRes.UseThisFieldToSetupA_Message };
            MessageDialog md = new MessageDialog();
            md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MSG_RECURENT_DATE_SELECT_INFO, arguments);
            md.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();
        }

        private void chkBoxes_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (rule == null)
                    return;

                // Only three triggers are counted; Run immediately is left out, so having it
                // checked alone still counts as no trigger.
                int validSettings = 0;

                if (chkDateAndTime.IsChecked == true) { validSettings += 1; }
                if (chkPowerUp.IsChecked == true) { validSettings += 1; }
                if (chkStartSMS.IsChecked == true) { validSettings += 1; }

                // The warning needs the other two boxes to carry the same Tag text as chkStartSMS
                // and none of the three to be checked. For example, with power-up and start
                // unchecked, unchecking date/time leaves validSettings at 0, shows the dialog and
                // checks date/time again.
                if (chkStartSMS.Tag != null)
                {
                    String check = chkStartSMS.Tag.ToString();

                    if (chkStartSMS.Tag.ToString() == check
                    && chkPowerUp.Tag.ToString() == check
                    && chkDateAndTime.Tag.ToString() == check
                    && validSettings < 1)
                    {
                        MessageDialog md = new MessageDialog();
                        md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MSG_TRIGGERS_MISSING, null);
                        md.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                        md.ShowDialog();
                        // Re-checking the sender restores the box the user just cleared.
                        if (sender is CheckBox)
                        {
                            (sender as CheckBox).IsChecked = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void datePicker1_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key press on the date picker is marked handled, so it travels no further along
            // the event route.
            e.Handled = true;
        }

        private void btnWhatIsThisRunImmediately_Click(object sender, RoutedEventArgs e)
        {
            string[] arguments = { NGSMSViewRes.RunImmediately, NGSMSViewRes.SelectThisTriggerOpt_Message };
            MessageDialog md = new MessageDialog();
            md.SetMessageDialogType(GlobalEnumerations.MessageDialogType.MSG_RECURENT_DATE_SELECT_INFO, arguments);
            md.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
            md.ShowDialog();
        }
	}
}
