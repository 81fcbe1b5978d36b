/*
 * Holds the CCID escape control code, picked once: one value on Windows, another on every other
 * platform.
 */
using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;

internal static class ControlCodes
{
    public static uint IoctlCcidEscape = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? (uint)0x3136B0 : 0x42000001;
}
