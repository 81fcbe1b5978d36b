/*
 * Edits the trigger settings of a whole SMS package at once through an embedded
 * EventTriggeringLoad control bound to the package's AllDeviceRule. The constructor stores the
 * package and binds the child control. It then calls Setup, which attaches this class's handlers
 * to the child's check boxes, date picker, recurrence combo and hour and minute combos. Each
 * handler copies the new value to every rule in the package's Rules list, but only while this
 * container is not collapsed. RefreshFromPackage goes the other way and pushes the AllDeviceRule's
 * values back into the controls.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using DorriLia;
using MeltaLor;

using NGSMSView.Properties;
using System.Windows.Controls.Primitives;

namespace NGSMSView
{
    /// <summary>
    /// Interaction logic for EventTriggereingAllContainer.xaml
    /// </summary>
    public partial class EventTriggereingAllContainer : UserControl
    {
        /// <summary>
        /// Set only by the package constructor, and every handler iterates its Rules list, so the
        /// handlers need that constructor to have been used.
        /// </summary>
        private MeltaLor.SMSPackage sms_package_obj;
        /// <summary>
        /// The package's AllDeviceRule, kept so RefreshFromPackage can look up a recurrence entry
        /// in this rule's GlobalData list before selecting it in the combo.
        /// </summary>
        private MeltaLor.SMSRule sms_all_rule;
        
        public EventTriggereingAllContainer()
        {
            InitializeComponent();
        }

        public EventTriggereingAllContainer(MeltaLor.SMSPackage sms_package) :this()
        {
            this.sms_package_obj = sms_package;

            var global = sms_package.GlobalData;

            sms_all_rule = sms_package.AllDeviceRule;
            // The child control's DataContext becomes AllDeviceRule, and the child's Loaded
            // handler reads the rule back from there.
            eventTriggeringLoad.DataContext = sms_package.AllDeviceRule;
            // Setup reaches into the child's named controls, so it has to follow
            // InitializeComponent, which the chained parameterless constructor has already run.
            Setup();
        }

        /// <summary>
        /// Check boxes are hooked through Click rather than Checked, so their handlers run on user
        /// clicks and not when RefreshFromPackage sets IsChecked in code. The date and combo
        /// handlers use change events, so they can also fire on changes made in code.
        /// </summary>
        private void Setup()
        {
            this.eventTriggeringLoad.chkDateAndTime.Click += new RoutedEventHandler(chkDateAndTime_Checked);
            this.eventTriggeringLoad.chkRunImmediately.Click += new RoutedEventHandler(chkRunImmediately_Checked);
            this.eventTriggeringLoad.chkStartSMS.Click += new RoutedEventHandler(chkStartSMS_Checked);
            this.eventTriggeringLoad.chkPowerUp.Click += new RoutedEventHandler(chkPowerUp_Checked);
            this.eventTriggeringLoad.datePicker1.SelectedDateChanged+=new EventHandler<SelectionChangedEventArgs>(datePicker1_SelectedDateChanged);

            this.eventTriggeringLoad.cmbReOccurence.SelectionChanged+=new SelectionChangedEventHandler(cmbReOccurence_SelectionChanged);
            this.eventTriggeringLoad.timePicker.cmbHours.SelectionChanged += new SelectionChangedEventHandler(cmbHours_SelectionChanged);
            this.eventTriggeringLoad.timePicker.cmbMinutes.SelectionChanged += new SelectionChangedEventHandler(cmbMinutes_SelectionChanged);
            
            
        }

        private void cmbHours_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedItem is unboxed straight to int, so the combo's items must be boxed ints;
            // selecting 14 sets OnDateTimeHours to 14 on every rule.
            if (e.Source as ComboBox != null && (e.Source as ComboBox).SelectedItem != null)
            {
                if(this.Visibility != Visibility.Collapsed)
                {
                    foreach (MeltaLor.SMSRule rule in sms_package_obj.Rules)
                    {
                        rule.OnDateTimeHours = (int)(e.Source as ComboBox).SelectedItem;
                    }
                }
            }
        }

        private void cmbMinutes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same path as the hours handler: picking 30 writes OnDateTimeMinutes = 30 into each
            // rule.
            if (e.Source as ComboBox != null && (e.Source as ComboBox).SelectedItem != null)
            {
                if(this.Visibility != Visibility.Collapsed)
                {
                    foreach (MeltaLor.SMSRule rule in sms_package_obj.Rules)
                    {
                        rule.OnDateTimeMinutes = (int)(e.Source as ComboBox).SelectedItem;
                    }
                }
            }
        }

        private void cmbReOccurence_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.Source as ComboBox != null && (e.Source as ComboBox).SelectedItem != null)
            {
                if(this.Visibility != Visibility.Collapsed)
                {
                    foreach (MeltaLor.SMSRule rule in sms_package_obj.Rules)
                    {
                        // Each rule receives the entry from its own GlobalData list whose Value
                        // equals the selected one, not the selected object itself. If a rule's
                        // list has no entry with that Value, that rule's RecurrentPattern becomes
                        // null.
                        rule.RecurrentPattern = GetReferenceRecurrentParameter(rule, (MeltaLor.ParameterValue)(e.Source as ComboBox).SelectedItem);
                    }
                }
            }
        }

        //this is used to get reference the actual RecurrentParameter in the list. Not an issue with the single rule based
        //but multirule based because the list is always made on  the first rule object and another copies of the ParameterValue is created for all other rules
        private MeltaLor.ParameterValue GetReferenceRecurrentParameter(MeltaLor.SMSRule rule, MeltaLor.ParameterValue sourceParameter)
        {
            // FirstOrDefault returns the first entry with an equal Value, or null when none
            // matches; sourceParameter itself must not be null, since its Value is read.
            return rule.GlobalData.RecurrentIntervals.FirstOrDefault(s=>s.Value == sourceParameter.Value);
        }

        public void RefreshFromPackage() 
        {
            /** Triggering */
            if (sms_package_obj.Rules.Count > 0)
            {
                // Values come from AllDeviceRule, not from the Rules list; the Rules count only
                // gates the refresh, so an empty package leaves the controls untouched.
                MeltaLor.SMSRule rule = sms_package_obj.AllDeviceRule; ;

                eventTriggeringLoad.chkDateAndTime.IsChecked = rule.EventOnDateTime;
                eventTriggeringLoad.chkPowerUp.IsChecked = rule.EventOnScannerConnect;
                eventTriggeringLoad.chkRunImmediately.IsChecked = rule.EventOnPackageDownload;
                eventTriggeringLoad.chkStartSMS.IsChecked = rule.EventOnServiceStart;
                // The recurrence combo is reselected only while the date/time trigger is on;
                // otherwise it keeps what it showed before.
                if (rule.EventOnDateTime)
                {
                    //Select Occur again in drop down
                    eventTriggeringLoad.cmbReOccurence.SelectedItem = GetReferenceRecurrentParameter(sms_all_rule, rule.RecurrentPattern);
                }

                // Setting the date and time selections here can raise the change events above, so
                // while the container is visible, changed values are also copied into every rule.
                eventTriggeringLoad.datePicker1.SelectedDate = rule.OnDateTimeDate;
                eventTriggeringLoad.timePicker.cmbHours.SelectedValue = rule.OnDateTimeHours;
                eventTriggeringLoad.timePicker.cmbMinutes.SelectedValue = rule.OnDateTimeMinutes;
            }
            
        }

        private void datePicker1_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.Source as DatePicker != null )
            {
                if (this.Visibility != Visibility.Collapsed)
                {
                    foreach (MeltaLor.SMSRule rule in sms_package_obj.Rules)
                    {
                        // A cleared date, with no value, leaves each rule's OnDateTimeDate as it
                        // was.
                        if ((e.Source as DatePicker).SelectedDate.HasValue)
                        {
                            rule.OnDateTimeDate = (e.Source as DatePicker).SelectedDate.Value;
                        }
                    }
                }
            }
        }

        private void chkPowerUp_Checked(object sender, RoutedEventArgs e)
        {
            if (e.Source as CheckBox != null )
            {
                if(this.Visibility != Visibility.Collapsed)
                {
                  foreach (MeltaLor.SMSRule rule in sms_package_obj.Rules)
                  {
                      // IsChecked is read with .Value, so this and the other check box handlers
                      // expect two-state boxes.
                      rule.EventOnScannerConnect = (e.Source as CheckBox).IsChecked.Value;
                  }
                }
            }
        }

        private void chkStartSMS_Checked(object sender, RoutedEventArgs e)
        {
            if (e.Source as CheckBox != null )
            {
                if(this.Visibility != Visibility.Collapsed)
                {
                  foreach (MeltaLor.SMSRule rule in sms_package_obj.Rules)
                  {
                      rule.EventOnServiceStart = (e.Source as CheckBox).IsChecked.Value;
                  }
                }
            }
        }

        private void chkRunImmediately_Checked(object sender, RoutedEventArgs e)
        {
            if (e.Source as CheckBox != null )
            {
                if(this.Visibility != Visibility.Collapsed)
                {
                 foreach (MeltaLor.SMSRule rule in sms_package_obj.Rules)
                 {
                      rule.EventOnPackageDownload = (e.Source as CheckBox).IsChecked.Value;
                 }
                }
            }
        }

        private void chkDateAndTime_Checked(object sender, RoutedEventArgs e)
        {
            if (e.Source as CheckBox != null)
            {
                if(this.Visibility != Visibility.Collapsed)
                {
                 foreach (MeltaLor.SMSRule rule in sms_package_obj.Rules)
                 {
                     // Turning the date/time trigger on or off leaves the recurrence pattern, date
                     // and time stored in the rules as they are.
                     rule.EventOnDateTime = (e.Source as CheckBox).IsChecked.Value;
                 }
                }
            }
        }

    }
}
