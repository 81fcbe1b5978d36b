/*
 * Base for the OID builders: each instance starts from a parent OID, then adds a dot and one
 * branch segment. Build returns the resulting dotted string.
 */
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Oid
{
    internal class BaseOidBuilder : IBaseOidBuilder
    {
        protected StringBuilder Oid { get; set; }

        protected BaseOidBuilder(string parentOid, string branchOid)
        {
            Oid = new StringBuilder(parentOid);
            Oid.Append(".");
            Oid.Append(branchOid);
        }

        public string Build()
        {
            return Oid.ToString();
        }
    }
}
