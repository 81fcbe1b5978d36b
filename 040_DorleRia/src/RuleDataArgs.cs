/*
 * Carries a rule id and a link id through an event, set once in the constructor and read back
 * through RuleID and LinkID.
 */
using System;

namespace DorleRia
{
    public class RuleDataArgs:EventArgs
    {

        private int _rule_link;
        private int _rule_id;

        public RuleDataArgs(int rule_id, int rule_link)
        {
            _rule_link = rule_link;
            _rule_id = rule_id;
        }

        public int LinkID()
        {
            return _rule_link;
        }

        public int RuleID()
        {
            return _rule_id;
        }
    }
}
