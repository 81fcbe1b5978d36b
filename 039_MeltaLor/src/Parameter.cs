using System.Collections.Generic;
using MeltaLor;

namespace MeltaLor
{
    /// <summary>
    /// This class defines a scanner parameter/configuration option
    /// Parameter groups make up parameter trees of the overloaded definition files. This class defines interfaces for their members.
    /// </summary>
    public class Parameter
    {
        private string _AbsolutePath = "";

        protected string	_Name = "";				// Name
        protected string	_DisplayName = "";			// display title
        protected string	_ShortDesc = "";			// Description
        protected string	_ID = "";
        protected string	_PrgDefinition = "";		// protocol-specific representation
        protected string	_DataType;			// This defines the parameter type
        protected string	_Permission;
        protected string	_UiType;
        protected ParameterValue	_DefaultValue = new ParameterValue();
        protected Dictionary<string, ParameterValue> _ParaValues = new Dictionary<string, ParameterValue>();   // Should be 1 and only 1 in most cases - a text string that translates to the caption, and the value
        protected ParameterValue _CurrentValue = new ParameterValue();
        protected bool _ChangedStatus;
        protected int _DisplayNameTextID;
        protected int _ShortDescTextID;

        protected bool _IsValid;
        // Does this parameter pertain to the scanner itself, or is it only a flag and not a physical parameter e.g in the case of EZConfig?
        protected bool _IsRealParameter;
        private Dictionary<string, string> _StyleDict = new Dictionary<string, string>();
        private string _ValueType = "";
        private string _RegExValidatorString;
        private string _inlineInfo = "";
        private RawParameterGroup _ScannerParameterGroup;

        /// <summary>
        /// Overrides default function to name this parameter
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return LocaleDictionary.GetLocaleText(_DisplayName, _DisplayNameTextID);
        }

        /// <summary>
        /// Set the current value if the given value is valid.
        /// </summary>
        public bool SetCurrentValue(ParameterValue ParameterValue)
        {
            if (ParameterValue.IsValid)
            {
                CurrentValue = ParameterValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set the current value from its string representation and keep track of the variations from default.
        /// </summary>
        public bool SetCurrentValue(string Value)
        {
            // For value type "S", one trailing apostrophe is removed and the result trimmed. For
            // example "ABC '" becomes "ABC"; a lone "'" is left as it is.
            if (ValueType == "S" && Value.EndsWith("'") && Value.Length > 1)
                Value = Value.Substring(0, Value.Length - 1).Trim();

            // When the default is "-1", an incoming 65535 is mapped to "-1", so the unsigned
            // 16-bit form of minus one counts as the default.
            if (DefaultValue.Value == "-1")
            {
                if (Value == "65535")
                    Value = "-1";
            }

            // STRING parameters are compared case-sensitively after trimming; every other type is
            // compared case-insensitively without trimming.
            if (DataType.Trim() == "STRING")
            {
                // The counter changes only on a transition: default to non-default adds one,
                // non-default back to default subtracts one. Setting the same non-default value
                // twice leaves it unchanged.
                if (CurrentValue.Value.Trim() == DefaultValue.Value.Trim() && Value.Trim() != DefaultValue.Value.Trim())
                    ScannerParameterGroup.VariationFromDefault++;
                else if (CurrentValue.Value.Trim() != DefaultValue.Value.Trim() && Value.Trim() == DefaultValue.Value.Trim())
                    ScannerParameterGroup.VariationFromDefault--;
            }
            else if (CurrentValue.Value.ToLower() == DefaultValue.Value.ToLower() && Value.ToLower() != DefaultValue.Value.ToLower())
                ScannerParameterGroup.VariationFromDefault++;
            else if (CurrentValue.Value.ToLower() != DefaultValue.Value.ToLower() && Value.ToLower() == DefaultValue.Value.ToLower() && ScannerParameterGroup.VariationFromDefault > 0)
                ScannerParameterGroup.VariationFromDefault--;

            // When a known value is entered, caption and text ID are copied from it. CaptionTextID
            // is write-once, so a text ID already set is kept.
            if (ParaValues.ContainsKey(Value))
            {
                CurrentValue.Caption = ParaValues[Value].Caption;
                CurrentValue.CaptionTextID = ParaValues[Value].CaptionTextID;
            }
            // This mutates the existing CurrentValue object instead of replacing it, so the
            // CurrentValue setter and its counting are bypassed.
            CurrentValue.Value = Value;
            return true;
        }

        /// <summary>
        /// Get or set the parameters absolute path
        /// </summary>
        public string AbsolutePath
        {
            get { return _AbsolutePath; }
            set { _AbsolutePath = value; }
        }

        /// <summary>
        /// Given an absolute path, return the name of the group "level" steps along the path.
        /// If "level" is too big the last element of the path is returned. If "level" is lower than one an empty string is returned
        /// </summary>
        public string GetParentGroupName(int Level)
        {
            if (Level < 1)
                return "";

            // The path is split on a double backslash, and empty segments are dropped. For
            // "A\\B\\C": level 1 gives "A", level 2 gives "B", and level 3 or more gives "C".
            string[] strSplit = _AbsolutePath.Split(new string[] { "\\\\" }, System.StringSplitOptions.RemoveEmptyEntries);
            if (strSplit.Length == 0)
                return "";
            if (strSplit.Length > Level)
                return strSplit[Level - 1];
            else
                return strSplit[strSplit.Length - 1];
        }
        #region ---------------------------- Properties ----------------------------
        /// <summary>
        /// Get or set the object's name.
        /// If the name has already been set the current value will not be erased by NULL.
        /// </summary>
        public string Name
        {
            get { return this._Name; }
            set { if (this._Name == "") _Name = value; }
        }

        public bool ChangedStatus
        {
            get { return _ChangedStatus; }
            set { _ChangedStatus = value; }
        }

        /// <summary>
        /// Get or set the object's title
        /// If the title has already been set the current value will not be erased by NULL.
        /// </summary>
        public string Title
        {
            get { return LocaleDictionary.GetLocaleText(_DisplayName, _DisplayNameTextID); }
            // Write-once like Name; the value is trimmed and must not be null.
            set { if (_DisplayName == "") _DisplayName = value.Trim(); }
        }

        public int TitleTextID
        {
            get { return _DisplayNameTextID; }
            set { _DisplayNameTextID = value; }
        }

        /// <summary>
        /// Get or set the object's description
        /// If the description has already been set the current value will not be erased by NULL.
        /// </summary>
        public string Description
        {
            get { return LocaleDictionary.GetLocaleText(_ShortDesc, _ShortDescTextID); }
            set { if (_ShortDesc == "") _ShortDesc = value; }
        }

        public int DescriptionTextID
        {
            get { return _ShortDescTextID; }
            set { _ShortDescTextID = value; }
        }

        /// <summary>
        /// Get or set the object's unique ID 
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string PRGDefinition
        {
            get { return _PrgDefinition; }
            set { _PrgDefinition = value; }
        }

        public string DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }

        public string Permission
        {
            get { return _Permission; }
            set { _Permission = value; }
        }

        public string UIType
        {
            get { return _UiType; }
            set { _UiType = value; }
        }

        public ParameterValue DefaultValue
        {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }

        public Dictionary<string, ParameterValue> ParaValues
        {
            get { return _ParaValues; }
            // Accepted only while the current dictionary is empty, and only an exact
            // Dictionary<string, ParameterValue>, not a subclass.
            set { if (_ParaValues.Count == 0 && value != null && value.GetType() == typeof(Dictionary<string, ParameterValue>)) _ParaValues = value; }
        }

        public ParameterValue CurrentValue
        {
            get { return _CurrentValue; }
            set
            {
                // Same 65535-to-"-1" mapping as SetCurrentValue; note that it modifies the
                // incoming object.
                if (DefaultValue.Value == "-1")
                {
                    if (value.Value == "65535")
                        value.Value = "-1";
                }

                // Comparison here is exact and case-sensitive, unlike SetCurrentValue, and the
                // decrement has no lower bound of zero.
                if (CurrentValue.Value == DefaultValue.Value && value.Value != DefaultValue.Value)
                    ScannerParameterGroup.VariationFromDefault++;
                else if (CurrentValue.Value != DefaultValue.Value && value.Value == DefaultValue.Value)
                    ScannerParameterGroup.VariationFromDefault--;
                _CurrentValue = value;
            }
        }

        /// <summary>
        /// Get picture from application database or, if not available, display empty default graphic
        /// </summary>
        /// <remarks>
        /// This method returns an absolute file path that the resource will use.
        /// </remarks>
        public string Picture { get { return Images.GetImage(GlobalEnumerations.NGImageType.PARAMETER, _ID); } }

        /// <summary>
        /// Return true of the parameter has a corresponding image.
        /// </summary>
        public bool HasPicture { get { return Images.FindImage(GlobalEnumerations.NGImageType.PARAMETER, _ID); } }

        /// <summary>
        /// Get validity status of this parameter
        /// </summary>
        public bool IsValid
        {
            get { return this._IsValid; }
        }

        public bool IsRealParameter
        {
            get { return _IsRealParameter; }
            set { _IsRealParameter = value; }
        }

        /// <summary>
        /// Get the attribute dictionary.
        /// </summary>
        public Dictionary<string, string> StyleDict
        {
            get { return this._StyleDict; }
            set { this._StyleDict = value; }
        }

        /// <summary>
        /// Get or set the object's value type from the "device_parameter" element.
        /// </summary>
        public string ValueType
        {
            get { return this._ValueType; }
            set { if (this._ValueType == "") _ValueType = value; }
        }

        /// <summary>
        /// Get or set the minimum value of a GUI spinner control
        /// </summary>
        public int SpinnerMin { get; set; }

        /// <summary>
        /// Get or set the maximum value of a GUI spinner control
        /// </summary>
        public int SpinnerMax { get; set; }

        /// <summary>
        /// Get or set the step value of a GUI spinner control
        /// </summary>
        public int SpinnerStep { get; set; }

        public string RegExValidatorString
        {
            get { return _RegExValidatorString; }
            set
            {
                _RegExValidatorString = value;
                if (value != "" && value != "Not Found")
                {
                    // Add a specialized extended parameter entry, which does not correspond to a value but directly a regular expression
                    ParameterValue valAux = new ParameterValue();
                    // The pattern is anchored at both ends only where an anchor is missing. For
                    // example "[0-9]+" becomes "^[0-9]+$".
                    valAux.Value = (value.StartsWith("^") ? "" : "^") + value + (value.EndsWith("$") ? "" : "$");
                    // The regex entry lives under key "999" in ParaValues. Setting it again
                    // overwrites the pattern rather than adding a second entry.
                    if (!this._ParaValues.ContainsKey(999.ToString()))
                        this._ParaValues.Add(999.ToString(), valAux);
                    else
                        this._ParaValues[999.ToString()].Value = valAux.Value;
                }
            }
        }

        public string InlineInfo
        {
            get
            {
                // These parameter IDs override whatever inline info was set.
                if (ID == "45009")
                    return "";
                else if (ID == "100110" || ID == "100201" || ID == "100202" || ID == "100203")
                    return Properties.MeltaLorRes.RestartRequiredForChanges;
                else
                    return _inlineInfo;
            }
            set { _inlineInfo = value; }
        }

        public RawParameterGroup ScannerParameterGroup
        {
            get
            {
                // Without a group, a fresh throwaway group is returned on each access, so
                // variation counting is silently lost instead of throwing.
                if (_ScannerParameterGroup == null)
                    return new RawParameterGroup("Null", "Null");
                return _ScannerParameterGroup;
            }
            set { _ScannerParameterGroup = value; }
        }

        public string DeviceType { get; set; }

        #endregion // Properties
    } // END: class Parameter
}
