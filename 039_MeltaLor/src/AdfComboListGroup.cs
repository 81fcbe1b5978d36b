/*
 * A named group of combo list items, with its ID and text ID kept as strings.
 */
using System.Collections.Generic;
namespace MeltaLor
{
    public class AdfComboListGroup
    {
        public string GroupId { get; set; } = string.Empty;

        public string TextId { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public List<AdfComboListItem> AdfComboListItems { get; set; } = new List<AdfComboListItem>();
    }
}
