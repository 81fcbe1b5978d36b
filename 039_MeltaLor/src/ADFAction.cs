using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace MeltaLor
{
    /// <summary>
    /// One ADF action of the action library, or a use of it in a rule. DataType chooses how its
    /// value is kept: RANGE, ENUM, KEYCODE, CHAR and COMBO-LIST in CurrentValue; STRING,
    /// STRING-PAIR, RANGE-PAIR, COMBO-PAIR, COMBO-RANGE and COMBO-KEYCODE-PAIR as decimal or plain
    /// text in CurrentStringValueList; CONST and NONE carry no value of their own.
    /// </summary>
    public class ADFAction : INotifyPropertyChanged
    {
        private int _currentValue;
        private int _min;
        private string _name = string.Empty;
        private string _optionTitle = string.Empty;
        private Dictionary<int, ADFActionValue> _actionValues = new Dictionary<int, ADFActionValue>();
        private Dictionary<int, ADFKeyCode> _keyCodeList = new Dictionary<int, ADFKeyCode>();
        private List<string> _currentStringValueList = new List<string>();
        private List<int> _currentIntValueList = new List<int>();
        // Kept as object so the model loads where WPF is not installed.
        private object _selectedItemBorderBrush;
        private double _selectedItemBorderThickness;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An empty action: no name, no data type, no value.
        /// </summary>
        public ADFAction()
        {
        }

        public ADFAction(int Index, string Name, int TextID, string Barcode, int ADFValue, string ValueType, string DataType,
            string OptionsTitle, int OptionsTitleTextID, string BarcodeWord, List<string> SupportedLengths,
            string BarcodeValuePrefix, string BarcodeValueSuffix, bool IsPowerUserAction)
        {
            this.Index = Index;
            _name = Name;
            this.TextID = TextID;
            this.BarcodePrefix = Barcode;
            this.ADFValue = ADFValue;
            this.ValueType = ValueType;
            this.DataType = DataType;
            this.OptionTitle = OptionsTitle;
            this.OptionTitleTextID = OptionsTitleTextID;
            this.BarcodeWord = BarcodeWord;
            this.SupportedLengths = SupportedLengths ?? new List<string>();
            this.BarcodeValuePrefix = BarcodeValuePrefix;
            this.BarcodeValueSuffix = BarcodeValueSuffix;
            this.IsPowerUserAction = IsPowerUserAction;
        }

        #region Definition

        /// <summary>
        /// Position of the action: its place in the library, or its 1-based place in a rule.
        /// </summary>
        public int Index { get; set; }
        public int TextID { get; set; }
        public string Name
        {
            get { return LocaleDictionary.GetLocaleText(_name, TextID); }
            set { _name = value; }
        }
        public int ADFValue { get; set; }
        public string ValueType { get; set; }
        public string DataType { get; set; }
        public string OptionTitle
        {
            get { return LocaleDictionary.GetLocaleText(_optionTitle, OptionTitleTextID); }
            set { _optionTitle = value; }
        }
        public int OptionTitleTextID { get; set; }
        public string BarcodePrefix { get; set; } = string.Empty;
        public string BarcodeWord { get; set; } = string.Empty;
        public string BarcodeValuePrefix { get; set; } = string.Empty;
        public string BarcodeValueSuffix { get; set; } = string.Empty;
        /// <summary>
        /// BYTE, WORD and/or NIBBLE: the widths the action's value may be written in.
        /// </summary>
        public List<string> SupportedLengths { get; set; } = new List<string>();
        public bool IsPowerUserAction { get; set; }
        public bool IsActionVisible { get; set; } = true;
        public string GroupName { get; set; } = string.Empty;
        public bool IsCurrent { get; set; }
        public bool IsDefaultRuleActionInLib { get; set; }

        /// <summary>
        /// Any ValueType other than NONE takes a value after the action code.
        /// </summary>
        public bool HaveParameter
        {
            get { return ValueType != "NONE"; }
        }

        public int Min
        {
            get { return _min; }
            set
            {
                _min = value;
                // A range starts at its lowest value.
                _currentValue = value;
            }
        }
        public int Max { get; set; }
        public int MinWord { get; set; }
        public int MaxWord { get; set; }
        public int Stepper { get; set; } = 1;
        public string Measurement { get; set; } = string.Empty;
        public string Validation { get; set; } = string.Empty;
        public int MaxStringLengthByteFormat { get; set; } = 10;
        public int MaxStringLengthWordFormat { get; set; } = 30;

        /// <summary>
        /// ENUM options and the CONST value, keyed by value.
        /// </summary>
        public Dictionary<int, ADFActionValue> ActionValues
        {
            get { return _actionValues; }
            set
            {
                // The first option becomes the current value; CONST keeps its single value.
                if (value != null)
                {
                    _actionValues = value;
                    if (_actionValues.Count > 0)
                    {
                        _currentValue = _actionValues.Values.First().Value;
                    }
                }
            }
        }

        /// <summary>
        /// Key codes of a KEYCODE action, keyed by ADF value; the first one becomes current.
        /// </summary>
        public Dictionary<int, ADFKeyCode> KeyCodeList
        {
            get { return _keyCodeList; }
            set
            {
                _keyCodeList = value ?? new Dictionary<int, ADFKeyCode>();
                if (_keyCodeList.Count > 0)
                {
                    _currentValue = _keyCodeList.Values.First().ADFValue;
                }
            }
        }

        /// <summary>
        /// Key code groups of a COMBO-KEYCODE-PAIR action, keyed by group id.
        /// </summary>
        public Dictionary<int, ADFKeyCodeGroup> KeyCodeListCollection { get; set; } = new Dictionary<int, ADFKeyCodeGroup>();
        public List<AdfComboListItem> ComboList { get; set; } = new List<AdfComboListItem>();
        public List<List<AdfComboListItem>> ComboListCollection { get; set; } = new List<List<AdfComboListItem>>();

        /// <summary>
        /// Actions grouped under this one in the action tree; only actions without children are
        /// added to rules.
        /// </summary>
        public List<ADFAction> ChildADFAction { get; set; } = new List<ADFAction>();

        #endregion

        #region Help

        public bool HasHelpContent { get; set; }
        public string HelpDialogHeading { get; set; } = string.Empty;
        public string HelpDialogDescription { get; set; } = string.Empty;
        public bool HasHelpTableContent { get; set; }
        public List<List<string>> HelpDialogTableContent { get; set; } = new List<List<string>>();
        public bool HasErrorContent { get; set; }
        public string ErrorRecoveryDescription { get; set; } = string.Empty;
        public bool HasErrorTableContent { get; set; }
        public List<List<string>> ErrorRecoveryTableContent { get; set; } = new List<List<string>>();

        #endregion

        #region Display

        public Brush SelectedItemBorderBrush
        {
            get { return (Brush)_selectedItemBorderBrush; }
            set { _selectedItemBorderBrush = value; OnPropertyChanged("SelectedItemBorderBrush"); }
        }

        public double SelectedItemBorderThickness
        {
            get { return _selectedItemBorderThickness; }
            set { _selectedItemBorderThickness = value; OnPropertyChanged("SelectedItemBorderThickness"); }
        }

        public string String1WithEscape
        {
            get { return _currentStringValueList.Count > 0 ? ToEscapeString(_currentStringValueList[0]) : string.Empty; }
        }

        public string String2WithEscape
        {
            get { return _currentStringValueList.Count > 1 ? ToEscapeString(_currentStringValueList[1]) : string.Empty; }
        }

        /// <summary>
        /// "Index. Name &lt;value&gt;", e.g. "2. Send Pause &lt;5&gt;"; actions without a value show
        /// only the index and name.
        /// </summary>
        public string DisplayNameWithValue
        {
            get
            {
                string value = null;
                switch (DataType)
                {
                    case "RANGE":
                    case "COMBO-LIST":
                    case "COMBO-LIST-CHARSET":
                        value = CurrentValue.ToString(CultureInfo.InvariantCulture);
                        break;
                    case "ENUM":
                        ADFActionValue enumValue = null;
                        value = GetCurrentValueAsObject(ref enumValue) ? enumValue.Caption : CurrentValue.ToString(CultureInfo.InvariantCulture);
                        break;
                    case "KEYCODE":
                        ADFKeyCode keyCode = null;
                        value = GetCurrentValueAsObject(ref keyCode) ? keyCode.Name : CurrentValue.ToString(CultureInfo.InvariantCulture);
                        break;
                    case "CHAR":
                        string charValue;
                        GetCurrentValueAsObject(out charValue);
                        value = ToEscapeString(charValue);
                        break;
                    case "STRING":
                        value = String1WithEscape;
                        break;
                    case "STRING-PAIR":
                        return Index + ". " + Name + " <" + String1WithEscape + "> " + Properties.MeltaLorRes.With + " <" + String2WithEscape + ">";
                    case "RANGE-PAIR":
                    case "COMBO-PAIR":
                    case "COMBO-PAIR-CHARSET":
                    case "COMBO-RANGE":
                    case "COMBO-RANGE-CHARSET":
                    case "COMBO-KEYCODE-PAIR":
                        value = string.Join(", ", _currentStringValueList);
                        break;
                }
                return value == null ? Index + ". " + Name : Index + ". " + Name + " <" + value + ">";
            }
        }

        /// <summary>
        /// Tells the views showing this action that its position, name or value may have changed.
        /// </summary>
        public void UpdateActionToolStrip()
        {
            OnPropertyChanged("Index");
            OnPropertyChanged("Name");
            OnPropertyChanged("CurrentValue");
            OnPropertyChanged("DisplayNameWithValue");
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion

        #region Value

        /// <summary>
        /// A CONST action always reports its single value.
        /// </summary>
        public int CurrentValue
        {
            get
            {
                if (DataType == "CONST" && _actionValues.Count > 0)
                {
                    return _actionValues.Values.First().Value;
                }
                return _currentValue;
            }
            set { _currentValue = value; }
        }

        public List<string> CurrentStringValueList
        {
            get { return _currentStringValueList; }
            set { _currentStringValueList = value ?? new List<string>(); }
        }

        public List<int> CurrentIntValueList
        {
            get { return _currentIntValueList; }
            set { _currentIntValueList = value ?? new List<int>(); }
        }

        private bool HasNoValue
        {
            get { return DataType == "CONST" || DataType == "NONE"; }
        }

        private bool InRange(int value, bool isWordFormat)
        {
            if (isWordFormat && SupportedLengths.Contains("WORD"))
            {
                return value >= MinWord && value <= MaxWord;
            }
            return value >= Min && value <= Max;
        }

        /// <summary>
        /// RANGE values must lie within Min and Max (both inclusive); other value kinds take any
        /// number.
        /// </summary>
        public bool SetCurrentValue(int value)
        {
            return SetCurrentValue(value, false);
        }

        /// <summary>
        /// As <see cref="SetCurrentValue(int)"/>, with MinWord and MaxWord as the bounds when the
        /// rule writes words and the action supports them.
        /// </summary>
        public bool SetCurrentValue(int value, bool isWordFormat)
        {
            if (HasNoValue)
                return false;
            if (DataType == "RANGE" && !InRange(value, isWordFormat))
                return false;
            CurrentValue = value;
            return true;
        }

        /// <summary>
        /// Both values of a RANGE-PAIR must lie within the bounds.
        /// </summary>
        public bool SetCurrentValue(int value1, int value2, bool isWordFormat)
        {
            if (DataType != "RANGE-PAIR" || !InRange(value1, isWordFormat) || !InRange(value2, isWordFormat))
                return false;
            SetStrings(value1.ToString(CultureInfo.InvariantCulture), value2.ToString(CultureInfo.InvariantCulture));
            return true;
        }

        /// <summary>
        /// STRING keeps the text; CHAR keeps the code of its first character, and an empty text
        /// leaves a CHAR unset (-1).
        /// </summary>
        public bool SetCurrentValue(string value)
        {
            switch (DataType)
            {
                case "CHAR":
                    if (string.IsNullOrEmpty(value))
                    {
                        CurrentValue = -1;
                        return false;
                    }
                    CurrentValue = value[0];
                    return true;
                case "STRING":
                    SetStrings(value ?? string.Empty);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The two values of a pair: two texts, or the decimal values of a combo pair or combo
        /// range.
        /// </summary>
        public bool SetCurrentValue(string value1, string value2)
        {
            switch (DataType)
            {
                case "STRING-PAIR":
                case "COMBO-PAIR":
                case "COMBO-PAIR-CHARSET":
                case "COMBO-RANGE":
                case "COMBO-RANGE-CHARSET":
                    SetStrings(value1 ?? string.Empty, value2 ?? string.Empty);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// COMBO-KEYCODE-PAIR: the decimal combo value, the key code group id and the key code.
        /// </summary>
        public bool SetCurrentValue(string comboValue, string keyCodeGroup, string keyCode)
        {
            if (DataType != "COMBO-KEYCODE-PAIR")
                return false;
            SetStrings(comboValue, keyCodeGroup, keyCode);
            return true;
        }

        public bool SetCurrentValue(ADFActionValue value)
        {
            if (HasNoValue || value == null)
                return false;
            CurrentValue = value.Value;
            return true;
        }

        public bool SetCurrentValue(ADFKeyCode value)
        {
            if (HasNoValue || value == null)
                return false;
            CurrentValue = value.ADFValue;
            return true;
        }

        /// <summary>
        /// A combo item's Value is hex; the number it stands for becomes the current value.
        /// </summary>
        public bool SetCurrentValue(AdfComboListItem value)
        {
            int number;
            if (HasNoValue || value == null || !int.TryParse(value.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out number))
                return false;
            CurrentValue = number;
            return true;
        }

        private void SetStrings(params string[] values)
        {
            _currentStringValueList.Clear();
            _currentStringValueList.AddRange(values);
        }

        /// <summary>
        /// The number kept: CurrentValue, or for a COMBO-RANGE its second value (the duration).
        /// </summary>
        public bool GetCurrentValueAsObject(out int value)
        {
            if (DataType == "COMBO-RANGE" || DataType == "COMBO-RANGE-CHARSET")
            {
                value = _currentStringValueList.Count > 1 ? ToInt(_currentStringValueList[1]) : Min;
                return _currentStringValueList.Count > 1;
            }
            value = CurrentValue;
            return true;
        }

        /// <summary>
        /// The two numbers of a RANGE-PAIR; Min for each that is not set.
        /// </summary>
        public bool GetCurrentValueAsObject(out int value1, out int value2)
        {
            value1 = _currentStringValueList.Count > 0 ? ToInt(_currentStringValueList[0]) : Min;
            value2 = _currentStringValueList.Count > 1 ? ToInt(_currentStringValueList[1]) : Min;
            return DataType == "RANGE-PAIR" && _currentStringValueList.Count > 1;
        }

        /// <summary>
        /// The text of a STRING, or the character of a CHAR (false while the CHAR is unset).
        /// </summary>
        public bool GetCurrentValueAsObject(out string value)
        {
            switch (DataType)
            {
                case "STRING":
                    value = _currentStringValueList.Count > 0 ? _currentStringValueList[0] : string.Empty;
                    return true;
                case "CHAR":
                    if (CurrentValue < 0)
                    {
                        value = string.Empty;
                        return false;
                    }
                    value = ((char)(CurrentValue % 256)).ToString();
                    return true;
                default:
                    value = string.Empty;
                    return false;
            }
        }

        public bool GetCurrentValueAsObject(out string value1, out string value2)
        {
            value1 = _currentStringValueList.Count > 0 ? _currentStringValueList[0] : string.Empty;
            value2 = _currentStringValueList.Count > 1 ? _currentStringValueList[1] : string.Empty;
            return DataType == "STRING-PAIR";
        }

        /// <summary>
        /// The ENUM option that is current; value is left as given when there is none.
        /// </summary>
        public bool GetCurrentValueAsObject(ref ADFActionValue value)
        {
            ADFActionValue found;
            if (DataType == "ENUM" && _actionValues.TryGetValue(CurrentValue, out found))
            {
                value = found;
                return true;
            }
            return false;
        }

        public bool GetCurrentValueAsObject(ref ADFKeyCode value)
        {
            ADFKeyCode found;
            if (DataType == "KEYCODE" && _keyCodeList.TryGetValue(CurrentValue, out found))
            {
                value = found;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The combo item that is current: by CurrentValue for a combo list, by the first value
        /// for a combo range.
        /// </summary>
        public bool GetCurrentValueAsObject(ref AdfComboListItem value)
        {
            int number;
            if (DataType == "COMBO-RANGE" || DataType == "COMBO-RANGE-CHARSET")
            {
                if (_currentStringValueList.Count == 0)
                    return false;
                number = ToInt(_currentStringValueList[0]);
            }
            else
            {
                number = CurrentValue;
            }
            AdfComboListItem found = FindComboItem(AllComboItems(), number);
            if (found == null)
                return false;
            value = found;
            return true;
        }

        /// <summary>
        /// The two items of a combo pair, the first from the first list and the second from the
        /// second.
        /// </summary>
        public bool GetCurrentValueAsObject(ref AdfComboListItem value1, ref AdfComboListItem value2)
        {
            if (_currentStringValueList.Count < 2 || ComboListCollection.Count < 2)
                return false;
            AdfComboListItem first = FindComboItem(ComboListCollection[0], ToInt(_currentStringValueList[0]));
            AdfComboListItem second = FindComboItem(ComboListCollection[1], ToInt(_currentStringValueList[1]));
            if (first == null || second == null)
                return false;
            value1 = first;
            value2 = second;
            return true;
        }

        /// <summary>
        /// The combo item, key code group and key code of a COMBO-KEYCODE-PAIR; with no value set
        /// yet the first of each is given.
        /// </summary>
        public void GetCurrentComboKeyCodePairValues(ref AdfComboListItem comboValue, ref ADFKeyCodeGroup keyCodeGroup, ref ADFKeyCode keyCode)
        {
            List<AdfComboListItem> items = AllComboItems();
            ADFKeyCodeGroup group = null;
            if (_currentStringValueList.Count >= 3)
            {
                comboValue = FindComboItem(items, ToInt(_currentStringValueList[0]));
                KeyCodeListCollection.TryGetValue(ToInt(_currentStringValueList[1]), out group);
            }
            else
            {
                comboValue = items.FirstOrDefault();
            }
            if (group == null)
            {
                group = KeyCodeListCollection.Values.FirstOrDefault();
            }
            keyCodeGroup = group;
            keyCode = null;
            if (group != null)
            {
                ADFKeyCode found = null;
                if (_currentStringValueList.Count >= 3)
                {
                    group.KeyCodes.TryGetValue(ToInt(_currentStringValueList[2]), out found);
                }
                keyCode = found ?? group.KeyCodes.Values.FirstOrDefault();
            }
        }

        private List<AdfComboListItem> AllComboItems()
        {
            List<AdfComboListItem> items = new List<AdfComboListItem>(ComboList);
            foreach (List<AdfComboListItem> list in ComboListCollection)
            {
                items.AddRange(list);
            }
            return items;
        }

        private static AdfComboListItem FindComboItem(IEnumerable<AdfComboListItem> items, int number)
        {
            foreach (AdfComboListItem item in items)
            {
                int itemNumber;
                if (int.TryParse(item.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out itemNumber) && itemNumber == number)
                    return item;
            }
            return null;
        }

        private static int ToInt(string value)
        {
            int number;
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
            return number;
        }

        #endregion

        #region Copies

        /// <summary>
        /// A new action with the same definition and its own copy of the value; definition lists
        /// (options, key codes, combo lists, children) are shared with this one.
        /// </summary>
        public ADFAction Clone()
        {
            ADFAction copy = (ADFAction)MemberwiseClone();
            copy.PropertyChanged = null;
            copy._currentStringValueList = new List<string>(_currentStringValueList);
            copy._currentIntValueList = new List<int>(_currentIntValueList);
            return copy;
        }

        /// <summary>
        /// Same as <see cref="Clone"/>: each use of an action in a list gets its own value.
        /// </summary>
        public ADFAction ShallowCopy()
        {
            return Clone();
        }

        #endregion

        /// <summary>
        /// Writes control characters by name, e.g. a tab as &lt;HT&gt;.
        /// </summary>
        private static string ToEscapeString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (char c in text)
            {
                builder.Append(GlobalUtilities.GetEscapeCode(c));
            }
            return builder.ToString();
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
