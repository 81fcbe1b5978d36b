/*
 * Holds six preamble text parts as settable strings with no logic; the empty constructor leaves
 * each one null.
 */
namespace MeltaLor
{
    public class AdfPreambles
    {
        public AdfPreambles()
        {
        }

        public string PreambleStart { get; set; }
        public string PreambleAdfVersion { get; set; }
        public string CriteriaBlock { get; set; }
        public string CriteriaBlockValue { get; set; }
        public string PreambleByteLength { get; set; }
        public string PreambleEnd { get; set; }
    }
}
