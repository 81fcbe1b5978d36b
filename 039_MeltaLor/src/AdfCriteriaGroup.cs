/*
 * A criteria group with its selectable items and help texts; ADFCriteriaViewModel shows
 * AdfCriteriaItems in its dropdown. HelpDialogTableContent holds a table as a list of rows, each
 * row a list of strings.
 */
using System.Collections.Generic;

namespace MeltaLor
{
    public class AdfCriteriaGroup
    {
        public string GroupId { get; set; } = string.Empty;

        public string TextId { get; set; } = string.Empty;

        public string Name { get; set; } = string.Empty;

        public List<AdfCriteriaItem> AdfCriteriaItems { get; set; } = new List<AdfCriteriaItem>();

        public string HelpDescription { get; set; } = string.Empty;

        public string HelpDialogHeading { get; set; } = string.Empty;

        public string HelpDialogDescription { get; set; } = string.Empty;

        public List<List<string>> HelpDialogTableContent { get; set; } = new List<List<string>>();

    }
}
