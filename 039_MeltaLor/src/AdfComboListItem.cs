/*
 * One selectable entry of a combo list; the advanced settings view model matches stored character
 * set values against Value and saves Value back to the rule.
 */
namespace MeltaLor
{
    public class AdfComboListItem
    {
        //This properties values wil be populated from combolist.xml
        public string Index { get; set; } = string.Empty;

        public string IndexForUI { get; set; } = string.Empty;

        public string GroupId { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public string TextId { get; set; } = string.Empty;

        public string DescriptionTextId { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;
    }
}
