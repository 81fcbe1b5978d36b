/*
 * Holds one set of barcode decoding configuration: the constructor takes the tables, limits,
 * version strings and help texts at once, stores them, marks the object valid and fills the
 * special-key list, and callers then mostly read through getters. Several getters return the
 * stored dictionaries and lists themselves rather than copies, so an edit made through one reader
 * is seen by every other holder of this object. Of the decode-time settings, only the increment
 * and the lower range can be changed, and each write raises its matching event. SpecialKeyMap does
 * not touch this state and builds a fresh lookup table on each call.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using NGVendor;
using Resources = MeltaLor.Properties.MeltaLorRes;

namespace MeltaLor
{
    public class MDFGlobalData
    {
        /// <summary>
        /// Every argument is stored as given, with no null or range checks, so a null mdfKeyCodes
        /// is accepted here and only fails later in KeyCodeGroups. Some parameters feed fields with
        /// other names: StringToMatchMaxPosition1 feeds StringToMatchMaxPosition, and
        /// PatternMatchOptions feeds PatternMatchConditions.
        /// </summary>
        public MDFGlobalData(Dictionary<string, BarcodeList> supportedMDFBarcodeList,
           MDFKeyCodes mdfKeyCodes,
            Dictionary<int, MDFCodeLengthCondition> CodeLengthConditions,
            MDFActionLibrary ActionLibrary,
            Dictionary<int, MDFPatternMatchConditions> PatternMatchOptions,
            int MaxBarcodeLength,
            int StringToMatchMaxLen,
            int StringToMatchMaxPosition1,
            string MDFVersion,
            string FSVersion,
            string BBlocksVersion,
            int maxDecodeTime,
            int defDecodeTime,
            Dictionary<int, MDFDecodeTimeRangeValues> decodeTimeRanges,
            string headingDecodeTimeHelp,
            string descDecodeTimeHelp,
            string headingDisacardBCHelp,
            string descDisacardBCHelp,
            string psDialogHeading,
            string psDialogHelpText,
            int maxRulesPerRuleSet,
            Int32 IsAdvSettingsSupported,
            int decodeLength
            )
        {
            _supportedMDFBarcodeList = supportedMDFBarcodeList;
            _mdfKeyCodes = mdfKeyCodes;
            _CodeLengthConditions = CodeLengthConditions;
            _ActionLibrary = ActionLibrary;
            _PatternMatchConditions = PatternMatchOptions;
            _MaxBarcodeLength = MaxBarcodeLength;
            _StringToMatchMaxLength = StringToMatchMaxLen;
            _StringToMatchMaxPosition = StringToMatchMaxPosition1;
            _Version = MDFVersion;
            _maxDecodeTime = maxDecodeTime;
            _decodeTimeDefault = defDecodeTime;
            _decodeTimeDialogHeading = headingDecodeTimeHelp;
            _decodeTimeHelpText = descDecodeTimeHelp;
            _discardBarCodesDialogHeading = headingDisacardBCHelp;
            _discardBarCodesHelpText = descDisacardBCHelp;
            _preferredSymbolDialogHeading = psDialogHeading;
            _preferredSymbolDialogHelpText = psDialogHelpText;
            _maxRulesPerRuleSet = maxRulesPerRuleSet;
            _decodeTimeRanges = decodeTimeRanges;
            // Convert.ToBoolean on an int gives false only for 0, so any other value turns
            // advanced settings on; for example, passing 2 or -1 makes IsAdvSettings return true.
            _IsAdvSettingsSupported = Convert.ToBoolean(IsAdvSettingsSupported);
            _decodeLength = decodeLength;
            _FSVersion = FSVersion;
            _BuildBlksVersion = BBlocksVersion;
     
            // This is set only after all fields are assigned, and nothing else in the class writes
            // _IsValid, so every constructed instance reports true.
            _IsValid = true;
            // The field initializer has already created the empty _SpecialKeys list, so this call
            // appends to it. Only the constructor calls it, so SpecialKeys holds 33 entries once
            // construction ends unless a caller edits the list.
            InitSpecialCharacterGroup();
        }

        /// <summary>
        /// Version, FSVersion and BuildBlksVersion are the only strings with public setters; they
        /// start from the three version arguments and can be overwritten later without raising any
        /// event.
        /// </summary>
        private string _Version;
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        private string _FSVersion;
        public  string FSVersion
        {
            get { return _FSVersion; }
            set { _FSVersion = value; }
        }

        private string _BuildBlksVersion;
        public string BuildBlksVersion
        {
            get { return _BuildBlksVersion; }
            set { _BuildBlksVersion = value; }
        }

        private bool _IsValid;
        public bool IsValid
        {
            get { return _IsValid; }
        }

        /// <summary>
        /// The getter returns the same dictionary the constructor received, so edits made by the
        /// creator or by a reader affect both.
        /// </summary>
        private Dictionary<int, MDFCodeLengthCondition> _CodeLengthConditions;
        public Dictionary<int, MDFCodeLengthCondition> CodeLengthConditions
        {
            get { return _CodeLengthConditions; }
        }

        private int _MaxBarcodeLength;
        public int MaxBarcodeLength
        {
            get { return _MaxBarcodeLength; }
        }

        private int _StringToMatchMaxLength;
        private int _StringToMatchMaxPosition;

        private bool _IsAdvSettingsSupported;

        /// <summary>
        /// This starts empty and nothing in this class adds to it; the getter returns the
        /// dictionary itself, so callers add and edit rule sets in place under int keys they
        /// choose.
        /// </summary>
        private Dictionary<int, MDFRuleSet> _MDFRuleSets = new Dictionary<int, MDFRuleSet>();
        public Dictionary<int, MDFRuleSet> MDFRuleSets
        {
            get { return _MDFRuleSets; }
        }

        /// <summary>
        /// The constructor does not set this, so it holds the enum's zero value until the
        /// MDFGlobalBarcodeSetting setter is used.
        /// </summary>
        private GlobalEnumerations.MDFGlobalNotWithinPatternMatch _MDFGlobalBarcodeSetting;

        Dictionary<string, BarcodeList> _supportedMDFBarcodeList;
        MDFKeyCodes _mdfKeyCodes;
        MDFActionLibrary _ActionLibrary;
        Dictionary<int, MDFPatternMatchConditions> _PatternMatchConditions;
        int _maxRulesPerRuleSet = 10;

        Dictionary<int, MDFDecodeTimeRangeValues> _decodeTimeRanges;
        int _decodeLength = 500;

        public MDFActionLibrary ActionLibrary
        {
            get { return _ActionLibrary; }
        }

        public Dictionary<int, MDFPatternMatchConditions> PatternMatchConditions
        {
            get
            {
                return _PatternMatchConditions;
            }
        }

        public Dictionary<int, MDFDecodeTimeRangeValues> DecodeTimeRanges
        {
            get
            {
                return _decodeTimeRanges;
            }
        }

        /// <summary>
        /// Each read goes through to the MDFKeyCodes object given to the constructor, so groups
        /// added there later appear here; if that object was null, this throws
        /// NullReferenceException.
        /// </summary>
        public Dictionary<int, MDFKeyCodeGroup> KeyCodeGroups
        {
            get
            {
                return _mdfKeyCodes.KeyCodeGroups;
            }
        }

        /// <summary>
        /// Exposes the constructor's supportedMDFBarcodeList, keyed by string, under a different
        /// name.
        /// </summary>
        public Dictionary<string, BarcodeList> BarcodeTypes
        {
            get
            {
                return _supportedMDFBarcodeList;
            }
        }

        /// <summary>
        /// This is separate from KeyCodeGroups: it starts as an empty dictionary and is filled or
        /// replaced only by callers through the setter, and this class never syncs the two.
        /// </summary>
        Dictionary<int, MDFKeyCodeGroup> _MDFKeyCodesLibrary = new Dictionary<int, MDFKeyCodeGroup>();

        public Dictionary<int, MDFKeyCodeGroup> MDFKeyCodesLibrary
        {
            get
            {
                return _MDFKeyCodesLibrary;
            }
            set
            {
                _MDFKeyCodesLibrary = value;
            }
        }
        
        // Put all MDF Special Keys in a list
        List<MDFActionValue> _SpecialKeys = new List<MDFActionValue>();
        /// <summary>
        /// Returns the live list, not a copy, so a caller adding or removing entries changes what
        /// every other reader sees.
        /// </summary>
        public List<MDFActionValue> SpecialKeys
        {
            get
            {
                return _SpecialKeys;
            }
        }

        int _maxDecodeTime = 3000;
        int _decodeTimeDefault = 150;
        /// <summary>
        /// These two are the only decode-time values the constructor does not take, so they start
        /// at 1.0 and 0.1 and change only through their setters.
        /// </summary>
        double _decodeTimeIncrement = 1.0;
        double _decodeTimeLowerRange = 0.1;

        string _decodeTimeHelpText = "Help text goes here";
        string _discardBarCodesHelpText = "Help text goes here";
        string _decodeTimeDialogHeading = "Dialog Heading";
        string _discardBarCodesDialogHeading = "Dialog Heading";

        public int MaxDecodeTime
        {
            get
            {
                return _maxDecodeTime;
            }
        }

        public double DecodeTimeIncrement
        {
            get
            {
                return _decodeTimeIncrement;
            }
            set
            {
                // The value is stored first and the event raised after, so handlers reading
                // DecodeTimeIncrement see the new value. The event fires on every assignment, even
                // one that leaves the value unchanged, and not at all when no handler is attached.
                _decodeTimeIncrement = value;
                if (DecodeTimeIncrementChanged != null)
                {
                    DecodeTimeIncrementChanged(this, EventArgs.Empty);
                }
            }
        }
        public double DecodeTimeLowerRange
        {
            get
            {
                return _decodeTimeLowerRange;
            }
            set
            {
                // This follows the same order as DecodeTimeIncrement: assign, then raise
                // DecodeTimeLowerRangeChanged. Any double is accepted, including zero, a negative
                // value or one above MaxDecodeTime.
                _decodeTimeLowerRange = value;
                if (DecodeTimeLowerRangeChanged != null)
                {
                    DecodeTimeLowerRangeChanged(this, EventArgs.Empty);
                }
            }
        }
        public int DecodeTimeDefault
        {
            get
            {
                return _decodeTimeDefault;
            }
        }

        public string DecodeTimeHelpText
        {
            get
            {
                return _decodeTimeHelpText;
            }
        }


        public string DiscardBarCodesHelpText
        {
            get
            {
                return _discardBarCodesHelpText;
            }
        }

        public string DecodeTimeDialogHeading
        {
            get
            {
                return _decodeTimeDialogHeading;
            }
        }

        public string DiscardBarCodesDialogHeading
        {
            get
            {
                 return _discardBarCodesDialogHeading;
            }
        }

        string _preferredSymbolDialogHeading = "Dialog Heading";
        string _preferredSymbolDialogHelpText = "Help text goes here";
        public string PreferredSymbolDialogDialogHeading
        {
            get
            {
                return _preferredSymbolDialogHeading;
            }
        }

        public string PreferredSymbolDialogHelpText
        {
            get
            {
                return _preferredSymbolDialogHelpText;
            }
        }

        /// <summary>
        /// The constructor does not set this, so it is null until a caller assigns it.
        /// </summary>
        public Dictionary<int, String> StringAtPositionOptions { get; set; }
   
        /// <summary>
        /// Builds a new 66-entry dictionary on every call, so a caller may change its copy freely.
        /// Dictionary.Add throws ArgumentException on a key already present, so any key added here
        /// must stay outside 0 to 32 and 100 to 132.
        /// </summary>
        public Dictionary<int, string> SpecialKeyMap() {
            Dictionary<int, string> dict = new Dictionary<int, string>();
            dict.Add(0X0, Resources.NulNullChar);
            dict.Add(1, Resources.SohStartOfHeader);
            dict.Add(2, Resources.StxStartOfText);
            dict.Add(3, Resources.EtxEndOfText);
            dict.Add(4, Resources.EotEndOfTransmission);
            dict.Add(5, Resources.EnqEnquiry);
            dict.Add(6, Resources.AckAcknowledgement);
            dict.Add(7, Resources.BelBell);
            dict.Add(8, Resources.BsBackspace);
            dict.Add(9, Resources.TabHorizontalTab);
            dict.Add(10, Resources.LfLineFeed);
            dict.Add(11, Resources.VtVerticalTab);
            dict.Add(12, Resources.IfFonnFeed);
            dict.Add(13, Resources.Enter);
            dict.Add(14, Resources.SoSerialInShiftOut);
            dict.Add(15, Resources.SiSerialOutShiftOut);
            dict.Add(16, Resources.DleDataLinkEscape);
            dict.Add(17, Resources.Dc1XosDeviceControl1);
            dict.Add(18, Resources.Dc2DeviceControl2);
            dict.Add(19, Resources.Dc3XoffDeviceControl_Message);
            dict.Add(20, Resources.Dc4DeviceControl4);
            dict.Add(21, Resources.NakNegativeAcknowled_Message);
            dict.Add(22, Resources.SynchronousIdle);
            dict.Add(23, Resources.EtbEndOfTransmission_Message);
            dict.Add(24, Resources.CanCancel);
            dict.Add(25, Resources.EmEndOfMedium);
            dict.Add(26, Resources.Substitute);
            dict.Add(27, Resources.Escape);
            dict.Add(28, Resources.FsFileSeparator);
            dict.Add(29, Resources.GsGroupSeparator);
            dict.Add(30, Resources.RsRequestToSendIReco_Message);
            dict.Add(31, Resources.UsUmtSeparator);
            dict.Add(32, Resources.SpSpace);

            // This second series is offset by 100 from the first and keeps the same order, so 100
            // pairs with 0, 109 with 9 and 132 with 32.
            dict.Add(100, Resources.Nul);
            dict.Add(101, Resources.Soh);
            dict.Add(102, Resources.Stx);
            dict.Add(103, Resources.Etx);
            dict.Add(104, Resources.Eot);
            dict.Add(105, Resources.Enq);
            dict.Add(106, Resources.Ack);
            dict.Add(107, Resources.Bel);
            dict.Add(108, Resources.Bs);
            dict.Add(109, Resources.Tab);
            dict.Add(110, Resources.Lf);
            dict.Add(111, Resources.Vt);
            dict.Add(112, Resources.If);
            dict.Add(113, Resources.Enter1);
            dict.Add(114, Resources.So);
            dict.Add(115, Resources.Si);
            dict.Add(116, Resources.Dle);
            dict.Add(117, Resources.Dc1);
            dict.Add(118, Resources.Dc2);
            dict.Add(119, Resources.Dc3);
            dict.Add(120, Resources.Dc4);
            dict.Add(121, Resources.Nak);
            dict.Add(122, Resources.Syn);
            dict.Add(123, Resources.Etb);
            dict.Add(124, Resources.Can);
            dict.Add(125, Resources.Em);
            dict.Add(126, Resources.Sub);
            dict.Add(127, Resources.Esc);
            dict.Add(128, Resources.Fs);
            dict.Add(129, Resources.Gs);
            dict.Add(130, Resources.Rs);
            dict.Add(131, Resources.Us);
            dict.Add(132, Resources.Sp);

            return dict;
        }

        /// <summary>
        /// Appends 33 MDFActionValue entries whose first argument runs from 0 to 32 in ascending
        /// order, with zeros in the third and fifth arguments. The second argument is the same
        /// resource string that SpecialKeyMap puts under that number plus 100; for example, 9 pairs
        /// with Resources.Tab, which is at key 109. The list is not cleared first, so a second call
        /// would append a duplicate set.
        /// </summary>
        private void InitSpecialCharacterGroup()
        {
            _SpecialKeys.Add(new MDFActionValue(0X0, Resources.Nul, 0, Resources.NullChar, 0));
            _SpecialKeys.Add(new MDFActionValue(1, Resources.Soh, 0, Resources.StartOfHeader, 0));
            _SpecialKeys.Add(new MDFActionValue(2, Resources.Stx, 0, Resources.StartOfText, 0));
            _SpecialKeys.Add(new MDFActionValue(3, Resources.Etx, 0, Resources.EndOfText, 0));
            _SpecialKeys.Add(new MDFActionValue(4, Resources.Eot, 0, Resources.EndOfTransmission, 0));
            _SpecialKeys.Add(new MDFActionValue(5, Resources.Enq, 0, Resources.Enquiry, 0));
            _SpecialKeys.Add(new MDFActionValue(6, Resources.Ack, 0, Resources.Acknowledgement, 0));
            _SpecialKeys.Add(new MDFActionValue(7, Resources.Bel, 0, Resources.Bell, 0));
            _SpecialKeys.Add(new MDFActionValue(8, Resources.Bs, 0, Resources.Backspace, 0));
            _SpecialKeys.Add(new MDFActionValue(9, Resources.Tab, 0, Resources.HorizontalTab, 0));
            _SpecialKeys.Add(new MDFActionValue(10, Resources.Lf, 0, Resources.LineFeed, 0));
            _SpecialKeys.Add(new MDFActionValue(11, Resources.Vt, 0, Resources.VerticalTab, 0));
            _SpecialKeys.Add(new MDFActionValue(12, Resources.If, 0, Resources.FonnFeed, 0));
            _SpecialKeys.Add(new MDFActionValue(13, Resources.Enter1, 0, Resources.Enter, 0));
            _SpecialKeys.Add(new MDFActionValue(14, Resources.So, 0, Resources.SerialInShiftOut, 0));
            _SpecialKeys.Add(new MDFActionValue(15, Resources.Si, 0, Resources.SerialOutShiftOut, 0));
            _SpecialKeys.Add(new MDFActionValue(16, Resources.Dle, 0, Resources.DataLinkEscape, 0));
            _SpecialKeys.Add(new MDFActionValue(17, Resources.Dc1, 0, Resources.XosDeviceControl1, 0));
            _SpecialKeys.Add(new MDFActionValue(18, Resources.Dc2, 0, Resources.DeviceControl2, 0));
            _SpecialKeys.Add(new MDFActionValue(19, Resources.Dc3, 0, Resources.XoffDeviceControl3, 0));
            _SpecialKeys.Add(new MDFActionValue(20, Resources.Dc4, 0, Resources.DeviceControl4, 0));
            _SpecialKeys.Add(new MDFActionValue(21, Resources.Nak, 0, Resources.NegativeAcknowledgem_Message, 0));
            _SpecialKeys.Add(new MDFActionValue(22, Resources.Syn, 0, Resources.SynchronousIdle, 0));
            _SpecialKeys.Add(new MDFActionValue(23, Resources.Etb, 0, Resources.EndOfTransmissionBlo_Message, 0));
            _SpecialKeys.Add(new MDFActionValue(24, Resources.Can, 0, Resources.Cancel, 0));
            _SpecialKeys.Add(new MDFActionValue(25, Resources.Em, 0, Resources.EndOfMedium, 0));
            _SpecialKeys.Add(new MDFActionValue(26, Resources.Sub, 0, Resources.Substitute, 0));
            _SpecialKeys.Add(new MDFActionValue(27, Resources.Esc, 0, Resources.Escape, 0));
            _SpecialKeys.Add(new MDFActionValue(28, Resources.Fs, 0, Resources.FileSeparator, 0));
            _SpecialKeys.Add(new MDFActionValue(29, Resources.Gs, 0, Resources.GroupSeparator, 0));
            _SpecialKeys.Add(new MDFActionValue(30, Resources.Rs, 0, Resources.RequestToSendIRecord_Message, 0));
            _SpecialKeys.Add(new MDFActionValue(31, Resources.Us, 0, Resources.UmtSeparator, 0));
            _SpecialKeys.Add(new MDFActionValue(32, Resources.Sp, 0, Resources.Space, 0));
        }

        public int StringToMatchMaxLength
        {
            get { return _StringToMatchMaxLength; }
        }

        public int StringToMatchMaxPosition
        {
            get { return _StringToMatchMaxPosition; }
        }

        //
        // The max number of MDF actions for any given parent action
        //
        public int MaxRulesPerRuleSet
        {
            get { return _maxRulesPerRuleSet; }
        }

        /// <summary>
        /// The value is fixed at construction from the int flag and cannot be changed afterwards.
        /// </summary>
        public bool IsAdvSettings
        {
            get { return _IsAdvSettingsSupported; }
        }

        public GlobalEnumerations.MDFGlobalNotWithinPatternMatch MDFGlobalBarcodeSetting
        {
            get { return _MDFGlobalBarcodeSetting; }
            set { _MDFGlobalBarcodeSetting = value; }
        }

        /// <summary>
        /// Only the matching property setters raise these events, with this object as sender and
        /// EventArgs.Empty as the arguments. The constructor raises neither, so handlers attached
        /// after construction miss nothing.
        /// </summary>
        public event EventHandler DecodeTimeIncrementChanged;
        public event EventHandler DecodeTimeLowerRangeChanged;

        public int DecodeLength
        {
            get
            {
                return _decodeLength;
            }
        }
    }
}
