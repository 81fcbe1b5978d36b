/*
 * Bit flags for a reader's state as reported while monitoring, so several can be set at once, for
 * example Present together with InUse. None and Unaware share the value zero, and Muted is an
 * alias of Mute.
 */
using System;
using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop
{
    [Flags]
    public enum DeviceStates : uint
    {
        [Description("Applicaion is unaware of a device status.")]
        None = 0x0000,

        /// <summary>
        /// Has the value zero, so HasFlag(Unaware) is true for any value and cannot detect this
        /// state; compare for equality instead.
        /// </summary>
        Unaware = None,

        [Description("Reader should be ignored during monitoring operations.")]
        Ignore = 0x0001,

        [Description("State of the reader has changed.")]
        Changed = 0x0002,

        [Description("The given reader name is not recognized by the resource manager.")]
        Unknown = 0x0004,

        [Description("The actual state of this reader is not available.")]
        Unavailable = 0x0008,

        [Description("There is no card in the reader.")]
        Empty = 0x0010,

        [Description("There is a card in the reader.")]
        Present = 0x0020,

        [Description("There is a card in the reader with an ATR matching one of the target cards.")]
        AtrMatch = 0x0040,

        [Description("The card in the reader is allocated for exclusive use by another application.")]
        Exclusive = 0x0080,

        [Description("The card in the reader is in use by one or more other applications, but may be connected to in shared mode.")]
        InUse = 0x0100,

        [Description("There is an unresponsive card in the reader.")]
        Mute = 0x0200,

        /// <summary>
        /// Alias of Mute; both names give 0x0200.
        /// </summary>
        Muted = Mute,

        [Description("Card in the reader is unpowered.")]
        Unpowered = 0x0400,
    }
}
