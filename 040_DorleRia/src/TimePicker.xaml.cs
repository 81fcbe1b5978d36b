using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using MeltaLor;

namespace DorleRia
{
    /// <summary>
    /// TimePicker: Simple TimePicker control.
    /// </summary>
    /// Has two combo boxes one for hours and one for minutes
    /// fires TimeChanged when either hours or minutes changed.
    /// does not include validation(re-using time picker)
    public partial class TimePicker : UserControl
    {
        public delegate void TimeChange(TimeSpan ts);
        public event TimePicker.TimeChange TimeChanged;

        public TimePicker()
        {
            InitializeComponent();
        }

        // This event handler is called when the selection of the item in the minutes combobox changes.
        private void cmbMinutes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int minutes;

            // A null SelectedValue converts to 0, as in the hours handler.
            minutes = Convert.ToInt32(cmbMinutes.SelectedValue);

            // Invoke the Time Changed delegate if it is not NULL
            if (TimeChanged != null)
            {
                // Only the minutes are reported, with hours as zero; listeners must combine this
                // with the hour value themselves.
                TimeChanged(new TimeSpan(0, minutes, 0));
            }
        }

        // This event handler is called when the selection of the item in the hours combobox changes.
        private void cmbHours_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null SelectedValue converts to 0, so clearing the selection reports zero hours.
            int hours = Convert.ToInt32(((ComboBox)sender).SelectedValue);

            // Invoke the Time Changed delegate if it is not NULL
            if (TimeChanged != null)
            {
                TimeChanged(new TimeSpan(hours, 0, 0));
            }
        }
    }
}
