namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// The whole native PC/SC library of one platform.
    /// </summary>
    internal interface IPcScApi : IPcScResourceManagerApi, IPcScConnectionApi
    {
    }
}
