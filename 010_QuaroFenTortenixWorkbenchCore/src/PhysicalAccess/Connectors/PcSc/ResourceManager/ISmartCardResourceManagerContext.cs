using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager
{
    /// <summary>
    /// One resource manager context: it lists and watches readers and opens card connections.
    /// </summary>
    internal interface ISmartCardResourceManagerContext : IReadersManager, ISmartCardConnectionProvider
    {
    }
}
