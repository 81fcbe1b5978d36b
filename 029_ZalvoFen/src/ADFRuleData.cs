/*
 * Holds the editable settings for one rule: its name and size, its barcode types, and option lists
 * paired with a selected index for barcode length, length condition and match position. Each
 * property is a plain get/set over a backing field with no checks, so callers can replace any list
 * or set it to null. The constructor only stores the ADFRule it is given in BaseRule.
 */
using System.Collections.Generic;
using MeltaLor;

namespace ZalvoFen
{
    public class ADFRuleData
    {
        private ADFRule _BaseRule;

        private string _RuleName = string.Empty;
        public string RuleName
        {
            get { return _RuleName; }
            set { _RuleName = value; }
        }

        private string _RuleSize = string.Empty;
        public string RuleSize
        {
            get { return _RuleSize; }
            set { _RuleSize = value; }
        }


        /// <summary>
        /// The list setters below swap the whole reference, so code still holding the old list
        /// keeps a separate object that no longer reflects this rule.
        /// </summary>
        private List<BarcodeType> _BarcodeTypes = new List<BarcodeType>() ;
        public List<BarcodeType> BarcodeTypes
        {
            get { return _BarcodeTypes; }
            set { _BarcodeTypes = value; }
        }

        private List<string> _BarcodeLength = new List<string>();
        public List<string> BarcodeLength
        {
            get { return _BarcodeLength; }
            set { _BarcodeLength = value; }
        }

        /// <summary>
        /// Starts at -1, below any valid list position, and stays there until a caller sets it.
        /// </summary>
        private int _BarcodeLengthIndex = -1;
        public int BarcodeLengthIndex
        {
            get { return _BarcodeLengthIndex; }
            set { _BarcodeLengthIndex = value; }
        }

        private List<string> _BarcodeLengthCondition = new List<string>();
        public List<string> BarcodeLengthCondition
        {
            get { return _BarcodeLengthCondition; }
            set { _BarcodeLengthCondition = value; }
        }

        private int _BarcodeLengthConditionIndex = -1;
        public int BarcodeLengthConditionIndex
        {
            get { return _BarcodeLengthConditionIndex; }
            set { _BarcodeLengthConditionIndex = value; }
        }

        private string _StringToMatch = string.Empty;
        public string StringToMatch
        {
            get { return _StringToMatch; }
            set { _StringToMatch = value; }
        }

        private List<string> _StringToMatchPosition = new List<string>();
        public List<string> StringToMatchPosition
        {
            get { return _StringToMatchPosition; }
            set { _StringToMatchPosition = value; }
        }

        /// <summary>
        /// Unlike the two indices above, this one starts at 1, which points at the second entry
        /// once StringToMatchPosition holds at least two items.
        /// </summary>
        private int _StringToMatchSelectedIndex = 1;
        public int StringToMatchSelectedIndex
        {
            get { return _StringToMatchSelectedIndex; }
            set { _StringToMatchSelectedIndex = value; }
        }
        private bool _Editable;
        public bool Editable
        {
            get { return _Editable; }
            set { _Editable = value; }
        }
        /// <summary>
        /// Assigns through the BaseRule setter, so a null argument is stored as is.
        /// </summary>
        public ADFRuleData(ADFRule BaseRule)
        {
            this.BaseRule = BaseRule;

        }
        public ADFRule BaseRule
        {
            get { return _BaseRule; }
            set { _BaseRule = value; }
        }
    }
}
