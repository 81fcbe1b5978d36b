/*
 * Holds settable strings describing one statistic: group identifier, category name, item
 * identifier, header, description and unit.
 */
namespace MeltaLor
{
    public class StatDefinitionItem
    {
        public string GroupID { get; set; }
        public string Header { get; set; }
        public string Description { get; set; }
        public string ItemUnit { get; set; }
        public string CategoryName { get; set; }
        public string ItemID { get; set; }
    }
}
