/*
 * Declares the contract for shared ADF data: key codes, barcode types, per-rule memory limits,
 * rule sets, and the action, criteria, preamble, combo-list and advanced-settings libraries. It
 * declares only properties, so how the state is filled and kept depends on the implementing class.
 * IAdfRule exposes an instance through its GlobalData property.
 */
using System;
using System.Collections.Generic;

namespace MeltaLor
{
    public interface IAdfGlobalData
    {
        ADFKeyCodes KeyCodes { get; set; }
        string AppendATabAdfBuffer { get; set; }
        string AppendAnEnterAdfBuffer { get; set; }
        int TotalMemory { get; set; }
        double TotalAdfMemoryLeft { get; set; }
        List<ADFActionValue> SpecialKeys { get; set; }
        Dictionary<int, ADFBarcode> BarcodeTypes { get; set; }

        /// <summary>
        /// Unlike ADFKeyCodesLibrary, which has the same dictionary type, this has only a getter,
        /// so callers can't replace it through the interface, though the dictionary's contents can
        /// still change.
        /// </summary>
        Dictionary<int, ADFKeyCodeGroup> KeyCodeGroups
        {
            get;
        }

        int MaxBarcodeLength { get; set; }
        /// <summary>
        /// Per-rule maximums for each memory section, as doubles; compact-length and full-length
        /// pairs for actions and criteria follow.
        /// </summary>
        double ActionMemoryPerRuleMax { get; set; }
        double CriteriaMemoryPerRuleMax { get; set; }
        double PreambleMemoryPerRuleMax { get; set; }
        double CompactLengthActionsMemoryPerRuleMax { get; set; }
        double CompactLengthCriteriaMemoryPerRuleMax { get; set; }
        double FullLengthActionsMemoryPerRuleMax { get; set; }
        double FullLengthCriteriaMemoryPerRuleMax { get; set; }
        bool IsValid { get; set; }
        int StringToMatchMaxLen { get; set; }
        int StringToMatchMaxPosition { get; set; }
        Dictionary<int, string> ADFRuleSets { get; set; }
        string Version { get; set; }
        ADFActionLibrary ActionLibrary { get; set; }
        Dictionary<string, string> ADFActionBarcodeDictionary { get; set; }
        Dictionary<string, string> CodeTypeBarcodeDictionary { get; set; }
        Dictionary<int, ADFKeyCodeGroup> ADFKeyCodesLibrary { get; set; }
        AdfComboListLibrary ComboListLibrary { get; set; }
        AdfPreambles Preambles { get; set; }
        AdfAdvancedSettingsLibrary AdvancedSettingsLibrary { get; set; }
        AdfCriteriaLibrary CriteriaLibrary { get; set; }
    }
}
