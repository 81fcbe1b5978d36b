/*
 * Builds the ADF version of the global data. The full constructor stores the barcode types, key
 * codes, libraries, memory limits and version. It then fills the special key list, the extended
 * key list and the rule set table. The parameterless constructor fills only the two key lists.
 * Preamble memory is fixed at zero, and the compact and full length limits forward to the same two
 * base properties.
 */
using System;
using System.Collections.Generic;
using Res = MeltaLor.Properties.MeltaLorRes;

namespace MeltaLor
{
    /// <summary>
    /// Holds the global ADF data: barcode types, key codes, libraries, memory limits,
    /// the special and extended character tables and the built-in rule sets.
    /// </summary>
    public class ADFGlobalData : AdfGlobalDataBase, IAdfGlobalData
    {
        /// <summary>
        /// Replaces a zero string-to-match length or position.
        /// </summary>
        private const int DefaultStringToMatchLimit = 99;
        /// <summary>
        /// Key code group whose entries past the first StandardControlCharacterCount are appended
        /// to the special key list.
        /// </summary>
        private const int SpecialKeyGroupID = 65;
        private const int StandardControlCharacterCount = 32;

        // ADF rules carry no preambles and no compact length: no preamble memory, no advanced
        // settings or combo lists, and both rule lengths keep the per-rule limits.
        public AdfPreambles Preambles { get; set; } = new AdfPreambles();
        public double PreambleMemoryPerRuleMax { get; set; } = 0;
        /// <summary>
        /// The compact and full length accessors share the two base limits, so setting
        /// CompactLengthActionsMemoryPerRuleMax to 50 also makes FullLengthActionsMemoryPerRuleMax
        /// read 50; the criteria pair behaves the same way.
        /// </summary>
        public double CompactLengthActionsMemoryPerRuleMax { get => ActionMemoryPerRuleMax; set => ActionMemoryPerRuleMax = value; }
        public double CompactLengthCriteriaMemoryPerRuleMax { get => CriteriaMemoryPerRuleMax; set => CriteriaMemoryPerRuleMax = value; }
        public double FullLengthActionsMemoryPerRuleMax { get => ActionMemoryPerRuleMax; set => ActionMemoryPerRuleMax = value; }
        public double FullLengthCriteriaMemoryPerRuleMax { get => CriteriaMemoryPerRuleMax; set => CriteriaMemoryPerRuleMax = value; }
        public AdfAdvancedSettingsLibrary AdvancedSettingsLibrary { get; set; } = new AdfAdvancedSettingsLibrary();
        public AdfComboListLibrary ComboListLibrary { get; set; } = new AdfComboListLibrary();

        /// <summary>
        /// Leaves KeyCodes, limits, libraries and IsValid as the base class sets them and adds no
        /// rule sets; the special key list gets the group entries only if KeyCodes is already
        /// non-null.
        /// </summary>
        public ADFGlobalData()
        {
            InitSpecialCharacterGroup();
            InitExtendedCharacterGroup();
        }

        public ADFGlobalData(Dictionary<int, ADFBarcode> BarcodeTypes, ADFKeyCodes KeyCodes, ADFActionLibrary ActionLibrary,
            int MaxBarcodeLength, int TotalMemory, int ActionMemoryPerRuleMax, int CriteriaMemoryPerRuleMax,
            int StringToMatchMaxLen, int StringToMatchMaxPosition, System.String Version, AdfCriteriaLibrary CriteriaLibrary)
        {
            // KeyCodes must be assigned before InitSpecialCharacterGroup runs below, because that
            // method reads the special group from it.
            this.ActionLibrary = ActionLibrary;
            this.BarcodeTypes = BarcodeTypes;
            this.KeyCodes = KeyCodes;
            this.MaxBarcodeLength = MaxBarcodeLength;
            this.TotalMemory = TotalMemory;
            this.ActionMemoryPerRuleMax = ActionMemoryPerRuleMax;
            this.CriteriaMemoryPerRuleMax = CriteriaMemoryPerRuleMax;
            // Only this constructor marks the data valid.
            IsValid = true;
            // A zero limit is replaced by DefaultStringToMatchLimit: a position of 0 is stored as
            // 99 and 40 is kept, while negative values pass through unchanged.
            this.StringToMatchMaxPosition = StringToMatchMaxPosition == 0 ? DefaultStringToMatchLimit : StringToMatchMaxPosition;
            this.StringToMatchMaxLen = StringToMatchMaxLen == 0 ? DefaultStringToMatchLimit : StringToMatchMaxLen;
            this.Version = Version;
            this.CriteriaLibrary = CriteriaLibrary;
            InitSpecialCharacterGroup();
            InitExtendedCharacterGroup();
            InitADFRuleSets();
        }

        /// <summary>
        /// Fills the rule set table with keys 0 to 4, key 0 holding the default rule set resource;
        /// only the full constructor calls it.
        /// </summary>
        private void InitADFRuleSets()
        {
            ADFRuleSets.Add(0, Res.Default);
            ADFRuleSets.Add(1, Res.AdfRuleset1);
            ADFRuleSets.Add(2, Res.AdfRuleset2);
            ADFRuleSets.Add(3, Res.AdfRuleset3);
            ADFRuleSets.Add(4, Res.AdfRuleset4);
        }

        /// <summary>
        /// Both helpers build an ADFActionValue from the value, name and description, with the two
        /// other arguments fixed at zero.
        /// </summary>
        private void AddSpecialKey(int value, System.String name, System.String description)
        {
            SpecialKeys.Add(new ADFActionValue(value, name, 0, description, 0));
        }

        private void AddExtendedKey(int value, System.String name, System.String description)
        {
            ExtendedKeys.Add(new ADFActionValue(value, name, 0, description, 0));
        }

        /// <summary>
        /// Fills the special key list with the ASCII control characters and space,
        /// followed by the keys of the special key code group beyond its first 32 entries.
        /// </summary>
        private void InitSpecialCharacterGroup()
        {
            // The fixed part covers values 0 to 32 in order, each with a short name and a longer
            // description from resources.
            AddSpecialKey(0, Res.Nul, Res.NullChar);
            AddSpecialKey(1, Res.Soh, Res.StartOfHeader);
            AddSpecialKey(2, Res.Stx, Res.StartOfText);
            AddSpecialKey(3, Res.Etx, Res.EndOfText);
            AddSpecialKey(4, Res.Eot, Res.EndOfTransmission);
            AddSpecialKey(5, Res.Enq, Res.Enquiry);
            AddSpecialKey(6, Res.Ack, Res.Acknowledgement);
            AddSpecialKey(7, Res.Bel, Res.Bell);
            AddSpecialKey(8, Res.Bs, Res.Backspace);
            AddSpecialKey(9, Res.Tab, Res.HorizontalTab);
            AddSpecialKey(10, Res.Lf, Res.LineFeed);
            AddSpecialKey(11, Res.Vt, Res.VerticalTab);
            AddSpecialKey(12, Res.If, Res.FonnFeed);
            AddSpecialKey(13, Res.Enter1, Res.Enter);
            AddSpecialKey(14, Res.So, Res.SerialInShiftOut);
            AddSpecialKey(15, Res.Si, Res.SerialOutShiftOut);
            AddSpecialKey(16, Res.Dle, Res.DataLinkEscape);
            AddSpecialKey(17, Res.Dc1, Res.XosDeviceControl1);
            AddSpecialKey(18, Res.Dc2, Res.DeviceControl2);
            AddSpecialKey(19, Res.Dc3, Res.XoffDeviceControl3);
            AddSpecialKey(20, Res.Dc4, Res.Dc4DeviceControl4);
            AddSpecialKey(21, Res.Nak, Res.NegativeAcknowledgem_Message);
            AddSpecialKey(22, Res.Syn, Res.SynchronousIdle);
            AddSpecialKey(23, Res.Etb, Res.EndOfTransmissionBlo_Message);
            AddSpecialKey(24, Res.Can, Res.Cancel);
            AddSpecialKey(25, Res.Em, Res.EndOfMedium);
            AddSpecialKey(26, Res.Sub, Res.Substitute);
            AddSpecialKey(27, Res.Esc, Res.Escape);
            AddSpecialKey(28, Res.Fs, Res.FileSeparator);
            AddSpecialKey(29, Res.Gs, Res.GroupSeparator);
            AddSpecialKey(30, Res.Rs, Res.RequestToSendIRecord_Message);
            AddSpecialKey(31, Res.Us, Res.UmtSeparator);
            AddSpecialKey(32, Res.Sp, Res.Space);

            // With a null KeyCodes the list stops at the 33 fixed entries.
            if (KeyCodes == null)
            {
                return;
            }

            // The indexer throws KeyNotFoundException when KeyCodes has no group 65, so any
            // KeyCodes given to the constructor must contain that group.
            ADFKeyCodeGroup specialGroup = KeyCodes.KeyCodeGroups[SpecialKeyGroupID];
            int position = 0;
            // position counts entries in the dictionary's enumeration order, so entries 1 to 32
            // are skipped and the 33rd entry onward is added.
            foreach (KeyValuePair<int, ADFKeyCode> entry in specialGroup.KeyCodes)
            {
                position++;
                if (position <= StandardControlCharacterCount)
                {
                    continue;
                }
                System.String description = entry.Value.Description;
                // The cast keeps the low 16 bits of ADFValue, so 70000 becomes 4464; the name is
                // the description in angle brackets, so a description X gives the name <X>.
                AddSpecialKey((ushort)entry.Value.ADFValue, "<" + description + ">", description);
            }
        }

        /// <summary>
        /// Fills the extended key list with the characters from 127 upwards.
        /// </summary>
        private void InitExtendedCharacterGroup()
        {
            // Values run from 127 to 160 and then jump to 173, so 161 to 172 get no entry; slots
            // 129, 141, 143, 144 and 157 use the shared unused text as both name and description.
            AddExtendedKey(127, Res.E_127, Res.E_127);
            AddExtendedKey(128, Res.E_128, Res.E_128_Desc);
            AddExtendedKey(129, Res.E_Unused, Res.E_Unused);
            AddExtendedKey(130, Res.E_130, Res.E_130_Desc);
            AddExtendedKey(131, Res.E_131, Res.E_131_Desc);
            AddExtendedKey(132, Res.E_132, Res.E_132_Desc);
            AddExtendedKey(133, Res.E_133, Res.E_133_Desc);
            AddExtendedKey(134, Res.E_134, Res.E_134_Desc);
            AddExtendedKey(135, Res.E_135, Res.E_135_Desc);
            AddExtendedKey(136, Res.E_136, Res.E_136_Desc);
            AddExtendedKey(137, Res.E_137, Res.E_137_Desc);
            AddExtendedKey(138, Res.E_138, Res.E_138_Desc);
            AddExtendedKey(139, Res.E_139, Res.E_139_Desc);
            AddExtendedKey(140, Res.E_140, Res.E_140_Desc);
            AddExtendedKey(141, Res.E_Unused, Res.E_Unused);
            AddExtendedKey(142, Res.E_142, Res.E_142_Desc);
            AddExtendedKey(143, Res.E_Unused, Res.E_Unused);
            AddExtendedKey(144, Res.E_Unused, Res.E_Unused);
            AddExtendedKey(145, Res.E_145, Res.E_145_Desc);
            AddExtendedKey(146, Res.E_146, Res.E_146_Desc);
            AddExtendedKey(147, Res.E_147, Res.E_147_Desc);
            AddExtendedKey(148, Res.E_148, Res.E_148_Desc);
            AddExtendedKey(149, Res.E_149, Res.E_149_Desc);
            AddExtendedKey(150, Res.E_150, Res.E_150_Desc);
            AddExtendedKey(151, Res.E_151, Res.E_151_Desc);
            AddExtendedKey(152, Res.E_152, Res.E_152_Desc);
            AddExtendedKey(153, Res.E_153, Res.E_153_Desc);
            AddExtendedKey(154, Res.E_154, Res.E_154_Desc);
            AddExtendedKey(155, Res.E_155, Res.E_155_Desc);
            AddExtendedKey(156, Res.E_156, Res.E_156_Desc);
            AddExtendedKey(157, Res.E_Unused, Res.E_Unused);
            AddExtendedKey(158, Res.E_158, Res.E_158_Desc);
            AddExtendedKey(159, Res.E_159, Res.E_159_Desc);
            AddExtendedKey(160, Res.E_160, Res.E_160_Desc);
            AddExtendedKey(173, Res.E_173, Res.E_173_Desc);
        }
    }
}
