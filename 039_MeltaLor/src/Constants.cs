/*
 * Models configurable actions, their groups, their selectable values and a settings record for
 * group naming. An MDFAction keeps its current value according to the DataType string: RANGE,
 * ENUM, KEYCODE and CHAR hold one integer, STRING and STRING-PAIR hold entries in a string list,
 * and CONST reads its value from its first ActionValues entry. MDFActionLibrary stores every
 * action in one flat list and, for a non-zero group id, also in an MDFActionGroup; lookups return
 * clones of the stored actions. MDFAdvSettingsData chains its setters so that a new group name
 * rebuilds the full name and the remaining-character text, raising an event at each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MeltaLor
{
    /// <summary>
    /// One action with its display metadata and a current value. Setters and getters branch on the
    /// DataType and ValueType strings, so these must be assigned before the value methods are used.
    /// </summary>
    public class MDFAction
    {
        private bool _isCurrent;
        /// <summary>
        /// Integer value for the integer-based data types. For CHAR it holds a character code, and
        /// for ENUM and KEYCODE it holds the key used to look up the selected entry.
        /// </summary>
        private int _currentValue;
        private int _min;
        private int _textId;
        private string _mdfTag;

        public bool IsCurrent
        {
            get
            {
                return _isCurrent;
            }
            set
            {
                _isCurrent = value;
            }
        }

        /// <summary>
        /// True whenever ValueType is anything other than "NONE", including when ValueType is null,
        /// as it is after the parameterless constructor.
        /// </summary>
        public bool HaveParameter
        {
            get
            {
                return (ValueType != "NONE");
            }
        }
        public double MemoryUsed
        {
            get { return 0; }
        }
        public int CurrentValue
        {
            get
            {
                // CONST ignores the stored integer and reports the Value of the first entry the
                // ActionValues dictionary enumerates. If that dictionary is empty, First throws
                // InvalidOperationException.
                if (DataType == "CONST")
                {
                    return ActionValues.First().Value.Value;
                }
                else
                {
                    return _currentValue;
                }

            }
            set
            {
                _currentValue = value;
            }
        }
        /// <summary>
        /// Assigning Min also resets the stored current value to the new minimum, so Min must be
        /// set before CurrentValue or it will overwrite it.
        /// </summary>
        public int Min
        {
            get { return _min; }
            set
            {
                _min = value;
                _currentValue = Min;
            }
        }
        public int Max { get; set; }
        public int StringDelimiter { get; set; }
        public int OptionTitleTextID { get; set; }
        public int Stepper { get; set; }
        public int TextID
        {
            get { return _textId; }
            set { _textId = value; }
        }
        /// <summary>
        /// Localized through LocaleDictionary using the raw name and its text id; Name returns the
        /// raw name without localizing it.
        /// </summary>
        public string DisplayName
        {
            get { return MeltaLor.LocaleDictionary.GetLocaleText(_name, _textId); }
        }
        public string GroupName { get; set; }
        public int GroupId { get; set; }
        /// <summary>
        /// Builds a list entry of the form "Index. name &lt;value&gt;", with the value part chosen
        /// by DataType. Example: Index 3, GroupName "Volume", Name "Set", DataType RANGE and
        /// CurrentValue 5 give "3. Volume Set &lt;5&gt;", because "Volume" is shorter than 10
        /// characters.
        /// </summary>
        public string DisplayNameWithValue
        {
            get
            {
                string name = Name;

                // Group names starting with the Move text put that text before the action name.
                // Other group names are prefixed only when shorter than 10 characters. A null
                // GroupName, left by AddMDFAction for group id 0, adds no prefix.
                if (GroupName != null && GroupName.StartsWith(Properties.MeltaLorRes.Move))
                {
                    name = Properties.MeltaLorRes.Move + name;
                }
                else if (GroupName != null && GroupName.Length < 10)
                {
                    name = GroupName + " " + Name;
                }

                switch (DataType)
                {
                    case "RANGE":
                        return Index.ToString() + ". " + name + " <" + CurrentValue.ToString() + ">";
                    case "ENUM":
                        MDFActionValue enumValue;
                        // An ENUM value that is not a key in ActionValues shows the Error resource
                        // caption, because the lookup falls back to a placeholder.
                        GetCurrentValueAsObject(out enumValue);
                        return Index.ToString() + ". " + name + " <" + enumValue.Caption + ">";
                    case "KEYCODE":
                        MDFKeyCode keyCode;
                        GetCurrentValueAsObject(out keyCode);
                        return Index.ToString() + ". " + name + " <" + keyCode.Name + ">";
                    case "CHAR":
                        string charValue;
                        GetCurrentValueAsObject(out charValue);
                        // charValue always holds exactly one character here, since the CHAR branch
                        // of GetCurrentValueAsObject reduces CurrentValue to one char. Codes 0 to
                        // 32 are shown by their long names from keys 0 to 32 of SpecialKeyMap,
                        // appended with no space or brackets; for example code 9 appends the entry
                        // for key 9.
                        if ((DataType == "CHAR") && (charValue.ToCharArray(0, 1)[0] < (char)33) && (charValue.ToCharArray(0, 1)[0] > -1))
                        { // this is going to look up a special character if needed.
                            Dictionary<int, string> specialKeyMap = SpecialKeyMap();
                            charValue = specialKeyMap[(int)charValue.ToCharArray(0, 1)[0]];
                            return Index.ToString() + ". " + name + charValue;
                        }
                        else
                        {
                            return Index.ToString() + ". " + name + " <" + charValue + ">";
                        }

                    case "STRING":
                        // STRING and STRING-PAIR display their text through ToEscapeString, so
                        // control characters and spaces appear as short names instead of raw
                        // characters.
                        return Index.ToString() + ". " + name + " <" + String1WithEscape + ">";
                    case "STRING-PAIR":
                        return Index.ToString() + ". " + name + " <" + String1WithEscape + "> " + Properties.MeltaLorRes.With + " <" + String2WithEscape + ">";
                    case "CONST":
                        // CONST entries are matched on the trimmed raw Name against fixed English
                        // texts and replaced by resource strings. Those replacements, and the
                        // default, ignore the group prefix computed above only in the matched
                        // cases; the default uses the prefixed name.
                        switch (Name.Trim())
                        {
                            case "Send Carriage Return/CTRL M":
                                return (Index.ToString() + ". " + Properties.MeltaLorRes.SendASCIIKeyCtrlMEnter);
                            case "Send Enter":
                                return (Index.ToString() + ". " + Properties.MeltaLorRes.SendExtendedKeyEnter);
                            case "Send Tab":
                                return (Index.ToString() + ". " + Properties.MeltaLorRes.SendExtendedKeyTab);
                            case "Send Start of Text/CTRL B":
                                return (Index.ToString() + ". " + Properties.MeltaLorRes.SendASCIIKeyCtrlBStartOfText);
                            case "Send End of Text/CTRL C":
                                return (Index.ToString() + ". " + Properties.MeltaLorRes.SendASCIIKeyCtrlCEndOfText);
                            case "Keypad Enter":
                                return (Index.ToString() + ". " + Properties.MeltaLorRes.SendNumericKeyEnter);
                            default:
                                return Index.ToString() + ". " + name;
                        }
                    case "NONE":
                    default:
                        return Index.ToString() + ". " + name;
                }
            }
        }

        /// <summary>
        /// First string entry with escapes applied, or an empty string for other data types or an
        /// empty list.
        /// </summary>
        public string String1WithEscape
        {
            get
            {
                if (DataType == "STRING" || DataType == "STRING-PAIR")
                {
                    if (CurrentStringValueList.Count < 1)
                        return "";
                    else
                        return ToEscapeString(CurrentStringValueList[0]);
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// Second string entry, filled only for STRING-PAIR with at least two list entries;
        /// otherwise an empty string.
        /// </summary>
        public string String2WithEscape
        {
            get
            {
                if (DataType == "STRING-PAIR")
                {
                    if (CurrentStringValueList.Count < 2)
                        return "";
                    else
                        return ToEscapeString(CurrentStringValueList[1]);
                }
                else
                    return "";
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public string ValueType { get; set; }
        public string DataType { get; set; }
        public string Validation { get; set; }
        public string MDFTag
        {
            get { return _mdfTag; }
            set { _mdfTag = value; }
        }
        public string Measurement { get; set; }
        public string OptionTitle
        {
            get { return LocaleDictionary.GetLocaleText(_optionTitle, OptionTitleTextID); }
            set { _optionTitle = value; }
        }
        /// <summary>
        /// Assigning a non-null dictionary replaces the values and, if any exist, selects the first
        /// enumerated entry through SetCurrentValue. That call does nothing for CONST or NONE. A
        /// null assignment is ignored.
        /// </summary>
        public Dictionary<int, MDFActionValue> ActionValues
        {
            get
            {
                if (_actionValues == null)
                {
                    return new Dictionary<int, MDFActionValue>();
                }
                else
                {
                    return _actionValues;
                }
            }
            set
            {
                if (value != null)
                {
                    _actionValues = value;
                    if (_actionValues.Count > 0)
                    {
                        SetCurrentValue(_actionValues.Values.First());
                    }
                }
            }
        }
        public GlobalEnumerations.NGParaUIType UIType
        {
            get { return _uiType; }
            set { _uiType = value; }
        }
        public List<string> CurrentStringValueList
        {
            get { return _currentStringValueList; }
            set { _currentStringValueList = value; }
        }
        /// <summary>
        /// Assigning a list selects its first enumerated key code as the current value. The Count
        /// check runs on the new value, so assigning null throws.
        /// </summary>
        public Dictionary<int, MDFKeyCode> KeyCodeList
        {
            get { return _keyCodeList; }
            set
            {
                _keyCodeList = value;
                if (_keyCodeList.Count > 0)
                {
                    MDFKeyCode kc = _keyCodeList.Values.First();
                    SetCurrentValue(kc);
                }
            }
        }
        public override string ToString()
        {
            return LocaleDictionary.GetLocaleText(_name, _textId);
        }
        /// <summary>
        /// The raw name defaults to the NoName resource, which is what the parameterless
        /// constructor leaves in place.
        /// </summary>
        string _name = Properties.MeltaLorRes.NoName;
        string _optionTitle = "";
        GlobalEnumerations.NGParaUIType _uiType = GlobalEnumerations.NGParaUIType.DEFAULT;
        Dictionary<int, MDFActionValue> _actionValues = new Dictionary<int, MDFActionValue>();
        Dictionary<int, MDFKeyCode> _keyCodeList = new Dictionary<int, MDFKeyCode>();
        List<string> _currentStringValueList = new List<string>();
        /// <summary>
        /// Only identity and type fields are set here. Min, Max, Stepper, value lists and group
        /// data keep their defaults until assigned, so CurrentValue starts at 0.
        /// </summary>
        public MDFAction(int Index, string Name, int TextID, string MDFTag, string ValueType, string DataType, string OptionsTitle, int OptionsTitleTextID)
        {
            this.Index = Index;
            _name = Name;
            _textId = TextID;
            _mdfTag = MDFTag;
            this.ValueType = ValueType;
            this.DataType = DataType;
            this.OptionTitle = OptionsTitle;
            this.OptionTitleTextID = OptionsTitleTextID;
        }
        /// <summary>
        /// Copies the settings into a new action. The key code and action value dictionaries are
        /// shared by reference with the original, so changing their contents affects both. The
        /// string list is copied entry by entry.
        /// </summary>
        public MDFAction Clone()
        {
            MDFAction newAction = new MDFAction(Index, _name, TextID, _mdfTag, ValueType, DataType, OptionTitle, OptionTitleTextID);
            newAction._keyCodeList = this._keyCodeList;
            newAction._uiType = this._uiType;
            newAction.Max = this.Max;
            newAction.Measurement = this.Measurement;
            // Min is assigned before CurrentValue because the Min setter overwrites the stored
            // value. For a CONST source, the CurrentValue read below needs at least one
            // ActionValues entry.
            newAction.Min = this.Min;
            newAction.Stepper = this.Stepper;
            newAction.CurrentValue = this.CurrentValue;
            newAction._actionValues = this._actionValues;
            newAction._isCurrent = this._isCurrent;
            newAction.StringDelimiter = this.StringDelimiter;
            newAction.Validation = this.Validation;
            newAction._mdfTag = this._mdfTag;
            newAction.GroupName = this.GroupName;
            newAction.GroupId = this.GroupId;
            // string.Copy gives the clone new string instances, and the clone's list starts empty
            // from its field initializer, so these entries are its only strings.
            if (CurrentStringValueList.Count> 0)
            {
                foreach (var item in _currentStringValueList)
                {
                    newAction._currentStringValueList.Add(string.Copy(item));
                }
            }
            return newAction;
        }
        /// <summary>
        /// RANGE accepts only values inside Min and Max inclusive; with Min 0 and Max 10, 11
        /// returns false and leaves the value unchanged. ENUM, KEYCODE, CHAR and the string types
        /// accept any integer unchecked, and a string type stores it in the integer field, not the
        /// string list.
        /// </summary>
        public bool SetCurrentValue(int value)
        {
            if ((DataType == "CONST") || (DataType == "NONE"))
                return false;
            else if (DataType == "RANGE")
            {
                if ((value >= Min) && (value <= Max))
                {
                    CurrentValue = value;
                    return true;
                }
                else
                    return false;
            }
            else
            {
                CurrentValue = value;
                return true;
            }
        }
        /// <summary>
        /// For CHAR the first character's code is stored and the rest is ignored, so "AB" stores 65
        /// and an empty string returns false. STRING replaces or creates only the first list entry.
        /// Every other type, STRING-PAIR included, returns false.
        /// </summary>
        public bool SetCurrentValue(string value)
        {
            if ((DataType == "CONST") || (DataType == "NONE"))
                return false;
            else
                switch (DataType)
                {
                    case "CHAR":
                        if (value.Length > 0)
                        {
                            CurrentValue = value[0];
                            return true;
                        }
                        else
                            return false;
                    case "STRING":
                        if (_currentStringValueList.Count == 0)
                            _currentStringValueList.Add(value);
                        else
                            _currentStringValueList[0] = value;
                        return true;
                    default:
                        return false;
                }
        }
        /// <summary>
        /// With at least two entries, the first two are overwritten and any further entries stay.
        /// Otherwise the list is rebuilt with exactly the two values. Types other than STRING-PAIR
        /// return false.
        /// </summary>
        public bool SetCurrentValue(string value1, string value2)
        {
            if ((DataType == "CONST") || (DataType == "NONE"))
                return false;
            if (DataType == "STRING-PAIR")
            {
                if (_currentStringValueList.Count > 1)
                {
                    _currentStringValueList[0] = value1;
                    _currentStringValueList[1] = value2;
                    return true;
                }
                else if (_currentStringValueList.Count < 2)
                {
                    _currentStringValueList.Clear();
                    _currentStringValueList.Add(value1);
                    _currentStringValueList.Add(value2);
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Stores the key code's MDFValue. The KEYCODE getter later finds it with that number as a
        /// KeyCodeList key, so the lookup succeeds only when the dictionary key equals the
        /// MDFValue.
        /// </summary>
        public bool SetCurrentValue(MDFKeyCode value)
        {
            if ((DataType == "CONST") || (DataType == "NONE"))
                return false;
            else if (value != null)
            {
                CurrentValue = value.MDFValue;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Stores the entry's Value. The ENUM getter looks the number up as an ActionValues key, so
        /// keys and Values must match for the selection to be found again.
        /// </summary>
        public bool SetCurrentValue(MDFActionValue value)
        {
            if ((DataType == "CONST") || (DataType == "NONE"))
                return false;
            else if (value != null)
            {
                CurrentValue = value.Value;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns false with a placeholder whose value is 0 and whose caption is the Error
        /// resource when the type is not ENUM or the current value has no entry, so callers may use
        /// the result without a null check.
        /// </summary>
        public bool GetCurrentValueAsObject(out MDFActionValue value)
        {
            if (DataType == "ENUM" && ActionValues.ContainsKey(CurrentValue))
            {
                value = ActionValues[CurrentValue];
                return true;
            }
            else
            {
                value = new MDFActionValue(0, Properties.MeltaLorRes.Error);
                return false;
            }
        }
        /// <summary>
        /// Returns the raw integer for any data type and always reports success.
        /// </summary>
        public bool GetCurrentValueAsObject(out int value)
        {
            value = CurrentValue;
            return true;
        }
        /// <summary>
        /// CHAR keeps only CurrentValue modulo 256; for example 321 becomes 65, "A". STRING returns
        /// the first entry or an empty string. Other types return the Error resource text and
        /// false.
        /// </summary>
        public bool GetCurrentValueAsObject(out string value)
        {
            switch (DataType)
            {
                case "STRING":
                    if (_currentStringValueList.Count == 0)
                        value = "";
                    else
                        value = _currentStringValueList[0];
                    return true;
                case "CHAR":
                    {
                        char c = (char)(CurrentValue % 256);
                        value = c.ToString();
                        return true;
                    }
                default:
                    value = Properties.MeltaLorRes.Error;
                    return false;
            }
        }
        /// <summary>
        /// Same pattern as the ENUM lookup. The placeholder key code carries the Error resource as
        /// its text and zeros as its numbers.
        /// </summary>
        public bool GetCurrentValueAsObject(out MDFKeyCode value)
        {
            if (DataType == "KEYCODE" && KeyCodeList.ContainsKey(CurrentValue))
            {
                value = KeyCodeList[CurrentValue];
                return true;
            }
            else
            {
                value = new MDFKeyCode(Properties.MeltaLorRes.Error, 0, 0, 0, Properties.MeltaLorRes.Error, 0);
                return false;
            }
        }
        /// <summary>
        /// For STRING-PAIR this returns true even when the list is empty; missing entries come back
        /// as empty strings. Other types leave both outputs empty and return false.
        /// </summary>
        public bool GetCurrentValueAsObject(out string value1, out string value2)
        {
            value1 = "";
            value2 = "";
            if (DataType == "STRING-PAIR")
            {
                if (_currentStringValueList.Count > 0)
                {
                    value1 = _currentStringValueList[0];
                    if (_currentStringValueList.Count > 1)
                    {
                        value2 = _currentStringValueList[1];
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Characters above code 32 are copied unchanged. Each character from 0 to 32, space
        /// included, is replaced by the short name stored at its code plus 100; for example a tab,
        /// code 9, uses key 109. The map is rebuilt for each such character, and a null input
        /// throws.
        /// </summary>
        static string ToEscapeString(string InString)
        {
            char[] str = InString.ToCharArray();
            string StrHolder = "";
            char c;

            for (int i = 0; i < str.Length; i++)
            {
                c = str[i];
                if (c > (char)32)
                    StrHolder += c;
                else
                {
                    Dictionary<int, string> specialCharDictionary = SpecialKeyMap();
                    StrHolder += specialCharDictionary[(int)c + 100];
                }
            }

            return StrHolder;
        }
        /// <summary>
        /// Builds a new dictionary on each call with two key ranges. Keys 0 to 32 hold the long
        /// names used by the CHAR display, and keys 100 to 132 hold the short names used by
        /// ToEscapeString.
        /// </summary>
        static Dictionary<int, string> SpecialKeyMap()
        {
            Dictionary<int, string> specialKeyMap = new Dictionary<int, string>();
            {
                specialKeyMap.Add(0, Properties.MeltaLorRes.NulNullChar);
                specialKeyMap.Add(1, Properties.MeltaLorRes.SohStartOfHeader);
                specialKeyMap.Add(2, Properties.MeltaLorRes.StxStartOfText);
                specialKeyMap.Add(3, Properties.MeltaLorRes.EtxEndOfText);
                specialKeyMap.Add(4, Properties.MeltaLorRes.EotEndOfTransmission);
                specialKeyMap.Add(5, Properties.MeltaLorRes.EnqEnquiry);
                specialKeyMap.Add(6, Properties.MeltaLorRes.AckAcknowledgement);
                specialKeyMap.Add(7, Properties.MeltaLorRes.BelBell);
                specialKeyMap.Add(8, Properties.MeltaLorRes.BsBackspace);
                specialKeyMap.Add(9, Properties.MeltaLorRes.TabHorizontalTab);
                specialKeyMap.Add(10, Properties.MeltaLorRes.LfLineFeed);
                specialKeyMap.Add(11, Properties.MeltaLorRes.VtVerticalTab);
                specialKeyMap.Add(12, Properties.MeltaLorRes.IfFonnFeed);
                specialKeyMap.Add(13, Properties.MeltaLorRes.Enter);
                specialKeyMap.Add(14, Properties.MeltaLorRes.SoSerialInShiftOut);
                specialKeyMap.Add(15, Properties.MeltaLorRes.SiSerialOutShiftOut);
                specialKeyMap.Add(16, Properties.MeltaLorRes.DleDataLinkEscape);
                specialKeyMap.Add(17, Properties.MeltaLorRes.Dc1XosDeviceControl1);
                specialKeyMap.Add(18, Properties.MeltaLorRes.Dc2DeviceControl2);
                specialKeyMap.Add(19, Properties.MeltaLorRes.Dc3XoffDeviceControl_Message);
                specialKeyMap.Add(20, Properties.MeltaLorRes.Dc4DeviceControl4);
                specialKeyMap.Add(21, Properties.MeltaLorRes.NakNegativeAcknowled_Message);
                specialKeyMap.Add(22, Properties.MeltaLorRes.SynchronousIdle);
                specialKeyMap.Add(23, Properties.MeltaLorRes.EtbEndOfTransmission_Message);
                specialKeyMap.Add(24, Properties.MeltaLorRes.CanCancel);
                specialKeyMap.Add(25, Properties.MeltaLorRes.EmEndOfMedium);
                specialKeyMap.Add(26, Properties.MeltaLorRes.Substitute);
                specialKeyMap.Add(27, Properties.MeltaLorRes.Escape);
                specialKeyMap.Add(28, Properties.MeltaLorRes.FsFileSeparator);
                specialKeyMap.Add(29, Properties.MeltaLorRes.GsGroupSeparator);
                specialKeyMap.Add(30, Properties.MeltaLorRes.RsRequestToSendIReco_Message);
                specialKeyMap.Add(31, Properties.MeltaLorRes.UsUmtSeparator);
                specialKeyMap.Add(32, Properties.MeltaLorRes.SpSpace);

                specialKeyMap.Add(100, Properties.MeltaLorRes.Nul);
                specialKeyMap.Add(101, Properties.MeltaLorRes.Soh);
                specialKeyMap.Add(102, Properties.MeltaLorRes.Stx);
                specialKeyMap.Add(103, Properties.MeltaLorRes.Etx);
                specialKeyMap.Add(104, Properties.MeltaLorRes.Eot);
                specialKeyMap.Add(105, Properties.MeltaLorRes.Enq);
                specialKeyMap.Add(106, Properties.MeltaLorRes.Ack);
                specialKeyMap.Add( 107, Properties.MeltaLorRes.Bel);
                specialKeyMap.Add(108, Properties.MeltaLorRes.Bs);
                specialKeyMap.Add(109, Properties.MeltaLorRes.Tab);
                specialKeyMap.Add(110, Properties.MeltaLorRes.Lf);
                specialKeyMap.Add(111, Properties.MeltaLorRes.Vt);
                specialKeyMap.Add(112, Properties.MeltaLorRes.If);
                specialKeyMap.Add(113, Properties.MeltaLorRes.Enter1);
                specialKeyMap.Add(114, Properties.MeltaLorRes.So);
                specialKeyMap.Add(115, Properties.MeltaLorRes.Si);
                specialKeyMap.Add(116, Properties.MeltaLorRes.Dle);
                specialKeyMap.Add(117, Properties.MeltaLorRes.Dc1);
                specialKeyMap.Add(118, Properties.MeltaLorRes.Dc2);
                specialKeyMap.Add(119, Properties.MeltaLorRes.Dc3);
                specialKeyMap.Add(120, Properties.MeltaLorRes.Dc4);
                specialKeyMap.Add(121, Properties.MeltaLorRes.Nak);
                specialKeyMap.Add(122, Properties.MeltaLorRes.Syn);
                specialKeyMap.Add(123, Properties.MeltaLorRes.Etb);
                specialKeyMap.Add(124, Properties.MeltaLorRes.Can);
                specialKeyMap.Add(125, Properties.MeltaLorRes.Em);
                specialKeyMap.Add(126, Properties.MeltaLorRes.Sub);
                specialKeyMap.Add(127, Properties.MeltaLorRes.Esc);
                specialKeyMap.Add(128, Properties.MeltaLorRes.Fs);
                specialKeyMap.Add(129, Properties.MeltaLorRes.Gs);
                specialKeyMap.Add(130, Properties.MeltaLorRes.Rs);
                specialKeyMap.Add(131, Properties.MeltaLorRes.Us);
                specialKeyMap.Add(132, Properties.MeltaLorRes.Sp);
            }
            return specialKeyMap;
        }
        /// <summary>
        /// Number shown before each entry in DisplayNameWithValue.
        /// </summary>
        public int Index { get; set; }

        public int Rule { get; set; }
        public string Action { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Used by GetActionByMDFValue when nothing matches. DataType and ValueType stay null, so
        /// value setters fall into their default branches and HaveParameter reports true.
        /// </summary>
        public MDFAction()
        {
        }
    }

    /// <summary>
    /// A list of action groups that adds no members of its own.
    /// </summary>
    public class MDFActionBINDER : List<MDFActionGroup>
    {

    }



    /// <summary>
    /// A named set of actions filled by MDFActionLibrary.AddMDFAction. The name and text id are
    /// fixed by the constructor; only GroupID, IsCurrent and IsExpanded can change later.
    /// </summary>
    public class MDFActionGroup
    {

        string _Name;

        bool _IsCurrent;
        int _TextID;

        int _GroupID;
        List<MDFAction> _MDFActions = new List<MDFAction>();
        public MDFActionGroup(int ID, string Name, int TextID)
        {
            _GroupID = ID;
            _Name = Name;
            _TextID = TextID;
        }
        public override string ToString()
        {
            return _Name;
        }
        public string Name
        {
            get { return _Name; }
        }
        public bool IsCurrent
        {
            get
            {
                return _IsCurrent;
            }
            set
            {
                _IsCurrent = value;
            }
        }
        public List<MDFAction> MDFActions
        {
            get { return _MDFActions; }
        }
        public int TextID
        {
            get
            {
                return _TextID;
            }
        }
        public string DisplayName
        {
            get { return LocaleDictionary.GetLocaleText(_Name, _TextID); }
        }
        public bool IsExpanded { get; set; }
        public int GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }
    }
    /// <summary>
    /// Holds every added action in insertion order and, separately, the non-zero groups keyed by
    /// group id.
    /// </summary>
    public class MDFActionLibrary
    {
        public Dictionary<int, MDFActionGroup> ActionGroups
        {
            get
            {
                return this._actionsGroups;
            }
        }

        Dictionary<int, MDFActionGroup> _actionsGroups = new Dictionary<int, MDFActionGroup>();

        List<MDFAction> _actionList = new List<MDFAction>();
        public List<MDFAction> ActionListUngrouped
        {
            get { return _actionList; }
        }

        /// <summary>
        /// Group id 0 means ungrouped: the action goes only into the flat list and its GroupName
        /// and GroupId are left as they were. For any other id, the first call creates the group
        /// with that call's name and languageId. Later calls with other names do not rename the
        /// group, but they still copy the passed name into the action. Grouped actions appear in
        /// both collections, and duplicates are not checked.
        /// </summary>
        public void AddMDFAction(MDFAction objAction, int groupId, string groupName, int languageId)
        {
            if (groupId != 0)
            {
                if (!_actionsGroups.ContainsKey(groupId))
                {
                    MDFActionGroup actionGroup = new MDFActionGroup(groupId, groupName, languageId);
                    _actionsGroups.Add(groupId, actionGroup);
                }

                objAction.GroupName = groupName;
                objAction.GroupId = groupId;
                _actionsGroups[groupId].MDFActions.Add(objAction);
            }
            _actionList.Add(objAction);
        }
        /// <summary>
        /// Linear search from actionIndex onward for an action with the same MDFTag. Non-CONST
        /// entries match on the tag alone, while CONST entries must also have an equal
        /// CurrentValue, since several CONST actions can share a tag. Example: tags X, Y, X
        /// searched for X from 1 return 2. Returns -1 when nothing matches.
        /// </summary>
        public int GetIndexOf(MDFAction actionItem, int actionIndex)
        {
            for (int i = actionIndex; i < _actionList.Count; i++)
            {
                MDFAction action = _actionList[i];
                {
                    if (action.MDFTag == actionItem.MDFTag)
                    {
                        if (action.DataType != "CONST" || (actionItem.CurrentValue == action.CurrentValue))
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns a clone of the first action whose tag equals mdfValue. SEND_ASCII_KEY entries
        /// without key codes are skipped so that a later entry with the same tag can match. With no
        /// match, a blank parameterless action is returned instead of null.
        /// </summary>
        public MDFAction GetActionByMDFValue(String mdfValue)
        {
            foreach (var item in this.ActionListUngrouped)
            {
                if (item.MDFTag == mdfValue)
                {
                    if (item.MDFTag == "SEND_ASCII_KEY")
                    {
                        if (item.KeyCodeList != null && item.KeyCodeList.Count > 0)
                        {
                            return item.Clone();
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        return item.Clone();
                    }

                }
            }
            return new MDFAction();
        }
    }


    /// <summary>
    /// One selectable value with a caption and an optional description, both localized on read
    /// through LocaleDictionary with their text ids.
    /// </summary>
    public class MDFActionValue
    {
        private int _DescriptionTextID;
        protected string _Caption;
        protected int _Value;
        protected int _CaptionTextID;
        private string _Description = "";

        public MDFActionValue(int Value, string Caption)
        {
            _Value = Value;
            _Caption = Caption;
        }
        public MDFActionValue(int Value, string Caption, int TextID)
        {
            _Value = Value;
            _Caption = Caption;
            _CaptionTextID = TextID;
        }
        public MDFActionValue(int Value, string Caption, int CaptionTextID, string Description, int DescriptionTextID)
            : this(Value, Caption, CaptionTextID)
        {
            _Description = Description;
            _DescriptionTextID = DescriptionTextID;
        }
        public override string ToString()
        {
            return LocaleDictionary.GetLocaleText(_Caption, _CaptionTextID);
        }
        /// <summary>
        /// Uppercase hexadecimal without padding: 10 gives "A" and 255 gives "FF".
        /// </summary>
        public string AsciiCodeHex
        {
            get { return _Value.ToString("X"); }
        }
        public string Description
        {
            get
            {
                return LocaleDictionary.GetLocaleText(_Description, _DescriptionTextID);
            }
            set
            {
                _Description = value;
            }
        }
        public int DesctioptionTextID
        {
            get
            {
                return _DescriptionTextID;
            }
            set
            {
                _DescriptionTextID = value;
            }
        }
        /// <summary>
        /// The setter takes effect only while the raw caption is an empty string, so a caption
        /// given to a constructor is never replaced, and a null caption is not replaced either.
        /// </summary>
        public string Caption
        {
            get
            {
                return LocaleDictionary.GetLocaleText(_Caption, _CaptionTextID);
            }
            set
            {
                if (_Caption == "")
                {
                    _Caption = value;
                }
            }
        }
        public int Value
        {
            get { return _Value; }
        }
        /// <summary>
        /// Can be set only while it is still 0, which is its value after the two-argument
        /// constructor.
        /// </summary>
        public int CaptionTextID
        {
            get
            {
                return _CaptionTextID;
            }
            set
            {
                if (_CaptionTextID == 0)
                {
                    _CaptionTextID = value;
                }
            }
        }
    }

    /// <summary>
    /// Editable naming data for one numbered group. Setting MDFGroupName rebuilds MDFGroupFullName,
    /// which recomputes MDFGroupNameLength as _maxLength minus the full name's length. The change
    /// events fire in nested order: length, then full name, then name. Example: a 20-character full
    /// name gives "12" followed by the CharactersRemaining text, and a name over 32 characters
    /// gives a negative count, since nothing truncates.
    /// </summary>
    public class MDFAdvSettingsData
    {
        private int _mdfGroupNumber = -1;
        private string _mdfGroupName = Properties.MeltaLorRes.AddName;
        private string _mdfGroupPrefix = "";
        private string _mdfGroupSuffix = "";

        private string _mdfGroupNameLength = "";
        private string _mdfGroupFullName = "";
        private string _mdfPrefixLength = "";
        private string _mdfSuffixLength = "";
        private int _maxLength = 32;

        private MDFGlobalData _globalData;

        public event EventHandler MDFGroupNameChanged;
        public event EventHandler MDFGroupNameLengthChanged;
        public event EventHandler MDFGroupPrefixChanged;
        public event EventHandler MDFGroupSuffixChanged;
        public event EventHandler MDFGroupFullNameChanged;
        public event EventHandler MDFPrefixLengthChanged;
        public event EventHandler MDFSuffixLengthChanged;

        /// <summary>
        /// Raised only through NotifyPropertyChanges; none of the setters in this class raise it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanges(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Fields are assigned directly, bypassing the setters, so the full name and the length
        /// texts stay empty and no events fire until a setter runs.
        /// </summary>
        public MDFAdvSettingsData(MDFGlobalData globalData, int mdfGroupNumber, string mdfGroupName, string mdfGroupPrefix, string mdfGroupSuffix)
        {
            _globalData = globalData;
            _mdfGroupNumber = mdfGroupNumber;
            _mdfGroupName = mdfGroupName;
            _mdfGroupPrefix = mdfGroupPrefix;
            _mdfGroupSuffix = mdfGroupSuffix;
        }

        #region Properties
        public MDFGlobalData GlobalData
        {
            get { return _globalData; }
        }
        public int MDFGroupNumber
        {
            get { return _mdfGroupNumber; }
        }

        public String MDFGroupName
        {
            get { return _mdfGroupName; }
            set
            {
                _mdfGroupName = value;
                MDFGroupFullName = Properties.MeltaLorRes.MdfGroup + " " + _mdfGroupNumber.ToString() + " - " + _mdfGroupName;
                if (MDFGroupNameChanged != null)
                {
                    MDFGroupNameChanged(this, EventArgs.Empty);
                }
            }
        }
        public String MDFGroupFullName
        {
            get { return _mdfGroupFullName; }
            set
            {
                _mdfGroupFullName = value;
                MDFGroupNameLength = (_maxLength - _mdfGroupFullName.Length).ToString() + " " + Properties.MeltaLorRes.CharactersRemaining;
                if (MDFGroupFullNameChanged != null)
                {
                    MDFGroupFullNameChanged(this, EventArgs.Empty);
                }
            }
        }
        public String MDFGroupNameLength
        {
            get { return _mdfGroupNameLength; }
            set
            {
                _mdfGroupNameLength = value;
                if (MDFGroupNameLengthChanged != null)
                {
                    MDFGroupNameLengthChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// An unset prefix length reports the full allowance, for example "32" followed by the
        /// CharactersRemaining text.
        /// </summary>
        public String MDFPrefixLength
        {
            get
            {
                if (String.IsNullOrEmpty(_mdfPrefixLength))
                {
                    return _maxLength.ToString() + " " + Properties.MeltaLorRes.CharactersRemaining;
                }
                else
                {
                    return _mdfPrefixLength;
                }
            }

            set
            {
                _mdfPrefixLength = value;
                if (MDFPrefixLengthChanged != null)
                {
                    MDFPrefixLengthChanged(this, EventArgs.Empty);
                }
            }
        }
        public String MDFSuffixLength
        {
            get
            {
                if (String.IsNullOrEmpty(_mdfSuffixLength))
                {
                    return _maxLength.ToString() + " " + Properties.MeltaLorRes.CharactersRemaining;
                }
                else
                {
                    return _mdfSuffixLength;
                }

            }
            set
            {
                _mdfSuffixLength = value;
                if (MDFSuffixLengthChanged != null)
                {
                    MDFSuffixLengthChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Recomputes the remaining-prefix text from the new length before raising the prefix
        /// event, so that the length event fires first. A null value throws on Length.
        /// </summary>
        public String MDFGroupPrefix
        {
            get { return _mdfGroupPrefix; }
            set
            {
                _mdfGroupPrefix = value;
                MDFPrefixLength = (_maxLength - _mdfGroupPrefix.Length).ToString() + " " + Properties.MeltaLorRes.CharactersRemaining;
                if (MDFGroupPrefixChanged != null)
                {
                    MDFGroupPrefixChanged(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Mirrors the prefix setter for the suffix, with the same 32-character allowance.
        /// </summary>
        public String MDFGroupSuffix
        {
            get { return _mdfGroupSuffix; }
            set
            {
                _mdfGroupSuffix = value;
                MDFSuffixLength = (_maxLength - _mdfGroupSuffix.Length).ToString() + " " + Properties.MeltaLorRes.CharactersRemaining;
                if (MDFGroupSuffixChanged != null)
                {
                    MDFGroupSuffixChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds an index, a name and a UI type string with no behavior of its own.
    /// </summary>
    public class MDFCodeLengthCondition
    {
        int _Index;
        string _Name;
        string _UIType;

        public MDFCodeLengthCondition(int Index, string Name, string UIType)
        {
            _Index = Index;
            _Name = Name;
            _UIType = UIType;
        }

        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string UIType
        {
            get { return _UIType; }
            set { _UIType = value; }
        }
    }

    /// <summary>
    /// Holds one indexed range with minimum, maximum and a fractional increment; nothing here
    /// validates that the minimum is below the maximum.
    /// </summary>
    public class MDFDecodeTimeRangeValues
    {
        private int _index;
        private int _rangeMin;
        private int _rangeMax;
        private double _rangeIncrement;

        public MDFDecodeTimeRangeValues(int index, int minVal, int maxVal, double increment)
        {
            _index = index;
            _rangeMin = minVal;
            _rangeMax = maxVal;
            _rangeIncrement = increment;
        }
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        public int RangeMin
        {
            get { return _rangeMin; }
            set { _rangeMin = value; }
        }
        public int RangeMax
        {
            get { return _rangeMax; }
            set { _rangeMax = value; }
        }
        public double RangeIncrement
        {
            get { return _rangeIncrement; }
            set { _rangeIncrement = value; }
        }
    }
}
