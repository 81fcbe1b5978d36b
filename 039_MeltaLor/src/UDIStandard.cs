using System;
using System.Collections.Generic;
using System.Linq;

namespace MeltaLor
{
    /// <summary>
    /// A UDI parsing standard (GS1, HIBCC, ICCBBA, blood bag, GS1 Digital Link ...) with the
    /// fields it outputs (DataSet) and the fields it outputs by default (DefaultFields).
    /// </summary>
    public class UDIStandard
    {
        private bool isEnabled;
        private readonly bool isDefault;

        public event EventHandler IsEnabledChanged;

        /// <param name="isDefault">Whether the standard is default when the global data has no
        /// standard to compare it with.</param>
        public UDIStandard(bool isEnabled, bool isDefault, string name, string displayName, string attributeID,
            int index, int groupIndex, string groupName, List<UDIParsingField> dataSet, List<UDIParsingField> defaultFields)
        {
            this.isEnabled = isEnabled;
            this.isDefault = isDefault;
            Name = name;
            DisplayName = displayName;
            AttributeID = attributeID;
            Index = index;
            GroupIndex = groupIndex;
            GroupName = groupName;
            DataSet = dataSet ?? new List<UDIParsingField>();
            DefaultFields = defaultFields ?? new List<UDIParsingField>();
        }

        public string Name { get; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Id of the scanner attribute holding the standard's parsing rule.
        /// </summary>
        public string AttributeID { get; }
        public int Index { get; }
        public int GroupIndex { get; }
        public string GroupName { get; }
        public List<UDIParsingField> DataSet { get; set; }
        public List<UDIParsingField> DefaultFields { get; }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    IsEnabledChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// True while the standard outputs nothing of its own choice: no fields, or the same
        /// fields, in the same order, as the standard of the global data. The digital link mode
        /// is given for GS1 Digital Link; its default fields are the same in every mode.
        /// </summary>
        public bool IsDefault(IUDIParsingGlobalData globalData, int digitalLinkMode = 0)
        {
            if (!DataSet.Any())
                return true;
            UDIStandard global = globalData == null ? null
                : globalData.UDIStandards.FirstOrDefault(o => o.AttributeID == AttributeID && o.Index == Index);
            if (global == null)
                return isDefault;
            return DataSet.Select(o => o.FieldValue).SequenceEqual(global.DefaultFields.Select(o => o.FieldValue));
        }

        /// <summary>
        /// Disables the standard and drops the fields chosen for it.
        /// </summary>
        public void ResetUdiStandard()
        {
            DataSet = new List<UDIParsingField>();
            IsEnabled = false;
        }

        /// <summary>
        /// Removes the field at ruleIndex of the data set; false when there is none.
        /// </summary>
        public bool RemoveRule(int ruleIndex)
        {
            UDIParsingField field = DataSet.FirstOrDefault(o => o.Index == ruleIndex);
            return field != null && DataSet.Remove(field);
        }
    }
}
