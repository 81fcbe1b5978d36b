using MeltaLor;

namespace MeltaLor
{
    /// <summary>
    /// Parameters come in several types: ...
    /// </summary>
    public class ParameterValue
    {
        /// <summary>
        /// Overrides default method to name this value
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Caption;
        }

        private string _Caption = "";
        private int _CaptionTextID;
        private string _Value = "";

        private ParameterGroup _DependentGroup;

        public ParameterValue()
        {
        }

        /// <param name="caption"></param>
        /// <param name="value"></param>
        public ParameterValue(string caption, string value)
        {
            _Caption = caption;
            _CaptionTextID = 0;
            _Value = value;
        }

        /// <param name="caption"></param>
        /// <param name="captionTextID"></param>
        /// <param name="value"></param>
        public ParameterValue(string caption, int captionTextID, string value)
        {
            _Caption = caption;
            _CaptionTextID = captionTextID;
            _Value = value;
        }

        /// <param name="caption"></param>
        /// <param name="captionTextID"></param>
        /// <param name="value"></param>
        public ParameterValue(string caption, string captionTextID, string value)
        {
            _Caption = caption;
            // A text ID that is not numeric leaves the ID at 0, which means no localized text.
            int.TryParse(captionTextID, out _CaptionTextID);
            _Value = value;
        }
        public bool HasDependentGroup
        {
            get
            {
                return this._DependentGroup != null;
            }
        }

        /// <summary>
        /// Get or set the dependent group
        /// If the group has already been set the current value will not be erased by NULL.
        /// </summary>
        public ParameterGroup DependentGroup
        {
            get { return this._DependentGroup; }
            // Write-once and non-null: a null value throws on GetType once no group has been set,
            // and subclasses are rejected.
            set { if (_DependentGroup == null && value.GetType() == typeof(ParameterGroup)) _DependentGroup = value; }
        }

        /// <summary>Get or set the object's caption</summary>
        public string Caption
        {
            get { return LocaleDictionary.GetLocaleText(_Caption, _CaptionTextID); }
            set { _Caption = value; }
        }

        /// <summary>
        /// If the captiontextID has already been set the current value will not be erased by 0.
        /// </summary>
        public int CaptionTextID
        {
            get { return _CaptionTextID; }
            set
            {
                // Write-once: after a non-zero ID is set, later values are ignored. A value of 0
                // leaves the field writable.
                if (_CaptionTextID == 0)
                {
                    _CaptionTextID = value;
                }
            }
        }
        /// <summary>
        /// validity flag
        /// </summary>
        public bool IsValid
        {
            get { return this._IsValid; }
        }
        private bool _IsValid;

        /// <summary>Get or set the object's value</summary>
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
    } // END: class ParameterValue
}
