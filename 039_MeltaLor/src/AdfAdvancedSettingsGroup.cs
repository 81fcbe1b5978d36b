/*
 * A named group of advanced setting items, with help dialog heading and description texts and
 * their text IDs; the view model reads groups 100, 200 and 300.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class AdfAdvancedSettingsGroup
    {
        public string GroupId { get; set; } = string.Empty;

        public string TextId { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public List<AdfAdvancedSettings> AdfAdvancedSettingsItems { get; set; } = new List<AdfAdvancedSettings>();

        public string HelpDialogHeading { get; set; } = string.Empty;

        public string HelpDialogDescription { get; set; } = string.Empty;

        public string HelpDialogHeadingTextId { get; set; } = string.Empty;

        public string HelpDialogDescriptionTextId { get; set; } = string.Empty;
    }
}
