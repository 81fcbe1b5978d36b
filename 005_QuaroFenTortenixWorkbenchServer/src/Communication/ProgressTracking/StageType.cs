/*
 * Kinds of tracked stages, each with display text in a Description attribute; member order fixes
 * the integer values, starting at zero.
 */
using System.ComponentModel;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking;

public enum StageType
{
    [Description("Device Reboot")]
    Reboot,

    [Description("Core Firmware")]
    Core,

    [Description("Secure Processor Loader update")]
    SEProcessorLoader,

    [Description("Secure Processor Firmware")]
    SEProcessor,

    [Description("Core Firmware Configuration")]
    Configuration,

    [Description("Card technologies detection")]
    CardTechnologiesDetection,

    [Description("BLE Firmware")]
    Ble,
}
