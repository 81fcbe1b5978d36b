/*
 * Bundles what was found about one card: its technology, its ATR, and optional CSN and PACS data
 * that may be null.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    public class SmartCardTechnologyDetails
    {
        public ContactlessTechnology Technology { get; set; }
        public SmartCardData Atr { get; set; }
        public SmartCardData? Csn { get; set; }
        public SmartCardData? Pacs { get; set; }
    }
}
