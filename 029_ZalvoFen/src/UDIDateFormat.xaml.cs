/*
 * Lets the user choose how one UDI field is formatted, showing controls by the field's type: date
 * pattern and separator, GRAI option and separator, data separator, or send-all and GS1 DL
 * delimiter. The constructor, given the field and scanner, binds the separator or delimiter list
 * from the scanner's shared common formats, preselects the field's current one and builds the
 * type's option list. Radio and label handlers keep choices in private fields and redraw a sample
 * preview until Save copies them into the field. Save and Cancel report to the host by raising the
 * NGMessage routed event.
 */
using MeltaLor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using ZalvoFen.Properties;
using NGHelp;


namespace ZalvoFen
{
    /// <summary>
    /// Interaction logic for UDIDateFormat.xaml
    /// </summary>
    public partial class UDIDateFormat : UserControl,INotifyPropertyChanged
    {
        #region Parameters
        /// <summary>
        /// Title text for the host dialog, chosen by field type in the constructor; it stays null
        /// for a type the constructor's first switch does not list.
        /// </summary>
        public string DialogName;
        public List<string> SepList { get; private set; }
        /// <summary>
        /// Items behind the separator or delimiter list: the shared date separator collection
        /// itself for most types, or a new copy built for send-all and GS1 DL fields.
        /// </summary>
        private ObservableCollection<UDIParsingField> separatorsFields = new ObservableCollection<UDIParsingField>();
        public ObservableCollection<UDIParsingField> FieldList { get; private set; }
        public Scanner ScannerObj { get; set; }
        public UDIParsingField SelectedField { get; set; }
        private UDIParsingField SelectedGRAIOption { get; set; }
        /// <summary>
        /// Placeholder until a date radio button is checked; rb_Checked replaces it with that
        /// button's data item.
        /// </summary>
        private UDIParsingField SelectedDateItem = new UDIParsingField(string.Empty, string.Empty, string.Empty, string.Empty, GlobalEnumerations.UDIFieldCategories.Regular, "0", null, null, null, string.Empty, string.Empty, string.Empty,string.Empty, false, string.Empty);
        /// <summary>
        /// Separator item that Save writes back; replaced by the preselected separator, a clicked
        /// label's item, or the default date separator when the barcode's own format is chosen.
        /// </summary>
        private UDIParsingField SelectedSepItem = new UDIParsingField(string.Empty, string.Empty, string.Empty, string.Empty, GlobalEnumerations.UDIFieldCategories.Regular, "0", null, null, null, string.Empty, string.Empty, string.Empty,string.Empty, false, string.Empty);
        /// <summary>
        /// Text of the checked date radio button; FormatDate reads it as the letters D, M, Y and C
        /// plus literal characters, unless it equals UseFormateInBarcode.
        /// </summary>
        private string selectedCustomDate;
        /// <summary>
        /// Text put between preview parts: empty for "No Separator", one space for "Space",
        /// otherwise the item's name. Null means nothing has been chosen, and Save then leaves the
        /// field's separator alone, except for GRAI fields, which fall back to the default.
        /// </summary>
        private string selectedDateSeparator;
        /// <summary>
        /// Sample values for the previews; each is joined with the chosen separator, not parsed.
        /// </summary>
        private const string GraiPreview_first = "800301234567890123";
        private const string GraiPreview_second = "1234567890123456";
        private const string DataPreview_first_421 = "421111";
        private const string DataPreview_second_421 = "123456789";
        private const string DataPreview_first_8006 = "800612345678901234";
        private const string DataPreview_second_8006 = "11";
        private const string DataPreview_third_8006 = "01";
        /// <summary>
        /// Values of SelectedField.FieldValue that FormatData has a sample for; any other value
        /// gives an empty preview.
        /// </summary>
        private const string ValueAI421 = "421";
        private const string ValueAI8003 = "8003";
        private const string ValueAI8006 = "8006";
        /// <summary>
        /// Radio button text for keeping the barcode's own date format; FormatDate compares the
        /// selected text with it exactly.
        /// </summary>
        private const string UseFormateInBarcode = "Use format in barcode";
        private bool _IsCheckedDate = false;
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public bool IsCheckedDate
        {
            get
            {
                return this._IsCheckedDate;
            }
            set
            {
                this._IsCheckedDate = value;
                this.OnPropertyChanged(new PropertyChangedEventArgs("IsCheckedDate"));
            }
        }

        #endregion
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Builds only the XAML content; without a field and scanner none of the lists or previews
        /// are set up and the Loaded handler is not attached.
        /// </summary>
        public UDIDateFormat()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Order matters: visibility is set by type first, then the separator list is bound and
        /// preselected so selectedDateSeparator holds the current separator before the option lists
        /// are built, and FormatData waits until the control has loaded.
        /// </summary>
        public UDIDateFormat(UDIParsingField selectedField, Scanner scnObj)
            : this()
        {
            ScannerObj = scnObj;
            SelectedField = selectedField;

            switch (SelectedField.FieldType)
            {
                case GlobalEnumerations.UDIFieldType.DateField:
                    DialogName = ZalvoFenRes.UDI_DateFormatCutomizationTitle;
                    Label_DateFormat.Visibility = Visibility.Visible;
                    Border_FormatContent.Visibility = Visibility.Visible;
                    Border_FormatContent.Background = new SolidColorBrush(Colors.White);
                    DateContents.Visibility = Visibility.Visible;
                    spSendAllDelimiterList.Visibility = Visibility.Collapsed;
                    SeparatorTitle.Visibility = Visibility.Visible;                   
                    break;
                case GlobalEnumerations.UDIFieldType.GRAIField:
                    DialogName = ZalvoFenRes.UDI_GraiFormatCutomizationTitle;
                    Label_GraiFormat.Visibility = Visibility.Visible;
                    Border_FormatContent.Visibility = Visibility.Visible;
                    Border_FormatContent.BorderThickness = new Thickness(0);
                    GraiContents.Visibility = Visibility.Visible;
                    HorizontalPreview.Visibility = Visibility.Visible;
                    lblPreview.Visibility = Visibility.Collapsed;
                    Border_Preview.Visibility = Visibility.Collapsed;
                    spSendAllDelimiterList.Visibility = Visibility.Collapsed;
                    SeparatorTitle.Visibility = Visibility.Visible;
                    break;
                case GlobalEnumerations.UDIFieldType.DataField:
                    DialogName = ZalvoFenRes.UDI_DataFormatCutomizationTitle;
                    // AI 8006 previews three parts with two separators, so the preview box is
                    // widened.
                    if (SelectedField.FieldValue.Equals(ValueAI8006))
                        Border_Preview.Width = 220;

                    spSendAllDelimiterList.Visibility = Visibility.Collapsed;
                    SeparatorTitle.Visibility = Visibility.Visible;
                    break;
                case GlobalEnumerations.UDIFieldType.SendAllField:
                case GlobalEnumerations.UDIFieldType.GS1DlField:
                    DialogName = ZalvoFenRes.SendAllDelimiterHeading;
                    lblPreview.Visibility = Visibility.Collapsed;
                    Border_Preview.Visibility = Visibility.Collapsed;
                    spSendAllDelimiterList.Visibility = Visibility.Visible;
                    SeparatorTitle.Visibility = Visibility.Collapsed;
                    break;
            }




            // This is the shared collection, not a copy, so the view below is the same default
            // view every dialog gets.
            separatorsFields = ScannerObj.UdiParameterCat.GlobalData.CommonFormats.DateSeperators;

            ICollectionView groupOne = CollectionViewSource.GetDefaultView(separatorsFields);
            // GetDefaultView returns one view per collection, so clearing first stops each new
            // dialog from stacking another FieldType grouping on the shared view.
            groupOne.GroupDescriptions.Clear();
            groupOne.GroupDescriptions.Add(new PropertyGroupDescription("FieldType"));
            SeparatorList_DateFormat.ItemsSource = groupOne;

            int i = 0;
            // Selects the item whose name matches the field's stored separator and turns that name
            // into preview text: "No Separator" gives an empty string, "Space" one space, and any
            // other name is used as is. With no stored separator, selectedDateSeparator stays
            // null.
            if (SelectedField.Seperator != null)
            {
                // Items yields the data items even though the view is grouped, so i stays a valid
                // index into Items.
                foreach (UDIParsingField field in SeparatorList_DateFormat.Items)
                {
                    if (field.FieldName.Equals(SelectedField.Seperator.FieldName))
                    {
                        SeparatorList_DateFormat.SelectedItem = SeparatorList_DateFormat.Items[i];
                        SeparatorList_DateFormat.ScrollIntoView(SeparatorList_DateFormat.SelectedItem);
                        SelectedSepItem = SelectedField.Seperator;

                        if (field.FieldName == "No Separator")
                        {
                            this.selectedDateSeparator = "";
                        }
                        else if(field.FieldName == "Space")
                        {
                            this.selectedDateSeparator = " ";
                        }
                        else
                        {
                            this.selectedDateSeparator = field.FieldName;
                        }
                       
                        break;
                    }
                    i++;
                }
            }

            // FieldList gets the shared date formats whatever the type; only CreateDateList reads
            // it.
            FieldList = ScannerObj.UdiParameterCat.GlobalData.CommonFormats.DateFormats;

            switch (SelectedField.FieldType)
            {
                case GlobalEnumerations.UDIFieldType.DateField:
                    CreateDateList();

                    // For standard attribute ID "881" the vertical panel is hidden and the
                    // horizontal panel moves down 8 units.
                    if (ScannerObj.UdiParameterCat.SelectedParsingStandard.AttributeID.Equals("881"))
                    {
                        VerticalPanel.Visibility = Visibility.Collapsed;
                        HorizontaPanel.Margin = new Thickness(0, 8, 0, 0);
                    }
                    break;
                case GlobalEnumerations.UDIFieldType.GRAIField:
                    CreateGraiList();
                    break;
                // Send-all fields use the label parsing delimiter set (true), GS1 DL fields the
                // GS1 DL set (false).
                case GlobalEnumerations.UDIFieldType.SendAllField:
                    LoadDelimiterListForSendAllFields(true);
                    break;
                case GlobalEnumerations.UDIFieldType.GS1DlField:
                    LoadDelimiterListForSendAllFields(false);
                    break;
            }
            // Loaded is attached only here, so FormatData runs only for dialogs built with a
            // field.
            this.Loaded += new RoutedEventHandler(UDIDateFormat_Loaded);
        }
        /// <summary>
        /// Loads the delimiter list for send all fields.
        /// </summary>
        /// <param name="isLabelParsing">if set to <c>true</c> [is label parsing].</param>
        private void LoadDelimiterListForSendAllFields(bool isLabelParsing)
        {
             if (isLabelParsing)
             {
                 // The new ObservableCollection copies the chosen format list, so the separators
                 // added below leave the shared list unchanged.
                 this.separatorsFields = new ObservableCollection<UDIParsingField>(ScannerObj.UdiParameterCat.GlobalData.CommonFormats.LabelParsingSendAllDelimiterFormats);
             }
             else
             {
                 this.separatorsFields = new ObservableCollection<UDIParsingField>(ScannerObj.UdiParameterCat.GlobalData.CommonFormats.GS1DLSendAllDelimiterFormats);
             }
                // Appends the date separators except control characters and "No Separator", so the
                // delimiter list offers the send-all formats plus ordinary separators.
                foreach (UDIParsingField item in ScannerObj.UdiParameterCat.GlobalData.CommonFormats.DateSeperators)
                {
                    if (!item.FieldGroup.Equals("Control Characters") && !item.FieldName.Equals("No Separator"))
                        { separatorsFields.Add(item); }

                }

                // The collection is new on each call, so its default view starts with no groupings
                // and needs no Clear.
                ICollectionView groupOne = CollectionViewSource.GetDefaultView(separatorsFields);
                groupOne.GroupDescriptions.Add(new PropertyGroupDescription("FieldType"));
                this.DelimiterListBox.ItemsSource = groupOne;

                // Same lookup as the constructor's, except that the item named like the
                // SendAllDelimiterHeading resource maps to an empty separator.
                if (SelectedField.Seperator != null)
                {
                    int i = 0;
                    foreach (UDIParsingField field in DelimiterListBox.Items)
                    {
                        if (field.FieldName.Equals(SelectedField.Seperator.FieldName))
                        {
                            DelimiterListBox.SelectedItem = DelimiterListBox.Items[i];
                            DelimiterListBox.ScrollIntoView(DelimiterListBox.SelectedItem);
                            SelectedSepItem = SelectedField.Seperator;
                            if(field.FieldName == ZalvoFenRes.SendAllDelimiterHeading)
                            {
                                selectedDateSeparator = string.Empty;
                            }
                            else
                            {
                                this.selectedDateSeparator = field.FieldName;
                            }
                            
                            break;
                        }
                        i++;
                    }
                    // FieldValue is hex text, so for example "2C" stores 44; a value that is not
                    // hex makes int.Parse throw.
                    ScannerObj.UdiParameterCat.SendAllAIDelimiter = int.Parse(SelectedField.Seperator.FieldValue, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    // With no delimiter yet, the field first gets the default for its kind, so the
                    // lookup below has a delimiter to match and to parse.
                    if (isLabelParsing)
                    {
                        SelectedField.Seperator = ScannerObj.UdiParameterCat.GlobalData.CommonFormats.DefaultLabelParsingSendAllDelimiter;
                    }
                    else
                    {
                        SelectedField.Seperator = ScannerObj.UdiParameterCat.GlobalData.CommonFormats.DefaultGS1DLSendAllDelimiter;
                    }

                    int i = 0;
                    foreach (UDIParsingField field in DelimiterListBox.Items)
                    {
                        if (field.FieldName.Equals(SelectedField.Seperator.FieldName))
                        {
                            DelimiterListBox.SelectedItem = DelimiterListBox.Items[i];
                            DelimiterListBox.ScrollIntoView(DelimiterListBox.SelectedItem);
                            SelectedSepItem = SelectedField.Seperator;
                            if (field.FieldName == ZalvoFenRes.SendAllDelimiterHeading)
                            {
                                selectedDateSeparator = string.Empty;
                            }
                            else
                            {
                                this.selectedDateSeparator = field.FieldName;
                            }
                            
                            break;
                        }
                        i++;
                    }
                    ScannerObj.UdiParameterCat.SendAllAIDelimiter = int.Parse(SelectedField.Seperator.FieldValue, System.Globalization.NumberStyles.HexNumber);
                }
        }
        /// <summary>
        /// Runs FormatData for every field type; it fills text only for AI 421 and 8006 values and
        /// otherwise sets both preview boxes to empty text.
        /// </summary>
        private void UDIDateFormat_Loaded(object sender, RoutedEventArgs e)
        {
            FormatData();
        }

        #endregion
        #region Functions
        /// <summary>
        /// Create a List
        /// </summary>
        private void CreateDateList()
        {
            // Splits the date formats by position: the first into DateFields1, the second to
            // seventh into DateFields2, the rest into DateFields3. Ten formats give 1, 6 and 3
            // items; with a single format the last two lists are empty.
            if (SelectedField.FieldType == GlobalEnumerations.UDIFieldType.DateField)
            {
                int i = 0;
                ObservableCollection<UDIParsingField> dateFields1 = new ObservableCollection<UDIParsingField>();
                ObservableCollection<UDIParsingField> dateFields2 = new ObservableCollection<UDIParsingField>();
                ObservableCollection<UDIParsingField> dateFields3 = new ObservableCollection<UDIParsingField>();
                foreach (UDIParsingField field in FieldList)
                {
                    i++;
                    if (i > 7)
                    {
                        dateFields3.Add(field);
                    }
                    else if (i > 1)
                    {
                        dateFields2.Add(field);
                    }
                    else
                    {
                        dateFields1.Add(field);
                    }
                }
                DateFields1.ItemsSource = dateFields1;
                DateFields2.ItemsSource = dateFields2;
                DateFields3.ItemsSource = dateFields3;
            }
        }
        private void CreateGraiList()
        {
            // Clearing comes before grouping because the default view of this shared collection is
            // reused by every dialog.
            ICollectionView groupOne = CollectionViewSource.GetDefaultView(ScannerObj.UdiParameterCat.GlobalData.CommonFormats.GRAIFormats);
            groupOne.GroupDescriptions.Clear();
            groupOne.GroupDescriptions.Add(new PropertyGroupDescription("FieldType"));
            GraiFormats.ItemsSource = groupOne;
        }

        #endregion
        #region EventsControls

        private void rb_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rbtnSelected = sender as RadioButton;
            if (rbtnSelected != null)
            {
                // Records the choice from the checked button's data item and refreshes the
                // preview; other field types are ignored.
                switch (SelectedField.FieldType)
                {
                    case GlobalEnumerations.UDIFieldType.DateField:
                        SelectedDateItem = rbtnSelected.DataContext as UDIParsingField;
                        selectedCustomDate = rbtnSelected.Content.ToString();
                        FormatDate();
                        break;
                    case GlobalEnumerations.UDIFieldType.GRAIField:
                        SelectedGRAIOption = rbtnSelected.DataContext as UDIParsingField;
                        // Only the option whose FieldValue is "0" uses a separator; any other
                        // disables the separator area and nulls selectedDateSeparator, which makes
                        // Save store the default GRAI separator.
                        if (SelectedGRAIOption.FieldValue.Equals("0"))
                        {
                            SepBorder.IsEnabled = true;
                            FormatGrai();
                        }
                        else
                        {
                            SepBorder.IsEnabled = false;
                            selectedDateSeparator = null;
                            CutomDate.Text = string.Empty;
                        }
                        break;
                }
            }

        }

        private void FormatDate()
        {

            // Does nothing while no date pattern has been chosen.
            if (!string.IsNullOrEmpty(selectedCustomDate))
            {
                StringBuilder previewText = new StringBuilder();
                StringBuilder exampleText = new StringBuilder();
                // Choosing the barcode's own format locks the separator list and switches to the
                // default separator; both builders stay empty, so both preview boxes are cleared.
                if (UseFormateInBarcode == selectedCustomDate)
                {
                    SeparatorList_DateFormat.IsEnabled = false;
                    SelectedSepItem = ScannerObj.UdiParameterCat.GlobalData.CommonFormats.DefaultDateSeparatorFormat;
                }
                else
                {
                    SeparatorList_DateFormat.IsEnabled = true;


                    // Turns the pattern into a .NET date format: D becomes d, M stays M, Y and C
                    // both become y, and other characters are copied. CCYYMMDD becomes yyyyMMdd,
                    // which DateTime.Now formats as an eight-digit date.
                    string dFormat = "";
                    for (int i = 0; i < selectedCustomDate.Length; i++)
                    {
                        if (selectedCustomDate[i] == 'D')
                        {
                            dFormat = dFormat + "d";
                        }
                        else if (selectedCustomDate[i] == 'M')
                        {
                            dFormat = dFormat + "M";
                        }
                        else if (selectedCustomDate[i] == 'Y')
                        {
                            dFormat = dFormat + "y";
                        }
                        else if (selectedCustomDate[i] == 'C')
                        {
                            dFormat = dFormat + "y";
                        }
                        else
                        {
                            dFormat = dFormat + selectedCustomDate[i];
                        }
                    }
                    dFormat = System.DateTime.Now.ToString(dFormat);


                    // Copies pattern and sample two characters per pass, relying on an even-length
                    // pattern whose formatted date has the same length. A separator follows each
                    // pair except the last and a CC pair, which joins the year: YYMMDD with "/"
                    // gives YY/MM/DD, CCYYMMDD gives CCYY/MM/DD.
                    for (int i = 0; i < selectedCustomDate.Length; i++)
                    {
                        previewText.Append(selectedCustomDate[i]);
                        exampleText.Append(dFormat[i]);
                        i++;
                        previewText.Append(selectedCustomDate[i]);
                        exampleText.Append(dFormat[i]);
                        if (i < selectedCustomDate.Length - 2 && selectedCustomDate[i] != 'C')
                        {
                            previewText.Append(selectedDateSeparator);
                            exampleText.Append(selectedDateSeparator);
                        }
                    }
                }

                PreviewDate.Text = previewText.ToString();
                ExampleDate.Text = exampleText.ToString();


            }
        }
        /// <summary>
        /// Joins the two GRAI sample parts with the current separator and shows the result in both
        /// the preview and the custom text box; a null separator adds nothing.
        /// </summary>
        private void FormatGrai()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(GraiPreview_first);
            sb.Append(selectedDateSeparator);
            sb.Append(GraiPreview_second);
            PreviewDate.Text = sb.ToString();
            CutomDate.Text = sb.ToString();

        }
        /// <summary>
        /// Sample for AI 421 has two parts and one separator; AI 8006 has three parts and two.
        /// </summary>
        private void FormatData()
        {
            StringBuilder sb = new StringBuilder();
            switch (SelectedField.FieldValue)
            {
                case ValueAI421:
                    sb.Append(DataPreview_first_421);
                    sb.Append(selectedDateSeparator);
                    sb.Append(DataPreview_second_421);
                    break;
                case ValueAI8006:
                    sb.Append(DataPreview_first_8006);
                    sb.Append(selectedDateSeparator);
                    sb.Append(DataPreview_second_8006);
                    sb.Append(selectedDateSeparator);
                    sb.Append(DataPreview_third_8006);
                    break;
            }
            PreviewDate.Text = sb.ToString();
            CutomDate.Text = sb.ToString();

        }


        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {


            // Pending choices reach the shared field only here; DateFormatSelectionSave is raised
            // afterwards for the host, and Cancel never touches the field.
            switch (SelectedField.FieldType)
            {
                case GlobalEnumerations.UDIFieldType.DateField:
                    if (!string.IsNullOrEmpty(selectedCustomDate) && SelectedField.FieldType != GlobalEnumerations.UDIFieldType.DataField)
                    {
                        SelectedField.FieldModifier = SelectedDateItem;
                    }

                    // Null means no separator was chosen or preselected, so the field keeps its
                    // own; the empty string of "No Separator" still counts as a choice.
                    if(selectedDateSeparator!=null)
                    SelectedField.Seperator = SelectedSepItem;
                    break;
                case GlobalEnumerations.UDIFieldType.GRAIField:
                    if (null != SelectedGRAIOption)
                    {
                        SelectedField.FieldModifier = SelectedGRAIOption;
                    }
                    // A null separator, left by a non-zero GRAI option or by no choice at all,
                    // stores the default GRAI separator.
                    SelectedField.Seperator = selectedDateSeparator == null ? ScannerObj.UdiParameterCat.GlobalData.CommonFormats.DefaultGRAISeparatorFormat : SelectedSepItem;

                    break;
                case GlobalEnumerations.UDIFieldType.DataField:
                    if (selectedDateSeparator!= null)
                    {
                        SelectedField.Seperator = SelectedSepItem;
                    }
                    break;
                case GlobalEnumerations.UDIFieldType.SendAllField:
                case GlobalEnumerations.UDIFieldType.GS1DlField:
                    if (selectedDateSeparator != null)
                    {
                        SelectedField.Seperator = SelectedSepItem;
                        // The send-all delimiter is also stored as the integer parsed from the
                        // item's hex FieldValue.
                        ScannerObj.UdiParameterCat.SendAllAIDelimiter = int.Parse(SelectedField.Seperator.FieldValue, System.Globalization.NumberStyles.HexNumber);
                    }
                    break;
            }
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.DateFormatSelectionSave);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType.CancelButtonClicked);
        }

        private void RaiseNGMessageDialogRoutedEvent(GlobalEnumerations.MessageActionType action)
        {
            NGMessageRoutedEventArgs args = new NGMessageRoutedEventArgs();
            args.Action = action;
            args.RoutedEvent = NGMessageRoutedEvents.NGMessageRoutedEvent;
            this.RaiseEvent(args);
        }
        private void separatorLabel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Takes the clicked label's item as the pending separator and its text, mapped as in
            // the constructor, as the preview separator, then redraws the preview for date, GRAI
            // and data fields; send-all and GS1 DL fields get no redraw.
            Label lblSelected = sender as Label;
            if (lblSelected != null)
            {
                SelectedSepItem = lblSelected.DataContext as UDIParsingField;
                selectedDateSeparator = lblSelected.Content.ToString();

                if (selectedDateSeparator == "No Separator")
                {
                    this.selectedDateSeparator = "";
                }
                else if (selectedDateSeparator == "Space")
                {
                    this.selectedDateSeparator = " ";
                }

                switch (SelectedField.FieldType)
                {
                    case GlobalEnumerations.UDIFieldType.DateField:
                        FormatDate();
                        break;
                    case GlobalEnumerations.UDIFieldType.GRAIField:
                        FormatGrai();
                        break;
                    case GlobalEnumerations.UDIFieldType.DataField:
                        FormatData();
                        break;
                }
            }
        }
        private void RadioButton_Loaded(object sender, RoutedEventArgs e)
        {
            // Checks the radio button whose text equals the field's current modifier name, so the
            // saved date or GRAI choice shows as selected; data fields are skipped.
            if (SelectedField != null)
            {
                if (SelectedField.FieldType != GlobalEnumerations.UDIFieldType.DataField)
                {
                    RadioButton rbtnSelected = sender as RadioButton;
                    if (rbtnSelected != null)
                    {
                        if (rbtnSelected.Content.ToString() == SelectedField.FieldModifier.FieldName)
                        {
                            rbtnSelected.IsChecked = true;
                        }
                    }
                }
            }
        }
        #endregion


    }
}
