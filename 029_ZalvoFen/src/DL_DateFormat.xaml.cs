/*
 * Edits the date format and separator of one parsing field. The constructor takes a
 * DLCustomModifier and fills a grouped separator list and two radio-button columns of date formats
 * from the scanner's global data, preselecting the field's current separator. Checking a format or
 * clicking a separator sets selectedCustomDate or selectedDateSeparator and calls formatDate,
 * which redraws the pattern preview and a sample built from the current time. SaveButton_Click
 * copies back only the choices that were made and raises an NGMessageRoutedEvent; Cancel raises
 * one without touching the field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Text;
using MeltaLor;

namespace ZalvoFen
{
    public partial class DLDateFormat : UserControl, INotifyPropertyChanged
    {
        public List<string> SepList { get; private set; }
        /// <summary>
        /// Pattern text of the checked radio button, made of the letters D, M, Y and C; null until
        /// one is checked, which both formatDate and SaveButton_Click test.
        /// </summary>
        string selectedCustomDate;
        /// <summary>
        /// Literal text put between pairs; the display names No Seperator and Space become an empty
        /// string and a space, and null means none was matched or clicked, so Save keeps the
        /// field's separator.
        /// </summary>
        string selectedDateSeparator;
        public ObservableCollection<DLParsingField> DList { get; private set; }
        Scanner DOMScannerObj;
        DLParsingField SelectedField;
        public String DialogName = "Custom Date Format";
        ObservableCollection<DLParsingField> allSeparatorsFields = new ObservableCollection<DLParsingField>();

        /// <summary>
        /// DLCustomField must hold a DLCustomModifier or the casts throw InvalidCastException; its
        /// SelectedDataField is the field read here and written by Save.
        /// </summary>
        public DLDateFormat(ref object DLCustomField)
        {
            InitializeComponent();
            int i = 0;
            DOMScannerObj = ((DLCustomModifier)DLCustomField).ScannerObj;
            SelectedField = ((DLCustomModifier)DLCustomField).SelectedDataField;
            allSeparatorsFields = DOMScannerObj.DLParsingParameterCat.GlobalData.DateSeperators;
            // Matches are gathered first and removed afterwards, because removing from an
            // ObservableCollection while enumerating it throws InvalidOperationException.
            List<DLParsingField> removelist = new List<DLParsingField>();
            foreach (DLParsingField item in allSeparatorsFields.Where(s => s.Name.Contains("Dummy")))
            {
                removelist.Add(item);
            }
            foreach (DLParsingField item in removelist)
            {
                allSeparatorsFields.Remove(item);
            }
            ICollectionView Seperators = CollectionViewSource.GetDefaultView(allSeparatorsFields);
            Seperators.GroupDescriptions.Clear();
            Seperators.GroupDescriptions.Add(new PropertyGroupDescription("FieldType"));
            SeparatorList_DateFormat.ItemsSource = Seperators;
            // i follows the loop so Items[i] is the matching entry; if no name matches, nothing is
            // selected, SelectedSepItem stays the placeholder and selectedDateSeparator stays
            // null.
            foreach (DLParsingField itm in SeparatorList_DateFormat.Items)
            {
                if (itm.Name == SelectedField.Seperator.Name)
                {
                    SeparatorList_DateFormat.SelectedItem = SeparatorList_DateFormat.Items[i];
                    SeparatorList_DateFormat.ScrollIntoView(SeparatorList_DateFormat.SelectedItem);
                    SelectedSepItem = SelectedField.Seperator;
                    if (itm.Name == "No Seperator")
                    {
                        selectedDateSeparator = "";
                    }
                    else if (itm.Name == "Space")
                    {
                        selectedDateSeparator = " ";
                    }
                    else
                    {
                        selectedDateSeparator = itm.Name;
                    }
                    break;
                }
                i++;
            }
            DList = DOMScannerObj.DLParsingParameterCat.GlobalData.DateFormats;
            CreateDateList();
        }

        private bool _IsCheckedDate = false;

        public bool IsCheckedDate
        {
            get { return _IsCheckedDate; }
            // Raises PropertyChanged on every set, even when the value is unchanged.
            set
            {
                _IsCheckedDate = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IsCheckedDate"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        private void CreateDateList()
        {
            // j counts from one, so the first six formats fill DateFields1 and every later one
            // goes to DateFields2; with four formats the second column stays empty.
            int j = 0;
            ObservableCollection<DLParsingField> dateFields1Source = new ObservableCollection<DLParsingField>();
            ObservableCollection<DLParsingField> dateFields2Source = new ObservableCollection<DLParsingField>();
            foreach (DLParsingField item in DList)
            {
                j++;
                if (j < 7)
                {
                    dateFields1Source.Add(item);
                }
                else
                {
                    dateFields2Source.Add(item);
                }
            }
            DateFields1.ItemsSource = dateFields1Source;
            DateFields2.ItemsSource = dateFields2Source;
        }

        /// <summary>
        /// Placeholder until a radio button is checked; Save copies it into the field only once
        /// selectedCustomDate is set.
        /// </summary>
        DLParsingField SelectedDateItem = new DLParsingField("", "", "", "", GlobalEnumerations.DLFieldTypes.source_Date, "0", null, null, null);

        private void rb_Checked(object sender, RoutedEventArgs e)
        {

            RadioButton rbtn = sender as RadioButton;
            if (rbtn != null)
            {
                // The DataContext is the DLParsingField stored as the modifier, while the button
                // text drives the preview.
                this.SelectedDateItem = rbtn.DataContext as DLParsingField;
                this.selectedCustomDate = rbtn.Content.ToString();
                formatDate();
            }       
        }

        private void formatDate()
        {
            if ((this.selectedCustomDate != null) && (this.selectedCustomDate != ""))
            {
                string newdate = "";
                StringBuilder PreviewDateText = new StringBuilder();
                StringBuilder ExampleDateText = new StringBuilder();

                #region Change selectedCustomDate for proper format and use .net date time format

                // Maps pattern letters to .NET custom specifiers: D to d, M to M, and both Y and C
                // to y, so CCYY becomes yyyy; other characters pass through.
                for (int idx = 0; idx < this.selectedCustomDate.Length; ++idx)
                {
                    if (this.selectedCustomDate[idx] == 'D')
                        newdate += "d";
                    else if (this.selectedCustomDate[idx] == 'M')
                        newdate += "M";
                    else if (this.selectedCustomDate[idx] == 'Y')
                        newdate += "y";
                    else if (this.selectedCustomDate[idx] == 'C')
                        newdate += "y";
                    else
                    {
                        newdate += this.selectedCustomDate[idx].ToString();
                    }
                }
                // For these letters dd, MM and yy give two digits and yyyy four, so the sample has
                // the pattern's length and the same idx addresses both strings.
                newdate = DateTime.Now.ToString(newdate);
                #endregion

                #region Create preview strings
                // Takes two characters per pass. With separator '/', DDMMYY gets separators after
                // idx 1 and 3 but not 5, giving DD/MM/YY; in CCYYMMDD the pair ending in C gets
                // none, giving CCYY/MM/DD.
                for (int idx = 0; idx < this.selectedCustomDate.Length; idx++)
                {
                    PreviewDateText.Append(this.selectedCustomDate[idx]);
                    ExampleDateText.Append(newdate[idx]);
                    idx++;
                    PreviewDateText.Append(this.selectedCustomDate[idx]);
                    ExampleDateText.Append(newdate[idx]);
                    // don't append seperator on last pair
                    if ((idx < this.selectedCustomDate.Length - 2) && (this.selectedCustomDate[idx] != 'C'))
                    {
                        PreviewDateText.Append(this.selectedDateSeparator);
                        ExampleDateText.Append(this.selectedDateSeparator);
                    }
                }
                #endregion
                // update UI
                PreviewDate.Text = PreviewDateText.ToString();
                ExampleDate.Text = ExampleDateText.ToString();
            }
        }
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Each choice is written only if it was made, so an untouched one keeps the field's
            // earlier value.
            if ((this.selectedCustomDate != null) && (this.selectedCustomDate != ""))
            {
                SelectedField.Modifier = this.SelectedDateItem;
            }
            if (this.selectedDateSeparator != null)
            {
                SelectedField.Seperator = this.SelectedSepItem;
            }
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NGMessageOk);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.NGMessageBoxCancel);
        }
        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = ZalvoFen.NGMessageRoutedEvents.NGMessageRoutedEvent;
            RaiseEvent(args);
        }

        DLParsingField SelectedSepItem = new DLParsingField("", "", "", "", GlobalEnumerations.DLFieldTypes.source_Date, "0", null, null, null);

        private void separatorLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                this.SelectedSepItem = label.DataContext as DLParsingField;
                // Turns the label's display name into the literal separator, as the constructor
                // does for the initial selection.
                this.selectedDateSeparator = label.Content.ToString();
                if (this.selectedDateSeparator == "No Seperator")
                {
                    this.selectedDateSeparator = "";
                }
                else if (this.selectedDateSeparator == "Space")
                {
                    this.selectedDateSeparator = " ";
                }
                formatDate();
            }
        }

        private void RadioButton_Loaded(object sender, RoutedEventArgs e)
        {
            RadioButton rbtn = sender as RadioButton;
            if (rbtn != null)
            {
                // Checks the button whose text equals the field's current modifier name, restoring
                // the saved format when the columns load.
                if (rbtn.Content.ToString() == SelectedField.Modifier.Name)
                    rbtn.IsChecked = true;
            }
        }
    }
}
