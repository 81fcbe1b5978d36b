/*
 * Lets the user pick a statistics file from a folder and attach a month/day/year, hour:minute and
 * AM/PM time stamp before importing it. The constructor loads the folder's files into the list and
 * selects the first one, which fills the stamp fields from that file's own TimeStamp through
 * SetTimeStamp. Each field's TextChanged handler range-checks its value, moves focus onward once
 * enough digits are typed, and calls CheckToEnableImportOption to enable or disable the import
 * button. Import hands the path, name and assembled stamp to OpenStatsFile and then raises
 * CloseDialog, while Back raises FolderBrowser.
 */
namespace ZalvoFen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using MeltaLor;
    using System.Globalization;
    using DorriLia;
    using ZalvoFen.Properties;

    /// <summary>
    /// Interaction logic for StatisticsImportFiles.xaml
    /// </summary>
    public partial class StatisticsImportFiles : UserControl
    {

        /// <summary>
        /// Raised at the end of every Import click, whether or not a file was selected.
        /// </summary>
        public event CloseDialogDelegate CloseDialog;
        public delegate void CloseDialogDelegate();

        public event LoadDialogTitleValueDelegate LoadDialogTitleValue;
        public delegate void LoadDialogTitleValueDelegate(string TitleValue);

        /// <summary>
        /// Receives a list whose entries are the full path, the file name without extension, and
        /// the typed time stamp or an empty string.
        /// </summary>
        public event OpenStatsFileDelegate OpenStatsFile;
        public delegate void OpenStatsFileDelegate(List<string> FileName);

        /// <summary>
        /// Raised by the Back button so the host can return to folder selection.
        /// </summary>
        public event BacktoFolderBrowser FolderBrowser;
        public delegate void BacktoFolderBrowser();

        public ApplicationManager DOMConfig;

        /// <summary>
        /// Suffix appended to the typed stamp; it starts as the AM text and is switched by the two
        /// radio buttons' Checked handlers.
        /// </summary>
        string AMPM = ZalvoFenRes.Am8;
        string FolderPath = "";

        List<ScannerFileItem> ScannerFilesList = new List<ScannerFileItem>();
        /// <summary>
        /// Import appends three entries to this list on each click and then passes the whole list
        /// to OpenStatsFile.
        /// </summary>
        List<string> FileDetails = new List<string>(); 
        /// <summary>
        /// Last stamp text built by the selection handler in the invariant "MM/dd/yyyy, hh:mm tt"
        /// pattern, or empty after a failure there.
        /// </summary>
        string Date = "";
        private string DialogTitle = ZalvoFenRes.TimeStampStatistics;

        /// <summary>
        /// constructor
        /// </summary>
        public StatisticsImportFiles(string FolderPath)
        {
            InitializeComponent();

            this.FolderPath = FolderPath;
            GenerateEventHandlers();
            // A no-op subscriber guarantees LoadDialogTitleValue has at least one handler, so the
            // Loaded handler can invoke it without a null check.
            this.LoadDialogTitleValue += new LoadDialogTitleValueDelegate((string TitleValue) => { return; });
            this.DOMConfig = ApplicationManager.GetManager();
            // The returned list is bound directly as the ListView's item source.
            ScannerFilesList = DOMConfig.GetStatFilesFromFolder(this.FolderPath);
            this.lvFileList.ItemsSource = ScannerFilesList;
            // Selecting the first item raises SelectionChanged, which fills the stamp fields; the
            // import button is left alone because CheckToEnableImportOption does nothing until the
            // control is loaded.
            if (this.lvFileList != null && this.lvFileList.Items.Count > 0)
            {
                this.lvFileList.SelectedIndex = 0;
            }
            
        }



        #region event handlers

        private void GenerateEventHandlers()
        {
            this.Loaded += new RoutedEventHandler(FindScannerSelectConnection_Loaded);
        }
        #endregion
        #region event methods

        void FindScannerSelectConnection_Loaded(object sender, RoutedEventArgs e)
        {
            // Pushes this dialog's title to the host once the control has loaded.
            this.LoadDialogTitleValue(this.DialogTitle);            
        }
        private void btnImportStatsFile_Click(object sender, RoutedEventArgs e)
        {
            if (this.lvFileList.SelectedItem != null)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // List items are ScannerFileItem objects, so the cast supplies the path and
                // extension-less name for the first two entries.
                string FilenameWithFullPath = (this.lvFileList.SelectedItem as ScannerFileItem).FilenameWithPath;
                string FileName = (this.lvFileList.SelectedItem as ScannerFileItem).FilenameWithoutExtension;
                FileDetails.Add(FilenameWithFullPath);
                FileDetails.Add(FileName);
                // A month still showing its placeholder means no stamp was typed, so an empty
                // third entry is sent. Example: fields 3, 7, a year, 2 and 05 with PM chosen give
                // "3/7/" plus the year, ", 2:05 " and the PM text.
                if (this.tbkMon.Text != null && this.tbkMon.Text != ZalvoFenRes.Mm2)
                {
                    string TimeStamp = tbkMon.Text + "/" + tbkDate.Text + "/" + tbkYear.Text + ", " + tbkTimeHours.Text + ":" + tbkTimeMin.Text + " " + AMPM;
                    FileDetails.Add(TimeStamp);
                }
                else
                {
                    FileDetails.Add("");
                }
                this.OpenStatsFile(FileDetails);
                
            }
            // CloseDialog is raised even when nothing is selected, so Import always closes the
            // dialog.
            this.CloseDialog();
        }

        private void btnBackStatsFile_Click(object sender, RoutedEventArgs e)
        {
            this.FolderBrowser();
        }

        private void radioButton1_Checked(object sender, RoutedEventArgs e)
        {
            // Keeps the suffix in step with the radio choice and rechecks the button, since
            // choosing AM or PM can be the last missing requirement.
            AMPM = ZalvoFenRes.Am8;
            CheckToEnableImportOption();
        }
        private void radioButton2_Checked(object sender, RoutedEventArgs e)
        {
            AMPM = ZalvoFenRes.Pm5;
            CheckToEnableImportOption();
        }

        private void tbkMon_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Placeholder text is skipped so that showing or clearing it does not trigger
            // validation.
            if (tbkMon.Text != ZalvoFenRes.Mm2)
            {
                if (tbkMon.Text.Length > 0)
                {
                    try
                    {
                        int result;
                        // Non-numeric text maps to -1 so it falls into the reset branch. Example:
                        // "13" or "ab" becomes "01"; "1" is kept while waiting for a second digit;
                        // "12" moves focus to the day field.
                        result = ((Int32.TryParse(tbkMon.Text, out result)) ? (result) : (-1));

                        if (result < 0 || result > 12)
                        {
                            // Assigning Text here raises TextChanged again; "01" passes the check
                            // and, being two characters, moves focus on to the day.
                            tbkMon.Text = "01";
                        }
                        else
                        {
                            if(tbkMon.Text.Trim().Length  == 2)
                            {
                                Keyboard.Focus(tbkDate);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        tbkMon.Text = "01";
                    }
                }
            }
            CheckToEnableImportOption(); 
        }

        private void tbkDate_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (tbkDate.Text != ZalvoFenRes.Dd1)
            {
                if (tbkDate.Text.Length > 0)
                {
                    try
                    {
                        int result;
                        result = ((Int32.TryParse(tbkDate.Text, out result)) ? (result) : (-1));

                        // The upper bound is 31 for every month; the month field is not consulted.
                        if (result < 0 || result > 31)
                        {
                            tbkDate.Text = "01";
                        }
                        else
                        {
                            if(tbkDate.Text.Trim().Length  == 2)
                            {
                                Keyboard.Focus(tbkYear);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        tbkDate.Text = "01";
                    }
                }
            }
            CheckToEnableImportOption(); 
        }

        private void tbkYear_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (tbkYear.Text != ZalvoFenRes.YY)
            {
                if (tbkYear.Text.Length > 0)
                {
                    try
                    {
                        int result;
                        result = ((Int32.TryParse(tbkYear.Text, out result)) ? (result) : (-1));

                        // The year is only range-checked once four characters are typed; shorter
                        // input stays until LostFocus fills in the current year. Example: 1899 or
                        // any year after the current one is replaced by the current year.
                        if (tbkYear.Text.Length == 4)
                        {
                            if (result < 1900 || result > DateTime.Now.Year)
                            {
                                tbkYear.Text = DateTime.Now.Year.ToString();
                            }
                            else
                            {
                                if(tbkYear.Text.Trim().Length  == 4)
                                {
                                    Keyboard.Focus(tbkTimeHours);

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        tbkYear.Text = DateTime.Now.Year.ToString();
                    }
                }
            }
            CheckToEnableImportOption();
        }

        private void CheckToEnableImportOption()
        {
            // Skipped before Loaded, so field updates made while the constructor selects the first
            // item leave the button alone; TimeStamp_Loaded runs the check again later.
            if (this.IsLoaded)
            {
                // All five fields must be non-empty, the year must be four characters long and AM
                // or PM must be chosen; placeholder texts count as non-empty here.
                if (lvFileList.SelectedItem != null && tbkMon.Text != "" && tbkDate.Text != ""
                    && tbkYear.Text != "" && tbkTimeHours.Text != "" && tbkTimeMin.Text != "" && tbkYear.Text.Length == 4 && (radioButton1.IsChecked == true || radioButton2.IsChecked == true))
                {
                    this.btnImportStatsFile.IsEnabled = true;
                    togglebtnImportStatFileToolTip();
                }
                else
                {
                    this.btnImportStatsFile.IsEnabled = false;
                    togglebtnImportStatFileToolTip();
                }
            }
        }

        /// <summary>
        /// Shows the hint message only while import is disabled and removes it once enabled.
        /// </summary>
        private void togglebtnImportStatFileToolTip()
        {
            if(this.btnImportStatsFile.IsEnabled){
                this.btnImportStatsFile.ToolTip = null;
            }else{
                this.btnImportStatsFile.ToolTip = ZalvoFenRes.TypeInATimeDateStamp_Message592;
            }
        }





        #endregion

        private void tbkTimeHours_TextChanged(object sender, TextChangedEventArgs e)
        {
            // "00" is both this field's placeholder and its reset value, so it is skipped here and
            // cleared on focus.
            if (tbkTimeHours.Text !=  "00")
            {
                if (tbkTimeHours.Text.Length > 0)
                {
                    try
                    {
                        int result;
                        result = ((Int32.TryParse(tbkTimeHours.Text, out result)) ? (result) : (-1));

                        // Hours follow a 12-hour clock with 0 also allowed, matching how
                        // SetTimeStamp shows midnight as 0.
                        if (result < 0 || result > 12)
                        {
                            tbkTimeHours.Text = "00";
                        }
                        else
                        {
                            if(tbkTimeHours.Text.Trim().Length  == 2)
                            {
                                Keyboard.Focus(tbkTimeMin);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        tbkTimeHours.Text = "00";
                    }
                }
            }
            CheckToEnableImportOption();
        }

        private void tbkTimeMin_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (tbkTimeMin.Text != "00") 
            {
                if (tbkTimeMin.Text.Length > 0)
                {
                    try
                    {
                        int result;
                        result = ((Int32.TryParse(tbkTimeMin.Text, out result)) ? (result) : (-1));

                        // Minutes run from 0 to 59; 60 or more resets the field to "00".
                        if (result < 0 || result >= 60)
                        {
                            tbkTimeMin.Text = "00";
                        }
                        else
                        {
                            if(tbkTimeMin.Text.Trim().Length  == 2)
                            {
                                 // Two valid minute digits complete the stamp, so AM is selected
                                 // when neither AM nor PM is checked yet; this enables import without a
                                 // separate click.
                                 Keyboard.Focus(radioButton1); 
                                 if (radioButton1.IsChecked == false && radioButton2.IsChecked != true)
                                 {
                                     radioButton1.IsChecked = true;
                                 }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        tbkTimeMin.Text = "00";
                    }
                }
            }
            CheckToEnableImportOption();
        }

       private void tbkYear_LostFocus(object sender, RoutedEventArgs e)
       {
           // Any partial year of fewer than four characters is replaced by the current year when
           // the field loses focus.
           if (tbkYear.Text.Length < 4 || tbkYear.Text == "")
           {
               tbkYear.Text = DateTime.Now.Year.ToString();
           }
       }

       private void lvFileList_SelectionChanged(object sender, SelectionChangedEventArgs e)
       {
           try
           {
              
               if (this.lvFileList.SelectedItem == null)
               {
                   CheckToEnableImportOption();
               }
               // A year of 1 is DateTime's default value and is treated as no stamp, so a
               // placeholder pattern is shown instead.
               ScannerFileItem selectedItem = (ScannerFileItem)lvFileList.SelectedItem;
                   DateTime minDateTime = selectedItem.TimeStamp;
               
                if (selectedItem.TimeStamp.Year.ToString() != "1")
                    {
                        // Formatted with the same invariant pattern that SetTimeStamp parses, so
                        // AM/PM survives the round trip in the tt part.
                        Date = (minDateTime.ToString("MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture));
                        SetTimeStamp(Date);
                    CheckToEnableImportOption();
                    }
                    else
                    {
                        SetTimeStamp("MM/DD/YYYY,00:00");
                    CheckToEnableImportOption();
                    }
                
           }
           catch (Exception ex)
           {
               // Any failure here, such as the cast or property read on a null selection, leaves
               // Date empty and the fields as they were.
               Date = "";
           }
          
           
       }

       private void SetTimeStamp(string Date)
       {
           string SpecText = Date;

           DateTime DateTimeUsed = DateTime.Now;
           try
           {

               // On a failed parse TryParseExact leaves DateTimeUsed at DateTime.MinValue, so the
               // placeholder pattern shows as month 1, day 1, year 1, hour 0 and minutes 00.
               DateTime.TryParseExact(SpecText, "MM/dd/yyyy, hh:mm tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeUsed);
               // Month and day are written without leading zeros, so month 3 shows as "3".
               string[] MonthDateYear = new string[3] { DateTimeUsed.Month.ToString(), DateTimeUsed.Day.ToString(), DateTimeUsed.Year.ToString() };

               string[] HourMin = new string[2] { DateTimeUsed.Hour.ToString(), DateTimeUsed.Minute.ToString() };
               if (DateTimeUsed.Minute < 10)
               {
                   HourMin[1] = "0" + DateTimeUsed.Minute.ToString();
               }
               // Converts 24-hour to 12-hour: hour 14 shows as 2, hour 12 stays 12 and hour 0
               // stays 0.
               if (DateTimeUsed.Hour > 12)
               {
                   HourMin[0] = (Convert.ToInt16(DateTimeUsed.Hour) - 12).ToString();
               }

               // Each assignment raises that field's TextChanged handler, which range-checks the
               // value and may move keyboard focus.
               tbkMon.Text = MonthDateYear[0];
               tbkDate.Text = MonthDateYear[1];
               tbkYear.Text = MonthDateYear[2];

               tbkTimeHours.Text = HourMin[0];
               tbkTimeMin.Text = HourMin[1];
               


           }
           catch (Exception ex)
           {
               tbkMon.Text = "01";
               tbkDate.Text = "01";
               tbkYear.Text = "0001";
               tbkTimeHours.Text = "00";
               tbkTimeMin.Text = "00";


               Console.WriteLine(ex.ToString());
           }
           // The radio is picked by finding the PM or AM text, in its own case or lower case,
           // inside the original string; checking a radio also runs its Checked handler, which
           // updates AMPM.
           if (SpecText.Contains(ZalvoFenRes.Pm5.ToLower()) || SpecText.Contains(ZalvoFenRes.Pm5))
           {
               radioButton2.IsChecked = true;
           }
           else if (SpecText.Contains(ZalvoFenRes.Am8.ToLower()) || SpecText.Contains(ZalvoFenRes.Am8))
           {
               radioButton1.IsChecked = true;
           }
           else
           {
               // With neither marker found both radios stay clear, which keeps import disabled
               // until one is picked.
               radioButton1.IsChecked = false;
               radioButton2.IsChecked = false;
           }
       }

       private void tbkMon_GotFocus(object sender, RoutedEventArgs e)
       {
           // Clearing the placeholder on focus lets typing start in an empty field; LostFocus
           // restores a default if it is left empty.
           if (tbkMon.Text == ZalvoFenRes.Mm2)
           {
               tbkMon.Text = "";
           }
       }

       private void tbkMon_LostFocus(object sender, RoutedEventArgs e)
       {
           if(tbkMon.Text == "")
               tbkMon.Text = "01";
       }

       private void tbkDate_GotFocus(object sender, RoutedEventArgs e)
       {
           if (tbkDate.Text == ZalvoFenRes.Dd1)
           {
               tbkDate.Text = "";
           }
       }

       private void tbkTimeHours_LostFocus(object sender, RoutedEventArgs e)
       {
           if (tbkTimeHours.Text == "")
               tbkTimeHours.Text = "00";
       }

       private void tbkTimeMin_LostFocus(object sender, RoutedEventArgs e)
       {
           if (tbkTimeMin.Text == "")
               tbkTimeMin.Text = "00";
       }

       private void tbkYear_GotFocus(object sender, RoutedEventArgs e)
       {
           if (tbkYear.Text == ZalvoFenRes.YY)
               tbkYear.Text = "";
       }

       private void tbkDate_LostFocus(object sender, RoutedEventArgs e)
       {
           if (tbkDate.Text == "")
               tbkDate.Text = "01";
       }

       private void tbkTimeHours_GotFocus(object sender, RoutedEventArgs e)
       {
           if (tbkTimeHours.Text == "00")
           {
               tbkTimeHours.Text = "";
           }
       }

       private void tbkTimeMin_GotFocus(object sender, RoutedEventArgs e)
       {
           if (tbkTimeMin.Text == "00")
           {
               tbkTimeMin.Text = "";
           }
       }

       /// <summary>
       /// Rechecks once loaded, because checks made before Loaded return without changing the
       /// button.
       /// </summary>
       private void TimeStamp_Loaded(object sender, RoutedEventArgs e)
       {
           CheckToEnableImportOption();
       }


    }
}
