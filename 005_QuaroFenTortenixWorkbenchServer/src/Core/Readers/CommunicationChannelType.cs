/*
 * Channels a reader can use to reach the host; each member carries display text in its Description
 * attribute, read for example by Aviator readers.
 */
using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers;

public enum CommunicationChannelType
{
    [Description("Serial I/O")]
    SerialIo,

    [Description("Parallel I/O")]
    ParallelIo,

    [Description("PS/2 keyboard port")]
    Ps2Keyboard,

    [Description("SCSI")]
    Scsi,

    [Description("IDE")]
    Ide,

    [Description("USB")]
    Usb,

    [Description("Vendor-defined")]
    VendorDefined
}
