/*
 * Holds data for one advanced setting item. String fields default to empty strings and lists to
 * empty lists, along with the combo list of choices the item offers. The advanced settings view
 * model clones these items before filling in values.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class AdfAdvancedSettings
    {

        public string Index { get; set; } = string.Empty;

        public string TextId { get; set; } = string.Empty;

        public string DataType { get; set; } = string.Empty;

        public List<string> SupportedLengths { get; set; } = new List<string>();

        public string Title { get; set; } = string.Empty;

        public  string Value { get; set; } = string.Empty;

        public List<string> ValueList { get; set; } = new List<string>() ;

        public string BarcodeString { get; set; } = string.Empty;

        public string GroupId { get; set; } = string.Empty;

        public string OptionsHelpDialogHeading { get; set; } = string.Empty;
        public string OptionsName { get; set; } = string.Empty;

        public string OptionsHelpDialogDescription { get; set; } = string.Empty;

        public string OptionsHelpDialogHeadingTextId { get; set; } = string.Empty;

        public string OptionsHelpDialogDescriptionTextId { get; set; } = string.Empty;

        public string OptionsValue { get; set; } = string.Empty;

        public string OptionsBarcode { get; set; } =string.Empty;

        public string OptionTitleTextId { get; set; } = string.Empty;

        public string OptionsDataType { get; set; } = string.Empty;

        public string OptionsValueType { get; set; } = string.Empty;

        private List<AdfComboListItem> comboList = new List<AdfComboListItem>();

        public List<AdfComboListItem> ComboList
        {
            get
            {
                return comboList;
            }

            set
            {
                comboList = value;
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow: the clone shares SupportedLengths, ValueList and ComboList
        /// with the original, so changes to those lists through either object show in both.
        /// </summary>
        public AdfAdvancedSettings Clone()
        {
            var clone=(AdfAdvancedSettings) this.MemberwiseClone();

            return clone;
        }
    }
}
