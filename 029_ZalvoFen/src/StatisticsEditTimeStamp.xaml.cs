/*
 * A WPF user control for editing one date and time, split across month, day, year, hour and minute
 * text boxes plus an AM/PM radio pair. The constructor fills the fields from a list of strings.
 * Each TextChanged handler checks the range of its field, resets bad input, moves focus to the
 * next box once it is full, and then re-checks whether OK may be enabled. LostFocus handlers fill
 * blank boxes with defaults. On OK the parts are joined into one string, checked with
 * DateTime.TryParse, and handed to the host through EditDateTime before CloseDialog is raised.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Input;
using DorriLia;
using MeltaLor;

namespace ZalvoFen
{
    public partial class StatisticsEditTimeStamp : UserControl
    {
        #region Event:

        /// <summary>
        /// Raised from the Loaded handler with the dialog title; it is invoked without a null
        /// check, so the host must subscribe before the control loads.
        /// </summary>
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);
        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;

        /// <summary>
        /// Raised by Cancel and after a successful OK; it is also invoked without a null check, so
        /// a subscriber is required.
        /// </summary>
        public delegate void CloseDialogDelegate();
        public event CloseDialogDelegate CloseDialog;

        /// <summary>
        /// Receives the joined date-time string only after it has passed DateTime.TryParse.
        /// </summary>
        public delegate void EditTimeStamp(string DateTime);
        public event EditTimeStamp EditDateTime;

        #endregion

        #region Property:

        /// <summary>
        /// Holds the suffix that OK appends to the string; the radio Checked handlers keep it in
        /// step with the selected button.
        /// </summary>
        private string AMPM = Properties.ZalvoFenRes.Am8;
        private string DialogTitle = Properties.ZalvoFenRes.EditTimeStamp238;

        #endregion

        #region Constructor and Destructor:

        /// <summary>
        /// Public Constructor
        /// </summary>
        /// <param name="TimeStampInfo"></param>
        public StatisticsEditTimeStamp(List<string> TimeStampInfo)
        {
            InitializeComponent();
           
            // The title is sent on Loaded rather than in the constructor, so a host can attach its
            // handlers after constructing the control.
            this.Loaded += new RoutedEventHandler(FindScannerSelectConnection_Loaded);

            // A null list leaves the fields at their XAML defaults; otherwise the list needs at
            // least six entries, read as month, day, year, hour, minute and AM/PM marker.
            if (TimeStampInfo != null)
            {
                tbkMon.Text = TimeStampInfo[0];
                tbkDate.Text = TimeStampInfo[1];
                tbkYear.Text = TimeStampInfo[2];
                tbkTimeHours.Text = TimeStampInfo[3].Trim();
                tbkTimeMin.Text = TimeStampInfo[4];

                // Any marker containing the AM resource text selects the first button; every other
                // value, including an empty one, selects the second.
                if (TimeStampInfo[5].Contains(Properties.ZalvoFenRes.Am8))
                {
                    radioButton1.IsChecked = true;
                }
                else
                {
                    radioButton2.IsChecked = true;
                }
            }
        }

        #endregion

        #region Methods:

        /// <summary>
        ///     Procedure for find scanner select connection loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindScannerSelectConnection_Loaded(object sender, RoutedEventArgs e)
        {
            LoadDialogTitleValue(DialogTitle);           
        }

        /// <summary>
        /// Event for radio button 1 checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton1_Checked(object sender, RoutedEventArgs e)
        {
            // btnOK_Click reads the AMPM field rather than the radio buttons, so this assignment
            // is what makes AM reach the output.
            AMPM = Properties.ZalvoFenRes.Am8;
        }

        /// <summary>
        /// Event for radio button 2 checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton2_Checked(object sender, RoutedEventArgs e)
        {
            AMPM = Properties.ZalvoFenRes.Pm5;
        }

        /// <summary>
        /// Function for click of button Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel closes the dialog without raising EditDateTime, so the host's value is left
            // unchanged.
            CloseDialog();
        }

        /// <summary>
        /// Function for click of button Ok
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DateTime lastScan;
            MessageDialog msg = new MessageDialog();
            // For example, month "3", day "15", year "2023", hours "9" and minutes "5" with PM
            // selected give "3/15/2023, 9:5 " followed by the PM resource text; month and day
            // order is then read under the current culture.
            string DateTimeToUpdate =  tbkMon.Text + "/" + tbkDate.Text + "/" + tbkYear.Text + ", " + tbkTimeHours.Text + ":" + tbkTimeMin.Text + " " + AMPM;

            // Validate date time entered by user
            if (DateTime.TryParse(DateTimeToUpdate,out lastScan))
            {
                // To update date time
                EditDateTime(DateTimeToUpdate);
                // EditDateTime is raised first so the host has the new value before the dialog
                // closes.
                CloseDialog();
            }
            else
            {
                // When parsing fails, for example 31 in a 30-day month, the error dialog is shown
                // modally over the main window and the fields keep what was typed.
                msg.SetMessageDialogType(GlobalEnumerations.MessageDialogType.StatictisInvalidDateTime, true);
                msg.Owner = ApplicationManager.GetManager().MainWindowObject as Window;
                msg.ShowDialog();
                return;
            }
        }

        private void tbkMon_LostFocus(object sender, RoutedEventArgs e)
        {

            // A blank month defaults to "01" when the user leaves the box.
            if (tbkMon.Text == "")
            {
                tbkMon.Text = "01";
            }
       
        }

        private void tbkDate_LostFocus(object sender, RoutedEventArgs e)
        {

            if (tbkDate.Text == "")
            {
                tbkDate.Text = "01";
            }

        }

        /// <summary>
        /// A blank hour defaults to "00", the same value the hours TextChanged handler skips.
        /// </summary>
        private void tbkTimeHours_LostFocus(object sender, RoutedEventArgs e)
        {
            if (tbkTimeHours.Text == "")
            {
                tbkTimeHours.Text = "00";
            }
        }

        private void tbkTimeMin_LostFocus(object sender, RoutedEventArgs e)
        {
            if (tbkTimeMin.Text == "")
            {
                tbkTimeMin.Text = "00";
            }
        }

        private void tbkYear_LostFocus(object sender, RoutedEventArgs e)
        {
            // Any year shorter than four characters, empty included, becomes the current year.
            if (tbkYear.Text.Length < 4 || tbkYear.Text == "")
            {
                tbkYear.Text = DateTime.Now.Year.ToString();
            }
        }

        /// <summary>
        /// Function for text changed of textbox1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbkMon_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Non-numeric text parses as -1 and is reset to "01". Setting Text re-enters this
            // handler, so typing "13" becomes "01", which then has two characters and moves focus
            // to the day box. The range allows 0 through 12.
            if (tbkMon.Text != "" && tbkMon.Text.Length > 0)
            {
                try
                {
                    int intData;
                    int monthNumber = int.TryParse(tbkMon.Text, out intData) ? intData : -1;
                    if (monthNumber < 0 || monthNumber > 12)
                    {
                        tbkMon.Text = "01";
                    }
                    else if (tbkMon.Text.Trim().Length == 2)
                    {
                        Keyboard.Focus(tbkDate);
                    }
                }
                catch (Exception ex)
                {
                    tbkMon.Text = "01";
                }
            }
            //Check to enable OK button
            CheckToEnableOKOption();
        }

        /// <summary>
        /// Function for text changed of textbox2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbkDate_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skips the checks while the box shows the day placeholder resource; otherwise accepts
            // 0 through 31, and two characters move focus to the year box.
            if (tbkDate.Text != Properties.ZalvoFenRes.Dd1 && tbkDate.Text.Length > 0)
            {
                try
                {
                    int intData;
                    int dateNumber = int.TryParse(tbkDate.Text, out intData) ? intData : -1;
                    if (dateNumber < 0 || dateNumber > 31)
                    {
                        tbkDate.Text = "01";
                    }
                    else if (tbkDate.Text.Trim().Length == 2)
                    {
                        Keyboard.Focus(tbkYear);
                    }
                }
                catch (Exception ex)
                {
                    tbkDate.Text = "01";
                }
            }
            //Check to enable OK button
            CheckToEnableOKOption();
        }

        /// <summary>
        /// Function for text changed of textbox3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbkYear_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The range test runs only at four characters, so partial years such as "20" are left
            // alone until complete. A four-digit value outside 1900 to the current year is
            // replaced by the current year; a valid one moves focus to the hours box.
            if (tbkYear.Text != Properties.ZalvoFenRes.YY && tbkYear.Text.Length > 0)
            {
                try
                {
                    int intData;
                    int year = int.TryParse(tbkYear.Text, out intData) ? intData : -1;

                    if (tbkYear.Text.Length == 4)
                    {
                        if (year < 1900 || year > DateTime.Now.Year)
                        {
                            tbkYear.Text = DateTime.Now.Year.ToString();
                        }
                        else if (tbkYear.Text.Trim().Length == 4)
                        {
                            Keyboard.Focus(tbkTimeHours);
                        }
                    }
                }
                catch (Exception ex)
                {
                    tbkYear.Text = DateTime.Now.Year.ToString();
                }
            }

            //Check to enable OK button
            CheckToEnableOKOption();
        }

        /// <summary>
        /// Function for text changed of textbox5
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbkTimeHours_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Excluding "00" keeps the reset value from being re-checked when it re-enters this
            // handler, so a reset does not move focus. The range allows 0 through 12, and two
            // characters move focus to the minutes box.
            if (tbkTimeHours.Text != "00" && tbkTimeHours.Text.Length > 0)
            {
                try
                {
                    int intData;
                    int hours = int.TryParse(tbkTimeHours.Text, out intData) ? intData : -1;
                    if (hours < 0 || hours > 12)
                    {
                        tbkTimeHours.Text = "00";
                    }
                    else if (tbkTimeHours.Text.Trim().Length == 2)
                    {
                        Keyboard.Focus(tbkTimeMin);
                    }
                }
                catch (Exception ex)
                {
                    tbkTimeHours.Text = "00";
                }
            }
            //Check to enable OK button
            CheckToEnableOKOption();
        }

        /// <summary>
        /// Function for text changed of textbox6
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbkTimeMin_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Accepts 0 through 59. Minutes is the last box, so there is no focus move.
            if (tbkTimeMin.Text != "00" && tbkTimeMin.Text.Length > 0)
            {
                try
                {
                    int intData;
                    int minutes = int.TryParse(tbkTimeMin.Text, out intData) ? intData : -1;
                    if (minutes < 0 || minutes >= 60)
                    {
                        tbkTimeMin.Text = "00";
                    }
                }
                catch (Exception ex)
                {
                    tbkTimeMin.Text = "00";
                }
            }
            //Check to enable OK button
            CheckToEnableOKOption();
        }

        /// <summary>
        /// Function for check to enable OK option
        /// </summary>
        private void CheckToEnableOKOption()
        {
            // OK is enabled only when all five boxes are non-empty, the year has exactly four
            // characters and one radio button is checked; the full date is validated only later,
            // in btnOK_Click.
            if (tbkMon.Text != "" && tbkDate.Text != "" && tbkYear.Text != "" && 
                tbkYear.Text.Length == 4 && tbkTimeHours.Text != "" && tbkTimeMin.Text != "" &&
                (radioButton1.IsChecked == true || radioButton2.IsChecked == true))
            {
                btnOK.IsEnabled = true;
            }
            else
            {
                btnOK.IsEnabled = false;
            }
        }

        #endregion
    }
}
