/*
 * Lets the user edit the statistics timestamp shown in tblTimeStamp. A click reads the displayed
 * text, breaks it into month, day, year, 12-hour hour, padded minute and AM/PM strings, and passes
 * them to a modal date-time dialog. When the dialog raises EditDateTime, the returned string is
 * parsed, written back in the same "MM/dd/yyyy, hh:mm tt" layout, and TimeStampChanged is raised
 * so listeners can reload.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace NGStatisticsView
{
    /// <summary>
    /// Interaction logic for StatisticsHeader.xaml
    /// </summary>
    public partial class StatisticsHeader : System.Windows.Controls.UserControl
    {
        public delegate void TimeStampChangedDelegate();
        public event TimeStampChangedDelegate TimeStampChanged;

        public StatisticsHeader()
        {
            InitializeComponent();
        }

        private void tblEdit_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Collections.Generic.List<string> lstParams = new System.Collections.Generic.List<string>();
            try
            {
                // Tries the exact display layout first, then a general parse; if both fail, dt is
                // the default DateTime (1 January 0001, midnight).
                DateTime dt = DateTime.TryParseExact(tblTimeStamp.Text, "MM/dd/yyyy, hh:mm tt", CultureInfo.CurrentCulture, DateTimeStyles.None, out dt)
                    || DateTime.TryParse(tblTimeStamp.Text, out dt) ? dt : new DateTime();
                string[] DateString = new string[] { dt.Month.ToString(), dt.Day.ToString(), dt.Year.ToString() };
                string[] TimeString = new string[] { dt.Hour.ToString(), dt.Minute.ToString() };
                // Pads single-digit minutes so 9:05 gives "05" rather than "5".
                if (dt.Minute < 10)
                    TimeString[1] = "0" + dt.Minute.ToString();
                // Converts to 12-hour form, e.g. hour 14 becomes "2".
                if (dt.Hour > 12)
                    TimeString[0] = (Convert.ToInt16(dt.Hour) - 12).ToString();
                lstParams.Add(DateString[0]);
                lstParams.Add(DateString[1]);
                lstParams.Add(DateString[2]);
                lstParams.Add(TimeString[0]);
                lstParams.Add(TimeString[1]);
                // The designator comes from the invariant culture, so it is compared
                // case-insensitively with the resource AM text to pick which resource string is
                // passed on.
                if (dt.ToString("tt", CultureInfo.InvariantCulture).ToUpper() == Properties.NGStatisticsViewRes.Am.ToUpper())
                    lstParams.Add(Properties.NGStatisticsViewRes.Am.ToUpper());
                else
                    lstParams.Add(Properties.NGStatisticsViewRes.Pm.ToUpper());
                ZalvoFen.ConfigPopupDialog ConfigDialog = new ZalvoFen.ConfigPopupDialog();
                // The dialog receives the values in this order: month, day, year, hour, minute,
                // AM/PM.
                ConfigDialog.SetDialogDisplayType(MeltaLor.GlobalEnumerations.LoadDialogType.EditDateTime, lstParams);
                ConfigDialog.Owner = DorriLia.ApplicationManager.GetManager().MainWindowObject as Window;
                // Subscribed before ShowDialog, which blocks until the dialog closes, so the edit
                // callback is in place while the user works.
                ConfigDialog.EditDateTime += DialogShowing_EditDateTime;
                ConfigDialog.ShowDialog();
            }
            catch (Exception)
            {
                lstParams.Add("01");
                lstParams.Add("01");
                lstParams.Add("0001");
                lstParams.Add("00");
                lstParams.Add("00");
            }
        }

        void DialogShowing_EditDateTime(String DateTimeString)
        {
            
            try
            {
                var checkDate = MeltaLor.GlobalUtilities.GetCurrentCulture().DateTimeFormat.ShortDatePattern;
                // TryParse with the thread culture only decides whether to parse; the value itself
                // comes from Parse with the application's culture, and a throw there lands in the
                // catch.
                DateTime dt = DateTime.TryParse(DateTimeString, out dt)
                    ? DateTime.Parse(DateTimeString, MeltaLor.GlobalUtilities.GetCurrentCulture()) 
                    : new DateTime();
                // Uses the same layout the click handler tries first, so the next edit can read it
                // back exactly.
                tblTimeStamp.Text = dt.ToString("MM/dd/yyyy, hh:mm tt", CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                // Falls back to the resource default text when parsing throws.
                tblTimeStamp.Text = Properties.NGStatisticsViewRes.K_010100010000Am;
            }
            // Raised after the text is updated on both the success and the fallback path.
            TimeStampChanged();
        }

    }// class end
}
