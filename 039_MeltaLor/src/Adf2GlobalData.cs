namespace MeltaLor
{
    using System.Collections.Generic;
    using MeltaLor.Properties;

    /// <summary>
    /// Provides access to data needed when in Nighthawk V6.0 with equipment supporting ADF2 rules
    /// </summary>
    public class Adf2GlobalData: AdfGlobalDataBase, IAdfGlobalData
    {
        /// <summary>
        /// Gets or sets list of applicable preambles in this database set
        /// </summary>
        public AdfPreambles Preambles { get; set; } = new AdfPreambles();

        /// <summary>
        /// Gets or sets preamble memory limit
        /// </summary>
        public double PreambleMemoryPerRuleMax { get; set; } = 40;

        /// <summary>
        /// Gets or sets action compact length memory
        /// </summary>
        public double CompactLengthActionsMemoryPerRuleMax { get; set; } = 120;

        /// <summary>
        /// Gets or sets criteria compact memory
        /// </summary>
        public double CompactLengthCriteriaMemoryPerRuleMax { get; set; } = 120;

        /// <summary>
        /// Gets or sets action full length memory
        /// </summary>
        public double FullLengthActionsMemoryPerRuleMax { get; set; } = 120;

        /// <summary>
        /// Gets or sets criteria full length memory
        /// </summary>
        public double FullLengthCriteriaMemoryPerRuleMax { get; set; } = 120;

        /// <summary>
        /// Gets or sets advanced setting library to this database set
        /// </summary>
        public AdfAdvancedSettingsLibrary AdvancedSettingsLibrary { get; set; } = new AdfAdvancedSettingsLibrary();

        /// <summary>
        /// Gets or sets combo list library to this database set
        /// </summary>
        public AdfComboListLibrary ComboListLibrary { get; set; } = new AdfComboListLibrary();

        /// <summary>
        /// Initializes a new instance of the <see cref="Adf2GlobalData"/> class.
        /// </summary>
        public Adf2GlobalData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Adf2GlobalData"/> class.
        /// </summary>
        /// <param name="BarcodeTypes">Barcode data from the parser</param>
        /// <param name="KeyCodes">Key codes data from the parser</param>
        /// <param name="ActionLibrary">Action library data from the parser</param>
        /// <param name="MaxBarcodeLength">Barcode data from the parser</param>
        /// <param name="TotalMemory">Total memory of this configuration, in kbytes (not currently used).</param>
        /// <param name="ActionMemoryPerRuleMax">Maximum allowable memory per rule for Actions, in Kbytes (not currently used)</param>
        /// <param name="CriteriaMemoryPerRuleMax">Maximum allowable memory per rule for Criteria, in Kbytes (not currently used)</param>
        /// <param name="StringToMatchMaxLen">Maximum allowable character length of the string to match field.  (unsed)</param>
        /// <param name="StringToMatchMaxPosition">Maximum allowable position number of the string to match field.(unsed)</param>
        /// <param name="Version">Nighthawk version number</param>
        /// <param name="Preambles">List of preambles</param>
        /// <param name="AdvancedSettingsLibrary">List of advanced setting</param>
        /// <param name="CriteriaLibrary">List of criteria library</param>
        /// <param name="ComboListLibrary">Combo list library data from the parser</param>
        /// <param name="AdfPremableBuffer">Preamble buffer that mase up the preamble data from the parser</param>
        /// <param name="compactLengthCriteriaMax">Critera buffer that mase up the critera data from the parser</param>
        /// <param name="compactLengthActionMax"> Action buffer that mase up the action data from the parser</param>
        /// <remarks>Memory values are carry over from Prodigy Interactive (unused)</remarks>
        public Adf2GlobalData(Dictionary<int, ADFBarcode> BarcodeTypes, ADFKeyCodes KeyCodes, ADFActionLibrary ActionLibrary, int MaxBarcodeLength, int TotalMemory, int ActionMemoryPerRuleMax, int CriteriaMemoryPerRuleMax, int StringToMatchMaxLen, int StringToMatchMaxPosition, string Version, AdfPreambles Preambles, AdfAdvancedSettingsLibrary AdvancedSettingsLibrary, AdfCriteriaLibrary CriteriaLibrary, AdfComboListLibrary ComboListLibrary,  int AdfPremableBuffer, int compactLengthCriteriaMax, int compactLengthActionMax)
        {
            this.ActionLibrary = ActionLibrary;
            this.BarcodeTypes = BarcodeTypes;
            this.KeyCodes = KeyCodes;
            this.MaxBarcodeLength = MaxBarcodeLength;
            this.TotalMemory = TotalMemory;
            this.ActionMemoryPerRuleMax = ActionMemoryPerRuleMax;
            this.CriteriaMemoryPerRuleMax = CriteriaMemoryPerRuleMax;
            this.IsValid = true;
            // A zero from the parser means no limit was supplied, so both string-to-match limits
            // fall back to 99 rather than blocking every entry.
            this.StringToMatchMaxPosition = StringToMatchMaxPosition == 0 ? 99 : StringToMatchMaxPosition;
            this.StringToMatchMaxLen = StringToMatchMaxLen == 0 ? 99 : StringToMatchMaxLen;
            this.Version = Version;
            this.Preambles = Preambles;
            this.AdvancedSettingsLibrary = AdvancedSettingsLibrary;
            this.CriteriaLibrary = CriteriaLibrary;
            this.ComboListLibrary = ComboListLibrary;
            // The preamble and compact limits come from buffer sizes in the parser data, replacing
            // the defaults of 40 and 120 set on the properties.
            this.PreambleMemoryPerRuleMax = AdfPremableBuffer;
            this.CompactLengthActionsMemoryPerRuleMax = compactLengthActionMax;
            this.CompactLengthCriteriaMemoryPerRuleMax = compactLengthCriteriaMax;
            // Full-length limits reuse the per-rule action and criteria maxima, so the same parser
            // value feeds both the older and the full-length memory properties.
            this.FullLengthActionsMemoryPerRuleMax = ActionMemoryPerRuleMax;
            this.FullLengthCriteriaMemoryPerRuleMax = CriteriaMemoryPerRuleMax;
            // The special character group reads KeyCodes, so it must run after KeyCodes is
            // assigned above or only the fixed 33 control entries would be added.
            this.InitSpecialCharacterGroup();
            this.InitADFRuleSets();
        }

        /// <summary>
        /// Maps rule set numbers 0 to 4 to their display names; Add throws on a duplicate key, so
        /// calling this twice on one instance fails.
        /// </summary>
        private void InitADFRuleSets()
        {
            this.ADFRuleSets.Add(0, MeltaLorRes.Default);
            this.ADFRuleSets.Add(1, MeltaLorRes.AdfRuleset1);
            this.ADFRuleSets.Add(2, MeltaLorRes.AdfRuleset2);
            this.ADFRuleSets.Add(3, MeltaLorRes.AdfRuleset3);
            this.ADFRuleSets.Add(4, MeltaLorRes.AdfRuleset4);            
        }

        /// <summary>
        /// Builds the special key list: values 0 to 32 each get a short name and a long
        /// description, then extra keys come from key code group 65.
        /// </summary>
        private void InitSpecialCharacterGroup()
        {
            SpecialKeys.Add(new ADFActionValue(0, MeltaLorRes.Nul, 0, MeltaLorRes.NullChar, 0));
            SpecialKeys.Add(new ADFActionValue(1, MeltaLorRes.Soh, 0, MeltaLorRes.StartOfHeader, 0));
            SpecialKeys.Add(new ADFActionValue(2, MeltaLorRes.Stx, 0, MeltaLorRes.StartOfText, 0));
            SpecialKeys.Add(new ADFActionValue(3, MeltaLorRes.Etx, 0, MeltaLorRes.EndOfText, 0));
            SpecialKeys.Add(new ADFActionValue(4, MeltaLorRes.Eot, 0, MeltaLorRes.EndOfTransmission, 0));
            SpecialKeys.Add(new ADFActionValue(5, MeltaLorRes.Enq, 0, MeltaLorRes.Enquiry, 0));
            SpecialKeys.Add(new ADFActionValue(6, MeltaLorRes.Ack, 0, MeltaLorRes.Acknowledgement, 0));
            SpecialKeys.Add(new ADFActionValue(7, MeltaLorRes.Bel, 0, MeltaLorRes.Bell, 0));
            SpecialKeys.Add(new ADFActionValue(8, MeltaLorRes.Bs, 0, MeltaLorRes.Backspace, 0));
            SpecialKeys.Add(new ADFActionValue(9, MeltaLorRes.Tab, 0, MeltaLorRes.HorizontalTab, 0));
            SpecialKeys.Add(new ADFActionValue(10, MeltaLorRes.Lf, 0, MeltaLorRes.LineFeed, 0));
            SpecialKeys.Add(new ADFActionValue(11, MeltaLorRes.Vt, 0, MeltaLorRes.VerticalTab, 0));
            SpecialKeys.Add(new ADFActionValue(12, MeltaLorRes.If, 0, MeltaLorRes.FonnFeed, 0));
            SpecialKeys.Add(new ADFActionValue(13, MeltaLorRes.Enter1, 0, MeltaLorRes.Enter, 0));
            SpecialKeys.Add(new ADFActionValue(14, MeltaLorRes.So, 0, MeltaLorRes.SerialInShiftOut, 0));
            SpecialKeys.Add(new ADFActionValue(15, MeltaLorRes.Si, 0, MeltaLorRes.SerialOutShiftOut, 0));
            SpecialKeys.Add(new ADFActionValue(16, MeltaLorRes.Dle, 0, MeltaLorRes.DataLinkEscape, 0));
            SpecialKeys.Add(new ADFActionValue(17, MeltaLorRes.Dc1, 0, MeltaLorRes.XosDeviceControl1, 0));
            SpecialKeys.Add(new ADFActionValue(18, MeltaLorRes.Dc2, 0, MeltaLorRes.DeviceControl2, 0));
            SpecialKeys.Add(new ADFActionValue(19, MeltaLorRes.Dc3, 0, MeltaLorRes.XoffDeviceControl3, 0));
            SpecialKeys.Add(new ADFActionValue(20, MeltaLorRes.Dc4, 0, MeltaLorRes.Dc4DeviceControl4, 0));
            SpecialKeys.Add(new ADFActionValue(21, MeltaLorRes.Nak, 0, MeltaLorRes.NegativeAcknowledgem_Message, 0));
            SpecialKeys.Add(new ADFActionValue(22, MeltaLorRes.Syn, 0, MeltaLorRes.SynchronousIdle, 0));
            SpecialKeys.Add(new ADFActionValue(23, MeltaLorRes.Etb, 0, MeltaLorRes.EndOfTransmissionBlo_Message, 0));
            SpecialKeys.Add(new ADFActionValue(24, MeltaLorRes.Can, 0, MeltaLorRes.Cancel, 0));
            SpecialKeys.Add(new ADFActionValue(25, MeltaLorRes.Em, 0, MeltaLorRes.EndOfMedium, 0));
            SpecialKeys.Add(new ADFActionValue(26, MeltaLorRes.Sub, 0, MeltaLorRes.Substitute, 0));
            SpecialKeys.Add(new ADFActionValue(27, MeltaLorRes.Esc, 0, MeltaLorRes.Escape, 0));
            SpecialKeys.Add(new ADFActionValue(28, MeltaLorRes.Fs, 0, MeltaLorRes.FileSeparator, 0));
            SpecialKeys.Add(new ADFActionValue(29, MeltaLorRes.Gs, 0, MeltaLorRes.GroupSeparator, 0));
            SpecialKeys.Add(new ADFActionValue(30, MeltaLorRes.Rs, 0, MeltaLorRes.RequestToSendIRecord_Message, 0));
            SpecialKeys.Add(new ADFActionValue(31, MeltaLorRes.Us, 0, MeltaLorRes.UmtSeparator, 0));
            SpecialKeys.Add(new ADFActionValue(32, MeltaLorRes.Sp, 0, MeltaLorRes.Space, 0));

            // Without key codes the list holds only the 33 fixed entries for values 0 to 32.
            if (KeyCodes != null)
            {
                // The indexer throws if group 65 is absent from the parsed key codes.
                ADFKeyCodeGroup group = KeyCodes.KeyCodeGroups[65];
                int counter = 0;
                foreach (KeyValuePair<int, ADFKeyCode> item in group.KeyCodes)
                {
                    counter++;
                    // The first 32 entries of the group are skipped and the rest are added. For
                    // example, a group of 40 entries adds entries 33 to 40, each shown as its
                    // description in angle brackets.
                    if (counter > 32)
                    {
                        SpecialKeys.Add(new ADFActionValue((int)item.Value.ADFValue, "<" + item.Value.Description + ">", 0, item.Value.Description, 0));
                    }
                }
            }
        }
    }
}
