using System.Collections.Generic;
using MeltaLor;

namespace NGStatistics
{
    /// <summary>
    /// One attribute read from the statistics definition file, keyed by its id in
    /// StatisticsManager. Values maps a value code to its display text (enum and warning types).
    /// </summary>
    public class StatAttribute
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string GroupID { get; set; }
        public string HGHeading { get; set; }
        public string IDHex { get; set; }
        public string Description { get; set; }
        public string Unit { get; set; }
        public bool IsResettable { get; set; }
        public GlobalEnumerations.StatDataTypes DataType { get; set; }
        public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();
    }
}
