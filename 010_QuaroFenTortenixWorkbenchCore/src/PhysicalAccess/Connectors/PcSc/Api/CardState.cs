using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    /// <summary>
    /// Card state reported by SCardStatus.
    /// </summary>
    [Flags]
    public enum CardState : uint
    {
        /// <summary>
        /// Each state is a separate bit so that one status can combine several. For example,
        /// Present | Powered is 0x0014.
        /// </summary>
        Unknown = 0x0001,
        Absent = 0x0002,
        Present = 0x0004,
        Swallowed = 0x0008,
        Powered = 0x0010,
        Negotiable = 0x0020,
        Specific = 0x0040
    }
}
