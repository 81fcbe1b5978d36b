/*
 * Chooses the scope a resource manager context is created in: user is 0, terminal is 1 and
 * system-wide is 2.
 */
using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager
{
    public enum SmartCardResourceManagerContextScope: uint
    {
        [Description("Operate within the user’s scope.")]
        User        = 0x0000,

        [Description("Operate within the scope of a terminal.")]
        Terminal    = 0x0001,

        [Description("Operate within the system-wide scope.")]
        System      = 0x0002
    }
}
