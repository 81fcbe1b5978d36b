namespace VeltaVan
{
    /// <summary>
    /// Log levels: an entry is written when its level is at most the level set in the registry, so
    /// a lower number is more important.
    /// </summary>
    internal enum VerboseLevel
    {
        Error = 1,
        Informational = 2,
        Detailed = 3,
        Debug = 4,
    }

    /// <summary>The level of detailed traces (scanner configurations and attribute lists).</summary>
    internal enum DebugTraceLevel
    {
        Detailed = VerboseLevel.Detailed,
    }

    /// <summary>The level of error traces.</summary>
    internal enum TraceLevel
    {
        ERROR = VerboseLevel.Error,
    }

    /// <summary>Event types of the CoreScanner events.</summary>
    internal static class ClientUtilityEventTypes
    {
        /// <summary>PnP event type of an attached scanner (SCANNER_ATTACHED).</summary>
        public const short ScannerAttached = 0;

        /// <summary>Image event types.</summary>
        public enum IOEventTypes : short
        {
            /// <summary>A complete image has arrived (IMAGE_COMPLETE).</summary>
            IMAGE_EVENT = 1,
        }
    }
}

namespace Rsm.Common
{
    /// <summary>
    /// Bluetooth states of a scanner: 0 wired or out of a cradle, 1 a cradle or cordless base, 2 a
    /// cordless handheld or clipped Bluetooth imager.
    /// </summary>
    public enum BluetoothStateValues
    {
        OutOfCradle = 0,
        CradleBtScanner = 1,
        ClippedImager = 2,
    }
}
