/*
 * Holds one formatting rule: the barcode types it applies to, the length and string-match
 * criteria, the match outputs and an ordered list of actions. The changes that can grow the rule's
 * footprint are selecting barcodes and adding, editing or inserting actions. Each of these calls
 * RefreshMemory, which raises MemoryChangedEvent and gets back a status; on TOTAL_MEMORY_EXCEED
 * the change is undone. The event is wired by the owning rule set, so a rule with no subscriber
 * gets UNKNOWN_ERROR and keeps every change. Rules sort by ordinal Name through IComparable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeltaLor.Properties;
using System.Windows;


namespace MeltaLor
{
    public class MDFRule : IComparable
    {
        public override string ToString()
        {
            return this.Name;
        }

        #region Class pvt Vars

        private int _stringToMatchPosition;
        private string _version;
        private List<string> _stringToMatch;
        int _stringToMatchSelection;
        int _outputIfMatchSelection;
        /// <summary>
        /// These two defaults, pattern matching on and not-match output 1, are exactly what IsValid
        /// treats as unchanged, so altering them here changes which rules count as valid.
        /// </summary>
        bool _patternMatch = true;
        int _outputIfNotMatchSelection = 1;
        private List<int> _barcodeLength;
        private List<BarcodeList> _selectedBarcodes;
        List<MDFAction> _mdfActions = new List<MDFAction>();
        private bool _isSavedToLibrary;
        private int _codeLengthSelection;
        private MDFGlobalData _globalData;
        private bool _isTriggerRule = false;

        /// <summary>
        /// -1 means the rule is not a duplicate; IsDuplicateRule compares against exactly this
        /// value.
        /// </summary>
        private int _duplicateRuleIndex = -1;
        private string _triggerTooltip = "";
        /// <summary>
        /// Both tooltip texts are assembled once per instance from resource strings, one item per
        /// line with a fixed indent.
        /// </summary>
        private readonly string _triggerTooltipEnabled = MeltaLorRes.PrintTriggerBarCodeF_Message + Environment.NewLine + "    " +
            MeltaLorRes.K_1EnableDisableRuleOr_Message + Environment.NewLine + "    " +
            MeltaLorRes.K_2PerformAnActionS;
        private readonly string _triggerTooltipDisabled = MeltaLorRes.ToEnableThePrintingO_Message + Environment.NewLine + "     " +
            MeltaLorRes.CodeTypeCode128 + Environment.NewLine + "     " +
            MeltaLorRes.CodeLengthLengthOfSt_Message + Environment.NewLine + "     " +
            MeltaLorRes.StringTypeInYourStri_Message + Environment.NewLine + "     " +
            MeltaLorRes.StringAtPosition1;
        #endregion

        #region Public Properties

        public bool IsTriggerRule
        {
            get { return _isTriggerRule; }
        }

        public string TriggerTooltip
        {
            get { return _triggerTooltip; }
        }

        /// <summary>
        /// A rule counts as dependent only when its not-match output is 2.
        /// </summary>
        public bool IsDependentRule
        {
            get { return (this.OutputIfNotMatch == 2); }
        }

        public int Index
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Version
        {
            get
            {
                return _version;
            }
            // Null is stored as an empty string, so Version never returns null once it has been
            // assigned.
            set
            {
                _version = value ?? "";
            }
        }
        public List<BarcodeList> SelectedBarcodes
        {
            get
            {
                return _selectedBarcodes;
            }
            // Replacing the list triggers a memory refresh, but its status is discarded here;
            // SetSelectedBarcodes is the path that checks it and rolls back.
            set
            {
                _selectedBarcodes = value;
                this.RefreshMemory();
            }
        }
        public List<int> BarcodeLength
        {
            get
            {
                return _barcodeLength;
            }
            // BarcodeLengthDisplayChanged fires on every assignment, even of the same list, while
            // edits made inside the list raise nothing.
            set
            {
                _barcodeLength = value;
                if (this.BarcodeLengthDisplayChanged != null)
                {
                    this.BarcodeLengthDisplayChanged(this, EventArgs.Empty);
                }
            }
        }
        public int StringToMatchPosition
        {
            get
            {
                return _stringToMatchPosition;
            }
            // Negative values are ignored rather than rejected: setting -1 leaves the previous
            // position in place.
            set
            {
                if (value >= 0)
                {
                    _stringToMatchPosition = value;
                }
            }
        }
        public List<string> StringToMatch
        {
            get
            {
                return _stringToMatch;
            }
            // As with BarcodeLength, StringToMatchChanged fires only when a list is assigned, not
            // when its elements are edited.
            set
            {
                _stringToMatch = value;
                if (this.StringToMatchChanged != null)
                {
                    this.StringToMatchChanged(this, EventArgs.Empty);
                }
            }
        }
        public int StringToMatchSelection
        {
            get
            {
                return _stringToMatchSelection;
            }
            set 
            {
                _stringToMatchSelection = value;
            }
        }
        public bool PatternMatch
        {
            get
            {
                return _patternMatch;
            }
            set
            {
                _patternMatch = value;
            }
        }
        public int OutputIfMatch
        {
            get
            {
                return _outputIfMatchSelection;
            }
            set
            {
                _outputIfMatchSelection = value;
            }
        }
        public int OutputIfNotMatch
        {
            get
            {
                return _outputIfNotMatchSelection;
            }
            set
            {
                _outputIfNotMatchSelection = value;
            }
        }
        public List<MDFAction> MDFActions
        {
            get 
            {
                return _mdfActions;
            }
        }
        /// <summary>
        /// A rule is valid when it has at least one barcode type and at least one criterion differs
        /// from the constructor defaults. Example: one barcode selected with every other value at
        /// its default gives false, while the same rule with OutputIfNotMatch set to 2 gives true.
        /// Any exception, such as a null StringToMatch list, yields false.
        /// </summary>
        public bool IsValid
        {
            get
            {
                try
                {
                    if (this.SelectedBarcodes == null || this.SelectedBarcodes.Count == 0)
                    {
                        return false;
                    }
                    if (this.CodeLengthSelection != 0)
                    {
                        return true;
                    }
                    if (this.StringToMatch.Any(str => !String.IsNullOrEmpty(str)))
                    {
                        return true;
                    }
                    if (this.StringToMatchSelection != 0)
                    {
                        return true;
                    }
                    if (this.MDFActions.Count > 0)
                    {
                        return true;
                    }
                    if (this.PatternMatch != true)
                    {
                        return true;
                    }
                    if (this.OutputIfMatch != 0)
                    {
                        return true;
                    }
                    if (this.OutputIfNotMatch != 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        public MDFGlobalData GlobalData
        {
            get
            {
                return _globalData;
            }
            set
            {
                _globalData = value;
            }
        }
        public bool IsSavedToLibrary
        {
            get
            {
                return _isSavedToLibrary;
            }
            set
            {
                _isSavedToLibrary = value;
            }
        }
        public int CodeLengthSelection
        {
            get
            {
                return _codeLengthSelection;
            }
            set
            {
                _codeLengthSelection = value;
            }
        }
        public bool IsDuplicateRule
        {
            get
            {
                return (_duplicateRuleIndex != -1);
            }
        }
        public int DuplicateRuleIndex
        {
            get
            {
                return _duplicateRuleIndex;
            }
            set
            {
                _duplicateRuleIndex = value;
            }
        }
        #endregion

        #region Events
        public event EventHandler BarcodeLengthDisplayChanged;
        public event EventHandler StringToMatchChanged;
        #endregion

        /// <summary>
        /// Handlers return a status code rather than void so that RefreshMemory can hand the quota
        /// result back to the method that made the change.
        /// </summary>
        public delegate GlobalEnumerations.MDFReturnCodes MemoryChangedDelegate();
        public event MemoryChangedDelegate MemoryChangedEvent;
        /// <summary>
        /// Starts with three-element length and match-string lists, all zero or empty. The ref
        /// parameter is only read. No MemoryChangedEvent handler exists until a rule set subscribes
        /// one.
        /// </summary>
        public MDFRule(ref MDFGlobalData globalData)
        {
            _barcodeLength = new List<int> { 0, 0, 0 };
            _stringToMatch = new List<string> { "", "", "" };
            _selectedBarcodes = new List<BarcodeList>();
            _globalData = globalData;
        }

        /// <summary>
        /// Actions are deep-copied and the barcode list is copied element by element, but
        /// BarcodeLength and StringToMatch lists are shared with the source, so editing those lists
        /// in place affects both rules. The duplicate index is not copied and keeps its default.
        /// </summary>
        public MDFRule Clone()
        {
            // The copy shares the same global data object and has no MemoryChangedEvent subscriber
            // yet, so none of the assignments below can trigger a quota check.
            var ruleCopy = new MDFRule(ref _globalData);
            foreach (var action in this._mdfActions)
            {
                ruleCopy._mdfActions.Add(action.Clone());
            }
            ruleCopy.BarcodeLength = this.BarcodeLength;
            ruleCopy.CodeLengthSelection = this.CodeLengthSelection;
            // string.Clone returns the same instance, so this is a reference copy; a null Name
            // throws NullReferenceException here.
            ruleCopy.Name = this.Name.Clone() as string;
            foreach (var barCodeType in this.SelectedBarcodes)
            {
                ruleCopy.SelectedBarcodes.Add(barCodeType);
            }
            ruleCopy._stringToMatch = this._stringToMatch;
            ruleCopy.StringToMatchPosition = this.StringToMatchPosition;
            ruleCopy.StringToMatchSelection = this.StringToMatchSelection;
            ruleCopy.PatternMatch = this.PatternMatch;
            ruleCopy.OutputIfMatch = this.OutputIfMatch;
            ruleCopy.OutputIfNotMatch = this.OutputIfNotMatch;
            ruleCopy.Version = this.Version;
            return ruleCopy;
        }
        /// <summary>
        /// Replaces all match criteria in one call, with barcodeTypes becoming BarcodeLength. The
        /// lists are stored by reference, and the two list setters raise their change events. A
        /// negative strToMatchPos leaves the old position. No memory refresh runs, so these
        /// criteria are not quota-checked here.
        /// </summary>
        public void UpdateCriteria(List<int> barcodeTypes, int codeLengthSelection, List<string> stringVals,
            int strToMatchPos, int strToMatchSel, bool patternMatch, int outIfMatch, int notPrtOfMatch)
        {
            this.BarcodeLength = barcodeTypes;
            this.CodeLengthSelection = codeLengthSelection;
            this.StringToMatch = stringVals;
            this.StringToMatchPosition = strToMatchPos;
            this.StringToMatchSelection = strToMatchSel;
            this.PatternMatch = patternMatch;
            this.OutputIfNotMatch = notPrtOfMatch;
            this.OutputIfMatch = outIfMatch;
        }

        /// <summary>
        /// Rebuilds the selection from display names. For each name it takes the first
        /// GlobalData.BarcodeTypes value whose Name matches exactly. Unmatched names are dropped
        /// silently, and a repeated name adds the same entry twice. On TOTAL_MEMORY_EXCEED the
        /// previous selection is restored through the setter, which refreshes memory again, and the
        /// exceed status is still returned.
        /// </summary>
        public GlobalEnumerations.MDFReturnCodes SetSelectedBarcodes(List<string> selectedBarcodes)
        {
            // The snapshot must be taken before Clear, because Clear empties the very list
            // instance the rule holds.
            var previousBarcodeList = new List<BarcodeList>();
            previousBarcodeList.AddRange(this.SelectedBarcodes);
            this._selectedBarcodes.Clear();
            foreach (var barCodeStr in selectedBarcodes)
            {
                foreach (var barCodeTypesKVP in GlobalData.BarcodeTypes)
                {
                    if (barCodeStr.Equals(barCodeTypesKVP.Value.Name))
                    {
                        this.SelectedBarcodes.Add(barCodeTypesKVP.Value);
                        break;
                    }
                }
            }
            var mdfQuotaStatus = this.RefreshMemory();
            if (mdfQuotaStatus == GlobalEnumerations.MDFReturnCodes.TOTAL_MEMORY_EXCEED)
            {
                this.SelectedBarcodes = previousBarcodeList;
            }
            return mdfQuotaStatus;
        }

        #region Barcode Actions

        /// <summary>
        /// Stores a clone, so later changes to the caller's action do not reach the rule. Index is
        /// one-based and taken from the current count: with two actions present, the new one gets
        /// 3. The clone is removed again only on TOTAL_MEMORY_EXCEED; any other status, including
        /// UNKNOWN_ERROR when nothing is subscribed, keeps it.
        /// </summary>
        public GlobalEnumerations.MDFReturnCodes AddAction(MDFAction action)
        {
            var localAction = action.Clone();
            localAction.Index = _mdfActions.Count + 1;
            _mdfActions.Add(localAction);
            var mdfQuotaStatus = this.RefreshMemory();
            if (mdfQuotaStatus == GlobalEnumerations.MDFReturnCodes.TOTAL_MEMORY_EXCEED)
            {
                _mdfActions.Remove(localAction);
            }
            return mdfQuotaStatus;
        }

        /// <summary>
        /// Replaces the action at a zero-based list position, but only if currentAction is found in
        /// the global action library. An unknown action or an out-of-range position returns
        /// UNKNOWN_ERROR with no change. The passed object itself is stored, not a clone, and the
        /// old action is put back if the quota is exceeded.
        /// </summary>
        public GlobalEnumerations.MDFReturnCodes EditAction(int actionIndex, MDFAction currentAction)
        {
            if (actionIndex >= 0 && _mdfActions.Count > actionIndex)
            {
                if (GlobalData.ActionLibrary.GetIndexOf(currentAction, 0) < 0)
                {
                    return GlobalEnumerations.MDFReturnCodes.UNKNOWN_ERROR;
                }
                var backupAction = _mdfActions[actionIndex];
                _mdfActions[actionIndex] = currentAction;
                var mdfQuotaStatus = this.RefreshMemory();
                if (mdfQuotaStatus == GlobalEnumerations.MDFReturnCodes.TOTAL_MEMORY_EXCEED)
                {
                    _mdfActions[actionIndex] = backupAction;
                }
                return mdfQuotaStatus;
            }
            else
            {
                return GlobalEnumerations.MDFReturnCodes.UNKNOWN_ERROR;
            }
        }

        /// <summary>
        /// An out-of-range position is reported as SUCCESS with nothing removed. After a removal
        /// the quota is refreshed but its status is not returned. The Index values of the remaining
        /// actions are left as they were.
        /// </summary>
        public GlobalEnumerations.MDFReturnCodes RemoveAction(int index)
        {
            if (index < 0 || index >= _mdfActions.Count)
            {
                return GlobalEnumerations.MDFReturnCodes.SUCCESS;
            }
            if (_mdfActions.Count <= 0)
            {
                return GlobalEnumerations.MDFReturnCodes.UNKNOWN_ERROR;
            }
            _mdfActions.RemoveAt(index);
            this.RefreshMemory();
            return GlobalEnumerations.MDFReturnCodes.SUCCESS;
        }
        /// <summary>
        /// The position may equal the count, which appends. The action must exist in the global
        /// action library. A clone is inserted, and it is removed again if the quota is exceeded.
        /// An out-of-range position returns SUCCESS with no change, and the inserted clone keeps
        /// whatever Index it already carried.
        /// </summary>
        public GlobalEnumerations.MDFReturnCodes InsertAction(int index, MDFAction actionToInsert)
        {
            if (index >= 0 && index <= _mdfActions.Count)
            {
                if (GlobalData.ActionLibrary.GetIndexOf(actionToInsert, 0) < 0)
                {
                    return GlobalEnumerations.MDFReturnCodes.UNKNOWN_ERROR;
                }
                _mdfActions.Insert(index, actionToInsert.Clone());
                var mdfQuotaStatus = this.RefreshMemory();
                if (mdfQuotaStatus == GlobalEnumerations.MDFReturnCodes.TOTAL_MEMORY_EXCEED)
                {
                    _mdfActions.RemoveAt(index);
                }
                return mdfQuotaStatus;
            }
            else
            {
                return GlobalEnumerations.MDFReturnCodes.SUCCESS;
            }
        }


        #endregion

        /// <summary>
        /// With several subscribers the multicast call returns the last handler's status. With none
        /// it returns UNKNOWN_ERROR, which the callers above do not treat as a reason to roll back.
        /// </summary>
        public GlobalEnumerations.MDFReturnCodes RefreshMemory()
        {
            if (this.MemoryChangedEvent != null)
            {
                return this.MemoryChangedEvent();
            }
            return GlobalEnumerations.MDFReturnCodes.UNKNOWN_ERROR;
        }

        #region IComparable Members

        /// <summary>
        /// Orders by Name using ordinal, case-sensitive comparison, so "B" sorts before "a". Any
        /// argument that is not an MDFRule, including null, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            MDFRule mdfRule = obj as MDFRule;
            if (mdfRule != null)
            {
                return String.Compare(this.Name, mdfRule.Name, StringComparison.Ordinal);
            }
            else
            {
                throw new ArgumentException("object is not a Temperature");
            }

        }

        #endregion
    }
}
