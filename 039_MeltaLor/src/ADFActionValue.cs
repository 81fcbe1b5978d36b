/*
 * Holds one action value: a number plus a caption and a description, each paired with a text ID
 * that LocaleDictionary uses to pick the text for the current locale.
 */
namespace MeltaLor
{
    /// <summary>
    /// This class defines the detail of an action value
    /// </summary>
    public class ADFActionValue
    {
        protected int _CaptionTextID;
        private int _DescriptionTextID;
        protected int _Value;
        private string _Description = "";

        protected string _Caption = "";


        public ADFActionValue(int Value, string Caption)
        {
            _Value = Value;
            _Caption = Caption;
        }

        public ADFActionValue(int Value, string Caption, int TextID)
        {
            _Value = Value;
            _Caption = Caption;
            _CaptionTextID = TextID;
        }

        /// <summary>
        /// Chains to the three-argument constructor, then assigns those same fields again and adds
        /// the description pair.
        /// </summary>
        public ADFActionValue(int Value, string Caption,
            int CaptionTextID, string Description, int DescriptionTextID)
            : this(Value, Caption, CaptionTextID)
        {
            _Value = Value;
            _Caption = Caption;
            _CaptionTextID = CaptionTextID;
            _Description = Description;
            _DescriptionTextID = DescriptionTextID;

        }


        public override string ToString()
        {
            return LocaleDictionary.GetLocaleText(this._Caption, _CaptionTextID).ToString();
        }

        public string AsciiCodeHex
        {
            get
            {
                // Formats the value as uppercase hex without padding, for example 26 gives "1A".
                return _Value.ToString("X");
            }

        }


        public string Description
        {
            get { return LocaleDictionary.GetLocaleText(_Description, _DescriptionTextID); }
            set
            {
                _Description = value;
            }
        }

        public int DesctioptionTextID
        {
            get { return _DescriptionTextID; }
            set { _DescriptionTextID = value; }
        }

        public string Caption
        {
            get { return LocaleDictionary.GetLocaleText(_Caption, _CaptionTextID); }
            // The setter takes effect only while the caption is still empty, so a caption given to
            // the constructor can't be replaced.
            set { if (_Caption == "")
                    _Caption = value; }
        }

        public int Value
        {
            get { return _Value; }
        }

        public int CaptionTextID
        {
            get { return _CaptionTextID; }
            set
            {
                // Like Caption, this can be set only while it is still 0.
                if (_CaptionTextID == 0)
                    _CaptionTextID = value;
            }
        }
    }


}
