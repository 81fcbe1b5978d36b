/*
 * Control command values marked as flags. Store's value 3 sets the same bits as Apply | Reset, so
 * HasFlag tests for either of those also match it.
 */
using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo
{
    [Flags]
    public enum MibControlCommands : byte
    {
        None = 0,
        
        Apply = 1,

        [Obsolete("Not supported for Generation 2 devices.")]
        Reset = 2,
        
        [Obsolete("Not supported for Generation 2 devices.")]
        Store = 3,
        
        Restore = 4,

        Reboot = 8
    }
}
