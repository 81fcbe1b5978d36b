/*
 * Plain data holder with four settable string properties, each null until assigned, since the
 * constructor sets nothing.
 */
namespace MeltaLor
{
    public class AdfRuleSetsDetails
    {
        public AdfRuleSetsDetails()
        {
        }

        public string RuleName { get; set; }
        public string RuleSet { get; set; }
        public string CustomRuleName { get; set; }
        public string CriteriaSectionNumber { get; set; }
    }
}
