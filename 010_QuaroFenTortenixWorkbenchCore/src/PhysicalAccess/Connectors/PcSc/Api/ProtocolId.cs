/*
 * Lists card protocols as bit flags, so a request can offer several at once, such as T0 | T1, the
 * default of AcquireConnectionHandle.
 */
using System;
using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api
{
    [Flags]
    public enum ProtocolId : uint
    {
        [Description("There is no active protocol.")]
        Undefined = 0,

        [Description("ISO/IEC 7186 T=0 (asynchronous half duplex character transmission).")]
        T0 = 0x00000001,

        [Description("ISO/IEC 7186 T=1 (asynchronous half duplex block transmission).")]
        T1 = 0x00000002,

        [Description("Raw protocol, usable for memory type cards.")]
        Raw = 0x00000004,
    }
}
