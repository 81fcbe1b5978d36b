using System;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    /// <summary>
    /// Flags that represent the possibles Rx and Tx baud rates.
    /// </summary>
    [Flags]
    public enum BaudRateFlags : byte
    {
        /// <summary>
        /// Rate106 is zero, so it is the value when no other bit is set, and HasFlag(Rate106) is
        /// always true.
        /// </summary>
        Rate106 = 0x00,
        Rate212 = 0x01,
        Rate424 = 0x02,
        Rate848 = 0x04
    }
}
