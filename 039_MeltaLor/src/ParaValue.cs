/*
 * Holds a value and a caption with an optional caption text ID. The caption is turned into display
 * text through LocaleDictionary.GetLocaleText on every read and in ToString. From outside, Value,
 * Caption and CaptionTextID can each be set only once: a setter writes only while its field is
 * still empty or zero and silently ignores later writes. The constructors are protected, so
 * instances come from derived classes, which also own the IsValid flag.
 */
using System.Xml.XPath;

namespace MeltaLor
{
    /// <summary> Encapsulate value data from XML ref file
    /// 
    /// </summary>
    public class ParaValue
    {
        protected string _Value = "";
        public string Value
        {
            set
            {
                // Example: after a constructor stores "A", a later Value = "B" is ignored, while a
                // field still holding "" accepts its first assignment. Assigning "" keeps the
                // field open for a later write.
                if (_Value == "") _Value = value;
                return ;
            }

            get
            {
                return _Value;
            }
        }

        protected string _Caption = "";
        public string Caption
        {
            set
            {
                if (_Caption == "") _Caption = value;
                return ;
            }

            get
            {
                // Returns the looked-up text rather than the stored caption; the raw _Caption is
                // visible only to derived classes.
                return LocaleDictionary.GetLocaleText(this._Caption, this._CaptionTextID);
            }
        }

        public int CaptionTextID
        {
            set
            {
                if (_CaptionTextID == 0) _CaptionTextID = value;
                return ;
            }

            get
            {
                return this._CaptionTextID;
            }
        }

        protected int _CaptionTextID;

        /// <summary>
        /// Read-only from outside. Only derived classes can change it, and it stays false until
        /// they do.
        /// </summary>
        protected bool _IsValid;
        public bool IsValid
        {

            get
            {
                return _IsValid;
            }
        }


        public override string ToString()
        {
            return LocaleDictionary.GetLocaleText(_Caption, _CaptionTextID);
        }


        /// <summary>
        /// Constructor writes bypass the write-once check. A null Value or Caption stored here is
        /// not equal to "", so the matching setter will never write afterwards.
        /// </summary>
        protected ParaValue(string Value, string Caption)
        {
            _Caption = Caption;
            _Value = Value;
            return ;
        }

        protected ParaValue(string Value, string Caption, int TextID)
        {
            _Caption = Caption;
            _Value = Value;
            _CaptionTextID = TextID;
            return ;
        }


        protected ParaValue()
        {
            // object base class constructor already handles creation
        }
    }
}
