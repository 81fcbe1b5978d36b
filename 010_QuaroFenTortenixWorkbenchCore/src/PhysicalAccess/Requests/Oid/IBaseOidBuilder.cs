/*
 * Builds a base identifier string for requests through its single Build method.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Oid
{
    internal interface IBaseOidBuilder
    {
        public string Build();
    }
}
