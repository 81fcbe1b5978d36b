/*
 * Extends an OID below the keyboard wedge branch through nested builders. Each Add method passes
 * its own built string as the parent of the next level, so the chain grows by one dot-joined
 * segment per step.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Oid
{
    internal class KeyboardWedgeBranch : BaseOidBuilder
    {
        private const string General = "1";

        public KeyboardWedgeBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
        {
        }

        public GeneralBranch AddGeneralBranch()
        {
            return new GeneralBranch(Build(), General);
        }

        public class GeneralBranch : BaseOidBuilder
        {
            /// <summary>
            /// This constant holds two segments, so this step appends ".11.0" rather than a single
            /// number.
            /// </summary>
            private const string TechOrder = "11.0";

            public GeneralBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
            {
            }

            public TechOrderBranch AddTechOrderBranch()
            {
                return new TechOrderBranch(Build(), TechOrder);
            }

            public class TechOrderBranch : BaseOidBuilder
            {
                public TechOrderBranch(string parentOid, string branchOid) : base(parentOid, branchOid)
                {
                }
            }
        }
    }
}
