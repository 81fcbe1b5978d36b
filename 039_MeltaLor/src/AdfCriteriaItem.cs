/*
 * One criteria choice, with its display data and its current selection: a single CurrentValue for
 * code length, or CurrentValueList for the multi-select character set. Clone gives a copy that
 * owns its CurrentValueList, so changing one item's selected values leaves the other item
 * unchanged.
 */
using System;
using System.Collections.Generic;

namespace MeltaLor
{
    public class AdfCriteriaItem
    {
        public AdfCriteriaItem Clone()
        {
            var cloned = (AdfCriteriaItem)this.MemberwiseClone();
            // MemberwiseClone alone would share the list; copying the ints into a new list
            // separates the two. SupportedLengths is still shared between original and copy.
            cloned.CurrentValueList = new List<int>();
            foreach (int value in this.CurrentValueList)
            {
                cloned.CurrentValueList.Add(value);
            }
            return cloned;
        }
        public string Index { get; set; } = string.Empty;

        public string TextId { get; set; } = string.Empty;

        public List<string> SupportedLengths { get; set; } = new List<string>();

        public string Title { get; set; } = string.Empty;

        public string CustomRuleSetName { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;

        public string BarcodeString { get; set; } = string.Empty;

        public string BarcodeValuePrefix { get; set; } = string.Empty;

        public string HostModeMap { get; set; } = string.Empty;

        public string GroupId { get; set; } = string.Empty;

        //Used by code length criteria
        public int CurrentValue { get; set; } = -1;

        //Used by character set criteria, as character set allows multiple selection(max 16)
        public List<int> CurrentValueList { get; set; } = new List<int>();

        public string StringToMatch { get; set; } = string.Empty;

        public string StringToMatchDisplayValue { get; set; } = string.Empty;
    }
}
