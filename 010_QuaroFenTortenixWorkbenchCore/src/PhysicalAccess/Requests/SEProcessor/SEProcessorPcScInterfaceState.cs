/*
 * Enabled is 0 and Disabled is 1; Enable is an alias with the same value as Enabled.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.SEProcessor
{
    internal enum SEProcessorPcScInterfaceState: int
    {
        Enabled = 0,
        Disabled = 1,
        Enable = Enabled
    }
}
